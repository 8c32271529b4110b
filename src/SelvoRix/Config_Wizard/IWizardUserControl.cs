using System.Drawing;

namespace SelvoRix.Config_Wizard
{
    /// <summary>
    /// Raised by a wizard page whenever its choices change: canGoNext tells whether they are
    /// complete enough to move on.
    /// </summary>
    public delegate void OnWizardFormChangeDel(bool canGoNext);

    /// <summary>
    /// How the wizard places a page: centred at its own size, or filling the page area.
    /// </summary>
    public enum WizardLayoutMode
    {
        Centered,
        DockFull
    }

    /// <summary>
    /// One page of the action wizard. The page edits a part of an ActionControlSettings: it shows
    /// the part when built, ValidateWizardControl writes the choices back into it (and raises
    /// OnWizardFormChange with their validity), and GetNextWizardControls gives the pages that
    /// follow from the choices (null or empty when none does).
    /// </summary>
    public interface IWizardUserControl
    {
        event OnWizardFormChangeDel OnWizardFormChange;

        string GetWizardTitleText();

        Image GetWizardTitleIcon();

        WizardLayoutMode GetWizardLayoutMode();

        IWizardUserControl[] GetNextWizardControls();

        void ValidateWizardControl();
    }
}
