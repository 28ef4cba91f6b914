/*
 * Request body for editing the feedback of the repair given by repairid; every other field is a
 * plain string.
 */
namespace Evnerix.Middlelayer.TpmRepository.Request {
    public class RequestEditRepairFeedback {
        public int repairid { get; set; }
        public string description { get; set; }
        public string process { get; set; }
        public string remark { get; set; }
        public string reason { get; set; }
        public string sparepart { get; set; }
    }
}
