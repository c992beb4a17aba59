/*
 * A TextBox that mirrors its Text into a PasswordBox found in its template, so the same content
 * can be shown as plain text or masked. Two flags stop each change handler from writing its own
 * change back to the other input. Changing ShowPassword raises PropertyChanged and then moves
 * focus to whichever input is meant to be used.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Fennetor.Ui.Localization.View.TextControls
{
    public class PasswordTextBox : TextBox, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until OnApplyTemplate finds a template part named "PasswordBox".
        /// </summary>
        PasswordBox passBox;
        /// <summary>
        /// Set while Text is written from the password box, so TextChanged does not copy Text
        /// straight back.
        /// </summary>
        bool blockTbUpdate;
        /// <summary>
        /// Set while the password is written from Text, so PasswordChanged does not copy it back.
        /// </summary>
        bool blockPBUpdate;
        bool showPassword;

        public static readonly DependencyProperty IsEyeVisibleProperty =
            DependencyProperty.Register("IsEyeVisible", typeof(bool), typeof(PasswordTextBox), new PropertyMetadata(false));

        public void UpdateFocus()
        {
            if (ShowPassword)
            {
                Focus();
                // Puts the caret after the last character of the plain text.
                CaretIndex = Text.Length;
            }
            else
            {
                passBox?.Focus();
            }
        }

        /// <summary>
        /// Copies Text into the password box one way, without touching the guard flags.
        /// </summary>
        public void UpdatePassword()
        {
            if (passBox != null)
            {
                passBox.Password = Text;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            passBox = Template.FindName("PasswordBox", this) as PasswordBox;

            if (passBox != null)
            {
                // The password box uses the same context menu as the text box.
                passBox.ContextMenu = ContextMenu;
                passBox.PasswordChanged += PassBoxOnPasswordChanged;
                // TextChanged is subscribed only once the part is found, so the handler can use
                // passBox without a null check.
                TextChanged += PasswordTextBox_TextChanged;
            }
        }

        void PasswordTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!blockTbUpdate)
            {
                blockPBUpdate = true;
                passBox.Password = Text;
                blockPBUpdate = false;
            }
        }

        void PassBoxOnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (!blockPBUpdate)
            {
                blockTbUpdate = true;
                Text = passBox.Password;
                blockTbUpdate = false;
            }
        }

        public bool IsEyeVisible
        {
            get { return (bool)GetValue(IsEyeVisibleProperty); }
            set { SetValue(IsEyeVisibleProperty, value); }
        }

        public bool ShowPassword
        {
            get { return showPassword; }
            set
            {
                // Setting the same value raises no event and leaves focus unchanged.
                if (showPassword == value)
                {
                    return;
                }

                showPassword = value;
                OnPropertyChanged();
                UpdateFocus();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
