using System;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    /// <summary>
    /// Result holds an Errors code, with SCP_OK meaning success. Data is untyped, so read it
    /// together with Command and Result.
    /// </summary>
    public interface IConfigurationServiceResponse
    {
        /// <summary>
        /// Command to execute.
        /// </summary>
        Commands Command { get; }

        /// <summary>
        /// Request number to identify an answer.
        /// </summary>
        int RequestId { get; }

        /// <summary>
        /// Error code.
        /// </summary>
        int Result { get; }

        /// <summary>
        /// Time stamp.
        /// </summary>
        DateTimeOffset TimeStamp { get; }

        /// <summary>
        /// Response data.
        /// </summary>
        object Data { get; }
    }
}
