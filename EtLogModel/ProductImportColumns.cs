/*
 * Entity describing one import column: name, description, help text, a column index and a nullable
 * exists flag.
 */
namespace EtLogModel
{
    public class ProductImportColumns
    {
        public long col_id { get; set; }
        public string col_name { get; set; }
        public string col_description { get; set; }
        public int col_index { get; set; }
        public bool? col_exists { get; set; }
        public string col_help { get; set; }
    }
}
