/*
 * Reads and writes project machines through one ApiConfigDbContext. The listing and detail queries
 * join each machine to its machine type, then look up attribution rows. An attribution row ties a
 * machine to a level section through its station column, and the lookups run that link in both
 * directions. Two import methods first validate spreadsheet rows against the database and against
 * earlier rows of the same file, and only insert when every row passes. The Calnora import makes
 * two passes over the same rows: the first fills lists of section and type ids, and the second
 * reads those lists back by position.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 制造要素信息仓储处理
    /// </summary>
internal class EvnerixProjectMachineRepository : ApiConfigRepositoryBase<evnerix_project_machine>, IEvnerixProjectMachineRepository
{
    /// <summary>
    /// The same context instance is also handed to the base class, so queries here and in inherited
    /// helpers such as GetParentLevelSections share one change tracker, and SaveChanges commits
    /// every pending add.
    /// </summary>
    private readonly ApiConfigDbContext _context;
    
    
    public EvnerixProjectMachineRepository(ApiConfigDbContext context):base(context)
    {
        _context = context;
    }

    /// <summary>
    /// 带分页参数的获取设备信息
    /// </summary>
    /// <param name="childTypeId"></param>
    /// <param name="typeIds"></param>
    /// <param name="code"></param>
    /// <param name="factory"></param>
    /// <param name="made_date"></param>
    /// <param name="page"></param>
    /// <param name="pagesize"></param>
    /// <returns></returns>
    public IPagedCollectionResult<Machine> GetPagedMachines(int childTypeId, int parentMachinetype, string code, string factory, string made_date, int projectId, string attribution, IList<int> typeIds, int page, int pagesize)
    {
      

        // This is an inner join, so a machine whose typeid has no matching type row never appears
        // in the page or in the total count.
        var query = from q in _context.evnerix_project_machine
                    join t in _context.evnerix_project_machine_type on q.typeid equals t.id
                    select new
                    {
                        q,t
                    }; 
        // The project and active-status filter is applied before projection, so it runs in SQL
        // together with the optional filters added later.
        query = query.Where(x => x.q.projectid == projectId && x.q.status == 1);
        // Ordering by sorting and then by id gives a stable order, so paging does not repeat or
        // skip rows that share a sorting value. Projecting to Machine first lets the later
        // predicates be written against Machine properties, with ptypeid and type_name taken from
        // the joined type row.
        var select = query.OrderBy(x => x.q.sorting).ThenBy(x => x.q.id).Select(h => new Machine
        {
            id = h.q.id,
            projectid = projectId,
            title = h.q.title,
            description = h.q.description,
            brand = h.q.brand,
            code = h.q.code,
            current_status = h.q.current_status,
            factory = h.q.factory,
            factory_code = h.q.factory_code,
            image = h.q.image,
            ip = h.q.ip,
            mid = h.q.mid,
            model = h.q.model,
            savedaycomment = h.q.savedaycomment,
            savedays = h.q.savedays,
            sorting = h.q.sorting,
            time = h.q.time,
            typeid = h.q.typeid,
            ptypeid = h.t.parentid,
            made_date = h.q.made_date,
            tool_count = h.q.tool_count,
            category = h.q.category,
            attribution = h.q.attribution,
            type_name = h.t.title,
            remarks=h.q.remarks,
            asset_code = h.q.asset_code,
        });
        // Each optional filter starts as an always-true predicate, so a filter that is not
        // supplied has no effect once the predicates are combined.
        Expression<Func<Machine, bool>> predicateId = q => true;
        if (childTypeId != 0)
        {
            // A childTypeId of 0 means no type filter is applied.
            predicateId = q => q.typeid.Equals(childTypeId);
        }
        Expression<Func<Machine, bool>> predicateTypeIds = q => true;
        // An empty typeIds list disables this filter, so every type is returned rather than none.
        if (typeIds.Any())
        {
            predicateTypeIds = q => typeIds.Contains(q.typeid);
        }

        Expression<Func<Machine, bool>> predicateCode = q => true;
        if (!string.IsNullOrEmpty(code))
        {
            // Code, factory and made_date filters are substring matches, so code "12" matches both
            // "A12" and "120".
            predicateCode = q => q.code.Contains(code);
        }
        Expression<Func<Machine, bool>> predicateFactory = q => true;
        if (!string.IsNullOrEmpty(factory))
        {
            predicateFactory = q => q.factory.Contains(factory);
        }
        Expression<Func<Machine, bool>> predicateMadeDate = q => true;
        if (!string.IsNullOrEmpty(made_date))
        {
            predicateMadeDate = q => q.made_date.Contains(made_date);
        }
        Expression<Func<Machine, bool>> predicateAttribution = q => true;
        if (!string.IsNullOrEmpty(attribution))
        {
            // The attribution text is turned into an integer with ToInt and compared for equality
            // with the stored attribution.
            predicateAttribution = q => q.attribution == attribution.ToInt();
        }
        // All six predicates are chained with And into one expression, so a row must satisfy every
        // filter that was supplied.
        var predicate = predicateId.And(predicateCode).And(predicateFactory).And(predicateMadeDate).And(predicateAttribution).And(predicateTypeIds);


        // The total is counted with the same predicate but before Skip and Take, so it is the size
        // of the whole filtered set, not of the page.
        var totalMachines = select.Count(predicate);
        // Page numbers are 1-based. For example, page 3 with pagesize 20 skips 40 rows and returns
        // rows 41 to 60.
        var machines = select.Where(predicate).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();
        // The section is resolved with one extra query per machine on the page, so a page of 20
        // machines costs 20 more round trips.
        foreach (var item in machines)
        {
            // Only active attributions in the same project count. If a machine has several,
            // whichever row the database returns first supplies the station.
            var attr = _context.evnerix_project_machine_attribution.FirstOrDefault(f => f.machine.Equals(item.id) && f.status == 1 && f.projectid == projectId);
            // A machine with no attribution gets section_id 0.
            item.section_id = attr?.station ?? 0;
        }

        return new PagedCollectionResult<Machine>(machines, totalMachines);
    }

    /// <summary>
    /// 根据设备ID获取设备详细信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public MachineInfo GetMachineInfo(int id)
    {
      
        // The join to the type row supplies ptypeid, so a machine whose type row is missing
        // returns null, just as an unknown id does.
        var query = from q in _context.evnerix_project_machine
                    join t in _context.evnerix_project_machine_type on q.typeid equals t.id
                    select new
                    {
                        q,t
                    };
        // Inactive machines are treated as absent.
        query = query.Where(x => x.q.id == id && x.q.status == 1);
        // The id is expected to be unique, so FirstOrDefault yields the single match or null.
        var model = query.Select(h => new MachineInfo
        {
            id = h.q.id,
            title = h.q.title,
            description = h.q.description,
            brand = h.q.brand,
            code = h.q.code,
            current_status = h.q.current_status,
            factory = h.q.factory,
            factory_code = h.q.factory_code,
            image = h.q.image,
            ip = h.q.ip,
            mid = h.q.mid,
            model = h.q.model,
            savedaycomment = h.q.savedaycomment,
            savedays = h.q.savedays,
            sorting = h.q.sorting,
            time = h.q.time,
            typeid = h.q.typeid,
            ptypeid = h.t.parentid,
            made_date = h.q.made_date,
            attribute = h.q.attribute,
            tool_count = h.q.tool_count,
            machinelevel = h.q.machinelevel,
            category = h.q.category,
            attribution = h.q.attribution,
            projectid = h.q.projectid,
        }).FirstOrDefault();
        if (model != null)
        {
            // Unlike the paged listing, this attribution lookup does not filter by project or by
            // attribution kind.
            var attr = _context.evnerix_project_machine_attribution.FirstOrDefault(f => f.machine.Equals(model.id) && f.status == 1);
            model.section_id = attr?.station ?? 0;
            // The station title comes from the section row for section_id. When GetLevelSection
            // yields null, for example for section 0, the title becomes an empty string.
            model.station = GetLevelSection( model.section_id, model.projectid)?.title ?? "";
        }
        return model;
    }

    /// <summary>
    /// 设备导入
    /// </summary>
    /// <param name="machines"></param>
    /// <param name="mid"></param>
    /// <returns></returns>
    public CommonImportResult ImportMachines(IEnumerable<MachineList> machines, int mid,int projectid)
    {
        // Collects error entries of the form "row,code" for the row being checked.
        var returnInfo = new List<string>();
        // The counter is incremented before each row is checked, so the first entity is reported
        // as row 2, the second as row 3, and so on.
        var tempRows = 1;
        // One type id is appended per row that gets past validation, so typeids[i] lines up with
        // the i-th machine added to machineList.
        var typeids = new List<int>();
        var machineList = new List<evnerix_project_machine>();
        var i = 0;
       
        // Rows are checked in order, and the first row with any error ends the import. That row's
        // messages are returned, and nothing from earlier valid rows is saved.
        foreach (var machineEntity in machines)
        {
            tempRows += 1;
            // This id check matches any machine row regardless of project or status.
            var query = _context.evnerix_project_machine.FirstOrDefault(q => q.id == machineEntity.ID.ToInt());
            if (query != null)
            {
                returnInfo.Add($"{tempRows},9000412");
            }
            var attribution = machineEntity.MachineAttribute.ToInt();
            // The attribute value must convert to 1, 2 or 3. Anything else, including text that
            // ToInt turns into 0 or less, adds an error.
            if (attribution <=0 || attribution >3)
            {
                returnInfo.Add($"{tempRows},9000448");
            }
            var pid = 0;
            // The parent type is matched by its exact title among active types in the project, and
            // its id becomes the default type.
            var parentMachineType = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == machineEntity.ParentType && q.projectid == projectid && q.status == 1);
            if (parentMachineType == null)
            {
                returnInfo.Add($"{tempRows},9000040");
            }
            else
            {
                pid = parentMachineType.id;
            }

           
            // When a child type is given it must also exist, and its id replaces the parent's, so
            // the machine is stored under the most specific type.
            if (!string.IsNullOrEmpty(machineEntity.ChildType))
            {
                var childmachinetypeexist = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == machineEntity.ChildType && q.projectid == projectid && q.status == 1);
                if (childmachinetypeexist == null)
                {
                    returnInfo.Add($"{tempRows},9000101");
                }
                else
                {
                    pid = childmachinetypeexist.id;
                }
            }

            typeids.Add(pid);
            // Codes must be unique among active machines in the project.
            var codeQuery = _context.evnerix_project_machine.FirstOrDefault(q => q.code == machineEntity.Code && q.projectid == projectid && q.status == 1);
            if (codeQuery != null)
            {
                returnInfo.Add($"{tempRows},9000081");
            }

            var idQuery = _context.evnerix_project_machine.FirstOrDefault(q => q.id == machineEntity.ID.ToInt() && q.projectid == projectid && q.status==1);
            if (idQuery != null)
            {
                returnInfo.Add($"{tempRows},9000412");
            }
            // machineList holds the rows already accepted from this file, so this check and the
            // next one catch a code or id repeated inside the file itself.
            if (machineList.Exists(f => f.code == machineEntity.Code))
            {
                returnInfo.Add($"{tempRows},9000081");
            }

            if (machineList.Exists(f => f.id == machineEntity.ID.ToInt()))
            {
                returnInfo.Add($"{tempRows},9000412");
            }

            //  3、模板数据导入时，不与数据库中已有数据发生冲突；
            if (returnInfo.Any())
            {
                // A result code of 0 signals failure, and the message carries the collected row
                // entries joined with ';'.
                return new CommonImportResult(0, string.Join(";", returnInfo));
            }

            // The stored id comes straight from the file, and category falls back to 1 when the
            // file value converts to 0 or less. The typeid is read from typeids[i], which stays
            // aligned because any failing row returns before i is incremented.
            machineList.Add(new evnerix_project_machine
            {
                id = machineEntity.ID.ToInt(),
                code = machineEntity.Code,
                factory = machineEntity.Factory,
                factory_code = machineEntity.FactoryCode,
                model = machineEntity.Model,
                made_date = machineEntity.MadeDate,
                typeid = typeids[i],
                ip = "",
                mid = mid,
                projectid = projectid,
                time = UnixTimeHelper.GetNow(),
                title = machineEntity.Name,
                status = 1,
                attribute = 1,
                attribution = machineEntity.MachineAttribute.ToInt(),
                category = machineEntity.Category.ToInt()>0?machineEntity.Category.ToInt():1,
                machinelevel = machineEntity.MachineLevel.ToInt()
            });
            i++;
        }

        // Everything is saved in one SaveChanges call, which is only reached after every row has
        // passed.
        _context.evnerix_project_machine.AddRange(machineList);
        _context.SaveChanges();
        return new CommonImportResult(1, "1");
    }

    /// <summary>
    /// 设备导入（CALNORA 方法）
    /// （1）设备编码必须存在
    /// （2）层级存在
    /// （3）设备父类型存在
    /// （4）模板数据与说明在本系统中显示
    /// </summary>
    /// <param name="machines"></param>
    /// <param name="mid"></param>
    /// <param name="ip"></param>
    /// <param name="projectid"></param>
    /// <returns></returns>
    public CommonImportResult ImportMachinesCalnora(IEnumerable<MachineEntityList> machines, int mid,string ip, int projectid)
    {
        // The validation pass fills sectionIds and machineTypeIds with one entry per accepted row.
        // The insert pass then reads both lists by the same index.
        var returnInfo = new List<string>();
        var tempRows = 1;
        var sectionIds = new List<int>();
        var machineTypeIds = new List<int>();
        // fileCodes and fileIds record only rows that passed all checks, and they are used to
        // detect duplicates within the file.
        var fileCodes = new List<string>();
        var fileIds = new List<int>();

        foreach (var machineEntity in machines)
        {
            // 层级操作
            var sectionId = 0;
            tempRows += 1;
            // The last entry of Levels is the deepest level title and is used to find candidate
            // sections. An empty Levels list makes Last throw.
            var title = machineEntity.Levels.Last();
            var levelSections = _context.evnerix_project_level_section.Where(q => q.title == title && q.projectid == projectid && q.status == 1);
            // A candidate section matches when its title chain from GetLevelSectionTitles has the
            // same number of entries as Levels and every entry occurs in Levels. For example,
            // Levels [A,B,C] matches a chain [A,B,C] but not [X,B,C]. Order is not compared, and
            // the first matching candidate wins.
            foreach (var section in levelSections.ToList())
            {
                var levelsectionTitles = GetLevelSectionTitles(section.id, projectid);
                if (levelsectionTitles.All(machineEntity.Levels.Contains) && levelsectionTitles.Count() == machineEntity.Levels.Count)
                {
                    sectionId = section.id;
                    break;
                }
            }

            // A sectionId of 0 means no section path matched, so the row fails.
            if (sectionId == 0)
            {
                returnInfo.Add($"{tempRows},9000022");
            }
            else
            {
                sectionIds.Add(sectionId);
            }

            // 设备类型

            var pid = 0;
            // Type resolution is the same as in ImportMachines: the parent title gives the default
            // id, and a valid child title replaces it.
            var parentMachineType = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == machineEntity.ParentType && q.projectid == projectid && q.status == 1);
            if (parentMachineType == null)
            {
                returnInfo.Add($"{tempRows},9000040");
            }
            else
            {
                pid = parentMachineType.id;
            }


            if (!string.IsNullOrEmpty(machineEntity.ChildType))
            {
                var childmachinetypeexist = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == machineEntity.ChildType && q.projectid == projectid && q.status == 1);
                if (childmachinetypeexist == null)
                {
                    returnInfo.Add($"{tempRows},9000101");
                }
                else
                {
                    pid = childmachinetypeexist.id;
                }
            }

            machineTypeIds.Add(pid);

            // Existing-code and existing-id checks only consider active machines in this project.
            var codeQuery = _context.evnerix_project_machine.FirstOrDefault(q => q.code == machineEntity.Code && q.projectid == projectid && q.status == 1);
            if (codeQuery != null)
            {
                returnInfo.Add($"{tempRows},9000081");
            }

            var idQuery = _context.evnerix_project_machine.FirstOrDefault(q => q.id == machineEntity.ID.ToInt() && q.projectid == projectid && q.status == 1);
            if (idQuery != null)
            {
                returnInfo.Add($"{tempRows},9000412");
            }

            if (fileCodes.Contains(machineEntity.Code))
            {
                returnInfo.Add($"{tempRows},9000081");
            }

            if (fileIds.Contains(machineEntity.ID.ToInt()))
            {
                returnInfo.Add($"{tempRows},9000412");
            }

            // 3，验证设备与层级是否已经被分配
            var msQuery = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.station == sectionId && q.status == 1);
            if (msQuery != null)
            {
                returnInfo.Add($"{tempRows},9000079");
            }

            // The import stops at the first failing row, so the database has not been changed at
            // this point.
            if (returnInfo.Any())
            {
                return new CommonImportResult(0, string.Join(";", returnInfo));
            }

            fileCodes.Add(machineEntity.Code);
            fileIds.Add(machineEntity.ID.ToInt());
        }

        // The rows are enumerated a second time. The index i selects the type and section resolved
        // for the same row in the first pass.
        var i = 0;
        foreach (var machineEntity in machines)
        {
            // The machine row takes its id from the file, uses the ip passed in and a fixed
            // machinelevel of 1, and has its category defaulted to 1 as in ImportMachines.
            var machine = new evnerix_project_machine
            {
                id = machineEntity.ID.ToInt(),
                code = machineEntity.Code,
                factory = machineEntity.Factory,
                factory_code = machineEntity.FactoryCode,
                model = machineEntity.Model,
                made_date = machineEntity.MadeDate,
                typeid = machineTypeIds[i],
                ip = ip,
                mid = mid,
                projectid = projectid,
                time = UnixTimeHelper.GetNow(),
                title = machineEntity.Name,
                status = 1,
                attribute = 1,
                category =machineEntity.Category.ToInt()>0? machineEntity.Category.ToInt():1,
                machinelevel = 1
            };

            // The extension row is keyed by the same file id as the machine and copies the
            // descriptive columns from the row.
            var machineExtend = new evnerix_project_machine_extend()
            {
                machine_id = machineEntity.ID.ToInt(),
                machine_name = machineEntity.machine_name,
                typical_application = machineEntity.typical_application,
                inside_diameter = machineEntity.inside_diameter,
                outside_diameter = machineEntity.outside_diameter,
                radial_load = machineEntity.radial_load,
                axial_load = machineEntity.axial_load,
                pressure = machineEntity.pressure,
                speed = machineEntity.speed,
                temperature = machineEntity.temperature,
                rotation = machineEntity.rotation,
                sample_lubrication = machineEntity.sample_lubrication,
                oil_hydraulic = machineEntity.oil_hydraulic,
                oil_lubrication = machineEntity.oil_lubrication,
                signal_monitor = machineEntity.signal_monitor,
                position = machineEntity.position,
                machine_size = machineEntity.machine_size,
                machine_shortname = machineEntity.machine_shortname,
                responsor = machineEntity.responsor,
            };
            _context.evnerix_project_machine.Add(machine);
            _context.evnerix_project_machine_extend.Add(machineExtend);
            // Each row is saved separately, so an exception partway through leaves the earlier
            // rows, and this row's machine and extension, already stored.
            _context.SaveChanges();
            // 插入层级对设备关联关系
            var sectionMachine = new evnerix_project_level_section_machine
            {
                section_id = sectionIds[i],
                machine_id = machine.id,
                status = 1
            };
            _context.evnerix_project_level_section_machine.Add(sectionMachine);
            _context.SaveChanges();
            i++;
        }
        return new CommonImportResult(1, "1");
    }

    /// <summary>
    /// 设备列表
    /// </summary>
    /// <param name="machineIds"></param>
    /// <returns></returns>
    public IEnumerable<MachineTypes> GetMachineTypes(IEnumerable<int> machineIds,int projectId)
    {
  
        var query = from m in _context.evnerix_project_machine
                    join t in _context.evnerix_project_machine_type on m.typeid equals t.id
                    select new
                    {
                        m,t
                    };
        // Both the machine and its type must be active and belong to the project. machineIds
        // becomes an IN list in SQL.
        query = query.Where(x => x.m.projectid == projectId&&x.t.projectid==projectId&&x.m.status==1&&x.t.status==1&&machineIds.Contains(x.m.id)); 
        var select = query.Select(v => new MachineTypes
        {
            MachineId = v.m.id,  
            MachineType = v.t.title
        });
        // AsEnumerable keeps execution deferred, so the query runs each time the caller enumerates
        // the result.
        return select.AsEnumerable();
    }

    /// <summary>
    /// 根据层级ID获取设备
    /// </summary>
    /// <param name="sectionId"></param>
    /// <returns></returns>
    public int GetMahcineIdBySection(int sectionId)
    {
        // Only attributions with attribution 1 are considered. A section without one yields 0.
        var query = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.station == sectionId && q.status == 1&&q.attribution==1);
        return query == null ? 0 : query.machine;
    }

    /// <summary>
    /// 获取人员编码
    /// </summary>
    /// <param name="keyword"></param>
    /// <param name="projectId"></param>
    /// <returns></returns>
    public IEnumerable<ResponseGetUserCode> GetUserCodes(string keyword, int projectId)
    {
        // Collects the ids of active user groups whose section is active and has type 1. The ids
        // are converted to strings because users are matched on a string usergroupid.
        var ids = (from s in _context.evnerix_project_section
                   join g in _context.evnerix_project_usergroup on s.id equals g.sectionid
                   where g.projectid == projectId && s.status == 1 && g.status == 1 && s.type == 1
                   select g.id.ToString()).ToList();
        var users = _context.evnerix_project_user.Where(q => q.projectid == projectId && q.status == 1 && ids.Contains(q.usergroupid));
        if (!string.IsNullOrWhiteSpace(keyword))
        {
            // The keyword is matched as a substring of either the name or the work code.
            users = users.Where(q => q.name.Contains(keyword) || q.work_code.Contains(keyword));
        }
        var data = new List<ResponseGetUserCode>();
        // Enumerating users runs the query, and each match becomes an entry with the user's mid as
        // id and "name work_code" as text.
        foreach (var item in users)
        {
            data.Add(new ResponseGetUserCode
            {
                id = item.mid,
                text = $"{item.name} {item.work_code}"
            });
        }

        return data;
    }

    /// <summary>
    /// 通过目前设备获取工位编号
    /// </summary>
    /// <param name="machineId"></param>
    /// <param name="projectId"></param>
    /// <returns></returns>
    public ResponseIdName GetSectionByMachineId(int machineId, int projectId)
    {
        // The lookup goes from machine to section through an active attribution of kind 1. Null is
        // returned when there is no such attribution, or when the section is inactive or in
        // another project.
        var query = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.machine == machineId && q.status == 1 && q.attribution == 1);
        if (query == null)
        {
            return null;
        }

        var section = _context.evnerix_project_level_section.FirstOrDefault(q => q.projectid == projectId && q.status == 1 && q.id == query.station);
        return section == null ? null : new ResponseIdName { id = section.id, name = section.title };
    }

    /// <param name="sectionId"></param>
    /// <param name="projectId"></param>
    /// <returns></returns>
    public ResponseIdName GetMachineBySectionId(int sectionId, int projectId)
    {
        // This is the reverse of GetSectionByMachineId: the station leads to a machine, and null
        // is returned when there is no link or no active machine in the project.
        var query = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.station == sectionId && q.status == 1 && q.attribution == 1);
        if (query == null)
        {
            return null;
        }

        var section = _context.evnerix_project_machine.FirstOrDefault(q => q.projectid == projectId && q.status == 1 && q.id == query.machine);
        return section == null ? null : new ResponseIdName { id = section.id, name = section.title };
    }

    /// <summary>
    /// 根据层级ID获取层级相关设备
    /// </summary>
    /// <param name="levelId"></param>
    /// <param name="projectId"></param>
    /// <returns></returns>
    public IEnumerable<evnerix_project_level_section> GetLevelSectionsByLevelId(int levelId, int projectId)
    {
        // ToList runs the query at once, so the caller receives a materialized list.
        return _context.evnerix_project_level_section.Where(q => q.levelid == levelId && q.projectid == projectId && q.status == 1).ToList();
    }

    /// <summary>
    /// 通过设备获取层级设备
    /// </summary>
    /// <param name="machineIds"></param>
    /// <param name="projectId"></param>
    /// <returns></returns>
    public IEnumerable<int> GetSectionIdsByMahcineIds(IEnumerable<int> machineIds, int projectId)
    {
  
        var query = from l in _context.evnerix_project_machine_attribution
                    join m in _context.evnerix_project_machine on l.machine equals m.id
                    select new
                    {
                        l,m
                    };
        // Only active kind-1 attributions of active machines in the project count. A machine with
        // several such rows contributes several stations.
        query = query.Where(x => machineIds.Contains(x.l.machine) && x.l.status == 1 && x.m.projectid == projectId && x.m.status == 1 && x.l.attribution == 1);
        var select = query.Select(h => h.l.station);
        return select.AsEnumerable();
    }

    /// <summary>
    ///  根据层级ID获取它的父节点
    /// </summary>
    /// <param name="sectionId"></param>
    /// <returns></returns>
    public List<int> GetParentLevelSectionIds(int sectionId, int projectId)
    {
        // The list starts with sectionId itself, followed by the sections from
        // GetParentLevelSections sorted by ascending id. For example, 12 with parents 5 and 3
        // gives [12, 3, 5].
        var ids = new List<int> { sectionId };
        var section = GetParentLevelSections(sectionId, projectId);
        foreach (var parent in section.ToList().OrderBy(q => q.id))
        {
            ids.Add(parent.id);
        }
        return ids;
    }

    /// <summary>
    /// 获取制素层级相关设备
    /// </summary>
    /// <param name="machineIds"></param>
    /// <param name="projectId"></param>
    /// <returns></returns>
    public IEnumerable<int> GetNCSectionIdsByMahcineIds(IEnumerable<int> machineIds, int projectId)
    {
      
        var query = from l in _context.evnerix_project_machine_attribution
                    join m in _context.evnerix_project_machine on l.machine equals m.id
                    select new
                    {
                        l,m
                    };
        // This is the same as GetSectionIdsByMahcineIds, with the added condition that the machine
        // has category 1.
        query = query.Where(x => machineIds.Contains(x.l.machine) && x.l.status == 1 && x.m.projectid == projectId && x.m.status == 1 && x.m.category == 1 && x.l.attribution == 1);
        var select = query.Select(h => h.l.station);
        return select.AsEnumerable();
    }

    /// <summary>
    /// 通过工位获取制素设备
    /// </summary>
    /// <param name="sectionId"></param>
    /// <param name="projectId"></param>
    /// <returns></returns>
    public ResponseIdName GetNCMachineBySectionId(int sectionId, int projectId)
    {
        var query = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.station == sectionId && q.status == 1 && q.attribution == 1);
        if (query == null)
        {
            return null;
        }

        // Null is returned when the attributed machine is not category 1, even if a machine is
        // attributed to the section.
        var machine = _context.evnerix_project_machine.FirstOrDefault(q => q.projectid == projectId && q.status == 1 && q.id == query.machine && q.category == 1);
        return machine == null ? null : new ResponseIdName { id = machine.id, name = machine.title };
    }

    /// <summary>
    /// 通过层级获取制素设备
    /// </summary>
    /// <param name="sectionId"></param>
    /// <returns></returns>
    public int GetNCMahcineIdBySection(int sectionId)
    {
        var query = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.station == sectionId && q.status == 1&&q.attribution==1);
        if (query == null)
        {
            return 0;
        }

        // The machine is filtered by category and status but not by project, because no project id
        // is passed in.
        var machine = _context.evnerix_project_machine.FirstOrDefault(q => q.category == 1 && q.status == 1 && q.id == query.machine);
        return machine == null ? 0 : machine.id;
    }

    /// <summary>
    /// 根据层级获取设备实体
    /// </summary>
    /// <param name="section"></param>
    /// <returns></returns>
    public List<evnerix_project_machine> GetMachineEntityBySection(int section, int projectid)
    {
        // Gathers the ids of the section's descendants from GetSonLevelSections and adds the
        // section itself, so machines directly on it are included too.
        var sections = GetSonLevelSections(section, projectid).Select(s => s.id).ToList();
        sections.Add(section);
        // Here any non-zero status and any attribution kind counts. The machine ids are loaded
        // into memory before the second query uses them in Contains.
        var machines = _context.evnerix_project_machine_attribution.AsNoTracking().Where(f => f.projectid == projectid && f.status != 0 && sections.Contains(f.station)).ToList().Select(s => s.machine);
        return _context.evnerix_project_machine.AsNoTracking().Where(f => f.status != 0 && machines.Contains(f.id) && f.projectid == projectid).ToList();
    }

    /// <summary>
    /// Builds a '-'-joined chain of section titles for a machine's station, leaving out sections on
    /// the deepest level, and returns the section on the level just above it through sectionId.
    /// </summary>
    public string GetLevelSectionTitles(int machineId, int projectid, List<evnerix_project_level> levels, out int sectionId)
    {
        var titles = new List<string>();
        sectionId = 0;
        // levels is expected in hierarchy order: its last entry is the deepest level, and First
        // throws when no entry has that level's parentid as its id.
        var levelid = levels.Last().id;
        var count = levels.Count;
        var parentid = levels.First(t => t.id == levels.Last().parentid).id;
 
        // The first active attribution of the machine is used, with no project or kind filter. A
        // machine without one yields an empty string and sectionId 0.
        var machine = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.machine == machineId&&q.status==1);
        if(machine != null)
        {
            var levelsections = GetParentLevelSections(machine.station, projectid).OrderBy(t=>t.id).ToList();
            // A chain shorter than the number of levels means the station sits too high in the
            // hierarchy, so an empty string is returned.
            if (levelsections.Count < count)
                return string.Empty;
            foreach (var section in levelsections)
            {
                // For example, with levels L1, L2 and L3, where L3's parent is L2, sections Plant
                // (L1), Line (L2) and Cell (L3) give "Plant-Line", and sectionId becomes Line's
                // id.
                if (section.levelid != levelid)
                {
                    if (section.levelid == parentid)
                    {
                        sectionId = section.id;
                    }
                    titles.Add(section.title);
                }
            }
        }
        return string.Join("-", titles);
    }

    public string GetMachineAndSectionName(int machineId, int pid)
    {
        var titles = string.Empty;
        // Only an active kind-1 attribution in the given project is used.
        var attr = _context.evnerix_project_machine_attribution.FirstOrDefault(f => f.machine == machineId && f.attribution == 1 && f.projectid == pid && f.status != 0);
        // With no attribution, station 0 is passed, and the title chain is built from whatever
        // GetParentLevelSections returns for it.
        titles = string.Join("-", GetParentLevelSections(attr?.station ?? 0,pid).OrderBy(o => o.id).Select(s => s.title));
        // The attribution's name is appended after the section chain, for example "Plant-Line" and
        // "M1" give "Plant-Line-M1". With no attribution the text ends in a bare "-".
        titles += "-" + attr?.name;
        return titles;
    }
    public List<MachinLocation> GetMachineLocationForDashboard(List<int> machineids,int projectid)
    {

        // The composite join requires the configuration row to match the machine's id, status and
        // project. The property names in both anonymous types must be the same for the join to
        // translate.
        var query = from ma in _context.evnerix_project_machine
                    join pc in _context.evnerix_project_production_configuration on new { machine = ma.id, status = ma.status, projectid = ma.projectid } equals new { machine = pc.machine_id, status = pc.status, projectid = pc.projectid }

                    select new { ma, pc };
        query = query.Where(x => x.ma.status != 0 && x.ma.projectid == projectid);
        var select = query.Select(h => new MachinLocation { machineId = h.ma.id, machine_name = h.ma.title, x = h.pc.x, y = h.pc.y});
        // The machine id filter is applied after projection, but it still runs in SQL before
        // ToList.
        return select.Where(f => machineids.Contains(f.machineId)).ToList();
    }

    public List<evnerix_project> GetProjectList()
    {
        // Returns every active project with no other filter.
        return _context.evnerix_project.Where(q => q.status == 1).ToList();
    }
}
}
