/*
 * A wizard page that also accepts a returned result of type R to update its options and exposes
 * the result it passes on.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Results;
using System.ComponentModel;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
	public interface INavigationDataAcquisitionMember<R> : INavigationMember, IViewModelBase, INotifyPropertyChanged where R : IReturnedResult
	{
		void UpdateOptions(R result);
		R GetTransferredResult
		{
			get;
		}
	}
}
