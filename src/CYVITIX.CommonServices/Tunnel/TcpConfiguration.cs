namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The TCP configuration section.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TcpConfiguration : ITcpConfiguration
    {
        /// <summary>
        /// Gets or sets the version number of this section.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the TCP endpoint (listener) is active or not.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the name of the underlying interface to use.
        /// </summary>
        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the TCP port to bind the TCP endpoint to.
        /// </summary>
        [DataMember]
        public uint Port { get; set; }
    }
}
