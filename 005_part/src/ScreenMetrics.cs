/*
 * Reads the primary screen width once, truncated to an int.
 */
using System.Windows;

public static class ScreenMetrics
{
    public static readonly int ScreenWidth;

    static ScreenMetrics()
    {
        ScreenWidth = (int)SystemParameters.PrimaryScreenWidth;
    }
}
