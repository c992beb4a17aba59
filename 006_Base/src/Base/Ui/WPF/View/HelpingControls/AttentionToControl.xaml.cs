/*
 * Dims the parent window's content with a blurred, semi-transparent black layer that leaves a hole
 * around the element set in AttentionControl. It keeps that hole and the tutorial step popup
 * aligned as the window moves, resizes or changes state. Loading wires the window and popup events
 * and unloading removes them. UpdateAttentionAreaByControl measures the element inside the window
 * content, and AttentionToControlRectangle redraws the layer into Canvas. When the popup opens,
 * keyboard focus is taken from the window and may move to the finish or next button, depending on
 * the tutorial step.
 */
using Base.Ui.WPF.Helpers;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using StepType = Base.Ui.WPF.Model.Tutorial.StepType;
using static Base.Ui.WPF.Helpers.TutorialHelper;

namespace Base.Ui.WPF.View.HelpingControls;

/// <summary>
/// Interaction logic for AttentionToControl.xaml
/// </summary>
public partial class AttentionToControl
{
    private Window? _parentWindow;
    /// <summary>
    /// Set on load; when true, the overlay is drawn with no hole (see
    /// UpdateAttentionAreaByControl).
    /// </summary>
    private bool _parentIsMainWindow;

    public AttentionToControl()
    {
        InitializeComponent();

        Loaded += OnLoaded;

        Unloaded += OnUnloaded;
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        Unloaded -= OnUnloaded;
        Loaded -= OnLoaded;
        // Re-subscribing Loaded lets the control rewire all of its handlers if it is loaded again
        // after being unloaded.
        Loaded += OnLoaded;
        Popup.CustomPopupPlacementCallback -= TutorialPanelNavigator.CustomPopupPlacementCallback;
        Popup.Opened -= PopupOnOpened;
        if (_parentWindow is null)
        {
            return;
        }
        _parentWindow.LocationChanged -= UpdateControl;
        _parentWindow.SizeChanged -= UpdateControl;
        _parentWindow.StateChanged -= ParentWindowOnStateChanged!;
    }
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        Loaded -= OnLoaded;
        // Removing before adding keeps exactly one Unloaded subscription, however many times the
        // control is loaded.
        Unloaded -= OnUnloaded;
        Unloaded += OnUnloaded;
        _parentWindow = Window.GetWindow(this);
        Popup.CustomPopupPlacementCallback += TutorialPanelNavigator.CustomPopupPlacementCallback;
        Popup.Opened += PopupOnOpened;
        if (_parentWindow is null)
        {
            return;
        }
        _parentWindow.LocationChanged += UpdateControl;
        _parentWindow.SizeChanged += UpdateControl;
        _parentWindow.StateChanged += ParentWindowOnStateChanged!;

        _parentIsMainWindow = WindowManager.IsMainWindow(_parentWindow);

