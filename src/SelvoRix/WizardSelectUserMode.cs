using System;

namespace SelvoRix
{
    /// <summary>
    /// Where a wizard step gets the user it targets.
    /// </summary>
    [Serializable]
    public enum WizardSelectUserMode
    {
        None,
        CurrentlySelected,
        StaticUser,
        DefaultContact,
        MissedCallUser,
        Intercom,
        /// <summary>
        /// The e-mail and text alert groups listed in EmergencyNotifications.
        /// </summary>
        ContactGroup,
    }
}
