/*
 * Duplex contract for state notifications. A client calls RegisterClient and receives a Guid, gets
 * state pushes through IConfigurationServiceCallback, and passes that Guid to DeregisterClient.
 */
using System;
using System.ServiceModel;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    [ServiceContract(CallbackContract = typeof(IConfigurationServiceCallback))]
    interface ITunnelStateNotificationService
    {
        [OperationContract]
        Guid RegisterClient();

        [OperationContract]
        void DeregisterClient(Guid clientId);

        [OperationContract]
        void KeepAlive();
    }
}
