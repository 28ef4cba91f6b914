/*
 * Keeps every SqlInfoFormat template as is, and SqlDataEnti's Init creates it for each database
 * type.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class MySqlInfoFormat : SqlInfoFormat
    {

    }
}
