namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 权限类型 (evnerix_user_power.type); the names head the power tree.
    /// </summary>
    public enum PowerType
    {
        菜单权限 = 1,
        按钮权限 = 2,
        API权限 = 3
    }

    /// <summary>
    /// Record status: 1 active, 0 deleted.
    /// </summary>
    public enum StatusEnum
    {
        Deleted = 0,
        Normal = 1
    }

    /// <summary>
    /// Row error codes of the business contact import ("row,code"), in a range of their own next
    /// to ImportEnum's 91000xx codes.
    /// </summary>
    public enum ExceptionEnum
    {
        DataDuplicateIsLmportted = 9100110,
        AreaNotExist = 9100111
    }

    /// <summary>
    /// CommonImportResult.ret: 0 failure (msg holds the row errors), 1 success.
    /// </summary>
    public enum CommonImportResultEnum
    {
        Failure = 0,
        Success = 1
    }

    /// <summary>
    /// Item type of a product structure row; the same numbers as ComboxItem.
    /// </summary>
    public enum DesignProductStructureItemType
    {
        PRODUCT = 1,
        MATERIAL = 2
    }
}
