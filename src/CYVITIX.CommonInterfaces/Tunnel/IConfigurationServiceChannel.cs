using System.ServiceModel;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    /// <summary>
    /// Client channel of the tunnel configuration service.
    /// </summary>
    interface IConfigurationServiceChannel : IConfigurationService, IClientChannel
    {
    }
}
