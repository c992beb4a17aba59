using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// A text entry with a three-state check, where null is the undetermined state.
    /// CheckStateChanged follows every real change of IsChecked.
    /// </summary>
    public class CheckableText : NotifyPropertyChangedBase, ICheckableText
    {
        /// <summary>   Invoked when the check state changed. </summary>
        public event EventHandler CheckStateChanged;

        /// <summary>   Gets the text. </summary>
        ///
        /// <value> The text. </value>
        public string Text { get; }

        /// <summary>   Gets a value indicating whether this object is all items. </summary>
        ///
        /// <value> True if this object is all items, false if not. </value>
        public bool IsAllItems { get; }

        /// <summary>   Gets or sets the is checked. </summary>
        private bool? _isChecked;

        /// <summary>
        /// The state of the check.
        /// </summary>
        /// <value>
        /// The is checked.
        /// </value>
        public bool? IsChecked
        {
            get => _isChecked;
            set
            {
                // The event fires only when SetAndNotify returns true, so assigning the current
                // value again raises nothing.
                if (SetAndNotify(ref _isChecked, value))
                    CheckStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>   Constructor. </summary>
        ///
        /// <param name="text">         The text. </param>
        /// <param name="isChecked">    (Optional) True if is checked. </param>
        /// <param name="isAllItems">   (Optional) True to is all items. </param>
        public CheckableText(string text, bool? isChecked = false, bool isAllItems = default)
        {
            Text = text;
            // Goes through the property, but no handler can be attached yet, so nothing observes
            // this first assignment.
            IsChecked = isChecked;
            IsAllItems = isAllItems;
        }

        /// <summary>   Returns a string that represents the current object. </summary>
        ///
        /// <returns>   A string that represents the current object. </returns>
        public override string ToString()
        {
            // Lists without a template show the label. This returns null if the item was built
            // with null text.
            return Text;
        }
    }
}
