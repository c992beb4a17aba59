namespace Base.Ui.WPF.ViewModel.Interfaces
{
    /// <summary>
    /// Implemented by StyletIoC as an abstract factory; each call returns a new dialog.
    /// </summary>
    public interface IAdvertisementDialogViewModelFactory
    {
        IAdvertisementDialogViewModel CreateViewModel();
    }
}
