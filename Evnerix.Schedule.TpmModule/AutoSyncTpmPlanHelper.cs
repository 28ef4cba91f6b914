/*
 * Finds overdue maintenance plans and today's pending tasks for each configured project, then
 * notifies the right people. Execute reads the project list from Redis and runs two independent
 * steps per project. The first marks overdue plan times, picks an alert level from the project's
 * report rules, and sends one alert per machine. The second counts each instructing member's open
 * tasks for the day and sends them a reminder. Every step shares the static _context, which
 * Execute recreates at the start of a run and disposes at the end. Messages are first stored as
 * in-app rows, then pushed through MessagePushHelper and WeChat templates unless the recipient is
 * muted.
 */
using Newtonsoft.Json;
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Redis.RedisEntities;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evnerix.Schedule.TpmModule
{
    public partial class AutoSyncTpmPlanHelper : IDisposable
    {
        /// <summary>
        /// Static initializers run in textual order, so _helper is still null here and a new
        /// instance is always built when the type initializes; that construction also sets the
        /// shared static _context.
        /// </summary>
        public static AutoSyncTpmPlanHelper Instance = _helper ?? (_helper = new AutoSyncTpmPlanHelper());

        private static AutoSyncTpmPlanHelper _helper;

        /// <summary>
        /// Static, so every instance and every call in this class uses the same context; Execute
        /// replaces it at the start of each run and Dispose closes it at the end.
        /// </summary>
        private static ApiTpmDbContext _context;
        /// <summary>
        /// Each construction overwrites the shared static _context with a fresh context.
        /// </summary>
        public AutoSyncTpmPlanHelper()
        {
            _context = new ApiTpmDbContext();
        }
        /// <summary>
        /// Runs one synchronization pass straight away. Any exception that escapes Execute, such as
        /// a failure while reading the Redis configuration, is logged here instead of being
        /// rethrown.
        /// </summary>
        public void StartTask()
        {
            try
            {
                this.Execute();
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("AutoSyncTpm failed, error:" + ex);
            }
        }

        /// <summary>
        /// Polling loop that never returns. It sleeps a minute between checks and calls Execute
        /// only when a check lands inside the 08:00 local minute.
        /// </summary>
        private void Process()
        {
            while (true)
            {
                System.Threading.Thread.Sleep(60000);
                //执行检查巡检的时间的
                DateTime dateNow = DateTime.Now;
                // Both Hour and Minute must match, so checks from 08:00:00 through 08:00:59
                // trigger a run and any other check is skipped.
                if (dateNow.Hour == 8 && dateNow.Minute == 0)
                {
                    Execute();
                }
            }
        }

        /// <summary>
        /// Does one full pass over every project configuration. Each per-project step catches its
        /// own exceptions, so a failure in one project does not stop the others.
        /// </summary>
        private void Execute()
        {
            //获取数据库配置。
            IEnumerable<DbNameConfig> configs = RedisCache.Instance.GetDbNameConfigs();

            // With no configurations, nothing runs: no new context is created and the existing one
            // is not disposed.
            if (configs.Any())
            {
                // A new context is needed because the previous run disposed the shared one through
                // this.Dispose.
                _context = new ApiTpmDbContext();

                //遍历数据库配置。
                foreach (var config in configs)
                {
                    // Entries with a blank RedisDbName are logged and skipped, and neither
                    // notification step runs for that project.
                    if (string.IsNullOrWhiteSpace(config.RedisDbName))
                    {
                        Logger.WriteLineError($"AutoSyncTpmPlan DbNameConfig setting error, can not find redisdbname by cid:{config.Cid}, pid:{config.Pid}.");
                        continue;
                    }

                    //执行推送保养提醒信息。
                    ExcutePlanReportPushMessage(config.Pid);

                    //执行推送计划任务。
                    ExcutePlanTaskPlan(config.Pid);
                }
                // Disposes the shared _context after all projects are processed. Any later use
                // needs another Execute, which creates a new context.
                this.Dispose();
            }
        }

        #region 推送信息
        /// <summary>
        /// 推送巡检计划
        /// </summary>
        public void ExcutePlanReportPushMessage(int projectId)
        {
            // The repeat interval is read once per call and used for every plan in that project.
            try
            {
                int todayTime = UnixTimeHelper.GetTodayUnix();
                //获取时间间隔
                int configRepeatTime = GetConfigRepeatTime();
                // Errors in the overdue-plan step are logged with its own message and go no
                // further than this project.
                PlanReportPlan(configRepeatTime, todayTime, projectId);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("AutoSyncTpmPlan Execute PlanRepair Timing Task failed" + ex);
            }
        }

        /// <summary>
        /// 推送巡检计划
        /// </summary>
        public void ExcutePlanTaskPlan(int projectId)
        {
            // Errors in today's-task step are logged here, so the next project still runs.
            try
            {
                int todayTime = UnixTimeHelper.GetTodayUnix();
                PlanTaskPlan(todayTime, projectId);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("AutoSyncTpmPlan Execute PlanTaskPlan Timing Task failed" + ex);
            }
        }

        /// <summary>
        /// 推送巡检计划
        /// </summary>
        public void ExcuteCheckTaskPlan(int projectId)
        {
            // Unlike the two steps above, this one passes the current time from GetNow rather than
            // today's value from GetTodayUnix, because it compares against check end times.
            try
            {
                int time = UnixTimeHelper.GetNow();
                CheckTaskPlan(time, projectId);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("AutoSyncTpmPlan Execute CheckTaskPlan Timing Task failed" + ex);
            }
        }

        /// <summary>
        /// Builds overdue alerts for one project. Each timed-out plan time is marked with
        /// information 3, and an alert level is worked out for it. Only entries that got both a
        /// positive level and a confirmed mark are kept, and they are then reduced to one per
        /// machine. For every remaining machine, it builds a localized title and content prefixed
        /// with the machine's location and pushes it to the recipients chosen by level and mode.
        /// </summary>
        private void PlanReportPlan(int configRepeatTime, int todayTime, int _projectId)
        {

            // The first argument, 1, and todayTime decide which plan times come back; each item
            // carries its plan, time row, machine, instructing member, cycle and mode.
            IEnumerable<PlanAppItemList> planTimeArr = GetTimeOutPlanList(1, todayTime, _projectId);
            List<PlanTemp> planTimes = new List<PlanTemp>();

            foreach (var planTime in planTimeArr)
            {
                PlanTemp planTemp = new PlanTemp
                {
                    planid = planTime.planid,
                    plantimeid = planTime.timeid,
                    machineid = planTime.machineid,
                    instruction_mid = planTime.instruction_mid,
                    instruction_time = planTime.instruction_time,
                    mode = planTime.mode,
                    type = ConvertTypeByInstructionCycle(planTime.instruction_cycle),//将时间代码换层状态码。
                    information = planTime.information
                };

                //批量更新巡检时间状态。
                bool isPlanTimeUpdate = false;
                // The plan time row is looked up by id so its information flag can be set; if no
                // row exists, isPlanTimeUpdate stays false and the item can never produce an
                // alert.
                evnerix_project_plan_time planTimeModel = _context.evnerix_project_plan_time.FirstOrDefault(t => t.id == planTime.timeid);
                if (planTimeModel != null)
                {
                    // A row already at 3 counts as updated without another save, so re-runs on
                    // later days can still alert for the same plan time.
                    if (planTimeModel.information == 3)
                    {
                        isPlanTimeUpdate = true;
                    }
                    else
                    {
                        planTimeModel.information = 3;
                        _context.evnerix_project_plan_time.Update(planTimeModel);
                        // The flag is set only when SaveChanges reports at least one changed row;
                        // if nothing is saved, the item is dropped from alerting.
                        if (_context.SaveChanges() > 0)
                        {
                            isPlanTimeUpdate = true;
                        }
                    }
                }

                //先获取消息等级
                int timeLevel = GetPlanReportTimeOut(planTime.mode, todayTime, planTime.instruction_time, planTime.instruction_cycle, configRepeatTime, _projectId);

                //判断时间是否超时，超时小于三天不用生成信息。
                if (timeLevel > 0 & isPlanTimeUpdate)
                {
                    // The computed level also selects which report-level user groups get notified,
                    // through GetMidList.
                    planTemp.level = timeLevel;
                    planTimes.Add(planTemp);
                }
            }

            int nowTime = UnixTimeHelper.GetNow();

            // Language code 1 switches TranslateHelper to translated text and, further on, to
            // translated SMS and WeChat templates.
            bool isTransletae = GetProjectLanguage(_projectId) == 1;
            TranslateHelper translateHelper = new TranslateHelper(isTransletae);

            //过滤并去重。
            planTimes = planTimes
                .GroupBy(t => t.machineid)
                .Select(t => t.FirstOrDefault())
                .ToList();//通过机器ID分组、，去重同一时间可能会查询到相同的机器。

            //获取部门
            IEnumerable<evnerix_project_level_section> levelSections = GetSonLevelSections(0, _projectId);

            // Because of the GroupBy just above, this loop sends at most one alert per machine and
            // keeps the first item's level and mode. For example, two overdue plans on machine 12
            // yield a single alert.
            foreach (var item in planTimes)
            {
                string planTitle = translateHelper.GetTranslateText(TranslateEnEnum.RepairTimeoutTitle);
                // The parts are joined with '-'. For example, section "Line A" and machine "Press
                // 3" give "Line A-Press 3". If there is no attribution or section, the list is
                // empty and the location is an empty string.
                string location = String.Join("-", GetPositionByMachineId(item.machineid, _projectId, levelSections));
                // The content is the bracketed location, a space, then the translated alert text,
                // for example "【Line A-Press 3】 " followed by the alert text.
                string planContent = "【" + location + "】 " + translateHelper.GetTranslateText(TranslateEnEnum.PlanAlert);

                var paras = new Dictionary<string, string>() { { "location", location } };

                // This is a template only; repairid holds the machine id, type is fixed at 2, and
                // status copies the item's information value. PushPlanMessage copies these fields
                // into a new row for each recipient.
                evnerix_app_project_message planMsg = new evnerix_app_project_message
                {
                    repairid = item.machineid,
                    projectid = _projectId,
                    type = 2,
                    status = item.information,
                    title = planTitle,
                    content = planContent
                };

                // Key 1 holds report-level members for this level and mode; key 2 holds members
                // tied to the machine's station section. PushPlanMessage stores messages for key 2
                // and pushes only to members found in both keys.
                Dictionary<int, List<int>> midList = GetMidList(item.machineid, nowTime, item.level, item.mode, _projectId);

                // The paras dictionary fills the location variable in the SMS template.
                PushPlanMessage(planMsg, midList, _projectId, isTransletae, paras);
            }
        }

        /// <summary>
        /// 将代号转为code值
        /// </summary>
        /// <param name="instructionCycle"></param>
        /// <returns></returns>
        private int ConvertTypeByInstructionCycle(int instructionCycle)
        {
            // Maps a cycle length in days to the type code that the report rules use. For example,
            // 30 gives 4 and 360 gives 8; any unlisted cycle gives 0.
            switch (instructionCycle)
            {
                case 1://日
                    return 1;
                case 7://周
                    return 2;
                case 15://半月
                    return 3;
                case 30://月
                    return 4;
                case 60://季
                    return 5;
                case 120://半年
                    return 6;
                case 180://三角
                    return 7;
                case 360://年
                    return 8;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Sends each instructing member one reminder with the number of distinct machines that
        /// still have open plan times today. The message has repairid 0 and status 0.
        /// </summary>
        private void PlanTaskPlan(int todayTime, int _projectId)
        {
            var isTransletae = GetProjectLanguage(_projectId) == 1;
            TranslateHelper translateHelper = new TranslateHelper(isTransletae);
            List<GetListPlanTodayTask> planTask = ListPlanTodayTask(todayTime, _projectId);
            // Rows without an instructing member, meaning instruction_mid 0 or below, are dropped,
            // so no reminder goes to member 0.
            planTask = planTask.Where(t => t.instruction_mid > 0).ToList();
            foreach (var item in planTask)
            {
                string planTitle = translateHelper.GetTranslateText(TranslateEnEnum.TpmTodayTitle);
                string planContent = translateHelper.GetTranslateText(TranslateEnEnum.TpmTodayYou) + item.count.ToString() + translateHelper.GetTranslateText(TranslateEnEnum.TpmTodayUndone);
                Dictionary<string, string> paras = new Dictionary<string, string>() { { "count", item.count.ToString() } };
                // Each reminder goes to a single member, and the count is also passed as the count
                // template variable.
                PushMidsMessage(new List<int> { item.instruction_mid }, 0, 0, planTitle, planContent, _projectId, isTransletae, paras);
            }
        }

        /// <summary>
        /// Groups today's open plan times by instructing member and counts each member's distinct
        /// machines. For example, a member whose rows belong to plans on machines 10, 10 and 12
        /// gets count 2. Plan times whose plan row is missing are not counted.
        /// </summary>
        private List<GetListPlanTodayTask> ListPlanTodayTask(int todayTime, int _projectId)
        {
            // The window is the 86400 seconds starting at todayTime. Rows need status 1 and an
            // information value other than 1.
            var items = _context.evnerix_project_plan_time.Where(t => t.projectid == _projectId && t.status == 1 && t.instruction_time >= todayTime && t.instruction_time < todayTime + 86400 && t.information != 1).ToList();
            //以指令人分组
            var planTimeGroups = items.GroupBy(t => t.instruction_mid).ToList();
            List<GetListPlanTodayTask> planTodayTasks = new List<GetListPlanTodayTask>();
            foreach (var planTimes in planTimeGroups)//每一个指令人的所有任务
            {
                if (planTimes.Count() > 0)
                {
                    List<PlanTodayTask> planTodayTask = new List<PlanTodayTask>();
                    foreach (var plantime in planTimes)//每一个指令人的某个时间点处理
                    {
                        // One plan lookup runs per plan time row, so the number of queries grows
                        // with the number of today's rows.
                        var plan = _context.evnerix_project_plan.FirstOrDefault(t => t.id == plantime.planid);
                        if (plan != null)
                        {
                            planTodayTask.Add(new PlanTodayTask { machineid = plan.machineid });
                        }
                    }
                    //一个指令人的同一时间处理的任务去重
                    planTodayTask = planTodayTask.GroupBy(t => t.machineid).Select(t => t.FirstOrDefault()).ToList();
                    // Every group from GroupBy has at least one element, so First is always safe
                    // here; a member whose plans all lacked plan rows still gets an entry with
                    // count 0.
                    planTodayTasks.Add(new GetListPlanTodayTask { instruction_mid = planTimes.First().instruction_mid, count = planTodayTask.Count, planTodayTasks = planTodayTask });
                }
            }
            return planTodayTasks;
        }

        //-------------检查任务
        public void CheckTaskPlan(int time, int _projectId)
        {
            // Each matching check becomes one WeChat message. Its title is the check's section
            // name, or an empty string if the section is missing or inactive.
            var checkGroupData = ListCheckTodayTask(time, _projectId).ToList();

            foreach (var item in checkGroupData)
            {
                // A section lookup runs for each check, filtered on status 1 and the project.
                string title = GetLevelSectionBySectionId(item.sectionid, _projectId);
                CheckTaskMessage checkTaskMessage = new CheckTaskMessage
                {
                    title = title,
                    mid = item.mid,
                    date = UnixTimeHelper.ConvertIntDate(item.end_time)
                };

                SendPlanTaskPlan(checkTaskMessage, _projectId);
            }
        }
        /// <summary>
        /// Sends the check reminder only to a member who has a WeChat openid in this project. It
        /// returns without sending if mid is 0 or no active app user with an openid exists. A
        /// missing user record leaves the greeting name empty but does not stop sending.
        /// </summary>
        private void SendPlanTaskPlan(CheckTaskMessage checktask, int projectid)
        {
            string title = checktask.title ?? "";
            string date = checktask.date ?? "";
            // A check with no duty member (mid 0) is ignored.
            if (checktask.mid == 0)
            {
                return;
            }
            string dutyName = "";
            var userInfoMid = GetUserInfo(checktask.mid);
            if (userInfoMid != null)
            {
                dutyName = userInfoMid.name;
            }

            // The openid comes from the active app user for this member and project. An empty
            // result, including when no such user exists, ends the method.
            var openid = GetUserOpenId(checktask.mid, projectid);
            if (string.IsNullOrEmpty(openid))
            {
                return;
            }
            string firstPrm = dutyName + ",有盘点任务需要你完成!";
            MessageBean msg = new MessageBean();
            ContBean bean = new ContBean() { value = firstPrm, color = "#173177" };
            msg.firstPrm = bean;
            List<ContBean> keywords = new List<ContBean>();
            bean = new ContBean() { value = date, color = "#173177" };
            keywords.Add(bean);
            bean = new ContBean() { value = title, color = "#173177" };
            keywords.Add(bean);
            msg.keywordsPrm = keywords;
            bean = new ContBean() { value = "请在截止日期前到设备端扫码执行盘点!", color = "#173177" };
            msg.remarkPrm = bean;
            // The message uses the fixed template id WeChatPushHelper.temleteIdMdp. Its keywords
            // are the check end date and the section title, in that order.
            WeChatPushHelper.sendMsg(openid, WeChatPushHelper.temleteIdMdp, msg);
        }

        /// <summary>
        /// Copies each check's code, duty member, end time and section into GetListCheckTodayTask
        /// entries, keeping the database order.
        /// </summary>
        private List<GetListCheckTodayTask> ListCheckTodayTask(int time, int _projectId)
        {
            var items = GetProjectChecksByTime(time, _projectId);
            List<GetListCheckTodayTask> checkTodayTasks = new List<GetListCheckTodayTask>();

            foreach (var item in items)
            {
                checkTodayTasks.Add(new GetListCheckTodayTask { check_code = item.check_code, mid = item.duty_mid, end_time = item.end_time, sectionid = item.sectionid });
            }

            return checkTodayTasks;
        }
        #endregion

        /// <summary>
        /// Returns a deferred query over active checks of the project whose creation and end times
        /// are both before time. It runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<evnerix_project_check> GetProjectChecksByTime(int time, int projectId)
        {
            return _context.evnerix_project_check
                .Where(t => t.create_time < time && t.end_time < time && t.status == 1 && t.projectid == projectId);
        }

        #region 推送
        /// <summary>
        /// 推送指定消息
        /// </summary>
        /// <param name="planMsg">消息模型。</param>
        /// <param name="midList">消息对象集合。</param>
        /// <param name="_projectId">项目ID</param>
        /// <param name="isTranslate">是否需要翻译短信模板。</param>
        /// <param name="paras">短信模板额外替换的变量。</param>
        private void PushPlanMessage(evnerix_app_project_message planMsg, Dictionary<int, List<int>> midList, int _projectId, bool isTranslate, Dictionary<string, string> paras)
        {
            //获取项目配置信息
            evnerix_app_project_config appProjectConfig = GetAppProjectConfig(_projectId);
            // Without an active app configuration for the project, no message is stored or pushed.
            if (appProjectConfig != null)
            {
                MessagePushHelper messagePushHelper = new MessagePushHelper(appProjectConfig.appkey, appProjectConfig.appsecret, appProjectConfig.signid, appProjectConfig.issendSMS);
                // The indexer throws if a key is missing; GetMidList always supplies keys 1 and 2.
                var rmids = midList[2];
                var pmids = midList[1];
                //发送站内信.
                foreach (var mid in rmids)
                {
                    int createTime = UnixTimeHelper.GetNow();
                    evnerix_app_project_message appProjectMessage = new evnerix_app_project_message
                    {
                        repairid = planMsg.repairid,
                        projectid = _projectId,
                        type = planMsg.type,
                        status = planMsg.status,
                        title = planMsg.title,
                        content = planMsg.content,
                        tomid = mid,
                        create_time = createTime
                    };
                    // Saving right after Add gives the row its stored values before it is passed
                    // to the push helper, and each recipient's row is committed on its own.
                    _context.evnerix_app_project_message.Add(appProjectMessage);
                    _context.SaveChanges();

                    // A mute row for the project, with status 0 and repairid 0, means the member
                    // receives only the stored in-app message and no push.
                    evnerix_app_mute appmuteobj = _context.evnerix_app_mute.FirstOrDefault(t => t.projectid == _projectId && t.status == 0 && t.repairid == 0 && t.mid == mid);
                    // Only members in both lists and not muted get the SMS or app push and WeChat
                    // message; the others get only the stored in-app row.
                    if (pmids.Contains(mid) && appmuteobj == null)
                    {
                        bool isOnline = IsOnlie(mid, _projectId, "appuser_online_interval");
                        string appkey = GetUserAppKey(mid, _projectId);
                        string mobile = GetUserMobile(mid, _projectId);

                        // A fixed SMS template id is used, and TemplateHelper switches it to the
                        // translated variant when the project needs translation.
                        int tplCode = 165925;
                        if (isTranslate)
                        {
                            tplCode = TemplateHelper.GetSmsEnTemplateId(165925);
                        }
                        // If the translated lookup gives 0 or less, both the app/SMS push and the
                        // WeChat message are skipped for this member.
                        if (tplCode > 0)
                        {
                            messagePushHelper.PushMessage(appProjectMessage, isOnline, appkey, mobile, tplCode, paras);

                            // The WeChat template id also follows the translation setting, and the
                            // stored title and content are reused.
                            SendWeXinMessage(appProjectMessage.title, appProjectMessage.content, createTime, mid, _projectId, TemplateHelper.GetWxTempleteId(isTranslate));
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Stores one in-app message per member with type 2 and the given repair id and status,
        /// then pushes it unless the member is muted. Unlike PushPlanMessage, every member in
        /// midList can receive a push; no second list is checked.
        /// </summary>
        private void PushMidsMessage(List<int> midList, int repairId, int planStatus, string title, string content, int _projectId, bool isTranslate, Dictionary<string, string> paras)
        {
            //获取项目配置信息
            evnerix_app_project_config appProjectConfig = GetAppProjectConfig(_projectId);
            if (appProjectConfig != null)
            {
                MessagePushHelper messagePushHelper = new MessagePushHelper(appProjectConfig.appkey, appProjectConfig.appsecret, appProjectConfig.signid, appProjectConfig.issendSMS);
                //发送站内信.
                foreach (var mid in midList)
                {
                    int createTime = UnixTimeHelper.GetNow();
                    evnerix_app_project_message appProjectMessage = new evnerix_app_project_message
                    {
                        repairid = repairId,
                        projectid = _projectId,
                        type = 2,
                        status = planStatus,
                        title = title,
                        content = content,
                        tomid = mid,
                        create_time = createTime
                    };
                    // Each row is saved before its push, so the stored message exists even if a
                    // later push step throws.
                    _context.evnerix_app_project_message.Add(appProjectMessage);
                    _context.SaveChanges();

                    bool isOnline = IsOnlie(appProjectMessage.tomid, appProjectMessage.projectid, "appuser_online_interval");
                    string appkey = GetUserAppKey(appProjectMessage.tomid, appProjectMessage.projectid);
                    string mobile = GetUserMobile(appProjectMessage.tomid, appProjectMessage.projectid);
                    evnerix_app_mute appmuteobj = _context.evnerix_app_mute.FirstOrDefault(t => t.projectid == _projectId && t.status == 0 && t.repairid == 0 && t.mid == mid);

                    // The online state, app key and mobile are read before the mute check, even
                    // for muted members.
                    if (appmuteobj == null)
                    {
                        int tplCode = 165926;
                        if (isTranslate)
                        {
                            tplCode = TemplateHelper.GetSmsEnTemplateId(165926);
                        }
                        if (tplCode > 0)
                        {
                            messagePushHelper.PushMessage(appProjectMessage, isOnline, appkey, mobile, tplCode, paras);

                            SendWeXinMessage(title, content, createTime, appProjectMessage.tomid, _projectId, TemplateHelper.GetWxTempleteId(isTranslate));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a WeChat template message to one member of a project. The first field is the
        /// title, the keywords are the formatted time and the content, and the remark is empty. It
        /// returns without sending when tomid is 0 or the member has no openid.
        /// </summary>
        private void SendWeXinMessage(string title, string content, int time, int tomid, int projectid, string templeteId)
        {
            //默认主管收到信息
            if (tomid == 0)
            { return; }

            // The Unix seconds value is formatted as a date and time string for the first keyword.
            string date = UnixTimeHelper.ConvertIntDateTime(time);

            var openid = GetUserOpenId(tomid, projectid);

            if (string.IsNullOrEmpty(openid))
            {
                return;
            }
            //发送微信公告
            MessageBean msg = new MessageBean();
            // Every field uses the same fixed color string.
            ContBean bean = new ContBean() { value = title, color = "#173177" };
            msg.firstPrm = bean;
            List<ContBean> keywords = new List<ContBean>();
            bean = new ContBean() { value = date, color = "#173177" };
            keywords.Add(bean);
            bean = new ContBean() { value = content, color = "#173177" };
            keywords.Add(bean);
            msg.keywordsPrm = keywords;
            // The remark is sent with an empty value.
            bean = new ContBean() { value = "", color = "#173177" };
            msg.remarkPrm = bean;
            WeChatPushHelper.sendMsg(openid, templeteId, msg);
        }

        #endregion

        #region 推送名单

        /// <summary>
        /// Treats a member as online when their active app user row was refreshed within the
        /// configured number of minutes. The interval comes from the system config row named by
        /// key; it is 5 when the row is missing or its value is not positive. For example, a
        /// refresh 3 minutes ago with interval 5 returns true. A null refresh_time or a missing
        /// user returns false.
        /// </summary>
        private bool IsOnlie(int mid, int projectId, string key)
        {
            var isOnlieInterval = 5;//配置中的默认五分钟
            // Only an active config row (status 1) can override the default interval.
            evnerix_system_config systemConfig = _context.evnerix_system_config.FirstOrDefault(q => q.key == key && q.status == 1);
            if (systemConfig != null)
            {
                int config = systemConfig.value.ToInt();
                if (config > 0)
                {
                    isOnlieInterval = config;
                }
            }

            //判断用户是否离线
            evnerix_app_project_user appProjectUser = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);

            if (appProjectUser != null)
            {
                if (appProjectUser.refresh_time != null)
                {
                    var time = DateTime.Now;
                    // The comparison uses local DateTime.Now, so refresh_time is expected in the
                    // same local time. A gap of exactly the interval still counts as online.
                    if (time.Subtract(appProjectUser.refresh_time.Value).TotalMinutes <= isOnlieInterval) return true;
                    else return false;
                }
                else return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the active app user's app key for the project, or an empty string when there is
        /// no such user.
        /// </summary>
        private string GetUserAppKey(int mid, int projectId)
        {
            evnerix_app_project_user user = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);

            if (user != null)
            {
                return user.appkey;
            }
            else return string.Empty;
        }

        /// <summary>
        /// The mobile number comes from the project user table, not the app user table, and is
        /// empty when no active row exists.
        /// </summary>
        private string GetUserMobile(int mid, int projectId)
        {
            evnerix_project_user user = _context.evnerix_project_user.FirstOrDefault(q => q.projectid == projectId && q.mid == mid && q.status == 1);
            if (user != null)
            {
                return user.mobile;
            }
            else return string.Empty;
        }

        /// <summary>
        /// Returns the app user's WeChat openid; callers treat an empty result as "cannot notify
        /// via WeChat".
        /// </summary>
        private string GetUserOpenId(int mid, int projectId)
        {
            evnerix_app_project_user user = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);
            if (user != null)
            {
                return user.openid;
            }
            else return string.Empty;
        }

        /// <summary>
        /// Builds the two recipient lists used by PushPlanMessage. Each list drops ids of 0 or less
        /// and removes duplicates.
        /// </summary>
        private Dictionary<int, List<int>> GetMidList(int machineid, int time, int level, int mode, int _projectId)
        {
            return new Dictionary<int, List<int>>
            {
                {1, GetReportMidList(level, mode, _projectId).Where(t => t > 0).Distinct().ToList() },//通知keymid,组长监督员
                {2, GetSectionMidList(machineid, time, _projectId).Where(t =>t > 0).Distinct().ToList()}//通知指令人和维修工
            };

        }

        /// <summary>
        /// Finds the machine's attribution row with attribution 1, then asks
        /// ListAllMidArrBySectionIDArr for members of that station at time. Without an attribution
        /// row, the result is empty.
        /// </summary>
        private List<int> GetSectionMidList(int machineid, int time, int _projectId)
        {
            List<int> ids = new List<int>();
            var machineLevel = GetLevelMachineByMachineId(machineid);
            if (machineLevel != null)
                ids.Add(machineLevel.station);
            List<int> mids = new List<int>();
            // ids holds at most one station, so the member lookup runs only when the machine has
            // an attribution row.
            if (ids.Any())
            {
                mids = ListAllMidArrBySectionIDArr(ids, time).ToList();
            }
            return mids;
        }

        /// <summary>
        /// The project id is passed through, so ListLevelUser always filters by project when the id
        /// is positive.
        /// </summary>
        private List<int> GetReportMidList(int level, int mode, int _projectId)
        {
            return ListLevelUser(_projectId, level, mode).ToList();
        }

        /// <summary>
        /// Returns the mid of every project user whose user group is linked by an active
        /// report-level rule. Project, level and mode filters are applied only when their argument
        /// is positive, so passing 0 leaves that dimension unfiltered. Duplicates are possible
        /// here; GetMidList removes them.
        /// </summary>
        private IEnumerable<int> ListLevelUser(int projectId, int level, int mode)
        {
            // The join compares the rule's numeric group id, converted to a string, with the
            // user's string group id.
            var items = _context.evnerix_project_plan_report_level.Join(_context.evnerix_project_user
                , l => l.usergroup_id.ToString(), u => u.usergroupid,
                (l, u) => new { l, u });

            //参数
            if (projectId > 0)
            {
                // Each filter narrows the same joined query, so all filters that apply must match.
                items = items.Where(t => t.l.project_id == projectId);
            }

            if (level > 0)
            {
                items = items.Where(t => t.l.level == level);
            }

            if (mode > 0)
            {
                items = items.Where(t => t.l.mode == mode);
            }

            // Rules with a group id of 0 or less never match, whatever the other filters.
            items = items.Where(t => t.l.status == 1 && t.l.usergroup_id > 0);

            var users = items.Select(t => t.u).ToList();

            List<int> midList = new List<int>();
            if (users.Any())
            {
                midList = users.ToList().Select(t => t.mid).ToList();
            }
            return midList;
        }
        #endregion

        #region 判断计时提醒状态

        /// <summary>
        /// Works out the alert level for one overdue plan time from the project's active report
        /// rules for this mode. days is the elapsed time in fractional days; for example, 2.5 days
        /// behind gives 2.5. The cycle is mapped to a rule type with the same codes as
        /// ConvertTypeByInstructionCycle. With no rules or an unlisted cycle, the level stays 0.
        /// </summary>
        private int GetPlanReportTimeOut(int itemMode, int time, int instructionTime, int instructionCycle, int configRepeatTime, int _projectId)
        {
            int level = 0;
            List<evnerix_project_plan_report> spaceTimeArr = _context.evnerix_project_plan_report.Where(t => t.projectid == _projectId && t.status == 1 && t.mode == itemMode).ToList();
            // Dividing by 86400f keeps the fraction of a day, which the later modulo checks need.
            float days = (time - instructionTime) / 86400f;
            if (spaceTimeArr.Any())
            {
                // The case values match ConvertTypeByInstructionCycle one for one, so the rule
                // type and the PlanTemp type always agree.
                switch (instructionCycle)
                {
                    case 1:
                        level = GetReportLevel(spaceTimeArr, 1, days, configRepeatTime);
                        break;
                    case 7:
                        level = GetReportLevel(spaceTimeArr, 2, days, configRepeatTime);
                        break;
                    case 15:
                        level = GetReportLevel(spaceTimeArr, 3, days, configRepeatTime);
                        break;
                    case 30:
                        level = GetReportLevel(spaceTimeArr, 4, days, configRepeatTime);
                        break;
                    case 60:
                        level = GetReportLevel(spaceTimeArr, 5, days, configRepeatTime);
                        break;
                    case 120:
                        level = GetReportLevel(spaceTimeArr, 6, days, configRepeatTime);
                        break;
                    case 180:
                        level = GetReportLevel(spaceTimeArr, 7, days, configRepeatTime);
                        break;
                    case 360:
                        level = GetReportLevel(spaceTimeArr, 8, days, configRepeatTime);
                        break;
                }
            }
            return level;
        }
        /// <summary>
        /// Returns 1 to 4 from the rules of one type, or 0. Level 1 repeats every configRepeatTime
        /// days, from one interval in up to the first threshold. The later levels fire in their
        /// first day after crossing each cumulative threshold (warning=L1, emergency=L1+L2,
        /// last=L1+L2+L3) and then every configRepeatTime days. For example, with L1=3, L2=2, L3=2
        /// and repeat 1: 2.0 days gives 1, 3.0 gives 2, 5.0 gives 3, and 7.0 gives 4.
        /// </summary>
        private int GetReportLevel(List<evnerix_project_plan_report> spaceTimeArr, int type, float difference, int configRepeatTime)
        {
            // Level 1 needs only the start_level 1 rule; the higher levels also need rules 2 and 3
            // to exist.
            var startlevel1 = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 1);
            if (startlevel1 != null)
            {
                var stime1 = startlevel1.space_time;//一级
                // The check "difference % configRepeatTime < 1" holds during the first day of each
                // repeat period. For example, with repeat 2, day 4.3 passes and day 5.3 does not.
                if ((difference % configRepeatTime < 1) && difference < stime1 && difference >= configRepeatTime)//判断黄色
                {
                    return 1;
                }
            }

            var startlevel2 = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 2);
            var startlevel3 = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 3);
            // If any of the three rules is missing, only level 1 can be returned.
            if (startlevel3 != null && startlevel1 != null && startlevel2 != null)
            {
                //计算建议最后时间
                int lastWarning = startlevel3.space_time + startlevel2.space_time + startlevel1.space_time;
                int emergency = startlevel2.space_time + startlevel1.space_time;
                int warning = startlevel1.space_time;

                // Each res value is the number of days past its cumulative threshold, and a
                // negative value means not yet reached.
                float resright = difference - lastWarning;
                float resdown = difference - emergency;
                float resWarn = difference - warning;

                // Fires on the first day after reaching lastWarning. For example, with lastWarning
                // 7, difference 7.4 gives resright 0.4 and returns 4.
                if (resright >= 0 && (difference % lastWarning) < 1 && resright < 1)//超时
                {
                    return 4;
                }

                // After the first day past lastWarning, level 4 repeats every configRepeatTime
                // days. For example, with repeat 2, resright 2.3 passes and resright 3.3 does not.
                if (resright >= 0 && (resright % configRepeatTime) < 1 && resright >= configRepeatTime)//超时
                {
                    return 4;
                }

                // Level 3 applies only while lastWarning is not yet reached (resright < 0). Both
                // the first-day check and the repeat check use resdown.
                if (resdown >= 0 && resright < 0 && (difference % emergency) < 1 && resdown < 1)//报警
                {
                    return 3;
                }

                if (resdown >= 0 && resright < 0 && (resdown % configRepeatTime) < 1 && resdown >= configRepeatTime)//超时
                {
                    return 3;
                }

                // Level 2 applies between warning and emergency, with the same first-day and
                // repeat pattern based on resWarn.
                if (resWarn >= 0 && resdown < 0 && (difference % warning) < 1 && resWarn < 1)//预警
                {
                    return 2;
                }

                if (resWarn >= 0 && resdown < 0 && (resWarn % configRepeatTime) < 1 && resWarn >= configRepeatTime)//超时
                {
                    return 2;
                }

            }

            return 0;
        }
        /// <summary>
        /// Checks the rules from highest to lowest and returns 4, 3 or 2 for the first start level
        /// whose space_time days is strictly below days, but only if CompareTwo accepts it;
        /// otherwise it returns 0. The next lower level is tried only when the higher rule is
        /// missing or not yet passed.
        /// </summary>
        private int GetPlanReportTimeOutByType(List<evnerix_project_plan_report> spaceTimeArr, int type, float days, int repeatTime)
        {
            int planTimeStatus = 0;

            // If the start level 3 rule is passed but CompareTwo fails, the result is 0 and the
            // lower levels are not tried.
            var config = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 3);
            if (config != null && days > config.space_time)
            {
                if (CompareTwo(days, config.space_time, repeatTime))
                {
                    planTimeStatus = 4;
                }
            }
            else
            {
                config = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 2);
                if (config != null && days > config.space_time)
                {
                    if (CompareTwo(days, config.space_time, repeatTime))
                    {
                        planTimeStatus = 3;
                    }
                }
                else
                {
                    config = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 1);
                    if (config != null && days > config.space_time)
                    {
                        if (CompareTwo(days, config.space_time, repeatTime))
                        {
                            planTimeStatus = 2;
                        }
                    }
                }
            }

            return planTimeStatus;
        }

        /// <summary>
        /// True during the first day of each repeatTime period after spaceTime. For example,
        /// difference 5.5, spaceTime 3 and repeatTime 2 give a remainder of 0.5, so the result is
        /// true.
        /// </summary>
        private bool CompareTwo(float difference, int spaceTime, int repeatTime)
        {
            float mod = ((difference - spaceTime) % repeatTime);

            return mod < 1;

        }

        /// <summary>
        /// Returns the repeat interval in days from the active "message_plan_time" config, or 1
        /// when no such row exists.
        /// </summary>
        private int GetConfigRepeatTime()
        {
            evnerix_system_config config = _context.evnerix_system_config.FirstOrDefault(q => q.key == "message_plan_time" && q.status == 1);

            // The null-conditional returns 1 only when the config row is missing; an existing row
            // always goes through ToInt.
            return config?.value.ToInt() ?? 1;
        }

        /// <summary>
        /// The first active app configuration for the project supplies the credentials and SMS flag
        /// for MessagePushHelper.
        /// </summary>
        private evnerix_app_project_config GetAppProjectConfig(int projectId)
        {
            return _context.evnerix_app_project_config.FirstOrDefault(q => q.projectId == projectId && q.status == 1);
        }

        /// <summary>
        /// Looks up by mid only, with no project or status filter, so it returns whichever matching
        /// row comes first.
        /// </summary>
        public evnerix_project_user GetUserInfo(int mid)
        {
            return _context.evnerix_project_user.FirstOrDefault(t => t.mid == mid);
        }

        /// <summary>
        /// Returns the project's language code, or 0 when the project row is missing; callers treat
        /// only 1 as "translate".
        /// </summary>
        private int GetProjectLanguage(int projectId)
        {
            var info = _context.evnerix_project.FirstOrDefault(t => t.id == projectId);
            return info?.language ?? 0;
        }
        #endregion

        #region 获取设备名称
        /// <summary>
        /// Returns the names of the machine's section and then the machine, for use in the message
        /// location. It returns an empty list when the machine has no active attribution in the
        /// project, and a section-only list when the machine row is missing.
        /// </summary>
        private List<string> GetPositionByMachineId(int machineId, int _projectId, IEnumerable<evnerix_project_level_section> levelSections)
        {
            List<string> titleArr = new List<string>();
            // Any attribution value is accepted here, unlike GetLevelMachineByMachineId, which
            // needs attribution 1.
            var attibution = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.machine == machineId && q.projectid == _projectId && q.status == 1);
            if (attibution == null)
            {
                return titleArr;
            }
            // The machine title is added only after a section is found, so the list never holds a
            // machine title alone.
            var sectionDataAccount = _context.evnerix_project_level_section.FirstOrDefault(q => q.id == attibution.station && q.projectid == _projectId && q.status == 1);
            if (sectionDataAccount != null)
            {
                titleArr.Add(sectionDataAccount.title);
                var machineDataTitle = _context.evnerix_project_machine.FirstOrDefault(q => q.id == machineId);

                if (machineDataTitle != null)
                {
                    titleArr.Add(machineDataTitle.title);
                }
            }
            return titleArr;
        }

        /// <summary>
        /// 根据机器id获取一条隶属关系
        /// </summary>
        private evnerix_project_machine_attribution GetLevelMachineByMachineId(int machineId)
        {
            // The query is not filtered by project, so it relies on machine ids being distinct
            // across projects.
            return _context.evnerix_project_machine_attribution.FirstOrDefault(t => t.machine == machineId && t.attribution == 1 && t.status == 1);
        }

        #endregion

        #region 获取所有层级
        //机器层级
        private IEnumerable<evnerix_project_level_section> GetSonLevelSections(int parentId, int projectid)
        {
            // Lists every active section below parentId in the project by recursion: first the
            // direct children, then the descendants of each child in turn. For example, a root
            // with A and B, where A has child C, gives A, B, C.
            var items = _context.evnerix_project_level_section.Where(c => c.parentid == parentId && c.projectid == projectid && c.status == 1);
            // The query is run twice at each level, once for the children and once for the
            // recursion, and a cycle in the parentid links would recurse without end.
            return items.ToList().Concat(items.ToList().SelectMany(t => GetSonLevelSections(t.id, projectid)));
        }

        /// <summary>
        /// 根据部门ID查询部门名称
        /// </summary>
        /// <param name="sectionId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public string GetLevelSectionBySectionId(int sectionId, int projectId)
        {
            // Returns the title of an active section in the project, or an empty string when none
            // matches.
            var section = _context.evnerix_project_level_section.FirstOrDefault(t => t.id == sectionId && t.status == 1 && t.projectid == projectId);

            if (section != null)
            {
                return section.title;
            }
            return "";
        }
        #endregion
        /// <summary>
        /// Disposes the shared static context, which affects every instance; the null-conditional
        /// allows calling it when no context exists.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
