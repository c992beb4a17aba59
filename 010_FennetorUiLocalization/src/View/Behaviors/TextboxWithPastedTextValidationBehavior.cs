using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Fennetor.Ui.Localization.View.Behaviors
{
	/// <summary>
	/// Lets into the text box only the typed or pasted text that IsTextValid accepts; a rejected
	/// paste is cancelled as a whole.
	/// </summary>
	public abstract class TextboxWithPastedTextValidationBehavior : Behavior<TextBox>
	{
		protected abstract bool IsTextValid(string text);

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewTextInput += OnPreviewTextInput;
			DataObject.AddPastingHandler(AssociatedObject, OnPasting);
		}

		protected override void OnDetaching()
		{
			AssociatedObject.PreviewTextInput -= OnPreviewTextInput;
			DataObject.RemovePastingHandler(AssociatedObject, OnPasting);
			base.OnDetaching();
		}

		private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			e.Handled = !IsTextValid(e.Text);
		}

		/// <summary>
		/// Only text can be pasted; any other data is cancelled too.
		/// </summary>
		private void OnPasting(object sender, DataObjectPastingEventArgs e)
		{
			if (!e.DataObject.GetDataPresent(DataFormats.UnicodeText, true)
				|| !IsTextValid(e.DataObject.GetData(DataFormats.UnicodeText, true) as string))
			{
				e.CancelCommand();
			}
		}
	}
}
