/*
 * Paging and filter input for document lists. The page starts at 1 and pagesize at 10 when
 * omitted. The section_id falls to 0, and every string filter stays null when absent.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestGetPagedDocument
    {
        public int page { get; set; } = 1;

        public int pagesize { get; set; } = 10;

        public int section_id { get; set; }

        public string machinetype1 { get; set; }

        public string machinetype2 { get; set; }

        public string doc_type { get; set; }

        public string machine_life { get; set; }

        public string doc_name { get; set; }

        public string doc_time { get; set; }
    }
}
