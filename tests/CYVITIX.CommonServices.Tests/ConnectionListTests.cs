/*
 * Checks how ConnectionList prunes its entries on Add, given a retention span of one minute.
 */
using System;
using CYVITIX.CommonInterfaces.Tunnel;
using CYVITIX.CommonServices.Tunnel;
using Xunit;

namespace CYVITIX.CommonServices.Tests
{
    /// <summary>
    /// Tests of the list of the tunnel's connections.
    /// </summary>
    public class ConnectionListTests
    {
        [Fact]
        public void AddDropsExpiredClosedConnectionsOnly()
        {
            var list = new ConnectionList(TimeSpan.FromMinutes(1));
            DateTimeOffset old = DateTimeOffset.UtcNow.AddMinutes(-5);
            var oldConnected = new ConnectionStateInfo { State = ConnectionStates.Connected, Timestamp = old };
            var oldDisconnected = new ConnectionStateInfo { State = ConnectionStates.Disconnected, Timestamp = old };
            var oldAborted = new ConnectionStateInfo { State = ConnectionStates.Aborted, Timestamp = old };
            var recentDisconnected = new ConnectionStateInfo { State = ConnectionStates.Disconnected, Timestamp = DateTimeOffset.UtcNow };
            list.Add(oldConnected);
            list.Add(oldDisconnected);
            list.Add(oldAborted);
            list.Add(recentDisconnected);

            // After five adds, 3 entries are expected. The entries stamped five minutes back are
            // past the one-minute span; of these, Disconnected and Aborted are dropped while
            // Connected stays. The recent Disconnected entry is within the span and also stays,
            // and the newly added entry makes the third.
            list.Add(new ConnectionStateInfo { State = ConnectionStates.Connected, Timestamp = DateTimeOffset.UtcNow });

            Assert.Equal(3, list.Count);
            Assert.Contains(oldConnected, list);
            Assert.Contains(recentDisconnected, list);
            Assert.DoesNotContain(oldDisconnected, list);
            Assert.DoesNotContain(oldAborted, list);
        }
    }
}
