/*
 * A control that shows text locked until the user switches to editing through EditEnabled.
 * Entering edit mode focuses the named Box and puts the caret at the end. Leaving it, by losing
 * focus or toggling again, scrolls the text back to the top and moves focus to the named Button.
 * On focus loss, the text is first pushed to its binding source. The command properties build a
 * new RelayCommand on every read.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Fennetor.Ui.Localization.View.Commands;

namespace Fennetor.Ui.Localization.View.TextControls
{
    /// <summary>
    /// Interaction logic for BlockableTextBox.xaml
    /// </summary>
    public partial class BlockableTextBox
    {
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool EditEnabled
        {
            get { return (bool)GetValue(EditEnabledProperty); }
            set { SetValue(EditEnabledProperty, value); }
        }

        public int MaxTextBoxLength
        {
            get { return (int)GetValue(MaxTextBoxLengthProperty); }
            set { SetValue(MaxTextBoxLengthProperty, value); }
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        public Style TextBoxStyle
        {
            get { return (Style)GetValue(TextBoxStyleProperty); }
            set { SetValue(TextBoxStyleProperty, value); }
        }



        public int MaxLines
        {
            get { return (int)GetValue(MaxLinesProperty); }
            set { SetValue(MaxLinesProperty, value); }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public RelayCommand<UIElement> OnLostFocusCommand
        {
            get
            {
                return new RelayCommand<UIElement>(OnLostFocus);
            }
        }

        public RelayCommand<object> OnEditCommand
        {
            get
            {
                // The parameter is discarded; the command toggles edit mode.
                return new RelayCommand<object>(obj => OnEdit(), CanExecute);
            }
        }

        private bool CanExecute(object obj)
        {
            // Always true, so the edit command is never disabled.
            return true;
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string),
                                        typeof(BlockableTextBox), new PropertyMetadata(null));

        public static readonly DependencyProperty EditEnabledProperty =
            DependencyProperty.Register("EditEnabled", typeof(bool),
                                        typeof(BlockableTextBox), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public static readonly DependencyProperty MaxTextBoxLengthProperty =
            DependencyProperty.Register("MaxTextBoxLength", typeof(int),
                                        typeof(BlockableTextBox), new PropertyMetadata(0));

        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register("TextWrapping", typeof(TextWrapping),
                                        typeof(BlockableTextBox), new PropertyMetadata(TextWrapping.NoWrap));

        public static readonly DependencyProperty TextBoxStyleProperty =
            DependencyProperty.Register("TextBoxStyle", typeof(Style),
                                        typeof(BlockableTextBox), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to a single line.
        /// </summary>
        public static readonly DependencyProperty MaxLinesProperty =
            DependencyProperty.Register("MaxLines", typeof(int),
                                        typeof(BlockableTextBox), new PropertyMetadata(1));




        public BlockableTextBox()
        {
            // EditEnabled is set to false before the XAML content loads.
            EditEnabled = false;
            InitializeComponent();
        }

        public void OnLostFocus(UIElement element)
        {
            // The binding on the element's TextBox.Text is pushed to its source explicitly before
            // edit mode ends. If the element has no such binding, this step does nothing.
            BindingOperations.GetBindingExpression(element, TextBox.TextProperty)?.UpdateSource();

            EditEnabled = false;
            ScrollUpAndUpdateFocus();
        }

        public void OnEdit()
        {
            // Each call flips the mode, so two calls in a row end back in the starting mode.
            EditEnabled = !EditEnabled;

            if (EditEnabled)
            {
                Box.Focus();
                // The caret goes after the last character, so typing appends to the existing text.
                Box.CaretIndex = Box.Text.Length;
                Box.ScrollToEnd();
            }
            else
            {
                ScrollUpAndUpdateFocus();
            }
        }

        private void ScrollUpAndUpdateFocus()
        {
            // Scrolls to the top, clears keyboard focus, then hands focus to Button, in that
            // order.
            Box.ScrollToHome();
            Keyboard.ClearFocus();
            Button.Focus();
        }

        private void Box_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // If keyboard focus is still inside this control, for example on one of its own
            // children, edit mode stays on; otherwise it turns off.
            EditEnabled = IsKeyboardFocusWithin;
        }
    }
}
