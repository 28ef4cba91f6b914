namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 用于标记业务主键
    /// </summary>
    public class KeyAttribute : ColumnAttribute
    {
    }
}
