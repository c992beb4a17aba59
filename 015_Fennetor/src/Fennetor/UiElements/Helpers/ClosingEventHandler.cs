/*
 * Decides whether the application may close: it can ask the user to confirm exit with a yes/no
 * message box, then lets the application controller react to the view closing, and folds both
 * answers into one boolean. Handle reads the controller once and reuses it inside its logged async
 * handler.
 */
using Fennetor.Core.Logging;
using EvidenceCenter.Ui.Helpers;
using ExceptionHelper = EvidenceCenter.Ui.Helpers.ExceptionHelper;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Fennetor.UiElements.Helpers
{
    public static class ClosingEventHandler
    {
        /// <summary>
        /// Resolved anew from the resolver on every read, so no instance is cached here.
        /// </summary>
        private static IUiApplicationController ApplicationController
        {
            get
            {
                return EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IUiApplicationController>();
            }
        }

        /// <summary>
        /// Returns true without asking when the exit dialog setting is off; otherwise true only for
        /// a Yes answer.
        /// </summary>
        private static async Task<bool> AskForSaveAndExit()
        {
            bool result = true;

            if (ClosingEventHandler.ApplicationController.SettingsShowAndExitDialog)
            {
                string caption = Locale.PropertiesTerms.ExitQuestionMark;
                string message = Locale.PropertiesTerms.WouldYouLikeToExit;

                // With a main window open, the case-related text goes before the standard
                // question, separated by a blank line.
                if (System.Windows.Application.Current?.MainWindow != null)
                {
                    message = Locale.PropertiesTerms.WouldYouLikeToExitWithCaseAddition + "\n\n" + Locale.PropertiesTerms.WouldYouLikeToExit;
                }

                result = await EvidenceCenterGui.Instance
                    .DependencyInjectionResolver
                    .GetTypeInstance<IApplicationViewFactory>()
                    .MessageBoxShow(MainWindowHelper.MessageBoxParentWindowViewModel, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, false, false).ConfigureAwait(false) == DialogResult.Yes;
            }

            return result;
        }

        public static async Task<bool> Handle(CancelEventArgs args)
        {
            // Stays true if the delegate ends before assigning it.
            bool result = true;
            IUiApplicationController appController = ClosingEventHandler.ApplicationController;

            await ExceptionHelper.SafeLoggedHandlerAsync(async () =>
            {
                bool exitConfirmed = await ClosingEventHandler.AskForSaveAndExit().ConfigureAwait(false);

                // A declined prompt blocks closing only when args is given; with null args the
                // flow goes on to OnViewClosing anyway.
                if (!exitConfirmed && args != null)
                {
                    EvidenceCenterGui.Instance.Logger.LogMessage("User initiated application closing");
                    result = false;
                }
                else
                {
                    bool viewClosingResult = await appController.OnViewClosing().ConfigureAwait(false);

                    // With args, a true result from OnViewClosing makes Handle return false; with
                    // null args it returns true, e.g. user answers No and the controller returns
                    // true still gives true.
                    if (args != null && viewClosingResult)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }, null).ConfigureAwait(false);

            return result;
        }
    }
}
