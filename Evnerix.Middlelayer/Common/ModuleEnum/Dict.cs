/*
 * Dictionary category selectors numbered 0 to 4, with FuncName as the default 0.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 字典类型
    /// </summary>
    public enum Dict
    {
        FuncName = 0,

        FuncType = 1,

        CombType = 2,

        Region = 3,

        Item = 4
    }

}
