namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The system configuration section.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SystemConfiguration : ISystemConfiguration
    {
        /// <summary>
        /// Gets or sets the Version number.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the time span, in seconds, after which the tunnel service tries to reconnect.
        /// </summary>
        [DataMember]
        public int ReconnectTimeout { get; set; }

        /// <summary>
        /// Gets or sets the number of reconnect retries to try after the service became faulted.
        /// </summary>
        [DataMember]
        public int FaultReconnectRetries { get; set; }

        /// <summary>
        /// Streams written before version 4 lack this field. OptionalField lets them load, but the
        /// list is then null rather than empty, so readers must allow for null.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        [DataMember]
        private List<string> m_ThumbprintsAuthUsers;

        /// <summary>
        /// List of thumbprints of user certificates which are able to log in.
        /// </summary>
        [DataMember]
        public List<string> ThumbprintsAuthUsers
        {
            get { return m_ThumbprintsAuthUsers; } set { m_ThumbprintsAuthUsers = value; }
        }

        /// <summary>
        /// Only this field is a data member, not the property, so the list is serialized once under
        /// the field's name. It is null when loaded from pre-version-4 streams.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        [DataMember]
        private List<IUserAuthentication> m_Authentications;

        /// <summary>
        /// List of <see cref="IUserAuthentication"/> which are used to authenticate during logging in.
        /// </summary>
        public List<IUserAuthentication> Authentications
        {
            get { return m_Authentications; }
            set { m_Authentications = value; }
        }
    }
}
