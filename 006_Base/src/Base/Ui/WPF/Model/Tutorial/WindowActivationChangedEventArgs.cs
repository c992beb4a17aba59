/*
 * Event data for a window activation change. It carries the affected window's id, fixed at
 * construction, and a ShowPopup flag that stays writable afterwards.
 */
using System;

namespace Base.Ui.WPF.Model.Tutorial
{
    public class WindowActivationChangedEventArgs : global::System.EventArgs
    {
        private bool _showPopup;
        
        private readonly global::System.Guid _windowId;

        public WindowActivationChangedEventArgs(Guid windowID, bool showPopup)
        {
            this.ShowPopup = showPopup;
            this._windowId = windowID;
        }

        public bool ShowPopup
        {
            get => this._showPopup;
            set => this._showPopup = value;
        }

        public Guid WindowID
        {
            get => this._windowId;
        }
    }
}
