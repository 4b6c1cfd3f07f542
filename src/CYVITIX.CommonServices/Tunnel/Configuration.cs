/*
 * Holds the tunnel configuration tree (version, system settings, endpoint sections, proxy settings
 * and an id) as a data contract, and fills each section with defaults when constructed. ToString
 * flattens the system and endpoint values into key=value lines, leaving out proxy settings and Id.
 * DeepCopy clones the whole tree by a serialization round-trip through Helper.MakeDeepCopy.
 */
namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Text;

    /// <summary>
    /// The configuration.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Configuration : IConfiguration
    {
        /// <summary>
        /// OptionalField lets formatters for [Serializable] types read older streams that lack this
        /// field without failing.
        /// </summary>
        [OptionalField(VersionAdded = 3)] [DataMember] private IProxyConfiguration m_ProxyConfiguration;

        /// <summary>
        /// Gets or sets the configuration version
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// System configuration.
        /// </summary>
        [DataMember]
        public ISystemConfiguration System { get; set; }

        /// <summary>
        /// The endpoints configuration section.
        /// </summary>
        [DataMember]
        public IEndPointsConfiguration EndPoints { get; set; }

        [DataMember]
        public IProxyConfiguration ProxyConfiguration
        {
            get { return m_ProxyConfiguration; }
            set { m_ProxyConfiguration = value; }
        }

        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        public Configuration()
            : base()
        {
            // Created up front so a newly constructed configuration has a non-null proxy section.
            this.m_ProxyConfiguration = new ProxyConfiguration();

            this.Version = "4.0";
            // Guid.Empty stands for an id that has not been assigned yet.
            Id = Guid.Empty;

            // Defaults are a 30 second reconnect timeout and 5 retries; the empty lists let
            // callers add entries without null checks.
            this.System = new SystemConfiguration() { FaultReconnectRetries = 5, ReconnectTimeout = 30, Version = "2.0", ThumbprintsAuthUsers = new List<string>(), Authentications = new List<IUserAuthentication>() };
            // Only TCP starts active, on port 9022; HTTPS and Azure exist but are inactive with
            // empty strings, so ToString can read every section.
            this.EndPoints = new EndPointsConfiguration()
            {
                Version = "1.0",
                Tcp = new TcpConfiguration() { Active = true, HostName = "pg.automation.dom", Port = 9022, Version = "1.0" },
                Https = new HttpsConfiguration() { Active = false, CertificateThumbprint = "", Url = "", Version = "1.0" },
                Azure = new AzureConfiguration() { Active = false, ServiceNamespace = "", ServicePath = "", SharedSecretProvider = "", SharedSecretValue = "", Version = "1.0" }
            };
        }

        /// <summary>
        /// Reads System and EndPoints without null checks, so a configuration missing a section
        /// throws here; a default instance starts with ReconnectTimeout=30,
        /// FaultReconnectRetries=5, TCP_Active=True, each on its own line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("ReconnectTimeout=" + this.System.ReconnectTimeout.ToString());
            stringBuilder.AppendLine("FaultReconnectRetries=" + this.System.FaultReconnectRetries.ToString());
            stringBuilder.AppendLine("TCP_Active=" + EndPoints.Tcp.Active.ToString());
            stringBuilder.AppendLine("TCP_HostName=" + EndPoints.Tcp.HostName);
            stringBuilder.AppendLine("TCP_Port=" + EndPoints.Tcp.Port);
            stringBuilder.AppendLine("HTTPS_Active=" + EndPoints.Https.Active.ToString());
            stringBuilder.AppendLine("HTTPS_Url=" + EndPoints.Https.Url);
            stringBuilder.AppendLine("HTTPS_CertificateThumbprint=" + EndPoints.Https.CertificateThumbprint);
            stringBuilder.AppendLine("Azure_Active=" + EndPoints.Azure.Active.ToString());
            stringBuilder.AppendLine("Azure_ServiceNamespace=" + EndPoints.Azure.ServiceNamespace);
            stringBuilder.AppendLine("Azure_ServicePath=" + EndPoints.Azure.ServicePath);
            stringBuilder.AppendLine("Azure_SharedSecretProvider=" + EndPoints.Azure.SharedSecretProvider);
            stringBuilder.AppendLine("Azure_SharedSecretValue=" + EndPoints.Azure.SharedSecretValue);
            return stringBuilder.ToString();
        }
        /// <summary>
        /// The copy is a separate object graph, so changing it leaves this instance untouched.
        /// </summary>
        public IConfiguration DeepCopy()
        {
            return Helper.MakeDeepCopy<Configuration>(this);
        }
    }
}
