/*
 * HTTPS endpoint settings: a URL and a certificate named by thumbprint.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface IHttpsConfiguration
    {
        string Version { get; set; }
        bool Active { get; set; }
        string Url { get; set; }
        string CertificateThumbprint { get; set; }
    }
}
