/*
 * Snapshot of the tunnel service state: the mode, active endpoints and connections, the
 * configuration in use, and the response to the last executed command.
 */
using System.Collections.Generic;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface IState
    {
        Modes Mode { get; }
        bool IsTunnelActive { get; }
        bool IsSimaticNetInstalled { get; }
        IList<EndpointTypes> ActiveEndpoints { get; }
        IList<IConnectionStateInfo> ActiveConnections { get; }
        IConfiguration UsedConfiguration { get; }
        IConfigurationServiceResponse LastExecutedCommand { get; }
    }
}
