/*
 * Selection page view model whose data type is set through SetType, with a settable triage flag.
 */
using System.ComponentModel;
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ISelectionPageViewModel : INavigationMember, IViewModelBase, INotifyPropertyChanged
    {
        void SetType(SelectionPageDataType type);
        bool IsTriage { get; set; }
    }
}
