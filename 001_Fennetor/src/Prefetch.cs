/// <summary>
/// Windows prefetch files.
/// </summary>
public static class Prefetch
{
    /// <summary>
    /// The format version a prefetch file starts with, one for each family of Windows releases.
    /// </summary>
    public enum Version
    {
        WinXpOrWin2K3 = 17,
        VistaOrWin7 = 23,
        Win8xOrWin2012x = 26,
        Win10 = 30
    }
}
