/*
 * Dialog outcomes with explicit values 0 to 7, with None as the default.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    public enum DialogResult
    {
        None = 0,

        OK = 1,

        Cancel = 2,

        Abort = 3,

        Retry = 4,

        Ignore = 5,

        Yes = 6,

        No = 7,
    }
}
