namespace Base.Ui.WPF.ViewModel.Properties
{
    /// <summary>
    /// Property grid that lists the browsable properties of the selected object.
    /// </summary>
    public interface IPropertyGridBaseViewModel
    {
    }
}
