/*
 * Kinds of license. The default value 0 is Paid, so an unset LicenseType reads as Paid, not None.
 */
namespace Fennetor.Core.License
{
    public enum LicenseType
    {
        Paid = 0,
        Trial = 1,
        Academic = 2,
        NotForResale = 3,
        Demo = 4,
        Reader = 5,
        None = 6,
        Free = 7,
        InternalAutomation = 8
    }
}
