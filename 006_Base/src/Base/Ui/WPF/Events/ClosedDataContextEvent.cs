namespace Base.Ui.WPF.Events;

/// <summary>
/// Represents an event triggered when a DataContext associated with a DialogHostViewModel is closed.
/// </summary>
public class ClosedDataContextEvent
{
}
