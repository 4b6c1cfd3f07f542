/*
 * Exercises Configuration with two xUnit facts: the ToString text of a new instance, and a
 * DeepCopy that must reproduce every section (endpoints, proxy and system lists) as a separate
 * object graph. The copy test fills the sections, copies, compares field by field, then changes
 * the copy and rereads the original.
 */
using System.Collections.Generic;
using CYVITIX.CommonInterfaces.Tunnel;
using CYVITIX.CommonServices.Tunnel;
using Xunit;

namespace CYVITIX.CommonServices.Tests
{
    /// <summary>
    /// Tests of the tunnel configuration and its sections.
    /// </summary>
    public class ConfigurationTests
    {
        [Fact]
        public void NewConfigurationPrintsItsDefaults()
        {
            // A new Configuration prints each setting as name=value text; the reconnect timeout
            // must come first, while the other defaults are only checked for being present, not
            // for their order.
            string text = new Configuration().ToString();

            Assert.StartsWith("ReconnectTimeout=30", text);
            foreach (string line in new[] { "FaultReconnectRetries=5", "TCP_Active=True", "TCP_HostName=pg.automation.dom", "TCP_Port=9022", "HTTPS_Active=False", "Azure_Active=False" })
            {
                Assert.Contains(line, text);
            }
        }

        [Fact]
        public void DeepCopyKeepsEverySectionAndIsSeparate()
        {
            // Each section gets a value unlike its default, so a copy that fell back to defaults
            // would fail the comparisons below.
            var original = new Configuration();
            original.EndPoints.Tcp.HostName = "plc.example.dom";
            original.EndPoints.Tcp.Port = 9100;
            original.EndPoints.Https.Url = "https://tunnel.example.dom:8443";
            original.EndPoints.Https.CertificateThumbprint = "AB12";
            original.EndPoints.Azure.ServiceNamespace = "tunnel-ns";
            original.ProxyConfiguration.Url = "http://proxy.example.dom:3128";
            original.System.ThumbprintsAuthUsers.Add("CD34");
            original.System.Authentications.Add(new UserAuthentication { UserId = "u1", Name = "Operator", Thumbprint = "EF56" });

            var copy = (Configuration)original.DeepCopy();

            Assert.NotSame(original, copy);
            Assert.Equal("plc.example.dom", copy.EndPoints.Tcp.HostName);
            Assert.Equal(9100u, copy.EndPoints.Tcp.Port);
            Assert.Equal("https://tunnel.example.dom:8443", copy.EndPoints.Https.Url);
            Assert.Equal("AB12", copy.EndPoints.Https.CertificateThumbprint);
            Assert.Equal("tunnel-ns", copy.EndPoints.Azure.ServiceNamespace);
            Assert.Equal("http://proxy.example.dom:3128", copy.ProxyConfiguration.Url);
            Assert.Equal(new List<string> { "CD34" }, copy.System.ThumbprintsAuthUsers);
            IUserAuthentication user = Assert.Single(copy.System.Authentications);
            Assert.Equal("u1", user.UserId);
            Assert.Equal("Operator", user.Name);
            Assert.Equal("EF56", user.Thumbprint);

            // Changing a string and clearing a list on the copy must leave the original as it was,
            // so both the sections and the list must be separate instances rather than shared
            // references.
            copy.EndPoints.Tcp.HostName = "other.example.dom";
            copy.System.ThumbprintsAuthUsers.Clear();
            Assert.Equal("plc.example.dom", original.EndPoints.Tcp.HostName);
            Assert.Single(original.System.ThumbprintsAuthUsers);
        }
    }
}
