/*
 * Abstract base for custom-chrome windows, with commands for minimize, maximize, restore, close
 * and mouse events, dependency properties that show or hide the header and buttons, and helpers
 * that place the window over its owner or in the screen work area. The static constructor applies
 * the type's theme style and sets every FrameworkElement's default Language to the current
 * culture. After each ContentRendered the window invalidates and re-lays itself out, and on the
 * first one it also walks its visual children. Subclasses must supply GetOwnerActualRectangleSafe
 * and may override closing, CanClose, tracing and the re-render step.
 */
#region Using Directives

using Fennetor.Ui.Localization.Helpers;
using Fennetor.Ui.Localization.View.Commands;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

#endregion

namespace Fennetor.Ui.Localization.View
{
    public abstract class BaseCommonWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Set on the first ContentRendered pass, so the walk over all visual children runs once
        /// per window; later passes only refresh the window itself.
        /// </summary>
        private bool ChildrenAlreadyReRendered;

        #region PROPERTIES
        /// <summary>
        /// Plain properties that raise no change notification when set.
        /// </summary>
        public Brush StatusColour { get; set; }
        public string StatusText { get; set; }


        public RelayCommand<Window> MinimizeWindowCommand
        {
            get
            {
                // Each get builds a new RelayCommand; the Window argument is ignored and the
                // action always targets this window.
                return new RelayCommand<Window>((param) =>
                {
                    OnMinimizeWindow();
                });
            }
        }

        public RelayCommand<Window> MaximizeWindowCommand
        {
            get
            {
                return new RelayCommand<Window>((param) =>
                {
                    OnMaximizeWindow();
                });
            }
        }

        public RelayCommand<Window> CloseWindowCommand
        {
            get
            {
                // Can-execute defers to the virtual CanClose, so a subclass that returns false
                // disables the close command.
                return new RelayCommand<Window>((param) =>
                {
                    OnCloseWindow();
                }, (param) => CanClose());
            }
        }

        /// <summary>
        /// Unlike the other commands, this one is a dependency property, so XAML or a binding
        /// supplies it; it stays null until set.
        /// </summary>
        public static readonly DependencyProperty AboutWindowCommandProperty = DependencyProperty.Register("AboutWindowCommand", typeof(RelayCommand<Window>), typeof(BaseCommonWindow));

        public RelayCommand<Window> AboutWindowCommand
        {
            get { return (RelayCommand<Window>)GetValue(AboutWindowCommandProperty); }
            set { SetValue(AboutWindowCommandProperty, value); }
        }

        public RelayCommand<Window> RestoreWindowCommand
        {
            get
            {
                return new RelayCommand<Window>((param) =>
                {
                    OnRestoreWindow();
                });
            }
        }

        public RelayCommand<Window> PreferencesWindowCommand
        {
            get
            {
                return new RelayCommand<Window>((param) =>
                {
                    OnPreferences();
                });
            }
        }

        public RelayCommand<MouseButtonEventArgs> MouseUpCommand
        {
            get
            {
                // Passes the event args to the OnMouseUp virtual inherited from Window, so a
                // subclass override of it runs.
                return new RelayCommand<MouseButtonEventArgs>((param) =>
                {
                    OnMouseUp(param);
                });
            }
        }

        public RelayCommand<MouseButtonEventArgs> MouseDownCommand
        {
            get
            {
                return new RelayCommand<MouseButtonEventArgs>((param) =>
                {
                    OnMouseDown(param);
                });
            }
        }
        #endregion

        #region CONSTRUCTORS
        static BaseCommonWindow()
        {
            // Built from the culture that is current when the type is first used; later culture
            // changes don't update it.
            XmlLanguage lang = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);

