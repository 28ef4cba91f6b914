/*
 * Runs the TPM scheduler jobs against seeded databases and checks what they write and send: plan
 * alerts, spare-part mail, repair escalation, andon alarms and the message channels. Each scenario
 * seeds its own project id, and its assertions filter by that id. The fixture records outbound
 * jpush, jsms and WeChat requests and SMTP mail, and those records are what the checks read. Most
 * scenarios run one job pass through RunJob; the repair scenario starts the example process
 * itself, because that job keeps running after its pass. Seeded times are set relative to the
 * current Unix time, so the checks do not depend on when they run.
 */
using System;
using System.Linq;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Schedule.Example;
using Xunit;

namespace Schedule.Tests
{
    /// <summary>
    /// The four TPM jobs run as the scheduler example runs them, each on its own project.
    /// </summary>
    [Collection("jobs")]
    public class TpmJobTests
    {
        /// <summary>
        /// Fixture shared by the "jobs" collection, giving access to the database, the job runner
        /// and the recorded outbound requests.
        /// </summary>
        private readonly JobFixture _db;

        public TpmJobTests(JobFixture db) => _db = db;

        /// <summary>An active plan (daily by default) whose time lies two days back, with level 1 reported after 1 day up to 3.</summary>
        private void SeedOverduePlan(int pid, int instructionMid, int cycle = 1, int reportType = 1)
        {
            // One id serves the plan item, plan, plan time, machine and user group, built from the
            // project id: project 916 gives 9161, which the checks query directly.
            int id = pid * 10 + 1;
            // The plan time lies two days before the start of today, and its information starts at
            // 2. The report row starts at level 1 with space_time 3, and level 1 goes to the user
            // group with the same id.
            _db.Exec("INSERT INTO evnerix_project_plan_item (id, projectid, mode, status) VALUES (@id, @pid, 1, 1);" +
                     "INSERT INTO evnerix_project_plan (id, projectid, machineid, itemid, instruction_cycle, status) VALUES (@id, @pid, @id, @id, @cycle, 1);" +
                     "INSERT INTO evnerix_project_plan_time (id, projectid, planid, instruction_time, instruction_mid, information, status) VALUES (@id, @pid, @id, @time, @mid, 2, 1);" +
                     "INSERT INTO evnerix_project_plan_report (projectid, mode, type, start_level, space_time, status) VALUES (@pid, 1, @reportType, 1, 3, 1);" +
                     "INSERT INTO evnerix_project_plan_report_level (project_id, level, mode, usergroup_id, status) VALUES (@pid, 1, 1, @id, 1);",
                new { pid, id, mid = instructionMid, cycle, reportType, time = UnixTimeHelper.GetTodayUnix() - 2 * 86400 });
        }

        [Fact]
        public void PlanAlert_OverduePlanTimeEscalates_WritesMessagesAndPushes()
        {
            // Both users of project 916 are seeded with true, and both are expected to receive a
            // message and a push.
            _db.SeedProject(916, 0, (916001, true), (916002, true));
            SeedOverduePlan(916, 916001);
            // a half-month plan takes the report levels of type 3
            _db.SeedProject(922, 0, (922001, true));
            // Cycle 15 and report type 3 give project 922 its own report configuration; its single
            // user still receives exactly one push.
            SeedOverduePlan(922, 922001, 15, 3);

            // RunJob runs one pass of the job named by its full type name.
            _db.RunJob("Evnerix.Schedule.TpmModule.AutoSyncTpmPlan");

            // The overdue plan time moves from information 2 to 3.
            Assert.Equal(3, Convert.ToInt32(_db.Query("SELECT information FROM evnerix_project_plan_time WHERE id = 9161")[0]["information"]));
            var messages = _db.Query("SELECT tomid, type, content FROM evnerix_app_project_message WHERE projectid = 916 ORDER BY tomid");
            // One message is written per user, ordered by tomid, and each message names the
            // location S1-M1.
            Assert.Equal(new[] { 916001, 916002 }, messages.Select(m => Convert.ToInt32(m["tomid"])));
            Assert.All(messages, m => Assert.Contains("S1-M1", m["content"].ToString()));
            // The registration id is read from the first entry of audience.registration_id in each
            // recorded push body. Sorting removes any dependence on send order.
            var pushed = _db.Sent("jpush", 916).Select(r => r.Body["audience"]["registration_id"][0].ToString()).OrderBy(x => x);
            Assert.Equal(new[] { "reg916001", "reg916002" }, pushed);
            Assert.Equal("reg922001", Assert.Single(_db.Sent("jpush", 922)).Body["audience"]["registration_id"][0].ToString());
        }

