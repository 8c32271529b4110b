/*
 * Ways to pick gateways: none, current selection, static list, assigned to the user, or all.
 */
using System;

namespace SelvoRix
{
    [Serializable]
    public enum WizardSelectGatewayMode : int
    {
        None,
        CurrentlySelected,
        StaticList,
        AssignedToUser,
        All,
    }
}
