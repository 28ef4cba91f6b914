/*
 * Reads and imports machine fault records for one project. The paged query pairs each child fault
 * with its parent and keeps children of one machine type whose parent is in normal status. It
 * counts every match and returns one page sorted by parent id. Import makes two passes over the
 * same input: a checking pass that can reject the whole batch, then an insert pass that saves each
 * new fault.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories {
    /// <summary>
    /// 故障类型
    /// </summary>
    internal class FaultTypeRepository : TpmRepositoryBase<evnerix_project_machine_fault>, Interface.IFaultTypeRepository {
        private readonly ApiTpmDbContext _context;

        public FaultTypeRepository(ApiTpmDbContext context) : base(context) {
            this._context = context;
        }

        /// <summary>
        /// 根据机台类型获取不良现象
        /// </summary>
        public IPagedCollectionResult<ResponseGetInvalidMode> GetPagedInvalidMode(int machineTypeId, int projectId, int page, int pagesize) {
            // A self-join: q is the child fault and qq the parent it points to; parentid 0 marks
            // top-level rows, which are excluded, and only the parent's status is filtered.
            var query = from q in _context.evnerix_project_machine_fault
                        join qq in _context.evnerix_project_machine_fault on q.parentid equals qq.id
                        where q.projectid == projectId && q.parentid != 0 && q.typeid == machineTypeId && qq.status == BaseStatus.正常
                        select new ResponseGetInvalidMode {
                            faultcontents = q.title,
                            faultcontentid = q.id,
                            faulttypeid = q.parentid,
                            status = q.status,
                            faulttype = qq.title
                        };

            var count = query.Count();
            // Pages are 1-based: page 3 with pagesize 10 skips 20 rows and takes rows 21 to 30.
            var result = query.OrderBy(q => q.faulttypeid).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();

            return new PagedCollectionResult<ResponseGetInvalidMode>(result, count);
        }

        /// <summary>
        /// 导入故障类型
        /// </summary>
        public CommonImportResult ImportFaultType(IEnumerable<FaultTypeList> types, int projectId, int userId) {
            List<string> errorList = new List<string>();

            // Starts at 1 and is incremented before use, so the first item is reported as row 2.
            int row = 1;
            List<EnumberEntity> faultTypes = EnumHelper.EnumToList<ModuleEnum.FaultType>();
            foreach (var type in types) {
                row++;
                var machineType = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == type.MachineChildType && q.projectid == projectId && q.status == BaseStatus.正常);
                if (machineType == null) {
                    // Each error is "row,code"; they are later joined with semicolons, e.g.
                    // "2,9000040;5,9000119".
                    errorList.Add(string.Format("{0},{1}", row, 9000040));
                    continue;
                }

                var fault = faultTypes.FirstOrDefault(f => f.Description == type.FaultType);
                if (fault == null) {
                    errorList.Add(string.Format("{0},{1}", row, 9000053));
                    continue;
                }

                // Duplicate means same project, machine type, fault type and title among
                // normal-status faults.
                var isExist = _context.evnerix_project_machine_fault.Any(f => f.projectid == projectId && f.status == BaseStatus.正常 && f.typeid == machineType.id && f.fault_type == fault.EnumValue && f.title == type.title);
                if (isExist) {
                    errorList.Add(string.Format("{0},{1}", row, 9000119));
                    continue;
                }
            }

            if (errorList.Any()) {
                // Any error rejects the whole import before anything is written; status 0 carries
                // the joined errors.
                return new CommonImportResult(0, string.Join(";", errorList));
            }

            try {
                var myTypes = types.ToList();

                for (int i = 0; i < myTypes.Count; i++) {
                    var type = myTypes[i];
                    var machineType = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == type.MachineChildType && q.projectid == projectId && q.status == BaseStatus.正常);
                    // This check leaves out fault_type, so a row whose title already exists under
                    // the same machine type is skipped here even if its fault type differs.
                    var faultExist = _context.evnerix_project_machine_fault.FirstOrDefault(q => q.title == type.title && q.projectid == projectId && q.status == BaseStatus.正常 && q.typeid == machineType.id);

                    var fault = faultTypes.FirstOrDefault(f => f.Description.Equals(type.FaultType));
                    if (faultExist == null) {
                        var myFault = new evnerix_project_machine_fault {
                            title = type.title,
                            typeid = machineType.id,
                            projectid = projectId,
                            create_mid = userId,
                            create_ip = "0.0.0.1",
                            parentid = 0,
                            description = type.description,
                            fault_type = fault?.EnumValue ?? 0
                        };
                        _context.evnerix_project_machine_fault.Add(myFault);

                        // Saving inside the loop lets a later row with the same title and machine
                        // type find this insert and be skipped.
                        _context.SaveChanges();
                    }
                }

                return new CommonImportResult(1, "1");
            } catch {
                throw;
            }
        }
    }
}
