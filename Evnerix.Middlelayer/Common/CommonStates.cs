/*
 * Collects the enums and small types shared across modules: machine run states, push results,
 * status-column values, repair states and import codes, most members carrying a Description text,
 * plus a key-value pair, a static holder of nested enums and a MessageType enum in a nested
 * namespace.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 设备运行状态。Shutdown至Fault依次为0至4(与切片数据中的状态值一致)，In_the_cutting即Running。
    /// </summary>
    public enum MachineRunningStatus
    {
        [Description("关机")]
        Shutdown = 0,
        [Description("运行")]
        Running = 1,
        /// <summary>
        /// Shares value 1 with Running, so the two compare equal, and turning 1 back into a name
        /// may return either one.
        /// </summary>
        [Description("切削")]
        In_the_cutting = Running,
        [Description("调试")]
        Debugging = 2,
        [Description("空闲")]
        Free = 3,
        [Description("故障")]
        Fault = 4,
        /// <summary>
        /// States 5 to 8 extend past the 0 to 4 range that the summary ties to the slice data.
        /// </summary>
        [Description("换线调试")]
        ChangeDebugging = 5,
        [Description("磨削")]
        Grinding = 6,
        [Description("维修")]
        Repair = 7,
        [Description("未磨削")]
        UnGrinding = 8
    }

    /// <summary>
    /// 消息推送结果
    /// </summary>
    public enum PushMessageResult
    {
        [Description("用户从未接收过App通知")]
        UserNeverReceivedAppNotify = 0,
        [Description("在线推送成功")]
        OnLineSuccess = 1,
        [Description("在线推送失败")]
        OnLineFail = 2,
        [Description("短信发送失败")]
        SMSFail = 3,
        [Description("获取手机号失败")]
        GetMobileFail = 4
    }

    /// <summary>
    /// 数据状态(status列)
    /// </summary>
    public enum DataState
    {
        /// <summary>
        /// Both DataState.Available and RowState.Normal are 1, as is BaseStatus.正常.
        /// </summary>
        Available = 1
    }

    /// <summary>
    /// 行状态(status列)
    /// </summary>
    public enum RowState
    {
        Normal = 1
    }

    /// <summary>
    /// 设备分类(category列)
    /// </summary>
    public enum MachineClassification
    {
        [Description("检测设备")]
        INSPECTION = 3
    }

    /// <summary>
    /// 导入提示码
    /// </summary>
    public enum CommonResourceKey
    {
        [Description("文件中没有相同的层级")]
        LevelSection_EileHasNoEqualLevel = 9300000,
        [Description("层级分站重复")]
        LevelSection_RepeatLevelSection = 9300001
    }

    /// <summary>
    /// 维修状态(repair_status/status列)
    /// </summary>
    public enum RepairStatus
    {
        [Description("待维修")]
        WaitMatain = 1,
        [Description("维修成功")]
        Success = 2,
        [Description("已复线")]
        Recoveryed = 3
    }

    /// <summary>
    /// 基础数据状态，与int列比较，故为int常量
    /// </summary>
    public static class BaseStatus
    {
        public const int 正常 = 1;
    }

    /// <summary>
    /// 键值对
    /// </summary>
    public class ResponseKeyValue
    {
        public ResponseKeyValue(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string key { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// 公共枚举(013以using static引用)
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// No member has value 0, so an unset Sex field, which defaults to 0, matches neither Male
        /// nor Female.
        /// </summary>
        public enum Sex
        {
            [Description("男")]
            Male = 1,
            [Description("女")]
            Female = 2
        }

        public enum Status
        {
            [Description("正常")]
            Normal = 1
        }
    }

    namespace GlobalEnums
    {
        /// <summary>
        /// App消息类型
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// Because the namespace is nested, MessageType's full name is
            /// Evnerix.Middlelayer.Common.GlobalEnums.MessageType.
            /// </summary>
            [Description("报警")]
            Alarm = 1
        }
    }
}
