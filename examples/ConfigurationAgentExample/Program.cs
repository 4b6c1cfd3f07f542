/*
 * Prints a default Configuration, then uses the agent's current instance to subscribe a handler
 * that prints the tunnel mode, print the client configuration and the licence check result, and
 * unsubscribe. Communication, timeout or invalid-operation failures print a message and return
 * exit code 1; otherwise 0.
 */
using System;
using System.ServiceModel;
using CYVITIX.CommonInterfaces.Tunnel;
using CYVITIX.CommonServices;
using CYVITIX.CommonServices.Tunnel;

namespace ConfigurationAgentExample
{
    /// <summary>
    /// A configuration program that talks to the tunnel configuration service through the agent.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            Console.WriteLine(new Configuration());

            IManager manager = ConfigurationServiceAgent.CurrentInstance;
            EventHandler<ConfigurationServiceEventArgs> handler = (sender, e) => Console.WriteLine("Tunnel mode: " + e.TunnelState.Mode);
            try
            {
                // Registered before the reads and removed after them, so the handler is subscribed
                // while both calls run.
                manager.Register(handler);
                Console.WriteLine(manager.ReadClientConfiguration());
                Console.WriteLine("Licence installed: " + manager.CheckLicence());
                manager.Deregister(handler);
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException || ex is InvalidOperationException)
            {
                Console.WriteLine("Tunnel configuration service not reachable: " + ex.Message);
                // Exit code 1 lets callers tell an unreachable service apart from success.
                return 1;
            }
            return 0;
        }
    }
}
