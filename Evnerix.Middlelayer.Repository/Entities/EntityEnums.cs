namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// Status value of an active (switched on) record.
    /// </summary>
    public enum DataSwitch
    {
        off = 0,
        on = 1
    }

    /// <summary>
    /// 文档类型: 0 stands for no filter.
    /// </summary>
    public enum DocType
    {
        Unknown = 0
    }

    /// <summary>
    /// 使用状态 of a machine document: 0 stands for no filter.
    /// </summary>
    public enum MachineLife
    {
        UnKnown = 0
    }
}
