namespace Base.Ui.WPF.Events
{
    /// <summary>
    /// Empty base type for events tied to culture changes.
    /// </summary>
    public abstract class CultureEventBase
    {
    }
}
