namespace CYVITIX.CommonServices.Tunnel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using CYVITIX.CommonInterfaces.Tunnel;

    /// <summary>
    /// One tunnel connection as sent over the pipe; State and Timestamp decide when ConnectionList
    /// drops it.
    /// </summary>
    [DataContract]
    internal class ConnectionStateInfo : IConnectionStateInfo
    {
        /// <summary>
        /// The current state of the connection.
        /// </summary>
        [DataMember]
        public ConnectionStates State { get; set; }

        /// <summary>
        /// A string representation of the remote address.
        /// </summary>
        [DataMember]
        public string RemoteAddress { get; set; }

        /// <summary>
        /// The type of the endpoint.
        /// </summary>
        [DataMember]
        public EndpointTypes EndpointType { get; set; }

        /// <summary>
        /// Timestamp of the last state transition.
        /// </summary>
        [DataMember]
        public DateTimeOffset Timestamp { get; set; }

        /// <summary>
        /// The list of open S7-Dos handles.
        /// </summary>
        [DataMember]
        public List<int> S7DosHandles { get; set; }

        /// <summary>
        /// Any error code if the connection is in an error state else zero.
        /// </summary>
        [DataMember]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Any error message if the connection is in an error state else empty string.
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets a value indicating whether at least one open handle exists.
        /// </summary>
        [IgnoreDataMember]
        public bool OpenHandlesExists
        {
            // Requires S7DosHandles to be set; a null list throws here.
            get { return S7DosHandles.Count > 0; }
        }

        /// <summary>
        /// Gets or sets the client ID.
        /// </summary>
        [DataMember]
        public Guid ClientID { get; set; }

        /// <summary>Gets or sets the time stamp last keep alive.</summary>
        [DataMember]
        public long TimeStampLastKeepAlive { get; set; }

        /// <summary>Gets or sets the process id of the client.</summary>
        [DataMember]
        public int ProcessId { get; set; }

        /// <summary>
        /// Gets or sets the name of the client process.
        /// </summary>
        [DataMember]
        public string ProcessName { get; set; }

        /// <summary>
        /// Copies by a serializer round trip, using the tunnel resolver so interface-typed members
        /// keep their concrete classes.
        /// </summary>
        public ConnectionStateInfo DeepCopy()
        {
            using (MemoryStream memoryStream = new MemoryStream ())
            {
                // Arguments: no extra known types, no item limit, extension data kept, object
                // references preserved so shared instances stay shared, no surrogate.
                DataContractSerializer data = new DataContractSerializer (typeof(ConnectionStateInfo), null, Int32.MaxValue, false, true, null, new TunnelServicesTypeResolver ());
                data.WriteObject (memoryStream, this);
                // Rewinds the stream so reading starts at the written object.
                memoryStream.Position = 0;
                return (ConnectionStateInfo) data.ReadObject (memoryStream);
            }
        }
    }
}
