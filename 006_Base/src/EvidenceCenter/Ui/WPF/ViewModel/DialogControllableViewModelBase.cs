/*
 * Base view model for dialog windows. Virtual button callbacks and settable properties control
 * which of up to three buttons are enabled and whether the top strip shows. Closing happens either
 * through RequestDialogCloseEvent or through a CloseDialogEvent sent by messenger with this
 * instance's guid.
 */
using System;
using System.Threading.Tasks;
using Base.Ui.WPF.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using Base.Ui.WPF.ViewModel;

namespace EvidenceCenter.Ui.WPF.ViewModel {
	public abstract class DialogControllableViewModelBase : IsValidAwareViewModelBase, IDialogControllable {
		/// <summary>
		/// Backs IsFirstButtonDisabled.
		/// </summary>
		private bool _disableOk;
		private bool _isSecondButtonDisabled;
		private bool _isThirdButtonDisabled;
		/// <summary>
		/// The top button strip is visible unless a subclass turns it off.
		/// </summary>
		private bool _isTopButtonStripVisible = true;
		private bool _preventCloseOnFirstButtonClick;
		private EventHandler<RequestDialogCloseArgs> _requestDialogCloseEvent;

		public virtual void OnThirdButton() { }

		public virtual void OnFirstButton() { }

		public virtual void OnSecondButton() { }

		public virtual bool CanResetToDefault => false;

		public virtual Task OnResetToDefault() => Task.CompletedTask;

		public virtual void OnWindowClosing() { }

		/// <summary>
		/// Defaults to two buttons, and subclasses override this for other layouts.
		/// </summary>
		public virtual DialogWindowButtonsType DialogWindowButtonsType => DialogWindowButtonsType.TwoButtons;

		public virtual bool IsFirstButtonDisabled {
			get => _disableOk;
			set => SetAndNotify(ref _disableOk, value);
		}

		public virtual bool IsThirdButtonDisabled {
			get => _isThirdButtonDisabled;
			set => SetAndNotify(ref _isThirdButtonDisabled, value);
		}

		public virtual bool IsSecondButtonDisabled {
			get => _isSecondButtonDisabled;
			set => SetAndNotify(ref _isSecondButtonDisabled, value);
		}

		public virtual bool IsTopButtonStripVisible {
			get => _isTopButtonStripVisible;
			set => SetAndNotify(ref _isTopButtonStripVisible, value);
		}

		public virtual bool PreventCloseOnFirstButtonClick {
			get => _preventCloseOnFirstButtonClick;
			set => SetAndNotify(ref _preventCloseOnFirstButtonClick, value);
		}

		/// <summary>
		/// Closes through the messenger rather than the event, identified by InstanceGuid.
		/// </summary>
		protected void RequestDialogCloseManually() {
			MessengerHelper.Send(new CloseDialogEvent(InstanceGuid));
		}

		public event EventHandler<RequestDialogCloseArgs> RequestDialogCloseEvent {
			add {
				// Adding a handler drops every earlier one, so only the latest subscriber is kept.
				ResetRequestDialogCloseEvent();
				_requestDialogCloseEvent += value;
			}
			remove => _requestDialogCloseEvent -= value;
		}

		public void RaiseRequestDialogCloseEvent(object sender, bool? dialogResult = null) {
			// With no dialogResult, the args carry null.
			_requestDialogCloseEvent?.Invoke(sender, new RequestDialogCloseArgs(dialogResult));
		}

		public void ResetRequestDialogCloseEvent() {
			_requestDialogCloseEvent = null;
		}
	}
}
