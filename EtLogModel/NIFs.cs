/*
 * Entity for a NIFs row with its value, a nullable active flag and its SSCCCounters children,
 * which point back through cnt_nif_id.
 */
using System.Collections.ObjectModel;

namespace EtLogModel
{
    public class NIFs
    {
        public NIFs()
        {
            this.SSCCCounters = new ObservableCollection<SSCCCounters>();
        }
        
        public long nif_id { get; set; }
        public string nif_value { get; set; }
        public bool? nif_active { get; set; }
    
        public virtual ObservableCollection<SSCCCounters> SSCCCounters { get; set; }
    }
}