        // Draws the overlay once right away, because no window event has fired yet.
        UpdateControl(null, EventArgs.Empty);
    }

    private void ParentWindowOnStateChanged(object sender, EventArgs e)
    {
        TutorialPanelNavigator.UpdatePopupPosition(Popup);
    }

    private void PopupOnOpened(object? sender, EventArgs e)
    {
        TutorialPanelNavigator.UpdatePopupPosition(Popup);
        UpdateAttentionAreaByControl();
        UpdateFocus();
    }

    private void UpdateFocus()
    {
        if (!Popup.IsOpen)
        {
            return;
        }

        // Clears logical focus in the window's focus scope and keyboard focus, then parks focus on
        // Border so no control behind the overlay keeps receiving keys.
        FocusManager.SetFocusedElement(FocusManager.GetFocusScope(_parentWindow!)!, null!);
        Keyboard.ClearFocus();
        Border.Focusable = true;
        Keyboard.Focus(Border);

        if (TutorialHelper.IsFinishStep)
        {
            FocusToButton(FinishBtn);
            return;
        }

        if (TutorialHelper.ActualStepType != StepType.ToNext)
        {
            return;
        }

        if (NextBtn.IsEnabled)
        {
            FocusToButton(NextBtn);
            return;
        }

        // Next is disabled, so focus waits until its IsEnabled changes; the handler removes itself
        // and runs only once.
        NextBtn.IsEnabledChanged += NextBtnOnIsEnabledChanged;
    }

    private static void FocusToButton(IInputElement button)
    {
        if (button is null)
        {
            return;
        }

        button.Focus();
        Keyboard.Focus(button);
    }

    private void NextBtnOnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        NextBtn.IsEnabledChanged -= NextBtnOnIsEnabledChanged;
        FocusToButton(NextBtn);
    }

    /// <summary>
    /// Outside tutorial mode this only clears Canvas, since AttentionToControlRectangle resets the
    /// layer and returns early. In a secondary window the step popup is hidden while the layer is
    /// redrawn and then shown again.
    /// </summary>
    private void UpdateControl(object? sender, EventArgs e)
    {
        if (!IsTutorialMode)
        {
            UpdateAttentionAreaByControl();
            return;
        }

        if (_parentIsMainWindow)
        {
            UpdateAttentionAreaByControl();
            TutorialPanelNavigator.UpdatePopupPosition(Popup);
        }
        else
        {
            TutorialPanelNavigator.HideStepInfoPopup();
            UpdateAttentionAreaByControl();
            TutorialPanelNavigator.ShowStepInfoPopup();
        }
    }

    public FrameworkElement AttentionControl
    {
        get => (FrameworkElement)GetValue(AttentionControlProperty);
        set => this.SetValue(AttentionControlProperty, value);
    }
    public static readonly DependencyProperty AttentionControlProperty = DependencyProperty.Register(
        nameof(AttentionControl),
        typeof(FrameworkElement),
        typeof(AttentionToControl),
        new(null, AttentionControlChanged)
    );
    /// <summary>
    /// Changing AttentionControl redraws the layer at once.
    /// </summary>
    private static void AttentionControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (d as AttentionToControl)?.UpdateAttentionAreaByControl();
    }
    /// <summary>
    /// Returns a 0×0 rect when either argument is null. Otherwise it grows the bounds by 5 on every
    /// side: an element at (20,30) sized 100×40 becomes (15,25) sized 110×50.
    /// </summary>
    private static Rect GetRectOfObject(FrameworkElement element, Visual control)
    {
        if (element is null || control is null)
        {
            return default;
        }
        Rect result = element!.TransformToAncestor(control).TransformBounds(new Rect(0, 0, element.ActualWidth, element.ActualHeight));
        result.Inflate(new(5, 5));
        return result;
    }
    private void AttentionToControlRectangle(Rect rect, Size size)
    {
        ResetAttention();
        if (!IsTutorialMode)
        {
            return;
        }

        // Subtracts the target rect from a rect the size of the content. With 800×600 and the rect
        // above, this leaves a dark frame with a 110×50 hole at (15,25).
        var rg1 = new RectangleGeometry(new Rect(0, 0, size.Width, size.Height));
        var rg2 = new RectangleGeometry(rect);

        var combined = Geometry.Combine(rg1, rg2, GeometryCombineMode.Exclude, null);

        var drawingVisual = new DrawingVisual();
        using (var drawingContext = drawingVisual.RenderOpen())
        {
            drawingContext.DrawGeometry(Brushes.Black, null, combined);
        }

        var blurEffect = new BlurEffect
        {
            Radius = 10,
            KernelType = KernelType.Gaussian,
            RenderingBias = RenderingBias.Quality
        };

        // The DrawingVisual is wrapped in VisualHost because Canvas children must be UIElements.
        // The 10-pixel Gaussian blur softens the hole's edges.
        Canvas.Children.Add(new VisualHost
        {
            Visual = drawingVisual,
            Opacity = .75,
            Effect = blurEffect,
        });
    }

    private void ResetAttention()
    {
        Canvas.Children.Clear();
    }

    private void UpdateAttentionAreaByControl()
    {
        var element = AttentionControl;
        FrameworkElement? parentElement = _parentWindow?.Content as FrameworkElement;

        // Uses the window content's size, and falls back to this control's own size when there is
        // no window or its content is not a FrameworkElement.
        var size = new Size(parentElement?.ActualWidth ?? ActualWidth, parentElement?.ActualHeight ?? ActualHeight);
        // In the main window the hole is a zero-size rect at the origin, so the whole area is
        // dimmed.
        var rect = _parentIsMainWindow ? new Rect() : GetRectOfObject(element, parentElement!);
        AttentionToControlRectangle(rect, size);
    }

    public bool IsInfoPopupVisible
    {
        get => (bool)GetValue(IsInfoPopupVisibleProperty);
        set => this.SetValue(IsInfoPopupVisibleProperty, value);
    }

    /// <summary>
    /// Plain flag, false by default, with no change callback in this class.
    /// </summary>
    public static readonly DependencyProperty IsInfoPopupVisibleProperty = DependencyProperty.Register(
        nameof(IsInfoPopupVisible),
        typeof(bool),
        typeof(AttentionToControl),
        new(false, null)
    );
    /// <summary>
    /// Minimal UIElement that exposes the assigned Visual as its only visual child, so a
    /// DrawingVisual can sit in a panel.
    /// </summary>
    public class VisualHost : UIElement
    {
        private Visual _visual;
        public Visual Visual
        {
            get => _visual;
            set => _visual = value;
        }
        protected override int VisualChildrenCount => Visual is not null ? 1 : 0;
        /// <summary>
        /// The index is ignored because there is never more than one child.
        /// </summary>
        protected override Visual GetVisualChild(int index) => Visual;
    }
}
