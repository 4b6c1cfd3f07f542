namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The HTTPS configuration section.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HttpsConfiguration : IHttpsConfiguration
    {
        /// <summary>
        /// Gets or sets the version number of this configuration.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the HTTPS endpoint (listener) is active or not.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the URL to bind the HTTPS endpoint to.
        /// </summary>
        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets the server certificate by its thumbprint.
        /// </summary>
        [DataMember]
        public string CertificateThumbprint { get; set; }
    }
}
