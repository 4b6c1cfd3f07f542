/*
 * TCP endpoint settings; Port is an unsigned int, so a negative port cannot be stored.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface ITcpConfiguration
    {
        string Version { get; set; }
        bool Active { get; set; }
        string HostName { get; set; }
        uint Port { get; set; }
    }
}
