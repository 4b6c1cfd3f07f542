/*
 * States a single connection can be in; None (0) is the default.
 */
namespace CYVITIX.CommonInterfaces.Tunnel
{
    public enum ConnectionStates
    {
        None = 0,
        Connected = 1,
        Disconnected = 2,
        Aborted = 3
    }
}
