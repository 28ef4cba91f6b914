/*
 * Looks up stations, levels, level sections and the machines attributed to them for a project,
 * using the shared EF Core context. Almost every query keeps only rows whose status equals
 * DataState.Available. The machine lookups join attribution rows to machines by station id and
 * return the first match or null. The station and section methods run one query per id inside a
 * loop and return in-memory lists. GetLastSection and GetGroupStationsByUserId return queries that
 * only run when they are enumerated.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal partial class EvnerixProjectLevelSectionMachineRepository : ApiConfigRepositoryBase<evnerix_project_level_section_machine>, IEvnerixProjectLevelSectionMachineRepository
    {
        /// <summary>
        /// Holds the same context instance that is passed to the base class.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectLevelSectionMachineRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public ResponseGetSectionMachine GetSectionMachine(int projectId, int sectionid)
        {
            // Returns null when nothing matches. The query has no ordering, so if a station has
            // several available machines, which one comes back is not determined.
            return (from section in _context.evnerix_project_machine_attribution
                    join machine in _context.evnerix_project_machine
                     on section.machine equals machine.id
                    where section.station == sectionid &&
                           machine.status == (int)DataState.Available && section.status == (int)DataState.Available
                    && machine.projectid == projectId
                    select new ResponseGetSectionMachine
                    {
                        id = machine.id,
                        title = machine.title
                    }).FirstOrDefault();
        }

        public IEnumerable<ResponseIdName> GetStations(int projectId)
        {
            // Here section is an attribution row, and sec is the level section that its station id
            // points to.
            var query = (from section in _context.evnerix_project_machine_attribution
                         join sec in _context.evnerix_project_level_section
                          on section.station equals sec.id
                         where sec.status == (int)DataState.Available && section.status == (int)DataState.Available && sec.projectid == projectId
                         select sec);

            // Keeps the distinct parentid values, so the result lists the parents of the
            // attributed sections, not those sections themselves.
            var sectionIds = query.Select(m => m.parentid).Distinct().ToList();

            var responseIdNames = new List<ResponseIdName>();
            foreach (var sectionId in sectionIds)
            {
                // Looks up each parent by id alone, with no status or project filter.
                var sections = _context.evnerix_project_level_section.FirstOrDefault(q => q.id == sectionId);

                // Parent ids with no matching row are skipped.
                if (sections != null)
                {
                    responseIdNames.Add(new ResponseIdName
                    {
                        id = sections.id,
                        name=sections.title
                    }); 
                }
            }

            return responseIdNames;
        }

        public IEnumerable<evnerix_project_level_section> GetLastSection(int projectId)
        {
            var section = _context.evnerix_project_level.Where(q => q.projectid == projectId
            && q.status == (int)DataState.Available).ToList();

            if (!section.Any())
            {
                return new List<evnerix_project_level_section>();
            }

            // The last level is the available level of the project with the highest id.
            var maxId = section.Max(q => q.id);

            var data = _context.evnerix_project_level_section.Where(q => q.levelid == maxId
             && q.projectid == projectId && q.status == (int)DataState.Available);

            // The query is still deferred and only runs when the caller enumerates it.
            return data.AsEnumerable();
        }

        public int GetSecondLevelId(int projectId)
        {
            var data = _context.evnerix_project_level.Where(q => q.projectid == projectId && q.status == (int)DataState.Available)
                .OrderByDescending(m => m.id).Select(q => q.id).ToList();

            // With available level ids 7, 5 and 3, the descending list is [7, 5, 3] and this
            // returns 5. With only 7 it returns 7, and with none it returns 0.
            if (data.Count >= 2)
            {
                return data[1];
            }
            else if (data.Count == 1)
            {
                return data[0];
            }
            return 0;
        }

        public IEnumerable<evnerix_project_station> GetGroupStationsByUserId(int userId, int time)
        {
            // Both time bounds are strict, so a station whose starttime or endtime equals time is
            // left out.
            var query = (from p in _context.evnerix_project_station
                     where p.status == (int)DataState.Available && p.starttime < time && p.endtime>time
                     select p);

            // If the user has several group rows with the same groupid, the join returns the
            // matching station once for each of those rows.
            var query1 = (from p in query
                         join q in _context.evnerix_project_user_group
                          on p.groupid equals q.groupid
                         where q.mid == userId                       
                         select p);

            return query1;
        }

        public IEnumerable<evnerix_project_level_section> GetSectionTreeBySectionIds(IEnumerable<int> sectionIds, int projectId)
        {
            // The sequence is enumerated here and again in the loop below.
            if (!sectionIds.Any())
            {
                return new List<evnerix_project_level_section>();
            }

            var allTeams = new List<evnerix_project_level_section>();

            foreach (var sectionId in sectionIds)
            {
                // The section itself is added only if it is available and belongs to the project.
                // Its parent chain is added either way.
                var self = _context.evnerix_project_level_section.FirstOrDefault(t => t.id == sectionId && t.status == (int)DataState.Available && t.projectid == projectId);
                if (self != null)
                {
                    allTeams.Add(self);
                }
                allTeams.AddRange(this.GetParentSelfLevelSections(sectionId, projectId));
            }

            // Removes duplicate ids and keeps the first occurrence. For example, if sections 4 and
            // 5 share parent 1, parent 1 appears only once.
            allTeams = allTeams.GroupBy(t => t.id).Select(t => t.FirstOrDefault()).ToList();

            return allTeams;
        }



        public ResponseGetSectionMachine GetNCSectionMachine(int projectId, int sectionid)
        {
            // Works like GetSectionMachine but only matches machines in the INSPECTION category.
            return (from section in _context.evnerix_project_machine_attribution
                    join machine in _context.evnerix_project_machine
                     on section.machine equals machine.id
                    where section.station == sectionid &&
                           machine.status == (int)DataState.Available && section.status == (int)DataState.Available
                    && machine.projectid == projectId && machine.category==(int)MachineClassification.INSPECTION
                    select new ResponseGetSectionMachine
                    {
                        id = machine.id,
                        title = machine.title
                    }).FirstOrDefault();
        }
    }
}
