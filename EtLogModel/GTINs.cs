/*
 * Entity for one GTINs row holding its value, an optional Mix parent through gts_mix_id, and its
 * child AIs rows.
 */
using System;
using System.Collections.ObjectModel;

namespace EtLogModel
{
    public class GTINs
    {
        public GTINs()
        {
            this.AIs = new ObservableCollection<AIs>();
        }
    
        public long gts_id { get; set; }
        public string gts_gtin { get; set; }
        public Nullable<long> gts_mix_id { get; set; }
    
        public virtual ObservableCollection<AIs> AIs { get; set; }
        public virtual Mix Mix { get; set; }
    }
}
