// Namespace opened by ZuseDbContext's usings; nothing from it is used.
namespace Evnerix.CommonArchitect.ADOProvider
{
}
