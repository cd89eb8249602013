/*
 * Holds licence and customer data in static properties, filled either from an encrypted licence
 * XML file or from fixed demo values. CheckLicence is the entry point: it reads the key and
 * licence settings and calls Load, which decrypts the file and passes it to Set. CheckLicence then
 * chooses demo mode or warns about expiry. When the NIF value is new, Set and SetDemo(true) store
 * it as active with ten SSCC counters for prefixes 0 to 9. SetDemo also swaps the main form's
 * background image. All database access goes through the one static EtLogEntities context db.
 */
using NorveNex;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using EtLogResources.Resources.Localization;
using LM = TaltaLin.Config;

namespace EtLogModel
{
    public static class UserInfo
    {
        public static bool lic_military { get; set; }
        public static DateTime lic_start { get; set; }
        public static int lic_limit_days { get; set; }
        public static bool lic_is_demo { get; set; }
        public static int DemoSSCCCounter = 15;

        public static string cus_id { get; set; }
        public static string cus_short_name { get; set; }
        public static string cus_long_name { get; set; }
        public static string cus_addr_street { get; set; }
        public static string cus_addr_city { get; set; }
        public static string cus_addr_zip { get; set; }
        public static string cus_gln { get; set; }
        public static string cus_location { get; set; }
        public static string cus_tel { get; set; }
        public static string cus_fax { get; set; }
        public static string cus_email { get; set; }
        /// <summary>
        /// Queried on every read: returns the prefix digit of the first active counter belonging to
        /// an active NIF, or null when there is none.
        /// </summary>
        public static string cus_prefix_digit
        {
            get
            {
                return db.SSCCCounters.Where(s => s.NIFs.nif_active == true && s.cnt_active).Select(s => s.cnt_prefix_digit).FirstOrDefault();
            }
        }

        /// <summary>
        /// Queried on every read: returns the value of the first NIF marked active, or null if none
        /// is.
        /// </summary>
        public static string cus_nif
        {
            get
            {
                return db.NIFs.Where(n => n.nif_active == true).Select(n => n.nif_value).FirstOrDefault();
            }
        }

        /// <summary>
        /// One context is shared by all members for the life of the process, so entities it has
        /// tracked stay cached between calls.
        /// </summary>
        private static EtLogEntities db = new EtLogEntities();

        /// <summary>
        /// With true, overwrites the customer and licence fields with fixed demo values; with
        /// false, only clears lic_is_demo and restores the normal background, leaving the other
        /// fields as they are.
        /// </summary>
        public static void SetDemo(bool demo)
        {
            if (demo == true)
            {
                cus_id = "0";
                cus_addr_city = "Testowice";
                cus_addr_street = "Testowa 19";
                cus_addr_zip = "00-000";
                cus_gln = "5900009933";
                cus_long_name = "DEMO Sp. z o.o.";
                cus_short_name = "DEMO Sp. z o.o.";
                lic_start = DateTime.Now;
                lic_limit_days = 10845;
                lic_is_demo = true;
                lic_military = true;

                //aktywny jest tylko jeden NIF
                var newNIF = "5900009933";
                EtLogModel.NIFs nif = db.NIFs.Where(n => n.nif_value == newNIF).FirstOrDefault();
                if (nif == null)
                {
                    // Unlike Set, which only deactivates old NIFs, demo mode deletes every NIF and
                    // every counter before adding its own.
                    foreach (EtLogModel.NIFs n in db.NIFs)
                    {
                        db.NIFs.Remove(n);
                    }

                    foreach (EtLogModel.SSCCCounters sc in db.SSCCCounters)
                    {
                        db.SSCCCounters.Remove(sc);
                    }

                    nif = new EtLogModel.NIFs()
                    {
                        nif_value = newNIF,
                        nif_active = true
                    };
                    db.NIFs.Add(nif);

                    // Creates counters for prefix digits 0 through 9, all starting at 0, with only
                    // prefix 0 active; cus_prefix_digit therefore reads "0" afterwards.
                    for (int i = 0; i <= 9; i++)
                    {
                        EtLogModel.SSCCCounters counter = new EtLogModel.SSCCCounters()
                        {
                            cnt_prefix_digit = i.ToString(),
                            cnt_value = 0,
                            cnt_active = i == 0 ? true : false
                        };

                        nif.SSCCCounters.Add(counter);
                    }

                    db.SaveChanges();
                }

                // Needs a form named FormMain to be open; otherwise the indexer returns null and
                // this line throws.
                System.Windows.Forms.Application.OpenForms["FormMain"].BackgroundImage = EtLogResources.Properties.Resources.EtLog_BW_demo;
            }
            else
            {
                lic_is_demo = false;
                System.Windows.Forms.Application.OpenForms["FormMain"].BackgroundImage = EtLogResources.Properties.Resources.EtLog_BW;
            }
        }

