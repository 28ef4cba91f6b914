namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 更新时忽略的属性
    /// </summary>
    public class UpdateIgnoreAttribute : ColumnAttribute
    {
    }
}
