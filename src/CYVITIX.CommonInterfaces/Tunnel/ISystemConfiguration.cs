/*
 * General tunnel settings: the reconnect timeout and retry count, plus authorised users, kept both
 * as thumbprints and as IUserAuthentication entries.
 */
using System.Collections.Generic;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    public interface ISystemConfiguration
    {
        string Version { get; set; }
        int ReconnectTimeout { get; set; }
        int FaultReconnectRetries { get; set; }

        List<string> ThumbprintsAuthUsers { get; set; }
        List<IUserAuthentication> Authentications { get; set; }
    }
}
