/*
 * Describes one storage point: its section id and name, the parent section name, storage code and
 * name, IP and MAC addresses, a COM port, print category and print port.
 */
namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetLineStorage
    {
        public int id { get; set; }
        public int sectionId { get; set; }
        public string sectionName { get; set; }
        public string parentSectionName { get; set; }
        public string storage_code { get; set; }
        public string storage_name { get; set; }
        public string ipaddress { get; set; }
        public string macaddress { get; set; }
        public int com_port { get; set; }
        public int print_category { get; set; }

        public string print_port { get; set; }
    }
}
