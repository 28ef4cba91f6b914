using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 设备基础信息
    /// </summary>
    public class ResponseGetResponseMachine : ResponseMachineBase
    {
    }
}
