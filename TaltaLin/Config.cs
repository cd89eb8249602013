/*
 * Keeps application settings as key/value pairs in an XML file next to the executing assembly, and
 * answers a few keys from code (paths, connection strings, an identifier) without touching the
 * file. A shared static XmlDocument holds the settings. Every read or write first reloads it from
 * disk through LoadConfig, so in-memory changes that are not saved do not survive the next load.
 * Set and Remove follow a fixed order: load, change, save. SetCulture reads the "Language" setting
 * through Get to choose the UI culture of the calling thread.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

namespace TaltaLin
{
    public class Config
    {


        private static string nazwa_pliku = "RenvaRel.config";

        public static string Nazwa_pliku
        {
            get { return Config.nazwa_pliku; }
        }

        /// <summary>
        /// Shared by every method; LoadConfig replaces its contents on each call, but leaves them
        /// unchanged when the file is missing.
        /// </summary>
        private static XmlDocument SettingsDoc = new XmlDocument();
        /// <summary>
        /// Taken from the entry assembly. The config file itself is found beside the executing
        /// assembly, so the two folders may differ.
        /// </summary>
        private static string AppPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        private static string EtLogConnectionString = String.Format("metadata=res://*/ModelEtLog.csdl|res://*/ModelEtLog.ssdl|res://*/ModelEtLog.msl;provider=System.Data.SQLite.EF6;provider connection string=\"data source={0}/EtLog.db\"", AppPath);


        /// <summary>
        /// Rebuilds the shared settings dictionary from the file on every read and returns that
        /// same instance, so a reference obtained earlier changes as well. If the file is missing,
        /// the dictionary comes back empty.
        /// </summary>
        public static Dictionary<string, string> Settings
        {
            get
            {
                settings.Clear();


                if (Config.LoadConfig())
                {

                    foreach (XmlElement element in Config.SettingsDoc.SelectNodes("//setting"))
                    {
                        settings.Add(element.GetAttribute("key"), element.GetAttribute("value"));
                    }

                }


                return settings;

            }
        }

        /// <summary>
        /// Only "pl", "en" and "de" are matched exactly. Any other value, including the empty
        /// string Get returns for a missing key, falls back to the installed UI culture. The change
        /// applies only to the current thread.
        /// </summary>
        public static void SetCulture()
        {
            switch (TaltaLin.Config.Get("Language"))
            {
                case "pl":
                    System.Threading.Thread.CurrentThread.CurrentUICulture =
                        System.Globalization.CultureInfo.GetCultureInfo("pl");
                    break;
                case "en":
                    System.Threading.Thread.CurrentThread.CurrentUICulture =
                        System.Globalization.CultureInfo.GetCultureInfo("en");
                    break;
                case "de":
                    System.Threading.Thread.CurrentThread.CurrentUICulture =
                        System.Globalization.CultureInfo.GetCultureInfo("de");
                    break;
                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture =
                        System.Globalization.CultureInfo.InstalledUICulture;
                    break;

            }


        }

        /// <summary>
        /// Four keys are answered from code. Every other key is looked up in the file, and a key
        /// the file lacks is added to the in-memory document.
        /// </summary>
        public static string Get(string key)
        {
            switch (key)
            {
                case "AppPath":
                    return AppPath;
                case "LicenceConnectionString":
                    // Recursive call that goes through the default branch, so the server name
                    // comes from the config file. The built-in server is used when that setting is
                    // empty or absent.
                    string DbServer = Config.Get("DbServer");
                    if (string.IsNullOrEmpty(DbServer))
                        DbServer = "sqlserver.example\\DEVELOPER";
                    return String.Format("metadata=res://*/ModelLicence.csdl|res://*/ModelLicence.ssdl|res://*/ModelLicence.msl;provider=System.Data.SqlClient;provider connection string=\"data source={0};initial catalog=EtLogLicence;persist security info=True;user id=etlog;password=YOUR_DB_PASSWORD;MultipleActiveResultSets=True;App=EntityFramework\"", DbServer);

                case "EtLogConnectionString":
                    return EtLogConnectionString;

                case "InternalId":
                    return "F5DA776E-93B8-4A78-8B93-C70C1F3E8F7A";
                default:
                    // When the file does not exist, nothing is looked up and execution falls
                    // through to return an empty string.
                    if (LoadConfig())
                    {
                        XmlElement setting = (XmlElement)SettingsDoc.SelectSingleNode(String.Format("//setting[@key = '{0}']", key));
                        if (setting != null)
                            return setting.GetAttribute("value");
                        else
                        {
                            // This key is the only one given a non-empty default. It is written
                            // through Set, so it is saved to disk.
                            if (key == "EPCISQueryEndPoint")
                            {
                                Set(key, "http://epcis.example:8081/query");
                                return "http://epcis.example:8081/query";
                            }
                            else
                            {
                                // The placeholder is added only in memory, with no save. For
                                // example, Get("Color") on a file without that key adds an entry
                                // with an empty value and returns "", and the next LoadConfig
                                // discards the entry.
                                SetValue(key, string.Empty);
                                return string.Empty;
                            }

                        }

                    }

                    break;

            }

            return "";

        }

        public static void Set(string key, string value)
        {
            // If the file is missing, the document keeps whatever it held before. SetValue then
            // builds on that, and SaveConfig creates the file.
            LoadConfig();
            SetValue(key, value);
            SaveConfig();
        }

        public static void Remove(string key)
        {
            LoadConfig();
            // Only the first element whose key attribute matches is removed. The file is saved
            // even when nothing matched.
            XmlElement setting = (XmlElement)SettingsDoc.SelectSingleNode(String.Format("//setting[@key = '{0}']", key));
            if (setting != null)
            {
                setting.ParentNode.RemoveChild(setting);
            }
            SaveConfig();
        }

        private static void SetValue(string key, string value)
        {


            // Creates the root element when the document has none, as happens when no file has
            // been loaded yet. New settings are appended under this root.
            if (SettingsDoc.SelectSingleNode("configuration") == null)
            {
                SettingsDoc.AppendChild(SettingsDoc.CreateElement("configuration"));
            }
            XmlElement setting = (XmlElement)SettingsDoc.SelectSingleNode(String.Format("//setting[@key = '{0}']", key));
            if (setting == null)
            {
                setting = SettingsDoc.CreateElement("setting");

                XmlAttribute keyAttribute = SettingsDoc.CreateAttribute("key");
                keyAttribute.Value = key;
                setting.Attributes.Append(keyAttribute);

                XmlAttribute valueAttribute = SettingsDoc.CreateAttribute("value");
                valueAttribute.Value = value;
                setting.Attributes.Append(valueAttribute);

                SettingsDoc.SelectSingleNode("configuration").AppendChild(setting);
            }
            else
            {
                // Covers a setting element that has a key but no value attribute; the attribute is
                // added rather than left missing.
                if (setting.HasAttribute("value"))
                {
                    setting.SetAttribute("value", value);
                }
                else
                {
                    XmlAttribute valueAttribute = SettingsDoc.CreateAttribute("value");
                    valueAttribute.Value = value;
                    setting.Attributes.Append(valueAttribute);
                }
            }
        }

        /// <summary>
        /// Returns false and swallows the exception if saving or changing the access rules fails,
        /// so callers such as Set never see the error.
        /// </summary>
        private static bool SaveConfig()
        {

            try
            {
          
                // The "file:\" prefix is stripped in case the location has it, so the path can be
                // used with the file APIs.
                string AssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace("file:\\", "");
                string ConfPath = Path.Combine(AssemblyPath, Nazwa_pliku);
                // Checked before saving, because the save itself creates the file.
                bool created = !System.IO.File.Exists(ConfPath);

                SettingsDoc.Save(Path.Combine(AssemblyPath, Nazwa_pliku));

                // When the file is first created, modify rights are granted to the account that
                // creates it, not to every account.
                if (created)
                {
                   FileInfo info=new FileInfo(ConfPath);

                  System.Security.AccessControl.FileSecurity fileSecurity= info.GetAccessControl();

                    fileSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, 
                        System.Security.AccessControl.FileSystemRights.Modify, 
                        System.Security.AccessControl.AccessControlType.Allow));
                  
                    info.SetAccessControl(fileSecurity);

                
                }

                return true;
            }

            catch (Exception)
            { 
            return false;
            }
            


        }

        /// <summary>
        /// Returns false without reading anything when the file does not exist. Otherwise it
        /// replaces the whole shared document with the file's current contents.
        /// </summary>
        private static bool LoadConfig()
        {
            string AssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace("file:\\", "");
            string ConfPath = Path.Combine(AssemblyPath, Nazwa_pliku);

            if (!System.IO.File.Exists(ConfPath))
            {
                return false;
            }
            else
            {
                SettingsDoc.Load(Path.Combine(AssemblyPath, Nazwa_pliku));
            }

         

            return true;

        }




        /// <summary>
        /// Backing store for Settings; it is cleared and refilled on each access rather than
        /// replaced.
        /// </summary>
        private static Dictionary<string, string> settings = new Dictionary<string, string>();

    }


}
