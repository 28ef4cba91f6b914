/*
 * ESOP error codes start at 9700000; the first reports that a file version already exists.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum EsopEnum
    {
        [Description("该文件版本号已存在")]
        FileVersionNameExist = 9700000,
    }
}
