/*
 * Data row pairing a section and a user, each as an id and a text, with an integer inspection type
 * and check status.
 */
namespace Evnerix.Middlelayer.Share.Models.Dashboard
{
    public class QmsMetarialData
    {
        public int Section { get; set; }
        public string SectionDesc { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int InspChkType { get; set; }
        public int CheckStatus { get; set; }
    }
}
