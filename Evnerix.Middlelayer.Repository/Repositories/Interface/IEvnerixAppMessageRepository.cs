/*
 * Config repository for app project messages. It adds a single insert, a single update and a batch
 * update, each returning an int, while the inherited writes return void.
 */
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixAppMessageRepository : IApiConfigRepositoryBase<evnerix_app_project_message>
    {
        int InsertMessage(evnerix_app_project_message entity);
        int UpdateMessage(evnerix_app_project_message entity);
        int UpdateMessageRange(IEnumerable<evnerix_app_project_message> entities);
    }
}
