/*
 * Proxy URL and user name, with the password held as a byte array.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface IProxyConfiguration
    {
        string Version { get; set; }

        string Url { get; set; }

        string User { get; set; }

        byte[] Pass { get; set; }
    }
}
