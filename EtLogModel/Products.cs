/*
 * Entity for a Products row: name, symbol and the prod_gtin, prod_basegtin and prod_sscc strings,
 * package counts, weights, length, shelf life with its unit, and an optional country link.
 */
using System;

namespace EtLogModel
{
    public class Products
    {
        public long prod_id { get; set; }
        public string prod_name { get; set; }
        public string prod_gtin { get; set; }
        public string prod_basegtin { get; set; }
        public Nullable<int> prod_numberinpackage { get; set; }
        public string prod_sscc { get; set; }
        public string prod_symbol { get; set; }
        public string prod_jim { get; set; }
        public Nullable<decimal> prod_netweight { get; set; }
        public Nullable<int> prod_numberofitems { get; set; }
        public string prod_nsn { get; set; }
        public Nullable<int> prod_shelflife { get; set; }
        public Nullable<int> prod_shelflifeunit { get; set; }
        public string prod_description { get; set; }
        public Nullable<decimal> prod_weight { get; set; }
        public Nullable<decimal> prod_tareweight { get; set; }
        public Nullable<int> prod_numberinset { get; set; }
        public Nullable<decimal> prod_length { get; set; }
        /// <summary>
        /// country_id is nullable, so a product may have no country, and then the Countries
        /// navigation stays null.
        /// </summary>
        public Nullable<long> country_id { get; set; }
    
        /// <summary>
        /// Virtual, so EF can supply a lazy-loading proxy for the country row when lazy loading is
        /// enabled.
        /// </summary>
        public virtual Countries Countries { get; set; }
    }
}
