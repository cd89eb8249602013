using System;
using System.Runtime.Serialization;

namespace DataContracts
{
    /// <summary>
    /// Provides information to clients about updated data/software on the server.
    /// </summary>
    [DataContract]
    public class UpdateManifest
    {
        /// <summary>
        /// Both members are serialized, so clients read the server version together with its date.
        /// </summary>
        [DataMember]
        public string ServerVersion { get; set; }

        [DataMember]
        public DateTime VersionDate { get; set; } 
    }
}
