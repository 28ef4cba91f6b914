using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 项目设备额外信息dao
    /// </summary>
    internal class EvnerixProjectMachineExtendRepository : ApiConfigRepositoryBase<evnerix_project_machine_extend>, IEvnerixProjectMachineExtendRepository
    {
        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="context"></param>
        public EvnerixProjectMachineExtendRepository(ApiConfigDbContext context) : base(context)
        {

        }
    }
}
