/*
 * Checks that State.DeepCopy carries the mode, the active flag, the endpoint and connection lists,
 * the used configuration and the last command response. It also checks that
 * ConnectionStateInfo.DeepCopy carries a single connection's fields. The state test then copies
 * the copy and clears its connection list.
 */
using System;
using System.Collections.Generic;
using CYVITIX.CommonInterfaces;
using CYVITIX.CommonInterfaces.Tunnel;
using CYVITIX.CommonServices.Tunnel;
using Xunit;

namespace CYVITIX.CommonServices.Tests
{
    /// <summary>
    /// Tests of the tunnel state that the service sends to the agent.
    /// </summary>
    public class StateTests
    {
        [Fact]
        public void DeepCopyKeepsTheWholeState()
        {
            var configuration = new Configuration();
            configuration.EndPoints.Tcp.HostName = "plc.example.dom";
            // The configuration carries one changed host name, so its nested copy can be
            // recognised later.
            var state = new State
            {
                Mode = Modes.Client,
                IsTunnelActive = true,
                UsedConfiguration = configuration,
                LastExecutedCommand = new ConfigurationServiceResponse { Command = Commands.CheckLicence, RequestId = 7, Result = Errors.SCP_NO_LICENSE }
            };
            state.ActiveEndpoints.Add(EndpointTypes.TCP);
            // Its single entry in S7DosHandles is the open handle that the OpenHandlesExists check
            // below expects to see on the copy.
            state.ActiveConnections.Add(new ConnectionStateInfo
            {
                State = ConnectionStates.Connected,
                RemoteAddress = "client.example.dom",
                EndpointType = EndpointTypes.TCP,
                Timestamp = DateTimeOffset.UtcNow,
                S7DosHandles = new List<int> { 3 },
                ErrorCode = Errors.SCP_NOT_REACHABLE
            });

            State copy = state.DeepCopy();

            Assert.NotSame(state, copy);
            Assert.Equal(Modes.Client, copy.Mode);
            Assert.True(copy.IsTunnelActive);
            Assert.Equal(new[] { EndpointTypes.TCP }, copy.ActiveEndpoints);
            IConnectionStateInfo connection = Assert.Single(copy.ActiveConnections);
            Assert.Equal(ConnectionStates.Connected, connection.State);
            Assert.Equal("client.example.dom", connection.RemoteAddress);
            Assert.Equal(Errors.SCP_NOT_REACHABLE, connection.ErrorCode);
            Assert.True(connection.OpenHandlesExists);
            Assert.Equal("plc.example.dom", copy.UsedConfiguration.EndPoints.Tcp.HostName);
            Assert.Equal(Commands.CheckLicence, copy.LastExecutedCommand.Command);
            Assert.Equal(7, copy.LastExecutedCommand.RequestId);
            Assert.Equal(Errors.SCP_NO_LICENSE, copy.LastExecutedCommand.Result);

            // Copying the copy and resetting its connection list treat the copy as a full State in
            // its own right; after ResetActiveConnectionsList the list must be empty.
            Assert.Equal(Modes.Client, copy.DeepCopy().Mode);
            copy.ResetActiveConnectionsList();
            Assert.Empty(copy.ActiveConnections);
        }

        [Fact]
        public void ConnectionStateInfoDeepCopyKeepsTheConnection()
        {
            // ProcessId is set here, unlike in the state test, so the copy of that field is
            // covered as well.
            var connection = new ConnectionStateInfo { State = ConnectionStates.Aborted, RemoteAddress = "client.example.dom", ProcessId = 42 };

            ConnectionStateInfo copy = connection.DeepCopy();

            Assert.NotSame(connection, copy);
            Assert.Equal(ConnectionStates.Aborted, copy.State);
            Assert.Equal("client.example.dom", copy.RemoteAddress);
            Assert.Equal(42, copy.ProcessId);
        }
    }
}
