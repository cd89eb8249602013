/*
 * Entity for a country row with a code and a name, plus the collection of related Products rows.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EtLogModel
{
    public class Countries
    {

        /// <summary>
        /// The constructor creates an empty collection, so a new Countries can take Products before
        /// EF loads or replaces the set.
        /// </summary>
        public Countries()
        {
            Products = new System.Collections.ObjectModel.ObservableCollection<Products>();
        }
        public System.Int64 id { get; set; }
        public System.String code { get; set; }
        public System.String name { get; set; }

        public virtual System.Collections.ObjectModel.ObservableCollection<Products> Products { get; set; }
    }
}
