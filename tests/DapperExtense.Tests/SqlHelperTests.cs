using Evnerix.CommonArchitect.DapperExtense;
using Evnerix.DapperExtense.MysqlHelper;
using Evnerix.DW.Demo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Xunit;

namespace DapperExtense.Tests
{
    [Collection("h002")]
    public class SqlHelperTests
    {
        private const int Machine = 9001;
        private readonly ConfigFixture _fx;
        public SqlHelperTests(ConfigFixture fx) { _fx = fx; }

        private static SliceSateEnti Slice(DateTime start, int minutes, int status) =>
            new SliceSateEnti { MachineID = Machine, StartTime = start, EndTime = start.AddMinutes(minutes), Status = status, ProgramNum = "O100", UserName = "h002" };

        private static List<SliceSateEnti> Find(SqlHelper<SliceSateEnti> helper, Expression<Func<SliceSateEnti, object>> prop, SearchCondition cond, object value, string proName = "")
        {
            var spec = SpecificationContext<SliceSateEnti>.GetInstance();
            spec.Add(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.MachineID, SearchCondition.Equal, Machine));
            spec.Add(SearchItemHelper.CreateSearchItem(prop, cond, value, proName));
            return helper.FindByConditions(spec);
        }

        [Fact]
        public void SqlHelper_FromSqlFactory_InsertsFindsUpdatesPagesAndDeletes()
        {
            _fx.Exec($"DELETE FROM CNC_SliceSate WHERE MachineID = {Machine};", ConfigFixture.DwDb);
            var helper = SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig");
            var t0 = new DateTime(2026, 3, 5, 8, 0, 0);
            Assert.True(helper.AddItem(Slice(t0, 5, 2)));
            Assert.True(helper.AddItems(new List<SliceSateEnti> { Slice(t0.AddMinutes(10), 5, 1), Slice(t0.AddMinutes(20), 5, 5) }));

            var all = Find(helper, i => i.Status, SearchCondition.GreaterThan, 0).OrderBy(s => s.StartTime).ToList();
            Assert.Equal(new[] { 2, 1, 5 }, all.Select(s => s.Status));
            var first = helper.GetItemById(all[0].id.ToString());
            Assert.Equal(t0, first.StartTime);
            Assert.Equal("O100", first.ProgramNum);

            // The conditions the DW job builds, one each.
            Assert.Equal(2, Find(helper, i => i.id, SearchCondition.GreaterThan, all[0].id).Count);
            Assert.Equal(2, Find(helper, i => i.StartTime, SearchCondition.GreaterThanOrEqual, t0.AddMinutes(10)).Count);
            Assert.Single(Find(helper, i => i.StartTime, SearchCondition.LessThan, t0.AddMinutes(10), "StartBefore"));
            Assert.Equal(2, Find(helper, i => i.EndTime, SearchCondition.LessThanOrEqual, t0.AddMinutes(15)).Count);
            Assert.Single(Find(helper, i => i.Status, SearchCondition.Equal, 5));

            first.Status = 4;
            first.Remark = "changed";
            Assert.True(helper.UpdateItem(first));
            Assert.Equal(4, helper.GetItemById(first.id.ToString()).Status);

            var pageSpec = SpecificationContext<SliceSateEnti>.GetInstance();
            pageSpec.Add(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.MachineID, SearchCondition.Equal, Machine));
            pageSpec.Sort(SearchItemHelper.CreateSortItem<SliceSateEnti>(i => i.StartTime, SortType.Asc));
            pageSpec.PagingInfos = SearchPagination.CreatePagingEnti(2, 2);
            var page = helper.GetPageContentByConditions(pageSpec);
            Assert.Equal(3, page.TotalCount);
            Assert.Equal(all[2].id, Assert.Single(page.ContentList).id);

            Assert.True(helper.DelItem(first.id.ToString()));
            Assert.Null(helper.GetItemById(first.id.ToString()));
            Assert.True(helper.DelItems(all.Skip(1).ToList()));
            Assert.Empty(Find(helper, i => i.Status, SearchCondition.GreaterThan, 0));
        }

        [Fact]
        public void GetConnect_GivesEachCallItsOwnConnectionFromTheChosenElements()
        {
            DbDataElement Db(string name) => new DbDataElement { DbConnnectString = "Server=127.0.0.1;Database=" + name };
            var config = new CqrsDbConfig { WriteElements = new List<DbDataElement> { Db(ConfigFixture.DwDb) }, ReadElements = new List<DbDataElement> { Db(ConfigFixture.MidDb) } };
            var create = CreateSqlConnect.Instance(s => new MySql.Data.MySqlClient.MySqlConnection(s), config);
            using var write = create.GetConnect(isMaster: true);
            using var write2 = create.GetConnect(isMaster: true);
            using var read = create.GetConnect(isMaster: false);
            Assert.NotSame(write, write2);
            Assert.Equal(new[] { ConfigFixture.DwDb, ConfigFixture.DwDb, ConfigFixture.MidDb }, new[] { write.Database, write2.Database, read.Database });
        }
    }
}
