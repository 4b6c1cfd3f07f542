using System;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    /// <summary>
    /// Read-only description of a stored certificate. Thumbprint is the value that
    /// ExportCertificate and IHttpsConfiguration.CertificateThumbprint take. Mode tells whether it
    /// came from the client store or the server store.
    /// </summary>
    public interface ICertificateData
    {
        /// <summary>
        /// Certificate file path.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Certificate name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Certificate thumbprint.
        /// </summary>
        string Thumbprint { get; }

        /// <summary>
        /// Certificate start time.
        /// </summary>
        DateTime StartTime { get; }

        /// <summary>
        /// Certificate end time.
        /// </summary>
        DateTime EndTime { get; }

        /// <summary>
        /// Certificate mode.
        /// </summary>
        Modes Mode { get; }
    }
}
