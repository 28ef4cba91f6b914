/*
 * Exercises SqlHelper, created by SqlFactory for the "DataProcessDbConfig" project, against the
 * fixture's h002t_dw database. The tests cover a full insert, find, update, page and delete cycle
 * on CNC_SliceSate; AND versus OR conditions in a SpecificationContext; attribute-driven column
 * renames and two-part keys on a scratch table; and which connection strings CreateSqlConnect
 * chooses for writes and reads. The tests share ConfigFixture through the "h002" collection. Each
 * test deletes its own machines' rows before it runs instead of calling Reset.
 */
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
        /// <summary>
        /// The rows these tests write use machine 9001, plus 9002 in the OR test, and Find always
        /// adds MachineID = 9001. Rows left in the table by other tests therefore do not change the
        /// counts.
        /// </summary>
        private const int Machine = 9001;
        private readonly ConfigFixture _fx;
        public SqlHelperTests(ConfigFixture fx) { _fx = fx; }

        /// <summary>
        /// The slice ends minutes after start, e.g. start 08:00 with 5 gives 08:00 to 08:05.
        /// </summary>
        private static SliceSateEnti Slice(DateTime start, int minutes, int status) =>
            new SliceSateEnti { MachineID = Machine, StartTime = start, EndTime = start.AddMinutes(minutes), Status = status, ProgramNum = "O100", UserName = "h002" };

        /// <summary>
        /// Always ANDs MachineID = Machine with the one condition under test, so each query sees
        /// only this test's rows. proName is passed through unchanged and is left empty in most
        /// calls.
        /// </summary>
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
            // Clearing machine 9001 first keeps the counts below exact even if an earlier run
            // stopped midway.
            _fx.Exec($"DELETE FROM CNC_SliceSate WHERE MachineID = {Machine};", ConfigFixture.DwDb);
            var helper = SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig");
            var t0 = new DateTime(2026, 3, 5, 8, 0, 0);
            // Three slices at +0, +10 and +20 minutes, each 5 minutes long, with statuses 2, 1 and
            // 5.
            Assert.True(helper.AddItem(Slice(t0, 5, 2)));
            Assert.True(helper.AddItems(new List<SliceSateEnti> { Slice(t0.AddMinutes(10), 5, 1), Slice(t0.AddMinutes(20), 5, 5) }));

            // Status > 0 matches all three rows. Ordering by StartTime fixes all[0] as the +0
            // slice and all[2] as the +20 slice.
            var all = Find(helper, i => i.Status, SearchCondition.GreaterThan, 0).OrderBy(s => s.StartTime).ToList();
            Assert.Equal(new[] { 2, 1, 5 }, all.Select(s => s.Status));
            var first = helper.GetItemById(all[0].id.ToString());
            Assert.Equal(t0, first.StartTime);
            Assert.Equal("O100", first.ProgramNum);

            // The conditions the DW job builds, one each.
            Assert.Equal(2, Find(helper, i => i.id, SearchCondition.GreaterThan, all[0].id).Count);
            // Worked counts: id > all[0].id leaves the +10 and +20 slices (2). StartTime >= +10
            // gives the same two. StartTime < +10 gives only the first slice. EndTime <= +15
            // matches the ends at +5 and +15 (2). Status = 5 matches only the last slice.
            Assert.Equal(2, Find(helper, i => i.StartTime, SearchCondition.GreaterThanOrEqual, t0.AddMinutes(10)).Count);
            Assert.Single(Find(helper, i => i.StartTime, SearchCondition.LessThan, t0.AddMinutes(10), "StartBefore"));
            Assert.Equal(2, Find(helper, i => i.EndTime, SearchCondition.LessThanOrEqual, t0.AddMinutes(15)).Count);
            Assert.Single(Find(helper, i => i.Status, SearchCondition.Equal, 5));

            // Reading the row back by id confirms that UpdateItem wrote the new Status to the
            // stored row.
            first.Status = 4;
            first.Remark = "changed";
            Assert.True(helper.UpdateItem(first));
            Assert.Equal(4, helper.GetItemById(first.id.ToString()).Status);

            var pageSpec = SpecificationContext<SliceSateEnti>.GetInstance();
            pageSpec.Add(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.MachineID, SearchCondition.Equal, Machine));
            pageSpec.Sort(SearchItemHelper.CreateSortItem<SliceSateEnti>(i => i.StartTime, SortType.Asc));
            // With three rows sorted by StartTime, CreatePagingEnti(2, 2) yields only all[2], the
            // row after the first two. TotalCount still counts all three matches.
            pageSpec.PagingInfos = SearchPagination.CreatePagingEnti(2, 2);
            var page = helper.GetPageContentByConditions(pageSpec);
            Assert.Equal(3, page.TotalCount);
            Assert.Equal(all[2].id, Assert.Single(page.ContentList).id);

            // After DelItem removes the first row, DelItems gets the remaining two, so the final
            // Find expects no rows for the machine.
            Assert.True(helper.DelItem(first.id.ToString()));
            Assert.Null(helper.GetItemById(first.id.ToString()));
            Assert.True(helper.DelItems(all.Skip(1).ToList()));
            Assert.Empty(Find(helper, i => i.Status, SearchCondition.GreaterThan, 0));
        }

        [Fact]
        public void FindByConditions_OrItemsOnlyNarrowTheAndItems()
        {
            _fx.Exec($"DELETE FROM CNC_SliceSate WHERE MachineID IN ({Machine}, {Machine + 1});", ConfigFixture.DwDb);
            var helper = SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig");
            var t0 = new DateTime(2026, 3, 6, 8, 0, 0);
            var other = Slice(t0, 5, 1);
            other.MachineID = Machine + 1;
            Assert.True(helper.AddItems(new List<SliceSateEnti> { Slice(t0, 5, 1), Slice(t0.AddMinutes(10), 5, 5), Slice(t0.AddMinutes(20), 5, 2), other }));

            // The OR items are expected to apply within MachineID = 9001. The machine-9002 row
            // with status 1 and the status-2 row are both left out.
            var spec = SpecificationContext<SliceSateEnti>.GetInstance();
            spec.Add(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.MachineID, SearchCondition.Equal, Machine));
            spec.Or(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.Status, SearchCondition.Equal, 1, "Status1"));
            spec.Or(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.Status, SearchCondition.Equal, 5, "Status5"));
            var found = helper.FindByConditions(spec);
            Assert.All(found, s => Assert.Equal(Machine, s.MachineID));
            Assert.Equal(new[] { 1, 5 }, found.Select(s => s.Status).OrderBy(s => s));
            // Deletes both machines' rows again after the asserts, so the machine-9002 row does
            // not stay in the table.
            _fx.Exec($"DELETE FROM CNC_SliceSate WHERE MachineID IN ({Machine}, {Machine + 1});", ConfigFixture.DwDb);
        }

        /// <summary>
        /// Maps to table h002_mapped. id is the auto-increment column, and Line (column line_no)
        /// and Code are the two keys that update and delete match on. Qty is stored as qty_col, and
        /// Note maps by its own name.
        /// </summary>
        [Table(TableName = "h002_mapped")]
        public class MappedEnti
        {
            [IncrementKey]
            public int id { get; set; }
            [Key(ColumnName = "line_no")]
            public int Line { get; set; }
            [Key]
            public string Code { get; set; }
            [Column(ColumnName = "qty_col")]
            public int Qty { get; set; }
            public string Note { get; set; }
        }

        [Fact]
        public void SqlHelper_RenamedColumnsAndTwoKeys_InsertUpdateAndDeleteByKeys()
        {
            // Creates the scratch table if needed and empties it, so each run starts with no rows;
            // its column names match MappedEnti's attributes.
            _fx.Exec("CREATE TABLE IF NOT EXISTS h002_mapped (id INT AUTO_INCREMENT PRIMARY KEY, line_no INT, Code VARCHAR(20), qty_col INT, Note VARCHAR(50)); DELETE FROM h002_mapped;", ConfigFixture.DwDb);
            var helper = SqlFactory.CreateInstance<MappedEnti>("DataProcessDbConfig");
            Assert.True(helper.AddItem(new MappedEnti { Line = 1, Code = "A", Qty = 5, Note = "a" }));
            Assert.True(helper.AddItem(new MappedEnti { Line = 1, Code = "B", Qty = 7, Note = "b" }));

            Assert.True(helper.UpdateItem(new MappedEnti { Line = 1, Code = "A", Qty = 9, Note = "changed" }));
            // The query aliases qty_col AS Qty so the value lands in the Qty property when rows
            // are mapped back by name.
            List<(string, int, string)> Rows() => helper.GetEntitieBySql("SELECT Code, qty_col AS Qty, Note FROM h002_mapped ORDER BY Code").Select(r => (r.Code, r.Qty, r.Note)).ToList();
            Assert.Equal(new[] { ("A", 9, "changed"), ("B", 7, "b") }, Rows());

            // Only the key properties Line and Code are set, which is enough to remove row B.
            Assert.True(helper.DelItems(new List<MappedEnti> { new MappedEnti { Line = 1, Code = "B" } }));
            Assert.Equal(new[] { ("A", 9, "changed") }, Rows());
        }

        [Fact]
        public void GetConnect_GivesEachCallItsOwnConnectionFromTheChosenElements()
        {
            // Only connection strings are built here. No database is contacted, because the test
            // reads each connection's Database without opening it.
            DbDataElement Db(string name) => new DbDataElement { DbConnnectString = "Server=127.0.0.1;Database=" + name };
            var config = new CqrsDbConfig { WriteElements = new List<DbDataElement> { Db(ConfigFixture.DwDb) }, ReadElements = new List<DbDataElement> { Db(ConfigFixture.MidDb) } };
            // The delegate receives the chosen element's connection string. As the asserted
            // Database names show, isMaster true draws from WriteElements and false from
            // ReadElements.
            var create = CreateSqlConnect.Instance(s => new MySql.Data.MySqlClient.MySqlConnection(s), config);
            using var write = create.GetConnect(isMaster: true);
            using var write2 = create.GetConnect(isMaster: true);
            using var read = create.GetConnect(isMaster: false);
            Assert.NotSame(write, write2);
            Assert.Equal(new[] { ConfigFixture.DwDb, ConfigFixture.DwDb, ConfigFixture.MidDb }, new[] { write.Database, write2.Database, read.Database });
        }
    }
}
