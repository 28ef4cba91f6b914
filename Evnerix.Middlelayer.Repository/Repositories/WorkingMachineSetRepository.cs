/*
 * Declares a public class with no base type, no interfaces and no members, so an instance carries
 * only the behavior of object.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    public class WorkingMachineSetRepository
    {
    }
}
