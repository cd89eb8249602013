/*
 * Entity for a Mix row holding an SSCC string and the GTINs rows that reference it through
 * gts_mix_id.
 */
using System.Collections.ObjectModel;

namespace EtLogModel
{
    public class Mix
    {
        public Mix()
        {
            this.GTINs = new ObservableCollection<GTINs>();
        }
    
        public long mix_id { get; set; }
        public string mix_sscc { get; set; }
    
        public virtual ObservableCollection<GTINs> GTINs { get; set; }
    }
}
