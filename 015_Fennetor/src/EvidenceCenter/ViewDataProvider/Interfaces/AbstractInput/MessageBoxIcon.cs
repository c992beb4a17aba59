namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    /// <summary>
    /// The icon a message box shows. Like MessageBoxButtons beside it, the values match the Windows
    /// Forms MessageBoxIcon enum; Yellow, the warning shown when a path to open is empty or missing,
    /// has no Windows Forms counterpart.
    /// </summary>
    public enum MessageBoxIcon
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64,
        Yellow = 128
    }
}
