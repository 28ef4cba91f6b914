/*
 * Takes a seeded project through spare-part type import, part import, the stock alarm list, audit
 * lines for repairs and plans, and order code generation. The steps build on one another: imported
 * parts feed the alarm and audit checks, and stock changes made by the audit calls are read back
 * from the database. Level-one type titles carry the project id so they stay distinct in the
 * shared database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;

namespace TpmRepository.Tests
{
    [Collection("tpmdb")]
    public class SparepartTests
    {
        private readonly DbFixture _fx;
        public SparepartTests(DbFixture fx) { _fx = fx; }

        /// <summary>
        /// One import row per code; sku is the stock, with minimum 10 and maximum 99, and the
        /// numeric fields arrive as text.
        /// </summary>
        private static SparepartListForImport Part(string code, int sku) => new SparepartListForImport
        { Code = code, Name = "N" + code, Type = "Motor", UserCode = "Ann", Sku = sku, MinSku = 10, MaxSku = 99, Price = "3", Supplier = "S", Location = "W1", MinOrder = "2", RepairUpperLimit = "2", DeliveryDay = "5" };

        [Fact]
        public void Spare_part_import_types_audits_and_orders()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var o = DbFixture.NewOrg(sp);
            var db = sp.GetRequiredService<ApiTpmDbContext>();
            // The import rows' UserCode Ann matches this user's realname; the nickname carries the
            // project id so it differs between tests.
            db.evnerix_user.Add(new evnerix_user { realname = "Ann", nickname = "ann" + o.Pid, status = 1 });
            db.SaveChanges();

            var types = sp.GetRequiredService<ISparepartTypeRepository>();
            // Two rows, one with two levels and one with three, import with ret 1.
            Assert.Equal(1, types.ImportSparepartType(new[] { new SparepartTypeList { LevelOneType = "Elec" + o.Pid, LevelTwoType = "Motor" }, new SparepartTypeList { LevelOneType = "Mech" + o.Pid, LevelTwoType = "Bearing", LevelThreeType = "Ball" } }, o.Pid).ret);
            // Importing a level-one title that already exists returns this message.
            Assert.Equal("2,9100037", types.ImportSparepartType(new[] { new SparepartTypeList { LevelOneType = "Elec" + o.Pid } }, o.Pid).msg);
            var tree = types.GetLevelSparepartTypes(o.Pid).ToList();
            // The list runs level by level, with every level-one title before its children.
            Assert.Equal(new[] { "Elec" + o.Pid, "Mech" + o.Pid, "Motor", "Bearing", "Ball" }, tree.Select(t => t.title));
            // Motor, third in the list, sits under Elec, the first.
            Assert.Equal(tree[0].id, tree[2].pid);
            // A sub-level title already used under another parent gets its own node under this row's parent.
            Assert.Equal(1, types.ImportSparepartType(new[] { new SparepartTypeList { LevelOneType = "Tool" + o.Pid, LevelTwoType = "Motor", LevelThreeType = "Small" } }, o.Pid).ret);
            // Following parentid up from Small reaches a Motor whose parent is Tool, so this Motor
            // is a second node and not the one under Elec.
            var small = db.evnerix_project_sparepart_type.Single(t => t.projectid == o.Pid && t.title == "Small");
            var motor = db.evnerix_project_sparepart_type.Single(t => t.id == small.parentid);
            Assert.Equal("Tool" + o.Pid, db.evnerix_project_sparepart_type.Single(t => t.id == motor.parentid).title);

            var parts = sp.GetRequiredService<ISparepartRepository>();
            // Three parts import with ret 1 and msg 1; the is var pattern only lifts ret and msg
            // into a tuple for one comparison.
            Assert.Equal((1, "1"), ((int, string))(parts.ImportSparepart(new[] { Part("SP1", 5), Part("SP2", 20), Part("SP3", 50) }, o.Pid, 9) is var r ? (r.ret, r.msg) : default));
            // Importing an existing code again returns this message.
            Assert.Equal("2,300055", parts.ImportSparepart(new[] { Part("SP1", 1) }, o.Pid, 9).msg);
            var all = db.evnerix_project_sparepart.Where(s => s.projectid == o.Pid).OrderBy(s => s.id).ToList();
            // The text price 3 and repair limit 2 are stored as numbers, and Location is stored as
            // warehouse.
            Assert.Equal((3.0, 2.0, "W1"), (all[0].price, all[0].repair_upperlimit, all[0].warehouse));

            // Stock alarm: SP1 is below its minimum; SP2 only after this month's 15 taken out.
            db.evnerix_project_sparepart_record.Add(new evnerix_project_sparepart_recordEx { projectid = o.Pid, sparepartid = all[1].id, type = 2, number = 15, create_time = UnixTimeHelper.GetNow() + 60 });
            // The take-out of 15 on SP2, stamped just after now, and a procurement cycle of 7 are
            // saved together.
            db.evnerix_project_procurement_process.Add(new evnerix_project_procurement_process { projectid = o.Pid, cycle = 7 });
            db.SaveChanges();
            var alarm = parts.GetSparepartListInfo(new RequestSparepartInfo { page = 1, pagesize = 10 }, o.Pid);
            // SP1 with stock 5 and SP2 with 20 less the 15 taken (5) fall below the minimum of 10
            // and are listed; SP3 with 50 is not.
            Assert.Equal(2, alarm.Total);
            var sp2 = alarm.Data.Single(d => d.code == "SP2");
            // The single take-out counts in both the month and week totals, and type shows the
            // part's type name.
            Assert.Equal((15, "Motor", 15), (sp2.last_month, sp2.type, sp2.last_week));
            // Given the ids of SP1 and SP2, record_code comes back as their codes in that order.
            Assert.Equal(new[] { "SP1", "SP2" }, parts.GetReplaceSparepartsByMachineId(all.Take(2).Select(a => a.id), o.Pid).Select(a => a.record_code));

            // Audit: prepare, then replace out of stock, then the repaired one comes back.
            var audits = sp.GetRequiredService<ISparepartAuditRepository>();
            // Preparing 2 of SP3 for repair 77 creates one audit and returns 1.
            Assert.Equal(1, audits.AddPrepareSpareparts(new RequestSubmitSpareparts { repair_id = 77, spareparts = new[] { new SubmitSparepartInfo { sparepart_id = all[2].id, apply_count = 2 } } }, o.Pid, 501, true));
            var audit = db.evnerix_project_sparepart_audit.Single(a => a.project_id == o.Pid);
            Assert.Equal((1, (int)Evnerix.Middlelayer.Common.ModuleEnum.SparepartAuditCategory.WaitingOkit), (audit.approval_status, (int)audit.category));
            // Replacing 3 of SP3 with QR code Q1 adds the audit's line and takes 3 from stock, so
            // 50 becomes 47.
            audits.AddReplcaeSpareparts(new RequestSubmitPrepare { spareparts = new[] { new SubmitPrepareInfo { sparepartid = all[2].id, apply_count = 3, qrcode = "Q1" } } }, 501, audit.id);
            var line = Assert.Single(audits.GetAuditSparepartList(audit.id));
            Assert.Equal((3, "Q1", "NSP3", 47, "W1"), (line.apply_count, line.qrcode, line.name, line.sku, line.location));
            // A plan's prepared parts are saved with its audit.
            Assert.Equal(1, audits.AddPlanPrepareSpareparts(new Dictionary<int, int> { { all[0].id, 4 } }, 88, o.Pid, 501, false));
            // The plan audit is found by its repair id 88.
            var planAudit = db.evnerix_project_sparepart_audit.Single(a => a.project_id == o.Pid && a.repair_id == 88);
            Assert.Equal(4, Assert.Single(audits.GetAuditSparepartList(planAudit.id)).apply_count);
            // Code row for SP3 with repair_count 1, saved before the replace state is set.
            db.evnerix_project_sparepart_code.Add(new evnerix_project_sparepart_code { sparepart_id = all[2].id, sparepart_code = "SP3", repair_count = 1 });
            db.SaveChanges();
            audits.UpdateAuditDetail(new RequestReplaceSparepart { replace_spareparts = new[] { new ReplaceSparepart { id = line.id, replace_state = 1 } } }, 501);
            // replace_state 1 on the line gives replace category Repair.
            Assert.Equal((int)ReplaceState.Repair, audits.GetAuditDetail(line.id).replace_category);
            audits.UpdateAuditDetailById(line.id.ToString());
            // Reload reads the stored row again; otherwise the entity keeps the stock it held when
            // the list was loaded.
            db.Entry(all[2]).Reload();
            // The repaired part goes back into stock, so 47 plus 1 gives 48.
            Assert.Equal(48, all[2].sku);

            // Order codes run PO<today>_1, _2 ...; the list shows the last approval date.
            var orders = sp.GetRequiredService<IEvnerixProjectSparepartOrder>();
            // With no order yet today, the code ends in _1.
            var code = orders.GengrateCode(o.Pid);
            Assert.Equal("PO" + DateTime.Now.ToString("yyyyMMdd") + "_1", code);
            var order = new evnerix_project_sparepart_order { projectid = o.Pid, order_code = code, mid = 501, cost = 12.5m, approve_node = "A:", order_type = 1 };
            db.evnerix_project_sparepart_order.Add(order);
            db.SaveChanges();
            // Once the _1 order is saved, the next code ends in _2.
            Assert.EndsWith("_2", orders.GengrateCode(o.Pid));
            db.evnerix_project_sparepart_order_approval.Add(new evnerix_project_sparepart_order_approval { order_id = order.id, approval_time = new DateTime(2026, 3, 4) });
            db.SaveChanges();
            var info = Assert.Single(orders.GetSparepartOrderInfo(new RequestSparepartOrder { page = 1, pagesize = 10, order_code = code }, o.Pid).Data);
            // approve_node is the saved "A:" followed by the approval date, and user is the name
            // of the order's mid 501.
            Assert.Equal(("A:2026-03-04", "Tom", 12.5m), (info.approve_node, info.user, info.cost));
        }
    }
}
