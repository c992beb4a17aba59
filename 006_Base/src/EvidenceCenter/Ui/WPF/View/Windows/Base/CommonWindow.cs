/*
 * Hosts a WPF window that keeps its size within the current screen, persists its placement per
 * view model and lets the user rescale the UI from the keyboard. Screen changes, scale-change
 * messages and window state changes all lead to UpdateSizes, which clamps min and actual width and
 * height against the screen size. Each clamped value is checked against a per-window cache of the
 * first value seen, so a size shrunk for a small screen can grow back later. On load, saved
 * options are applied, or the window is positioned. On closing, the restore bounds are saved,
 * divided by the current scale factor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Base.Ui.WPF;
using Base.Ui.WPF.Helpers;
using Base.Ui.WPF.ViewModel.Dialogs;
using Base.ViewDataProvider.Interfaces;
using Fennetor.Core.Logging;
using Fennetor.Ui.Localization.Helpers;
using Fennetor.Ui.Localization.View;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Base.UI.Options;
using EvidenceCenter.Ui.Interface.ItemList;
using EvidenceCenter.Ui.View.Controls;
using EvidenceCenter.Ui.WPF.Interface;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Windows;
using Microsoft.Win32;
using Microsoft.Xaml.Behaviors.Core;
using Stylet;
using EventArgs = System.EventArgs;
using GlobalParams = Base.Ui.WPF.GlobalParams;
using IShellViewModel = Base.Ui.WPF.ViewModel.IShellViewModel;
using KeyBinding = System.Windows.Input.KeyBinding;
using Size = System.Windows.Size;

namespace EvidenceCenter.Ui.WPF.View.Windows.Base;

public class CommonWindow : BaseCommonWindow, IRecipient<ScalesChangedEvent>, IMainView, IWindow
{
    private readonly IResourceManager _resourceManager;
    private const double MinimumSizeOffset = 0.1;
    /// <summary>
    /// Static, so it is shared by every CommonWindow: it holds the most recently activated instance
    /// and is read by MessageBoxParentWindow and CloseViewWithDialog.
    /// </summary>
    private static IWindow? _activeWin;
    /// <summary>
    /// Set by Receive so that the next window state change, such as maximize or restore, rebuilds
    /// the size cache a second time.
    /// </summary>
    private bool _shouldClearOriginalSizes;
    private ISynchronizedWindow? _interopWindow;
    private IViewModelBase? _activeViewModel;
    /// <summary>
    /// Read once per window at construction; the hotkeys add or subtract this value from the stored
    /// scaling factor.
    /// </summary>
    private readonly double _scaleStep = ResourceDictionaryHelper.GetResource<double>("ConstantScaleStepPercentage");
    /// <summary>
    /// Caches the first value seen for each clamped dimension, keyed by the id passed to
    /// CheckTheValuesAndEqualizeIfNecessary: 0 MinHeight, 1 Height, 3 MinWidth, 4 Width.
    /// </summary>
    private readonly Dictionary<byte, double> _originalSizes = new ();

    public CommonWindow()
    {
        Loaded += OnLoaded;
        StateChanged += OnStateChanged;
        Activated += OnActivate;

        DataContextChanged += OnDataContextChanged;

        SystemEvents.DisplaySettingsChanged += SystemEventsDisplaySettingsChanged;
        // SystemEvents is static and keeps a reference to every handler, so the handler is removed
        // on Closed to avoid keeping closed windows alive.
        Closed += (_, _) => SystemEvents.DisplaySettingsChanged -= SystemEventsDisplaySettingsChanged;

        MessengerHelper.Register<ScalesChangedEvent>(this);
        _resourceManager = BaseBootstrapper.Instance.GetContainer.Get<global::Base.Ui.WPF.IResourceManager>();

        // Ctrl with the main or numpad plus key grows the scale, Ctrl with either minus key
        // shrinks it, and Ctrl+F12 cancels a running tutorial.
        InputBindings.Add(new KeyBinding(new ActionCommand(FontSizeIncrease), new KeyGesture(Key.OemPlus, ModifierKeys.Control)));
        InputBindings.Add(new KeyBinding(new ActionCommand(FontSizeIncrease), new KeyGesture(Key.Add, ModifierKeys.Control)));
        InputBindings.Add(new KeyBinding(new ActionCommand(FontSizeDecrease), new KeyGesture(Key.Subtract, ModifierKeys.Control)));
        InputBindings.Add(new KeyBinding(new ActionCommand(FontSizeDecrease), new KeyGesture(Key.OemMinus, ModifierKeys.Control)));
        InputBindings.Add(new KeyBinding(new ActionCommand(CloseTutorial), new KeyGesture(Key.F12, ModifierKeys.Control)));
    }

    private static ILogger Logger => CacheContainer.Logger;

    /// <summary>
    /// Resolved again on every access, so each use in SetNewScale queries the container.
    /// </summary>
    private static IBasePersistenceProvider? Settings => DependencyInjectionHelper.GetTypeInstance<IBasePersistenceProvider>();

    private IBaseUiApplicationController ApplicationController =>
        DependencyInjectionHelper.GetTypeInstance<IBaseUiApplicationController>();

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        _activeViewModel = DataContext as IViewModelBase;
    }

    private void OnActivate(object? sender, EventArgs e)
    {
        if (IsActive)
        {
            _activeWin = this;
        }
    }

    protected override Int32Rect GetOwnerActualRectangleSafe()
    {
        return Owner.GetActualRectangleSafe();
    }

    private static void CloseTutorial()
    {
        if (TutorialHelper.IsTutorialAvailable && TutorialHelper.IsTutorialMode)
        {
            TutorialHelper.CancelTutorial();
        }
    }

    private void FontSizeIncrease()
    {
        SetNewScale(_scaleStep);
    }

    private void FontSizeDecrease()
    {
        SetNewScale(-_scaleStep);
    }

    /// <summary>
    /// The new scale is stored and announced only if all guards pass and the resource manager
    /// accepts the new XAML sizes. Example: a factor of 100 and a step of 10 give 110. If
    /// UpdateXamlSizeValues returns false, the stored factor stays 100 and no event is sent.
    /// </summary>
    private void SetNewScale(double modifier)
    {
        if (!GlobalParams.ChangeSizeOnHotKeys)
        {
            return;
        }

        if (!GlobalParams.EnableResize)
        {
            return;
        }

        if (Settings == null)
        {
            return;
        }

        double newScale = Settings.ScalingFactor + modifier;

        if (_resourceManager == null)
        {
            return;
        }

        if (!_resourceManager.UpdateXamlSizeValues(newScale))
        {
            return;
        }

        Settings.ScalingFactor = newScale;
        MessengerHelper.Send(new ScalesAppliedEvent(isAppliedThroughHotKeys: true));
    }

    private void OnStateChanged(object? sender, EventArgs e)
    {
        // Runs once per scale change: only the first state change after Receive clears the cache
        // and recomputes sizes.
        if (_shouldClearOriginalSizes)
        {
            _originalSizes.Clear();
            UpdateSizes();
            _shouldClearOriginalSizes = false;
        }
    }

    private void SystemEventsDisplaySettingsChanged(object? sender, EventArgs e)
    {
        UpdateSizes();
    }

    /// <summary>
    /// The delegate from workWithWorkAreaParams is invoked with a callback that gets the screen
    /// width and height. The minimums are clamped before the actual sizes, then layout and position
    /// are refreshed. ScalesAppliedEvent is sent even when resizing was skipped because the
    /// delegate was null.
    /// </summary>
    public void UpdateSizes()
    {
        if (!GlobalParams.EnableResize)
        {
            return;
        }

        var undoAction = workWithWorkAreaParams();

        if (undoAction != null)
        {
            undoAction((screenWidth, screenHeight, _, _) =>
                       {
                           MinHeight = CheckTheValuesAndEqualizeIfNecessary(MinHeight, screenHeight, 0);
                           Height = CheckTheValuesAndEqualizeIfNecessary(Height, screenHeight, 1);
                           MinWidth = CheckTheValuesAndEqualizeIfNecessary(MinWidth, screenWidth, 3);
                           Width = CheckTheValuesAndEqualizeIfNecessary(Width, screenWidth, 4);

                           UpdateLayout();
                           SetPosition();
                       });
        }

        MessengerHelper.Send(new ScalesAppliedEvent(isAppliedThroughHotKeys: false));
    }

    /// <summary>
    /// double.Equals treats NaN as equal to NaN, so an automatic (NaN) size is returned unchanged
    /// and never cached.
    /// </summary>
    private double CheckTheValuesAndEqualizeIfNecessary(double currentValue, double maximumValue, byte id)
    {
        if (currentValue.Equals(double.NaN))
        {
            return currentValue;
        }

        if (!_originalSizes.Keys.Contains(id))
        {
            // keep the only original size
            _originalSizes[id] = currentValue;
        }

        // Minimum sizes (ids 0 and 3) may use only 90% of the screen, while actual sizes may use
        // all of it. Example: a MinHeight of 900 on an 800-high screen becomes 720.
        var sizeScale = id == 0 || id == 3 ? 0.9 : 1d;
        var maxValue = sizeScale * maximumValue;
        var valueToBeUsed = currentValue;

        // Worked case for Height (id 1): with a cached original of 900, an 800 screen clamps it to
        // 800. When the screen later becomes 1200, 800 is below the limit and differs from 900, so
        // the original 900 is restored.
        if (currentValue > maxValue)
        {
            // assign maximum available
            valueToBeUsed = maxValue;
        }
        else if (currentValue < maxValue)
        {
            var originalValue = _originalSizes[id];
            if (!currentValue.Equals(originalValue))
            {
                valueToBeUsed = originalValue <= maxValue ? originalValue : maxValue;
            }
        }

        if (!currentValue.Equals(valueToBeUsed))
        {
            LogValueChanges(currentValue, valueToBeUsed);
            currentValue = valueToBeUsed;
        }

        return currentValue;
    }

    private static void LogValueChanges(double valueFrom, double valueTo)
    {
        Logger.Trace(
            "Updated window size from {0} to {1} in order to fit the screen",
            valueFrom,
            valueTo);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Options come from the view model only if it implements IWindowWithOptions. The shell
        // window is centered when no options applied and always reports its initialization to the
        // application controller. Other windows fall back to SetPosition.
        TaskUtil.Run(() =>
                     {
                         BaseWindowOptions? windowOptions = null;
                         if (DataContext is IWindowWithOptions viewModelWithOptions)
                         {
                             windowOptions = viewModelWithOptions.LoadWindowOptions();
                         }

                         bool appliedResult = ApplyOptions(windowOptions);

                         if (DataContext is IShellViewModel)
                         {
                             if (!appliedResult)
                             {
                                 SetToCenterScreen();
                             }

                             ApplicationController.OnViewInitializationStarted(this);
                             return;
                         }

                         if (!appliedResult)
                         {
                             SetPosition();
                         }
                     });
    }

    private bool ApplyOptions(BaseWindowOptions? windowOptions)
    {
        if (windowOptions == null)
        {
            return false;
        }

        // Maximized is applied before the bounds check, so a window can stay maximized even when
        // the saved rectangle is rejected and false is returned.
        if (windowOptions.Maximized)
        {
            WindowState = WindowState.Maximized;
        }

        if (!WindowLocationOnScreenHelper.IsRectangleCompletelyWithinScreenBounds(
            windowOptions.X,
            windowOptions.Y,
            windowOptions.Width,
            windowOptions.Height))
        {
            return false;
        }

        Top = windowOptions.Y;
        Left = windowOptions.X;
        // Saved sizes are stored unscaled, so they are multiplied by the current factor. Example:
        // a saved width of 800 at a scaling factor of 125 gives 1000.
        Width = windowOptions.Width * ScaleFactor;
        Height = windowOptions.Height * ScaleFactor;

        return true;
    }

    public override void OnCloseWindow()
    {
        Logger?.Trace($"{this} close button is pressed");
        base.OnCloseWindow();
    }

    /// <summary>
    /// The shell window can always close. Any other window is blocked while the tutorial mode is
    /// on.
    /// </summary>
    public override bool CanClose()
    {
        if (DataContext is IShellViewModel)
        {
            return true;
        }

        return !TutorialHelper.IsTutorialMode;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // Options are saved before the base closing logic runs. The closed event is sent only for
        // dialog hosts whose active item has an instance guid.
        SaveWindowOptions();
        base.OnClosing(e);

        if (DataContext is not DialogHostViewModel window)
        {
            return;
        }

        IViewModelBase? activeItem = window.ActiveItem;

        Guid? instanceGuid = activeItem?.InstanceGuid;
        if (instanceGuid.HasValue)
        {
            MessengerHelper.Send(new WindowClosedEvent(window.ActiveItem.InstanceGuid));
        }
    }

    private double ScaleFactor
    {
        get
        {
            // The stored factor is a percentage, with 100 when no settings exist, so 125 yields
            // 1.25.
            double scale = Settings?.ScalingFactor ?? 100d;
            return scale / 100d;
        }
    }

    private void SaveWindowOptions()
    {
        TaskUtil.Run(() =>
                     {
                         if (DataContext is not IWindowWithOptions windowWithOptions)
                         {
                             return;
                         }

                         // Guards the division below. RestoreBounds is used so a maximized window
                         // saves its normal size, divided by the scale. Example: 1000 / 1.25 =
                         // 800, which round-trips with ApplyOptions.
                         if (ScaleFactor == 0)
                         {
                             return;
                         }

                         var windowOptions = new BaseWindowOptions
                                             {
                                                 Y = (int)RestoreBounds.Top,
                                                 X = (int)RestoreBounds.Left,
                                                 Width = (int)(RestoreBounds.Width / ScaleFactor),
                                                 Height = (int)(RestoreBounds.Height / ScaleFactor),
                                                 Maximized = WindowState == WindowState.Maximized
                                             };

                         windowWithOptions.SaveWindowOptions(windowOptions);
                     });
    }

    /// <summary>
    /// Clears the cache so the new scale's sizes become the originals, and arms the flag so the
    /// next state change redoes this.
    /// </summary>
    public void Receive(ScalesChangedEvent message)
    {
        _originalSizes.Clear();
        UpdateSizes();
        _shouldClearOriginalSizes = true;
    }

    protected override void TraceMessage(string message)
    {
        Logger.Trace(message);
    }

    public IWindow? MessageBoxParentWindow => _activeWin;

    public bool IsDisposed => false;

    /// <summary>
    /// Created lazily on first access and reused afterwards, bound to the application dispatcher.
    /// </summary>
    public ISynchronizeInvoke SynchronizeInvoke => _interopWindow ??= new SynchronizedWindow(Application.Current.Dispatcher);

    /// <summary>
    /// When the last activated window is not a CommonWindow, including when none has been
    /// activated, the whole application exits instead of closing a window.
    /// </summary>
    public void CloseViewWithDialog()
    {
        if (MessageBoxParentWindow is not CommonWindow parentWindow)
        {
            ApplicationController.Exit();
            return;
        }

        parentWindow.OnCloseWindow();
    }

    public IViewModelBase? GetViewModel => _activeViewModel;

    /// <summary>
    /// Defaults to NaN. The change callback copies a double value into Height, but only when the
    /// target is a CommonWindow.
    /// </summary>
    public static readonly DependencyProperty DesiredHeightProperty = DependencyProperty.RegisterAttached(
            "DesiredHeight",
            typeof(double),
            typeof(CommonWindow),
            new FrameworkPropertyMetadata(double.NaN, OnDesiredHeightPropertyChanged));

    public static readonly DependencyProperty DesiredWidthProperty = DependencyProperty.RegisterAttached(
        "DesiredWidth",
        typeof(double),
        typeof(CommonWindow),
        new FrameworkPropertyMetadata(double.NaN, OnDesiredWidthPropertyChanged));

    /// <summary>
    /// Returns NaN when the stored value is not a double.
    /// </summary>
    public static double GetDesiredHeight(CommonWindow window)
    {
        object value = window.GetValue(DesiredHeightProperty);
        switch (value)
        {
            case not double:
                return double.NaN;
        }

        double desiredHeight = (double)value;
        return desiredHeight;
    }

    public static void SetDesiredHeight(CommonWindow window, double value)
    {
        window.SetValue(DesiredHeightProperty, value);
    }

    private static void OnDesiredHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not CommonWindow target)
        {
            return;
        }

        switch (e.NewValue)
        {
            case double:
                double desiredHeight = (double)e.NewValue;
                target.Height = desiredHeight;
                break;
        }
    }

    public static double GetDesiredWidth(CommonWindow window)
    {
        object value = window.GetValue(DesiredWidthProperty);
        if (value is not double)
        {
            return double.NaN;
        }

        double desiredWidth = (double)value;
        return desiredWidth;
    }

    public static void SetDesiredWidth(CommonWindow window, double value)
    {
        window.SetValue(DesiredWidthProperty, value);
    }

    /// <summary>
    /// Values that are not doubles, and targets that are not CommonWindow, leave Width untouched.
    /// </summary>
    private static void OnDesiredWidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not CommonWindow target)
        {
            return;
        }

        switch (e.NewValue)
        {
            case double:
                double desiredWidth = (double)e.NewValue;
                target.Width = desiredWidth;
                break;
        }
    }
}
