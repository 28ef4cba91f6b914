/*
 * Groups status values and error codes as nested enums of one class. Code holds the general codes,
 * and the constants after it repeat each Code member so callers can write CommonEnum.正常 instead of
 * CommonEnum.Code.正常. The error enums use separate numeric blocks, 91xxxxx for Code's import
 * errors and 92xxxxx for machine, plan item and import errors, so values stay distinct across
 * enums when turned into int.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 公共状态与错误码。嵌套枚举为各表的状态值；常量为返回给前端的错误码(Code的成员)，
    /// 既可转为int，也可作为Enum使用。
    /// </summary>
    public class CommonEnum
    {
        public enum Code
        {
            [Description("正常")]
            正常 = 1,
            /// <summary>
            /// 9999999 sits outside the 9100000 block, so the general failure code cannot collide
            /// with an import code.
            /// </summary>
            [Description("系统异常")]
            ExceptionNormal = 9999999,
            [Description("添加失败")]
            添加失败 = 9100000,
            [Description("异常类型为空")]
            异常类型为空 = 9100001,
            [Description("文件中存在多个异常类型")]
            文件中存在多个异常类型 = 9100002,
            [Description("导入文件异常类型有误")]
            导入文件异常类型有误 = 9100003,
            [Description("导入异常类型存在相同数据")]
            导入异常类型存在相同数据 = 9100004,
            [Description("导入父类型异常类型不存在")]
            导入父类型异常类型不存在 = 9100005,
            [Description("导入异常等级不正确")]
            导入异常等级不正确 = 9100006,
            [Description("导入工序异常工序不存在")]
            导入工序异常工序不存在 = 9100007,
            [Description("导入用户组不存在")]
            导入用户组不存在 = 9100008,
            [Description("相同的名字")]
            相同的名字 = 9100009
        }

        /// <summary>
        /// Each constant has type Code, not int: (int)CommonEnum.正常 gives 1, and a new Code member
        /// needs its own constant added here to be reached without the Code prefix.
        /// </summary>
        public const Code ExceptionNormal = Code.ExceptionNormal;
        public const Code 正常 = Code.正常;
        public const Code 添加失败 = Code.添加失败;
        public const Code 异常类型为空 = Code.异常类型为空;
        public const Code 文件中存在多个异常类型 = Code.文件中存在多个异常类型;
        public const Code 导入文件异常类型有误 = Code.导入文件异常类型有误;
        public const Code 导入异常类型存在相同数据 = Code.导入异常类型存在相同数据;
        public const Code 导入父类型异常类型不存在 = Code.导入父类型异常类型不存在;
        public const Code 导入异常等级不正确 = Code.导入异常等级不正确;
        public const Code 导入工序异常工序不存在 = Code.导入工序异常工序不存在;
        public const Code 导入用户组不存在 = Code.导入用户组不存在;
        public const Code 相同的名字 = Code.相同的名字;

        /// <summary>
        /// These status enums all map 0 and 1, except project_plan_item_type (1 and 2) and the time
        /// status, whose only member is 1.
        /// </summary>
        public enum enable_status { delete = 0, enable = 1 }
        public enum user_status { disable = 0, enable = 1 }
        public enum plan_status { disable = 0, enable = 1 }
        public enum project_machine_status { disable = 0, enable = 1 }
        public enum CommonModifyState { Failure = 0, Success = 1 }
        public enum project_plan_item_type { enum_type_default = 1, enum_type_common2 = 2 }
        public enum ENUM_EVNERIX_PROJECT_PLAN_TIME_INFORMATION { ENUM_TIME_STATUS_NOT_BEGINNING = 1 }

        /// <summary>
        /// Values step by 100 between the machine, value type, limit and import blocks: 9200000,
        /// 9200100, 9200200, 9200300.
        /// </summary>
        public enum project_machine_error
        {
            [Description("设备不存在")]
            enum_project_machine_not_exist = 9200000,
            [Description("设备不存在")]
            enum_project_machine_not_exert = 9200001,
            [Description("设备名称不存在")]
            enum_project_machine_name_not_exit = 9200002
        }

        public enum project_plan_item_value_type_error
        {
            [Description("点检项值类型不存在")]
            enum_project_plan_item_value_type_not_exist = 9200100
        }

        public enum project_plan_item_high_low_value_error
        {
            [Description("点检项上下限值错误")]
            enum_project_plan_item_high_low_value = 9200200
        }

        /// <summary>
        /// Members run 9200300 to 9200306 in order.
        /// </summary>
        public enum ENUM_SUPPLIER_IMPORT_ERROR_CODE
        {
            [Description("首次执行时间错误")]
            enum_plan_firstinstructiontime_error = 9200300,
            [Description("必须填写产线")]
            enum_level_plan_machine_import_error_require_section = 9200301,
            [Description("时间不匹配")]
            enum_time_match_error = 9200302,
            [Description("数据已存在")]
            enum_supply_data_exists = 9200303,
            [Description("执行人不存在")]
            enum_level_plan_machine_user_not_exist = 9200304,
            [Description("内容不存在")]
            enum_level_plan_machine_import_error_content_not_exist = 9200305,
            [Description("必须填写内容")]
            enum_level_plan_item_content_check_type_error_require_content = 9200306
        }
    }
}
