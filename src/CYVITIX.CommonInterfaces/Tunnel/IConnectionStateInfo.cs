using System;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    /// <summary>
    /// Snapshot of one connection. ErrorCode equals Errors.SCP_OK when there is no error, and
    /// ErrorMessage belongs to that code. Timestamp is when the snapshot was stored, not when the
    /// connection was made.
    /// </summary>
    public interface IConnectionStateInfo
    {
        /// <summary>
        /// Connection state.
        /// </summary>
        ConnectionStates State { get; }

        /// <summary>
        /// Client address (IP address or FQDN)
        /// </summary>
        string RemoteAddress { get; }

        /// <summary>
        /// Endpoint type.
        /// </summary>
        EndpointTypes EndpointType { get; }

        /// <summary>
        /// Timestamp of data store.
        /// </summary>
        DateTimeOffset Timestamp { get; }

        /// <summary>
        /// Indicates if the connection has open handles.
        /// </summary>
        bool OpenHandlesExists { get; }

        /// <summary>
        /// Connection error code.
        /// System.Error.SCP_OK, if no error is available.
        /// </summary>
        int ErrorCode { get; }

        /// <summary>
        /// Connection error message.
        /// </summary>
        string ErrorMessage { get; }
    }
}
