namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    /// <summary>
    /// Numeric values match the Windows Forms MessageBoxButtons enum, so callers can cast between
    /// the two; renumbering any member breaks that mapping.
    /// </summary>
    public enum MessageBoxButtons
    {
        //
        // Summary:
        //     The message box displays an OK button.
        OK = 0,
        //
        // Summary:
        //     The message box displays OK and Cancel buttons.
        OKCancel = 1,
        //
        // Summary:
        //     The message box displays Abort, Retry, and Ignore buttons.
        AbortRetryIgnore = 2,
        //
        // Summary:
        //     The message box displays Yes, No, and Cancel buttons.
        YesNoCancel = 3,
        //
        // Summary:
        //     The message box displays Yes and No buttons.
        YesNo = 4,
        //
        // Summary:
        //     The message box displays Retry and Cancel buttons.
        RetryCancel = 5
    }
}
