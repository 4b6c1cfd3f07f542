/*
 * Gives client code a single shared agent that talks to a local configuration service and a
 * notification service over named-pipe WCF channels. Each channel is built the first time it is
 * used and rebuilt after it faults or closes. Every channel gets a custom data contract resolver
 * that maps members declared as interfaces or lists to the concrete contract types in the tunnel
 * namespace. Register subscribes a handler to the callback object's state event, registers with
 * the notification service and starts a keep-alive timer; each tick pings both channels and
 * retries registration after a fault, until Deregister stops the timer. Most IManager methods pass
 * straight through to the configuration channel in a requestId form and a synchronous form. A
 * lock-guarded connection list is also defined, which drops stale entries that are not connected
 * whenever an item is added.
 */
using System;
using System.ServiceModel;
using System.Xml;
using System.Runtime.Serialization;
using CYVITIX.CommonInterfaces;
using CYVITIX.CommonInterfaces.Tunnel;
using CYVITIX.CommonServices.Tunnel;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace CYVITIX.CommonServices
{
    /// <summary>
    /// Turns xsi type names on the wire into CLR types and back for members declared as an
    /// interface or list, which the DataContractSerializer can't resolve by itself. The two methods
    /// must stay in step: a type that TryResolveType writes has to be readable again by
    /// ResolveName.
    /// </summary>
    internal class TunnelServicesTypeResolver : DataContractResolver
    {
        /// <summary>
        /// Only names whose namespace equals the CLR namespace of State are considered. Some cases
        /// also require a particular declared type, e.g. "State" becomes State only when the member
        /// is declared as IState, while the configuration and certificate types match on their name
        /// alone.
        /// </summary>
        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            // The namespace compared here is the plain CLR namespace string, the same one
            // TryResolveType writes, not a data contract namespace URI.
            if (typeNamespace == typeof(State).Namespace)
            {
                if (declaredType == typeof(IState) && typeName == nameof(State))
                {
                    return typeof(State);
                }
                if (declaredType == typeof(IConfigurationServiceResponse) && typeName == nameof(ConfigurationServiceResponse))
                {
                    return typeof(ConfigurationServiceResponse);
                }
                if (declaredType == typeof(IConnectionStateInfo) && typeName == nameof(ConnectionStateInfo))
                {
                    return typeof(ConnectionStateInfo);
                }
                if (typeName == nameof(CertificateData))
                {
                    return typeof(CertificateData);
                }
                // Arrays arrive under the element name plus "[]", because TryResolveType writes
                // Type.Name, and for CertificateData[] that is "CertificateData[]".
                if(typeName == $"{nameof(CertificateData)}[]")
                {
                    return typeof(CertificateData[]);
                }
                if(typeName == nameof(Configuration))
                {
                    return typeof(Configuration);
                }
                if (typeName == nameof(EndPointsConfiguration))
                {
                    return typeof(EndPointsConfiguration);
                }
                if (typeName == nameof(AzureConfiguration))
                {
                    return typeof(AzureConfiguration);
                }
                if (typeName == nameof(HttpsConfiguration))
                {
                    return typeof(HttpsConfiguration);
                }
                if (typeName == nameof(TcpConfiguration))
                {
                    return typeof(TcpConfiguration);
                }
                if (typeName == nameof(SystemConfiguration))
                {
                    return typeof(SystemConfiguration);
                }
                if(typeName == nameof(UserAuthentication))
                {
                    return typeof(UserAuthentication);
                }
                if (typeName == nameof(ProxyConfiguration))
                {
                    return typeof(ProxyConfiguration);
                }
                if (declaredType == typeof(IList<IConnectionStateInfo>) && typeName == nameof(ConnectionList))
                {
                    return typeof(ConnectionList);
                }
                // Both generic lists have the same Type.Name ("List`1"), so only the declared type
                // tells the IUserAuthentication list apart from the string list.
                if (declaredType == typeof(IList<IUserAuthentication>) && typeName == typeof(List<UserAuthentication>).Name)
                {
                    return typeof(List<UserAuthentication>);
                }
                if(declaredType == typeof(IList<string>) && typeName == typeof(List<string>).Name)
                {
                return typeof(List<string>);
                }
            }
            // Names that don't match, and any other namespace, go to the serializer's default
            // resolver, so ordinary known types keep working.
            return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, knownTypeResolver);
        }

        /// <summary>
        /// For the concrete tunnel types listed below, writes the CLR type name and CLR namespace
        /// as the xsi type and interns both strings in knownTypes. Every other type, the generic
        /// lists included, is left to the default resolver.
        /// </summary>
        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            string name = type.Name;
            string @namespace = type.Namespace;
            if (@namespace == typeof(State).Namespace)
            {
                if (type == typeof(State) ||
                    type == typeof(ConfigurationServiceResponse) ||
                    type == typeof(Configuration) ||
                    type == typeof(ConnectionStateInfo) ||
                    type == typeof(CertificateData) ||
                    type == typeof(CertificateData[]) ||
                    type == typeof(ConnectionList) ||
                    type == typeof(EndPointsConfiguration) ||
                    type == typeof(AzureConfiguration) ||
                    type == typeof(HttpsConfiguration) ||
                    type == typeof(TcpConfiguration) ||
                    type == typeof(SystemConfiguration) ||
                    type == typeof(ProxyConfiguration) ||
                    type == typeof(UserAuthentication))
                {
                    // XmlDictionary.Add returns the existing entry when the string was added
                    // before, so repeated serializations reuse one XmlDictionaryString per name.
                    typeName = this.knownTypes.Add(name);
                    typeNamespace = this.knownTypes.Add(@namespace);
                    return true;
                }
            }
            return knownTypeResolver.TryResolveType(type, declaredType, knownTypeResolver, out typeName, out typeNamespace);
        }

        /// <summary>
        /// Belongs to one resolver instance; each contract operation is given its own resolver, so
        /// these entries are not shared between operations.
        /// </summary>
        private XmlDictionary knownTypes = new XmlDictionary();
    }

    /// <summary>
    /// A list of connection states in which every member takes the same lock. Before each Add or
    /// Insert, entries whose State is not Connected and whose Timestamp is older than the expiry
    /// are removed, so stale entries go only on writes, never on reads. Example: with a 5-minute
    /// expiry, a Disconnected entry stamped 6 minutes ago is dropped on the next Add, while a
    /// Connected entry stays whatever its age.
    /// </summary>
    [DataContract]
    internal class ConnectionList : IList<IConnectionStateInfo>
    {
        /// <summary>
        /// The lock is the inner List's SyncRoot, so any other code that locks that same SyncRoot
        /// is serialised with these methods.
        /// </summary>
        public ConnectionList(TimeSpan expiredTimeDisconnectedConnection)
        {
            m_List = new List<IConnectionStateInfo>();
            m_ExpiredTime = expiredTimeDisconnectedConnection;
            m_LockObject = ((System.Collections.ICollection)m_List).SyncRoot;
        }

        /// <summary>
        /// Matches are copied into a separate list with ToList before any removal, because removing
        /// items while the Where query is being enumerated would invalidate its enumerator.
        /// </summary>
        private void CheckRemoveExpiredConnectionInfo()
        {           
            lock (m_LockObject)
            {
                var now = DateTimeOffset.UtcNow;
                var removeItems = m_List.Where(item => item.State != ConnectionStates.Connected && (now - item.Timestamp > m_ExpiredTime)).ToList();
                foreach(var item in removeItems)
                {
                    m_List.Remove(item);
                }
            }
        }
        


        #region IList implementation

        public int IndexOf(IConnectionStateInfo item)
        {
            lock (m_LockObject)
            {
                return m_List.IndexOf(item);
            }
        }

        /// <summary>
        /// Expired entries are removed first, so index applies to the list as it is after that
        /// removal. An index past the new Count makes the inner List throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, IConnectionStateInfo item)
        {
            CheckRemoveExpiredConnectionInfo();
            lock (m_LockObject)
            {
                m_List.Insert(index, item);
            }
        }

        public void RemoveAt(int index)
        {
            lock (m_LockObject)
            {
                m_List.RemoveAt(index);
            }
        }

        public IConnectionStateInfo this[int index]
        {
            get
            {
                lock (m_LockObject)
                {
                    return m_List[index];
                }
            }
            set
            {
                lock (m_LockObject)
                {
                    m_List[index] = value;
                }
            }
        }

        /// <summary>
        /// Removes expired entries, then appends; Count can therefore grow by less than one, or
        /// even shrink.
        /// </summary>
        public void Add(IConnectionStateInfo item)
        {
            CheckRemoveExpiredConnectionInfo();
            lock (m_LockObject)
            {
                m_List.Add(item);
            }
        }

        public void Clear()
        {
            lock (m_LockObject)
            {
                m_List.Clear();
            }
        }

        public bool Contains(IConnectionStateInfo item)
        {
            lock (m_LockObject)
            {
                return m_List.Contains(item);
            }
        }

        public void CopyTo(IConnectionStateInfo[] array, int arrayIndex)
        {
            lock (m_LockObject)
            {
                m_List.CopyTo(array, arrayIndex);
            }
        }

        public int Count
        {
            get
            {
                lock (m_LockObject)
                {
                    return m_List.Count;
                }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                lock (m_LockObject)
                {
                    return m_List.IsReadOnly;
                }
            }
        }

        public bool Remove(IConnectionStateInfo item)
        {
            lock (m_LockObject)
            {
                return m_List.Remove(item);
            }
        }

        public IEnumerator<IConnectionStateInfo> GetEnumerator()
        {
            lock (m_LockObject)
            {
                return m_List.GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            lock (m_LockObject)
            {
                return ((System.Collections.IEnumerable)m_List).GetEnumerator();
            }
        }

        #endregion

        readonly private IList<IConnectionStateInfo> m_List;
        /// <summary>
        /// Age beyond which an entry that is not connected gets removed. The comparison is a strict
        /// greater-than, so an entry exactly this old survives.
        /// </summary>
        readonly private TimeSpan m_ExpiredTime;
        readonly private object m_LockObject;
    }

    public class ConfigurationServiceAgent : IManager
    {
        #region The channel objects

        /// <summary>
        /// Only the first successful registration counts: while m_ClientId is non-empty, later
        /// calls return without attaching the handler. On a timeout or communication failure, the
        /// flag is set so the keep-alive tick retries, and subscribers at once receive a
        /// NoServerOrClient state. A RemoteDisableException is ignored without setting the flag, so
        /// it raises no state event.
        /// </summary>
        public void Register(EventHandler<ConfigurationServiceEventArgs> handler)
        {
            if (m_ClientId != Guid.Empty) { return; }
            m_CallbackInstance.ServiceStateChanged += handler;

            // Register on Notification service
            try
            {
                m_ClientId = NotificationChannel.RegisterClient();
            }
            catch (RemoteDisableException) { }
            catch (TimeoutException)
            {
                m_NewRegistrationNeeded = true;
            }
            catch (CommunicationException)
            {
                m_NewRegistrationNeeded = true;
            }
            finally
            {
                // The timer is created in finally, so it starts whatever the registration outcome.
                // With AutoReset false it fires once after 10 000 ms and the tick handler restarts
                // it, so ticks never overlap.
                m_KeepAlivetimer = new System.Timers.Timer { Interval = 10000, AutoReset = false };
                m_KeepAlivetimer.Elapsed += OnKeepAlivetimerElapsed;
                m_KeepAlivetimer.Start();
            }
            // Reached with the flag set only after a failed RegisterClient in this call, or after
            // an earlier config-channel fault that has not yet been followed by a successful
            // re-registration.
            if (!m_NewRegistrationNeeded) { return; }
            var serviceState = new State
            {
                Mode = Modes.NoServerOrClient
            };
            m_CallbackInstance.OnServiceStateChanged(serviceState);
        }

        /// <summary>
        /// Nulling the timer field is what ends the keep-alive cycle, because the tick handler
        /// restarts the timer only while the field is non-null. Errors while closing the timer are
        /// ignored.
        /// </summary>
        public void Deregister(EventHandler<ConfigurationServiceEventArgs> handler)
        {
            try
            {
                if (m_KeepAlivetimer != null)
                {
                    m_KeepAlivetimer.Close();
                    m_KeepAlivetimer.Elapsed -= OnKeepAlivetimerElapsed;
                    m_KeepAlivetimer = null;
                }
            }
            catch (Exception) { }

            try
            {
                if (m_CallbackInstance != null)
                {
                    m_CallbackInstance.ServiceStateChanged -= handler;
                }
                // Called with m_ClientId even when it is still Guid.Empty. Communication errors
                // are ignored and the id is cleared in either case, which lets a later Register
                // run again.
                NotificationChannel.DeregisterClient(m_ClientId);
            }
            catch (RemoteDisableException) { }
            catch (TimeoutException) { }
            catch (CommunicationException) { }

            m_ClientId = Guid.Empty;
        }
        #endregion

        /// <summary>
        /// Double-checked creation: the first check skips the lock when the channel is usable, and
        /// the check inside the lock keeps two threads from both replacing it. A faulted or closed
        /// channel is aborted and a new one is built on the next access.
        /// </summary>
        private IConfigurationServiceChannel ConfigChannel
        {
            get
            {
                if (m_ConfigChannel == null || m_ConfigChannel.State == CommunicationState.Faulted || m_ConfigChannel.State == CommunicationState.Closed)
                {
                    lock (m_LockObjectChannel)
                    {
                        if (m_ConfigChannel == null || m_ConfigChannel.State == CommunicationState.Faulted || m_ConfigChannel.State == CommunicationState.Closed)
                        {
                            DestroyOldConfigChannel();
                            m_ConfigChannel = CreateConfigServiceChannel();
                        }
                    }
                }
                return m_ConfigChannel;
            }
        }        

        /// <summary>
        /// Same pattern as ConfigChannel. Each new channel gets a fresh InstanceContext over the
        /// same m_CallbackInstance, so the event subscriptions carry over to the new channel.
        /// </summary>
        private INotificationServiceChannel NotificationChannel
        {
            get
            {
                if (m_NotificationChannel == null || m_NotificationChannel.State == CommunicationState.Faulted || m_NotificationChannel.State == CommunicationState.Closed)
                {
                    lock (m_LockObjectChannel)
                    {
                        if (m_NotificationChannel == null || m_NotificationChannel.State == CommunicationState.Faulted ||m_NotificationChannel.State == CommunicationState.Closed)
                        {
                            DestroyOldNotificationChannel();
                            m_NotificationChannel = CreateNotificationServiceChannel();
                        }
                    }
                }
                return m_NotificationChannel;
            }
        }

        //Singelton
        private static readonly Object s_LockObjectCurrentInstance = new Object();
        private static ConfigurationServiceAgent s_CurrentInstance;

        #region Constructor
        private ConfigurationServiceAgent()
        {
        }

        /// <summary>
        /// Lazily created singleton using double-checked locking. The constructor is private, so
        /// this property is the only way to obtain the agent, and callers see it only as IManager.
        /// </summary>
        public static IManager CurrentInstance
        {
            get
            {
                
                if (s_CurrentInstance == null)
                {
                    lock (s_LockObjectCurrentInstance)
                    {
                        if (s_CurrentInstance == null)
                        {
                            s_CurrentInstance = new ConfigurationServiceAgent();
                        }
                    }
                }
                return s_CurrentInstance;
            }
        }
        #endregion

        /// <summary>
        /// Every operation of the contract gets a DataContractSerializerOperationBehavior, added if
        /// missing, with its resolver set. This happens before CreateChannel, because the factory
        /// applies its behaviors when it opens, which CreateChannel triggers.
        /// </summary>
        private IConfigurationServiceChannel CreateConfigServiceChannel()
        {
            var binding = new NetNamedPipeBinding();
            var address = new EndpointAddress("net.pipe://localhost/S7TunnelConfiguration");

            var channelFactory = new ChannelFactory<IConfigurationServiceChannel>(binding, address);
            foreach (var operation in channelFactory.Endpoint.Contract.Operations)
            {
                var behavior = operation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operation);
                    operation.Behaviors.Add(behavior);
                }
                behavior.DataContractResolver = new TunnelServicesTypeResolver();
            }
            var configServiceChannel = channelFactory.CreateChannel();
            // Lets OnConfigChannelFaulted publish NoServerOrClient, flag re-registration and drop
            // the channel.
            configServiceChannel.Faulted += OnConfigChannelFaulted;
            return configServiceChannel;
        }
        private INotificationServiceChannel CreateNotificationServiceChannel()
        {
            // Duplex channel: calls that the notification service makes back to the client are
            // dispatched to m_CallbackInstance, which raises ServiceStateChanged.
            var context = new InstanceContext(m_CallbackInstance);
            var binding = new NetNamedPipeBinding();
            var address = new EndpointAddress("net.pipe://localhost/S7TunnelNotification");
            var pipeFactory = new DuplexChannelFactory<INotificationServiceChannel>(context, binding, address);

            foreach (var operation in pipeFactory.Endpoint.Contract.Operations)
            {
                var behavior = operation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(operation);
                    operation.Behaviors.Add(behavior);
                }
                behavior.DataContractResolver = new TunnelServicesTypeResolver();
            }

            var notificationChannel = pipeFactory.CreateChannel();
            notificationChannel.Faulted += OnNotificationChannelFaulted;
            return notificationChannel;
        }

        /// <summary>
        /// Detaches the fault handler first so the old channel's events no longer reach the agent,
        /// then uses Abort because a faulted channel can't be closed gracefully. Non-fatal
        /// exceptions are swallowed and fatal ones rethrown. The field is nulled even after a
        /// failure, so the next ConfigChannel access builds a new channel.
        /// </summary>
        private void DestroyOldConfigChannel()
        {
            try
            {
                if (m_ConfigChannel != null)
                {
                    m_ConfigChannel.Faulted -= OnConfigChannelFaulted;
                    m_ConfigChannel.Abort();
                }
            }
            catch (Exception ex)
            {
                if (ex.IsFatal()) { throw; }
            }
            m_ConfigChannel = null;
        }

        /// <summary>
        /// Same teardown for the notification channel. The field is nulled even when Abort throws a
        /// non-fatal exception.
        /// </summary>
        private void DestroyOldNotificationChannel()
        {
            try
            {
                if (m_NotificationChannel != null)
                {
                    m_NotificationChannel.Faulted -= OnConfigChannelFaulted;
                    m_NotificationChannel.Abort();
                }
            }
            catch (Exception ex)
            {
                if (ex.IsFatal()) { throw; }
            }
            m_NotificationChannel = null;
        }

        /// <summary>
        /// Marks the notification registration as needing renewal so the next keep-alive tick
        /// registers again, tells subscribers there is no server or client, and then drops the
        /// channel. The channel is rebuilt on its next use.
        /// </summary>
        private void OnConfigChannelFaulted(object sender, EventArgs e)
        {
            m_NewRegistrationNeeded = true;
            var serviceState = new State
            {
                Mode = Modes.NoServerOrClient
            };
            m_CallbackInstance.OnServiceStateChanged(serviceState);

            DestroyOldConfigChannel();
        }                

        

        /// <summary>
        /// Only drops the channel; the next NotificationChannel access builds a new one.
        /// </summary>
        private void OnNotificationChannelFaulted(object sender, EventArgs e)
        {     
            DestroyOldNotificationChannel();
        }

        #region IManager implementation

        /// <summary>
        /// Overloads that take a requestId return nothing here, while the matching parameterless or
        /// Sync overloads return the service's result. Each call goes through ConfigChannel, so a
        /// faulted channel is rebuilt before the call, and exceptions from the channel reach the
        /// caller.
        /// </summary>
        public void ActivateLocalMode(int requestId)
        {
            ConfigChannel.ActivateLocalMode(requestId);
        }

        public int ActivateLocalMode()
        {
            return ConfigChannel.ActivateLocalModeSync();
        }

        public void ActivateServerMode(int requestId)
        {
            ConfigChannel.ActivateServerMode(requestId);
        }

        public int ActivateServerMode()
        {
            return ConfigChannel.ActivateServerModeSync();
        }

        public void ActivateClientMode(int requestId)
        {
            ConfigChannel.ActivateClientMode(requestId);
        }

        public int ActivateClientMode()
        {
            return ConfigChannel.ActivateClientModeSync();
        }

        public void ReadClientConfiguration(int requestId)
        {
            ConfigChannel.ReadClientConfiguration(requestId);
        }

        public IConfiguration ReadClientConfiguration()
        {
            return ConfigChannel.ReadClientConfigurationSync();
        }

        public int ApplyClientConfiguration(IConfiguration newConfiguration)
        {
            return this.ConfigChannel.ApplyNewClientConfigurationSync(newConfiguration);
        }

        public void ApplyClientConfiguration(int requestId, IConfiguration newConfiguration)
        {
            this.ConfigChannel.ApplyNewClientConfiguration(requestId, newConfiguration);
        }

        public void ReadServerConfiguration(int requestId)
        {
            this.ConfigChannel.ReadServerConfiguration(requestId);
        }
        public IConfiguration ReadServerConfiguration()
        {
            return this.ConfigChannel.ReadServerConfigurationSync();
        }

        public void ApplyServerConfiguration(int requestId, IConfiguration newConfiguration)
        {
            this.ConfigChannel.ApplyServerConfiguration(requestId, newConfiguration);
        }

        public int ApplyServerConfiguration(IConfiguration newConfiguration)
        {
            return this.ConfigChannel.ApplyServerConfigurationSync(newConfiguration);
        }

        public void CreateImportCertificate(int requestId, string filePath)
        {
            ConfigChannel.CreateImportCertificate(requestId, filePath);
        }

        public IConfigurationServiceResponse CreateImportCertificate(string filePath)
        {
            return ConfigChannel.CreateImportCertificateSync(filePath);
        }

        public void CreateUserAuthCertificate(int requestId, string name,DateTime startTimeUtc, DateTime endTimeUtc, string filePath)
        { 
            ConfigChannel.CreateUserAuthCertificate(requestId, name, startTimeUtc, endTimeUtc, filePath);
        }

        public IConfigurationServiceResponse CreateUserAuthCertificate(string name, DateTime startTimeUtc, DateTime endTimeUtc, string filePath) 
        {
            return ConfigChannel.CreateUserAuthCertificateSync(name, startTimeUtc, endTimeUtc, filePath);
        }


        public void ImportCertificate(int requestId, Modes mode, string filePath)
        {
            ConfigChannel.ImportCertificate(requestId, mode, filePath);
        }

        public IConfigurationServiceResponse ImportCertificate(Modes mode, string filePath)
        {
            return ConfigChannel.ImportCertificateSync(mode, filePath);
        }

        public void ExportCertificate(int requestId, string thumbprint, Modes mode, string filePath)
        {
            ConfigChannel.ExportCertificate(requestId, thumbprint, mode, filePath);
        }

        public IConfigurationServiceResponse ExportCertificate(string thumbprint, Modes mode, string filePath)
        {
            return ConfigChannel.ExportCertificateSync(thumbprint, mode, filePath);
        }

        public void GetCertificatesFromStore(int requestId, Modes mode)
        {
            ConfigChannel.GetCertificatesFromStore(requestId, mode);
        }

        public IConfigurationServiceResponse GetCertificatesFromStore(Modes mode)
        {
            return ConfigChannel.GetCertificatesFromStoreSync(mode);
        }

        public void CheckTunnelConnection(int requestId, IConfiguration config)
        {
            ConfigChannel.CheckClientConnection4Config(requestId, config);
        }

        public int CheckTunnelConnection(IConfiguration config)
        {
            return ConfigChannel.CheckClientConnection4ConfigSync(config);
        }
        public void CheckLicence(int requestId)
        {
            ConfigChannel.CheckLicence(requestId);
        }

        public bool CheckLicence()
        {
            return ConfigChannel.CheckLicenceSync();
        }

        /// <summary>
        /// Unlike the other forwarding methods, this swallows RemoteDisableException, timeouts and
        /// communication errors and returns null, so callers must handle a null configuration.
        /// </summary>
        public IConfiguration GetClientConfiguration()
        {
            IConfiguration configuration = null;
            try
            {
                configuration = ConfigChannel.GetClientConfiguration();
            }
            catch (RemoteDisableException) { }
            catch (TimeoutException) { }
            catch (CommunicationException) { }
            return configuration;
        }
        #endregion

        #region Callback

        /// <summary>
        /// IncludeExceptionDetailInFaults makes WCF send details of exceptions thrown while
        /// handling a callback, including exceptions from subscriber handlers, back to the calling
        /// service as faults.
        /// </summary>
        [System.ServiceModel.CallbackBehaviorAttribute(IncludeExceptionDetailInFaults = true)]
        private class S7TunnelConfigurationCallbackInstance : IConfigurationServiceCallback
        {
            #region The IConfigurationServiceCallback implementation
            /// <summary>
            /// event witch is raised when new service state is received
            /// </summary>
            public event EventHandler<ConfigurationServiceEventArgs> ServiceStateChanged;

            /// <summary>
            /// called by the connection manager when the server will call the callback interface
            /// and th serivce notifies about new state (new ServiceData or new ConnectionStateInfo)
            /// </summary>
            /// <param name="tunnelState">serivce state inclusive service data and connection info</param>        
            public void OnServiceStateChanged(IState tunnelState)
            {
                // raise the state changed event
                if (ServiceStateChanged != null)
                {
                    // Handlers run synchronously on the calling thread: a WCF callback thread for
                    // service notifications, or the agent's own thread when Register or the fault
                    // handler publishes NoServerOrClient.
                    ServiceStateChanged(this, new ConfigurationServiceEventArgs
                    {
                        TunnelState = tunnelState
                    });
                }
            }

            #endregion
        }   // end element S7TunnelConfigurationCallbackInstance

        #endregion

        /// <summary>
        /// The one callback object used by every notification channel the agent creates, so
        /// subscriptions to ServiceStateChanged outlive channel rebuilds.
        /// </summary>
        private S7TunnelConfigurationCallbackInstance m_CallbackInstance = new S7TunnelConfigurationCallbackInstance();


        #region KeepAlive
        /// <summary>
        /// Each tick pings the notification channel and then the config channel, in separate try
        /// blocks, so a failure in one doesn't skip the other; all exceptions are ignored. Example:
        /// a config fault sets the flag; on the next tick KeepAlive succeeds, RegisterClient
        /// returns a new id and the flag is cleared. If KeepAlive throws instead, the flag stays
        /// set and the following tick tries again.
        /// </summary>
        private void OnKeepAlivetimerElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                try
                {
                    NotificationChannel.KeepAlive();
                    
                    //retry registration on notification need registration 
                    //(after change in notification service or reboot of notification service)
                    if (m_NewRegistrationNeeded)
                    {
                        m_ClientId = NotificationChannel.RegisterClient();
                    }
                    // Reached only when KeepAlive and any RegisterClient call returned without
                    // throwing.
                    m_NewRegistrationNeeded = false;
                }
                catch (Exception) { }
                try
                {
                        
                    // Reading ConfigChannel here also rebuilds a faulted config channel, so a
                    // replacement exists before the next IManager call.
                    ConfigChannel.KeepAlive();
                }
                catch (Exception)
                { }
            }
            finally
            {
                // The restart is skipped once Deregister has cleared the field, which ends the
                // keep-alive cycle.
                if (m_KeepAlivetimer != null)
                {
                    m_KeepAlivetimer.Start();
                }
            }
        }
        #endregion

        /// <summary>
        /// Has only a synchronous form with no requestId overload; exceptions from the channel
        /// reach the caller.
        /// </summary>
        public IConfigurationServiceResponse CreateExportCertificate(Modes mode, string name, DateTime startTimeUtc, DateTime endTimeUtc, string filePath, List<string> domainNames)
        {
            return ConfigChannel.CreateExportCertificate(mode, name, startTimeUtc, endTimeUtc, filePath, domainNames);
        }

        /// <summary>
        /// Guid.Empty means not registered. Register checks it to skip repeated registrations, the
        /// keep-alive tick replaces it after re-registering, and Deregister resets it.
        /// </summary>
        private System.Guid m_ClientId = Guid.Empty;
        private IConfigurationServiceChannel m_ConfigChannel;
        private INotificationServiceChannel m_NotificationChannel;
        /// <summary>
        /// Shared by both channel properties, so rebuilding one channel blocks rebuilding the other
        /// until it finishes.
        /// </summary>
        private readonly object m_LockObjectChannel = new object();
        /// <summary>
        /// Null means keep-alive is stopped; the tick handler checks this before it restarts the
        /// timer.
        /// </summary>
        System.Timers.Timer m_KeepAlivetimer = null;
        //Client get a fault and no new registration to the notification service happened
        bool m_NewRegistrationNeeded = false;
    }
}
