/*
 * License categories; Paid is 0 and the default, and None is 6.
 */
namespace Fennetor.Core.License
{
    public enum LicenseType
    {
        Paid,
        Trial,
        Academic,
        NotForResale,
        Demo,
        Reader,
        None,
        Free,
        InternalAutomation
    }
}
