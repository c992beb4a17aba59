// Stand-in for the Stylet package (not served here): the message box view model. Setup fills the
// text, caption, icon and the buttons (with their labels) for a MessageBoxButton choice; a click
// records the result and closes the box, and closing without a click gives the cancel result.
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Stylet
{
    /// <summary>One button of the box: its label and the result it gives.</summary>
    public class LabelledValue<T>
    {
        public LabelledValue(string label, T value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; }
        public T Value { get; }
        public override string ToString() => Label;
    }

    public interface IMessageBoxViewModel : IScreen
    {
        void Setup(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage icon,
            MessageBoxResult defaultResult, MessageBoxResult cancelResult, IDictionary<MessageBoxResult, string> buttonLabels);

        MessageBoxResult ClickedButton { get; }
    }

    public class MessageBoxViewModel : Screen, IMessageBoxViewModel
    {
        private static readonly Dictionary<MessageBoxButton, MessageBoxResult[]> ButtonToResults = new Dictionary<MessageBoxButton, MessageBoxResult[]>
        {
            { MessageBoxButton.OK, new[] { MessageBoxResult.OK } },
            { MessageBoxButton.OKCancel, new[] { MessageBoxResult.OK, MessageBoxResult.Cancel } },
            { MessageBoxButton.YesNo, new[] { MessageBoxResult.Yes, MessageBoxResult.No } },
            { MessageBoxButton.YesNoCancel, new[] { MessageBoxResult.Yes, MessageBoxResult.No, MessageBoxResult.Cancel } },
        };

        private static readonly Dictionary<MessageBoxResult, string> DefaultLabels = new Dictionary<MessageBoxResult, string>
        {
            { MessageBoxResult.OK, "OK" },
            { MessageBoxResult.Cancel, "Cancel" },
            { MessageBoxResult.Yes, "Yes" },
            { MessageBoxResult.No, "No" },
        };

        public string Text { get; private set; }
        public MessageBoxImage Icon { get; private set; }
        public IReadOnlyList<LabelledValue<MessageBoxResult>> ButtonList { get; private set; }
        public LabelledValue<MessageBoxResult> DefaultButton { get; private set; }
        public LabelledValue<MessageBoxResult> CancelButton { get; private set; }
        public MessageBoxResult ClickedButton { get; private set; }

        /// <summary>
        /// Labels missing from buttonLabels keep their plain English text. Without a given default
        /// the first button is the default; without a given cancel result it is Cancel, else No,
        /// else the only button.
        /// </summary>
        public virtual void Setup(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage icon,
            MessageBoxResult defaultResult, MessageBoxResult cancelResult, IDictionary<MessageBoxResult, string> buttonLabels)
        {
            Text = messageBoxText;
            DisplayName = caption;
            Icon = icon;

            MessageBoxResult[] results = ButtonToResults[buttons];
            ButtonList = results
                .Select(r => new LabelledValue<MessageBoxResult>(
                    buttonLabels != null && buttonLabels.TryGetValue(r, out string label) ? label : DefaultLabels[r], r))
                .ToList();

            DefaultButton = ButtonList.FirstOrDefault(b => b.Value == defaultResult) ?? ButtonList[0];
            CancelButton = ButtonList.FirstOrDefault(b => b.Value == cancelResult)
                ?? ButtonList.FirstOrDefault(b => b.Value == MessageBoxResult.Cancel)
                ?? ButtonList.FirstOrDefault(b => b.Value == MessageBoxResult.No)
                ?? (ButtonList.Count == 1 ? ButtonList[0] : null);
            ClickedButton = CancelButton?.Value ?? MessageBoxResult.None;

            NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>Records the clicked result and closes the box.</summary>
        public void ButtonClicked(MessageBoxResult button)
        {
            ClickedButton = button;
            RequestClose(true);
        }
    }
}
