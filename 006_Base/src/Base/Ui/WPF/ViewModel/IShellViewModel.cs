namespace Base.Ui.WPF.ViewModel
{
    /// <summary>
    /// Marks the main window's view model; windows check for it to tell the shell from dialogs.
    /// </summary>
    public interface IShellViewModel
    {
    }
}
