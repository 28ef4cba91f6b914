namespace Evnerix.CommonArchitect.DapperExtense
{
}
