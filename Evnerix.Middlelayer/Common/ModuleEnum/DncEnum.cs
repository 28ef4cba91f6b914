/*
 * DNC service error codes from 5000000: a configuration load failure, then a Consul registration
 * failure.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum DncEnum
    {
        [Description("DNC服务配置加载失败")]
        LoadCfgFail = 5000000,

        [Description("DNC服务注册Consul失败")]
        RegConsulFail = 5000001,

    }
}
