/*
 * Extends TextBox for a template that holds a PasswordTextBox part named PasswordBox and a Button
 * named XButton, plus dependency properties the template binds to for the hint, the X button and
 * the eye. HintIsVisible is recomputed whenever Text, HintText or AdditionalReadOnlyText changes.
 * Each selection change pushes the caret index and selection length into the two-way CaretPosition
 * and SelectionCount, and values bound into those properties are written back to the TextBox. A
 * plain Tab can stop on the X button first, and in password mode focus and load are passed on to
 * the password part.
 */
using Fennetor.Ui.Localization.View.TextControls;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;




namespace Fennetor.Ui.Localization.View
{
    public class TextboxWithX : TextBox
    {
        /// <summary>
        /// Filled by OnApplyTemplate. Each is null until the template is applied, or when the
        /// template lacks a part of the expected type, and every use checks for that.
        /// </summary>
        PasswordTextBox passBox;
        Button xButton;

        /// <summary>
        /// True after a Tab moved focus onto the X button; the next plain Tab clears it and lets
        /// focus leave normally.
        /// </summary>
        public static readonly DependencyProperty XButtonFocusedProperty =
         DependencyProperty.Register("XButtonFocused", typeof(bool), typeof(TextboxWithX),
             new PropertyMetadata(false, null, null));

        public static readonly DependencyProperty IsIgnoreLostFocusProperty =
           DependencyProperty.Register("IsIgnoreLostFocus", typeof(bool), typeof(TextboxWithX),
               new FrameworkPropertyMetadata()
               {
                   DefaultValue = false,
                   DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
               }
               );

        /// <summary>
        /// Gates the password behavior in OnGotFocus and in the Loaded refresh; when false, both do
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty IsPasswordBoxProperty =
          DependencyProperty.Register("IsPasswordBox", typeof(bool), typeof(TextboxWithX),
              new FrameworkPropertyMetadata()
              {
                  DefaultValue = false,
                  DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
              }
              );

        public static readonly DependencyProperty HintTextProperty =
          DependencyProperty.Register("HintText", typeof(string), typeof(TextboxWithX),
              new FrameworkPropertyMetadata()
              {
                  DefaultValue = string.Empty,
                  DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                  PropertyChangedCallback = new PropertyChangedCallback(UpdateHintVisibilityCallback)
              }
              );

        /// <summary>
        /// The Tab stop on the X button happens only while this is true.
        /// </summary>
        public static readonly DependencyProperty IsXVisibleProperty =
          DependencyProperty.Register("IsXVisible", typeof(bool), typeof(TextboxWithX),
              new PropertyMetadata(false, null, null));

        public static readonly DependencyProperty HintVerticalAlignmentProperty =
          DependencyProperty.Register("HintVerticalAlignment", typeof(VerticalAlignment), typeof(TextboxWithX),
              new FrameworkPropertyMetadata()
              {
                  DefaultValue = VerticalAlignment.Stretch,
                  DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
              }
              );

        public static readonly DependencyProperty IsEyeVisibleProperty =
          DependencyProperty.Register("IsEyeVisible", typeof(bool), typeof(TextboxWithX),
              new PropertyMetadata(false, null, null));

        public static readonly DependencyProperty TextDefaultValueProperty =
         DependencyProperty.Register("TextDefaultValue", typeof(string), typeof(TextboxWithX),
             new FrameworkPropertyMetadata()
             {
                 DefaultValue = string.Empty,
                 DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
             }
             );

        /// <summary>
        /// Binds two-way by default. The change callback moves CaretIndex only when it differs,
        /// which ends the loop with OnSelectionChanged.
        /// </summary>
        public static readonly DependencyProperty CaretPositionProperty =
            DependencyProperty.Register("CaretPosition", typeof(int), typeof(TextboxWithX),
                new FrameworkPropertyMetadata(
                    0,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    new PropertyChangedCallback(OnCaretPositionChanged)));

        public static readonly DependencyProperty SelectionCountProperty =
          DependencyProperty.Register("SelectionCount", typeof(int), typeof(TextboxWithX),
               new FrameworkPropertyMetadata(
                   0,
                   FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                   new PropertyChangedCallback(OnSelectionCountChanged)));

        /// <summary>
        /// Any non-whitespace text here hides the hint, even while Text is empty.
        /// </summary>
        public static readonly DependencyProperty AdditionalReadOnlyTextProperty =
            DependencyProperty.Register("AdditionalReadOnlyText", typeof(string), typeof(TextboxWithX),
                new FrameworkPropertyMetadata()
                {
                    DefaultValue = string.Empty,
                    DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    PropertyChangedCallback = new PropertyChangedCallback(UpdateHintVisibilityCallback)
                });

        /// <summary>
        /// Only UpdateHintVisibility writes it, so it keeps its false default until one of the
        /// change events first fires.
        /// </summary>
        public static readonly DependencyProperty HintIsVisibleProperty =
          DependencyProperty.Register("HintIsVisible", typeof(bool), typeof(TextboxWithX),
              new PropertyMetadata(false, null, null));

        public TextboxWithX()
        {
            this.GotFocus -= OnGotFocus;
            this.GotFocus += OnGotFocus;

            this.PreviewKeyDown += OnPreviewKeyDown;
            this.Loaded += OnLoadedUpdatePasswordStars;

            this.SelectionChanged += OnSelectionChanged;
            // Any text change, including one that comes from a binding, recomputes the hint.
            this.TextChanged += (sender, args) => {
                UpdateHintVisibility();
            };
        }

