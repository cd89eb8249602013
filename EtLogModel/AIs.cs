/*
 * Entity row pairing an ais_ai code with a value, optionally linked to one GTINs row through
 * ais_gts_id.
 */
using System;

namespace EtLogModel
{
    public class AIs
    {
        
        public long ais_id { get; set; }
        public string ais_ai { get; set; }
        public string ais_value { get; set; }
        public Nullable<long> ais_gts_id { get; set; }
    
        public virtual GTINs GTINs { get; set; }
    }
}
