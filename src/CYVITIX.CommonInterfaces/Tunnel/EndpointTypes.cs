/*
 * Transport kinds for tunnel endpoints: None 0, TCP 1, HTTP 2, AzureServiceBus 3.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public enum EndpointTypes
    {
        None = 0,
        TCP,
        HTTP,
        AzureServiceBus
    }
}