        [Fact]
        public void SparepartNotice_PartBelowNeedOverCycle_GetsMail()
        {
            // The spare-part type's userId matches the project user whose work_email receives the
            // mail. The email config supplies the sender, the password and a local server, and the
            // procurement cycle is 7.
            _db.Exec("INSERT INTO evnerix_project_user (mid, name, projectid, work_email, status) VALUES (917001, 'Keeper', 917, 'keeper917@h016.test', 1);" +
                     "INSERT INTO evnerix_project_email_config (send, server, code, project, time, status) VALUES ('tpm917@h016.test', '127.0.0.1:18125', 'pw917', 917, NOW(), 1);" +
                     "INSERT INTO evnerix_project_procurement_process (projectid, cycle, status) VALUES (917, 7, 1);" +
                     "INSERT INTO evnerix_project_sparepart_type (id, projectid, parentid, title, userId, status) VALUES (9171, 917, 0, 'Bearings', 917001, 1);" +
                     "INSERT INTO evnerix_project_sparepart (id, projectid, code, title, sku, mini_sku, typeid, order_time, status) VALUES " +
                     "(9171, 917, 'SP917A', 'Short', 3, 2, 9171, @ordered, 1), (9172, 917, 'SP917B', 'Stocked', 10, 2, 9171, @ordered, 1);" +
                     "INSERT INTO evnerix_project_sparepart_record (projectid, sparepartid, type, number, create_time, status) VALUES " +
                     "(917, 9171, 2, 1, @used, 1), (917, 9172, 2, 1, @used, 1), (917, 9171, 1, 5, @used, 1);",
                new { ordered = UnixTimeHelper.GetNow() - 3600, used = UnixTimeHelper.GetNow() - 60 });

            _db.RunJob("Evnerix.Schedule.TpmModule.SparepartTaskSchedule");

            // The mail is picked out by its SMTP user, which is the sender from the email config,
            // so mail sent for other projects is ignored.
            var mail = Assert.Single(_db.Smtp.Mails, m => m.User == "tpm917@h016.test");
            Assert.Equal("pw917", mail.Password);
            Assert.Equal(new[] { "keeper917@h016.test" }, mail.To);
            Assert.Equal("系统采购通知", mail.Subject);
            // Only the part named Short is asserted in the body, written as its name and code
            // joined by a colon.
            Assert.Contains("Short:SP917A", mail.Text);
        }

