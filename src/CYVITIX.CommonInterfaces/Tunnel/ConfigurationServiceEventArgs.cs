/*
 * Event payload carrying a tunnel state to handlers registered through IManager.
 */
using System;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    public class ConfigurationServiceEventArgs : EventArgs
    {
        public IState TunnelState { get; set; }
    }
}
