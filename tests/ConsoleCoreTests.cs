/*
 * Runs the dispatch controller against StandInProcess gateways and checks what it learns and
 * sends. The tests cover logging in with a right and a wrong password, the licence cap on
 * gateways, position reports reaching the GPS control, text acks, location requests, the start and
 * end of a transmission, and the gateway list row. Each test starts a controller, polls with
 * StandInProcess.WaitFor because the gateway answers asynchronously, and calls Shutdown in finally
 * so the controller stops even when an assertion fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DispatchCore.UserManager;
using GPSHandler;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    [Collection("Forms")]
    public class ConsoleCoreTests
    {
        /// <summary>
        /// The gateway process must list a subscriber with id 1012 and name "Truck 12"; the lookups
        /// below use this object.
        /// </summary>
        private static readonly User Truck = new User(1012, "Truck 12") { isMototrboRadio = true };

        /// <summary>
        /// Configures exactly one gateway with the given password and returns right after Start,
        /// without waiting for the login to finish.
        /// </summary>
        private static DispatchController StartController(StandInProcess gateway, string password)
        {
            DispatchFileSettings settings = new DispatchFileSettings(null);
            settings.gateways = new List<GatewayConnectionSettings>
            {
                new GatewayConnectionSettings(gateway.Address, "0.0.0.0", password, new SharedProperties(), 0)
            };
            DispatchController controller = new DispatchController(null) { Username = "dispatcher" };
            // The licence's third argument is 4 here; GatewayBeyondTheLicensedCountIsNotConnected
            // passes 1 and expects only its first gateway to connect.
            controller.SetLicense(new DispatchLicenseSettings("", false, 4, false, 10, false, true, true, 0, null));
            controller.Start(settings);
            return controller;
        }

        private static TurboVUi_Gateway_Client Client(DispatchController controller)
        {
            // Single fails unless exactly one client holder exists, which holds while one gateway
            // is configured.
            return controller.ClientManager.GetAllClientHolders().Single().Client;
        }

        [Fact]
        public void ControllerLogsInAndListsTheGatewaysSubscribers()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", "secret"))
            {
                DispatchController controller = StartController(gateway, "secret");
                try
                {
                    // Login and the subscriber listing arrive asynchronously, so the test waits
                    // for all three subscribers before checking anything else.
                    Assert.True(StandInProcess.WaitFor(() => controller.DispatchUserList.GetAllUserStatuses().Count() == 3));
                    Assert.True(Client(controller).IsConnected());
                    Assert.Equal("Stand-in Gateway", Client(controller).GatewayName);
                    DispatchSubscriberStatus truck = controller.DispatchUserList.GetUserStatus(Truck);
                    Assert.Equal("Truck 12", truck.User.name);
                    Assert.Contains("Fleet", truck.GroupNames);
                    Assert.NotNull(controller.GetClientFromUser(Truck));
                }
                finally
                {
                    controller.Shutdown();
                }

                // The same process that accepted "secret" now gets "wrong". The first controller
                // has already been shut down, so the two logins do not overlap.
                DispatchController refused = StartController(gateway, "wrong");
                try
                {
                    // The refused login must still produce a LoginReply that carries the
                    // incorrect-password response, while the client stays disconnected and no
                    // subscribers are listed.
                    Assert.True(StandInProcess.WaitFor(() => Client(refused).LoginReply.response == LOGIN_REPLY.LOGIN_INCOR_PASS));
                    Assert.False(Client(refused).IsConnected());
                    Assert.Empty(refused.DispatchUserList.GetAllUserStatuses());
                }
                finally
                {
                    refused.Shutdown();
                }
            }
        }

        [Fact]
        public void GatewayBeyondTheLicensedCountIsNotConnected()
        {
            using (StandInProcess first = new StandInProcess("Gateway.exe", ""))
            using (StandInProcess second = new StandInProcess("Gateway.exe", ""))
            {
                DispatchFileSettings settings = new DispatchFileSettings(null);
                settings.gateways = new List<GatewayConnectionSettings>
                {
                    new GatewayConnectionSettings(first.Address, "0.0.0.0", "", new SharedProperties(), 0),
                    new GatewayConnectionSettings(second.Address, "0.0.0.0", "", new SharedProperties(), 0)
                };
                DispatchController controller = new DispatchController(null) { Username = "dispatcher" };
                // The third licence argument is lowered to 1, so the second configured gateway
                // exceeds the allowance.
                controller.SetLicense(new DispatchLicenseSettings("", false, 1, false, 10, false, true, true, 0, null));
                controller.Start(settings);
                try
                {
                    // The test takes any output line starting with "Console" as the sign that a
                    // console connected to that process.
                    Assert.True(StandInProcess.WaitFor(() => first.Output.Any(line => line.StartsWith("Console"))));
                    // An absence cannot be polled for, so a fixed two-second pause gives the
                    // second gateway time to show a connection that must not happen.
                    Thread.Sleep(2000);
                    Assert.DoesNotContain(second.Output, line => line.StartsWith("Console"));
                    // The last holder is taken to be the second gateway's; its status info must
                    // refuse the connection.
                    ClientHolder beyond = controller.ClientManager.GetAllClientHolders().Last();
                    Assert.False(beyond.Client.IsConnected());
                    Assert.False(new GatewayStatusInfo(beyond, controller.ClientManager).AllowToConnect);
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        [Fact]
        public void PositionReportsReachTheGpsControlAsUsersWithRoutes()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            using (TestFolder folder = new TestFolder())
            {
                DispatchController controller = StartController(gateway, "");
                using (DefaultGPSControl gps = new DefaultGPSControl(new GPSFileSettings(), controller.DispatchUserList, new NullReverseGeocoder(), folder.Path))
                {
                    // The GPS control is attached after Start, so reports are routed to it even
                    // when it joins a running controller.
                    controller.GPSController = gps;
                    try
                    {
                        // At least two route points need at least two position reports for the
                        // truck, which is why the timeout is raised to 30.
                        Assert.True(StandInProcess.WaitFor(() => gps.GetGPSUserFor(Truck) != null && gps.GetGPSUserFor(Truck).RouteHistory.Points.Count >= 2, 30));
                        // All three subscribers must become GPS users, not only the truck.
                        Assert.Equal(3, gps.GPSUsers.Count());
                    }
                    finally
                    {
                        controller.Shutdown();
                    }
                }
            }
        }

        [Fact]
        public void TextsAreAcknowledgedAndLocateAndTransmitAreAnswered()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                DispatchController controller = StartController(gateway, "");
                try
                {
                    Assert.True(StandInProcess.WaitFor(() => controller.GetClientFromUser(Truck) != null));
                    List<DispatchTextMessage> acks = new List<DispatchTextMessage>();
                    controller.OnDispatchTextMessageAck += m => acks.Add(m);
                    // Sending only queues the text; the ack comes back through
                    // OnDispatchTextMessageAck, which the test waits on.
                    controller.SendTextMessage(Truck, controller.GetClientFromUser(Truck), "Return to base");
                    Assert.True(StandInProcess.WaitFor(() => acks.Count == 1));
                    Assert.Equal(DispatchTextMessageAck.Success, acks[0].Ack);
                    Assert.Equal("Return to base", acks[0].Text);

                    GPSHistoryEventV2 located = null;
                    controller.GPSImmediateLocationRequester.OnLocationReceived += r => located = r;
                    // RequestLocation returns true once the request is sent; the position arrives
                    // later through OnLocationReceived.
                    Assert.True(controller.GPSImmediateLocationRequester.RequestLocation(Truck));
                    Assert.True(StandInProcess.WaitFor(() => located != null));
                    Assert.True(located.user.IsEqualTo(Truck));
                    // A nonzero latitude shows that a position was parsed from the reply and not
                    // left at its default.
                    Assert.NotEqual(0, located.lat);

                    TurboVUi_Gateway_Client client = Client(controller);
                    List<TRANSMIT_STATUS> statuses = new List<TRANSMIT_STATUS>();
                    // The grant is returned by TransmitRequest itself. Later statuses go to the
                    // callback, and the audio id is built from the client's own user.
                    Assert.True(client.TransmitRequest(AUDIO_DIRECTION.TX_PRIVATE, Truck, new AudioID(client.User, 1, 1), (s, id) => statuses.Add(s)).Granted);
                    Assert.Equal(SENDAUDIOSTATE.SENDING, client.sendAudioState);
                    // Ending the transmission must report ENDED through the same callback and
                    // return sendAudioState to IDLE.
                    client.EndTransmit();
                    Assert.True(StandInProcess.WaitFor(() => statuses.Contains(TRANSMIT_STATUS.ENDED)));
                    Assert.Equal(SENDAUDIOSTATE.IDLE, client.sendAudioState);
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        [Fact]
        public void GatewayListShowsTheConnectedGatewayWithItsNameAndVersion()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                DispatchController controller = StartController(gateway, "");
                try
                {
                    Assert.True(StandInProcess.WaitFor(() => Client(controller).IsConnected()));
                    DevicesListBox list = new DevicesListBox { ClientManager = controller.ClientManager };
                    // UpdateClientStatus is called by hand to fill the table from the client
                    // manager.
                    list.UpdateClientStatus();

                    // The first visible table must have exactly one row. Its cells give the
                    // address at index 1, the gateway name at 2, the connection state with version
                    // at 3, and a further version at 5.
                    XPTable.Models.Row row = list.Controls.OfType<XPTable.Models.Table>().First(t => t.Visible).TableModel.Rows.Cast<XPTable.Models.Row>().Single();
                    Assert.Equal(gateway.Address, row.Cells[1].Text);
                    Assert.Equal("Stand-in Gateway", row.Cells[2].Text);
                    Assert.Equal("Connected (Pri) - 3.2.15", row.Cells[3].Text);
                    Assert.Equal("R02.10.05", row.Cells[5].Text);
                    GatewayStatusInfo status = list.GetAllGatewayStatus().Single();
                    // The check uses GatewayStatusInfo's == operator, so the list's entry must
                    // compare equal to one built from the same holder and manager.
                    Assert.True(status == new GatewayStatusInfo(controller.ClientManager.GetAllClientHolders().Single(), controller.ClientManager));
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }
    }
}
