/*
 * Defines an exception that carries a message for failed actions, and a button action that
 * requests an immediate GPS fix. The action targets whichever subscriber is selected in the
 * console at release time, over the gateway named in its GPS update settings. IsValidNoExceptions
 * and Validate run the same checks: there must be a selected user that is not a group and that has
 * at least one client channel. The first reports failure by returning false, and the second throws
 * ActionException. MouseUp validates first, then looks up the user and channels again and passes
 * them to the controller.
 */
using System;
using System.Windows.Forms;

namespace SelvoRix
{
    public class ActionException : Exception
    {
        public ActionException(String msg) : base(msg)
        { }
    }

    /// <summary>
    /// Button action that sends an immediate GPS position request for the console's selected
    /// subscriber over the gateways of its settings; it fires on mouse release only.
    /// </summary>
    public class GpsUpdateAction : ActionActivator
    {
        /// <summary>
        /// Set from the constructor's settings and never replaced; its Gateway value drives every
        /// channel lookup.
        /// </summary>
        private WizardGpsUpdateSettings gpsUpdateSettings; 
        private DispatchController controller; 
        private WizardSelectUserSettings userSettings = new WizardSelectUserSettings();

        public GpsUpdateAction(ActionControlSettings settings, DispatchController controller) : base(settings, controller)
        {
            // The settings are read here, so a missing GPS section fails at construction rather
            // than on a later click.
            if (settings.GpsUpdateSettings == null)
                throw new ArgumentNullException("GpsUpdateSettings cannot be null");
            this.gpsUpdateSettings = settings.GpsUpdateSettings;
            this.controller = controller;

            // The GPS update settings choose gateways only, so the subscriber is the one selected
            // in the console when the button is released.
            userSettings.SelectedUserMode = WizardSelectUserMode.CurrentlySelected;
        }

        public override bool IsValidNoExceptions()
        {
            // Each check only clears this flag and none returns early, so a group user still has
            // its channels looked up before false is returned.
            bool isValid = true;

            TurboVUi.User user = this.GetUserFromSettings(this.userSettings, false);
            if (user == null)
            {
                isValid = false;
            }
            else
            {
                if (user.isGroup) { isValid = false; }

                SharedClientProperties[] allChannels = this.GetClientsFromSettings(gpsUpdateSettings.Gateway, user, false);
                if(allChannels == null)
                {
                    isValid = false;
                }
                else
                {
                    if(!this.HasClient(allChannels))
                    {
                        isValid = false;
                    }
                }

            }

            return isValid;
        }

        public override void Validate()
        {
            TurboVUi.User user = this.GetUserFromSettings(this.userSettings, true);
            if (user == null)
            {
                throw new ActionException("No subscriber is selected.");
            }
            else if (user.isGroup)
            {
                throw new ActionException("Cannot GPS Update a radio group.");
            }

            // Reached only for a selected non-group user; its channels come from the configured
            // gateway.
            SharedClientProperties[] allChannels = this.GetClientsFromSettings(gpsUpdateSettings.Gateway, user, true);
            if (!this.HasClient(allChannels))
            {
                throw new ActionException("No channel is selected or enabled at this time.");
            }
        }

        public override bool ImplementsMouseDown
        {
            get { return false; }
        }

        public override bool ImplementsMouseUp
        {
            get { return true; }
        }

        public override void MouseDown(PTTSource pttSource)
        {

        }

        public override void MouseUp()
        {
            Validate();
            // The user and channels are fetched again after Validate because Validate returns
            // nothing.
            TurboVUi.User user = this.GetUserFromSettings(this.userSettings, true);
            SharedClientProperties[] allChannels = this.GetClientsFromSettings(gpsUpdateSettings.Gateway, user, true);

            controller.GPSImmediateLocate(user, allChannels);
        }

        public override void Cancel()
        {
        }
    }
}
