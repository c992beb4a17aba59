/*
 * Wizard page view model for choosing what to process. It holds an info string, analyzer types, a
 * selected analyzer group and an analyzer collection. It also has flags for carving, analysing and
 * skipping history extraction.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Base.ViewDataProvider.DataModels;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IDataTypesSelectionPageViewModel<R> : INavigationDataAcquisitionMember<R>, INotifyPropertyChanged, IViewModelBase where R : ISearchHistoriesOptionsResult
    {
        string Info { get; set; }

        ObservableCollection<IAnalyzerDataModel> AnalyzerTypes { get; }

        IHierarchyProvider SelectedAnalyzersGroup { get; set; }

        ObservableCollection<IAnalyzerDataModel> Analyzers { get; set; }

        /// <summary>
        /// ToCarve and ToAnalyze sit beside CanCarve and CanAnalyze. All four are settable
        /// independently, so any link between them is kept by the implementation.
        /// </summary>
        bool ToCarve { get; set; }

        bool ToAnalyze { get; set; }

        bool CanAnalyze { get; set; }

        bool CanCarve { get; set; }

        bool DoNotExtractHistory { get; set; }
    }
}
