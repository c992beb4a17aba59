/*
 * TopDirectoryOnly and AllDirectories match System.IO values. OnlyThisFolder = 2 is an extra
 * option.
 */
namespace Fennetor.IO
{
    public enum SearchOption 
    {
        TopDirectoryOnly = 0,
        AllDirectories = 1,
        OnlyThisFolder = 2

    }
}
