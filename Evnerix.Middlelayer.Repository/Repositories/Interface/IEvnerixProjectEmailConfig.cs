/*
 * Config repository for EvnerixProjectEmailConfig. It also returns MachineTitle rows and takes a
 * project, a list of machine ids, a section and a title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectEmailConfig : IApiConfigRepositoryBase<EvnerixProjectEmailConfig>
    {
        IEnumerable<MachineTitle> GetMachineTitles(int projectId, List<int> mids, int section, string title);
    }
}
