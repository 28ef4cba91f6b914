using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Redis.RedisEntities;

namespace Evnerix.Middlelayer.Redis.Repositories
{
    /// <summary>
    /// Latest state of each CNC machine: one hash field per machine id holding a CNCEquipmentState JSON.
    /// </summary>
    public class CNCEquipmentStateRepository : RedisRepositoryBase
    {
        public CNCEquipmentStateRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        public CNCEquipmentState GetCNCEquipmentState(int machineId)
        {
            var result = Client.HGet(HashCNCEquipmentState, machineId.ToString());
            return string.IsNullOrWhiteSpace(result) ? null : JsonHelper.DeserializerJsonResult<CNCEquipmentState>(result);
        }

        public void Dispose()
        {
            Client?.Dispose();
        }
    }
}
