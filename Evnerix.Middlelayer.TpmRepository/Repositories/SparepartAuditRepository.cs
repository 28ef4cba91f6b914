/*
 * Stores and updates sparepart audit requests and their detail rows on the TPM database context,
 * and adjusts sparepart stock as parts are issued or come back from repair. A request is written
 * as one audit header, which is saved first, and then as one detail row per requested part that
 * points at the header's key. Later calls work on those detail rows. They fill in issued counts
 * and QR codes while lowering stock, set the replace or repair outcome, and mark repairs done
 * while raising stock. Each write method gathers its changes on the shared context and commits
 * them with SaveChanges.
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


namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class SparepartAuditRepository : TpmRepositoryBase<evnerix_project_sparepart_audit>, ISparepartAuditRepository
    {
        /// <summary>
        /// Held here to reach the detail, sparepart and code sets as well as the audit entity the
        /// base is typed for.
        /// </summary>
        private readonly ApiTpmDbContext _context;
        public SparepartAuditRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }


        /// <summary>
        /// Inner-joins detail rows to their spareparts, so a detail whose sparepart row is missing
        /// is dropped. Only Normal-status details of the given audit come back, and the query is
        /// deferred until it is enumerated, so the context must still be alive then.
        /// </summary>
        public IEnumerable<GetAuditSparepartList> GetAuditSparepartList(int auditId)
        {

            return (
                from d in _context.evnerix_project_sparepart_audit_detail
                join sp in _context.evnerix_project_sparepart on d.sparepart_id equals sp.id

                where d.status == (int)Status.Normal && d.audit_id == auditId
                select new GetAuditSparepartList
                {
                    id = d.id,
                    apply_count = d.apply_count,
                    code = sp.code,
                    name = sp.title,
                    sku = sp.sku,
                    qrcode = d.qrcode,
                    sparepart_type = sp.is_substitute,
                    location = sp.warehouse

                }).AsEnumerable();

        }


        public int AddPrepareSpareparts(RequestSubmitSpareparts request, int project_id, int user_id,bool need_audit)
        {
            // need_audit picks both fields together: true gives WaitingApproval with WaitingOkit,
            // and false gives WaitProcess with WaitingMaterials.
            var addaudit =
                    new evnerix_project_sparepart_audit
                    {
                        repair_id = request.repair_id,
                        approval_status = need_audit? (int)SubmitPreparedStatus.WaitingApproval:(int)SubmitPreparedStatus.WaitProcess,
                        category = need_audit? SparepartAuditCategory.WaitingOkit: SparepartAuditCategory.WaitingMaterials,
                        project_id = project_id,
                        creator_mid = user_id,
                        create_time = DateTime.Now,
                        mode = (int)RepairMode.Auto

                    };
            _context.evnerix_project_sparepart_audit.Add(addaudit);
            // The header is saved on its own first so that addaudit.id holds the key assigned on
            // insert before the detail rows copy it.
            if (_context.SaveChanges() < 0)
            {
                return 0;
            }
            foreach (var sp in request.spareparts)
            {
                var addaudit_detail =
                    new evnerix_project_sparepart_audit_detail
                    {
                        audit_id = addaudit.id,
                        apply_count = sp.apply_count,
                        sparepart_id = sp.sparepart_id
                    };
                _context.evnerix_project_sparepart_audit_detail.Add(addaudit_detail);
            }

            // Returns the row count of the second save, so three requested parts normally give 3.
            // An empty list gives 0 even though the header was stored.
            return _context.SaveChanges();
        }

        /// <summary>
        /// Same flow as AddPrepareSpareparts for plan items: the dictionary maps sparepart id to
        /// requested count, planitemId is stored in repair_id, and the mode is Season rather than
        /// Auto.
        /// </summary>
        public int AddPlanPrepareSpareparts(Dictionary<int, int> sps,int planitemId, int project_id, int user_id, bool need_audit)
        {
            var addaudit =
                    new evnerix_project_sparepart_audit
                    {
                        repair_id = planitemId,
                        approval_status = need_audit ? (int)SubmitPreparedStatus.WaitingApproval : (int)SubmitPreparedStatus.WaitProcess,
                        category = need_audit ? SparepartAuditCategory.WaitingOkit : SparepartAuditCategory.WaitingMaterials,
                        project_id = project_id,
                        creator_mid = user_id,
                        create_time = DateTime.Now,
                        mode = (int)RepairMode.Season

                    };
            _context.evnerix_project_sparepart_audit.Add(addaudit);
            if (_context.SaveChanges() < 0)
            {
                return 0;
            }
            foreach (var sp in sps)
            {
                var addaudit_detail =
                    new evnerix_project_sparepart_audit_detail
                    {
                        audit_id = addaudit.id,
                        apply_count = sp.Value,
                        sparepart_id = sp.Key
                    };
                // Details are added to the context here and saved after the loop.
                _context.evnerix_project_sparepart_audit_detail.Add(addaudit_detail);
            }

            _context.SaveChanges();
            // Reports 1 whatever the detail save wrote, unlike AddPrepareSpareparts.
            return 1;
        }



        public int AddReplcaeSpareparts(RequestSubmitPrepare request,int userid,int auditId)
        {
            // Only Normal-status details of this audit are updated, and parts in the request with
            // no matching detail are ignored.
            var details = _context.evnerix_project_sparepart_audit_detail.Where(q => q.audit_id == auditId && q.status == (int)Status.Normal).ToList() ;
            if (details.Any())
            {
                foreach (var detail in details)
                {
                    // If the request lists one sparepart id twice, only its first entry is used.
                    var sp = request.spareparts.FirstOrDefault(q => q.sparepartid == detail.sparepart_id);
                    if (sp == null) continue;
                    detail.apply_count = sp.apply_count;
                    detail.qrcode = sp.qrcode;
                    detail.update_time = DateTime.Now;
                    detail.updator_mid = userid;
                    // A non-blank QR code marks the part as replaced, while a blank one leaves
                    // replace_category as it was.
                    if (!string.IsNullOrWhiteSpace(sp.qrcode)) detail.replace_category = (int)ReplaceState.Replace;
                    _context.evnerix_project_sparepart_audit_detail.Update(detail);
                    var spinfo = _context.evnerix_project_sparepart.FirstOrDefault(q =>q.id ==detail.sparepart_id );
                    if (spinfo != null)
                    {
                        // Stock drops by the issued count, so sku 10 with apply_count 3 becomes 7.
                        // All changes commit together in the final save.
                        spinfo.sku -= sp.apply_count;
                        _context.evnerix_project_sparepart.Update(spinfo);
                    }
                }
            }
            return _context.SaveChanges();
        }


        public evnerix_project_sparepart_audit_detail GetAuditDetail(int id)
        {
            // Find returns an already tracked entity if there is one and otherwise queries the
            // database. It gives null when no row has this key.
            return _context.evnerix_project_sparepart_audit_detail.Find(id);
        }

        public int UpdateAuditDetail(RequestReplaceSparepart request, int userId)
        {
            foreach (var replace in request.replace_spareparts)
            {
                var detail = GetAuditDetail(replace.id);
                if (detail != null)
                {
                    var sp = _context.evnerix_project_sparepart.Find(detail.sparepart_id);
                    // A part whose sparepart row is gone, or that has no repair upper limit, is
                    // skipped and keeps its current category.
                    if (sp?.repair_upperlimit == null) continue;
                    var code =
                        _context.evnerix_project_sparepart_code.FirstOrDefault(q =>
                            q.sparepart_code == sp.code && q.sparepart_id == sp.id && q.status == (int)Status.Normal);
                    // Lifted nullable comparison: with an upper limit of 5, a repair count of 3
                    // sets Repair. A count of 6, or no matching code row (null), compares false
                    // and takes the state sent by the caller.
                    if (sp.repair_upperlimit >= code?.repair_count)
                    {
                        detail.replace_category = (int)ReplaceState.Repair;
                    }
                    else
                    {
                        detail.replace_category = replace.replace_state;
                    }

                    detail.update_time = DateTime.Now;
                    detail.updator_mid = userId;
                    _context.evnerix_project_sparepart_audit_detail.Update(detail);
                }
            }

            return _context.SaveChanges();

        }

        public int UpdateAuditDetailById(string ids)
        {
            var id = ids.Split(',');
            // Ids that find no detail are skipped. A repeated id reaches the same tracked detail
            // and sparepart again, so stock is raised twice.
            foreach (var detail in id.Select(t => GetAuditDetail(t.ToInt())).Where(detail => detail != null))
            {
                detail.repair_status = (int)RepairStatus.Success;
                _context.evnerix_project_sparepart_audit_detail.Update(detail);
                var sp = _context.evnerix_project_sparepart.Find(detail.sparepart_id);
                if (sp != null)
                {
                    // Each repaired detail returns exactly one unit to stock, whatever its
                    // apply_count.
                    sp.sku += 1;
                    _context.evnerix_project_sparepart.Update(sp);
                }
            }

            return _context.SaveChanges();
        }
    }
}
