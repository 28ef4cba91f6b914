/*
 * Defines error codes that carry Description text, and StatusEnum, which numbers machine states.
 */
using System.ComponentModel;

namespace Evnerix.DW.Demo.MidEnum
{
    public enum MidEnums
    {
        [Description("Redis数据添加失败")]
        RedisDataFail = 700000,

        [Description("切片数据添加失败")]
        DbDataInsertFail = 700001
    }

    /// <summary>
    /// Values start at 1, so default(StatusEnum), which is 0, matches no named member.
    /// </summary>
    public enum StatusEnum
    {
        Shutdown = 1,
        Running = 2,
        Debugging = 3,
        Free = 4,
        Fault = 5
    }
}
