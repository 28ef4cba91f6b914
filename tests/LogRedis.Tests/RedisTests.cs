/*
 * Tests the Redis cache and the per-project repositories. RedisCache keeps tokens, hosts,
 * licences, module settings and database-name entries on its shared Client. The repositories for
 * Cid/Pid are routed by the DbNameConfig registered in the static constructor. A separate client,
 * Db13, reads the repository keys directly, so the assertions check the stored hashes and sorted
 * sets and not only what the repositories read back. Cache tests use keys with a prefix or a fresh
 * Guid and delete what they add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CSRedis;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Redis.Model;
using Evnerix.Middlelayer.Redis.RedisEntities;
using Evnerix.Middlelayer.Redis.Repositories;
using Xunit;

namespace LogRedis.Tests
{
    /// <summary>
    /// Company 911 / project 9111 is this project's own; its DbNameConfig puts its repositories in Redis database 13.
    /// </summary>
    [Collection("Redis")]
    public class RedisTests
    {
        private const int Cid = 911, Pid = 9111;
        private static readonly CSRedisClient Db13;

        /// <summary>
        /// Runs once, before any test uses the class. The registration has to exist before a
        /// repository for Cid/Pid is built, and clearing the keys here lets HLen and ZCard below
        /// start from empty.
        /// </summary>
        static RedisTests()
        {
            RedisCache.Instance.AddDbNameConfig(new DbNameConfig { Cid = Cid, Pid = Pid, CompanyName = "h011", RedisDbName = "13", MysqlDbName = "evnerix_h011" });
            Db13 = new CSRedisClient("127.0.0.1:6379,defaultDatabase=13");
            Db13.Del(RedisRepositoryBase.ApiSuccessHash, RedisRepositoryBase.ApiFailedHash, RedisRepositoryBase.HashAlarmCondition,
                RedisRepositoryBase.HashTMSToolCCInitializeConfig, RedisRepositoryBase.ZSetChangeToolsRecordName, RedisRepositoryBase.HashCNCEquipmentState);
        }

        /// <summary>
        /// Reads again up to 50 more times, 100 ms apart (about 5 seconds), and returns the last
        /// value even when done never held, leaving the verdict to the caller's assertion.
        /// </summary>
        private static T WaitFor<T>(Func<T> read, Func<T, bool> done)
        {
            var value = read();
            for (var i = 0; i < 50 && !done(value); i++) { Thread.Sleep(100); value = read(); }
            return value;
        }

        [Fact]
        public void Tokens_StoredWithExpiry_ParsedAsCidPidTypeUser()
        {
            var cache = RedisCache.Instance;
            var token = "h011tok" + Guid.NewGuid().ToString("N");
            // The value uses the form company_project_role_user, which GetTokenValue splits into
            // four numbers.
            cache.AddToken(token, $"{Cid}_{Pid}_3_42");
            Assert.True(cache.IsValidToken(token));
            var ttl = RedisCache.Client.Ttl(token);
            Assert.InRange(ttl, 120 * 60 - 5, 120 * 60); // RedisSetting TokenExpiryMinutes=120
            var value = cache.GetTokenValue(token);
            Assert.Equal((Cid, Pid, 3, 42), (value.CompanyId, value.ProjectId, value.RoleId, value.UserId));

            RedisCache.Client.Set(token + "m", "Token_" + token);
            // A value that starts with "Token_" is not taken as valid, and neither is a key that
            // does not exist.
            Assert.False(cache.IsValidToken(token + "m"));
            Assert.False(cache.IsValidToken(token + "none"));
            RedisCache.Client.Set(token + "p", "1_2_3");
            // A value with only three parts gives null instead of a partly filled result.
            Assert.Null(cache.GetTokenValue(token + "p"));
            Assert.Null(cache.GetTokenValue(token + "none"));

            RedisCache.Client.Expire(token, 60);
            // ResetToken restores the full expiry after it was cut to 60 seconds. The test waits
            // because the new TTL may appear only after the call returns.
            cache.ResetToken(token, "/x");
            Assert.True(WaitFor(() => RedisCache.Client.Ttl(token), t => t > 60) > 60);
            RedisCache.Client.Del(token, token + "m", token + "p");
        }

        [Fact]
        public void Shared_client_reconnects_after_an_instance_is_disposed()
        {
            // Disposing a separately constructed instance leaves the static Client usable for the
            // next call.
            new RedisCache().Dispose();
            var key = "h011disp" + Guid.NewGuid().ToString("N");
            RedisCache.Client.Set(key, "1");
            Assert.Equal("1", RedisCache.Client.Get(key));
            RedisCache.Client.Del(key);
        }

        [Fact]
        public void DbNameConfigs_AddGetListDelete()
        {
            var cache = RedisCache.Instance;
            cache.AddDbNameConfig(new DbNameConfig { Cid = 912, Pid = 2, CompanyName = "h011b", MysqlDbName = "db_b", RedisDbName = "14" });
            // A second add with the same Cid and Pid replaces the first, so db_b2 is read back.
            cache.AddDbNameConfig(new DbNameConfig { Cid = 912, Pid = 2, CompanyName = "h011b", MysqlDbName = "db_b2", RedisDbName = "14" });
            var config = cache.GetDbName(912, 2);
            Assert.Equal(("h011b", "db_b2", "14"), (config.CompanyName, config.MysqlDbName, config.RedisDbName));
            var list = cache.GetDbNameConfigs().ToList();
            Assert.Contains(list, c => c.Cid == Cid && c.Pid == Pid);
            // GetDbNameConfigs returns entries ordered by Cid, ascending.
            Assert.Equal(list.Select(c => c.Cid).OrderBy(c => c), list.Select(c => c.Cid));
            // Entries are deleted by the key "cid_pid".
            cache.DeleteDbNameConfig("912_2");
            Assert.Null(cache.GetDbName(912, 2));
        }

        [Fact]
        public void HostsAndOrigins()
        {
            var cache = RedisCache.Instance;
            cache.AddHost(new HostEntity { Host = "h011.test", Port = "8080" });
            Assert.Contains(cache.GetHosts(), h => h.Host == "h011.test" && h.Port == "8080");
            Assert.Contains("http://h011.test:8080", cache.AllowOrigins());
            // A Hosts field whose value is 0 is left out of AllowOrigins. Hosts are deleted by
            // their "host:port" field name.
            RedisCache.Client.HSet("Hosts", "h011off.test:1", 0);
            Assert.DoesNotContain(cache.AllowOrigins(), o => o.Contains("h011off"));
            cache.DeleteHost("h011.test:8080");
            cache.DeleteHost("h011off.test:1");
            Assert.DoesNotContain(cache.GetHosts(), h => h.Host == "h011.test");
        }

        [Fact]
        public void Licences_AddGetListDelete()
        {
            var cache = RedisCache.Instance;
            cache.AddLicenseEntity(new LicenseEntity { Cid = Cid, Pid = Pid, License = "h011-licence-text" });
            Assert.Equal("h011-licence-text", cache.GetLicense($"{Cid}_{Pid}"));
            Assert.Contains(cache.GetLicenses(), l => l.Cid == Cid && l.Pid == Pid && l.License == "h011-licence-text");
            cache.DeleteLicenseEntity($"{Cid}_{Pid}");
            Assert.Null(cache.GetLicense($"{Cid}_{Pid}"));
        }

        [Fact]
        public void ModuleSettings_LowerCased_DefaultTms()
        {
            RedisCache.Client.HSet("ModuleSetting", "h011_mod", "CNC,Tpm");
            // The stored list is split on commas and lower-cased. A key with no entry gives the
            // single module "tms".
            Assert.Equal(new[] { "cnc", "tpm" }, RedisCache.Instance.GetModules("h011_mod"));
            Assert.Equal(new[] { "tms" }, RedisCache.Instance.GetModules("h011_none"));
            RedisCache.Client.HDel("ModuleSetting", "h011_mod");
        }

        [Fact]
        public void AddFailedApi_WritesToTheTokensProjectRepository()
        {
            var token = "h011fail" + Guid.NewGuid().ToString("N");
            RedisCache.Instance.AddToken(token, $"{Cid}_{Pid}_1_77");
            // The project and user 77 come from the token's value, so the failure is stored in
            // Cid/Pid's repository. The write may land after the call returns, hence WaitFor.
            RedisCache.Instance.AddFailedAPI(token, "/api/h011/fail", "bad", "boom", "{\"a\":1}");
            var failed = WaitFor(() => new ApiCountRepository(Cid, Pid).GetFailedEntities(), l => l.Any(f => f.url == "/api/h011/fail"));
            var entity = Assert.Single(failed, f => f.url == "/api/h011/fail");
            Assert.Equal(("bad", "boom", "{\"a\":1}", 77), (entity.msg, entity.error, entity.parameter, entity.userid));
            // The count is exactly 1 because the static constructor cleared the hash.
            Assert.Equal(1L, Db13.HLen(RedisRepositoryBase.ApiFailedHash));
            RedisCache.Client.Del(token);
        }

        [Fact]
        public void ApiCount_CountsCallsPerUrl()
        {
            // Each call uses a new repository, so the counts add up in the stored hash and not in
            // the instance.
            new ApiCountRepository(Cid, Pid).SetApiCount("/api/h011/a");
            new ApiCountRepository(Cid, Pid).SetApiCount("/api/h011/a");
            new ApiCountRepository(Cid, Pid).SetApiCount("/api/h011/b");
            var list = new ApiCountRepository(Cid, Pid).GetSuccessEntities();
            Assert.Equal(2, list.Single(e => e.url == "/api/h011/a").count);
            Assert.Equal(1, list.Single(e => e.url == "/api/h011/b").count);
            Assert.True(DateTime.TryParse(list[0].lastupdatetime, out _));
        }

        [Fact]
        public void AlarmConditions_AddUpdateOnlyExisting_Delete()
        {
            var conditions = new List<RedisToolAlertConditionModel> { new RedisToolAlertConditionModel { id = 1, cutterlocationid = 5, condition_type = 2, m = 1.5 } };
            // Adding an empty list writes no field.
            new AlarmConditionRepository(Cid, Pid).Add(5, new List<RedisToolAlertConditionModel>());
            Assert.False(Db13.HExists(RedisRepositoryBase.HashAlarmCondition, "5"));
            // Update writes only a field that already exists, so it leaves the missing field "5"
            // absent.
            new AlarmConditionRepository(Cid, Pid).Update(5, conditions);
            Assert.False(Db13.HExists(RedisRepositoryBase.HashAlarmCondition, "5"));
            new AlarmConditionRepository(Cid, Pid).Add(5, conditions);
            conditions[0].m = 2.5;
            new AlarmConditionRepository(Cid, Pid).Update(5, conditions);
            Assert.Contains("\"m\":2.5", Db13.HGet(RedisRepositoryBase.HashAlarmCondition, "5"));
            // DeleteChangeToolsRecord on this repository removes the alarm-condition field "5".
            new AlarmConditionRepository(Cid, Pid).DeleteChangeToolsRecord(5);
            Assert.False(Db13.HExists(RedisRepositoryBase.HashAlarmCondition, "5"));
        }

        [Fact]
        public void Repositories_kept_open_stay_usable_after_update_and_delete()
        {
            var conditions = new List<RedisToolAlertConditionModel> { new RedisToolAlertConditionModel { id = 2, cutterlocationid = 6, condition_type = 2, m = 1.5 } };
            // These repositories are built with false as the third argument and disposed by the
            // test itself, so one instance handles every call in turn.
            var alarms = new AlarmConditionRepository(Cid, Pid, false);
            alarms.Add(6, conditions);
            alarms.Update(6, conditions);
            alarms.DeleteChangeToolsRecord(6);
            alarms.Add(6, conditions);
            Assert.True(Db13.HExists(RedisRepositoryBase.HashAlarmCondition, "6"));
            alarms.DeleteChangeToolsRecord(6);
            alarms.Dispose();

            var record = new RedisChangeRecordModel { machine_id = 13, mainaxis = "1", tool_no = "305", change_time = 1700000 };
            var tools = new ChangeToolRepository(Cid, Pid, false);
            tools.AddChangeToolsRecord(record, DateTime.Now);
            tools.UpdateChangeToolsRecord(record, record, DateTime.Now);
            tools.DeleteChangeToolsRecord(record);
            tools.AddChangeToolsRecord(record, DateTime.Now);
            // The scores asserted here are the digits of machine_id, mainaxis, tool_no and
            // change_time written one after another: 13, 1, 305, 1700000 give 1313051700000.
            Assert.Single(Db13.ZRangeByScore(RedisRepositoryBase.ZSetChangeToolsRecordName, 1313051700000, 1313051700000));
            tools.DeleteChangeToolsRecord(record);
            tools.Dispose();
        }

        [Fact]
        public void CCInitializeConfig_SetThenGetByMachineProgramSpindleCutter()
        {
            // SetCCmode takes machine, spindle, cutter, program, while GetCycleModeInit takes
            // machine, program, spindle, cutter. Only the argument order differs.
            new CCInitializeConfigRepository(Cid, Pid).SetCCmode(7, "S1", "T3", "P100", new CCInitializeConfig { pn = 100, spindleID = 1, mode = 2, fro = 0.5, time = 20240101120000 });
            var config = new CCInitializeConfigRepository(Cid, Pid).GetCycleModeInit(7, "P100", "S1", "T3");
            Assert.Equal((100, 1, 2, 0.5, 20240101120000L), (config.pn, config.spindleID, config.mode, config.fro, config.time));
            // A different spindle finds no entry and gives null.
            Assert.Null(new CCInitializeConfigRepository(Cid, Pid).GetCycleModeInit(7, "P100", "S2", "T3"));
        }

        [Fact]
        public void ChangeToolRecords_AddUpdateMergeDeleteByScore()
        {
            var record = new RedisChangeRecordModel { machine_id = 12, mainaxis = "1", tool_no = "305", change_time = 1700000, rating_life = 50, programno = "P1", change_reason = "wear" };
            new ChangeToolRepository(Cid, Pid).AddChangeToolsRecord(record, DateTime.Now);
            var stored = Db13.ZRangeByScore(RedisRepositoryBase.ZSetChangeToolsRecordName, 1213051700000, 1213051700000);
            // rating_life is stored under the JSON name CCCount.
            Assert.Contains("\"CCCount\":50", Assert.Single(stored));
            // machine 1 spindle 21 joins into the same score and is kept when machine 12's record goes
            new ChangeToolRepository(Cid, Pid).AddChangeToolsRecord(new RedisChangeRecordModel { machine_id = 1, mainaxis = "21", tool_no = "305", change_time = 1700000 }, DateTime.Now);

            var moved = new RedisChangeRecordModel { machine_id = 12, mainaxis = "1", tool_no = "305", change_time = 1700001, rating_life = 60 };
            // The machine 12 record moves to the new score. The machine 1 / spindle 21 record
            // shares the old score, 1213051700000, and stays there.
            new ChangeToolRepository(Cid, Pid).UpdateChangeToolsRecord(record, moved, DateTime.Now);
            Assert.Contains("\"spindle\":\"21\"", Assert.Single(Db13.ZRangeByScore(RedisRepositoryBase.ZSetChangeToolsRecordName, 1213051700000, 1213051700000)));
            new ChangeToolRepository(Cid, Pid, false).AddChangeToolsRecord(moved, DateTime.Now.AddHours(1));
            // Adding the moved record again at another time gives two members at score
            // 1213051700001, and MergeChangeToolsRecord then leaves one.
            Assert.Equal(2, Db13.ZRangeByScore(RedisRepositoryBase.ZSetChangeToolsRecordName, 1213051700001, 1213051700001).Length);
            new ChangeToolRepository(Cid, Pid, false).MergeChangeToolsRecord(moved);
            Assert.Single(Db13.ZRangeByScore(RedisRepositoryBase.ZSetChangeToolsRecordName, 1213051700001, 1213051700001));
            new ChangeToolRepository(Cid, Pid).DeleteChangeToolsRecord(moved);
            // The one member left is the machine 1 / spindle 21 record.
            Assert.Equal(1L, Db13.ZCard(RedisRepositoryBase.ZSetChangeToolsRecordName));
        }

        [Fact]
        public void CNCEquipmentState_ReadsMachineState()
        {
            // The JSON names mn, status, sl1, pn and lastUpdateTime fill MachineId, Status,
            // SpindleLoad1, PN and LastUpdateTime.
            Db13.HSet(RedisRepositoryBase.HashCNCEquipmentState, "21", "{\"mn\":21,\"status\":5,\"sl1\":12.5,\"pn\":\"O100\",\"lastUpdateTime\":\"2024-01-01 10:00:00\"}");
            var repository = new CNCEquipmentStateRepository(Cid, Pid);
            var state = repository.GetCNCEquipmentState(21);
            Assert.Equal((21, 5, 12.5, "O100", "2024-01-01 10:00:00"), (state.MachineId, state.Status, state.SpindleLoad1, state.PN, state.LastUpdateTime));
            // A machine with no field in the hash gives null.
            Assert.Null(repository.GetCNCEquipmentState(22));
            repository.Dispose();
        }
    }
}