        [Fact]
        public void RepairEscalation_PastLevelTime_WritesListRowAndPushes()
        {
            // Both users of project 918 are seeded. The next statement moves 918002 onto
            // yesterday's calendar with an overnight shift. That shift starts at 86340 seconds
            // (23:59) and ends ten minutes past the present time of day, capped at 86340. At
            // 08:00, which is 28800 seconds into the day, the end is 29400, or 08:10.
            _db.SeedProject(918, 0, (918001, true), (918002, true));
            // 918002 is on an overnight shift that began yesterday at 23:59 and runs past now.
            _db.Exec("INSERT INTO evnerix_project_shift (id, projectid, title, start_time, end_time, status) VALUES (9182, 918, 'Night', 86340, @end, 1);" +
                     "UPDATE evnerix_project_working_calendar SET date = CURDATE() - INTERVAL 1 DAY, shift_id = 9182 WHERE user_mid = 918002;",
                new { end = Math.Min(UnixTimeHelper.GetNow() - UnixTimeHelper.GetTodayUnix() + 600, 86340) });
            // Three report rows give levels 1, 2 and 3, each with space_time 1. Level 2 goes to
            // user group 9181, and the repair starts at report_level 0, created 75 seconds ago.
            _db.Exec("INSERT INTO evnerix_project_repair_report (projectid, machinelevel, type, start_level, space_time, status) VALUES (918, 1, 1, 1, 1, 1), (918, 1, 1, 2, 1, 1), (918, 1, 1, 3, 1, 1);" +
                     "INSERT INTO evnerix_project_repair_report_level (project_id, level, machinelevel, usergroup_id, status) VALUES (918, 2, 1, 9181, 1);" +
                     "INSERT INTO evnerix_project_repair (id, projectid, machineid, mid, work_type, createtime, report_level, status) VALUES (9181, 918, 9181, 918001, 1, @created, 0, 1);",
                new { created = UnixTimeHelper.GetNow() - 75 });

            // The job runs on its own thread, once a minute, and keeps the example running after its pass.
            using var example = _db.StartExample("Evnerix.Schedule.TpmModule.AutoSyncTpm");
            // The using disposes the process handle once the finally block has killed the process.
            try
            {
                // The first output line confirms the pass finished before the polled checks begin.
                Assert.Equal("Evnerix.Schedule.TpmModule.AutoSyncTpm: done", example.StandardOutput.ReadLine());
                // WaitFor polls, because the push and the message come from the job's thread after
                // that first line.
                Assert.True(JobFixture.WaitFor(() => _db.Sent("jpush", 918).Any()));
                Assert.True(JobFixture.WaitFor(() => _db.Query("SELECT id FROM evnerix_app_project_message WHERE projectid = 918 AND repairid = 9181 AND tomid = 918002").Any()));
                // False means the process is still running two seconds later, since the example
                // keeps running after the pass.
                Assert.False(example.WaitForExit(2000));
            }
            finally
            {
                // Killing the process in finally stops it even when an assertion above fails.
                example.Kill();
            }
            // The repair ends at report_level 2.
            Assert.Equal(2, Convert.ToInt32(_db.Query("SELECT report_level FROM evnerix_project_repair WHERE id = 9181")[0]["report_level"]));
            // One list row is written for the repair. Its title is compared exactly, and its
            // content must contain G1.
            var row = Assert.Single(_db.Query("SELECT title, content FROM evnerix_project_repair_list WHERE repairid = 9181"));
            Assert.Equal("900731", row["title"]);
            Assert.Contains("G1", row["content"].ToString());
            // The first recorded push goes to 918001.
            Assert.Equal("reg918001", _db.Sent("jpush", 918)[0].Body["audience"]["registration_id"][0].ToString());
            Assert.Single(_db.Query("SELECT id FROM evnerix_app_project_message WHERE projectid = 918 AND repairid = 9181 AND tomid = 918001"));
        }

        [Fact]
        public void LibraryMarkedNotRun_RunsNoneOfItsJobs()
        {
            // The job is registered with its library marked not to run.
            _db.Schedule("Evnerix.Schedule.TpmModule.SparepartTaskSchedule", libraryIsRun: false);
            // An empty result from one RunOnce pass means no job of that library ran.
            Assert.Empty(ScheduleHost.RunOnce(JobFixture.ConfigCentreUrl));
        }

