/*
 * Declares the repository contract for evnerix_project_plan_report_tolerance rows, with only the
 * shared TPM base members.
 */
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IPlanReportToleranceRepository : ITpmRepositoryBase<evnerix_project_plan_report_tolerance>
    {

    }
}
