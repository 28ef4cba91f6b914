/*
 * Channel states numbered implicitly from Inactive = 1, so Running is 3 and Errors is 7.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ChannelState
    {
        Inactive = 1,
        Ready,
        Running,
        Stopped,
        CurrentlyResetting,
        APartProgramIsCompiledAndChecked,
        Errors
    }
}
