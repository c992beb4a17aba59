/*
 * Plist formats. Auto = 0 is the default value.
 */
namespace Fennetor.IO.Plist
{
    public enum PlistType
    {
        Auto = 0,

        Binary = 1,

        Xml = 2,
    }
}
