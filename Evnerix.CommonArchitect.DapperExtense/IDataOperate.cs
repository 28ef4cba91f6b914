/*
 * Contract for a data-access layer that pairs raw-SQL calls, which take a SQL string, with
 * entity-based calls, which take an entity, an id, a list or a column-to-value condition
 * dictionary. Read methods carry a nullable isWriteDb flag. Mutating methods report success as a
 * bool, and logical deletes are kept separate from physical deletes.
 */
using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public interface IDataOperate
    {
        T GetEntity<T>(string sql, bool? iswriteDb);
        IList<T> GetEntities<T>(string sql, bool? isWriteDb);
        bool InsertEntity(string sql);
        bool InsertEntities(string sql);
        bool UpdateEntity(string sql);
        bool UpdateEntities(string sql);

        bool LogicalDeleteById<T>(object Id);
        bool LogicalDeleteEntity<T>(T enti);
        bool DeleteById<T>(object id);
        bool DeleteEntity(string sql);
        bool DeleteEntities(string sql);

        T GetEntityById<T>(object Id);
        T GetEntityByIds<T>(T enti);
        T GetEntity<T>(Dictionary<string, string> sqlCondition, bool? iswriteDb);
        IList<T> GetEntities<T>(Dictionary<string, string> sqlCondition, bool? isWriteDb);
        bool InsertEntity<T>(T entity);
        bool InsertEntities<T>(IList<T> entities);

        bool UpdateEntity<T>(T entity);
        bool UpdateEntities<T>(IList<T> entities);
        bool DeleteEntity<T>(T entity);
        bool DeleteEntities<T>(IList<T> entities);

    }
}
