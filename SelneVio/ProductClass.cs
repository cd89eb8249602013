/*
 * Holds a product name plus two string-to-string dictionaries that callers fill after
 * construction.
 */
using System.Collections.Generic;

namespace SelneVio
{
    public class ProductClass
    {
        public string Name { get; set; }

        public Dictionary<string, string> DescriptionLines { get; set; }
        public Dictionary<string, string> AIs { get; set; }


        /// <summary>
        /// Both dictionaries start empty, so callers can add entries without a null check unless a
        /// setter later assigns null.
        /// </summary>
        public ProductClass()
        {
            DescriptionLines = new Dictionary<string, string>();
            AIs = new Dictionary<string, string>();
        }
    }
}
