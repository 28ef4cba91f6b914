/*
 * Builds the current running-state view of a set of machines for one company and project. For each
 * machine it reads the latest stored equipment state from the repository and maps it to a
 * MachineState, or adds a bare entry when nothing is stored. It also adds a DataInfo entry keyed
 * by machine id. The async method runs the same work on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Redis.RedisEntities;
using Evnerix.Middlelayer.Redis.Repositories;
using Evnerix.Middlelayer.Share.Models;

namespace Evnerix.Middlelayer.Dapper.Utilities.Machine
{
    public class MachineManager
    {
        /// <summary>
        /// One repository instance is opened for the company and project and shared across the
        /// loop. The result covers midnight to 23:59:59 of the current local day.
        /// </summary>
        public static MachineRunningState GetMachineRunningStatesResult(int companyId, int projectId,
            IList<MachineData> machines)
        {
            // Keeps the first entry for each machine_id. This stops a machine from appearing twice
            // and keeps the keys unique for result.data.Add, which adds by key.
            machines = machines.GroupBy(t => t.machine_id).Select(t => t.FirstOrDefault()).ToList();

            List<int> machineIds = machines.Select(m => m.machine_id).ToList();

            var result = new MachineRunningState
            {
                ret = 1,
                projectid = projectId,
                companyid = companyId,
                ids = machineIds,
                startTime = DateTime.Now.ToString("yyyy-MM-dd 0:00:00"),
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59"),
                iszy = "dev",
                machines = machineIds
            };

            var cNCEquipmentStateRepository = new CNCEquipmentStateRepository(companyId, projectId);
            foreach (var machine in machines)
            {
                CNCEquipmentState cNCEquipmentState = cNCEquipmentStateRepository.GetCNCEquipmentState(machine.machine_id);
                // A stored state exists for this machine. It is copied field by field, then the
                // status and titles are set explicitly.
                if (cNCEquipmentState != null)
                {
                    // The outer ret is set to 1 as soon as any one machine has a stored state.
                    result.last_data.ret = 1;
                    MachineState machineState = Mapper<CNCEquipmentState, MachineState>.Map(cNCEquipmentState);
                    // The mapped type spells the property Staus, so Status is copied across by
                    // hand.
                    machineState.Staus = cNCEquipmentState.Status;
                    machineState.machineTitle = machine.lastSectionTitle;
                    machineState.title = machine.lastSecondSectionTitle;
                    // A state older than five minutes is shown as status 0 with its speeds, ratios
                    // and program numbers cleared, so stale values are not shown as live. The time
                    // is stored as yyyyMMddHHmmssfff, e.g. 20190902211942000.
                    if (DateTime.Now.Subtract(DateTime.ParseExact(cNCEquipmentState.LastUpdateTime, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture)).TotalMinutes > 5)
                    {
                        machineState.Staus = 0;
                        machineState.FeedRatio = 0;
                        machineState.FeedSpeed = 0;
                        machineState.SpindleSpeed1 = 0;
                        machineState.SpindleRatio = 0;
                        machineState.PN = "";
                        machineState.SPN = "";
                    }

                    result.last_data.data.Add(machineState);
                }
                else
                {
                    // No stored state for this machine. The entry carries only its id and the two
                    // section titles, and every other field keeps its default.
                    MachineState machineState = new MachineState
                    {
                        MachineId = machine.machine_id,
                        machineTitle = machine.lastSectionTitle,
                        title = machine.lastSecondSectionTitle
                    };


                    result.last_data.data.Add(machineState);
                }

                // Every machine gets a DataInfo entry, whether or not it has a stored state. The
                // ids go in as strings, and the user name is fixed to "NA".
                result.data.Add(machine.machine_id, new DataInfo
                {
                    companyid = companyId.ToString(),
                    machineid = machine.machine_id.ToString(),
                    machinecode = machine.machine_code,
                    machinename = machine.machine_name,
                    op = machine.lastSectionTitle,
                    pop = machine.lastSecondSectionTitle,
                    projectid = projectId.ToString(),
                    username = "NA"
                });
            }

            cNCEquipmentStateRepository.Dispose();
            return result;
        }

        /// <summary>
        /// Wraps the synchronous method in Task.Run. The repository reads still block, but they
        /// block a thread-pool thread instead of the caller.
        /// </summary>
        public static async Task<MachineRunningState> GetMachineRunningStatesResultAsync(int companyId, int projectId,
            IList<MachineData> machines)
        {
            return await Task.Run(() => GetMachineRunningStatesResult(companyId, projectId, machines));

        }
    }
}
