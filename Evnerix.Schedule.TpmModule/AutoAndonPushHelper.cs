/*
 * Scans every configured project for andon alarms and drives them forward: it pushes reminders for
 * open alarms, promotes pending signal alarms, creates planned alarms and imports abnormal records
 * as new pending alarms. Execute goes through the project configs read from Redis and runs four
 * steps per project, in a fixed order: the push and escalation step, the signal trigger, the
 * planned alarms, then the abnormal import. All steps share one static TPM context, which Execute
 * creates at the start and disposes at the end. Messages are stored and pushed through a separate
 * static config context. Alarms that the import step adds as Pending are promoted by the trigger
 * step on a later Execute, because that step has already run in the current one.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Common.Constant;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Share.Models;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Common.Extensions;

using AndonState = Evnerix.Middlelayer.Common.ModuleEnum.AndonState;
using Evnerix.Middlelayer.TpmRepository;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Newtonsoft.Json;

namespace Evnerix.Schedule.TpmModule
{
    /// <summary>
    /// 自动推送安灯工序
    /// </summary>
    public class AutoAndonPushHelper : IDisposable
    {
        #region singleton

        /// <summary>
        /// Static field initializers run in textual order, so _helper is still null here and one
        /// instance is built when the type initializes; that instance is stored in both fields.
        /// </summary>
        public static AutoAndonPushHelper Instance = _helper ?? (_helper = new AutoAndonPushHelper());

        private static AutoAndonPushHelper _helper;

        /// <summary>
        /// The contexts are static, so each new instance replaces the contexts used by every other
        /// instance, Instance included.
        /// </summary>
        public AutoAndonPushHelper()
        {
            _context = new ApiTpmDbContext();
            _cfgContext = new ApiConfigDbContext();
        }
        #endregion

        /// <summary>
        /// The TPM context is swapped for a new one by Execute and disposed by Dispose. The config
        /// context stays open across runs.
        /// </summary>
        private static ApiConfigDbContext _cfgContext;
        private static ApiTpmDbContext _context;

        #region Start
        /// <summary>
        /// Runs one pass over all projects. An exception from AutoAndonTrigger, AutoPlanAndon or
        /// AbnormalSyn lands in this catch, so the rest of the project configs and the Dispose call
        /// are skipped for this call.
        /// </summary>
        public void StartTask()
        {
            try
            {
                Execute();
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("AutoAndonPush failed, error:" + ex);
            }
        }

        private void Process()
        {
            while (true)
            {
                Thread.Sleep(60000);
                Execute();
            }
        }
        #endregion

        #region 业务方法

        /// <summary>
        /// 执行
        /// </summary>
        private void Execute()
        {
            // An empty config list ends the run before the TPM context is recreated or disposed.
            var dbNameConfigs = RedisCache.Instance.GetDbNameConfigs();
            if (!dbNameConfigs.Any())
                return;
            // A fresh context is needed here because the previous run ended with Dispose on the
            // old one. Changes that one project's steps leave unsaved are shared with the next
            // project's steps through this context.
            _context = new ApiTpmDbContext();
            foreach (var dbNameConfig in dbNameConfigs)
            {
                if (string.IsNullOrWhiteSpace(dbNameConfig.RedisDbName))
                {
                    Logger.WriteLineError($"AutoAndonPush DbNameConfig setting error, can not find redisdbname by cid:{dbNameConfig.Cid}, pid:{dbNameConfig.Pid}.");
                    continue;
                }

                // Only the push step catches its own exceptions. A failure in one of the three
                // later steps ends the whole loop.
                ExcuteAndontPushMessage(dbNameConfig.Pid);
                AutoAndonTrigger(dbNameConfig.Pid, dbNameConfig.Cid);
                AutoPlanAndon(dbNameConfig.Pid, dbNameConfig.Cid);
                AbnormalSyn(dbNameConfig.Cid, dbNameConfig.Pid);
            }

            // Only the TPM context is disposed. Instance stays usable because the next Execute
            // creates a new context at the top.
            Dispose();
        }

        /// <summary>
        /// 推送安灯工序
        /// </summary>
        /// <param name="projectid"></param>
        public void ExcuteAndontPushMessage(int projectid)
        {
            // Errors are logged and swallowed, so one project's failed push does not stop its
            // trigger, plan and import steps.
            try
            {
                AndonPlan(projectid);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("AutoAndonPush Execute AndontPush Task failed" + ex);
            }
        }



        /// <summary>
        /// 推送安灯工序
        /// </summary>
        /// <param name="projectid"></param>
        private void AndonPlan(int projectid)
        {
            // Width in seconds of the send window that stime is compared against.
            var interval = 60; //时间周期
            var time = UnixTimeHelper.GetNow();
            var messageList = new List<evnerix_app_project_message>();//推送消息集合
            // Alarms at or above the TpmProject workflow level drop out of this query, so
            // escalation below stops once an alarm reaches that level.
            var Allandonlist = _context.evnerix_andon_info.Where(f => f.status != (int)AndonState.Void && f.projectid == projectid && f.cruent_level < (int)Evnerix.Middlelayer.TpmRepository.Entities.GlobalEnums.AndonWorkflowLevel.TpmProject).ToList();//查询出所有未处理完的安灯报警记录
            // Of the non-void alarms, only Created, Accepted and Overruled ones are reminded or
            // escalated. Other states are ignored here.
            var andonlist = Allandonlist.Where(f => f.status == (int)AndonState.Created || f.status == (int)AndonState.Accepted || f.status == (int)AndonState.Overruled).ToList();//查询出所有未处理完的安灯报警记录
            foreach (var item in andonlist)
            {
                long statustime = 0;
                var type = 0;
                var title = string.Empty;
                var content = string.Empty;
                // The reference time for both the repeat window and escalation depends on the
                // state: creation time, handling time or completion time. The state also picks the
                // process type used to match the escalation rule.
                switch ((AndonState)item.status)
                {
                    case AndonState.Created:
                        statustime = item.create_time;
                        type = (int)GlobalEnums.AndonProcessType.Create;
                        break;
                    case AndonState.Accepted:
                        statustime = item.handle_time;
                        type = (int)GlobalEnums.AndonProcessType.Handle;
                        break;
                    case AndonState.Overruled:
                        statustime = item.complete_time;
                        type = (int)GlobalEnums.AndonProcessType.Solve;
                        break;
                    default:
                        return;
                }

                // The push settings come from the process whose code matches the alarm and whose
                // status is Show. Without one the alarm gets no reminder and no escalation.
                var csetting = _context.evnerix_andon_process
                    .FirstOrDefault(f => f.projectid == projectid && f.status == (int)StateEnums.AndonProcessState.Show && f.code.Equals(item.process_code));
                if (csetting == null)
                {
                    Logger.WriteLineInfo($"设备：{item.machine}推送编号：{item.process_code}流程：{type}当前等级{item.cruent_level}未找推送周期！");
                    continue;
                }

                Logger.WriteLineInfo($"{item.remark} Mid {item.creator}设备：{item.machine}推送编号：{item.process_code}流程：{type}当前等级{item.cruent_level}");
                // The message title is the description attribute of the alarm's state.
                title = EnumHelper.GetEnumDesc((AndonState)item.status);
                // A machine with no non-void attribution row gives station 0, which normally finds
                // no section, so the location part of the text stays empty apart from the
                // separator.
                var secIds = _context.evnerix_project_machine_attribution.FirstOrDefault(f => f.projectid == projectid && f.status != (int)StateEnums.MachineState.Void &&
                                                                                            f.machine == item.machine)?.station ?? 0;
                // GetLevelParent returns the station section followed by its ancestors. The two
                // with the highest ids are kept. For a chain 12 → 5 → 1, ids sorted descending
                // give 12 and 5, so their titles are joined as "title12-title5".
                var sectionTitles = GetLevelParent(secIds, projectid).OrderByDescending(o => o.id).Take(2).Select(s => s.title).ToList();
                content = $"【安灯消息通知】 设备名称：";
                content = content + string.Join("-", sectionTitles) + "-";
                content += _context.evnerix_project_machine.FirstOrDefault(f => f.id == item.machine)?.title;
                content += "-安灯类型：";
                // The exception type must belong to the project and not be void. If it is missing,
                // no type name is appended, but the message is still built.
                var exceptiontype = _context.evnerix_andon_expection_type.FirstOrDefault(f => f.projectid == projectid && f.status != (int)AndonState.Void && f.id == item.expection_type);

                if (exceptiontype != null)
                {
                    // A level-3 exception type shows its parent's name instead of its own. Any
                    // other level shows its own name.
                    if (exceptiontype.level == 3)
                    {
                        content += _context.evnerix_andon_expection_type.FirstOrDefault(f => f.projectid == projectid && f.status != (int)AndonState.Void && f.id == exceptiontype.parent)?.name;
                    }
                    else
                    {
                        content += exceptiontype.name;
                    }
                }
                // Elapsed time is whole minutes by integer division: 610 seconds since the
                // reference time gives "-10分钟".
                content += $"-{(time - statustime) / 60}分钟";
                // The text ends with the state description, the same text used for the title.
                content += EnumHelper.GetEnumDesc((AndonState)item.status);
                // Repeat window: (time - statustime) modulo the repeat period in seconds; a
                // message goes out only in the first 60 seconds of each period. Example:
                // repeattime 5 and 610 s elapsed gives 610 % 300 = 10, which is under 60, so staff
                // are notified. A repeattime of 0 does not repeat: only the first 60 seconds count.
                var stime = csetting.repeattime == 0 ? time - statustime : ((time - statustime) % (csetting.repeattime * 60));
                if (stime < interval)
                {
                    // The recipients are the on-shift staff for the alarm's current level. When
                    // the alarm also escalates in this pass, the next level's staff are told below.
                    var uids = GetWorkingStaff(item.process_code, item.cruent_level, item.machine, projectid);
                    foreach (var id in uids)
                    {
                        messageList.Add(new evnerix_app_project_message
                        {
                            tomid = id,
                            title = title,
                            content = content,
                            repairid = item.machine,
                            create_time = time,
                            type = (int)Middlelayer.Common.GlobalEnums.MessageType.Alarm,
                            projectid = projectid
                        });
                    }
                }

                //当前流程消息推送
                var csection = _context.evnerix_project_plan_report.FirstOrDefault(f =>
                    f.type.Equals(type) && f.process_code.Equals(item.process_code) &&
                    f.start_level.Equals(item.cruent_level) && f.mode == (int)GlobalEnums.PushWayMode.Sms &&
                    f.status == (int)StateEnums.AndonProcessState.Show);
                // The escalation rule matches the alarm's process type, process code, current
                // level as start level, SMS mode and Show status. Without a matching rule the
                // alarm never leaves its current level.
                if (csection != null) //查询报警流程层级消息推送
                {
                    // The deadline is counted from the same reference time at every level, not
                    // from the previous escalation. Example: reference time 1000 and space_time 10
                    // give 1600. After escalating, the next pass looks for the rule with the new
                    // start level. If that rule's space_time has also passed, the alarm escalates
                    // again on that pass.
                    statustime = statustime + csection.space_time * 60;
                    if (time >= statustime) //如果超过层级起算时间
                    {
                        // The next level's on-shift staff get the message text built for the
                        // current level. If that level has no staff, the level still goes up and
                        // the detail row lists no users.
                        var uids = GetWorkingStaff(item.process_code, item.cruent_level + 1, item.machine, projectid);
                        foreach (var uid in uids)
                        {
                            messageList.Add(new evnerix_app_project_message
                            {
                                tomid = uid,
                                title = title,
                                content = content,
                                repairid = item.machine,
                                create_time = time,
                                type = (int)Middlelayer.Common.GlobalEnums.MessageType.Alarm,
                                projectid = projectid
                            });
                        }
                        // Raising the level changes which rule and which recipients later passes
                        // use. The alarm row itself is saved by the SaveChanges below.
                        item.cruent_level += 1;
                        _context.Update(item); //更新异常级别
                        // Only names of Normal users of this project are recorded. A recipient
                        // without such a row is left out of the detail text.
                        var uidstring = _context.evnerix_project_user.Where(f => f.projectid.Equals(projectid) && f.status == (int)StateEnums.UserState.Normal && uids.Contains(f.mid)).Select(s => s.name).ToArray();
                        var detailPush = new evnerix_andon_info_detail //自动推送记录详情 
                        {
                            andon_id = item.id,
                            createtime = time,
                            level = item.cruent_level,
                            projectid = projectid,
                            status = (int)Evnerix.Middlelayer.TpmRepository.Entities.GlobalEnums.AndonMessageSendType.AutoPushMessage,
                            user = string.Join(",", uidstring)
                        };
                        _context.Add(detailPush);
                    }
                    // This save runs whenever a rule matched, even when no escalation happened.
                    // Pending changes made earlier in this context are written with it.
                    _context.SaveChanges();
                }
            }

            // The whole batch is pushed once, after every alarm has been looked at. A pass with no
            // recipients sends nothing.
            if (!messageList.Any())
                return;
            PushMidsMessage(messageList, projectid);
        }

        /// <summary>
        /// 获取当前等级在班的推送人员
        /// </summary>
        /// <param name="processCode"></param>
        /// <param name="level"></param>
        /// <param name="machine"></param>
        /// <returns></returns>
        private List<int> GetWorkingStaff(string processCode, int level, int machine, int pid)
        {
            var uids = new List<int>();
            //安灯工序配置
            var usergroupids = _context.evnerix_project_plan_report_level
                .Where(f => f.status == (int)StateEnums.AndonProcessState.Show && f.process_code.Equals(processCode) && f.level.Equals(level))
                .Select(s => s.usergroup_id.ToString()).ToList();

            // Group ids are taken as strings because evnerix_project_user.usergroupid is matched
            // as text. When no level configuration exists, nobody is notified.
            if (!usergroupids.Any()) return uids;

            // The users query is not limited by project or user status, and it is run twice, once
            // for section ids and once for member ids.
            var users = _context.evnerix_project_user.Where(f => usergroupids.Contains(f.usergroupid));
            var sectionIds = users.Select(s => s.sectionid).ToList();
            var userIds = users.Select(s => s.mid).ToList();

            // Only the first machine relation whose section belongs to one of these users is used.
            // Its workgroup and employee list decide everyone who can qualify.
            var machienRelation = _context.evnerix_project_working_relation_machine.FirstOrDefault(f => f.machine == machine && sectionIds.Contains(f.section));

            // A machine with no relation in those sections gets no recipients.
            if (machienRelation == null) return uids;

            //判断用户是否在用户班组
            var todayZero = UnixTimeHelper.GetUnixByDate(DateTime.Now.ToShortDateString(), 0);
            // todayZero is local midnight as a Unix time and time is now. Shift start_time and
            // end_time are added to todayZero as offsets in seconds. A shift of 28800–61200 covers
            // 08:00–17:00, so at 10:00 its users pass the check.
            var time = UnixTimeHelper.GetNow();
            // 求交集
            var validateUser = userIds.Intersect(machienRelation.employsSplit).ToList();
            // 求已查询
            var yesterday = DateTime.Now.Date.AddDays(-1);
            // Only entries for today or yesterday, in the relation's workgroup, for users who are
            // both in the level's groups and in the relation's employee list, are considered.
            var workingCalendar = _context.evnerix_project_working_calendar.Where(f => f.project_id == pid && f.working_group == machienRelation.workgroup_id && (f.date == DateTime.Now.Date || f.date == yesterday) && validateUser.Contains(f.user_mid)).ToList();

            foreach (var cal in workingCalendar)
            {
                // A previous-day entry counts only for an overnight shift that runs on into today.
                if (cal.date == yesterday)
                {
                    var night = _context.evnerix_project_shift.FirstOrDefault(f => f.id == cal.shift_id && f.projectid == pid && f.status == (int)StateEnums.AndonProcessState.Show);
                    // The shift counts as overnight when its end is not after its start. Example:
                    // a 22:00–06:00 shift (79200–21600) from yesterday keeps its user on shift
                    // until todayZero + 21600, which is 06:00 today.
                    if (night != null && night.end_time <= night.start_time && todayZero + night.end_time >= time)
                        uids.Add(cal.user_mid);
                    continue;
                }

                // A calendar entry whose shift is missing or hidden is skipped.
                var shift = _context.evnerix_project_shift.FirstOrDefault(f => f.id == cal.shift_id && f.projectid == pid && f.status == (int)StateEnums.AndonProcessState.Show);
                if (shift == null) continue;

                // A shift with start and end both 0 means the whole day, so it is accepted without
                // a time check.
                if (shift.start_time == 0 && shift.end_time == 0) //00:00-00:00 全天
                {
                    uids.Add(cal.user_mid);
                    continue;
                }

                // This covers a same-day shift at any point inside its range, including both end
                // points.
                if (todayZero + shift.start_time <= time && todayZero + shift.end_time >= time) //上班时间
                {
                    uids.Add(cal.user_mid);
                    continue;
                }

                // From here on only overnight shifts, where end is before start, are handled. A
                // user counts as on shift after today's start time. The early-morning part of an
                // overnight shift comes from the previous day's entry.
                if (shift.end_time > shift.start_time) //非跨天下班时间
                    continue;

                // For a 22:00–06:00 shift entered for today, the user counts only from 22:00
                // onwards.
                if (todayZero + shift.start_time <= time) //下班时间
                    uids.Add(cal.user_mid);
            }

            // 移除已抢占
            var handlerIds = _context.evnerix_andon_info.Where(f => f.status == (int)AndonState.Accepted && f.projectid == pid).Select(s => s.handler).ToList();

            // Anyone who is the handler of an Accepted alarm anywhere in this project is dropped,
            // so busy handlers get no new reminders or escalations. Remove takes out one
            // occurrence of the id for each handler entry.
            foreach (var handler in handlerIds)
            {
                if (uids.Any(f => f == handler))
                {
                    uids.Remove(handler);
                }
            }

            return uids;
        }

        /// <summary>
        /// 检查是否处于上班时间
        /// </summary>
        /// <returns></returns>
        private bool CheckIsOnShift(evnerix_project_working_group data)
        {
            var nowtimeValue = UnixTimeHelper.GetUnixTime(DateTime.Now.ToString("HH:mm"));

            var shiftIds = data.shift_ids;
            var shifts = shiftIds.Split(',');
            foreach (var shift in shifts)
            {
                var times = _context.evnerix_project_shift.First(f => f.id.Equals(shift.ToInt()));
                if (nowtimeValue >= times.start_time && nowtimeValue <= times.end_time)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The project needs a Normal app config row to push. Without one, the messages are neither
        /// stored nor sent.
        /// </summary>
        private void PushMidsMessage(List<evnerix_app_project_message> messageList, int projectid, bool isTranslate = false)
        {
            var config = _cfgContext.evnerix_app_project_config.FirstOrDefault(q => q.projectId == projectid && q.status == (int)StateEnums.ProjectConfigState.Normal);
            if (config != null)
            {
                // The push helper is built from the project's app key, secret, sign id and SMS
                // flag, and is shared by the whole batch.
                var instance = new MessageJPushHelper(config.appkey, config.appsecret, config.signid, config.issendSMS);
                foreach (var message in messageList) //推送消息
                {
                    // Each message is saved on its own before it is pushed, so the stored message
                    // exists even if the push that follows fails.
                    _cfgContext.evnerix_app_project_message.Add(message);
                    _cfgContext.SaveChanges();
                    //消息推送操作
                    var isOnlie = this.IsOnlie(message.tomid, message.projectid, "appuser_online_interval");
                    // An empty app key or mobile is passed on to the push helper when the user has
                    // no matching app or project row.
                    var appKey = GetUserAppKey(message.tomid, message.projectid);
                    var mobile = GetUserMobile(message.tomid, message.projectid);
                    // A mute row with status 0 and repairid 0 for the recipient suppresses the
                    // push. The message is still stored.
                    var appMuteUser = _cfgContext.evnerix_app_mute.FirstOrDefault(t => t.projectid == projectid && t.status == 0 && t.repairid == 0 && t.mid == message.tomid);
                    if (appMuteUser == null)
                    {
                        // The extras always carry a "location" key with an empty value.
                        Dictionary<string, string> extraMap = new Dictionary<string, string>();
                        extraMap.Add("location", "");
                        var pushMsg = Mapper<evnerix_app_project_message, PushMessage>.Map(message);
                        instance.PushMessage(pushMsg, isOnlie, appKey, mobile, (int)Middlelayer.Common.GlobalEnums.MessageType.Alarm, extraMap);
                    }
                }
            }
        }
        #region 微信推送
        /// <summary>
        /// 微信推送
        /// </summary>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="time"></param>
        /// <param name="tomid"></param>
        /// <param name="projectid"></param>
        /// <param name="templeteId"></param>
        private void SendWeXinMessage(string title, string content, int time, int tomid, int projectid, string templeteId)
        {
            if (tomid == 0)
                return;
            var ptime = UnixTimeHelper.ConvertIntDateTime(time);
            var openid = GetUserOpenId(tomid, projectid);
            if (string.IsNullOrEmpty(openid))
                return;
            MessageBean mb = new MessageBean();
            ContBean msg = new ContBean
            {
                value = title,
                color = "#173177"
            };
            mb.firstPrm = msg;
            var list = new List<ContBean>();
            msg = new ContBean
            {
                value = ptime,
                color = "#173177"
            };
            list.Add(msg);
            msg = new ContBean
            {
                value = content,
                color = "#173177"
            };
            list.Add(msg);
            mb.keywordsPrm = list;
            msg = new ContBean
            {
                value = "",
                color = "#173177"
            };
            mb.remarkPrm = msg;
            WeChatPushHelper.sendMsg(openid, templeteId, mb);
        }
        #endregion

        #region 判断是否在线
        /// <summary>
        /// 判断是否在线
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        private bool IsOnlie(int mid, int projectId, string key)
        {
            // The default online window is 5 minutes. An active config row under the given key
            // replaces it only with a positive value, so 0 or an unreadable value keeps 5.
            int onlineTimeout = 5;
            var config = _context.evnerix_system_config.FirstOrDefault(q => q.key == key && q.status == 1);
            if (config != null)
            {
                int cetimeout = config.value.ToInt();
                if (cetimeout > 0)
                {
                    onlineTimeout = cetimeout;
                }

            }

            // Only a Pass app user for this project can be online. A missing row or a missing
            // refresh_time means offline.
            var user = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == (int)StateEnums.ProjectUserState.Pass);
            if (user != null)
            {
                if (user.refresh_time.HasValue)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan span = now.Subtract(user.refresh_time.Value);
                    // The user counts as online when the last refresh is no more than the window
                    // ago: with a window of 5, a refresh 3 minutes ago is online and one 6 minutes
                    // ago is not.
                    if (span.TotalMinutes <= onlineTimeout)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
        #endregion

        #region 获取Appkey
        /// <summary>
        /// 获取Appkey
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        private string GetUserAppKey(int mid, int projectId)
        {
            // Returns an empty string when the user has no Pass app row in this project.
            var app = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == (int)StateEnums.ProjectUserState.Pass);
            if (app != null)
            {
                return app.appkey;
            }
            return string.Empty;
        }
        #endregion

        #region 获取Mobile
        /// <summary>
        /// 获取Mobile
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        private string GetUserMobile(int mid, int projectId)
        {
            // The mobile number comes from the Normal project user row, not from the app user row.
            // It is empty when there is none.
            var user = _context.evnerix_project_user.FirstOrDefault(q => q.projectid == projectId && q.mid == mid && q.status == (int)StateEnums.UserState.Normal);
            if (user != null)
            {
                return user.mobile;
            }
            return string.Empty;
        }
        #endregion

        #region 获取OpenId
        /// <summary>
        /// 获取OpenId
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        private string GetUserOpenId(int mid, int projectId)
        {
            // Returns an empty string when the user has no Pass app row in this project, which
            // callers check for before sending.
            var app = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == (int)StateEnums.ProjectUserState.Pass);
            if (app != null)
            {
                return app.openid;
            }
            return string.Empty;
        }
        #endregion

        #region 安灯计划任务

        /// <summary>
        /// Creates each non-void andon plan's alarm once per day, during the plan's time window.
        /// The alarm is written as already backtracked, with a location alarm and a yield stop
        /// alongside it.
        /// </summary>
        private void AutoPlanAndon(int projectid, int companyid)
        {
            var plans = _context.evnerix_andon_plan.Where(f => f.projectid == projectid && f.status != (int)StateEnums.AndonProcessState.Void).ToList();
            // Admin users are looked up across all projects. Only the first one who is also a
            // member of this project is used, as creator, handler and detail user.
            var adminuser = _context.evnerix_user.Where(f => f.type == (int)GlobalEnums.UserType.Admin).Select(s => s.id).ToList();
            // When no admin user belongs to the project, user is null and creator and handler are 0.
            var user = _context.evnerix_project_user.FirstOrDefault(f => adminuser.Contains(f.mid) && f.projectid == projectid);
            var time = UnixTimeHelper.GetNow();
            var locationAlarmRepository = new LocationAlarmRepository(companyid, projectid);
            var locationYieldDa = new LocationYieldRepository(companyid, projectid);
            foreach (var plan in plans)
            {
                var param = $"系统计划触发-{plan.content}";
                // start and end are offsets from today's midnight. With start 28800 and end 32400
                // the window is 08:00–09:00 today.
                var startTime = UnixTimeHelper.GetTodayUnix() + plan.start;
                var endTime = UnixTimeHelper.GetTodayUnix() + plan.end;

                // Every earlier alarm of this plan's machine and exception type counts, except
                // Void and EndNull ones.
                var data = _context.evnerix_andon_info.Where(f => f.projectid == projectid && f.status != (int)AndonState.Void &&
                                                                f.status != (int)AndonState.EndNull &&
                                                                f.expection_type == plan.expectionid && f.machine == plan.machine)
                                                                .ToList();
                // Any such alarm whose state is below Removed blocks a new one.
                if (data.Any(f => f.status < (int)(AndonState.Removed)))
                    continue;

                if (data.Any())
                {
                    // Generated alarms carry the window end as approve_time. Once one has been
                    // made today, its approve_time lies after today's start, so the plan is
                    // skipped for the rest of the day. Tomorrow's start lies later, which lets the
                    // next alarm through.
                    var lastStartTime = data.Max(m => m.approve_time);
                    if (lastStartTime > startTime)
                        continue;
                }
                // The plan only fires while now is inside the window, end points included.
                if (time < startTime || time > endTime)
                    continue;
                var error = _context.evnerix_andon_expection_type.FirstOrDefault(f => f.id == plan.expectionid);
                if (error == null)
                    continue;
                var mc = _context.evnerix_project_machine_attribution.FirstOrDefault(f => f.machine == plan.machine && f.status != (int)StateEnums.MachineState.Void);
                if (mc == null)
                    continue;
                // Timestamps are filled from the window: create and handle at its start, approve
                // and complete at its end. The state is Backtrack, so the push step, which only
                // handles Created, Accepted and Overruled, does not pick it up.
                var andon = new evnerix_andon_info
                {
                    approve_time = endTime,
                    complete_time = endTime,
                    handle_time = startTime,
                    create_time = startTime,
                    expection_type = error.id,
                    machine = mc.machine,
                    process_code = error.process_code ?? "",
                    station = mc.station,
                    creator = user?.mid ?? 0,
                    handler = user?.mid ?? 0,
                    work_order = WorkOrderGenerator(projectid),
                    remark = param,
                    projectid = projectid,
                    status = (int)AndonState.Backtrack
                };

                _context.evnerix_andon_info.Add(andon);
                // Saved first so that andon.id is assigned before the detail row takes it.
                _context.SaveChanges();
                // The detail row is only added to the context here. It is written by the
                // SaveChanges further down.
                _context.evnerix_andon_info_detail.Add(new evnerix_andon_info_detail
                {
                    createtime = time,
                    andon_id = andon.id,
                    projectid = projectid,
                    remark = param,
                    status = (int)StateEnums.AbnormalDataRecordState.Handle,
                    user = user?.name
                });
                // sectionID is the parent of the machine's station section, or 0 when the station
                // has no section row.
                var locationAlarm = new LocationAlarm
                {
                    abnormal_time = time,
                    end_time = UnixTimeHelper.ConvertStringDateTime(endTime.ToStr()),
                    start_time = UnixTimeHelper.ConvertStringDateTime(startTime.ToStr()),
                    machine = mc.machine.ToStr(),
                    pid = projectid,
                    type = error.id,
                    status = (int)StateEnums.ProjectConfigState.Default,
                    workOrderId = andon.work_order,
                    trigger = (int)GlobalEnums.AutoTriggerType.Signal,
                    sectionID = _context.evnerix_project_level_section.FirstOrDefault(f => f.id == mc.station)?.parentid ?? 0
                };
                // The location alarm and the yield update run only when that save writes at least
                // one row, the detail row included.
                if (_context.SaveChanges() > 0)
                {
                    // Failures in the location alarm store or the yield store are only logged. The
                    // andon alarm and its detail are already saved and stay in place.
                    if (!locationAlarmRepository.InsertLocationAlarm(locationAlarm))
                    {
                        Logger.WriteLineInfo("AutoPlanAndon-InsertLocationAlarm failed " + locationAlarm.workOrderId + " !");
                    }

                    // The window times are converted back to Unix seconds for the yield update, so
                    // the stop is booked for the plan's window.
                    if (!locationYieldDa.UpdateLocationYieldStopMachine(locationAlarm.machine.ToInt(), locationAlarm.type, (int)UnixTimeHelper.ConvertDataTimeLong(locationAlarm.start_time), (int)UnixTimeHelper.ConvertDataTimeLong(locationAlarm.end_time), locationAlarm.workOrderId))
                    {
                        Logger.WriteLineInfo("AutoPlanAndon-UpdateLocationYieldStopMachine failed " + locationAlarm.workOrderId + " !");
                    }
                }
            }
        }

        #endregion

        #region 安灯异常信号自动触发

        /// <summary>
        /// Promotes pending signal alarms on machines that have an auto button config. It also
        /// updates their location alarms, or voids pending alarms whose machine already has an
        /// alarm in progress. All andon changes are saved together at the end.
        /// </summary>
        private void AutoAndonTrigger(int projectid, int companyid)
        {
            var time = UnixTimeHelper.GetNow();
            // The location alarm's start and end times are set to the current time, in the date
            // form that ConvertStringDateTime produces.
            var nowtime = UnixTimeHelper.ConvertStringDateTime(time.ToStr());
            var bottomConfigs = _context.evnerix_andon_station_config.Where(f => f.project_id == projectid &&
                                                                              f.status != (int)AndonState.Void &&
                                                                              f.station_type == (int)StateEnums.AndonAutoBottomType.Auto).ToList();
            // A machine listed by several configs appears once, and only the first of its configs
            // is used for each alarm.
            var machines = bottomConfigs.Select(s => s.machine_id).Distinct();

            // Only alarms in the Pending state are processed. AbnormalSyn creates these.
            var andonDatas = _context.evnerix_andon_info.Where(f => f.projectid == projectid && f.status == (int)AndonState.Pending && machines.Contains(f.machine)).ToList();

            var adminuser = _context.evnerix_user.Where(f => f.type == (int)GlobalEnums.UserType.Admin).Select(s => s.id).ToList();
            var user = _context.evnerix_project_user.FirstOrDefault(f => adminuser.Contains(f.mid) && f.projectid == projectid);

            var locationAlarmRepository = new LocationAlarmRepository(companyid, projectid);

            foreach (var andondata in andonDatas)
            {
                //选当
                var botton = bottomConfigs.First(f => f.machine_id == andondata.machine);

                // The button's default exception type must belong to this project. Without it, an
                // alarm past its deadline stays Pending.
                var buttonType = _context.evnerix_andon_expection_type.FirstOrDefault(f => f.id == botton.default_error_id && f.projectid == projectid);

                // The deadline is the abnormal time plus selfdeal_time minutes. With abnormal_time
                // 1000 and selfdeal_time 3, the alarm becomes Created once now is past 1180.
                var abnormalTime = botton.selfdeal_time * 60D + andondata.abnormal_time;

                // The location alarm is found by the alarm's work order, which AbnormalSyn wrote
                // back to it.
                var locationAlarm = locationAlarmRepository.GetAbnormalDataByOrder(projectid, andondata.work_order).FirstOrDefault();
                // While the same machine has an alarm between Pending and Overruled, its pending
                // signal alarm is voided and its location alarm deleted.
                if (_context.evnerix_andon_info.Any(f => f.projectid == projectid && f.machine == andondata.machine && f.status > (int)AndonState.Pending && f.status < (int)AndonState.Overruled))
                {
                    andondata.status = (int)AndonState.Void;
                    _context.evnerix_andon_info.Update(andondata);
                    if (locationAlarm != null)
                    {
                        locationAlarmRepository.DeleteLocationAlarm(locationAlarm.id);
                    }
                }
                else
                {
                    //如果时间大于等于配置时间触发自动处理
                    if (abnormalTime < time)
                    {
                        // Once promoted, the alarm takes the button's exception type and process
                        // code and starts counting from now. That makes it eligible for reminders
                        // and escalation in AndonPlan.
                        if (buttonType != null)
                        {
                            andondata.expection_type = buttonType.id;
                            andondata.create_time = time;
                            // creator is set to 0 and then overwritten by the admin user's mid two
                            // lines below, when the project has one.
                            andondata.creator = 0;
                            andondata.status = (int)AndonState.Created;
                            andondata.process_code = buttonType.process_code ?? "";
                            andondata.creator = user?.mid ?? 0;//系统用户
                            _context.Update(andondata);
                            _context.evnerix_andon_info_detail.Add(new evnerix_andon_info_detail
                            {
                                createtime = time,
                                andon_id = andondata.id,
                                projectid = projectid,
                                remark = "系统自动触发",
                                status = (int)StateEnums.AbnormalDataRecordState.Handle,
                                user = user?.name
                            });

                        }

                    }

                    //异常换型
                    var typeid = 0;
                    // This runs for every alarm not voided above, promoted or not. For an alarm
                    // still carrying the type 0 that AbnormalSyn assigns, a level-one ancestor is
                    // found only if a type with id 0 exists.
                    var types = GetExpectionParent(andondata.expection_type, projectid);
                    // The first level-one type in the ancestor chain becomes the location alarm's
                    // type. Example: for types 30 → 20 → 10 with 10 at level one, typeid is 10.
                    if (types.Any(f => f.level == (int)GlobalEnums.AbnormalDataRecordType.One))
                    {
                        typeid = types.First(f => f.level == (int)GlobalEnums.AbnormalDataRecordType.One).id;
                    }
                    else
                    {
                        Logger.WriteLineError($"安灯工单{andondata.work_order}的异常类型{andondata.expection_type}没找到一级异常类型！");
                    }

                    // The location alarm is stamped with the current time and the level-one type
                    // only when both it and a level-one type were found.
                    if (locationAlarm != null && typeid != 0)
                    {
                        locationAlarm.end_time = nowtime;
                        locationAlarm.start_time = nowtime;
                        locationAlarm.trigger = (int)GlobalEnums.AutoTriggerType.Signal;
                        locationAlarm.type = typeid;
                        var result = locationAlarmRepository.UpdateLocationAlarmById(locationAlarm);
                        if (!result)
                        {
                            Logger.WriteLineError($"安灯工单{locationAlarm.workOrderId}删除LocationAlarm失败");
                        }
                    }
                }
            }

            // One save covers every status change and detail row made in the loop above. The
            // location store updates have already happened.
            _context.SaveChanges();
        }
        #endregion

        #region 同步Abnormal表的异常到安灯

        /// <summary>
        /// Copies each abnormal record returned for the project into a new Pending andon alarm. It
        /// then writes the alarm's work order back to the record, which links the two for
        /// AutoAndonTrigger.
        /// </summary>
        private void AbnormalSyn(int cid, int pid)
        {
            var locationAlarmRepository = new LocationAlarmRepository(cid, pid);
            var locationAlarms = locationAlarmRepository.GetAbnormalData(pid);
            foreach (var data in locationAlarms)
            {
                // WorkOrderGenerator reads the saved alarms. Each alarm is saved before the next
                // record is handled, so the numbers keep increasing within the loop.
                var workorder = WorkOrderGenerator(pid);

                // The admin lookup is repeated for every record. It gives the first admin who
                // belongs to the project, or no one.
                var adminuser = _context.evnerix_user.Where(f => f.type == (int)GlobalEnums.UserType.Admin).Select(s => s.id).ToList();
                var user = _context.evnerix_project_user.FirstOrDefault(f => adminuser.Contains(f.mid) && f.projectid == pid);
                // Only an attribution in the Shelf state supplies the station. Otherwise the
                // station is 0.
                var mc = _context.evnerix_project_machine_attribution.FirstOrDefault(f =>
                    f.status == (int)StateEnums.MachineState.Shelf &&
                    f.projectid.Equals(pid) & f.machine.Equals(data.machine.ToInt()));

                Logger.WriteLineInfo(
                    $"{data.machine}{UnixTimeHelper.ConvertStringDateTime(data.abnormal_time.ToStr())}{data.type}{data.parameter}");

                // New alarms start with exception type 0 and an empty process code.
                // AutoAndonTrigger later replaces them with the button's default type.
                var andonInfo = new evnerix_andon_info
                {
                    abnormal_time = data.abnormal_time,
                    machine = data.machine.ToInt(),
                    station = mc?.station ?? 0,
                    status = (int)AndonState.Pending,
                    expection_type = 0,
                    process_code = "",
                    projectid = pid,
                    remark = data.parameter,
                    work_order = workorder
                };

                _context.evnerix_andon_info.Add(andonInfo);
                // The first save assigns andonInfo.id for the detail row. When it writes nothing,
                // the record gets no detail row and no work order link.
                if (_context.SaveChanges() > 0)
                {
                    _context.evnerix_andon_info_detail.Add(new evnerix_andon_info_detail
                    {
                        andon_id = andonInfo.id,
                        createtime = andonInfo.abnormal_time,
                        projectid = pid,
                        remark = andonInfo.remark,
                        user = user?.name
                    });

                    _context.SaveChanges();
                    // The write-back is what AutoAndonTrigger later uses to find this record by
                    // work order. Its result is not checked.
                    data.workOrderId = workorder;
                    locationAlarmRepository.UpdateLocationAlarmById(data);
                } 
            }
        }
        #endregion

        #region 其他


        /// <summary>
        /// 通过id获取父级异常类型
        /// </summary>
        /// <param name="id"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        private IEnumerable<evnerix_andon_expection_type> GetExpectionParent(int id, int projectid)
        {
            // Only exception types in the Shelf state are matched, so a chain stops at the first
            // id with no such row.
            var parents = _context.evnerix_andon_expection_type.Where(c => c.id == id &&
                                                                         c.status == (int)StateEnums.AndonExpectionState.Shelf);
            // Recursion returns the type itself followed by its ancestors, nearest first. Example:
            // id 30 with parent 20, whose parent is 10, gives 30, 20, 10, and the chain ends when
            // a parent id has no matching row.
            return parents.ToList().Concat(parents.ToList().SelectMany(t => GetExpectionParent(t.parent, projectid)));
        }
        /// <summary>
        /// 通过id获取父级模块字典
        /// </summary>
        /// <param name="id"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        private IEnumerable<evnerix_project_level_section> GetLevelParent(int id, int projectid)
        {
            // Only sections in the Show state are matched. A hidden section ends the chain there.
            var parents = _context.evnerix_project_level_section.Where(c => c.id == id &&
                                                                          c.status == (int)StateEnums.ProjectLevelSectionState.Show);
            // Returns the section followed by its ancestors, nearest first. AndonPlan re-sorts
            // these by id before taking titles.
            return parents.ToList().Concat(parents.ToList().SelectMany(t => GetLevelParent(t.parentid, projectid)));
        }

        /// <summary>
        /// 工单生成
        /// </summary>
        /// <returns></returns>
        public string WorkOrderGenerator(int projectid)
        {
            // Orders are "A" plus today's local date as yyyyMMdd, then an underscore and a running
            // number that restarts each day.
            var wo = "A" + DateTime.Now.ToString("yyyyMMdd");
            // Numbering is per project and per day, by matching the date prefix.
            var orders = _context.evnerix_andon_info.Where(f => f.projectid == projectid && f.work_order.StartsWith(wo));
            var incSql = 1;
            if (orders.Any())
            {
                // The next number comes from the order of the row with the highest id, not from
                // the highest suffix. If that order ends in "_7", the result ends in "_8".
                var maxid = orders.Max(o => o.id);
                var max = _context.evnerix_andon_info.First(f => f.id == maxid).work_order;
                var m = max.Split('_');
                // An order that does not split into exactly two parts leaves the number at 1.
                if (m.Length == 2)
                {
                    incSql = m[1].ToInt() + 1;
                }
            }
            return $"{wo}_{incSql}";
        }



        #endregion

        #endregion

        #region 释放
        public void Dispose()
        {
            // Only the current TPM context is released. Execute builds a new one before it next
            // touches the database.
            _context?.Dispose();
        }
        #endregion
    }

}