        /// <summary>
        /// Expects the decrypted layout licence/licence_data; a missing element throws on Value and
        /// the catch shows the error, while fields assigned before that point keep their new
        /// values.
        /// </summary>
        public static void Set(XDocument doc)
        {
            try
            {
                cus_id = doc.Element("licence").Element("licence_data").Element("cus_id").Value;
                cus_addr_city = doc.Element("licence").Element("licence_data").Element("cus_addr_city").Value;
                cus_addr_street = doc.Element("licence").Element("licence_data").Element("cus_addr_street").Value;
                cus_addr_zip = doc.Element("licence").Element("licence_data").Element("cus_addr_zip").Value;
                cus_gln = doc.Element("licence").Element("licence_data").Element("cus_gln").Value;
                cus_location = doc.Element("licence").Element("licence_data").Element("cus_location").Value;
                cus_long_name = doc.Element("licence").Element("licence_data").Element("cus_long_name").Value;
                cus_short_name = doc.Element("licence").Element("licence_data").Element("cus_short_name").Value;
                lic_start = DateTime.Parse(doc.Element("licence").Element("licence_data").Element("lic_start").Value);
                lic_limit_days = int.Parse(doc.Element("licence").Element("licence_data").Element("lic_limit_days").Value);
                lic_is_demo = bool.Parse(doc.Element("licence").Element("licence_data").Element("lic_is_demo").Value);
                cus_email = doc.Element("licence").Element("licence_data").Element("cus_email").Value;
                cus_tel = doc.Element("licence").Element("licence_data").Element("cus_tel").Value;
                cus_fax = doc.Element("licence").Element("licence_data").Element("cus_fax").Value;
                lic_military = true;

                //aktywny jest tylko jeden NIF
                var newNIF = doc.Element("licence").Element("licence_data").Element("cus_nif").Value;
                // When the NIF is already stored, the active flags on all NIFs are left unchanged.
                EtLogModel.NIFs nif = db.NIFs.Where(n => n.nif_value == newNIF).FirstOrDefault();
                if (nif == null)
                {
                    // Old NIFs are deactivated, not deleted, so their counters and values remain
                    // in the database.
                    foreach (EtLogModel.NIFs n in db.NIFs)
                    {
                        n.nif_active = false;
                    }

                    nif = new EtLogModel.NIFs()
                    {
                        nif_value = newNIF,
                        nif_active = true
                    };
                    db.NIFs.Add(nif);

                    for (int i = 0; i <= 9; i++)
                    {
                        EtLogModel.SSCCCounters counter = new EtLogModel.SSCCCounters()
                        {
                            cnt_prefix_digit = i.ToString(),
                            cnt_value = 0,
                            cnt_active = i == 0 ? true : false
                        };

                        nif.SSCCCounters.Add(counter);
                    }

                    db.SaveChanges();
                }

                // - nawet jeżeli NIF istnieje, to za wypadek podpowiedzi i jeżeli nie ma licznika dla prefixu 9 to zostanie on dodany
                if (nif.SSCCCounters.Where(x => x.cnt_prefix_digit == "9").Count() == 0)
                {
                    EtLogModel.SSCCCounters counter = new EtLogModel.SSCCCounters() { cnt_prefix_digit = "9", cnt_value = 0, cnt_active = false };
                    nif.SSCCCounters.Add(counter);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(EtLogStrings.General_LicenceReadError + ex.Message + "\r\n\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The key setting serves as the decryption password, and the licence file is the licence
        /// setting joined to AppPath.
        /// </summary>
        public static bool Load()
        {
            return Load(LM.Get("key"), System.IO.Path.Combine(LM.Get("AppPath"), LM.Get("licence")));
        }

        public static bool Load(string pass, string file)
        {
            XDocument doc = null;
            // These settings, not the arguments, decide whether a failure falls back to demo mode.
            string myKeyPath = LM.Get("key");
            string myLicPath = LM.Get("licence");

            try
            {
                doc = XDocument.Load(file);
                // The licence element's text is decrypted and parsed as XML, replacing its
                // children so that Set can find licence_data inside.
                doc.Element("licence").ReplaceNodes(XElement.Parse(Tools.Decrypt(doc.Element("licence").Value, pass)));
                // Set catches its own exceptions, so a missing field there does not reach the
                // handlers below, and Load still returns true.
                Set(doc);
            }
            catch (XmlException)
            {
                // Demo mode is forced only when a setting is empty; otherwise the current state
                // stays and only the warning is shown.
                if (string.IsNullOrEmpty(myKeyPath) || string.IsNullOrEmpty(myLicPath))
                    SetDemo(true);

                System.Windows.Forms.MessageBox.Show(EtLogStrings.General_LicenceFileDamaged, EtLogStrings.General_LicenceActivationMessageTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                if (string.IsNullOrEmpty(myKeyPath) || string.IsNullOrEmpty(myLicPath))
                    SetDemo(true);
                System.Windows.Forms.MessageBox.Show(EtLogStrings.General_KeyFileNotMatch, EtLogStrings.General_LicenceActivationMessageTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            catch (Exception)
            {
                // Any other failure, such as a missing file, returns false without a message.
                if (string.IsNullOrEmpty(myKeyPath) || string.IsNullOrEmpty(myLicPath))
                    SetDemo(true);
                return false;
            }

            // Applies the flag read from the licence, which sets the matching background and, for
            // a demo licence, the demo data.
            SetDemo(lic_is_demo);
            return true;
        }

        //nakłada blokadę na wykonanie programu jeżeli licencja przestarzała
        public static void CheckLicence()
        {
            string myKeyPath = LM.Get("key");
            string myLicPath = LM.Get("licence");

            // An empty key or licence setting means there is no licence to read, so demo mode
            // starts at once.
            if (string.IsNullOrEmpty(myKeyPath) || string.IsNullOrEmpty(myLicPath))
            {
                SetDemo(true);
                System.Windows.Forms.MessageBox.Show(EtLogStrings.General_NoLicence, "EtLogNet");
            }
            else
            {
                // The result is ignored; the checks below use whatever lic_is_demo, lic_start and
                // lic_limit_days now hold.
                UserInfo.Load();

                if (lic_is_demo)
                {
                    SetDemo(true);
                }
                else
                {
                    // The licence ends lic_limit_days after lic_start; with a limit of 30, day 31
                    // is past the end and demo mode is set. If the end is not yet past but fewer
                    // than 14 days remain, a warning shows the remaining days, for example 10 when
                    // the end is 10 days away.
                    if (lic_start.AddDays(lic_limit_days) < DateTime.Now.Date)
                    {
                        SetDemo(true);
                        System.Windows.Forms.MessageBox.Show(EtLogStrings.General_NoActiveLicence, "EtLogNet");
                    }
                    else
                        if (Math.Abs(DateTime.Now.Date.Subtract(lic_start.AddDays(lic_limit_days)).TotalDays) < 14)
                        System.Windows.Forms.MessageBox.Show(string.Format(EtLogStrings.General_TimeToLicenceEnd, lic_start.AddDays(lic_limit_days).Subtract(DateTime.Now.Date).TotalDays), "EtLogNet");
                }
            }
        }
    }
}
