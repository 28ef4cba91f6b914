/*
 * Walks one SN trace through the month sub-table scheme. It makes sure this month's detail table
 * exists and is registered, then inserts a trace with two detail items under de-DE culture. The
 * trace must be found through the paged search, the count, the detail read and the item ID query.
 * The test then checks how an inspection row in the mid database changes the result filters, and
 * finally deletes the trace. The SN is unique per run, so rows left in the same month table by
 * earlier runs never match the searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Evnerix.Middlelayer.Dapper.CheckTrace.Constant;
using Evnerix.Middlelayer.Dapper.CheckTrace.Data;
using Evnerix.Middlelayer.Dapper.CheckTrace.Repostriories;
using Xunit;
using static DapperTests.DapperFixture;

namespace DapperTests
{
    [Collection("Dapper910")]
    public class SnTraceTests
    {
        public SnTraceTests(DapperFixture fx)
        {
        }

        [Fact]
        public void SnTrace_InsertedIntoMonthTable_FoundByPagedSearch_SoftDeleted()
        {
            var repo = new TraceDetailTableRepository(Cid, Pid);
            var now = DateTime.Now;
            var month = TabelNameConstant.SnTraceDetailTable + "_" + now.ToString("yyyyMM");
            // The month table and its registration persist across runs, so each is created only
            // when missing. A new table is given the main trace table's maximum ID plus one.
            if (!repo.TableIsExsit(month, DbName))
            {
                repo.CreateTable(TabelNameConstant.SnTraceDetailTable, month, repo.GetTableMaxID(TabelNameConstant.SnTraceTable) + 1);
            }
            if (repo.GetSubTableInfo(month, TabelNameConstant.SnTraceDetailTable) == null)
            {
                Assert.True(repo.InsertSubTable(new SubTable { name = month, tablename = TabelNameConstant.SnTraceDetailTable, validtime = new DateTime(now.Year, now.Month, 1), createtime = now }));
            }

            var sn = "SN910-" + Guid.NewGuid().ToString("N");
            var trace = new SnTrace { SN = sn, ProductID = 3, SectionID = 5, MachineID = 9601, WorkOrder = "WO1", Result = "OK", UserID = 7, CheckType = 1 };
            var details = new List<SnTraceDetailList>
            {
                new SnTraceDetailList { ItemID = 1, ItemName = "Diameter", Value = 12.5, Result = "OK" },
                new SnTraceDetailList { ItemID = 2, ItemName = "Visual", Result = "OK" },
            };
            // Decimals and dates go into the SQL text: a culture writing "12,5" must not break the insert.
            var inserted = false;
            InGermanCulture(() => inserted = repo.InsertTraceDetail(trace, details, Pid));
            Assert.True(inserted);

            // Both helpers fix section 5, product 3, this project and this SN, and vary only the
            // result filter, okContainsDeviation and inspection type, so search and count stay on
            // the same criteria.
            IEnumerable<SnTrace> Search(string result = null, bool okContainsDeviation = true, int inspectionType = 0) =>
                repo.GetSnTracePageList(new List<int> { 5 }, 3, 0, 0, 0, sn, result, new List<long>(), null, null, 1, 10, Pid, "0", 0, 0, okContainsDeviation, inspectionType);
            long Count(string result = null, bool okContainsDeviation = true, int inspectionType = 0) =>
                repo.CountTrace(new List<int> { 5 }, 3, 0, 0, 0, sn, result, new List<long>(), null, null, Pid, 0, 0, okContainsDeviation, inspectionType);

            var found = Search().Single();
            Assert.Equal(("WO1", "OK", 9601), (found.WorkOrder, found.Result, trace.MachineID));
            Assert.Equal(1, Count());
            var read = repo.GetSingleTraceDetailList(found.ID, Pid).OrderBy(d => d.ItemID).ToList();
            // The Visual item was inserted without a Value and reads back as null, not 0.
            Assert.Equal(new double?[] { 12.5, null }, read.Select(d => d.Value));
            // The trace is found by item ID 1 and item name within one hour either side of the
            // insert.
            Assert.Equal(new[] { found.ID }, repo.GetTraceIdList(new List<long>(), 0, new List<int> { 1 }, "Diameter", now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"), Pid));

            // The join with the mid database's inspections: a deviation ('2') leaves the plain OK search.
            Assert.Single(Search("OK", false));
            using (var mid = repo.GetMidDbConnection())
            {
                // The fixture deletes this project's inspection rows before the collection runs,
                // so this is the only inspection row that joins.
                mid.Execute("INSERT INTO evnerix_check_sn_trace_inspection (trace_id, result, inspection_type, projectid) VALUES (@ID, '2', 2, @Pid)", new { found.ID, Pid });
            }
            // With okContainsDeviation false, the deviation result removes the trace from both the
            // OK search and the count, while filtering by inspection type 2 still finds it.
            Assert.Empty(Search("OK", false));
            Assert.Equal(0, Count("OK", false));
            Assert.Single(Search(inspectionType: 2));
            Assert.Equal(1, Count(inspectionType: 2));

            // After deletion, neither the search nor the detail read returns the trace.
            Assert.True(repo.DeleteData(found.ID));
            Assert.Empty(Search());
            Assert.Empty(repo.GetSingleTraceDetailList(found.ID, Pid));
        }
    }
}
