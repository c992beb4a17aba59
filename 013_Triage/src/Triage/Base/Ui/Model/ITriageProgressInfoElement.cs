/*
 * Contract for a progress-display entry: its kind, count and caption, with change notification.
 */
using System.ComponentModel;

namespace Triage.Base.Ui.Model
{
    public interface ITriageProgressInfoElement : INotifyPropertyChanged
    {
        InfoElementType Type { get; }
        int TotalCount { get; }
        string DisplayName { get; }
    }
}
