/*
 * Handles a project's spare-part orders: it derives the next order code for today and serves a
 * filtered, paged order list. Both methods read only rows with status 1 for the given project id,
 * querying the context directly. The list then fills display fields per row from enum
 * descriptions, GetUserByMid and the latest approval record.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class EvnerixProjectSparepartOrder : TpmRepositoryBase<evnerix_project_sparepart_order>, IEvnerixProjectSparepartOrder
    {
        private readonly ApiTpmDbContext _context;

        public EvnerixProjectSparepartOrder(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }
        /// <summary>
        /// Returns PO, today's local date as yyyyMMdd, an underscore and a sequence number. The
        /// number continues from the matching order with the highest id, which is not necessarily
        /// the highest number.
        /// </summary>
        public string GengrateCode(int pid)
        {
            int newcode = 0;
            string code = DateTime.Now.ToString("yyyyMMdd");
            code = "PO" + code + "_";
            // Only active orders of this project whose code already has today's prefix count, so
            // the sequence restarts at 1 for each day and each project.
            var data = _context.evnerix_project_sparepart_order.Where(f => f.projectid.Equals(pid) && f.status == 1 && f.order_code.StartsWith(code));
            if (data.Any())
            {
                var maxid = data.Max(m => m.id);
                var maxcode = _context.evnerix_project_sparepart_order.First(f => f.id == maxid);
                string oldcode = maxcode.order_code;
                if (!string.IsNullOrEmpty(oldcode))
                {
                    // Only the segment after the first underscore is parsed, so for a newest code
                    // ending in _3, newcode becomes 3.
                    var oldcodeArr = oldcode.Split('_');
                    if (oldcodeArr.Length > 1)
                    {
                        newcode = oldcodeArr[1].ToInt();
                    }
                }
            }
            // Zero means there was no match or the suffix parsed to 0, and then the sequence
            // starts at 1. Otherwise the value is incremented, so _3 yields _4.
            if (newcode != 0)
            {
                newcode++;
                code += newcode.ToStr();
            }
            else
            {
                code += "1";
            }
            return code;
        }
        /// <summary>
        /// 备件工单分页
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public IPagedCollectionResult<ResponseSparepartOrderInfo> GetSparepartOrderInfo(RequestSparepartOrder condition, int pid)
        {
            // Each optional filter starts as an always-true predicate and is replaced only when
            // its field is set. An empty code, a zero status or type, or a null or empty order
            // list leaves that filter off.
            Expression<Func<ResponseSparepartOrderInfo, bool>> exp3 = f => true;
            if (!string.IsNullOrEmpty(condition.order_code))
            {
                exp3 = f => f.order_code.Equals(condition.order_code);
            }
            Expression<Func<ResponseSparepartOrderInfo, bool>> exp4 = f => true;
            if (condition.order_status != 0)
            {
                exp4 = f => f.order_status.Equals(condition.order_status);
            }
            Expression<Func<ResponseSparepartOrderInfo, bool>> exp5 = f => true;
            if (condition.order_type != 0)
            {
                exp5 = f => f.order_type.Equals(condition.order_type);
            }
            Expression<Func<ResponseSparepartOrderInfo, bool>> exp6 = f => true;
            if (condition.approve_status != 0)
            {
                exp6 = f => f.approve_status.Equals(condition.approve_status);
            }
            Expression<Func<ResponseSparepartOrderInfo, bool>> exp7 = f => true;
            if (condition.orders != null && condition.orders.Any())
            {
                exp7 = f => condition.orders.Contains(f.order_code);
            }
            // Active orders of project pid, newest id first, projected to the response type so
            // that the filters work on the projected fields.
            var data = _context.evnerix_project_sparepart_order
            .Where(f => f.projectid.Equals(pid) && f.status == 1)
            .OrderByDescending(o => o.id);
            var query = data.Select(q => new ResponseSparepartOrderInfo
            {
                approve_node = q.approve_node, approve_status = q.approve_status, id = q.id, cost = q.cost, mid = q.mid
                ,order_code = q.order_code, order_status = q.order_status, order_type = q.order_type, edit_time = q.edit_time
            });

            // The five filters are joined with And, and the same predicate drives both the total
            // count and the page. Page 3 with pagesize 20 skips 40 rows and takes 20, so pages
            // start at 1.
            var selectExp = exp5.And(exp4).And(exp6).And(exp3).And(exp7);
            //总条数
            var count = query.Where(selectExp).Count();
            //分页数据
            var plist = query.Where(selectExp).Skip((condition.page - 1) * condition.pagesize).Take(condition.pagesize).AsNoTracking().ToList();
            //订单类型
            List<EnumberEntity> ordertype = EnumHelper.EnumToList<Common.ModuleEnum.OrderType>();
            //工单审批
            List<EnumberEntity> approvestatus = EnumHelper.EnumToList<Common.ModuleEnum.ApproveStatus>();
            //工单状态
            List<EnumberEntity> orderstatus = EnumHelper.EnumToList<Common.ModuleEnum.OrderStatus>();
            // Display fields are filled in memory after paging, so only this page's rows cost
            // extra lookups.
            foreach (var item in plist)
            {
                // A missing user, or a status or type value with no enum entry, yields an empty
                // string rather than null.
                item.user = this.GetUserByMid(item.mid)?.name ?? "";
                item.order_status_name = orderstatus.FirstOrDefault(f => f.EnumValue.Equals(item.order_status))?.Description ?? "";
                item.order_type_name = ordertype.FirstOrDefault(f => f.EnumValue.Equals(item.order_type))?.Description ?? "";
                item.approve_status_name = approvestatus.FirstOrDefault(f => f.EnumValue.Equals(item.approve_status))?.Description ?? "";
                // This is the latest approval by approval_time. Its yyyy-MM-dd date is appended to
                // approve_node, and an order with no approval keeps approve_node unchanged.
                var evnerix_project_sparepart_order_approval = _context.evnerix_project_sparepart_order_approval.Where(q => q.order_id == item.id).OrderByDescending(q => q.approval_time).FirstOrDefault();
                if (evnerix_project_sparepart_order_approval != null)
                {
                    item.approve_node += evnerix_project_sparepart_order_approval.approval_time.ToString("yyyy-MM-dd");
                }
            }
            return new PagedCollectionResult<ResponseSparepartOrderInfo>(plist, count);
        }
    }
}
