/*
 * Gives view models an IsValidChanged notification that derived classes raise through
 * FireIsValidChanged. Subscribers live in one multicast delegate field that add and remove update
 * without locks.
 */
using System.Threading;
using Base.ViewDataProvider.Interfaces.ViewManagement;

namespace Base.Ui.WPF.ViewModel {
	public abstract class IsValidAwareViewModelBase : EvidenceCenter.Ui.WPF.ViewModel.ViewModelBase, IIsValidAwareViewModel {
		private IsValidChangedHandler _isValidChangedHandler;

		public event IsValidChangedHandler IsValidChanged {
			add {
				IsValidChangedHandler initialHandler;
				IsValidChangedHandler handlerToAssign;
				do {
					initialHandler = _isValidChangedHandler;
					handlerToAssign = (IsValidChangedHandler) System.Delegate.Combine(initialHandler, value);
				} while (Interlocked.CompareExchange(ref _isValidChangedHandler, handlerToAssign, initialHandler) != initialHandler);
			}
			remove {
				IsValidChangedHandler initialHandler;
				IsValidChangedHandler handlerToAssign;
				do {
					initialHandler = _isValidChangedHandler;
					handlerToAssign = (IsValidChangedHandler) System.Delegate.Remove(initialHandler, value);
				} while (Interlocked.CompareExchange(ref _isValidChangedHandler, handlerToAssign, initialHandler) != initialHandler);
			}
		}

		protected void FireIsValidChanged() {
			// With no subscribers the field is null and nothing is called.
			_isValidChangedHandler?.Invoke();
		}
	}
}
