/*
 * Lets a dialog host drive a content item: its button layout, which of its three buttons are
 * disabled, its button handlers, reset to defaults, window closing, and an event that requests the
 * dialog to close.
 */
using System;
using System.Threading.Tasks;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
	public interface IDialogControllable
	{
		bool CanResetToDefault { get; }
		DialogWindowButtonsType DialogWindowButtonsType { get; }
		bool IsFirstButtonDisabled { get; set; }
		bool IsThirdButtonDisabled { get; set; }
		bool IsSecondButtonDisabled { get; set; }
		bool IsTopButtonStripVisible { get; set; }
		void OnFirstButton();
		void OnSecondButton();
		void OnThirdButton();
		Task OnResetToDefault();
		void OnWindowClosing();
		bool PreventCloseOnFirstButtonClick { get; set; }
		/// <summary>
		/// The dialog result is nullable and is null when the caller leaves it out.
		/// </summary>
		void RaiseRequestDialogCloseEvent(object sender, bool? dialogResult = default(bool?));
		event EventHandler<RequestDialogCloseArgs> RequestDialogCloseEvent;
		void ResetRequestDialogCloseEvent();
	}
}
