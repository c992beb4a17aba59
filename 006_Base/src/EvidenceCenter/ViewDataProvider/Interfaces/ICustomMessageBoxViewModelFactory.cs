namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// Implemented by StyletIoC as an abstract factory; each call returns a new message box.
    /// </summary>
    public interface ICustomMessageBoxViewModelFactory
    {
        ICustomMessageBoxViewModel CreateViewModel();
    }
}
