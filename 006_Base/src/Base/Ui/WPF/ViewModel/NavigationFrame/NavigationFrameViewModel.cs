/*
 * Concrete navigation view model that uses the inherited page-stepping behavior unchanged.
 */
using Base.Ui.WPF.ViewModel.Navigation;

namespace Base.Ui.WPF.ViewModel.NavigationFrame
{
    public class NavigationFrameViewModel : NavigationViewModelBase
    {
        public NavigationFrameViewModel()
        {
            
        }
    }
}