            DefaultStyleKeyProperty.OverrideMetadata(typeof(BaseCommonWindow), new FrameworkPropertyMetadata(typeof(BaseCommonWindow)));
            // The override on FrameworkElement sets the default Language for every element in the
            // process, which culture-aware bindings use for formatting. WPF allows one metadata
            // override per type, so another override for FrameworkElement elsewhere would throw.
            LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(lang));
        }

        public BaseCommonWindow()
        {
            // Only the header starts collapsed; the other Display properties keep the Visibility
            // default, Visible.
            DisplayHeader = Visibility.Collapsed;

            ContentRendered += CommonWindowContentRendered;
        }

        private void CommonWindowContentRendered(object sender, EventArgs e)
        {
            ReRenderTheWindowAndChildrenIfNeeded();
        }
        #endregion
        /// <summary>
        /// This code fixes the issue when to dependency properties are bound to textboxes that need to be updated when translations change
        /// </summary>
        protected virtual void ReRenderTheWindowAndChildrenIfNeeded()
        {
            // Runs on every ContentRendered, before the once-only check.
            this.InvalidateVisual();
            this.UpdateLayout();

            if (ChildrenAlreadyReRendered)
                return;

            ChildrenAlreadyReRendered = true;

            foreach (var frameworkElement in Helpers.VisualTreeHelper.FindVisualChildren<FrameworkElement>(this))
            {

                frameworkElement.InvalidateVisual();
                frameworkElement.UpdateLayout();
            }
            TraceMessage($"Children re-rendered");

        }

        #region METHODS
        private void OnMinimizeWindow()
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void OnMaximizeWindow()
        {
            // Only a window in the Normal state is maximized; a minimized or already maximized
            // window is left alone.
            if (this.WindowState == WindowState.Normal)
            {
                SystemCommands.MaximizeWindow(this);
            }
        }

        private void OnRestoreWindow()
        {
            SystemCommands.RestoreWindow(this);
        }

        /// <summary>
        /// Virtual so a subclass can confirm or replace closing; the default closes through
        /// SystemCommands.
        /// </summary>
        virtual public void OnCloseWindow()
        {
            SystemCommands.CloseWindow(this);
        }

        virtual public bool CanClose()
        {
          return true;
        }

        private void OnPreferences()
        {
        }
        #endregion

        public string MinimizeWindowToolTip { get; set; }
        public string CloseWindowToolTip { get; set; }
        public string MaximizeWindowToolTip { get; set; }
        public string RestoreWindowToolTip { get; set; }

        public static readonly DependencyProperty HeaderProperty =
                   DependencyProperty.Register("Header", typeof(string), typeof(BaseCommonWindow));

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty DisplayCloseButtonProperty =
                    DependencyProperty.Register("DisplayCloseButton", typeof(Visibility), typeof(BaseCommonWindow));

        public static readonly DependencyProperty DisplayTopButtonStripProperty =
                   DependencyProperty.Register("DisplayTopButtonStrip", typeof(Visibility), typeof(BaseCommonWindow));

        public static readonly DependencyProperty DisplayHeaderProperty =
                   DependencyProperty.Register("DisplayHeader", typeof(Visibility), typeof(BaseCommonWindow));

        public static readonly DependencyProperty DisplayAboutButtonProperty =
                   DependencyProperty.Register("DisplayAboutButton", typeof(Visibility), typeof(BaseCommonWindow));

        public static readonly DependencyProperty DisplaySettingsButtonProperty =
                   DependencyProperty.Register("DisplaySettingsButton", typeof(Visibility), typeof(BaseCommonWindow));

        /// <summary>
        /// Set to true once in OnContentRendered and never reset by this class.
        /// </summary>
        public static readonly DependencyProperty IsContentRenderedProperty =
                   DependencyProperty.Register("IsContentRendered", typeof(bool), typeof(BaseCommonWindow));

        public Visibility DisplayCloseButton
        {
            get { return (Visibility)GetValue(DisplayCloseButtonProperty); }
            set { SetValue(DisplayCloseButtonProperty, value); }
        }

        public Visibility DisplayTopButtonStrip
        {
            get { return (Visibility)GetValue(DisplayTopButtonStripProperty); }
            set { SetValue(DisplayTopButtonStripProperty, value); }
        }

        public Visibility DisplayHeader
        {
            get { return (Visibility)GetValue(DisplayHeaderProperty); }
            set { SetValue(DisplayHeaderProperty, value); }
        }

        public Visibility DisplayAboutButton
        {
            get { return (Visibility)GetValue(DisplayAboutButtonProperty); }
            set { SetValue(DisplayAboutButtonProperty, value); }
        }

        public Visibility DisplaySettingsButton
        {
            get { return (Visibility)GetValue(DisplaySettingsButtonProperty); }
            set { SetValue(DisplaySettingsButtonProperty, value); }
        }

        public bool IsContentRendered
        {
            get { return (bool)GetValue(IsContentRenderedProperty); }
            set { SetValue(IsContentRenderedProperty, value); }
        }

        protected override void OnContentRendered(EventArgs e)
        {
            // The base call raises ContentRendered, so the re-render in
            // CommonWindowContentRendered finishes before IsContentRendered turns true and the
            // window is activated.
            base.OnContentRendered(e);
            IsContentRendered = true;
            this.Activate();
        }

        #region NOTPROPERTYCHANGED
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name; none of this class's setters call
        /// it.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region ABSTRACT METHODS

        /// <summary>
        /// The rectangle SetToCenterOwner centers on; a zero width or height makes it fall back to
        /// centering in the screen work area.
        /// </summary>
        protected abstract Int32Rect GetOwnerActualRectangleSafe();

        #endregion

        public bool Disposed { get; private set; }

        /// <summary>
        /// Only marks Disposed; a second call finds the flag already set and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                this.Disposed = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Does nothing by default; ReRenderTheWindowAndChildrenIfNeeded reports through it, so a
        /// subclass override decides where the messages go.
        /// </summary>
        protected virtual void TraceMessage(string message)
        {
        }


        #region Window position helper methods
        private static Tuple<double, double, double, double> GetWorkAreaSize()
        {
            // SystemParameters.WorkArea is the primary display's area minus the taskbar; the tuple
            // holds width, height, left and top, in that order.
            var w = SystemParameters.WorkArea;
            return new Tuple<double, double, double, double>(w.Width, w.Height, w.Left, w.Top);
        }

        protected Action<Action<double, double, double, double>> workWithWorkAreaParams()
        {
            // Reads the work area afresh on each call and passes the four values to the callback
            // in tuple order; a null callback is ignored.
            return (act) =>
            {
                var paramsOfTheWorkArea = GetWorkAreaSize();
                if (act != null)
                    act(paramsOfTheWorkArea.Item1,
                        paramsOfTheWorkArea.Item2,
                        paramsOfTheWorkArea.Item3,
                        paramsOfTheWorkArea.Item4);
            };
        }

        protected void SetToCenterScreen()
        {
            workWithWorkAreaParams()?.Invoke((screenWidth, screenHeight, leftOffset, topOffset) =>
            {
                // For example, a 1920x1040 work area at (0,0) and an 800x600 window give Left 560
                // and Top 220. The offsets move the result onto a work area that doesn't start at
                // the origin. The calculation uses Width and Height, not the actual size.
                this.Left = (screenWidth - this.Width) / 2 + leftOffset;
                this.Top = (screenHeight - this.Height) / 2 + topOffset;
            });
        }

        protected void SetToCenterOwner()
        {
            var ownerRectangle = GetOwnerActualRectangleSafe();
            if (ownerRectangle.Height == 0 || ownerRectangle.Width == 0)
            {
                SetToCenterScreen();
                return;
            }

            var ownerLeftOffset = (double)ownerRectangle.X;
            var ownerTopOffset = (double)ownerRectangle.Y;
            // For example, an owner at (100,50) sized 1000x800 and a 400x300 window give Left 400
            // and Top 300.
            this.Left = (ownerRectangle.Width - this.Width) / 2 + ownerLeftOffset;
            this.Top = (ownerRectangle.Height - this.Height) / 2 + ownerTopOffset;
        }

        protected void SetPosition()
        {
            // Centers on the owner when one is set, otherwise in the screen work area.
            if (this.Owner != null)
            {
                SetToCenterOwner();
                return;
            }

            SetToCenterScreen();
        }
        #endregion
    }
}
