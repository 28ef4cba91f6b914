/*
 * CNC plan states from 0, the default, through plan and production to complete at 3.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum CncPlan_Status
    {
        defult=0,

        plan=1,

        production=2,

        complated=3,
    }
}
