using System.ComponentModel;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// Marshals calls onto the thread of a window's dispatcher.
    /// </summary>
    public interface ISynchronizedWindow : ISynchronizeInvoke
    {
    }
}
