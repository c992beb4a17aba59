namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    /// <summary>
    /// Icon of a message box. Numeric values match the Windows Forms MessageBoxIcon enum, as
    /// MessageBoxButtons does, so callers can cast between the two.
    /// </summary>
    public enum MessageBoxIcon
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        /// <summary> The yellow warning sign. </summary>
        Yellow = Warning,
        Information = 64
    }
}