        [Fact]
        public void AndonPush_AbnormalPlannedAndEscalated()
        {
            // Capturing the time once keeps every seeded timestamp of this scenario relative to
            // the same instant.
            int now = UnixTimeHelper.GetNow();
            // Project 919 gets the single user 919001, who is the staff member checked at the
            // escalated level.
            _db.SeedProject(919, 0, (919001, true));
            // Andon 9193 on machine 9191 is in progress at level 1, created 400 seconds ago, under
            // process P919 with repeattime 5. The plan report for P919 starts at level 1 with
            // space_time 5, and level 2 goes to user group 9191. Machine 9192 has an andon plan
            // spanning the whole day, from 0 to 86399 seconds, and admin919 is the project's admin
            // user.
            _db.Exec("INSERT INTO evnerix_user (id, type, status) VALUES (919900, 1, 1);" +
                     "INSERT INTO evnerix_project_user (mid, name, projectid, status) VALUES (919900, 'admin919', 919, 1);" +
                     "INSERT INTO evnerix_andon_expection_type (id, projectid, name, process_code, level, parent, status) VALUES (9191, 919, 'Tooling', 'P919', 1, 0, 1);" +
                     "INSERT INTO evnerix_andon_plan (projectid, machine, expectionid, start, end, content, status) VALUES (919, 9192, 9191, 0, 86399, 'PM', 1);" +
                     "INSERT INTO evnerix_project_machine_attribution (projectid, machine, station, attribution, status) VALUES (919, 9192, 9190, 1, 1);" +
                     "INSERT INTO evnerix_andon_info (id, projectid, machine, status, cruent_level, create_time, process_code, work_order) VALUES (9193, 919, 9191, 2, 1, @created, 'P919', 'A919_esc');" +
                     "INSERT INTO evnerix_andon_process (projectid, code, repeattime, status) VALUES (919, 'P919', 5, 1);" +
                     "INSERT INTO evnerix_project_plan_report (projectid, mode, type, start_level, space_time, process_code, status) VALUES (919, 2, 1, 1, 5, 'P919', 1);" +
                     "INSERT INTO evnerix_project_plan_report_level (project_id, level, process_code, usergroup_id, status) VALUES (919, 2, 'P919', 9191, 1);" +
                     // an andon whose process does not repeat, and a calendar entry whose shift is gone, hold up no one
                     "INSERT INTO evnerix_andon_info (id, projectid, machine, status, cruent_level, create_time, process_code, work_order) VALUES (9190, 919, 9194, 2, 1, @recent, 'Z919', 'A919_once');" +
                     "INSERT INTO evnerix_andon_process (projectid, code, repeattime, status) VALUES (919, 'Z919', 0, 1);" +
                     "INSERT INTO evnerix_project_working_calendar (working_group, user_mid, date, shift_id, project_id, status) VALUES (9191, 919001, CURDATE(), 919999, 919, 1);",
                new { created = now - 400, recent = now - 30 });
            // project 917 has no admin user: its signal, pending and planned alarms are still handled
            _db.Exec("INSERT INTO evnerix_andon_expection_type (id, projectid, name, process_code, level, parent, status) VALUES (9171, 917, 'Tooling', 'P917', 1, 0, 1);" +
                     "INSERT INTO evnerix_andon_plan (projectid, machine, expectionid, start, end, content, status) VALUES (917, 9172, 9171, 0, 86399, 'PM', 1);" +
                     "INSERT INTO evnerix_project_machine_attribution (projectid, machine, station, attribution, status) VALUES (917, 9172, 9170, 1, 1);" +
                     "INSERT INTO evnerix_andon_station_config (project_id, machine_id, station_type, default_error_id, selfdeal_time, status) VALUES (917, 9173, 1, 9171, 1, 1);" +
                     "INSERT INTO evnerix_andon_info (id, projectid, machine, status, abnormal_time, work_order) VALUES (9173, 917, 9173, 1, @abnormal, 'A917_1');",
                new { abnormal = now - 120 });
            // The location alarms live in the separate project database, reached through
            // ProjectConn. Both start with trigger 0 and an empty work order.
            JobFixture.Exec(_db.ProjectConn, "INSERT INTO evnerix_location_alarm (machine, type, abnormal_time, `trigger`, start_time, end_time, workOrderId, pid) VALUES ('9191', 1, @now, 0, NOW(), NOW(), '', 919), ('9171', 1, @now, 0, NOW(), NOW(), '', 917);", new { now });

            _db.RunJob("Evnerix.Schedule.TpmModule.AutoAndonPush");

            // abnormal signal -> pending andon, its work order written back to the location alarm
            var pending = Assert.Single(_db.Query("SELECT id, work_order FROM evnerix_andon_info WHERE projectid = 919 AND machine = 9191 AND status = 1"));
            // The work order of the new pending andon is written back to the location alarm of
            // machine 9191.
            var alarm = Assert.Single(JobFixture.Query(_db.ProjectConn, "SELECT workOrderId FROM evnerix_location_alarm WHERE machine = '9191'"));
            Assert.Equal(pending["work_order"], alarm["workOrderId"]);
            // planned andon inside its window, its detail row pointing at it
            var planned = Assert.Single(_db.Query("SELECT id, work_order FROM evnerix_andon_info WHERE projectid = 919 AND machine = 9192 AND status = 6"));
            // The planned andon gets a detail row recorded under the admin user.
            Assert.Single(_db.Query($"SELECT id FROM evnerix_andon_info_detail WHERE andon_id = {planned["id"]} AND user = 'admin919'"));
            // The location alarm of machine 9192 carries the planned andon's work order and has
            // trigger 1.
            Assert.Single(JobFixture.Query(_db.ProjectConn, $"SELECT id FROM evnerix_location_alarm WHERE machine = '9192' AND workOrderId = '{planned["work_order"]}' AND `trigger` = 1"));
            // past the level's time the level rises, a push record is kept and the next level's staff on shift get the alarm
            Assert.Equal(2, Convert.ToInt32(_db.Query("SELECT cruent_level FROM evnerix_andon_info WHERE id = 9193")[0]["cruent_level"]));
            // The detail row for level 2 names the user as "u" plus the mid, here u919001.
            Assert.Single(_db.Query("SELECT id FROM evnerix_andon_info_detail WHERE andon_id = 9193 AND level = 2 AND user = 'u919001'"));
            Assert.Single(_db.Query("SELECT id FROM evnerix_app_project_message WHERE projectid = 919 AND tomid = 919001 AND repairid = 9191"));
            // Exactly one push is recorded for project 919, and it goes to 919001.
            Assert.Equal("reg919001", Assert.Single(_db.Sent("jpush", 919)).Body["audience"]["registration_id"][0].ToString());
            // Project 917 has no admin user, yet its location alarm on machine 9171 still produces
            // a pending andon with a detail row and a matching work order.
            var synced = Assert.Single(_db.Query("SELECT id, work_order FROM evnerix_andon_info WHERE projectid = 917 AND machine = 9171 AND status = 1"));
            Assert.Single(_db.Query($"SELECT id FROM evnerix_andon_info_detail WHERE andon_id = {synced["id"]}"));
            Assert.Single(JobFixture.Query(_db.ProjectConn, $"SELECT id FROM evnerix_location_alarm WHERE pid = 917 AND workOrderId = '{synced["work_order"]}'"));
            // Andon 9173 was pending, with its abnormal time 120 seconds back and a station
            // selfdeal_time of 1, and it moves to status 2.
            Assert.Equal(2, Convert.ToInt32(_db.Query("SELECT status FROM evnerix_andon_info WHERE id = 9173")[0]["status"]));
            // The andon plan for machine 9172 also yields a planned andon with status 6 in project
            // 917.
            Assert.Single(_db.Query("SELECT id FROM evnerix_andon_info WHERE projectid = 917 AND machine = 9172 AND status = 6"));
        }

