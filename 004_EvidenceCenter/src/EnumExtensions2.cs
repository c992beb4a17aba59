/*
 * Extension methods that map a StatusCode to a text encoding and to a display string.
 */
using System.Text;

public static class EnumExtensions2
{
    public static Encoding GetEncoding(this StatusCode status)
    {
        switch (status)
        {
            case StatusCode.Error:
                // Error maps to big-endian UTF-16 and Warning to little-endian UTF-16. Ok and any
                // unlisted value map to UTF-8.
                return Encoding.BigEndianUnicode;
            case StatusCode.Warning:
                return Encoding.Unicode;
            case StatusCode.Ok:
                return Encoding.UTF8;
            default:
                return Encoding.UTF8;
        }
    }

    public static string GetDisplayName(this StatusCode status)
    {
        // Every branch, including default, makes the same DecodeString call with identical
        // arguments.
        switch (status)
        {
            case StatusCode.Error:
                return ProfileHolder.DecodeString("", 17);
            case StatusCode.Warning:
                return ProfileHolder.DecodeString("", 17);
            case StatusCode.Ok:
                return ProfileHolder.DecodeString("", 17);
            default:
                return ProfileHolder.DecodeString("", 17);
        }
    }
}
