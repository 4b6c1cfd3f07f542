using System.ServiceModel;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    /// <summary>
    /// Duplex client channel of the tunnel state notification service.
    /// </summary>
    interface INotificationServiceChannel : ITunnelStateNotificationService, IClientChannel
    {
    }
}
