/*
 * Runs an endless scheduler loop that escalates open repair orders and notifies people about them.
 * Each pass reads per-database project configs from Redis and handles each project in turn.
 * GetRepairReportPlans and GetCompareRepairTempList pick the escalation tier and push mode for
 * each repair, and RepairReportPlan then writes a log row and in-app messages and sends SMS/app
 * and WeChat pushes. The recipient helpers combine report-level user groups with the repair's
 * participants and on-shift workgroup staff. All queries share one static context, which Execute
 * replaces at the start of a pass and disposes at the end. Times are Unix seconds, while
 * configured space_time values are minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.Redis.RedisEntities;

namespace Evnerix.Schedule.TpmModule
{
    /// <summary>
    /// 定时任务工具类
    /// </summary>
	public class AutoSyncTpmHelper : IDisposable
	{
		/// <summary>
		/// Static initializers run in declaration order, so _helper is still null here. This line
		/// creates one instance and stores it in both fields, and its constructor also sets the
		/// shared static _context.
		/// </summary>
		public static AutoSyncTpmHelper Instance = _helper ?? (_helper = new AutoSyncTpmHelper());
		private static AutoSyncTpmHelper _helper;
		/// <summary>
		/// Static, so every instance and every method of the class uses the same context. Execute
		/// replaces it on each pass, and Dispose disposes whichever context is current.
		/// </summary>
		private static ApiTpmDbContext _context;
		public AutoSyncTpmHelper()
		{
			// Assigning a static field means creating any further instance swaps the context that
			// all existing code uses.
			_context = new ApiTpmDbContext();
		}

		/// <summary>
		/// Returns as soon as the thread is started. Calling it twice starts two loops that share
		/// the same static context.
		/// </summary>
		public void StartTask()
		{
			try
			{
				// A foreground thread keeps the process (the scheduler) alive while the loop runs.
				// Exceptions inside Process are not caught here.
				var thread = new System.Threading.Thread(Process) { IsBackground = false };
				thread.Start();
			}
			catch (Exception e)
			{
				Logger.WriteLineError("AutoSyncTpm failed, error:" + e);
			}
		}

		/// <summary>
		/// Never returns. A failing pass is logged and the loop carries on. The 60-second sleep
		/// comes after each pass, so passes start 60 seconds plus run time apart.
		/// </summary>
		private void Process()
		{
			while (true)
			{
				#region 单库批处理版本
				try
				{
					Execute();
				}
				catch (Exception e)
				{
					Logger.WriteLineError("AutoSyncTpm Execute failed, error:" + e);
				}
				#endregion
				System.Threading.Thread.Sleep(60*1000);
			}
		}

		private void Execute()
		{
			//连接redis服务器
			try
			{
				// A Redis connection failure is only logged as info and not rethrown.
				// GetDbNameConfigs still runs afterwards, and anything it throws is caught and
				// logged by Process.
				if (RedisCache.Client == null)
				{
					RedisCache.Connect();
				}
			}
			catch (Exception e)
			{
				Logger.WriteLineInfo("Redis connect error:" + e);//非错误信息
			}
			var dbConfigs = RedisCache.Instance.GetDbNameConfigs();
			// With no configs, no context is created for this pass and Dispose is not called.
			if (dbConfigs.Any())
			{
				#region 方法私有版本
				//直接使用未加连接池版本
				_context = new ApiTpmDbContext();
				foreach (var config in dbConfigs)
				{

					// Configs with a blank RedisDbName are logged and skipped. Only Pid drives the
					// work; Cid appears only in the log text.
					if (string.IsNullOrWhiteSpace(config.RedisDbName))
					{
						Logger.WriteLineError(
							$"AutoSyncTpm DbNameConfig setting error, can not find redisdbname by cid:{config.Cid}, pid:{config.Pid}.");
					}
					else
					{
						ExcuteRepairReportPushMessage(config.Pid);
					}
				}
				// Each project's work catches its own exceptions, so this line is normally reached
				// and disposes the context created for this pass.
				Dispose();
				#endregion
			}
		}
		/// <summary>
		/// Reads "now" once, so every threshold check for the project compares against the same
		/// instant. Exceptions are logged per project, so one failing project does not stop the
		/// rest of the loop.
		/// </summary>
		public void ExcuteRepairReportPushMessage(int projectId)
		{
			try
			{
				var time = UnixTimeHelper.GetNow();
				

				#region 报修上报推送
				RepairReportPlan(time, projectId);
				#endregion

			}
			catch (Exception e)
			{
				Logger.WriteLineError("AutoSyncTpm Execute RepairReport Timing Task failed" + e);
			}
		}


		#region 报修上报推送计划
		/// <summary>
		/// Requires an active app config for the project. Without one, nothing is sent and no
		/// report_level is updated, even when candidates exist.
		/// </summary>
		private void RepairReportPlan(int time, int _projectId)
		{
			//标摇时间固定15分钟,验收每小时   标摇和完成1-5分钟之间判断
			var configRepeatTime = GetConfigRepeatTime();
			var push_repair_list = GetRepairReportPlans(time, configRepeatTime, _projectId);
			if (push_repair_list.Any())
			{
				var appConfigInfo = GetAppProjectConfig(_projectId);
				if (appConfigInfo != null)
				{
					// Loaded once per project pass, starting from the root parent id 0, and handed
					// to every position lookup below.
					var levelSections=GetSonLevelSections(0, _projectId);
					MessagePushHelper help = new MessagePushHelper(appConfigInfo.appkey, appConfigInfo.appsecret, appConfigInfo.signid, appConfigInfo.issendSMS);
					// Keeps the first candidate for each repair id, so each repair is handled at
					// most once per pass.
					push_repair_list = push_repair_list.GroupBy(t => t.repairid).Select(t => t.FirstOrDefault()).ToList();
					var projectLanguage = GetProjectLanguage(_projectId);
					// A language value of 1 selects English texts and templates. Any other value
					// uses the default, including 0 for a missing project.
					var isEn= projectLanguage == 1;
					var translate = new TranslateHelper(isEn);
					var message_title = translate.GetTranslateText(TranslateEnEnum.Report);
					foreach (var repairTemp in push_repair_list)
					{
						// Re-reads the repair and skips it unless it is still in status 1 to 5 for
						// this project, for example when it was closed since the plan was built.
						var repairInfo = _context.evnerix_project_repair.FirstOrDefault(t =>
							t.id == repairTemp.repairid && t.status > 0 && t.status < 6 && t.projectid == _projectId);
						if (repairInfo == null)
							continue;
						
						// push_status 0 comes only with levels 2 to 4 in GetCompareRepairTempList.
						// This branch saves the new level and a log row. It then gives every
						// participant an in-app message, but pushes externally only to
						// report-level users who are not muted.
						if (repairTemp.push_status == 0)
						{
							// The Update is saved by the SaveChanges call below, together with the
							// log row. GetReportLevelMidList then reads this new report_level to
							// choose the user groups.
							repairInfo.report_level = repairTemp.level;
							_context.evnerix_project_repair.Update(repairInfo);
							// One log row per escalation, with mid 0 and the title code as
							// written. Its content is also reused as every recipient's in-app
							// message content.
							evnerix_project_repair_list repairLog = new evnerix_project_repair_list { repairid = repairInfo.id };
							repairLog.status = repairInfo.status;
							repairLog.projectid = _projectId;
							repairLog.mid = 0;
							repairLog.title = "900731";
							
							var reportMidList = new List<int>();				//上报级别的人员
							var allMidList = new List<int>();						//全角色人员
							// Key 1 holds the report-level users and key 2 holds the repair's
							// participants plus on-shift workgroup staff. Both lists are already
							// filtered to positive, distinct mids.
							var userMidDictionary = GetReportPushAndSectionMidList(repairInfo, repairTemp.machineid, time,_projectId,repairTemp.machinelevel);
							reportMidList.AddRange(userMidDictionary[1]);
							allMidList = userMidDictionary[2];

						    // The intersection is the set of report-level users who are also
						    // involved in this repair or on shift. Only their group titles go into
						    // the content.
						    var pushmidlist = allMidList.Where(t => reportMidList.Contains(t)).ToList();
							var userGruopTitleList = GetUserGroupTitleByMid(pushmidlist).ToList();
							// Several users can share a group, so duplicate titles are removed
							// here.
							userGruopTitleList = userGruopTitleList.Distinct().ToList();
							var paras = new Dictionary<string, string>();
							if (userGruopTitleList.Any())
							{
								// spacetime is the configured minutes of the tier just passed, not
								// the elapsed time. Example: position "St1-Pump", spacetime 30 and
								// groups A and B give "【St1-Pump】 30" + MoreThanMinutes text +
								// "A,B" + " " + IncomeTask text.
								repairLog.content =
								    "【" + GetPositionByMachineId(repairInfo.machineid, _projectId, levelSections) + "】 " + repairTemp.spacetime +
								    translate.GetTranslateText(TranslateEnEnum.MoreThanMinutes) + string.Join(",", userGruopTitleList) + " "+translate.GetTranslateText(TranslateEnEnum.IncomeTask);
							    paras.Add("time", repairTemp.spacetime.ToString() ?? "");
							    paras.Add("userGroupTitle", string.Join(",", userGruopTitleList));
							    paras.Add("enter", string.Join(",", new[] {translate.GetTranslateText(TranslateEnEnum.IncomeTask)}));
							}
							else
							{
								// With no matching group titles, the content ends after the
								// minutes text and the "enter" parameter is empty.
								repairLog.content = "【" + GetPositionByMachineId(repairInfo.machineid, _projectId, levelSections) + "】 " + repairTemp.spacetime +  translate.GetTranslateText(TranslateEnEnum.MoreThanMinutes);
							    paras.Add("time", repairTemp.spacetime.ToString() ?? "");
							    paras.Add("userGroupTitle", string.Join(",", userGruopTitleList));
							    paras.Add("enter", "");
							}

							repairLog.creattime = time;
							_context.evnerix_project_repair_list.Add(repairLog);
							// Messages are created only when the level update and log row were
							// saved.
							if (_context.SaveChanges() > 0)
							{
								// Loops over the participant list, not the report-level list.
								// Every involved user gets an in-app message row, saved one at a
								// time before any push.
								foreach (var mid in allMidList)
								{
									if (mid > 0)
									{
										var pm = new evnerix_app_project_message()
										{
											repairid = repairTemp.repairid,
											projectid = _projectId,
											type = 1,
											title = message_title,
											status = repairTemp.status,
											create_time = UnixTimeHelper.GetNow(),
											content = repairLog.content,
											tomid = mid
										};
										_context.evnerix_app_project_message.Add(pm);
										_context.SaveChanges();
										//需要推送
										if (reportMidList.Contains(mid))
										{
											// An active mute row (status 0) for this user
											// suppresses the external push, either for this repair
											// or for every repair when its repairid is 0. The
											// in-app message row above is already saved either
											// way.
											var muteInfo = _context.evnerix_app_mute.FirstOrDefault(t => t.projectid == _projectId && t.status == 0 && (t.repairid == repairInfo.id || t.repairid == 0) && t.mid == mid);
											if (muteInfo == null)
											{
												try
												{
													// Online means the user's app refresh time lies
													// within the configured interval. The online flag,
													// app key and mobile number are all passed to
													// PushMessage.
													var isLogin = IsOnlie(pm.tomid, pm.projectid, "appuser_online_interval");
													var appKey = GetUserAppKey(pm.tomid, pm.projectid);
													var phone = GetUserMobile(pm.tomid, pm.projectid);

													// SMS template for escalations. In English projects
													// it is mapped through GetSmsEnTemplateId, and a
													// result of 0 or less skips both the SMS/app push
													// and the WeChat push.
													var templateId = 165924;
													if (isEn)
													{
														 templateId = TemplateHelper.GetSmsEnTemplateId(templateId);
													}

													//短信
													if (templateId > 0)
													{
														// WeChat is sent only if PushMessage returns without
														// throwing. The try/catch is per recipient, so one
														// failure does not stop the others.
														help.PushMessage(pm, isLogin, appKey, phone, templateId, paras);

														//微信
														SendWeXinMessage(pm.title, pm.content, time, pm.tomid, _projectId,TemplateHelper.GetWxTempleteId(isEn));
													}
												}
												catch (Exception e)
												{
													Logger.WriteLineError("push message error :" + e);
												}
											}
										}
									}
								}
							}

						}

						// push_status 1 comes only with level 1: a reminder to accept the order.
						// No new message row is made; the existing type 1 message for this repair
						// and status is pushed again.
						if (repairTemp.push_status == 1)//提醒接单
						{
							repairInfo.report_level = repairTemp.level;
							_context.evnerix_project_repair.Update(repairInfo);
							if (_context.SaveChanges() > 0)
							{
								// FirstOrDefault means only one earlier message, and so one
								// recipient, is reminded. If no such message exists, nothing is
								// sent.
								var message = _context.evnerix_app_project_message.FirstOrDefault(t =>
									t.projectid == _projectId && t.repairid == repairInfo.id && t.status == repairTemp.status && t.type == 1);

								if (message != null)
								{
									var muteInfo = _context.evnerix_app_mute.FirstOrDefault(t => t.projectid == _projectId && t.status == 0 && (t.repairid == repairInfo.id || t.repairid == 0) && t.mid == message.tomid);
									if (muteInfo == null)
									{
										var isLogin = IsOnlie(message.tomid, message.projectid, "appuser_online_interval");
										var appKey = GetUserAppKey(message.tomid, message.projectid);
										var phone = GetUserMobile(message.tomid, message.projectid);

										// Reminder SMS template, mapped to English in the same way
										// as the escalation template.
										var templateId = 165914;

										if (isEn)
										{
											templateId = TemplateHelper.GetSmsEnTemplateId(templateId);
										}

										if (templateId > 0)
										{
											var location = GetPositionByMachineId(repairInfo.machineid, _projectId, levelSections);
											// When the fault row is missing, the text falls back
											// to "-" + MiscellaneousFaults text + "-".
											var fault = _context.evnerix_project_machine_fault.FirstOrDefault(t => t.id == repairInfo.faultid);
											var paras = new Dictionary<string, string>
											{
												{"location", location},
												{"fault", fault?.title ?? ("-"+ translate.GetTranslateText(TranslateEnEnum.MiscellaneousFaults)+"-")}
											};

											try
											{
												//短信
												help.PushMessage(message, isLogin, appKey, phone, templateId, paras);

												//微信
												SendWeXinMessage(message.title, message.content, time, message.tomid, _projectId,TemplateHelper.GetWxTempleteId(isEn));
											}
											catch (Exception e)
											{
												Logger.WriteLineError("push message error :" + e);
											}
										}

									}
								}
							}
						}
					}
				}

			}
		}

		/// <summary>
		/// 根据人员ID返回用户组名称
		/// </summary>
		private IEnumerable<string> GetUserGroupTitleByMid(IEnumerable<int> midList)
		{
			// Deferred query that the caller materializes. It joins on the string form of the
			// group id and returns one title per matching active user, so titles can repeat.
			return (from q in _context.evnerix_project_user
					join p in _context.evnerix_project_usergroup on q.usergroupid equals p.id.ToString()
					where q.status == 1 && p.status == 1 && midList.Contains(q.mid)
					select p.title);
		}
		/// <summary>
		/// 报修中用到的这些标
		/// </summary>
		/// <param name="time"></param>
		/// <param name="configRepeatTime"></param>
		/// <returns></returns>
		private List<RepairTemp> GetRepairReportPlans(int time, int configRepeatTime, int _projectId)
		{
			// Only entries with level greater than 0 are returned. Repairs with no machine, or
			// with no report rows for the machine level, are skipped.
			var listtime = new List<RepairTemp>();
			var repairList = GetRepairMachineList(_projectId).ToList();
			if (repairList.Any())
			{
				foreach (var repair in repairList)
				{
					var machine = _context.evnerix_project_machine.
						FirstOrDefault(t => t.id == repair.machineid);
					// A machinelevel of 0 or less is treated as level 1, both for the config
					// lookup and for the stored machinelevel.
					var spaceTimeArr = machine != null ? 
						GetRepairSpaceTime(_projectId, machine.machinelevel>0? machine.machinelevel : 1) :
						new List<evnerix_project_repair_report>();
					if (spaceTimeArr.Any())
					{
						var repairTemp = new RepairTemp()
						{
							repairid = repair.id,
							machineid = repair.machineid,
							report_level = repair.report_level,
							status = repair.status,
							spacetime = 0,
							machinelevel = machine.machinelevel > 0 ? machine.machinelevel : 1
						};
						int difference;
						// Elapsed time is counted from when the current stage began: createtime,
						// taketime, signtime or completetime for status 1 to 4. Status 5 has no
						// case here, so it is never scheduled by this method.
						switch (repair.status)
						{
							case 1:
								difference = time - repair.createtime;
								repairTemp = GetCompareRepairTempList(repairTemp, difference, configRepeatTime, 1,
									spaceTimeArr);
								if (repairTemp.level > 0)
								{
									listtime.Add(repairTemp);
								}
								break;
							case 2:
								difference = time - repair.taketime;
								repairTemp = GetCompareRepairTempList(repairTemp, difference, configRepeatTime, 2,
									spaceTimeArr);
								if (repairTemp.level > 0)
								{
									listtime.Add(repairTemp);
								}
								break;
							case 3:
								difference = time - repair.signtime;
								repairTemp = GetCompareRepairTempList(repairTemp, difference, configRepeatTime, 3,
									spaceTimeArr);
								if (repairTemp.level > 0)
								{
									listtime.Add(repairTemp);
								}
								break;
							case 4:
								difference = time - repair.completetime;
								repairTemp = GetCompareRepairTempList(repairTemp, difference, configRepeatTime, 4,
									spaceTimeArr);
								if (repairTemp.level > 0)
								{
									listtime.Add(repairTemp);
								}
								break;
						}
					}
				}
			}

			return listtime;
		}

		/// <summary>
		/// 根据工程ID获取报修机具
		/// </summary>
		/// <param name="projectId"></param>
		/// <returns></returns>
		private IEnumerable<evnerix_project_repair> GetRepairMachineList(int projectId)
		{
			return _context.evnerix_project_repair.Where(q => q.projectid == projectId && q.status > 0 && q.status < 6&&q.work_type==1);
		}

		/// <summary>
		/// 与配置的上报级别时间进行对比
		/// </summary>
		/// <param name="temp">返回结果集</param>
		/// <param name="difference">差值</param>
		/// <param name="configRepeatTime">取得的系统配置间隔时间,一次还是2次报警时间</param>
		/// <param name="type">1报修,2接单,3标摇,4维修,5验收</param>
		/// <param name="spaceTimeArr">机具的报修时间长度配置</param>
		/// <returns></returns>
		private RepairTemp GetCompareRepairTempList(RepairTemp temp,
			int difference, int configRepeatTime, int type, List<evnerix_project_repair_report> spaceTimeArr)
		 {
			// Example with repeat 15, start_level 1/2/3 rows of 30/60/120 minutes and seconds
			// elapsed. Level 1 fires at 900 to 959. Level 2 fires at 1800 to 1859 and then at
			// 2700, 3600 and 4500. Level 3 fires at 5400 and every 900 seconds until 12600. Level
			// 4 fires from 12600 on and repeats every 900 seconds without end.
			temp.type = type;
			temp.push_status = 0;
			temp.level = 0;
			var level1 = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 1);
			if (level1 != null)
			{
				var spacetime = level1.space_time * 60;
				// The 60-second windows match the loop's sleep, so a threshold normally matches in
				// exactly one pass. A configRepeatTime of 0 makes the modulo throw, and the
				// exception is caught per project.
				if (difference % (configRepeatTime * 60) < 60 && difference < spacetime && difference >= configRepeatTime * 60)//报警
				{
					temp.level = 1;
					temp.push_status = 1;           //提醒接单
					temp.spacetime = level1.space_time;//间隔时间
					temp.difference = difference/60;
				}

			}
			// Despite their names, level4 holds the start_level 2 row and level3 holds the
			// start_level 3 row. Cumulative thresholds are start1, start1+start2 and
			// start1+start2+start3 minutes.
			var level4 = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 2);
			var level3 = spaceTimeArr.FirstOrDefault(t => t.type == type && t.start_level == 3);

			//只要这个值大了,就按照最大级别的设置
			if (level3 != null && level1 != null && level4 != null)
			{
				var space_time4 = level3.space_time * 60 + level4.space_time * 60 + level1.space_time * 60;
				var space_time3 = level4.space_time * 60 + level1.space_time * 60;
				var space_time2 = level1.space_time * 60;
				var space_time34 = difference - space_time4;
				var space_time33 = difference - space_time3;
				var space_time32 = difference - space_time2;
				if (space_time34 >= 0 && difference % space_time4 < 60 && space_time34 < 120)
				{
					temp.level = 4;
					temp.difference = difference/60;
					// The stored spacetime is the length of the last tier passed, not the
					// cumulative total. With the example rows: level 4 reports 120, level 3
					// reports 60 and level 2 reports 30.
					temp.spacetime = level3.space_time;
				}
				else if (space_time34 >= 0 && space_time34 % (configRepeatTime * 60) < 60 && space_time34 >= (configRepeatTime * 60))
				{
					temp.level = 4;
					temp.difference = difference/60;
					temp.spacetime = level3.space_time;
				}
				else if (space_time33 >= 0 && space_time34 < 0 && difference % space_time3 < 60 && space_time33 < 120)
				{
					temp.level = 3;
					temp.difference = difference/60;
					temp.spacetime = level4.space_time;
				}
				else if (space_time33 >= 0 && space_time34 < 0 && space_time33 % (configRepeatTime * 60) < 60 && space_time33 >= (configRepeatTime * 60))
				{
					temp.level = 3;
					temp.difference = difference/60;
					temp.spacetime = level4.space_time;
				}
				else if (space_time32 >= 0 && space_time33 < 0 && difference % space_time2 < 60 && space_time32 < 120)
				{
					temp.level = 2;
					temp.difference = difference/60;
					temp.spacetime = level1.space_time;
				}
				else if (space_time32 >= 0 && space_time33 < 0 && space_time32 % (configRepeatTime * 60) < 60 && space_time32 >= (configRepeatTime * 60))
				{
					temp.level = 2;
					temp.difference = difference/60;
					temp.spacetime = level1.space_time;
				}
			}
			return temp;
		}

		/// <summary>
		/// 查询app推送配置   短信推送是否开通
		/// </summary>
		/// <param name="projectId"></param>
		/// <returns></returns>
		private evnerix_app_project_config GetAppProjectConfig(int projectId)
		{
			// Only a row with status 1 counts. A null result turns off all pushes for the project
			// in RepairReportPlan.
			return _context.evnerix_app_project_config.FirstOrDefault(q => q.projectId == projectId && q.status == 1);
		}

		/// <summary>
		/// 读取重复报修消息时间
		/// </summary>
		/// <returns></returns>
		private int GetConfigRepeatTime()
		{
			var configs = _context.evnerix_system_config.FirstOrDefault(q => q.key == "message_repeat_time" && q.status == 1);
			// Falls back to the string "15" before the integer conversion.
			return (configs != null ? configs.value : "15").ToInt();
		}

		/// <summary>
		/// 获取这个机具上报级别
		/// </summary>
		/// <param name="projectId"></param>
		/// <param name="machinelevel"></param>
		/// <returns></returns>
		private List<evnerix_project_repair_report> GetRepairSpaceTime(int projectId, int machinelevel)
		{
			// Returns the project's active rows for exactly this machine level, covering all stage
			// types and start levels.
			return _context.evnerix_project_repair_report.Where(t => t.projectid == projectId && t.status == 1 && t.machinelevel == machinelevel).ToList();
		}

		private int GetProjectLanguage(int projectId)
		{
			var projectInfo = _context.evnerix_project.FirstOrDefault(t => t.id == projectId);
			// Returns 0 when the project row is not found.
			return projectInfo?.language ?? 0;
		}
		#endregion
		#region 微信推送
		/// <summary>
		/// Messages for tomid 0 are skipped, as are users without a WeChat openid. The title goes
		/// in "first", the converted time and the content are the two keywords, and the remark is
		/// empty.
		/// </summary>
		private void SendWeXinMessage(string title, string content, int time, int tomid, int projectid,string templeteId)
		{
			//班组的消息不用微信推送
			if (tomid == 0)
				return;
			var sj = UnixTimeHelper.ConvertIntDateTime(time);
			var openId = GetUserOpenId(tomid, projectid);
			if (string.IsNullOrEmpty(openId))
				return;
			var data = new MessageBean();
			var first = new ContBean
			{
				value = title,
				color = "#173177"
			};
			data.firstPrm = first;

			var keyword = new List<ContBean>();
			first = new ContBean
			{
				value = sj,
				color = "#173177"
			};
			keyword.Add(first);
			first = new ContBean
			{
				value = content,
				color = "#173177"
			};
			keyword.Add(first);
			data.keywordsPrm = keyword;
			first = new ContBean
			{
				value = "",
				color = "#173177"
			};
			data.remarkPrm = first;
			WeChatPushHelper.sendMsg(openId,templeteId, data);
		}
		#endregion
		/// <summary>
		/// Uses the configured interval in minutes, or 5 when the row is missing or its value is
		/// not positive. Returns false for users with no active app record or no refresh time.
		/// refresh_time is compared against local DateTime.Now.
		/// </summary>
		private bool IsOnlie(int mid, int projectId, string key)
		{
			var interval = 5;
			var timeInterval = _context.evnerix_system_config.FirstOrDefault(q => q.key == key && q.status == 1);
			if (timeInterval != null)
			{
				var tmpVal = timeInterval.value.ToInt();
				if (tmpVal > 0)
					interval = tmpVal;
			}
			var appUser = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);
			if (appUser == null)
			{
				return false;
			}
			else
			{
				if (appUser.refresh_time != null)
				{
					var now = DateTime.Now;
					if (now.Subtract(appUser.refresh_time.Value).TotalMinutes <= interval)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Reads the active app-user record for the project. Returns an empty string when there is
		/// none.
		/// </summary>
		private string GetUserAppKey(int mid, int projectId)
		{
			var appUser = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);
			if (appUser != null)
			{
				return appUser.appkey;
			}
			else
				return string.Empty;
		}
		/// <summary>
		/// Unlike the app-key and openid lookups, this reads the project user table. Returns an
		/// empty string when no active user exists.
		/// </summary>
		private string GetUserMobile(int mid, int projectId)
		{
			var user = _context.evnerix_project_user.FirstOrDefault(q => q.projectid == projectId && q.mid == mid && q.status == 1);
			if (user != null)
			{
				return user.mobile;
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// Same active app-user record as GetUserAppKey. An empty result makes SendWeXinMessage
		/// return without sending.
		/// </summary>
		private string GetUserOpenId(int mid, int projectId)
		{
			var user = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);
			if (user != null)
			{
				return user.openid;
			}
			return string.Empty;
		}

        /// <summary>
        /// RepairReportPlan reads key 1 as the report-level list and key 2 as the participant list.
        /// </summary>
        private Dictionary<int, List<int>> GetReportPushAndSectionMidList(evnerix_project_repair repairInfo, int machineId, int time, int _projectId,int machinelevel)
        {
            var dic=new Dictionary<int, List<int>>();
			var midList1 = GetReportLevelMidList(repairInfo, time, _projectId, machinelevel).Where(t => t > 0).Distinct().ToList();		//上报级别的人员
			var midList2 = GetWorkgroupUsermidList(repairInfo, machineId, time, _projectId).Where(t => t > 0).Distinct().ToList();			//全角色人员
            dic.Add(1, midList1);
            dic.Add(2, midList2);
            return dic;
		}

		/// <summary>  
		/// 根据时间点报机具区域出勤人员（调度/驾驶员/管理及施工的工班班长）
		/// </summary>
		/// <param name="repairInfo"></param>
		/// <param name="machineid"></param>
		/// <param name="time"></param>
		/// <param name="projectId"></param>
		/// <returns></returns>
		private List<int> GetWorkgroupUsermidList(evnerix_project_repair repairInfo, int machineid, int time, int projectId)
		{
			var userMids = new List<int>();
			// The five role mids come straight from the repair and can include 0 for roles not yet
			// filled. The caller removes these zeros.
			var midList = new List<int> { repairInfo.mid, repairInfo.takemid, repairInfo.signmid, repairInfo.completemid, repairInfo.checkmid };
			var userList = _context.evnerix_project_repair_add_user.Where(t => t.repairid == repairInfo.id && t.status == 1).ToList();
			if (userList.Any())
			{
				midList.AddRange(userList.Select(t => t.mid).ToList());
			}
			var date = DateTime.Parse(UnixTimeHelper.ConvertIntDate(time));
			var machineRelation = _context.evnerix_project_working_relation_machine.FirstOrDefault(f => f.machine == machineid && f.projectid == projectId);
			// With no workgroup relation for the machine, only the repair's own participants are
			// returned.
			if (machineRelation == null)
				return midList;
			 userMids = machineRelation.employsSplit;
			var prevDate = date.AddDays(-1);
			// Yesterday's calendar entries are loaded too, so that night shifts which started
			// yesterday can still cover the current time.
			var dates = _context.evnerix_project_working_calendar.Where(q => userMids.Contains(q.user_mid) && q.status == 1 && q.working_group == machineRelation.workgroup_id && (q.date == date || q.date == prevDate)).ToList();
			if (dates.Any())
			{
				var shiftids = dates.Select(m => m.shift_id).Distinct().ToList();
				// Left as a query, so each FirstOrDefault in the loop below runs against the
				// database again.
				var shiftConfigs = _context.evnerix_project_shift.Where(q => shiftids.Contains(q.id) && q.status == 1);
				// Midnight of the day as a Unix time. Shift start_time and end_time are added to
				// it as second offsets.
				var timestampDate = UnixTimeHelper.GetUnixByDate(date.ToShortDateString(), 0);
				foreach (var calendar in dates)
				{
					var config = shiftConfigs.FirstOrDefault(q => q.id == calendar.shift_id);
					if (config == null)
					{
						continue;
					}

					// A previous-day calendar entry counts only for a shift that crosses midnight
					// into today.
					if (calendar.date != date)
					{
						// Example: a shift from 22:00 to 06:00 has start 79200 and end 21600.
						// Yesterday's entry covers yesterday 22:00 through today 06:00.
						if (config.end_time <= config.start_time && timestampDate - 86400 + config.start_time <= time && timestampDate + config.end_time >= time)
						{
							midList.Add(calendar.user_mid);
						}
						continue;
					}

					// A shift with both times at 0 counts as on duty all day.
					if (config.start_time == 0 && config.end_time == 0)
					{
						midList.Add(calendar.user_mid);
						continue;
					}

					if (timestampDate + config.start_time <= time && timestampDate + config.end_time >= time)
					{
						midList.Add(calendar.user_mid);
						continue;
					}

					// Today's overnight shift covers today's start through tomorrow's end. For the
					// 22:00 to 06:00 shift, that is today 22:00 through tomorrow 06:00.
					if (config.end_time <= config.start_time)
					{
						if (timestampDate + config.start_time <= time && timestampDate + 86400 + config.end_time >= time)
						{
							midList.Add(calendar.user_mid);
						}
					}
				}

			}
            // The list can hold duplicates and zeros; GetReportPushAndSectionMidList filters both.
            return midList.ToList();
		}

		/// <summary>
		/// 获取上报级别MID
		/// </summary>
		/// <param name="repairInfo"></param>
		/// <param name="time"></param>
		/// <param name="projectId"></param>
		/// <param name="machinelevel"></param>
		/// <returns></returns>
		private List<int> GetReportLevelMidList(evnerix_project_repair repairInfo, int time, int _projectId, int machinelevel)
		{
			List<int> userMids = new List<int>();
			// In RepairReportPlan, report_level has just been set to the tier found, so that level
			// is used directly. Otherwise the level is worked out from elapsed times.
			if (repairInfo.report_level > 0)
			{
				userMids =ListLevelUser(_projectId, repairInfo.report_level, machinelevel).ToList();
				return userMids;
			}
			var spaceTimeArr = _context.evnerix_project_repair_report.Where(t => t.projectid == _projectId && t.status == 1 && t.machinelevel == machinelevel).ToList();
			// Returns at least 1 whenever report rows exist. It returns 0 only when there are none
			// or when the status is outside 1 to 5.
			var level = GetRepairReportLevel(repairInfo, time, spaceTimeArr);
			if (level > 0)
			{
				userMids =ListLevelUser(_projectId, level, machinelevel).ToList();
			}
			return userMids;
		}

		/// <summary>
		/// 获取工程机械级别上报的角色 
		/// </summary>
		/// <param name="projectId"></param>
		/// <param name="level"></param>
		/// <returns></returns>
		private IEnumerable<int> ListLevelUser(int projectId, int level, int machinelevel)
		{
			// Collects the mids of all users whose user group is configured for this project,
			// level and machine level. Duplicates are removed by the caller.
			var userInfoList = (from l in _context.evnerix_project_repair_report_level
								join u in _context.evnerix_project_user on l.usergroup_id.ToString() equals u.usergroupid
								where l.project_id == projectId && l.level == level && l.status == 1 && l.usergroup_id > 0&&l.machinelevel==machinelevel
								select u).ToList();
			var userMids = new List<int>();
			if (userInfoList.Any())
			{
				userMids = userInfoList.ToList().Select(t => t.mid).ToList();
			}
			return userMids;
		}
		/// <summary>
		/// Uses only type 1 rows and measures from createtime. The elapsed time is the largest of
		/// now minus createtime and each later stage time minus createtime, up to the current
		/// status.
		/// </summary>
		private int GetRepairReportLevel(evnerix_project_repair repair, int time, List<evnerix_project_repair_report> spaceTimeArr)
		{
			int level = 0;
			if (repair != null)
			{
				if (spaceTimeArr.Any())
				{
					var level3 = spaceTimeArr.FirstOrDefault(t => t.type == 1 && t.start_level == 3);
					var level4 = spaceTimeArr.FirstOrDefault(t => t.type == 1 && t.start_level == 2);
					var level2 = spaceTimeArr.FirstOrDefault(t => t.type == 1 && t.start_level == 1);
					switch (repair.status)
					{
						#region 报修
						case 1:
							{
								// Example: a repair created 6000 seconds ago, in status 1.
								var difference = time - repair.createtime;
								level = GetCompareTempLevel(difference, level3, level4, level2);
								break;
							}
						case 2:
							{
								var differenceCreate = time - repair.createtime;
								var differenceTake = repair.taketime - repair.createtime;
								var difference = Math.Max(differenceCreate, differenceTake);
								level = GetCompareTempLevel(difference, level3, level4, level2);
								break;
							}
						#endregion

						#region 标摇
						case 3:
							{
								var differenceCreate = time - repair.createtime;
								var differenceTake = repair.taketime - repair.createtime;
								var differenceSign = repair.signtime - repair.createtime;
								var difference = Math.Max(differenceCreate, differenceTake);
								difference = Math.Max(differenceSign, difference);
								level = GetCompareTempLevel(difference, level3, level4, level2);
								break;
							}
						#endregion
						//维修
						case 4:
							{
								var differenceCreate = time - repair.createtime;
								var differenceTake = repair.taketime - repair.createtime;
								var differenceSign = repair.signtime - repair.createtime;
								var differenceComplete = repair.completetime - repair.createtime;
								var difference = Math.Max(differenceCreate, differenceTake);
								difference = Math.Max(differenceSign, difference);
								difference = Math.Max(differenceComplete, difference);
								level = GetCompareTempLevel(difference, level3, level4, level2);
								break;
							}
						//验收
						case 5:
							{
								var differenceCreate = time - repair.createtime;
								var differenceTake = repair.taketime - repair.createtime;
								var differenceSign = repair.signtime - repair.createtime;
								var differenceComplete = repair.completetime - repair.createtime;
								var differenceCheck = repair.checktime - repair.createtime;
								var difference = Math.Max(differenceCreate, differenceTake);
								difference = Math.Max(differenceSign, difference);
								difference = Math.Max(differenceComplete, difference);
								difference = Math.Max(differenceCheck, difference);
								level = GetCompareTempLevel(difference, level3, level4, level2);
								break;
							}
					}
				}
			}
			return level;
		}

		/// <summary>
		/// 公用方法判断时间1,2,3,4级别那个大
		/// </summary>
		/// <param name="difference"></param>
		/// <param name="spaceTime4"></param>
		/// <param name="spaceTime3"></param>
		/// <param name="spaceTime2"></param>
		/// <returns></returns>
		private int GetCompareTempLevel(int difference, evnerix_project_repair_report spaceTime4, evnerix_project_repair_report spaceTime3, evnerix_project_repair_report spaceTime2)
		{
			int level;
			// The parameters hold start_level 3, 2 and 1 rows, in that order. space_time is in
			// minutes, the difference in seconds. With no match or no rows the result is 1.
			if (spaceTime4 != null && difference > spaceTime4.space_time * 60)
			{
				// Tiers are checked from the highest down, and each tier's own minutes are the
				// threshold, not a cumulative total. With rows of 30/60/120 minutes, 6000 seconds
				// fails 7200 but passes 3600, giving level 3.
				level = 4;
			}
			else if (spaceTime3 != null && difference > spaceTime3.space_time * 60)
			{
				level = 3;
			}
			else if (spaceTime2 != null && difference > spaceTime2.space_time * 60)
			{
				level = 2;
			}
			else
			{
				level = 1;
			}
			return level;
		}
		/// <summary>
		/// 根据机具ID获取机具归属
		/// </summary>
		/// <param name="machineId"></param>
		/// <returns></returns>
		private  evnerix_project_machine_attribution GetLevelMachineByMachineId(int machineId)
		{
			// Returns the machine's active attribution row with attribution 1, or null when none
			// exists.
			return _context.evnerix_project_machine_attribution.FirstOrDefault(t => t.machine == machineId && t.attribution == 1 && t.status == 1);

		}
		/// <summary>
		/// 获取工点信息
		/// </summary>
		/// <param name="parentId"></param>
		/// <param name="projectid"></param>
		/// <returns></returns>
		private IEnumerable<evnerix_project_level_section> GetSonLevelSections(int parentId, int projectid)
		{
			// Returns the children of parentId, followed by each child's descendants gathered
			// recursively. The query runs twice because of the two ToList calls. A cycle in the
			// parentid links would recurse without end.
			var levelSectionList = _context.evnerix_project_level_section.Where(c => c.parentid == parentId && c.projectid == projectid && c.status == 1);
			return levelSectionList.ToList().
				Concat(levelSectionList.ToList().SelectMany(t => GetSonLevelSections(t.id, projectid)));
		}
		/// <summary>
		/// 根据machineid获取父节点位置 
		/// </summary>
		/// <param name="machineId"></param>
		/// <param name="_projectId"></param>
		/// <param name="levelSections"></param>
		/// <returns></returns>
		public string GetPositionByMachineId(int machineId, int _projectId, IEnumerable<evnerix_project_level_section> levelSections)
		{
			var titleList = new List<string>();
			// Returns "StationTitle-MachineTitle", for example "St1-Pump". The result is empty
			// without an active attribution or an active station, and just the station title if
			// the machine row is missing.
			var attibution = _context.evnerix_project_machine_attribution.FirstOrDefault(q => q.machine == machineId && q.projectid == _projectId && q.status == 1);
			if (attibution == null)
			{
				return string.Empty;
			}
			var levelSection = _context.evnerix_project_level_section.FirstOrDefault(q => q.id == attibution.station && q.projectid == _projectId && q.status == 1);
			if (levelSection != null)
			{
				titleList.Add(levelSection.title);
				var machine = _context.evnerix_project_machine.FirstOrDefault(q => q.id == machineId);
				if (machine != null)
				{
					titleList.Add(machine.title);
				}
			}
			return string.Join("-", titleList);
		}
		public IEnumerable<evnerix_project_level_section> GetParentLevelSections(int id, int projectid, IEnumerable<evnerix_project_level_section> levelSections)
		{
			// Works on the in-memory list. It returns the section with this id and then its
			// ancestors, nearest first, and stops when no active section matches, for example at
			// parent id 0.
			var levelSectionList = levelSections.Where(c => c.id == id && c.status == 1);
			return levelSectionList.ToList().
				Concat(levelSectionList.ToList().SelectMany(t => GetParentLevelSections(t.parentid, projectid, levelSections)));
		}


		#region 重新声明接口版本
		/// <summary>
		/// Disposes the static context that every method uses. Between passes the current context
		/// is the disposed one, so the public lookups work only while Execute has a fresh context
		/// in place.
		/// </summary>
		public void Dispose()
		{
			_context?.Dispose();
		}
		#endregion
	}
}
