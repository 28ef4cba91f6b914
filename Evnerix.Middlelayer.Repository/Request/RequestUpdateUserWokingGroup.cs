/*
 * Pairs a user mid and a shift id with a date kept as a string.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateUserWokingGroup
    {
        public int usermid { get; set; }

        public int shiftid { get; set; }

        public string date { get; set; }
    }
}
