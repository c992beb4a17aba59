/*
 * A two-part hours/minutes time editor that keeps its values in dependency properties, most of
 * them two-way by default. Arrow keys, the mouse wheel, typed text and pasted text each reach a
 * handler that works out a new value, checks or wraps it against the current hour bounds or the
 * 0–59 minute range, and writes Hours or Minutes. The hour bounds are instance fields that only
 * the TimeFormat callback changes, so the other handlers follow whichever format was set last.
 * Arrow keys at a text edge and typing past the end move focus between the two text boxes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Base.Ui.WPF.View.TimePicker {
	/// <summary>
	/// Interaction logic for TimePicker.xaml
	/// </summary>
	public partial class TimePicker : UserControl {
		/// <summary>
		/// Minutes wrap to 0 on reaching this value, and typed minutes are checked against one
		/// less, 59.
		/// </summary>
		private const int MaxMinutesValue = 60;

		private const int H24MaxHoursValue = 23;
		private const int H24MinHoursValue = 0;

		private const int H12MaxHoursValue = 12;
		private const int H12MinHoursValue = 1;

		/// <summary>
		/// Inclusive hour bounds read by wrapping and typed-text checks. They start at 0..23 to
		/// match the default H24 format, because the change callback does not run for a default
		/// value.
		/// </summary>
		private int hoursMinValue;
		private int hoursMaxValue = H24MaxHoursValue;

		public const int MaxTextLength = 2;

		public static readonly DependencyProperty TimeFormatGroupNameProperty =
			DependencyProperty.Register("TimeFormatGroupName", typeof (string), typeof (TimePicker), new PropertyMetadata(null));

		public static readonly DependencyProperty ShowTimeFormatProperty =
			DependencyProperty.Register("ShowTimeFormat", typeof (bool), typeof (TimePicker), new PropertyMetadata(false));

		public static readonly DependencyProperty HoursProperty
			= DependencyProperty.Register("Hours", typeof (int), typeof (TimePicker), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty MinutesProperty
			= DependencyProperty.Register("Minutes", typeof (int), typeof (TimePicker), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty TimeFormatProperty
			= DependencyProperty.Register("TimeFormat", typeof (TimeFormat), typeof (TimePicker),
				new PropertyMetadata(TimeFormat.H24, TimeFormatChangedCallback));

		public static readonly DependencyProperty HourFormatProperty
			= DependencyProperty.Register("HourFormat", typeof (HourFormat), typeof (TimePicker),
				new FrameworkPropertyMetadata(HourFormat.AM, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public TimePicker() {
			InitializeComponent();
		}

		public string TimeFormatGroupName {
			get {
				return (string) GetValue(TimeFormatGroupNameProperty);
			}
			set {
				SetValue(TimeFormatGroupNameProperty, value);
			}
		}

		public bool ShowTimeFormat {
			get {
				return (bool) GetValue(ShowTimeFormatProperty);
			}
			set {
				SetValue(ShowTimeFormatProperty, value);
			}
		}

		public int Hours {
			get {
				return (int) GetValue(HoursProperty);
			}
			set {
				SetValue(HoursProperty, value);
			}
		}

		public int Minutes {
			get {
				return (int) GetValue(MinutesProperty);
			}
			set {
				SetValue(MinutesProperty, value);
			}
		}

		/// <summary>
		/// Converts the stored hour between formats and sets the matching bounds. To 12-hour: 0
		/// becomes 12 AM, 9 stays 9 AM, 12 stays 12 PM, 15 becomes 3 PM. To 24-hour: 12 first
		/// becomes 0, then PM adds 12, so 12 AM gives 0, 12 PM gives 12 and 3 PM gives 15. Without
		/// that order, 12 PM would give 24.
		/// </summary>
		static void TimeFormatChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			TimePicker timePicker = d as TimePicker;

			if(timePicker != null) {
				bool isH12Format = timePicker.TimeFormat == TimeFormat.H12;

				timePicker.ShowTimeFormat = isH12Format;

				if(isH12Format) {
					timePicker.hoursMinValue = H12MinHoursValue;
					timePicker.hoursMaxValue = H12MaxHoursValue;

					if(timePicker.Hours < H12MaxHoursValue) {
						if(timePicker.Hours == 0) {
							timePicker.Hours = H12MaxHoursValue;
						}

						timePicker.HourFormat = HourFormat.AM;
					}
					else {
						if(timePicker.Hours > H12MaxHoursValue) {
							timePicker.Hours -= H12MaxHoursValue;
						}

						timePicker.HourFormat = HourFormat.PM;
					}
				}
				else {
					timePicker.hoursMinValue = H24MinHoursValue;
					timePicker.hoursMaxValue = H24MaxHoursValue;

					if(timePicker.Hours == H12MaxHoursValue) {
						timePicker.Hours = 0;
					}

					if(timePicker.HourFormat == HourFormat.PM) {
						timePicker.Hours += H12MaxHoursValue;
					}
				}
			}
		}

		public TimeFormat TimeFormat {
			get {
				return (TimeFormat) GetValue(TimeFormatProperty);
			}
			set {
				SetValue(TimeFormatProperty, value);
			}
		}

		public HourFormat HourFormat {
			get {
				return (HourFormat) GetValue(HourFormatProperty);
			}
			set {
				SetValue(HourFormatProperty, value);
			}
		}

		/// <summary>
		/// Wraps to the opposite bound rather than clamping: in 12-hour form, 12 + 1 = 13 becomes 1
		/// and 1 - 1 = 0 becomes 12.
		/// </summary>
		private void UpdateHoursValue(int delta) {
			int newValue = Hours + delta;

			if(newValue > hoursMaxValue) {
				newValue = hoursMinValue;
			}
			else if(newValue < hoursMinValue) {
				newValue = hoursMaxValue;
			}

			Hours = newValue;
		}

		/// <summary>
		/// Only steps of ±1 wrap correctly, because the upper check tests for exactly 60. For
		/// example, 59 + 1 gives 0 and 0 - 1 = -1 gives 59.
		/// </summary>
		private void UpdateMinutesValue(int delta) {
			int newValue = Minutes + delta;

			if(newValue == MaxMinutesValue) {
				newValue = 0;
			}
			else if(newValue < 0) {
				newValue += MaxMinutesValue;
			}

			Minutes = newValue;
		}

		private void OnHoursKeyDown(object sender, KeyEventArgs args) {
			TextBox tb = sender as TextBox;

			if(tb != null) {
				int delta = CheckPressedKey(tb, args);

				if(delta != 0) {
					UpdateHoursValue(delta);
				}
			}
		}

		private void OnMinutesKeyDown(object sender, KeyEventArgs args) {
			TextBox tb = sender as TextBox;

			if(tb != null) {
				int delta = CheckPressedKey(tb, args);

				if(delta != 0) {
					UpdateMinutesValue(delta);
				}
			}
		}

		/// <summary>
		/// Up and Down give a step of +1 or -1 and are swallowed. Left at the caret start and Right
		/// at the caret end move focus and are swallowed. All other keys return 0 and pass through.
		/// Left passes isBeginCaretIndex false, so the caret lands before the last character of the
		/// other box.
		/// </summary>
		private int CheckPressedKey(TextBox textBox, KeyEventArgs args) {
			int delta = 0;
			Key key = args.Key;

			switch(key) {
				case Key.Left:
					if(textBox.CaretIndex == 0) {
						FocusTextBox(textBox, false);
						args.Handled = true;
					}
					break;
				case Key.Up:
					delta = 1;
					args.Handled = true;
					break;
				case Key.Right:
					if(textBox.CaretIndex == textBox.Text.Length) {
						FocusTextBox(textBox);
						args.Handled = true;
					}
					break;
				case Key.Down:
					delta = -1;
					args.Handled = true;
					break;
			}

			return delta;
		}

		/// <summary>
		/// With circleSelection the other box is always chosen. Without it, only hh leads to mm and
		/// anything else returns null, which callers use to tell whether there is a next box.
		/// Math.Max keeps the caret at 0 when the target box is empty.
		/// </summary>
		private TextBox FocusTextBox(TextBox textBox, bool isBeginCaretIndex = true, bool circleSelection = true) {
			TextBox nextFocusTextBox;

			if(circleSelection) {
				nextFocusTextBox = textBox == hh ? mm : hh;
			}
			else {
				nextFocusTextBox = textBox == hh ? mm : null;
			}

			if(nextFocusTextBox != null) {
				nextFocusTextBox.Focus();
				int caretIndex = isBeginCaretIndex ? 0 : Math.Max(0, nextFocusTextBox.Text.Length - 1);
				nextFocusTextBox.CaretIndex = caretIndex;
			}

			return nextFocusTextBox;
		}

		/// <summary>
		/// Only the sign of the wheel delta counts, so each notch steps by exactly one.
		/// </summary>
		private void OnHoursMouseWheel(object sender, MouseWheelEventArgs e) {
			e.Handled = true;
			UpdateHoursValue(e.Delta > 0 ? 1 : -1);
		}

		private void OnMinutesMouseWheel(object sender, MouseWheelEventArgs e) {
			e.Handled = true;
			UpdateMinutesValue(e.Delta > 0 ? 1 : -1);
		}

		/// <summary>
		/// Accepts at most two characters, all digits, whose parsed value lies in [minValue,
		/// maxValue]. An empty string fails the parse. newValue keeps the parsed number even when
		/// the range check fails.
		/// </summary>
		private static bool IsTextAllowed(string text, out int newValue, int maxValue, int minValue = 0) {
			newValue = 0;

			if(text.Length > 2) {
				return false;
			}

			if(text.Any(ch => !Char.IsDigit(ch))) {
				return false;
			}

			if(!int.TryParse(text, out newValue)) {
				return false;
			}

			if(newValue < minValue) {
				return false;
			}

			return newValue <= maxValue;
		}

		/// <summary>
		/// Checks the text the box would hold after this input. Setting Handled to true blocks the
		/// keystroke. When the text is accepted, Hours is set from it and the caret is moved.
		/// </summary>
		private void OnHoursPreviewTextInput(object sender, TextCompositionEventArgs e) {
			TextBox tb = sender as TextBox;

			if(tb != null) {
				int newCaretIndex;
				int historyValue;

				string text = GetTextFromTextBox(tb, e, out newCaretIndex);
				e.Handled = !IsTextAllowed(text, out historyValue, hoursMaxValue, hoursMinValue);

				if(!e.Handled) {
					Hours = historyValue;
					tb.CaretIndex = newCaretIndex;
				}
			}
		}

		private void OnMinutesPreviewTextInput(object sender, TextCompositionEventArgs e) {
			TextBox tb = sender as TextBox;

			if(tb != null) {
				int newCaretIndex;
				int historyValue;

				string text = GetTextFromTextBox(tb, e, out newCaretIndex);
				// Minutes typed by hand must fall between 0 and 59.
				e.Handled = !IsTextAllowed(text, out historyValue, MaxMinutesValue - 1);

				if(!e.Handled) {
					Minutes = historyValue;
					tb.CaretIndex = newCaretIndex;
				}
			}
		}

		/// <summary>
		/// Predicts the box text after the input; at most the first two input characters are used.
		/// A full two-character selection is overwritten from the left, and a shorter selection is
		/// replaced. With no selection, a caret at the end sends the input to the next box and
		/// leaves this text unchanged. A caret at 0 overwrites, so "45" plus "1" gives "15". A
		/// caret in the middle inserts, so "45" with "7" at caret 1 gives "475".
		/// </summary>
		private string GetTextFromTextBox(TextBox tb, TextCompositionEventArgs e, out int newCaretIndex) {
			newCaretIndex = tb.CaretIndex;
			string fullText = tb.Text;
			int selLength = tb.SelectionLength;
			string inputText = e.Text.Length > 2 ? e.Text.Substring(0, 2) : e.Text;

			if(selLength > 0) {
				if(selLength == 2) {
					fullText = inputText + fullText.Substring(inputText.Length);
				}
				else {
					int selStart = tb.SelectionStart;
					int selEnd = selStart + selLength;
					fullText = fullText.Substring(0, selStart) + inputText + fullText.Substring(selEnd);
				}
			}
			else {
				if(newCaretIndex == fullText.Length) {
					//append mode
					TextBox nextTextBox = FocusTextBox(tb, true, false);

					if(nextTextBox != null) {
						TextCompositionManager.StartComposition(new TextComposition(InputManager.Current, nextTextBox, inputText));
					}
				}
				else if(newCaretIndex == 0) {
					//begin caret
					fullText = inputText + fullText.Substring(inputText.Length);
				}
				else {
					//middle caret
					fullText = fullText.Substring(0, newCaretIndex) + inputText + fullText.Substring(newCaretIndex);
				}
			}

			// The caret advances by the input length unless it sits at the text end. In the "475"
			// example it moves from 1 to 3.
			if(newCaretIndex != fullText.Length) {
				newCaretIndex = newCaretIndex + inputText.Length;
			}

			// Truncates to two characters, so "475" is checked as "47".
			if(fullText.Length > 2) {
				return fullText.Substring(0, 2);
			}

			return fullText;
		}

		private void OnHoursTextPasting(object sender, DataObjectPastingEventArgs e) {
			TextBox tb = sender as TextBox;

			if(tb != null) {
				TextPasting(tb, e, hoursMaxValue, hoursMinValue);
			}
		}

		private void OnMinutesTextPasting(object sender, DataObjectPastingEventArgs e) {
			TextBox tb = sender as TextBox;

			if(tb != null) {
				TextPasting(tb, e, MaxMinutesValue);
			}
		}

		/// <summary>
		/// Always cancels the default paste and replays string data as text input, so the preview
		/// handlers validate it. If the caret plus the text length exceeds two and a next box
		/// exists, the text is split. With caret 1, "2345" sends "2" to this box and "345" to the
		/// next. Focus moves to the next box whenever one exists.
		/// </summary>
		private void TextPasting(TextBox textBox, DataObjectPastingEventArgs e, int maxValue, int minValue = 0) {
			if(e.DataObject.GetDataPresent(typeof (string))) {
				string text = e.DataObject.GetData(typeof (string)) as string;

				e.CancelCommand();

				if(!string.IsNullOrEmpty(text)) {
					TextBox tbNext = FocusTextBox(textBox, true, false);

					if(text.Length + textBox.CaretIndex > 2 && tbNext != null) {
						string textPrev = text.Substring(0, 2 - textBox.CaretIndex);
						string textNext = text.Substring(2 - textBox.CaretIndex);

						TextCompositionManager.StartComposition(new TextComposition(InputManager.Current, textBox, textPrev));
						TextCompositionManager.StartComposition(new TextComposition(InputManager.Current, tbNext, textNext));
					}
					else {
						TextCompositionManager.StartComposition(new TextComposition(InputManager.Current, textBox, text));
					}
				}
			}
			else {
				e.CancelCommand();
			}
		}
	}
}
