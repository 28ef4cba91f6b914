namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Links a section to a machine. The attribute tells a machine apart from a fixture.
    /// </summary>
    public class ResponseGetmachineidBySection
    {
        /// <summary>
        /// SECTIONID
        /// </summary>
        public int section_id { get; set; }
        /// <summary>
        /// 机台ID
        /// </summary>
        public int machine_id { get; set; }
        /// <summary>
        /// 1 设备
        /// 3,治工夹具
        /// </summary>
        public int attribute { get; set; }

        public string title { get; set; }
    }
}
