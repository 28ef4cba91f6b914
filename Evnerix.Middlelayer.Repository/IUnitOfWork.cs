/*
 * Commits with a blocking call or an awaitable one, each returning an int.
 */
using System.Threading.Tasks;

namespace Evnerix.Middlelayer.Repository
{
    /// <summary>
    /// 工作单元：提交上下文中暂存的修改
    /// </summary>
    public interface IUnitOfWork
    {
        int Commit();
        Task<int> CommitAsync();
    }
}
