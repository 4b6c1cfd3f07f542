/*
 * Lists the operations the tunnel configuration service can perform; an
 * IConfigurationServiceResponse names one of these in its Command field. Only None and
 * ReadClientConfig have explicit values, and every later member counts up from 1, so inserting a
 * member renumbers all the members after it.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public enum Commands
    {
        None = 0,
        ReadClientConfig = 1,
        ApplyNewClientConfig,
        ReadServerConfig,
        ApplyNewServerConfig,
        ActivateLocalMode,
        ActivateServerMode,
        ActivateClientMode,
        CreateCertificate,
        CreateUserAuthCertificate,
        ImportCertificate,
        ExportCertificate,
        GetCertificatesFromStore,
        CheckTunnelClientConnectionByConfig,
        CheckLicence,

        ReadClientConfigSync,
        ApplyNewClientConfigSync,
        ReadServerConfigSync,
        ApplyNewServerConfigSync,
        CreateCertificateSync,
        CreateUserAuthCertificateSync,
        ImportCertificateSync,
        ExportCertificateSync,
        GetCertificatesFromStoreSync,
        ActivateLocalModeSync,
        ActivateServerModeSync,
        ActivateClientModeSync,

        /// <summary>
        /// CreateExportCertificate is 27, the last value, because ActivateClientModeSync ends the
        /// run at 26.
        /// </summary>
        CreateExportCertificate
    }
}
