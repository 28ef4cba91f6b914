namespace Evnerix.Middlelayer.Dapper.ResultData
{
    /// <summary>
    /// Error types of the slice analysis; NormalCut stands for all running states (Status 0 to 4).
    /// </summary>
    public enum MachineStates
    {
        NormalCut = -1
    }
}
