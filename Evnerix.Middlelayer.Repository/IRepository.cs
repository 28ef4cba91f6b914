namespace Evnerix.Middlelayer.Repository
{
    /// <summary>
    /// 仓储标记接口：RepositoryFactory 按它找出要注册的仓储类
    /// </summary>
    public interface IRepository
    {
    }
}