        [Fact]
        public void AndonTrigger_PendingSignalPastSelfDealTime_IsCreatedAndItsLocationAlarmTyped()
        {
            int now = UnixTimeHelper.GetNow();
            // Leaf 9232 sits under Root 9231 and is the station's default error for machine 9231.
            // Andon 9231 has been pending for 120 seconds against a selfdeal_time of 1.
            _db.Exec("INSERT INTO evnerix_user (id, type, status) VALUES (923900, 1, 1);" +
                     "INSERT INTO evnerix_project_user (mid, name, projectid, status) VALUES (923900, 'admin923', 923, 1);" +
                     "INSERT INTO evnerix_andon_expection_type (id, projectid, name, process_code, level, parent, status) VALUES (9231, 923, 'Root', 'P923', 1, 0, 1), (9232, 923, 'Leaf', 'P923', 2, 9231, 1);" +
                     "INSERT INTO evnerix_andon_station_config (project_id, machine_id, station_type, default_error_id, selfdeal_time, status) VALUES (923, 9231, 1, 9232, 1, 1);" +
                     // an alarm in progress on another machine leaves this machine's pending signal alarm alone
                     "INSERT INTO evnerix_andon_info (id, projectid, machine, status, abnormal_time, work_order) VALUES (9231, 923, 9231, 1, @abnormal, 'A923_1'), (9239, 923, 9239, 2, @abnormal, 'A923_0');",
                new { abnormal = now - 120 });
            // The pending andon's location alarm starts with type 5 and trigger 0 under work order
            // A923_1.
            JobFixture.Exec(_db.ProjectConn, "INSERT INTO evnerix_location_alarm (machine, type, abnormal_time, `trigger`, start_time, end_time, workOrderId, pid) VALUES ('9231', 5, @now, 0, NOW(), NOW(), 'A923_1', 923);", new { now });

            _db.RunJob("Evnerix.Schedule.TpmModule.AutoAndonPush");

            var andon = Assert.Single(_db.Query("SELECT status, expection_type, process_code FROM evnerix_andon_info WHERE id = 9231"));
            // The andon moves to status 2 and takes the default error 9232 as its type, together
            // with that type's process code P923.
            Assert.Equal((2, 9232, "P923"), (Convert.ToInt32(andon["status"]), Convert.ToInt32(andon["expection_type"]), andon["process_code"].ToString()));
            // A detail row is recorded under admin923.
            Assert.Single(_db.Query("SELECT id FROM evnerix_andon_info_detail WHERE andon_id = 9231 AND user = 'admin923'"));
            var alarm = Assert.Single(JobFixture.Query(_db.ProjectConn, "SELECT type, `trigger` FROM evnerix_location_alarm WHERE workOrderId = 'A923_1'"));
            // The location alarm is rewritten from type 5 and trigger 0 to type 9231 and trigger
            // 1.
            Assert.Equal((9231, 1), (Convert.ToInt32(alarm["type"]), Convert.ToInt32(alarm["trigger"])));
        }

