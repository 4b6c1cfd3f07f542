namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The endpoints configuration section.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EndPointsConfiguration : IEndPointsConfiguration
    {
        /// <summary>
        /// Gets or sets the version number of this section.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the TCP configuration section.
        /// </summary>
        [DataMember]
        public ITcpConfiguration Tcp { get; set; }

        /// <summary>
        /// Gets or sets the HTTPS configuration section.
        /// </summary>
        [DataMember]
        public IHttpsConfiguration Https { get; set; }

        /// <summary>
        /// Gets or sets the Azure configuration section.
        /// </summary>
        [DataMember]
        public IAzureConfiguration Azure { get; set; }
    }
}
