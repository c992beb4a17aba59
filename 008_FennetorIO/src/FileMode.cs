/*
 * File-opening modes numbered from CreateNew = 1 to Append = 6. No member is zero.
 */
namespace Fennetor.IO
{
    public enum FileMode
    {
        CreateNew = 1,
        Create = 2,
        Open = 3,
        OpenOrCreate = 4,
        Truncate = 5,
        Append = 6
    }
}
