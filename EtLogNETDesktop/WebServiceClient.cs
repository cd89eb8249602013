using System.Net;
using TaltaLin;

namespace EtLogNETDesktop
{
    /// <summary>
    /// Client of the update service.
    /// </summary>
    public static class WebServiceClient
    {
        /// <summary>
        /// Asks the update service at the given address, or, when it is empty, at the one in the
        /// UpdateService setting, for the newest version; returns the answer as sent, a JSON
        /// string such as "2.9.19".
        /// </summary>
        public static string GetVersion(string address)
        {
            if (string.IsNullOrEmpty(address)) address = Config.Get("UpdateService");
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(address.TrimEnd('/') + "/GetVersion");
            }
        }
    }
}
