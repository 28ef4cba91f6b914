using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Response
{
    /// <summary>
    /// Check record; the time fields are integers, while datetime carries the formatted text.
    /// </summary>
    public class ResponseMachineCheck
    {
        /// <summary>
        /// //  点检记录编号
        /// </summary>
        public string check_code { get; set; }
        /// <summary>
        /// //工作纲要 ID
        /// </summary>
        public int projectid { get; set; }
        /// <summary>
        /// //区域 ID
        /// </summary>
        public int sectionid { get; set; }

        /// <summary>
        /// // 设备 ID
        /// </summary>
        public int machineid { get; set; }
        /// <summary>
        /// // 检查人 mid
        /// </summary>
        public int duty_mid { get; set; }
        /// <summary>
        /// //创建时间
        /// </summary>
        public int create_time { get; set; }

        /// <summary>
        /// // 结束时间
        /// </summary>
        public int end_time { get; set; }

        /// <summary>
        ///  // 点检时间
        /// </summary>
        public int check_time { get; set; }
        /// <summary>
        /// // 上次点检结论
        /// </summary>
        public int last_machine_status { get; set; }

        /// <summary>
        /// //本次点检结论
        /// </summary>
        public int this_machine_status { get; set; }

        /// <summary>
        ///  // 记录创建人 mid
        /// </summary>
        public int create_mid { get; set; }
        /// <summary>
        /// // 设备描述
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string pic { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public int update_mid { get; set; }

        /// <summary>
        /// 格式时间
        /// </summary>
        public string datetime { get; set; }

        /// <summary>
        /// 人员名字
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 点检设备名称
        /// </summary>
        public string machinename { get; set; }
    }
    /// <summary>
    /// Calendar row for one machine; data is created empty so a machine with no plans returns [].
    /// </summary>
    public class ResponsePlanCalendar
    {
        public ResponsePlanCalendar()
        {
            if (data == null)
            {
                data = new List<ResponseStatusList>();
            }
        }
        /// <summary>
        /// Location text for the machine.
        /// </summary>
        public string location { get; set; }

        public int machineid { get; set; }

        public List<ResponseStatusList> data { get; set; }
    }

    /// <summary>
    /// Count of plans in one status on a given date.
    /// </summary>
    public class ResponseStatusList
    {
        public int status { get; set; }


        /// <summary>
        /// Number of plans in this status on date.
        /// </summary>
        public int num { get; set; }

        public DateTime date { get; set; }
    }


    /// <summary>
    /// data is a public field, not a property; whether it is serialised depends on the serializer's
    /// settings for fields.
    /// </summary>
    public class ResponsePlanMachineItem
    {
        public ResponsePlanMachineItem()
        {
            if (data == null)
            {
                data = new List<ResponsePlanMachineItemEx>();
            }
        }

        /// <summary>
        /// Plan id.
        /// </summary>
        public int id { get; set; }
        public int status { get; set; }
        /// <summary>
        /// Start time as a preformatted string.
        /// </summary>
        public string startTime { get; set; }
        public List<ResponsePlanMachineItemEx> data;
    }

    /// <summary>
    /// One checklist item and its time cost.
    /// </summary>
    public class ResponsePlanMachineItemEx
    {
        /// <summary>
        ///  内容
        /// </summary>
        public string item { get; set; }

        /// <summary>
        /// 耗时
        /// </summary>
        public int costTime { get; set; }
    }

    /// <summary>
    /// A change to one check item: its old and new value, the editor and the edit time.
    /// </summary>
    public class ResponsePlanMachineChanged
    {
        /// <summary>
        /// 机台名称
        /// </summary>
        public string machine { get; set; }

        /// <summary>
        /// 点检项目
        /// </summary>
        public string item { get; set; }

        /// <summary>
        /// 原值
        /// </summary>
        public int original { get; set; }


        /// <summary>
        /// 现值
        /// </summary>
        public int now { get; set; }

        /// <summary>
        /// 编辑人mid
        /// </summary>
        public int editor { get; set; }

        /// <summary>
        /// 编辑人名称
        /// </summary>
        public string user { get; set; }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public int edit_time { get; set; }
    }

    /// <summary>
    /// Ids and create fields default to 0 and text fields to empty, so a new result has set values
    /// before it is filled.
    /// </summary>
    public class ResponsePlanResult
    {
        /// <summary>
        /// 点检结果主键id
        /// </summary>
        public int id { get; set; }
        
        /// <summary>
        /// Plan and plan-time ids; 0 means not set.
        /// </summary>
        public int planid { get; set; } = 0;
        public int plan_time_id { get; set; } = 0;

        /// <summary>
        /// Member who actually carried out the check.
        /// </summary>
        public int actual_mid { get; set; }

        /// <summary>
        /// Check time as a string.
        /// </summary>
        public string time { get; set; }

        /// <summary>
        /// Check item id; 0 means not set.
        /// </summary>
        public int itemid { get; set; } = 0;

        /// <summary>
        /// Name of the check item.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 点检值
        /// </summary>
        public string value { get; set; } = string.Empty;

        /// <summary>
        /// 数值类型
        /// </summary>
        public int value_type { get; set; }

        /// <summary>
        /// 上限
        /// </summary>
        public string up { get; set; }

        /// <summary>
        /// Lower limit, the partner of up; both are strings like value.
        /// </summary>
        public string lower { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public int create_time { get; set; } = 0;

        /// <summary>
        /// 创建人
        /// </summary>
        public int create_mid { get; set; } = 0;

        /// <summary>
        /// 机台id
        /// </summary>
        public int machineid { get; set; }

        /// <summary>
        /// 拍照路径
        /// </summary>
        public string imgurl { get; set; } = string.Empty;

        /// <summary>
        /// 备件使用记录
        /// </summary>
        public string sparepartout { get; set; } = string.Empty;


        /// <summary>
        /// 模式 1 新增后，2 更新后
        /// </summary>
        public int mode { get; set; }

        /// <summary>
        /// 点检记录编号
        /// </summary>
        public string record_code { get; set; }

        /// <summary>
        /// Maintenance remark for this result.
        /// </summary>
        public string keep_remark { get; set; }

        /// <summary>
        /// 点检结果//  1 正常 2 中间 3 异常
        /// </summary>
        public int hit_type { get; set; }

        /// <summary>
        /// 维护时长
        /// </summary>
        public double maintain_time { get; set; }


        /// <summary>
        /// Standard time for the item.
        /// </summary>
        public int standard_time { get; set; }
    } 


    /// <summary>
    /// Start and end times are integers, like the other integer times here; note EndTime comes
    /// before StartTime.
    /// </summary>
    public class ResponsePlanTime
    {

        public int EndTime { get; set; }

        public int StartTime { get; set; }

        /// <summary>
        /// Uid and Mid are separate ids, filled as they stand.
        /// </summary>
        public int Uid { get; set; }
        public int Mid { get; set; }
    }
}
