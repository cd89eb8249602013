/*
 * Defines plain data classes for customers, their licences and log entries, and an empty
 * Translations class. Customers, Licences and Log implement INotifyPropertyChanged: every property
 * setter stores its value and then calls the class's own OnPropChange with the property's name. A
 * Customers object starts with an empty observable licence list, and a Licences object can refer
 * back to a Customers object. Nothing here keeps those two sides in step, so code that links them
 * must set both.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace EtLogModel
{
    /// <summary>
    /// Customer record whose string properties, all null until set, each announce their own change.
    /// </summary>
    public class Customers : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name only when at least one handler is attached,
        /// so with no subscribers a setter just stores its value. The name is passed as a literal,
        /// so renaming a property means editing that string too.
        /// </summary>
        protected void OnPropChange(string property)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Creating the collection here means Licences is never null on a new instance, so callers
        /// can add to it straight away.
        /// </summary>
        public Customers()
        {
            this.Licences = new ObservableCollection<Licences>();
        }

        private string _cus_id;
        public string cus_id
        {
            get { return _cus_id; }
            // The event fires even when the new value equals the old one, so listeners can get
            // changes that alter nothing.
            set { _cus_id = value; OnPropChange("cus_id"); }
        }

        private string _cus_symbol;
        public string cus_symbol
        {
            get { return _cus_symbol; }
            set { _cus_symbol = value; OnPropChange("cus_symbol"); }
        }

        private string _cus_short_name;
        public string cus_short_name
        {
            get { return _cus_short_name; }
            set { _cus_short_name = value; OnPropChange("cus_short_name"); }
        }

        private string _cus_long_name;
        public string cus_long_name
        {
            get { return _cus_long_name; }
            set { _cus_long_name = value; OnPropChange("cus_long_name"); }
        }

        private string _cus_addr_street;
        public string cus_addr_street
        {
            get { return _cus_addr_street; }
            set { _cus_addr_street = value; OnPropChange("cus_addr_street"); }
        }

        private string _cus_addr_city;
        public string cus_addr_city
        {
            get { return _cus_addr_city; }
            set { _cus_addr_city = value; OnPropChange("cus_addr_city"); }
        }

        private string _cus_addr_zip;
        public string cus_addr_zip
        {
            get { return _cus_addr_zip; }
            set { _cus_addr_zip = value; OnPropChange("cus_addr_zip"); }
        }

        private string _cus_gln;
        public string cus_gln
        {
            get { return _cus_gln; }
            set { _cus_gln = value; OnPropChange("cus_gln"); }
        }

        private string _cus_email;
        public string cus_email
        {
            get { return _cus_email; }
            set { _cus_email = value; OnPropChange("cus_email"); }
        }

        private string _cus_tel;
        public string cus_tel
        {
            get { return _cus_tel; }
            set { _cus_tel = value; OnPropChange("cus_tel"); }
        }

        private string _cus_fax;
        public string cus_fax
        {
            get { return _cus_fax; }
            set { _cus_fax = value; OnPropChange("cus_fax"); }
        }

        private string _cus_location;
        public string cus_location
        {
            get { return _cus_location; }
            set { _cus_location = value; OnPropChange("cus_location"); }
        }

        private string _cus_nif;
        public string cus_nif
        {
            get { return _cus_nif; }
            set { _cus_nif = value; OnPropChange("cus_nif"); }
        }

        /// <summary>
        /// Unlike the other properties, replacing this collection raises no PropertyChanged. Adding
        /// or removing items is reported only through the collection's own CollectionChanged event.
        /// </summary>
        public virtual ObservableCollection<Licences> Licences { get; set; }
    }

    /// <summary>
    /// Licence record tied to a customer by lic_cus_id and by the Customers reference, which are
    /// stored separately and never compared.
    /// </summary>
    public class Licences : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropChange(string property)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        private int _lic_id;
        public int lic_id
        {
            get { return _lic_id; }
            set { _lic_id = value; OnPropChange("lic_id"); }
        }

        /// <summary>
        /// Holds a customer identifier as text, matching the type of cus_id. Setting it does not
        /// update the Customers reference below, or the reverse.
        /// </summary>
        private string _lic_cus_id;
        public string lic_cus_id
        {
            get { return _lic_cus_id; }
            set { _lic_cus_id = value; OnPropChange("lic_cus_id"); }
        }

        /// <summary>
        /// Nullable, so it has three states: true, false, or null when no value was given.
        /// </summary>
        private bool? _lic_is_demo;
        public bool? lic_is_demo
        {
            get { return _lic_is_demo; }
            set { _lic_is_demo = value; OnPropChange("lic_is_demo"); }
        }

        private string _lic_key;
        public string lic_key
        {
            get { return _lic_key; }
            set { _lic_key = value; OnPropChange("lic_key"); }
        }

        private string _lic_description;
        public string lic_description
        {
            get { return _lic_description; }
            set { _lic_description = value; OnPropChange("lic_description"); }
        }

        /// <summary>
        /// Null means no value was supplied, which is distinct from 0.
        /// </summary>
        private int? _lic_limit_days;
        public int? lic_limit_days
        {
            get { return _lic_limit_days; }
            set { _lic_limit_days = value; OnPropChange("lic_limit_days"); }
        }

        private bool? _lic_locked;
        public bool? lic_locked
        {
            get { return _lic_locked; }
            set { _lic_locked = value; OnPropChange("lic_locked"); }
        }

        /// <summary>
        /// Not nullable, so an instance whose start was never set reports DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime _lic_start;
        public DateTime lic_start
        {
            get { return _lic_start; }
            set { _lic_start = value; OnPropChange("lic_start"); }
        }

        /// <summary>
        /// Nothing here fills this reference, and assigning it raises no PropertyChanged and does
        /// not add this licence to the customer's Licences collection.
        /// </summary>
        public virtual Customers Customers { get; set; }
    }

    /// <summary>
    /// Translation entries of the licence database; the program reads none of their columns.
    /// </summary>
    public class Translations
    {
    }

    /// <summary>
    /// Log record whose fields, apart from the id and timestamp, are all strings, so any typed
    /// value must be converted to text before it is stored here.
    /// </summary>
    public class Log : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropChange(string property)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        private int _log_id;
        public int log_id
        {
            get { return _log_id; }
            set { _log_id = value; OnPropChange("log_id"); }
        }

        private string _log_user;
        public string log_user
        {
            get { return _log_user; }
            set { _log_user = value; OnPropChange("log_user"); }
        }

        private string _log_property_name;
        public string log_property_name
        {
            get { return _log_property_name; }
            set { _log_property_name = value; OnPropChange("log_property_name"); }
        }

        private string _log_old_value;
        /// <summary>
        /// Together with log_new_value this keeps both sides of a change as text. Null in either
        /// field is stored as is, and the two are never compared.
        /// </summary>
        public string log_old_value
        {
            get { return _log_old_value; }
            set { _log_old_value = value; OnPropChange("log_old_value"); }
        }

        private string _log_new_value;
        public string log_new_value
        {
            get { return _log_new_value; }
            set { _log_new_value = value; OnPropChange("log_new_value"); }
        }

        private DateTime? _log_datetime;
        /// <summary>
        /// Nullable, unlike lic_start, so an entry without a timestamp reads as null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? log_datetime
        {
            get { return _log_datetime; }
            set { _log_datetime = value; OnPropChange("log_datetime"); }
        }
    }
}
