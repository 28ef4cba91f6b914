/*
 * Declares the repository contract for WMS area entities. It adds lookups returning area trees by
 * WMSEnum type, area id lists with an optional pid, and parent area ids.
 */
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Data;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
	public interface Isiger_wms_areaRepository : IApiConfigRepositoryBase<evnerix_wms_area>
	{
        IEnumerable<LevelSectionTree> GetAreaType(WMSEnum  type);
        /// <summary>
        /// When pid is omitted, the call uses 0.
        /// </summary>
        List<int> GetAreaIDs(int pid = 0);
        List<LevelSectionTree> GetLastArea();
        IEnumerable<int> GetParentAreaIds(int id);
    }
}
