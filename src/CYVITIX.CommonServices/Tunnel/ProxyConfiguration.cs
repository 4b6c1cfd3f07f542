namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The proxy configuration section.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProxyConfiguration : IProxyConfiguration
    {
        /// <summary>Gets or sets the version.</summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>Gets or sets the URL.</summary>
        [DataMember]
        public string Url { get; set; }

        /// <summary>Gets or sets the user.</summary>
        [DataMember]
        public string User { get; set; }

        /// <summary>Gets or sets the pass.</summary>
        [DataMember]
        public byte[] Pass { get; set; }
    }
}
