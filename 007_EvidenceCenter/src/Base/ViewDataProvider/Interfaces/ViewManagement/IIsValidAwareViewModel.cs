/*
 * A view model that also exposes IsValidChanged, a parameterless notification for changes in its
 * validity.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;
using System.ComponentModel;

namespace Base.ViewDataProvider.Interfaces.ViewManagement
{
	public interface IIsValidAwareViewModel : IViewModelBase, INotifyPropertyChanged
	{
		event IsValidChangedHandler IsValidChanged;
	}
}
