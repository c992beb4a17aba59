/*
 * Advances the tutorial once when the step's target button is clicked. Entering a step attaches
 * the click handler, and the entered step then focuses the button. Leaving the step detaches the
 * handler and re-arms the one-shot flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Base.Ui.WPF.Helpers;

namespace Base.Ui.WPF.Model.Tutorial
{
    public class ButtonClickAction : TutorialStepActionBase<Button>
    {
        private readonly bool _forceNext;
        
        /// <summary>
        /// Set false after the first click, so later clicks in the same step don't call NextStep
        /// again.
        /// </summary>
        private bool _isFirstClick = true;

        public ButtonClickAction(string elementId, bool forceNext = false) : base(elementId)
        {
            _forceNext = forceNext;
        }

        public override void OnStepEntering()
        {
            base.OnStepEntering();
            if (this.Element != null)
            {
                // Detaching first keeps the handler attached only once if entering runs twice
                // without a leave.
                this.Element.Click -= this.OnButtonClick;
                this.Element.Click += this.OnButtonClick;
            }
        }

        public override void OnStepLeaved()
        {
            base.OnStepLeaved();
            _isFirstClick = true;
            if (this.Element != null)
                this.Element.Click -= this.OnButtonClick;
        }

        public override void OnStepEntered()
        {
            base.OnStepEntered();
            if (this.Element == null) return;
            
            if (this.Element.Focusable)
                this.Element.Focus();
            else
                Keyboard.Focus(this.Element);
        }

        private void OnButtonClick(object sender, RoutedEventArgs args)
        {
            if (_isFirstClick)
            {
                TutorialHelper.NextStep(_forceNext);
                _isFirstClick = false;
            }
        }
    }
}
