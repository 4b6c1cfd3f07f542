/*
 * Holds the TCP, HTTPS and Azure endpoint settings, one group for each transport.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface IEndPointsConfiguration
    {
        string Version { get; set; }

        ITcpConfiguration Tcp { get; set; }

        IHttpsConfiguration Https { get; set; }

        IAzureConfiguration Azure { get; set; }
    }
}
