/*
 * Reads repair-related data from the TPM database: user display names, a two-level fault
 * catalogue, one open repair joined with its machine, and cooperate reasons. Every query goes
 * through the same context that is also handed to the base class. The methods do not depend on
 * each other and need no call order. Users, faults and reasons are only read when their status is
 * 1.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Exceptions;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class RepairRepository : TpmRepositoryBase<evnerix_project_repair>, IRepairRepository
    {
        /// <summary>
        /// Kept next to the base class so that methods can query tables other than the repair
        /// table.
        /// </summary>
        private readonly ApiTpmDbContext _context;

        public RepairRepository(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Display names come back joined by commas, in query order rather than input order, and
        /// unknown or inactive ids are dropped. An empty input gives an empty string.
        /// </summary>
        public string GetUserNames(IEnumerable<string> userIds)
        {
            List<string> name = new List<string>();
            // Ids are matched as text against q.id.ToString(), so "7" matches but " 7" does not.
            // The query runs at the ToList below.
            var result = _context.evnerix_user.Where(q => userIds.Contains(q.id.ToString()) && q.status == 1);
            foreach (var item in result.ToList())
            {
                // The real name is preferred and the nickname is the fallback.
                name.Add(string.IsNullOrWhiteSpace(item.realname) ? item.nickname : item.realname);
            }
            return string.Join(",", name);
        }
        /// <summary>
        /// Filters a user list already in memory, with no status check, and prefers the nickname
        /// over the real name, unlike the public overload. ids must not be null.
        /// </summary>
        private string GetUserNames(IEnumerable<evnerix_user> allUsers, string ids)
        {
            // Parts are not trimmed: "3,7" gives "3" and "7", but "3, 7" gives " 7", which matches
            // no id.
            List<string> userIds = ids.Split(',').ToList();

            List<string> name = new List<string>();
            var result = allUsers.Where(q => userIds.Contains(q.id.ToString())).ToList();
            foreach (var item in result)
            {
                name.Add(string.IsNullOrWhiteSpace(item.nickname) ? item.realname : item.nickname);
            }
            return string.Join(",", name);
        }

        /// <summary>
        /// Builds a two-level tree. Rows with parentid 0 are fault types, and the other rows are
        /// their contents, linked where parentid equals the type's id.
        /// </summary>
        public IEnumerable<FaultTypeModel> GetFaultTypeList(int typeid, int projectId)
        {
            var faultTypeModelList = new List<FaultTypeModel>();
            var faultTypeList = _context.evnerix_project_machine_fault.Where(t => t.status == 1 && t.typeid == typeid && t.projectid == projectId && t.parentid == 0).ToList();
            // If the project has no type rows, or no content rows at all, the result is empty. In
            // that case even the types are dropped.
            if (faultTypeList.Any())
            {
                var faultContentList = _context.evnerix_project_machine_fault.Where(t => t.status == 1 && t.typeid == typeid && t.projectid == projectId && t.parentid != 0).ToList();
                if (faultContentList.Any())
                {
                    foreach (var faultType in faultTypeList)
                    {
                        // When some content rows exist, a type with no children still appears,
                        // with an empty content list.
                        List<FaultContentModel> list = new List<FaultContentModel>();
                        // Filters the loaded contents in memory, once for each type.
                        foreach (var faultContent in faultContentList.Where(c => c.parentid == faultType.id))
                        {
                            list.Add(new FaultContentModel
                            {
                                faultcontent = faultContent.title,
                                faultcontentid = faultContent.id
                            });
                        }
                        faultTypeModelList.Add(new FaultTypeModel
                        {
                            faulttype = faultType.title,
                            faultid = faultType.id,
                            faultcontentlist = list
                        });
                    }
                }
            }
            return faultTypeModelList.AsEnumerable();
        }

        /// <summary>
        /// 根据传过来的维修记录id查询当前等级
        /// </summary>
        public LevelByRepair LevelByRepair(int repairId, int projectId)
        {
            // The inner join leaves out repairs whose machineid has no machine row. The status
            // filter keeps repairs below Recoveryed, except WaitMatain. The result is null when
            // nothing matches. The projectid in the result comes from the machine, while the
            // filter uses the repair's projectid.
            return _context.evnerix_project_repair.Join(_context.evnerix_project_machine, r => r.machineid, m => m.id, (r, m) => new { r, m })
                   .Where(t => t.r.status < (int)RepairStatus.Recoveryed
                       && t.r.status != (int)RepairStatus.WaitMatain
                       && t.r.id == repairId
                       && t.r.projectid == projectId)
                   .Select(t => new LevelByRepair
                   {
                       id = t.r.id,
                       machineid = t.r.machineid,
                       createtime = t.r.createtime,
                       faultid = t.r.faultid,
                       projectid = t.m.projectid,
                       mid = t.r.mid,
                       remark = t.r.remark,
                       status = t.r.status,
                       images = t.r.images,
                       takemid = t.r.takemid,
                       refuse_recovery_info = t.r.refuse_recovery_info,
                       refuse_repair_info = t.r.refuse_repair_info,
                       signmid = t.r.signmid,
                       signtime = t.r.signtime,
                       taketime = t.r.taketime,
                       repairmid = t.r.repairmid,
                       repairtime = t.r.repairtime,
                       checkmid = t.r.checkmid,
                       checktime = t.r.checktime,
                       fault_description = t.r.fault_description,
                       fault_desc_img = t.r.fault_desc_img,
                       real_faultid = t.r.real_faultid,
                       real_faultid_desc = t.r.real_faultid_desc,
                       last_repair_record = t.r.last_repair_record,
                       repair_process = t.r.repair_process,
                       repair_remark = t.r.repair_remark,
                       report_level = t.r.report_level,
                       add_repairmid = t.r.add_repairmid,
                       sparepartid = t.r.sparepartid,
                       sparepartout = t.r.sparepartout,
                       offlinestatus = t.r.offlinestatus,
                       completemid=t.r.completemid,
                       completetime=t.r.completetime
                   }).FirstOrDefault();
        }

        /// <summary>
        /// Returns the query without running it. It runs on enumeration, so the context must still
        /// be alive then.
        /// </summary>
        public IEnumerable<evnerix_project_repair_cooperate_reason> GetCooperateReasonList(int projectid, int languageType)
        {
            return _context.evnerix_project_repair_cooperate_reason
                         .Where(t => t.status == 1
                             && t.projectid == projectid
                             && t.language == languageType);
        }
    }
}
