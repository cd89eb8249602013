/*
 * Plain data carrier for one printed item; the label builders read its fields when filling
 * template elements.
 */
namespace LabelPrint
{
    public class Article
    {
        public string Gtin { get; set; }
        public string Reference { get; set; }
        public long Serial { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }

        public Article()
        {

        }
    }
}
