namespace Evnerix.Middlelayer.Dapper.ResultData
{
    /// <summary>
    /// Values are stored as integers, so the numbers must stay fixed.
    /// </summary>
    public enum StatusCategory
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        /// <summary>
        /// 转产状态
        /// </summary>
        HasChangeLine = 1,
        /// <summary>
        /// 研磨状态
        /// </summary>
        HasGrinding = 2
    }
}
