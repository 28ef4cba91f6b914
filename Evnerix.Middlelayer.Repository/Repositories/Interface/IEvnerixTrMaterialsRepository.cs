/*
 * Extends the generic repository for evnerix_tr_materials with two paged material searches,
 * import, insert and update. It also maintains suppliers tied to a material, and looks up
 * materials and suppliers by product or material id.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixTrMaterialsRepository : IApiConfigRepositoryBase<evnerix_tr_materials>
    {
        /// <summary>
        /// Returns the IPagedCollectionResult interface, while GetMaterialsData below returns the
        /// concrete PagedCollectionResult and adds typeid and supplierId filters.
        /// </summary>
        IPagedCollectionResult<Material> GetPagedListEx(string name, int exp, string pn, int pid, int projectid, int page, int pagesize);
        CommonImportResult ImportMaterials(IEnumerable<MaterialTemplate> materials, int projectid);
        int GetMaxId();
        /// <summary>
        /// InsertSupplier returns an int, while UpdateSupplier and DeleteSuppliers return nothing,
        /// so only the insert reports a result.
        /// </summary>
        int InsertSupplier(EvnerixTrMaterialSupplier supplier);
        void UpdateSupplier(EvnerixTrMaterialSupplier supplier);
        /// <summary>
        /// Deletes by material and project together rather than by a supplier row id.
        /// </summary>
        void DeleteSuppliers(int materialId, int projectId);
        int InsertMaterial(evnerix_tr_materials material);
        int UpdateMaterial(evnerix_tr_materials material);
        PagedCollectionResult<Material> GetMaterialsData(string name, int exp, string pn, int typeid, int supplierId, int pid, int page, int pagesize);
        /// <summary>
        /// The supplier id arrives as a string here, unlike the int ids used elsewhere in this
        /// interface.
        /// </summary>
        List<evnerix_wms_bussinese_contacts> GetSupplierData(string supplierId);
        IEnumerable<ResponseTrMaterial> GetTrMaterialsByProductId(int projectId, int parentId);
        IEnumerable<ResponseSonMaterials> GetSonMaterialsByProductId(int projectId, int parentId);
        /// <summary>
        /// Takes materialid before projectId, the reverse of the two by-product reads above, which
        /// take projectId first.
        /// </summary>
        IEnumerable<ResponseIdName> GetSuppliersByMaterialId(int materialid ,int projectId);
    }
}
