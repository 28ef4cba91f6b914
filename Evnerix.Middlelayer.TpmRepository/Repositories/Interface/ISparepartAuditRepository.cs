/*
 * Declares the repository contract for evnerix_project_sparepart_audit rows. It adds reads of one
 * audit's spare part lines and of a single audit detail. It also adds writes for prepared,
 * plan-prepared and replacement spare parts, and updates of audit details either from a request or
 * from an id string. The add and update methods all return an int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface ISparepartAuditRepository : ITpmRepositoryBase<evnerix_project_sparepart_audit>
    {
        IEnumerable<GetAuditSparepartList> GetAuditSparepartList(int auditId);
        /// <summary>
        /// need_audit is passed in by the caller as a bool.
        /// </summary>
        int AddPrepareSpareparts(RequestSubmitSpareparts request, int project_id, int user_id,bool need_audit);
        int AddPlanPrepareSpareparts(Dictionary<int, int> sps,int planitemId, int project_id, int user_id, bool need_audit);
        int AddReplcaeSpareparts(RequestSubmitPrepare request,int userid,int auditId);
        evnerix_project_sparepart_audit_detail GetAuditDetail(int id);
        int UpdateAuditDetail(RequestReplaceSparepart request, int userId);
        /// <summary>
        /// The ids arrive as one string rather than a collection.
        /// </summary>
        int UpdateAuditDetailById(string ids);
    }
}
