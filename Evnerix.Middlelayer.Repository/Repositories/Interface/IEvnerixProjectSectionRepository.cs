/*
 * Extends the generic repository for evnerix_project_section with a bool check, VerifyDepartment,
 * that has two overloads.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectSectionRepository : IApiConfigRepositoryBase<evnerix_project_section>
    {
        /// <summary>
        /// Overload resolution picks this form for an int section and the next one for a string
        /// name; both overloads take userMid first.
        /// </summary>
        bool VerifyDepartment(int userMid, int section);
        bool VerifyDepartment(int userMid, string name);
    }
}
