namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// Has the same fields as evnerix_app_mute.
    /// </summary>
    public class evnerix_app_muteEx : ConfigEntityBase
    {
        public evnerix_app_muteEx()
        {

        }
        public int mid { get; set; }
        public int projectid { get; set; }
        public int repairid { get; set; }
    }
}
