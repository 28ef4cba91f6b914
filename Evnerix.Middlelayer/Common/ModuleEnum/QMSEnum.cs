/*
 * QMS error codes from 9200000 to 9200015, each with a Chinese message; the next free code is
 * 9200016.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum QMSEnum
    {
        /// <summary>
        /// Sensor checks take 9200000, 9200001, 9200006 and 9200013, and machine, calibration and
        /// token checks fill the codes between them.
        /// </summary>
        [Description("传感器已存在")]
        SensorExist = 9200000,

        [Description("传感器类型不存在")]
        SensorTypeNotExist = 9200001,

        [Description("设备编号不存在")]
        MachineNotExist = 9200002,

        [Description("标定周期单位无效")]
        CycleUnitNotExist = 9200003,

        [Description("记录所在状态无法删除")]
        DetailCanNotDelete = 9200004,

        [Description("记录所在状态无法修改")]
        DetailCanNotModify = 9200005,

        [Description("传感器不存在")]
        SensorNotExist = 9200006,

        [Description("当前设备没有绑定工位")]
        MachineNoStation = 9200007,

        [Description("标定人不存在")]
        MarkUserValid = 9200008,

        [Description("非当前传感器标定人")]
        NotMarkUser = 9200009,

        /// <summary>
        /// Despite its name, TokenValid reports an invalid token, just as MarkUserValid reports a
        /// missing calibrator and TemplateValid a missing template.
        /// </summary>
        [Description("Token无效")]
        TokenValid = 9200010,

        [Description("当前无法修改")]
        CannotModify = 9200011,

        [Description("模板文件不存在")]
        TemplateValid = 9200012,

        [Description("该类型已被占用")]
        SensorTypeUsed = 9200013,

        [Description("请填写查询条件")]
        SearchConditionInvalid = 9200014,

        [Description("顺序已存在")]
        StepExits=9200015,


    }
}
