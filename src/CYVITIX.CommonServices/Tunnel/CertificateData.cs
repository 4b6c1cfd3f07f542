using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CYVITIX.CommonInterfaces.Tunnel;

namespace CYVITIX.CommonServices.Tunnel
{
    /// <summary>
    /// Only properties marked [DataMember] are carried by data contract serialization, so a new
    /// property needs the attribute. Renaming one changes its serialized name unless Name is set on
    /// the attribute.
    /// </summary>
    [DataContract]
    internal class CertificateData : ICertificateData
    {
        /// <summary>
        /// Client file path (server certificates)
        /// </summary>
        [DataMember]
        public string FilePath { get; set; }
 
        /// <summary>
        /// Certificate name (common name in user certificates)
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Certificate thumbprint
        /// </summary>
        [DataMember]
        public string Thumbprint { get; set; }
        /// <summary>
        /// Certificate start date
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Certificate end date
        /// </summary>
        [DataMember]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Serialized like the other members; changing its type alters the contract.
        /// </summary>
        [DataMember]
        public Modes Mode { get; set; }
    }  
}
