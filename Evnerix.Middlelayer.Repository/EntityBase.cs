/*
 * Empty abstract base that every entity handled by RepositoryBase must derive from.
 */
namespace Evnerix.Middlelayer.Repository
{
    /// <summary>
    /// 实体基类
    /// </summary>
    public abstract class EntityBase
    {
        protected EntityBase()
        {
        }
    }
}
