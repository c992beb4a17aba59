/*
 * A wizard review page that is at once a progress presenter, a navigation member returning R, a
 * search-options holder and a bindable view model. It also exposes the acquisition tool and a
 * cancel flag.
 */
using System.ComponentModel;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud;
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IAcquireReviewPage<R> : ITasksProgressPresenter, INavigationDataAcquisitionMember<R>, ISearchHistoriesWizard, INotifyPropertyChanged, IViewModelBase where R : ISearchHistoriesOptionsResult
    {
        bool IsTaskTerminatedOnCancel { get; }
        IAcquisitionTool AcquisitionTool { get; }
    }
}
