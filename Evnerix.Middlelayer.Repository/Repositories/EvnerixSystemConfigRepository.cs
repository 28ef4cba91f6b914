///<summary>
///
///evnerix_system_config的数据仓储接口实现文件
///
///<summary>
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    ///<summary>
    ///
    ///系统配置数据仓储接口的实现
    ///
    ///<summary>
    internal class EvnerixSystemConfigRepository : ApiConfigRepositoryBase<evnerix_system_config>, IEvnerixSystemConfigRepository
    {
        /// <summary>
        /// Only passes the context to the base class; the class declares no other members, so
        /// everything it offers is inherited from
        /// ApiConfigRepositoryBase&lt;evnerix_system_config&gt;.
        /// </summary>
        public EvnerixSystemConfigRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
