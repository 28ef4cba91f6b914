/*
 * Finds spare parts that need reordering in each configured project and e-mails the user
 * responsible for each part's type. Execute reads project configs from the Redis cache, runs
 * GetNoticeData per project id and then disposes the database context. GetNoticeData compares each
 * enabled part's available quantity with its type-2 records over one procurement cycle and calls
 * SendAlarmMail on a match. The context is a static field shared by all instances and recreated
 * each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Response;

namespace Evnerix.Schedule.TpmModule
{
    public class SparepartTask:IDisposable
    {

        #region 单例模式

        /// <summary>
        /// Static initializers run in textual order, so _helper is still null here and a new
        /// instance is created; that constructor also overwrites the shared static context.
        /// </summary>
        public static SparepartTask Instance = _helper ?? (_helper = new SparepartTask());

        private static SparepartTask _helper;
        private static ApiTpmDbContext _context;

        public SparepartTask()
        {
            _context = new ApiTpmDbContext();
        }

        #endregion

        /// <summary>
        /// 备件采购通知任务
        /// </summary>
        public void StartTask()
        {
            try
            {
                // Exceptions from a run are logged, not rethrown.
                Execute();
            }
            catch (Exception ex)
            {
                Logger.WriteLineError($"{"SparepartTask failed, error:"}{ex}");
            }
        }

        private void Process()
        {
            while (true)
            {
                Thread.Sleep(60000);

                var time = DateTime.Now;
                
                if (time.Hour == 3 && time.Minute == 0)
                {
                    //执行 
                    Execute();
                }
            }
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        private void Execute()
        {
            var dbNames = RedisCache.Instance.GetDbNameConfigs();

            if (dbNames.Any())
            {
                _context = new ApiTpmDbContext();

                foreach (var t in dbNames)
                {
                    // Entries without a Redis database name are logged and skipped, though the
                    // queries below use only the project id.
                    if (string.IsNullOrWhiteSpace(t.RedisDbName))
                    {
                        Logger.WriteLineError(
                            $"SparepartTask DbNameConfig setting error, can not find redisdbname by cid:{t.Cid}, pid:{t.Pid}.");
                        continue;
                    }

                    GetNoticeData(t.Pid);
                }

                // Disposes the shared context after all projects; when no configs exist it is left
                // open.
                Dispose();
            }
        }

        /// <summary>
        /// 处理
        /// </summary>
        private void GetNoticeData(int pid)
        {
            // Cycle in days of the project's first active procurement process; 0 when none exists,
            // which makes the time window below empty.
            var sku = _context.evnerix_project_procurement_process.FirstOrDefault(f => f.status==1&&f.projectid==pid)?.cycle ?? 0;

            var sparepartQuery = _context.evnerix_project_sparepart.Where(f =>
                    f.projectid.Equals(pid) && f.status == (int) StatusEnum.Enable);
            // Left join on the part type, which supplies the type title and the responsible user
            // id mid used for mail.
            var sparepartList = (from q in sparepartQuery
                from type1 in _context.evnerix_project_sparepart_type.Where(ty1 => q.typeid == ty1.id).DefaultIfEmpty()
                select new ResponseSparepartInfo
                {
                    brand = q.brand,
                    code = q.code,
                    max_sku = q.max_sku,
                    mini_sku = q.mini_sku,
                    sku=q.sku,
                    sku_limit = q.sku_limit,
                    title = q.title,
                    type_id = q.typeid,
                    type = type1.title,
                    mid = type1.userId,
                    id = q.id,
                    last_order_time = q.order_time,
                    count = q.sku_limit
                }).ToList();

            foreach(var item in sparepartList)
            {
                // Available quantity is stock minus minimum, plus the counts of active order lines
                // for this code (in transit); for example, stock 10, minimum 4 and 3 in transit
                // gives 9.
                var count = item.sku - item.mini_sku;

                //在途
                var t = _context.evnerix_project_sparepart_order_detail.Where(f => f.projectid.Equals(pid) && f.status == 1 && f.sparepart_code.Equals(item.code));
                if (t.Any())
                {
                    count += t.Sum(s => s.count);
                }
                // Window starts at the last order time, or now if the part was never ordered, and
                // spans cycle days in seconds; 7 days adds 604800.
                var now = item.last_order_time == 0 ? UnixTimeHelper.GetNow() : item.last_order_time;
                var end = now + 24 * 3600 * sku;

                //当前订单数量
                var sparepartcount = GetSparepartCount(item.id, (int)now, (int)end, 2, pid);
                // Alerts when type-2 records in the window sum to at least the available quantity,
                // e.g. 9 against 9.
                if (count <= sparepartcount) 
                {
                    var msg = item.title + ":" + item.code;
                    SendAlarmMail(item.mid, msg, "系统采购通知",pid);
                }
            }
        }


        /// <summary>
        /// 发送通知邮件
        /// </summary>
        /// <param name="mid">负责人ID</param>
        private void SendAlarmMail(int mid, string sparepart,string head,int pid)
        {
            // Mail needs an active email config for the project and an active user with a work
            // email; otherwise it logs and sends nothing.
            EvnerixProjectEmailConfig mailconfig = _context.evnerix_project_email_config.FirstOrDefault(f => f.project == pid && f.status == 1);
            if (mailconfig == null)
            {
                Logger.WriteLineInfo("你没有维护邮箱！");
                return;
            }
            evnerix_project_user dy = _context.evnerix_project_user.FirstOrDefault(f => f.mid.Equals(mid) && f.status == 1);
            if (dy == null || string.IsNullOrEmpty(dy.work_email))
            {
                Logger.WriteLineInfo($"{mid}该用户没有邮箱！");
                return;
            }
            var alarmMsg= $"尊敬的{dy.name}您好，\r\n您所负责的备件:{sparepart}\r\n库存已超过预警值，请及时进行在系统进行采购";

            if (string.IsNullOrEmpty(dy.work_email)) return;
            MailHelper.SendMail(mailconfig.server, true, mailconfig.send, mailconfig.code, "Tpm Notice", mailconfig.send, dy.work_email, head, alarmMsg, new List<string>());

        }

        /// <summary>
        /// 获取某个物料的数量
        /// </summary>
        private int GetSparepartCount(int sparepartId, int startTime, int endTime, int type,int pid)
        {
            // Sums quantities of active records of the given type for the part and project with
            // create_time in [startTime, endTime).
            return _context.evnerix_project_sparepart_record
                .Where(q => q.sparepartid == sparepartId && q.type == type && q.create_time >= startTime &&
                            q.create_time < endTime && q.projectid == pid &&q.status==1)
                .Sum(q => q.number);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
