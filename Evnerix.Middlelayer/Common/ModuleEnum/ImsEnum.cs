/*
 * Mould and tool error codes from 120001 to 120006, each with a Chinese message.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ImsEnum
    {
        [Description("模具未找到")]
        ToolNotFound = 120001,
        [Description("模具类型不能为空")]
        Cutter_typeNotNull = 120002,
        /// <summary>
        /// 120003 to 120006 guard mounting: removal needs a mounted mould or cutter, and installing
        /// needs an empty cavity or an unmounted mould.
        /// </summary>
        [Description("该模具未被安装，不可卸载")]
        ToolNotInstall = 120003,
        [Description("该腔模未安装刀具，不可卸载")]
        CutterNumberNotInstall = 120004,
        [Description("该腔模不可再次安装刀具，请先卸载")]
        MachineCutterHasInstallTool = 120005,
        [Description("该模具已安装")]
        ToolCannotInstallAgain = 120006,

    }
}
