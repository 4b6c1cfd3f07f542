namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The state.
    /// </summary>
    [DataContract]
    internal class State : IState
    {
        /// <summary>
        /// Gets or sets the current tunnel mode.
        /// </summary>
        [DataMember]
        public Modes Mode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tunnel is active or not.
        /// </summary>
        [DataMember]
        public bool IsTunnelActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether simatic net is installed or not.
        /// </summary>
        [DataMember]
        public bool IsSimaticNetInstalled { get; set; }

        /// <summary>
        /// Gets or sets the list of active endpoints.
        /// </summary>
        [DataMember]
        public IList<EndpointTypes> ActiveEndpoints { get; set; }

        /// <summary>
        /// Gets or sets the list of active connection.
        /// </summary>
        [DataMember]
        public IList<IConnectionStateInfo> ActiveConnections { get; set; }

        /// <summary>
        /// Gets or sets the in use configuration.
        /// </summary>
        [DataMember]
        public IConfiguration UsedConfiguration { get; set; }

        /// <summary>Gets or sets the last executed command.</summary>
        [DataMember]
        public IConfigurationServiceResponse LastExecutedCommand { get; set; }

        /// <summary>Gets or sets the lock object.</summary>
        [IgnoreDataMember]
        private object m_LockObject = new object ();

        /// <summary>
        /// initializes a new instance of the <see cref="State"/> class.
        /// </summary>
        public State()
        {
            // Defaults apply to new instances only, because deserialization skips constructors.
            // With a one-minute expiry, a connection that is not Connected and older than a minute
            // is dropped on the next add.
            this.ActiveEndpoints = new List<EndpointTypes>();
            this.ActiveConnections = new ConnectionList(new TimeSpan(0, 1, 0));
            this.LastExecutedCommand = new ConfigurationServiceResponse();
        }

        /// <summary>
        /// Sets the shared lock object to the specified object.
        /// </summary>
        /// <param name="lockObject">
        /// The object to be the shared lock object.
        /// </param>
        public void SetLockObject(object lockObject)
        {
            // Lets the owner share its own lock, so DeepCopy and ResetActiveConnectionsList
            // exclude the owner's other updates.
            this.m_LockObject = lockObject;
        }

        /// <summary>
        /// Creates the lock object of a deserialized state, since deserialization skips the field initializers.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            this.m_LockObject = new object();
        }

        public State DeepCopy()
        {
            State result;
            lock (m_LockObject)
            {
                // Copied under the lock so no other holder of the lock changes the state mid-copy.
                result = Helper.MakeDeepCopy<State> (this);
            }
            return result;
        }

        public void ResetActiveConnectionsList()
        {
            lock (m_LockObject)
            {
                // A new list replaces the old one instead of clearing it, so copies or enumerators
                // holding the old list keep their entries.
                this.ActiveConnections = new ConnectionList (new TimeSpan (0, 1, 0));
            }
        }
    }
}
