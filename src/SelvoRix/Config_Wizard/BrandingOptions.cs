namespace SelvoRix.Config_Wizard
{
    /// <summary>
    /// The branding a rebranded console overrides (names, images). This build carries no
    /// branding of its own, so there is nothing to override.
    /// </summary>
    public class BrandingOptions
    {
    }
}
