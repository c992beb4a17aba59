using System.Collections.Generic;
using System.Windows;
using EvidenceCenter.Ui.WPF.Localization;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel;

/// <summary>
/// Message box whose button captions come from the localized terms instead of the system defaults.
/// </summary>
public class CustomMessageBoxViewModel : MessageBoxViewModel, ICustomMessageBoxViewModel
{
    private readonly Dictionary<MessageBoxResult, string> _buttonLabels;

    public CustomMessageBoxViewModel()
    {
        _buttonLabels = new Dictionary<MessageBoxResult, string>
        {
            { MessageBoxResult.OK, Locale.PropertiesTerms.Ok },
            { MessageBoxResult.Cancel, Locale.PropertiesTerms.Cancel },
            { MessageBoxResult.Yes, Locale.QuestionForm.YesText },
            { MessageBoxResult.No, Locale.QuestionForm.NoText }
        };
    }

    internal bool ShowOnTray { get; set; }

    /// <summary>
    /// The URL for the troubleshooting link
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// Whether the troubleshooting link should be visible
    /// </summary>
    public bool IsTroubleshootLinkVisible => !string.IsNullOrEmpty(Url);

    /// <summary>
    /// Setup the MessageBox with default parameters.
    /// </summary>
    /// <param name="messageBoxText">Message box message</param>
    /// <param name="caption">Message box caption</param>
    /// <param name="buttons">Buttons</param>
    /// <param name="icon">Icon</param>
    /// <param name="url">The URL for the troubleshooting link</param>
    public void Setup(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage icon, string url = "")
    {
        Url = url;
        Setup(messageBoxText, caption, buttons, icon, MessageBoxResult.None, MessageBoxResult.None, _buttonLabels);
    }

    public void SetupOneCloseButton(string messageBoxText, string caption, MessageBoxImage icon, string url = "", bool showOnTray = false)
    {
        // This overwrites the shared label map, so once called, every later Setup on this instance
        // also shows the Close caption on OK.
        _buttonLabels[MessageBoxResult.OK] = Locale.PropertiesTerms.Close;
        Setup(messageBoxText, caption, MessageBoxButton.OK, icon, url);
        // Set after Setup so the base setup cannot reset it.
        ShowOnTray = showOnTray;
    }
}
