namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    ///  标记自增主键属性，只能有一个主键
    /// </summary>
    public class IncrementKeyAttribute : ColumnAttribute
    {
    }
}
