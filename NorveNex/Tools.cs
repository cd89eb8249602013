using System;
using System.Text;
using System.Security.Cryptography;

namespace NorveNex
{
    public class Tools
    {
        /// <summary>
        /// True only when the whole string parses as a 32-bit int, so "42" passes but "3000000000"
        /// fails on overflow, and null or empty gives false.
        /// </summary>
        public static bool IsInteger(string Value)
        {
            int test;
            return Int32.TryParse(Value, out test);
        }

        public static string Encrypt(string toEncrypt, string key)
        {
            byte[] keyHash, buff;

            // These are the UTF-8 bytes of the plaintext, not of the key.
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
            // The 16-byte MD5 digest becomes the TripleDES key, so a key string of any length
            // yields a key of usable size.
            keyHash = md5Provider.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
            md5Provider.Clear();
            TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
            tripleDESCryptoServiceProvider.Key = keyHash;
            tripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
            tripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tripleDESCryptoServiceProvider.CreateEncryptor();
            buff = cTransform.TransformFinalBlock(keyArray, 0, keyArray.Length);
            tripleDESCryptoServiceProvider.Clear();
            // The cipher bytes are returned as Base64 text, which is the form Decrypt expects.
            return Convert.ToBase64String(buff, 0, buff.Length);
        }


        /// <summary>
        /// Decrypt a string using a key.
        /// 
        /// Will throw an exception if not possible. Or output a string.Empty.
        /// </summary>
        public static string Decrypt(string toDecrypt, string key)
        {
            try
            {
                // Input that is not valid Base64 throws FormatException here, which the catch
                // below does not handle.
                byte[] keyArray = Convert.FromBase64String(toDecrypt);
                byte[] keyHash, buff;
                MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
                keyHash = md5Provider.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                md5Provider.Clear();
                TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                tripleDESCryptoServiceProvider.Key = keyHash;
                tripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
                tripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = tripleDESCryptoServiceProvider.CreateDecryptor();
                buff = cTransform.TransformFinalBlock(keyArray, 0, keyArray.Length);
                tripleDESCryptoServiceProvider.Clear();
                return UTF8Encoding.UTF8.GetString(buff);

            }
            catch (CryptographicException)
            {
                // Only cryptographic failures, such as bad padding after decrypting with a
                // different key, become an empty string.
                return string.Empty;
            }
        }


        public static void LogErr(Exception ex)
        {
            logIt(string.Format("[ERROR]: {0}\r\n{1}", ex.Message, ex.StackTrace));

            // The inner exception is logged only when the outer message mentions one and it is
            // actually present.
            if (ex.Message.Contains("inner exception") && ex.InnerException != null)
            {
                logIt(string.Format("[EXCEPTION]: {0}\r\n{1}", ex.InnerException.Message, ex.InnerException.StackTrace));
            }
        }

        public static void logIt(string tekst)
        {

            // Any error while writing, including a null entry assembly, is swallowed by the empty
            // catch, so logging never throws.
            try
            {
                string logName = System.IO.Path.Combine(
                    System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetEntryAssembly().Location), "log");


                string dt = string.Format("{0:yyyy}-{0:MM}-{0:dd} {0:HH}:{0:mm}:{0:ss}", DateTime.Now);

               
                // The first 10 characters of the stamp are its date part, so each day's entries
                // append to their own file, named "log-" plus that date and ".txt", beside the
                // entry assembly.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(string.Format("{0}-{1}.txt", logName, dt.Substring(0, 10)), true, Encoding.UTF8))
                {
                    sw.Write(string.Format("{0} -> {1}\r\n", dt, tekst));
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        public static void logEvent(string tekst)
        {

            string srcName = "EtLogNet";
            var evLog = "Application";
            // The source is registered on first use, before any entry is written under it.
            if (!System.Diagnostics.EventLog.SourceExists(srcName))
            {
                System.Diagnostics.EventLog.CreateEventSource(srcName, evLog);
            }

            // Every entry is written as a warning with the same fixed event ID.
            System.Diagnostics.EventLog.WriteEntry(srcName, tekst,
                System.Diagnostics.EventLogEntryType.Warning, 234);

        }


    }

    public static class CopyrightText
    {
        public const string AsString = "© 2024";
    }

    public static class ProductName
    {
        public const string AsString = "EtLog";
    }

    public static class Version
    {
        public const string AsString = "2.9.18";
    }

}