        [Fact]
        public void MessagePush_OnlineByJPush_OfflineBySmsWhenEnabled_AndWeChat()
        {
            // Project 920 passes 1 where 921 passes 0, and its second user is seeded with false.
            // Only 920's false user gets an SMS, while 921's single false user gets neither an SMS
            // nor a push.
            _db.SeedProject(920, 1, (920001, true), (920002, false));
            SeedOverduePlan(920, 920001);
            _db.SeedProject(921, 0, (921001, false));
            // The machine that 921's plan points at, id 9211 from SeedOverduePlan, gets a title
            // containing a double quote.
            _db.Exec("UPDATE evnerix_project_machine SET title = 'M\"1' WHERE id = 9211");
            SeedOverduePlan(921, 921001);

            _db.RunJob("Evnerix.Schedule.TpmModule.AutoSyncTpmPlan");

            // Only the user seeded with true, 920001, receives a jpush.
            Assert.Equal(new[] { "reg920001" }, _db.Sent("jpush", 920).Select(r => r.Body["audience"]["registration_id"][0].ToString()));
            // The single SMS goes to the mobile number seeded for 920002.
            var sms = Assert.Single(_db.Sent("jsms", 920));
            Assert.Equal("13800920002", sms.Body["mobile"].ToString());
            // The template id and the location parameter are compared exactly.
            Assert.Equal(165925, (int)sms.Body["temp_id"]);
            Assert.Equal("S1-M1", sms.Body["temp_para"]["location"].ToString());
            Assert.Empty(_db.Sent("jsms", 921));
            Assert.Empty(_db.Sent("jpush", 921));
            // WeChat messages are addressed by open id and reach both users of 920, whether they
            // were seeded true or false.
            var wechat = _db.Push.Sent.Where(r => r.Service == "wechat").Select(r => r.Body["touser"].ToString()).ToList();
            Assert.Contains("open920001", wechat);
            Assert.Contains("open920002", wechat);
            // a quote in the machine title reaches WeChat as text
            var quoted = _db.Push.Sent.First(r => r.Service == "wechat" && r.Body["touser"].ToString() == "open921001");
            // The quote reaches the keyword2 value as a plain character inside the location text.
            Assert.Contains("S1-M\"1", quoted.Body["data"]["keyword2"]["value"].ToString());
        }
    }
}
