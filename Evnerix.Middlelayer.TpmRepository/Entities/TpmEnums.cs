/*
 * Named values for TPM int columns, each member carrying a Chinese display text through the
 * System.ComponentModel Description attribute. GlobalEnums and StateEnums are static classes used
 * only as containers, so a member is written with its container, for example
 * GlobalEnums.AndonProcessType.Handle, which is 2. Most enums define one or two members. Entity
 * columns are plain ints, so comparing them with these values needs a cast.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.TpmRepository.Entities
{
    /// <summary>
    /// TPM 全局类型枚举
    /// </summary>
    public static class GlobalEnums
    {
        /// <summary>
        /// 安灯升级层级：到达 TpmProject 即升到顶，不再推送
        /// </summary>
        public enum AndonWorkflowLevel
        {
            /// <summary>
            /// TpmProject is the only member and has the value 5, not 1.
            /// </summary>
            [Description("TPM项目")]
            TpmProject = 5
        }

        /// <summary>
        /// 安灯流程类型(推送周期 evnerix_project_plan_report.type)
        /// </summary>
        public enum AndonProcessType
        {
            /// <summary>
            /// Values run from 1 to 3 with no 0 member, so default(AndonProcessType) is not a named
            /// value.
            /// </summary>
            [Description("触发")]
            Create = 1,
            [Description("处理")]
            Handle = 2,
            [Description("解决")]
            Solve = 3
        }

        /// <summary>
        /// 推送方式(evnerix_project_plan_report.mode)
        /// </summary>
        public enum PushWayMode
        {
            /// <summary>
            /// Sms is 2 and there is no member 1, so a mode of 1 has no name in this enum.
            /// </summary>
            [Description("短信")]
            Sms = 2
        }

        /// <summary>
        /// 安灯消息发送方式
        /// </summary>
        public enum AndonMessageSendType
        {
            [Description("自动推送")]
            AutoPushMessage = 1
        }

        /// <summary>
        /// 用户类型(evnerix_user.type)，与 AdminUserType.超级管理员 一致
        /// </summary>
        public enum UserType
        {
            [Description("管理员")]
            Admin = 1
        }

        /// <summary>
        /// 自动触发方式
        /// </summary>
        public enum AutoTriggerType
        {
            [Description("信号")]
            Signal = 1
        }

        /// <summary>
        /// 异常数据记录类型(异常类型层级)
        /// </summary>
        public enum AbnormalDataRecordType
        {
            [Description("一级")]
            One = 1
        }

        /// <summary>
        /// App消息类型
        /// </summary>
        public enum MessageType
        {
            [Description("报警")]
            Alarm = 1
        }
    }

    /// <summary>
    /// TPM 状态枚举(各表 status 列)
    /// </summary>
    public static class StateEnums
    {
        public enum AbnormalDataRecordState { [Description("已处理")] Handle = 1 }
        public enum AndonAutoBottomType { [Description("自动")] Auto = 1 }
        public enum AndonExpectionState { [Description("上架")] Shelf = 1 }
        /// <summary>
        /// Void = 0 and Show = 1 line up with the status values of TpmEntityBase, whose constructor
        /// sets 1.
        /// </summary>
        public enum AndonProcessState { [Description("作废")] Void = 0, [Description("显示")] Show = 1 }
        public enum MachineState { [Description("作废")] Void = 0, [Description("上架")] Shelf = 1 }
        /// <summary>
        /// Default is 0, so default(ProjectConfigState) is Default.
        /// </summary>
        public enum ProjectConfigState { [Description("默认")] Default = 0, [Description("正常")] Normal = 1 }
        public enum ProjectLevelSectionState { [Description("显示")] Show = 1 }
        public enum ProjectUserState { [Description("通过")] Pass = 1 }
        public enum UserState { [Description("正常")] Normal = 1 }
    }

    /// <summary>
    /// 数据状态
    /// </summary>
    public enum Status { [Description("正常")] Normal = 1 }

    /// <summary>
    /// 启用状态
    /// </summary>
    public enum StatusEnum { [Description("启用")] Enable = 1 }

    /// <summary>
    /// 备件申请的审批状态(approval_status)
    /// </summary>
    public enum SubmitPreparedStatus
    {
        /// <summary>
        /// No member has the value 0, so an unset value of 0 matches no name here.
        /// </summary>
        [Description("待审批")]
        WaitingApproval = 1,
        [Description("待处理")]
        WaitProcess = 2
    }

    /// <summary>
    /// 备件替换类别(replace_category)
    /// </summary>
    public enum ReplaceState
    {
        [Description("替换")]
        Replace = 1,
        [Description("维修")]
        Repair = 2
    }

    /// <summary>
    /// 备件申请方式(mode)
    /// </summary>
    public enum RepairMode
    {
        [Description("自动")]
        Auto = 1,
        [Description("季度")]
        Season = 2
    }

    /// <summary>
    /// 异常类型是否绕过流程(is_passprocess)
    /// </summary>
    public enum PassProcess
    {
        /// <summary>
        /// The member names are Chinese identifiers and are used in code as they stand.
        /// </summary>
        [Description("绕过")]
        绕过 = 1
    }

    /// <summary>
    /// 异常类型是否计入OEE(is_caloee)
    /// </summary>
    public enum CascadeCaloee
    {
        [Description("不计算OEE")]
        不计算OEE = 1
    }

    /// <summary>
    /// 小时统计的速率类型(ratetype)
    /// </summary>
    public enum RateTypeEnum
    {
        [Description("时效")]
        时效 = 1
    }
}
