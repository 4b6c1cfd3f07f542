namespace CYVITIX.CommonServices.Tunnel
{
    using System;
    using System.Runtime.Serialization;
    using CYVITIX.CommonInterfaces.Tunnel;

    /// <summary>
    /// The Azure configuration section.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AzureConfiguration : IAzureConfiguration
    {
        /// <summary>
        /// Gets or sets the version number of this configuration.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the Azure endpoint (listener) is active or not.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the service namespace.
        /// </summary>
        [DataMember]
        public string ServiceNamespace { get; set; }

        /// <summary>
        /// Gets or sets the service path.
        /// </summary>
        [DataMember]
        public string ServicePath { get; set; }

        /// <summary>
        /// Gets or sets the provider which contains the shared secret.
        /// </summary>
        [DataMember]
        public string SharedSecretProvider { get; set; }

        /// <summary>
        /// Gets or sets the Azure shared secret.
        /// </summary>
        [DataMember]
        public string SharedSecretValue { get; set; }
    }
}
