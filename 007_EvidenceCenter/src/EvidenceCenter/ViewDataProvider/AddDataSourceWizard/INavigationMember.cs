/*
 * Contract for one wizard page: lifecycle hooks for next, back, cancel and finish, flags that
 * control which navigation buttons show or are blocked, and links to neighboring pages.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
	public interface INavigationMember : IViewModelBase, INotifyPropertyChanged
	{
		Action ForceBack
		{
			get;
			set;
		}

		Action ForceNext
		{
			get;
			set;
		}

		/// <summary>
		/// This is a lookup from a page type to a previous page, and implementers can only assign
		/// it, never read it back.
		/// </summary>
		Func<Type, INavigationMember> GetPreviousPage
		{
			set;
		}
		bool CanGoBack
		{
			get;
		}
		/// <summary>
		/// The next page is Lazy, so it is created only when its Value is first read.
		/// </summary>
		Lazy<INavigationMember> GetNextPage
		{
			get;
		}
		Task OnBeforeNext();
		void OnBeforeCancel();
		void OnNext();
		void OnAfterNext();
		void OnBack();
		void OnCancel();
		void OnNavigatedBack();
		void OnFinish();
		bool IsCancelVisible
		{
			get;
		}
		bool PreventCancel
		{
			get;
			set;
		}
		bool SkipThisPageOnBack
		{
			get;
		}
		bool IsFinishingPage
		{
			get;
		}
		bool IsNextFocused
		{
			get;
		}
		bool IsNextWithCustomCaption
		{
			get;
		}
		string CustomNextButtonCaption
		{
			get;
		}
		bool IsAcquireFinishingPage
		{
			get;
		}
		bool IsPageWithoutNavigationButtons
		{
			get;
		}
		bool PreventBack
		{
			get;
			set;
		}
		void UpdateOptionsFromPreviousPage(IViewModelBase previousPage);
		bool CanBeClosed
		{
			get;
			set;
		}
	}
}
