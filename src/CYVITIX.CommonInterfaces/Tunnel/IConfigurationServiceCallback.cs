/*
 * Callback through which the notification service pushes each changed tunnel state to its
 * registered clients.
 */
using System.ServiceModel;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    interface IConfigurationServiceCallback
    {
        [OperationContract(IsOneWay=false)]
        [FaultContract(typeof(System.Exception))]
        void OnServiceStateChanged(IState serviceConfigurationState);
    }
}
