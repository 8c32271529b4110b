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
    }
}
