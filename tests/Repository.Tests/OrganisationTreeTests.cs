/*
 * Builds and checks a project's level and section tree. NewProject adds a project with three
 * levels, ImportSections and AddLevelSections add sections under those levels, and attributing a
 * machine to a section makes that section's parent a station. The other test classes use
 * NewProject and Row through using static. Generated ids are read only after IUnitOfWork.Commit(),
 * which is why commits sit between dependent inserts.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Xunit;

namespace Repository.Tests
{
    [Collection("cfgdb")]
    public class OrganisationTreeTests
    {
        private readonly DbFixture _fx;
        public OrganisationTreeTests(DbFixture fx) { _fx = fx; }

        /// <summary>Adds a project with the levels Plant/Line/Station; returns its id.</summary>
        internal static int NewProject(System.IServiceProvider sp, string title)
        {
            var projects = sp.GetRequiredService<IEvnerixProjectRepository>();
            var project = new evnerix_project { title = title };
            projects.Insert(project);
            // Commit so project.id holds the stored key before the levels refer to it.
            sp.GetRequiredService<IUnitOfWork>().Commit();
            var levels = sp.GetRequiredService<IEvnerixProjectLevelRepository>();
            // Each level takes the previous level's id as its parent, with 0 for the top, which
            // gives the chain Plant, Line, Station.
            var l1 = levels.InsertAndGetId("Plant", 0, 1, project.id);
            var l2 = levels.InsertAndGetId("Line", l1, 2, project.id);
            levels.InsertAndGetId("Station", l2, 3, project.id);
            return project.id;
        }

        /// <summary>
        /// One parsed import row: the section names from the top level down, one name per level.
        /// </summary>
        internal static LevelSectionEntity Row(params string[] levels)
        {
            var row = new LevelSectionEntity();
            row.Levels.AddRange(levels);
            return row;
        }

        [Fact]
        public void Levels_sections_stations_and_attribution_build_one_tree()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var company = sp.GetRequiredService<IEvnerixCompanyRepository>();
            company.Insert(new evnerix_company { chinesename = "Org Co", companycode = "ORG" });
            sp.GetRequiredService<IUnitOfWork>().Commit();
            Assert.True(company.IsExist(c => c.companycode == "ORG"));

            var pid = NewProject(sp, "Org project");
            // Project duty and sales users for the dropdowns.
            var duty = new evnerix_user { nickname = "org-duty", realname = "Duty" };
            var sales = new evnerix_user { nickname = "org-sales", realname = "Sales" };
            sp.GetRequiredService<IEvnerixUserRepository>().Insert(new[] { duty, sales });
            sp.GetRequiredService<IUnitOfWork>().Commit();
            var projects = sp.GetRequiredService<IEvnerixProjectRepository>();
            var project = projects.Get(pid);
            project.dutymid = duty.id;
            project.salesmid = sales.id;
            sp.GetRequiredService<IUnitOfWork>().Commit();
            // GetProjectUser(0) lists the duty user, and GetProjectUser(1) lists the sales user,
            // who is absent from the first list.
            Assert.Contains(projects.GetProjectUser(0), u => u.id == duty.id && u.realname == "Duty");
            Assert.DoesNotContain(projects.GetProjectUser(0), u => u.id == sales.id);
            Assert.Contains(projects.GetProjectUser(1), u => u.id == sales.id);
            var levels = sp.GetRequiredService<IEvnerixProjectLevelRepository>();
            // The titles come back in level order for this project.
            Assert.Equal(new[] { "Plant", "Line", "Station" }, levels.GetLevelTitles(0, pid));
            // The new project, which already has levels, is absent from GetProjectListsWithout.
            Assert.DoesNotContain(levels.GetProjectListsWithout(), p => p.id == pid);

            // Import of parsed section rows: shared parents are reused, stations always created.
            var ok = levels.ImportSections(new[] { Row("F1", "L1", "S1"), Row("F1", "L1", "S2") }, pid);
            Assert.Equal(1, ok.ret);
            // The first row has only two names for three levels, and the other two rows repeat the
            // same path. The import returns ret 0 with one message entry for each of the three
            // rows.
            var bad = levels.ImportSections(new[] { Row("F1", "L1"), Row("F2", "L2", "S3"), Row("F2", "L2", "S3") }, pid);
            Assert.Equal(0, bad.ret);
            // Each message entry starts with its row number; the first row is reported as 2.
            Assert.Equal(new[] { "2", "3", "4" }, bad.msg.Split(';').Select(m => m.Split(',')[0]));

            var sections = sp.GetRequiredService<IEvnerixProjectLevelSectionRepository>();
            var tree = sections.GetLevelSectionTree(pid).ToList();
            // The tree was read after the failed import and holds only the four sections of the
            // good import, so nothing from the bad rows was stored.
            Assert.Equal(new[] { "F1", "L1", "S1", "S2" }, tree.Select(t => t.name).OrderBy(n => n));
            var l1 = tree.Single(t => t.name == "L1");
            Assert.Equal(tree.Single(t => t.name == "F1").id, l1.pid);

            // Add: a new subtree linked by client-side ids.
            Assert.True(sections.AddLevelSections(new List<AddProjectLevelSection>
            {
                new AddProjectLevelSection { id = 100, pid = l1.pid, levelid = 2, name = "L9", isNewParent = "0" },
                new AddProjectLevelSection { id = 101, pid = 100, levelid = 3, name = "S9", isNewParent = "1" },
            }, pid));
            var s9 = sections.Get(s => s.title == "S9" && s.projectid == pid);
            // The path shows that the request id 100 was replaced by L9's stored id.
            Assert.Equal("->F1->L9->S9", sections.GetSectionString(pid, s9.id));
            var f1 = tree.Single(t => t.name == "F1").id;
            // Lists all descendants of F1 at every depth, without F1 itself.
            Assert.Equal(new[] { "L1", "L9", "S1", "S2", "S9" }, sections.GetSectionFamilyList(f1, pid).Select(s => s.title).OrderBy(n => n));

            // Stations: a machine attributed to S1 makes its line a station; the attribution tree
            // lists the machine under S1.
            var s1 = tree.Single(t => t.name == "S1");
            var machines = sp.GetRequiredService<IEvnerixProjectMachineRepository>();
            var machine = new evnerix_project_machine { title = "Lathe", code = "ORG-M1", projectid = pid, typeid = 0, category = 1 };
            machines.Insert(machine);
            sp.GetRequiredService<IUnitOfWork>().Commit();
            var attributions = sp.GetRequiredService<IEvnerixProjectMachineAttributionRepository>();
            // Attribution 1 with parent 0 is the machine's own top entry, placed at section S1.
            attributions.Insert(new evnerix_project_machine_attribution { projectid = pid, machine = machine.id, parent = 0, attribution = 1, name = "Lathe", station = s1.id });
            sp.GetRequiredService<IUnitOfWork>().Commit();

            var stationMachines = sp.GetRequiredService<IEvnerixProjectLevelSectionMachineRepository>();
            Assert.Equal(new[] { "L1" }, stationMachines.GetStations(pid).Select(s => s.name));
            Assert.Equal(machine.id, stationMachines.GetSectionMachine(pid, s1.id).id);
            // Without the trailing flag, the tree has one node for S1's machine, and that node's
            // value is the machine id.
            var attributionTree = attributions.GetAttributionTreeDataBySection(pid, 0, new List<int> { s1.id });
            Assert.Equal(machine.id, Assert.Single(attributionTree).value);
            // Attribution 4 hangs under the machine's own attribution row, whose id
            // GetMachineAttributionByMachineId returns.
            attributions.Insert(new evnerix_project_machine_attribution { projectid = pid, machine = machine.id, parent = attributions.GetMachineAttributionByMachineId(machine.id).id, attribution = 4, name = "Bearing", station = s1.id });
            sp.GetRequiredService<IUnitOfWork>().Commit();
            // With the flag set to true, the machine node carries Bearing as its only child.
            Assert.Equal("Bearing", Assert.Single(Assert.Single(attributions.GetAttributionTreeDataBySection(pid, 0, new List<int> { s1.id }, true)).children).label);
        }

        [Fact]
        public void Removed_attribution_frees_the_station()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var pid = NewProject(sp, "Org removed");
            sp.GetRequiredService<IEvnerixProjectLevelRepository>().ImportSections(new[] { Row("F", "L", "S") }, pid);
            // This read has no Commit after the import, so ImportSections must already have stored
            // the sections.
            var station = sp.GetRequiredService<IEvnerixProjectLevelSectionRepository>().Get(s => s.title == "S" && s.projectid == pid);
            var machine = new evnerix_project_machine { title = "Mill", code = "ORG-M2", projectid = pid, category = 1 };
            sp.GetRequiredService<IEvnerixProjectMachineRepository>().Insert(machine);
            sp.GetRequiredService<IUnitOfWork>().Commit();
            sp.GetRequiredService<IEvnerixProjectMachineAttributionRepository>().Insert(new evnerix_project_machine_attribution
                { projectid = pid, machine = machine.id, attribution = 1, name = "Mill", station = station.id, status = 0 });
            sp.GetRequiredService<IUnitOfWork>().Commit();

            var repo = sp.GetRequiredService<IEvnerixProjectLevelSectionMachineRepository>();
            // An attribution with status 0 counts for neither lookup: there is no machine at S and
            // no station in the project.
            Assert.Null(repo.GetSectionMachine(pid, station.id));
            Assert.Empty(repo.GetStations(pid));
        }
    }
}
