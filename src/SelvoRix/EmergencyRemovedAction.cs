/*
 * Defines what runs when an emergency is removed for a UserAlert. The abstract method is
 * implemented three ways: doing nothing, resetting the alert's radio, or sending two button
 * actions through the alert's gateway client.
 */
using TurboVUi;

namespace SelvoRix
{
    public abstract class EmergencyRemovedAction
    {
        public abstract void PerformEmergencyRemoved(UserAlert alert);

    }

    public class MockEmergencyRemovedAction : EmergencyRemovedAction
    {
        #region EmergencyRemovedAction

        public override void PerformEmergencyRemoved(UserAlert alert)
        {
        }

        #endregion

    }

    public class RebootEmergencyRemovedAction : EmergencyRemovedAction
    {
        #region implementation

        public override void PerformEmergencyRemoved(UserAlert alert)
        {
            // Requires a non-null alert whose GatewayClient is set.
            alert.GatewayClient.ResetRadio();
        }

        #endregion

    }

    public class BackP4EmergencyRemovedAction : EmergencyRemovedAction
    {
        #region EmergencyRemovedAction

        public override void PerformEmergencyRemoved(UserAlert alert)
        {
            // The order matters: PID_M is pressed first, then PID_P4 is held.
            alert.GatewayClient.PressButton(PUI_ID.PID_M, PUI_STATE.PUI_PRESS);
            alert.GatewayClient.PressButton(PUI_ID.PID_P4, PUI_STATE.PUI_HOLD);
        }

        #endregion
    }
}
