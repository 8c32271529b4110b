using System.Collections.Generic;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Lookups over the console's gateway clients.
    /// </summary>
    public interface IClientManagerReadOnlyInterface
    {
        IEnumerable<ClientHolder> GetAllClientHolders();

        /// <summary>
        /// The client configured for addr, null when none is.
        /// </summary>
        TurboVUi_Gateway_Client FindClientByAddress(TurboVUiEndPoint addr);

        /// <summary>
        /// The clients of the "address:port" texts that are configured; the others are left out.
        /// </summary>
        TurboVUi_Gateway_Client[] FindClientsByAddress(IEnumerable<string> addresses);

        IEnumerable<TurboVUiEndPoint> GetClientAddresses(IEnumerable<TurboVUi_Gateway_Client> clients);

        /// <summary>
        /// The client whose own console user is user: a message from that user came from this
        /// console.
        /// </summary>
        TurboVUi_Gateway_Client FindClientByUser(User user);

        /// <summary>
        /// How many gateways the licence lets the console connect to.
        /// </summary>
        int LicensedConnections { get; }
    }
}
