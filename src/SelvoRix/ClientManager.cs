/*
 * Keeps the gateway holders in a list that every access locks on. Readers get an array copied
 * under that lock, so they can enumerate it while another thread calls Add. Lookups take the first
 * client whose primary host or user matches, or null when none does.
 */
using System.Collections.Generic;
using System.Linq;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// The gateway clients of the console, in the order of the settings.
    /// </summary>
    public class ClientManager : IClientManagerReadOnlyInterface
    {
        private readonly List<ClientHolder> holders = new List<ClientHolder>();

        public int LicensedConnections { get; set; }

        public void Add(ClientHolder holder)
        {
            lock (holders)
            {
                holders.Add(holder);
            }
        }

        public IEnumerable<ClientHolder> GetAllClientHolders()
        {
            lock (holders)
            {
                return holders.ToArray();
            }
        }

        public TurboVUi_Gateway_Client FindClientByAddress(TurboVUiEndPoint addr)
        {
            // Only PrimaryHost is compared, so an address equal to a client's secondary host finds
            // nothing.
            return GetAllClientHolders().Select(h => h.Client).FirstOrDefault(c => c.PrimaryHost.IsEqualTo(addr));
        }

        public TurboVUi_Gateway_Client[] FindClientsByAddress(IEnumerable<string> addresses)
        {
            // Addresses that match no client are dropped, so the result can be shorter than the
            // input.
            return addresses.Select(a => FindClientByAddress(TurboVUiEndPoint.Parse(a))).Where(c => c != null).ToArray();
        }

        public IEnumerable<TurboVUiEndPoint> GetClientAddresses(IEnumerable<TurboVUi_Gateway_Client> clients)
        {
            return clients.Select(c => c.PrimaryHost).ToList();
        }

        public TurboVUi_Gateway_Client FindClientByUser(User user)
        {
            // Clients with no user yet are skipped rather than compared.
            return GetAllClientHolders().Select(h => h.Client).FirstOrDefault(c => c.User != null && c.User.IsEqualTo(user));
        }
    }
}
