/*
 * Row with integer mid, projectid and repairid, plus the inherited id and status defaulting to 1.
 */
namespace Evnerix.Middlelayer.Repository.Entities
{
    public class evnerix_app_mute : ConfigEntityBase
    {
        public evnerix_app_mute()
        {

        }
        public int mid { get; set; }
        public int projectid { get; set; }
        public int repairid { get; set; }
    }
}
