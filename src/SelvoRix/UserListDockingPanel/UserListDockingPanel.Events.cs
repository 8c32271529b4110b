/*
 * Declares the callback signature TurboVUiGroupListView uses to announce a newly created
 * subscriber row.
 */
#region Using directives

using System.Windows.Forms;
using DispatchCore;
using TurboVUi;
using SubscriberListControl;
using System.Net.Sockets;
using GPSHandler;

#endregion
namespace SelvoRix.UserListDockingPanel
{
  public delegate void AddSubscriberItem(TurboVUiGroupListView sender, SubscriberItem newItem);
}
