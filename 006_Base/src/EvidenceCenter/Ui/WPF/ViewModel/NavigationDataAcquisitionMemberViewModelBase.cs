using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.Ui.WPF.ViewModel
{
    /// <summary>
    /// A navigation member which acquires a result.
    /// </summary>
    /// <typeparam name="R">Type of the resulting object.</typeparam>
    /// <seealso cref="NavigationMemberViewModelBase" />
    /// <seealso cref="INavigationDataAcquisitionMember{R}" />
    public abstract class NavigationDataAcquisitionMemberViewModelBase<R> : NavigationMemberViewModelBase, INavigationDataAcquisitionMember<R> where R : IReturnedResult
    {
        /// <summary>
        /// Holds the default of R until UpdateOptions runs.
        /// </summary>
        private R _result;

        /// <inheritdoc />
        public virtual R GetTransferredResult { get { return _result; } }

        /// <summary>
        /// Updates all the page options from the previous page
        /// </summary>
        public sealed override void UpdateOptionsFromPreviousPage(ViewDataProvider.Interfaces.IViewModelBase previousPage)
        {
            // A previous page acquiring a different result type, or not acquiring one at all, is
            // ignored, and the stored result keeps its earlier value.
            if (previousPage is INavigationDataAcquisitionMember<R> acquisitionMember)
            {
                // Passes the previous page's result on, so a chain of pages of the same R forwards
                // one result from page to page.
                UpdateOptions(acquisitionMember.GetTransferredResult);
            }
        }

        /// <summary>
        /// Updates all the page options from the previous page
        /// </summary>
        /// <param name="result">The result transferred from the previous page.</param>
        public virtual void UpdateOptions(R result) { _result = result; }
    }
}
