using System.Collections.Generic;
using System.Linq;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Base of the actions run by toolbar, hotkey and USB buttons: a press (MouseDown) and a
    /// release (MouseUp) of the button, with the lookups of the subscriber and the gateways its
    /// wizard settings chose.
    /// </summary>
    public abstract class ActionActivator
    {
        protected readonly DispatchController dispatchController;

        /// <summary>
        /// An action with default settings and no console; lookups then find nothing.
        /// </summary>
        protected ActionActivator() : this(new ActionControlSettings(), null)
        { }

        /// <param name="settings">The action's wizard settings; each action reads its own part.</param>
        protected ActionActivator(ActionControlSettings settings, DispatchController controller)
        {
            this.dispatchController = controller;
        }

        public abstract bool IsValidNoExceptions();
        /// <summary>
        /// Throws ActionException with a message for the operator when the action cannot run now.
        /// </summary>
        public abstract void Validate();
        public abstract bool ImplementsMouseDown { get; }
        public abstract bool ImplementsMouseUp { get; }
        public abstract void MouseDown(PTTSource pttSource);
        public abstract void MouseUp();
        public abstract void Cancel();

        /// <summary>
        /// The subscriber the settings choose: the console's selected one, or the fixed one when
        /// the console knows it. Null when there is none; a mode this console cannot serve throws
        /// ActionException when throwOnError is set and gives null otherwise.
        /// </summary>
        protected User GetUserFromSettings(WizardSelectUserSettings settings, bool throwOnError)
        {
            if (settings == null || dispatchController == null)
            {
                return Fail<User>(throwOnError, "The action has no subscriber settings.");
            }
            switch (settings.SelectedUserMode)
            {
                case WizardSelectUserMode.None:
                    return null;
                case WizardSelectUserMode.CurrentlySelected:
                    return dispatchController.SelectedUser;
                case WizardSelectUserMode.StaticUser:
                    bool isGroup = settings.StaticUser.Type == UserTypeFileSettings.DigitalGroup || settings.StaticUser.Type == UserTypeFileSettings.MDCGroup;
                    return dispatchController.DispatchUserList.GetAllUserStatuses().Select(s => s.User)
                        .FirstOrDefault(u => u.id == settings.StaticUser.Id && u.isGroup == isGroup);
                default:
                    return Fail<User>(throwOnError, "The subscriber choice " + settings.SelectedUserMode + " is not available.");
            }
        }

        /// <summary>
        /// The gateways the settings choose for user: all, a fixed list, the one that reports the
        /// user, or the one of the console's selected subscriber. Entries may be disconnected
        /// (see HasClient). Null when the settings are missing and throwOnError is not set.
        /// </summary>
        protected SharedClientProperties[] GetClientsFromSettings(WizardSelectGatewaySettings settings, User user, bool throwOnError)
        {
            if (settings == null || dispatchController == null)
            {
                return Fail<SharedClientProperties[]>(throwOnError, "The action has no gateway settings.");
            }
            IClientManagerReadOnlyInterface clients = dispatchController.ClientManager;
            IEnumerable<TurboVUi_Gateway_Client> chosen;
            switch (settings.SelectedGatewayMode)
            {
                case WizardSelectGatewayMode.All:
                    chosen = clients.GetAllClientHolders().Select(h => h.Client);
                    break;
                case WizardSelectGatewayMode.StaticList:
                    chosen = clients.FindClientsByAddress(settings.StaticGatewayList);
                    break;
                case WizardSelectGatewayMode.AssignedToUser:
                    return AsArray(user == null ? null : dispatchController.GetClientFromUser(user));
                case WizardSelectGatewayMode.CurrentlySelected:
                    User selected = dispatchController.SelectedUser;
                    return AsArray(selected == null ? null : dispatchController.GetClientFromUser(selected));
                default:
                    chosen = new TurboVUi_Gateway_Client[0];
                    break;
            }
            return chosen.Select(SharedClientProperties.GetProperties).ToArray();
        }

        /// <summary>
        /// Whether any of the gateways is connected, so the action can reach a radio.
        /// </summary>
        protected bool HasClient(SharedClientProperties[] clients)
        {
            return clients != null && clients.Any(c => c != null && c.client.IsConnected());
        }

        private static SharedClientProperties[] AsArray(SharedClientProperties client)
        {
            return client == null ? new SharedClientProperties[0] : new[] { client };
        }

        private static T Fail<T>(bool throwOnError, string message) where T : class
        {
            if (throwOnError)
            {
                throw new ActionException(message);
            }
            return null;
        }
    }
}
