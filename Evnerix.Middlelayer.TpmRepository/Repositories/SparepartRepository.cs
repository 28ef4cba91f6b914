/*
 * Imports, looks up and lists a project's spare parts through the shared Entity Framework context.
 * ImportSparepart first checks every row against active parts, part types and users, and saves
 * nothing unless all rows pass; the saved rows are written in one SaveChanges call.
 * GetSparepartListInfo builds a filtered projection with a left join to part types, fills usage
 * totals per part through GetSparepartCount, then filters and pages the rows in memory. Part,
 * type, record and procurement queries keep only status 1 rows of the given project id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// Repository for evnerix_project_sparepart; it also reads types, users, stock records and
    /// procurement settings through the same context.
    /// </summary>
    internal class SparepartRepository : TpmRepositoryBase<evnerix_project_sparepart>, ISparepartRepository
    {
        /// <summary>
        /// Same context passed to the base class, kept here for direct access to the other tables.
        /// </summary>
        private readonly ApiTpmDbContext _context;

        public SparepartRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns (0, errors) on a failed check and (1, "1") after a successful save.
        /// </summary>
        public CommonImportResult ImportSparepart(IEnumerable<SparepartListForImport> list, int projectId, int userId)
        {
            // Each entry has the form "row,code", and entries are joined with ";" in the result.
            List<string> businessErrors = new List<string>();
            // Raised before any check, so the first item is reported as row 2, the second as row
            // 3, and so on.
            var rowIndex = 1;
            foreach (SparepartListForImport sparepart in list)
            {
                rowIndex++;
                var spareparts = _context.evnerix_project_sparepart.FirstOrDefault(
                    q => q.code == sparepart.Code && q.projectid == projectId && q.status == 1);

                // Code 300055 means an active part with this code already exists in the project.
                if (null != spareparts)
                {
                    businessErrors.Add($"{rowIndex},{300055}");
                }

                var type = _context.evnerix_project_sparepart_type.FirstOrDefault(
                    q => q.title == sparepart.Type && q.projectid == projectId && q.status == 1);
                if (null == type)
                {
                    // Code 9000042 means no active type in this project has this title.
                    businessErrors.Add($"{rowIndex},{9000042}");
                }

                // Users are matched by nickname or real name with no project filter; the first
                // active match is used.
                var user = _context.evnerix_user.FirstOrDefault(
                   t => (t.nickname == sparepart.UserCode || t.realname == sparepart.UserCode) && t.status == 1);

                if (null == user)
                {
                    // Code 9000036 is used both for a missing responsible user and for a missing
                    // approval user.
                    businessErrors.Add($"{rowIndex},{9000036}");
                }
                if (!string.IsNullOrWhiteSpace(sparepart.ApprovalUser))
                {
                    var userApproval = _context.evnerix_user.FirstOrDefault(
                   t => (t.nickname == sparepart.ApprovalUser || t.realname == sparepart.ApprovalUser) && t.status == 1);

                    if (null == userApproval)
                    {
                        businessErrors.Add($"{rowIndex},{9000036}");
                    }
                }

                // Checked after each row, so the loop stops at the first failing row and reports
                // only that row's errors; later rows are never checked.
                if (businessErrors.Any())
                {
                    var commonImportResult = new CommonImportResult(0, string.Join(";", businessErrors));
                    return commonImportResult;
                }
            }

            try
            {
                // The input is enumerated again here, and each row's type and users are looked up
                // again.
                var listForImport = list.ToList();
                for (int i = 0; i < listForImport.Count; i++)
                {
                    var sparepart = listForImport[i];
                    // type and user are dereferenced below without null checks; the first pass has
                    // already confirmed both exist for every row.
                    var type = _context.evnerix_project_sparepart_type.FirstOrDefault(
                    q => q.title == sparepart.Type && q.projectid == projectId && q.status == 1);
                    var user = _context.evnerix_user.FirstOrDefault(
                       t => (t.nickname == sparepart.UserCode || t.realname == sparepart.UserCode) && t.status == 1);
                    // Stays 0 when no approval user is given.
                    int userApprovalId = 0;
                    if (!string.IsNullOrWhiteSpace(sparepart.ApprovalUser))
                    {
                        var userApproval = _context.evnerix_user.FirstOrDefault(
                        t => (t.nickname == sparepart.ApprovalUser || t.realname == sparepart.ApprovalUser) && t.status == 1);
                        if (null != userApproval)
                        {
                            userApprovalId = userApproval.id;
                        }
                    }
                    // Fields the sheet does not supply are fixed: standard and common flags set to
                    // 1, purchase_status 0, a constant create_ip, and the current Unix time.
                    var sparepartTemp = new evnerix_project_sparepart
                    {
                        code = sparepart.Code,
                        brand = sparepart.Brand,
                        create_mid = userId,
                        projectid = projectId,
                        create_ip = "0.0.0.1",
                        description = sparepart.Description,
                        delivery_time = sparepart.DeliveryDay.ToInt(),
                        material = sparepart.Material,
                        max_sku = sparepart.MaxSku,
                        mini_sku = sparepart.MinSku,
                        price = sparepart.Price.ToInt(),
                        param = sparepart.Param,
                        purchase_status = 0,
                        remark = sparepart.Remark,
                        sku = sparepart.Sku,
                        supplier = sparepart.Supplier,
                        is_standard = 1,
                        is_substitute = sparepart.IsExchange,
                        is_common = 1,
                        title = sparepart.Name,
                        time = UnixTimeHelper.GetNow(),
                        unit = sparepart.Unit,
                        warehouse = sparepart.Location,
                        typeid = type.id,
                        sku_report_mid = user.id.ToString(),
                        repair_upperlimit = sparepart.RepairUpperLimit.ToDouble(),
                        sku_limit = sparepart.MinOrder.ToInt(),
                        approvaluser_mid = userApprovalId
                    };
                    _context.evnerix_project_sparepart.Add(sparepartTemp);
                }

                // One SaveChanges for all rows, so the import is written as a single batch after
                // every row has passed.
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                // Exceptions are rethrown unchanged to the caller.
                throw;
            }
        }

        /// <summary>
        /// 获取机台可替换的备件
        /// </summary>
        /// <param name="spids"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public IEnumerable<RepsonseGetSparepartList> GetReplaceSparepartsByMachineId(IEnumerable<int> spids, int projectid)
        {
            //要检索的记录编码赋值成备件编码，这样易于检索
            var start = _context.evnerix_project_sparepart.Where(s => spids.Contains(s.id) && s.projectid == projectid && s.status == 1).Select(s => new RepsonseGetSparepartList()
            {
                sparepartid = s.id,
                stitle = s.title,
                sku = s.sku,
                record_code = s.code,
                price = s.price,
            });
            // Grouping by code and then flattening keeps every row, but places parts that share a
            // code next to each other.
            var group = start.GroupBy(t => t.record_code).ToList();
            var ret = new List<RepsonseGetSparepartList>();
            foreach (var item in group)
            {
                foreach (var t in item)
                {
                    ret.Add(t);
                }
            }
            return ret;
        }

        /// <summary>
        /// 备件库存列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public IPagedCollectionResult<ResponseSparepartInfo> GetSparepartListInfo(RequestSparepartInfo condition, int pid)
        {
            // Each filter starts as match-all and is narrowed only when its condition field is
            // set, so empty or zero criteria do not restrict the list.
            Expression<Func<ResponseSparepartInfo, bool>> code = f => true;
            if (!string.IsNullOrEmpty(condition.code))
            {
                code = f => f.code.Contains(condition.code) || f.title.Contains(condition.code);
            }
            Expression<Func<ResponseSparepartInfo, bool>> brand = f => true;
            if (!string.IsNullOrEmpty(condition.brand))
            {
                brand = f => f.brand.Equals(condition.brand);
            }
            Expression<Func<ResponseSparepartInfo, bool>> type = f => true;
            if (condition.typeid != 0)
            {
                type = f => f.type_id.Equals(condition.typeid);
            }
            Expression<Func<ResponseSparepartInfo, bool>> mid = f => true;
            if (condition.mid != 0)
            {
                mid = f => f.mid.Equals(condition.mid);
            }
            // Procurement cycle in days from the project's first active procurement process; 0
            // when there is none.
            var cycle = _context.evnerix_project_procurement_process.FirstOrDefault(f => f.status == 1 && f.projectid == pid)?.cycle ?? 0;
            // Left join, so parts with no matching type are still listed; type and mid then come
            // from the missing type row.
            var start = from q in _context.evnerix_project_sparepart.Where(f => f.projectid.Equals(pid) && f.status == 1)
                        join ty1 in _context.evnerix_project_sparepart_type on q.typeid equals ty1.id into type1
                        from ty1 in type1.DefaultIfEmpty()
                        select new ResponseSparepartInfo()
                        {
                            brand = q.supplier,
                            code = q.code,
                            max_sku = q.max_sku,
                            mini_sku = q.mini_sku,
                            sku = q.sku,
                            sku_limit = q.sku_limit,
                            title = q.title,
                            type_id = q.typeid,
                            type = ty1.title,
                            mid = ty1.userId,
                            id = q.id,
                            last_order_time = q.order_time,
                            count = q.sku_limit
                        };
            // The four filters are combined with And into one predicate, so a part must pass all
            // of them.
            var predicate = type.And(brand).And(mid).And(code);
            var pageModelTemp = start.Where(predicate).AsNoTracking().ToList();
            foreach (var item in pageModelTemp)
            {
                // mid_name falls back to an empty string when the user lookup returns null.
                item.mid_name = GetUserByMid(item.mid)?.name ?? "";
                // With no recorded order time, the window starts now. Example: a cycle of 7 days
                // gives endTime = startTime + 604800.
                var startTime = item.last_order_time == 0 ? UnixTimeHelper.GetNow() : item.last_order_time;
                var endTime = startTime + (86400 * cycle);
                item.last_week = GetSparepartCount(item.id, (int)startTime, (int)endTime, 2, pid);//获取采购周期内使用量
                // Outbound use over 30 days (2592000 seconds) from the value GetMouthUnix returns.
                item.last_month = GetSparepartCount(item.id, UnixTimeHelper.GetMouthUnix(), UnixTimeHelper.GetMouthUnix() + 2592000, 2, pid);//当前月出库量
            }
            // Only parts whose stock minus monthly use falls below the minimum stock are listed.
            // The total is counted before paging, so it covers every matching part, not just the
            // current page.
            pageModelTemp = pageModelTemp.Where(f => f.sku - f.last_month < f.mini_sku).ToList();
            var cnt = pageModelTemp.Count;
            // page is 1-based: page 3 with pagesize 20 skips 40 rows and takes the next 20.
            pageModelTemp = pageModelTemp.Skip((condition.page - 1) * condition.pagesize).Take(condition.pagesize).ToList();
            return new PagedCollectionResult<ResponseSparepartInfo>(pageModelTemp, cnt);
        }

        /// <summary>
        /// 获取备件天/月使用量
        /// </summary>
        /// <param name="sparepartId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type">2备件出库</param>
        /// <returns></returns>
        private int GetSparepartCount(int sparepartId, int startTime, int endTime, int type, int pid)
        {
            // Sums the number field of active records of the given type and project inside the
            // half-open window [startTime, endTime), so a record exactly at endTime belongs to the
            // next window.
            return _context.evnerix_project_sparepart_record.Where(
                  q => q.sparepartid == sparepartId && q.type == type && q.create_time >= startTime && q.create_time < endTime && q.projectid == pid && q.status == 1).Sum(q => q.number);
        }

        /// <summary>
        /// Adds the entities as given, without the checks ImportSparepart makes.
        /// </summary>
        public bool InsertList(List<evnerix_project_sparepart> list)
        {
            _context.evnerix_project_sparepart.AddRange(list);
            // True only when the save reports at least one written row, so an empty list returns
            // false.
            if (_context.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
    }
}
