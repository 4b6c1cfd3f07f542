using System;
using System.Collections.Generic;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    /// <summary>
    /// Client-side facade where each operation comes as two overloads. The Int32 requestId overload
    /// returns nothing, and its outcome arrives only as a ConfigurationServiceEventArgs event, so
    /// Register a handler before calling it. The overload without requestId blocks and returns the
    /// result. Because both overloads share one name, leaving out requestId silently switches to
    /// the blocking form, for example ReadClientConfiguration(5) compared with
    /// ReadClientConfiguration(). Int32 results, including ApplyServerConfiguration and
    /// CheckTunnelConnection, are Errors codes where SCP_OK is 0. The event-based overloads take a
    /// caller-chosen requestId that is echoed in IConfigurationServiceResponse.RequestId, so keep
    /// ids distinct between calls that are in flight at the same time or the replies cannot be told
    /// apart. CheckLicence(), in contrast, returns only a bool and carries no error code.
    /// </summary>
    public interface IManager
    {
        /// <summary>
        /// Registers a handler for ServiceConfigurationStateChanged events.
        /// </summary>
        /// <param name="handler">Handler to register.</param>
        void Register(EventHandler<ConfigurationServiceEventArgs> handler);

        /// <summary>
        /// Deregisters a handler for ServiceConfigurationStateChanged events.
        /// </summary>
        /// <param name="handler">Handler to deregister.</param>
        void Deregister(EventHandler<ConfigurationServiceEventArgs> handler);

        /// <summary>
        /// The tunnel server will switch into local mode.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        void ActivateLocalMode(Int32 requestId);

        /// <summary>
        /// The tunnel server will switch into local mode.
        /// </summary>
        /// <returns>Result code.</returns>
        Int32 ActivateLocalMode();

        /// <summary>
        /// The tunnel server will switch into server mode.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        void ActivateServerMode(Int32 requestId);

        /// <summary>
        /// The tunnel server will switch into server mode.
        /// </summary>
        /// <returns>Result code.</returns>
        Int32 ActivateServerMode();

        /// <summary>
        /// The tunnel server will switch into client mode.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        void ActivateClientMode(Int32 requestId);

        /// <summary>
        /// The tunnel server will switch into client mode.
        /// </summary>
        /// <returns>Result code.</returns>
        Int32 ActivateClientMode();

        /// <summary>
        /// Reads the client configuration.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        void ReadClientConfiguration(Int32 requestId);

        /// <summary>
        /// Reads the client configuration.
        /// </summary>
        /// <returns>Tunnel Configuration</returns>
        IConfiguration ReadClientConfiguration();

        /// <summary>
        /// Replaces the client configuration.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="newConfiguration">New client configuration to set.</param>
        void ApplyClientConfiguration(Int32 requestId, IConfiguration newConfiguration);

        /// <summary>
        /// Replaces the client configuration.
        /// </summary>
        /// <param name="newConfiguration">New client configuration to set.</param>
        /// <returns>0 (SCP_OK) if successfull.</returns>
        Int32 ApplyClientConfiguration(IConfiguration newConfiguration);

        /// <summary>
        /// Reads the server configuration.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        void ReadServerConfiguration(Int32 requestId);

        /// <summary>
        /// Reads the server configuration.
        /// </summary>
        /// <returns>Tunnel Configuration</returns>
        IConfiguration ReadServerConfiguration();

        /// <summary>
        /// Replaces the server configuration.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="newConfiguration">New server configuration to set.</param>
        void ApplyServerConfiguration(Int32 requestId, IConfiguration newConfiguration);

        /// <summary>
        /// Replaces the server configuration.
        /// </summary>
        /// <param name="newConfiguration">New server configuration to set.</param>
        Int32 ApplyServerConfiguration(IConfiguration newConfiguration);

        /// <summary>
        /// Creates a TLS certificate for test and demo purpose only.
        /// The Thumbprint can be used to apply it to the client and the server configuration as EncryptionCertificate Thumbprint.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="filePath">File path where the PFX store is saved. If not possible the "As New" is used else the file is overwritten.</param>
        void CreateImportCertificate(Int32 requestId, String filePath);

        /// <summary>
        /// Creates a TLS certificate for test and demo purpose only.
        /// The Thumbprint can be used to apply it to the client and the server configuration as EncryptionCertificate Thumbprint.
        /// </summary>
        /// <param name="filePath">File path where the PFX store is saved. If not possible the "As New" is used else the file is overwritten.</param>
        /// <returns>Return message.</returns>
        IConfigurationServiceResponse CreateImportCertificate(String filePath);

        /// <summary>
        /// Creates a TLS certificate for test and demo purpose only and imports it into the cert. store.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="name">Name of the certificate.</param>
        /// <param name="startTimeUtc">Start time of the new certificate.</param>
        /// <param name="endTimeUtc">End time of the new certificate.</param>
        /// <param name="filePath">File path where the pfx store is saved. If not possible the "As New" is used else the file is overwritten.
        /// If the existing file is overwritten no thumbprint is returned.</param>
        void CreateUserAuthCertificate(Int32 requestId, String name, DateTime startTimeUtc, DateTime endTimeUtc, string filePath);

        /// <summary>
        /// Creates a TLS certificate for test and demo purpose only and imports it into the cert. store.
        /// </summary>
        /// <param name="name">Name of the certificate.</param>
        /// <param name="startTimeUtc">Start time of the new certificate.</param>
        /// <param name="endTimeUtc">End time of the new certificate.</param>
        /// <param name="filePath">File path where the pfx store is saved. If not possible the "As New" is used else the file is overwritten.
        /// If the existing file is overwritten no thumbprint is returned.</param>
        /// <returns>Return message.</returns>
        IConfigurationServiceResponse CreateUserAuthCertificate(String name, DateTime startTimeUtc, DateTime endTimeUtc, string filePath);

        /// <summary>
        /// Imports client/server certificate into the store.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="mode">Certificate mode.</param>
        /// <param name="filePath">File path of the PFX stored certificate.</param>
        void ImportCertificate(Int32 requestId, Modes mode, String filePath);

        /// <summary>
        /// Imports client/server certificate into the store.
        /// </summary>
        /// <param name="mode">Certificate mode.</param>
        /// <param name="filePath">File path of the PFX stored certificate.</param>
        /// <returns>IConfigurationServiceResponse</returns>
        IConfigurationServiceResponse ImportCertificate(Modes mode, String filePath);

        /// <summary>
        /// Exports client/server certificate containing private key from the certificates store into a file.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="thumbprint">Thumbprint of the certificate to export.</param>     
        /// <param name="mode">Certificate mode.</param>
        /// <param name="filePath">File path of the PFX stored certificate.</param>
        void ExportCertificate(Int32 requestId, String thumbprint, Modes mode, String filePath);

        /// <summary>
        /// Exports client/server certificate containing private key from the certificates store into a file.
        /// </summary>
        /// <param name="thumbprint">Thumbprint of the certificate to export.</param>     
        /// <param name="mode">Certificate mode.</param>
        /// <param name="filePath">File path of the PFX stored certificate.</param>
        /// <returns>IConfigurationServiceResponse</returns>
        IConfigurationServiceResponse ExportCertificate(String thumbprint, Modes mode, String filePath);

        /// <summary>
        /// Gets certificates from store.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="mode">Certificate mode. Valid values are Client or Server.</param>
        void GetCertificatesFromStore(Int32 requestId, Modes mode);

        /// <summary>
        /// Gets certificates from store.
        /// </summary>
        /// <param name="mode">Certificate mode.</param>
        /// <returns>IConfigurationServiceResponse</returns>
        IConfigurationServiceResponse GetCertificatesFromStore(Modes mode);

        /// <summary>
        /// Checks for valid client connection.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        /// <param name="config">Configuration to check.</param>
        void CheckTunnelConnection(Int32 requestId, IConfiguration config);

        /// <summary>
        /// Checks for valid client connection.
        /// </summary>
        /// <param name="config">Configuration to check.</param>
        /// <returns>Error code.</returns>
        int CheckTunnelConnection(IConfiguration config);

        /// <summary>
        /// Checks the existence of the license.
        /// The manager will receive updated via events.
        /// </summary>
        /// <param name="requestId">Unique ID to idenitfy the request.</param>
        void CheckLicence(Int32 requestId);

        /// <summary>
        /// Checks the existence of the license.
        /// </summary>
        /// <returns><c>true</c> if license installed, else <c>false</c>.</returns>
        bool CheckLicence();
        /// <summary>
        /// Only offered in blocking form, with no requestId overload or event delivery. mode
        /// selects the client or server certificate store.
        /// </summary>
        IConfigurationServiceResponse CreateExportCertificate(Modes mode, string name, DateTime startTimeUtc, DateTime endTimeUtc, string filePath,List<string> domainNames);
    }
}
