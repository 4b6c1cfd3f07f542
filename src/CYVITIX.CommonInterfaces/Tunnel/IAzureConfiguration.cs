/*
 * Azure Service Bus endpoint settings, one of the three endpoint groups in
 * IEndPointsConfiguration, switched on by Active.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface IAzureConfiguration
    {
        string Version { get; set; }
        bool Active { get; set; }
        string ServiceNamespace { get; set; }
        string ServicePath { get; set; }
        string SharedSecretProvider { get; set; }
        string SharedSecretValue { get; set; }
    }
}
