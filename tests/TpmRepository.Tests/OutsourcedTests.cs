/*
 * Checks the outsourced maintenance repository's paged list, its filters and the name fields it
 * fills from the seeded project. It then checks that an insert made through a config repository is
 * persisted by the unit of work's Commit within one scope.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Xunit;

namespace TpmRepository.Tests
{
    [Collection("tpmdb")]
    public class OutsourcedTests
    {
        private readonly DbFixture _fx;
        public OutsourcedTests(DbFixture fx) { _fx = fx; }

        [Fact]
        public void Outsourced_maintenance_paged_list_filters_and_names()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var o = DbFixture.NewOrg(sp);
            var db = sp.GetRequiredService<ApiTpmDbContext>();
            // Three rows: states 1, 2 and 3, with process 3, 3 and 4 and repair time 100, 200 and
            // 300; order numbers O1 to O3 follow the state.
            ProjectOutsourcedMaintenanceEntity Row(int state, int process, int repair) => new ProjectOutsourcedMaintenanceEntity
            { ProjectId = o.Pid, MachineId = o.Machine, State = state, ProcessId = process, RepairTime = repair, Creator = 501, Supplier = "S", Price = 9.5, OrderNo = "O" + state, CreateTime = DateTime.Now };
            db.ProjectOutsourcedMaintenanceEntities.AddRange(Row(1, 3, 100), Row(2, 3, 200), Row(3, 4, 300));
            db.SaveChanges();
            var repo = sp.GetRequiredService<IProjectOutsourcedMaintenanceRepository>();

            var all = repo.GetPagedList(new RequestProjectOutsourcedMaintenance { projectId = o.Pid, PageSize = 2 });
            // Total counts every matching row, while Data holds only the first page of two.
            Assert.Equal((3, 2), (all.Total, all.Data.Count()));
            var first = all.Data.First();
            // Creator 501 resolves to Tom and the machine to M1, and the station gets its section
            // path joined from the root, F-L-S.
            Assert.Equal(("Tom", "M1", o.Station, "F-L-S"), (first.CreatorName, first.MachineName, first.Section, first.SectionName));

            // Filters are passed as strings even for ids, and state takes a comma-separated list.
            var states = repo.GetPagedList(new RequestProjectOutsourcedMaintenance { projectId = o.Pid, state = "1,3", machine = o.Machine.ToString(), section = o.Station.ToString() });
            // Sorted before comparing, since only the set of rows is checked.
            Assert.Equal(new[] { "O1", "O3" }, states.Data.Select(d => d.OrderNo).OrderBy(x => x));
            // Process 3 keeps O1 and O2; the repair range 150 to 400 drops O1 with 100, which
            // leaves the state 2 row.
            Assert.Equal(2, repo.GetPagedList(new RequestProjectOutsourcedMaintenance { projectId = o.Pid, processId = "3", repairstart = "150", repairend = "400" }).Data.Single().State);
            // A user filter with no process list matches nothing.
            Assert.Equal(0, repo.GetPagedList(new RequestProjectOutsourcedMaintenance { projectId = o.Pid, mid = "501" }).Total);
        }

        [Fact]
        public void Host_unit_of_work_commits_config_repositories()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var provinces = sp.GetRequiredService<IEvnerixLocationProvinceRepository>();
            provinces.Insert(new evnerix_location_province { name = "Zhejiang", code = "ZJ" });
            // Commit has to report more than zero rows, so the repository's pending insert is
            // saved by this scope's unit of work.
            Assert.True(sp.GetRequiredService<IUnitOfWork>().Commit() > 0);
            Assert.True(provinces.IsExist(p => p.code == "ZJ"));
        }
    }
}
