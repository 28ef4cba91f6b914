/*
 * Declares the repository contract for business contact entities. It adds filtered list and export
 * queries, per-project supplier lookups, and a bulk import keyed by WMSEnum type.
 */
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Repository.Data;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface Isiger_wms_bussinese_contactsRepository : IApiConfigRepositoryBase<evnerix_wms_bussinese_contacts>
    {
        /// <summary>
        /// Returns one page of rows and reports a separate total through the out parameter count.
        /// Page defaults to 1 and pageSize to 10.
        /// </summary>
        IEnumerable<ResponseGetBusinessList> GetBusinessList(int materialID, int pid, string name, WMSEnum type, int typenameid, out int count, int page = 1, int pageSize = 10);

        /// <summary>
        /// Takes the same filters as GetBusinessList except materialID. It has no paging parameters
        /// and no count output.
        /// </summary>
        IEnumerable<ResponseGetBusinessList> GetExportData(int pid, string name, WMSEnum type, int typenameid);

        IEnumerable<IdTitle> GetPnSupplierIds(int projectId, int materialId);

        IEnumerable<ResponseIdText> GetSupplierList(int projectId);

        IEnumerable<ResponseIdText> GetSupplierData(int projectId);

        /// <summary>
        /// The WMSEnum type is passed with the imported rows, alongside the project and user ids.
        /// </summary>
        CommonImportResult ImportBusiness(IEnumerable<wmsbusinessinfo> data, WMSEnum type, int projectid, int userId);
    }

    
}
