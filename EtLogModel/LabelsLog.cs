/*
 * Entity for one LabelsLog row: an SSCC string, the product, company and template stored as text,
 * a nullable date and a nullable count.
 */
using System;

namespace EtLogModel
{
    public class LabelsLog
    {
        
        public long log_id { get; set; }
        public string log_sscc { get; set; }
        public Nullable<System.DateTime> log_date { get; set; }
        public string log_product { get; set; }
        public string log_company { get; set; }
        public string log_template { get; set; }
        public Nullable<int> log_count { get; set; }
    }
}
