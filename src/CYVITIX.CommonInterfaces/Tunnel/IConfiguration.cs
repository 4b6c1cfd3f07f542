/*
 * Root of the tunnel configuration tree, grouping system, endpoint and proxy settings; DeepCopy
 * returns another IConfiguration.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface IConfiguration
    {
        string Version { get; set; }
        ISystemConfiguration System { get; set; }
        IEndPointsConfiguration EndPoints { get; set; }
        IProxyConfiguration ProxyConfiguration { get; set; }
        IConfiguration DeepCopy();
    }
}
