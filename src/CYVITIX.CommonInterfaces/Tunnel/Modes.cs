/*
 * Tunnel operating modes; Local is 0, so it is the default.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public enum Modes
    {
        Local,
        Server,
        Client,
        ShutDown,
        NoServerOrClient
    }
}
