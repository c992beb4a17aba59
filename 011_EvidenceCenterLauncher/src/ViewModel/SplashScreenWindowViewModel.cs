/*
 * Takes a splash view model from the factory, makes it the active item, and shows it in a separate
 * draggable window. Animation and close-button settings pass straight through to the inner model.
 * Its Close event becomes RequestClose on this window rather than ending the process.
 * FillControlFromBec forwards licence data and retitles the window with the localized menu text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Fennetor.Core.License;
using EvidenceCenter.Launcher.ViewModel.Factories;
using EvidenceCenter.Ui.WPF.Localization;
using Microsoft.Xaml.Behaviors.Core;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel;

public class SplashScreenWindowViewModel : SimpleViewModelBase, ISplashScreenWindowViewModel
{
    private readonly ISplashScreenViewModel _splashScreenViewModel;
    private bool _isDraggable;

    public SplashScreenWindowViewModel(ISplashScreenViewModelFactory splashScreenViewModelFactory)
    {
        var splashScreenViewModel = splashScreenViewModelFactory.CreateViewModel();
        ActiveItem = splashScreenViewModel;
        _splashScreenViewModel = splashScreenViewModel;

        _splashScreenViewModel.Close += OnCloseCalled;

        LoadedCommand = new ActionCommand(Loaded);

        IsDraggable = true;
    }

    public void FillControlFromBec(LicenseType licenseType, IReadOnlyList<string> enabledModules, IReadOnlyList<string> disabledModules, string customerName, string supportExpirationDate)
    {
        _splashScreenViewModel.FillControlFromBec(licenseType, enabledModules, disabledModules, customerName, supportExpirationDate);

        // Underscores mark access keys in WPF menu text, so they are removed before the text is
        // used as the title.
        DisplayName = Locale.MainWindow.MainWindowmenuAboutText.Replace("_", "");
    }

    /// <summary>
    /// The value lives only in the inner model; this property raises no change notification of its
    /// own.
    /// </summary>
    public bool IsAnimated
    {
        get => _splashScreenViewModel.IsAnimated;
        set => _splashScreenViewModel.IsAnimated = value;
    }

    public bool CanCloseByButton
    {
        get => _splashScreenViewModel.CanCloseByButton;
        set => _splashScreenViewModel.CanCloseByButton = value;
    }

    public void OnCloseCalled(object sender, EventArgs e)
    {
        // Closes this window through Stylet's RequestClose, unlike RootViewModel, whose handler
        // ends the process.
        RequestClose();
    }

    public ICommand LoadedCommand { get; set; }

    public bool IsDraggable
    {
        get => _isDraggable;
        set => SetAndNotify(ref _isDraggable, value);
    }

    private void Loaded(object obj)
    {
        if (!IsDraggable)
        {
            return;
        }

        if (obj is Window window)
        {
            // Drags only with the left button, like the root window.
            window.MouseDown += (_, e) =>
            {
                // ChangedButton filters out right and middle presses, and the Pressed check calls
                // DragMove only while the left button is held, which DragMove needs.
                if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Pressed)
                {
                    window.DragMove();
                }
            };
        }
    }
}
