/*
 * Drives the project machine repositories end to end against the shared database inside one DI
 * scope. A section path and machine types are imported first, because the later machine imports,
 * located imports and attributions resolve their type and station from them by name. Later steps
 * read back what earlier steps wrote, so the steps must run in this order. Several assertions
 * compare whole result messages or exact counts, so any extra row in the project changes them.
 * Project ids come from NewProject and parsed import rows from Row, both brought in from
 * OrganisationTreeTests by the static import.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;
using static Repository.Tests.OrganisationTreeTests;

namespace Repository.Tests
{
    /// <summary>
    /// The collection attribute hands the same DbFixture to every class in "cfgdb" and keeps those
    /// classes from running in parallel against the one database.
    /// </summary>
    [Collection("cfgdb")]
    public class MachineTests
    {
        private readonly DbFixture _fx;
        public MachineTests(DbFixture fx) { _fx = fx; }

        /// <summary>
        /// Builds one import row. The ID is the code with "M-" turned into "900", so "M-1" gives
        /// "9001" and "M-2" gives "9002". The name is "N " plus the code, and it reappears later in
        /// the attribution name.
        /// </summary>
        private static MachineList Machine(string code, string child = "Lathe") =>
            new MachineList { ID = code.Replace("M-", "900"), ParentType = "Cnc", ChildType = child, Name = "N " + code, Code = code, MachineAttribute = "1", Category = "1", MachineLevel = "1", Factory = "F", Model = "X", FactoryCode = "FC", MadeDate = "2020-01-01" };

        [Fact]
        public void Machine_types_machines_info_and_parameters()
        {
            // The scope, and every repository resolved from it, is disposed when the method ends.
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var pid = NewProject(sp, "Machines");
            sp.GetRequiredService<IEvnerixProjectLevelRepository>().ImportSections(new[] { Row("F", "L", "S") }, pid);

            var types = sp.GetRequiredService<IEvnerixProjectMachineTypeRepository>();
            // The three rows give the parents Cnc and Press and the children Lathe and Mill. The
            // Press row's empty ChildType adds no child, which fits the four types counted next.
            Assert.Equal(1, types.ImportMachineTypes(new[]
            {
                new MachineTypeList { ParentType = "Cnc", ChildType = "Lathe" },
                new MachineTypeList { ParentType = "Cnc", ChildType = "Mill" },
                new MachineTypeList { ParentType = "Press", ChildType = "" },
            }, pid).ret);
            Assert.Equal(4, types.GetLevelMachineTypes(pid).Count());

            var machines = sp.GetRequiredService<IEvnerixProjectMachineRepository>();
            var imported = machines.ImportMachines(new[] { Machine("M-1"), Machine("M-2", "Mill") }, 7, pid);
            Assert.Equal((1, "1"), (imported.ret, imported.msg));
            // M-1 already exists from the first import, so this batch returns ret 0. Its message
            // is compared character for character, so any change in which entries are reported, or
            // in their order, breaks the check.
            var dup = machines.ImportMachines(new[] { Machine("M-3"), Machine("M-1") }, 7, pid);
            Assert.Equal(0, dup.ret);
            Assert.Equal("3,9000412;3,9000081;3,9000412", dup.msg);

            // Paged list and export: child rows read parent title, then own title.
            var paged = types.GetPagedList(0, 0, "", pid, 1, 10);
            Assert.Equal(4, paged.Total);
            var lathe = paged.Data.Single(t => t.t2 == "Lathe");
            Assert.Equal("Cnc", lathe.t1);
            // nums counts machines: Lathe has M-1 only, while the Cnc parent row (parentid 0)
            // counts both M-1 and M-2.
            Assert.Equal(1, lathe.nums);
            Assert.Equal(2, paged.Data.Single(t => t.t1 == "Cnc" && t.parentid == 0).nums);
            var exported = types.ExportMachineTypes(0, 0, "", pid).Single(t => t.id == lathe.id);
            Assert.Equal(("Cnc", "Lathe"), (exported.t1, exported.t2));

            // Page 1 with size 1 shows that Total counts both machines while Data holds one, and
            // that M-1, of type Lathe, sorts ahead of M-2.
            var page = machines.GetPagedMachines(0, 0, "", "", "", pid, "", new List<int>(), 1, 1);
            Assert.Equal(2, page.Total);
            var first = Assert.Single(page.Data);
            Assert.Equal("Lathe", first.type_name);
            // GetMachineTypeIds expands the Cnc parent into its type ids, so the filter matches
            // both machines and page 2 of size 1 holds M-2.
            Assert.Equal("M-2", Assert.Single(machines.GetPagedMachines(0, 0, "", "", "", pid, "", types.GetMachineTypeIds(types.Get(t => t.title == "Cnc" && t.projectid == pid).id, pid), 2, 1).Data).code);

            // Import with the location path and the extended specification columns.
            var located = new MachineEntityList { ID = "9010", ParentType = "Press", Name = "Press 10", Code = "M-10", Category = "2", machine_name = "Hydraulic press", speed = "30" };
            located.Levels.AddRange(new[] { "F", "L", "S" });
            // Levels F, L and S name the section imported at the start, so the located import
            // succeeds.
            Assert.Equal(1, machines.ImportMachinesCalnora(new[] { located }, 7, "10.0.0.1", pid).ret);
            var press = machines.Get(9010);
            // Category "2" is stored as the number 2, and ParentType "Press" resolves to this
            // project's Press type.
            Assert.Equal(("M-10", 2, types.Get(t => t.title == "Press" && t.projectid == pid).id), (press.code, press.category, press.typeid));
            // The specification column lands in the separate extend table, keyed by the machine
            // id.
            Assert.Equal("Hydraulic press", sp.GetRequiredService<IEvnerixProjectMachineExtendRepository>().Get(e => e.machine_id == 9010).machine_name);
            located.Levels[2] = "nowhere";
            // With the last level unknown, the station path cannot be resolved and the import is
            // refused; only the message prefix is checked.
            Assert.StartsWith("2,9000022", machines.ImportMachinesCalnora(new[] { located }, 7, "", pid).msg);
            // Both rows share the code M-11 within one batch. Select is lazy, so the rows are
            // built when the import enumerates them.
            var twins = new[] { "9011", "9012" }.Select(id => new MachineEntityList { ID = id, ParentType = "Press", Name = "Twin", Code = "M-11", Levels = { "F", "L", "S" } });
            Assert.Equal("3,9000081", machines.ImportMachinesCalnora(twins, 7, "", pid).msg);

            // Machine info names the station the machine is attributed to.
            var station = sp.GetRequiredService<IEvnerixProjectLevelSectionRepository>().Get(s => s.title == "S" && s.projectid == pid);
            // The station is looked up by title so its id can be stored in the attribution and
            // compared after the read-back.
            sp.GetRequiredService<IEvnerixProjectMachineAttributionRepository>().Insert(new evnerix_project_machine_attribution
                { projectid = pid, machine = first.id, attribution = 1, name = first.title, station = station.id });
            // Commit persists the attribution before GetMachineInfo reads it back.
            sp.GetRequiredService<IUnitOfWork>().Commit();
            var info = machines.GetMachineInfo(first.id);
            Assert.Equal(("M-1", station.id, "S"), (info.code, info.section_id, info.station));

            // Attribution import from parsed rows: levels, then the machine code.
            var attributions = sp.GetRequiredService<IEvnerixProjectMachineAttributionRepository>();
            // Each row lists the levels and then the machine code.
            Assert.Equal(1, attributions.ImportData(new[] { Row("F", "L", "S", "M-2") }, pid, 7).ret);
            // Importing the same row again, or naming M-10 twice in one batch, returns ret 0.
            Assert.Equal(0, attributions.ImportData(new[] { Row("F", "L", "S", "M-2") }, pid, 7).ret);
            Assert.Equal(0, attributions.ImportData(new[] { Row("F", "L", "S", "M-10"), Row("F", "L", "S", "M-10") }, pid, 7).ret);
            var m2 = machines.Get(m => m.code == "M-2" && m.projectid == pid);
            // The attribution name joins title and code: "N M-2" plus "(M-2)" gives "N M-2(M-2)".
            // The import also gives the machine the station's section.
            Assert.Equal(("N M-2(M-2)", station.id), (attributions.GetMachineAttributionByMachineId(m2.id).name, machines.GetMachineInfo(m2.id).section_id));
            // A project of one level takes its stations at the root.
            var one = new evnerix_project { title = "One level" };
            // The project is committed first so its id exists before its single level is inserted.
            sp.GetRequiredService<IEvnerixProjectRepository>().Insert(one);
            sp.GetRequiredService<IUnitOfWork>().Commit();
            // The project gets a single level before its sections are imported, so Row("S1") is a
            // whole station path.
            sp.GetRequiredService<IEvnerixProjectLevelRepository>().InsertAndGetId("Station", 0, 1, one.id);
            sp.GetRequiredService<IEvnerixProjectLevelRepository>().ImportSections(new[] { Row("S1") }, one.id);
            machines.Insert(new evnerix_project_machine { projectid = one.id, code = "M-1", title = "One", status = 1 });
            sp.GetRequiredService<IUnitOfWork>().Commit();
            // With one level, a row is just the station followed by the machine code.
            Assert.Equal(1, attributions.ImportData(new[] { Row("S1", "M-1") }, one.id, 7).ret);

            var parameters = sp.GetRequiredService<IEvnerixProjectParameterRepository>();
            Assert.True(parameters.AddParameter("Speed", "cnc", "2", "rpm", "c", null,
                new[] { new RequestKeyValue { key = "1", value = "low" }, new RequestKeyValue { key = "2", value = "high" } }, pid, null));
            var parameter = parameters.Get(p => p.project_id == pid && p.name == "Speed");
            Assert.Equal("", parameter.code);
            var options = sp.GetRequiredService<IEvnerixProjectParameterExtendRepository>().GetList(e => e.parameter_id == parameter.id);
            // Each key/value pair becomes one extend row. Sorting the values makes the check
            // independent of insertion order.
            Assert.Equal(new[] { "high", "low" }, options.Select(o => o.value).OrderBy(v => v));
        }
    }
}
