/*
 * Drives the detailed error dialog. SetControl stores the error kind and a message made of product
 * version, build and details. It must run before the view first loads, because
 * OnFirstTimeViewLoaded turns those values into the fatal flag, the apology text and the shown
 * exception text. The handlers expand details, copy, save or send the log, and close the dialog,
 * and ResizeDialog asks the host to switch between the default and details sizes.
 */
using System;
using System.Globalization;
using System.Windows;
using EvidenceCenter.Base;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace Triage.Ui.ViewModel.ErrorDialog;

public class DetailedErrorViewModel : DialogControllableViewModelBase, IDetailedErrorViewModel
{
    private static IBrandManager BrandManager => EvidenceCenterGui.Instance.BrandManager;
    private static IFeaturesManager FeaturesManager => EvidenceCenterGui.Instance.FeaturesManager;
    private string errorMessage;
    private ErrorType isRecoverable;
    public event EventHandler<DialogResizeEventArgs> ResizeDialog;
    #region properties
    private string _exceptionText;
    public string ExceptionText
    {
        get => _exceptionText;
        set => SetAndNotify(ref _exceptionText, value);
    }

    private string _sorryText;
    public string SorryText
    {
        get => _sorryText;
        set => SetAndNotify(ref _sorryText, value);
    }

    private bool _isFatalError;
    public bool IsFatalError
    {
        get => _isFatalError;
        set => SetAndNotify(ref _isFatalError, value);
    }

    private bool _detailsVisible;
    public bool DetailsVisible
    {
        get => _detailsVisible;
        set => SetAndNotify(ref _detailsVisible, value);
    }

    private bool _isPathSelected;
    public bool IsPathSelected
    {
        get => _isPathSelected;
        set => SetAndNotify(ref _isPathSelected, value);
    }

    #endregion

    public void SetControl(Exception innerException, string errorDetails, ErrorType errorType)
    {
        isRecoverable = errorType;
        // string.Format prints null as empty, so with no brand manager the text starts "Version ,
        // build " followed by a newline and the details.
        errorMessage = string.Format(CultureInfo.InvariantCulture, "Version {0}, build {1}\n{2}",
                                     BrandManager?.ProductVersionNumber, BrandManager?.ProductBuildNumber, errorDetails);

        // This is the full type name, such as System.IO.IOException; a null innerException throws
        // here.
        string exceptionTypeName = innerException.GetType().ToString();
        DisplayName = Locale.PropertiesTerms.ErrorOccurred + " - " + exceptionTypeName + " - " + innerException.Message;
    }

    protected override void OnFirstTimeViewLoaded()
    {
        base.OnFirstTimeViewLoaded();

        string actionLabel;
        // Any ErrorType other than Recoverable is shown as fatal.
        if (isRecoverable == ErrorType.Recoverable)
        {
            IsFatalError = false;
            actionLabel = Locale.PropertiesTerms.RecoverableError;
        }
        else
        {
            IsFatalError = true;
            actionLabel = Locale.PropertiesTerms.FatalError;
        }

        // The localized label is a format string whose {0} receives the product name.
        SorryText = string.Format(CultureInfo.InvariantCulture, actionLabel, BrandManager?.ProductName);
        ExceptionText = errorMessage;

        ResizeDialog?.Invoke(null, new DialogResizeEventArgs(DialogSizesPack.TaskErrorDialogDefaultSize));
    }

    public void OnDetails()
    {
        DetailsVisible = true;
        // Showing details switches the dialog to its larger details size.
        ResizeDialog?.Invoke(null, new DialogResizeEventArgs(DialogSizesPack.TaskErrorDialogDetailsSize));
    }

    public void OnSendToSupport()
    {
        EvidenceCenter.Launcher.Helpers.ProcessStartHelper.SendLogFileToSupport(BrandManager);
    }

    public void OnExit()
    {
        RequestDialogCloseManually();
    }

    public void OnPathLostFocus()
    {
        IsPathSelected = false;
    }

    public void OnCopyToClipboard()
    {
        // Copies the stored message, which matches ExceptionText after first load. IsPathSelected
        // stays true until OnPathLostFocus clears it.
        Clipboard.SetText(errorMessage);

        IsPathSelected = true;
    }

    public void OnHelp()
    {
        Fennetor.UiElements.HelpHelper.ShowHelp();
    }

    public void OnSave()
    {
        // Saves ExceptionText, which stays unset until the view has first loaded.
        EvidenceCenter.Ui.Helpers.DetailedErrorDialogHelper.SaveLogFile(BrandManager, FeaturesManager, ExceptionText);
    }

    /// <summary>
    /// The dialog shows no standard buttons, and OnExit closes it directly.
    /// </summary>
    public override DialogWindowButtonsType DialogWindowButtonsType => DialogWindowButtonsType.None;
}
