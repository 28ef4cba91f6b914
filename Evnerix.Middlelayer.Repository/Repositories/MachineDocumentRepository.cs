/*
 * Builds one page of a project's active machine documents, each paired with the name of the user
 * who created it. Up to five optional filters are each built as an always-true expression unless
 * their input is set. They are combined and applied once for the total count and once for the
 * newest-first page.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class MachineDocumentRepository : ApiConfigRepositoryBase<evnerix_project_machine_documentmanagement>, IMachineDocumentRepository
    {
        private readonly ApiConfigDbContext _context;
        public MachineDocumentRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Unknown docType or machineLife, an empty machineIds, a blank docName, or a zero or
        /// negative time bound each turn that filter off.
        /// </summary>
        public IPagedCollectionResult<ResponseGetMachineDocumentList> GetPagedList(IEnumerable<int> machineIds, int docType, int machineLife, string docName, int startTime, int endTime, int projectId, int page, int pagesize)
        {
            // This is an inner join on create_mid to the user's mid, so a document whose creator
            // has no user row is left out.
            var query = _context.evnerix_project_machine_documentmanagement.
                Join(_context.evnerix_project_user, q => q.create_mid, u => u.mid, (q, u) => new { q, u }).
                Where(h => h.q.status == (int)DataSwitch.on && h.q.projectid == projectId).
                Select(q => 
                new ResponseGetMachineDocumentList() {
                    id=q.q.id,
                    amount=q.q.amount,
                    doc_name=q.q.title,
                    doc_type=q.q.type,
                    machine_life=q.q.machine_life,
                    remark=q.q.remark,
                    url=q.q.url,
                    user_name=q.u.name,
                    machine_id=q.q.machineid,
                    machineType_id=q.q.machinetypeid,
                    create_time=q.q.create_time
                });

            // When machineIds is empty, documents for every machine in the project pass.
            Expression<Func<ResponseGetMachineDocumentList, bool>> condition = q => true;
            if (machineIds.Any())//设备ID集合
            {
                condition = q=> machineIds.Contains(q.machine_id);
            }
            Expression<Func<ResponseGetMachineDocumentList, bool>> condition2 = q => true;
            // DocType.Unknown works as "any type" rather than as a type to match.
            if (docType != (int)DocType.Unknown)//文档类型
            {
                condition2 = q => q.doc_type == docType;
            }
            Expression<Func<ResponseGetMachineDocumentList, bool>> condition3 = q => true;
            // Likewise, MachineLife.UnKnown means "any usage state".
            if (machineLife != (int)MachineLife.UnKnown)//使用状态
            {
                condition3 = q => q.machine_life == machineLife;
            }
            Expression<Func<ResponseGetMachineDocumentList, bool>> condition4 = q => true;
            if (!string.IsNullOrWhiteSpace(docName))//文档名
            {
                condition4 = q => q.doc_name.Contains(docName);
            }
            Expression<Func<ResponseGetMachineDocumentList, bool>> condition5 = q => true;
            // Both bounds must be positive to filter, and both are inclusive. With 100 and 200,
            // create_time values of 100 and 200 are kept, but a start of 100 with an end of 0
            // keeps all times.
            if (startTime > 0 && endTime > 0)//上传时间
            {
                condition5 = q => q.create_time >= startTime && q.create_time <= endTime;
            }

            // The five expressions are chained with the And extension. Filters that stayed q =>
            // true add no restriction.
            var condition6 = condition.And(condition2).And(condition3).And(condition4).And(condition5);   
            var count = query.Where(condition6).Count();
            // Rows are sorted newest first before paging. With page 3 and pagesize 20, the first
            // 40 rows are skipped.
            var result = query.Where(condition6).OrderByDescending(q => q.create_time).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();
            return new PagedCollectionResult<ResponseGetMachineDocumentList>(result, count);
        }
    }
}
