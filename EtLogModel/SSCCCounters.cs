/*
 * Entity for a counter row: a long value, prefix digit text and an active flag, tied to a NIFs
 * parent by the non-nullable cnt_nif_id.
 */
namespace EtLogModel
{
    public class SSCCCounters
    {
        
        public long cnt_id { get; set; }
        public long cnt_nif_id { get; set; }
        public string cnt_prefix_digit { get; set; }
        public long cnt_value { get; set; }
        public bool cnt_active { get; set; }
    
        public virtual NIFs NIFs { get; set; }
    }
}
