/*
 * Names license format versions by the integer stored under the license's VERSION key.
 */
namespace SelvoRix
{
    public enum LicenseVersionNumber
    {
        LessThan7 = -1,
        Version7 = 7,
        Version8 = 8
    }
}
