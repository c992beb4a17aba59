/*
 * Keeps a page-type value and a changeable title fragment as bindable properties on top of
 * DialogControllableViewModelBase. Both setters go through SetAndNotify, so bindings refresh only
 * when the stored value actually changes.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewModel;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Results;
using Fennetor.Ui.Localization;
using Stylet;

namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls
{
    public abstract class TitledViewModelBase : DialogControllableViewModelBase, ITitledViewModelBase
    {
        private TitleAndSubtitlePageType _pageType;

        public TitleAndSubtitlePageType PageType
        {
            get => _pageType;
            set => SetAndNotify(ref _pageType, value);
        }

        public string DynamicTitlePart
        {
            get => _dynamicTitlePart;
            set => SetAndNotify(ref _dynamicTitlePart, value);
        }

        /// <summary>
        /// Starts as an empty string rather than null, so bindings read a string before the first
        /// assignment.
        /// </summary>
        private string _dynamicTitlePart = string.Empty;

        protected TitledViewModelBase()
        {
        }
    }
}
