/*
 * Flat entity row for the Companies set of EtLogEntities: a long com_id plus address, contact and
 * identifier text columns, with no navigation properties.
 */
namespace EtLogModel
{
    public class Companies
    {
        
        /// <summary>
        /// Every column besides com_id is a string, so any value left unset reads as null.
        /// </summary>
        public long com_id { get; set; }
        public string com_symbol { get; set; }
        public string com_short_name { get; set; }
        public string com_long_name { get; set; }
        public string com_addr_street { get; set; }
        public string com_addr_city { get; set; }
        public string com_addr_zip { get; set; }
        public string com_gln { get; set; }
        public string com_email { get; set; }
        public string com_tel { get; set; }
        public string com_fax { get; set; }
        public string com_location { get; set; }
        public string com_www { get; set; }
        public string com_nip { get; set; }
        public string com_image { get; set; }
        public string com_country { get; set; }
    }
}