        private void UpdateHintVisibility()
        {
            // Whitespace counts as empty: Text of two spaces with no AdditionalReadOnlyText shows
            // the hint, and Text "a" hides it.
            HintIsVisible = string.IsNullOrWhiteSpace(AdditionalReadOnlyText) && string.IsNullOrWhiteSpace(Text);
        }

        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Pushing both values keeps the bound sources in step. The change callbacks then find
            // them equal to CaretIndex and SelectionLength and write nothing back.
            CaretPosition = this.CaretIndex;
            SelectionCount = this.SelectionLength;
        }

        private void OnLoadedUpdatePasswordStars(object sender, RoutedEventArgs e)
        {
            // Only a password-mode control with a PasswordBox part refreshes, and not when both
            // the TextBox and the part are empty.
            if (!IsPasswordBox || passBox == null)
                return;

            if (string.IsNullOrEmpty(this.Text) && string.IsNullOrEmpty(passBox.Text))
                return;

            passBox.UpdatePassword();
        }

        public bool XButtonFocused
        {
            get { return (bool)GetValue(XButtonFocusedProperty); }
            set { SetValue(XButtonFocusedProperty, value); }
        }

        private void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Tab with no modifier is handled, so Shift+Tab moves focus backward as usual.
            if (e.Key != System.Windows.Input.Key.Tab ||
                e.KeyboardDevice.Modifiers != System.Windows.Input.ModifierKeys.None)
                return;

            if (xButton == null)
                return;

            if (!IsXVisible)
                return;

            // PreviewKeyDown tunnels through this control on its way to the focused X button
            // inside the template, so the second Tab also arrives here.
            if (!XButtonFocused)
            {
                // Marking the Tab handled stops the default move to the next control, so the X
                // button takes focus instead.
                e.Handled = true;
                
                XButtonFocused = true;
                xButton?.Focus();
            }
            else
            {
                // The Tab is left unhandled, so focus moves on past the control.
                XButtonFocused = false;
            }
        }

        // Определяет PasswordBox и XButton из шаблона
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // FindName resolves names within this control's template; the as casts give null for a
            // part that is missing or of another type.
            passBox = this.Template.FindName("PasswordBox", this) as PasswordTextBox;
            xButton = this.Template.FindName("XButton", this) as Button;
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            if (!IsPasswordBox)
                return;

            // GotFocus bubbles, so focus that lands on the X button inside the template is raised
            // here too. That case is skipped, so focus isn't passed to the password part.
            if (xButton != null && ReferenceEquals(e.OriginalSource, xButton))
                return;

            passBox?.UpdateFocus();
        }

        public bool IsIgnoreLostFocus
        {
            get { return (bool)GetValue(IsIgnoreLostFocusProperty); }
            set { SetValue(IsIgnoreLostFocusProperty, value); }
        }

        public bool IsPasswordBox
        {
            get { return (bool)GetValue(IsPasswordBoxProperty); }
            set { SetValue(IsPasswordBoxProperty, value); }
        }

        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        public bool IsXVisible
        {
            get { return (bool)GetValue(IsXVisibleProperty); }
            set { SetValue(IsXVisibleProperty, value); }
        }

        public VerticalAlignment HintVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(HintVerticalAlignmentProperty); }
            set { SetValue(HintVerticalAlignmentProperty, value); }
        }

        public bool IsEyeVisible
        {
            get { return (bool)GetValue(IsEyeVisibleProperty); }
            set { SetValue(IsEyeVisibleProperty, value); }
        }

        public string TextDefaultValue
        {
            get { return (string)GetValue(TextDefaultValueProperty); }
            set { SetValue(TextDefaultValueProperty, value); }
        }

        private static void OnCaretPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
             if (!(d is TextboxWithX txt))
                    return;

                if (!(e.NewValue is int val))
                    return;

                // Stops when CaretIndex already holds the value, because setting CaretIndex raises
                // SelectionChanged, which writes the same number back. For example, a binding sets
                // 5 while the caret is at 2: CaretIndex becomes 5, and the resulting write of 5 to
                // CaretPosition changes nothing.
                if (val == txt.CaretIndex)
                    return;

                txt.CaretIndex = val;
        }

        public int CaretPosition
        {
            get { return (int)GetValue(CaretPositionProperty); }
            set { SetValue(CaretPositionProperty, value); }
        }

        public int SelectionCount
        {
            get { return (int)GetValue(SelectionCountProperty); }
            set { SetValue(SelectionCountProperty, value); }
        }

        private static void OnSelectionCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            if (!(d is TextboxWithX txt))
                return;

            if (!(e.NewValue is int val))
                return;

            // The same guard for SelectionLength; setting it keeps the current selection start and
            // extends the selection from there.
            if (val == txt.SelectionLength)
                return;

            txt.SelectionLength = val;
        }


        /// <summary>
        /// Shared by HintText and AdditionalReadOnlyText; it ignores which property changed and
        /// recomputes from the current values.
        /// </summary>
        private static void UpdateHintVisibilityCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TextboxWithX)?.UpdateHintVisibility();
        }

        public string AdditionalReadOnlyText
        {
            get { return (string)GetValue(AdditionalReadOnlyTextProperty); }
            set { SetValue(AdditionalReadOnlyTextProperty, value); }
        }

        public bool HintIsVisible
        {
            get { return (bool)GetValue(HintIsVisibleProperty); }
            set { SetValue(HintIsVisibleProperty, value); }
        }
    }
}
