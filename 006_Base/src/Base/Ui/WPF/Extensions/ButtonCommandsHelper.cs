/*
 * Provides WPF commands for dialog buttons and for a wizard's Next button. Each Dialog<T> command
 * takes the window as its parameter and looks up its view model as an IDialogControllable. It then
 * calls the matching button callback and closes the window or sets its DialogResult. Exceptions
 * thrown in the Reset, OK, Apply and Cancel handlers are swallowed. Navigation builds an async
 * Next command and hands back its can-execute refresh delegate, so callers can re-query validity.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Fennetor.Ui.Localization.Helpers;
using Fennetor.Ui.Localization.View;
using Fennetor.Ui.Localization.View.Commands;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using Base.Ui.WPF.Helpers;

namespace Base.Ui.WPF.Extensions
{
    public static class ButtonCommandsHelper
    {
        public static class Dialog<T> where T : class, IDialogHostViewModel, IViewModelBase
        {
            #region [ Commands ]

            /// <summary>
            /// Each read of this property builds a new command instance.
            /// </summary>
            public static ICommand ResetToDefaultCommand => new CommunityToolkit.Mvvm.Input.AsyncRelayCommand<BaseCommonWindow>(OnResetToDefaultClick);

            private static async Task OnResetToDefaultClick(BaseCommonWindow win)
            {
                try
                {
                    // If the window's view model is not an IDialogControllable, nothing is reset.
                    IDialogControllable dc = GetDialogControllableFromDialogWindow(win);
                    if (dc != null)
                        await dc.OnResetToDefault().ConfigureAwait(false);
                }
                catch (Exception)
                {
                }
            }

            public static ICommand OkButtonClickCommand
            {
                get
                {
                    return new RelayCommand<BaseCommonWindow>(OnOkButtonClick);
                }
            }

            private static void OnOkButtonClick(BaseCommonWindow win)
            {
                try
                {
                    var dialogControllable = GetDialogControllableFromDialogWindow(win);
                    // In OkCancelApply dialogs, OK first applies changes through the third-button
                    // callback and then runs the first-button callback.
                    if (dialogControllable != null && dialogControllable.DialogWindowButtonsType == DialogWindowButtonsType.OkCancelApply)
                        OnApplyDialogControllable(dialogControllable);
                    dialogControllable?.OnFirstButton();
                    // The flag works once: it keeps the dialog open for this click and is cleared,
                    // so the next OK click closes the dialog.
                    if (dialogControllable != null && dialogControllable.PreventCloseOnFirstButtonClick)
                        dialogControllable.PreventCloseOnFirstButtonClick = false;
                    else
                        CloseDialog(win, true, dialogControllable);
                }
                catch (Exception)
                {
                }
            }

            public static ICommand ApplyButtonClickCommand => new RelayCommand<BaseCommonWindow>(OnApplyButtonClick);

            private static void OnApplyButtonClick(BaseCommonWindow win)
            {
                try
                {
                    OnApplyDialogControllable(GetDialogControllableFromDialogWindow(win));
                }
                catch (Exception)
                {
                }
            }

            private static void OnApplyDialogControllable(IDialogControllable dc)
            {
                if (dc != null)
                {
                    // The button type is read before OnThirdButton runs, so whether the dialog
                    // closes depends on the type before the callback.
                    DialogWindowButtonsType dialogWindowButtonsType = dc.DialogWindowButtonsType;
                    dc.OnThirdButton();
                    // Only in OkApply and ApplyCancel dialogs does Apply also raise a close
                    // request; in OkCancelApply dialogs, Apply leaves the dialog open.
                    if (dialogWindowButtonsType == DialogWindowButtonsType.OkApply || dialogWindowButtonsType == DialogWindowButtonsType.ApplyCancel)
                    {
                        dc.RaiseRequestDialogCloseEvent(dc, null);
                    }
                }
            }

            public static ICommand CancelButtonClickCommand => new RelayCommand<BaseCommonWindow>(OnCancelButtonClick);

            private static void OnCancelButtonClick(BaseCommonWindow win)
            {
                // In tutorial mode, Cancel is ignored and the dialog stays open.
                if (TutorialHelper.IsTutorialMode)
                    return;

                try
                {
                    IDialogControllable dc = GetDialogControllableFromDialogWindow(win);
                    dc?.OnSecondButton();
                    // Closes with a false result even when no controllable was found.
                    CloseDialog(win, false, dc);
                }
                catch (Exception e)
                {
                    return;
                }
            }

            #endregion

            private static void CloseDialog(Window window, bool? value, IDialogControllable dialogControllable)
            {
                // Clears the controllable's close-request event before the window closes.
                dialogControllable?.ResetRequestDialogCloseEvent();
                // A window with an Owner is closed by setting DialogResult, which WPF allows for
                // windows shown with ShowDialog. A window without an Owner is closed directly.
                if (window.Owner == null)
                {
                    window.Close();
                }
                else
                {
                    window.DialogResult = value;
                }
            }

            private static IDialogControllable GetDialogControllableFromDialogWindow(BaseCommonWindow win)
            {
                // Returns null when the active item yields no view model or one that does not
                // implement IDialogControllable.
                return ActiveItemHelper.GetViewModelFromActiveItemOfFrameworkElement<IViewModelBase, T>(win) as IDialogControllable;
            }
        }

        internal static class Navigation
        {
            #region [ Next ]

            public static ICommand GetNextCommand(ICustomNavigationFrameViewModel vm, out Action canExecuteChanged)
            {
                var command = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand<INavigationMember>(member => OnNextClick(member, vm), CanNext);
                // The caller gets NotifyCanExecuteChanged so it can make the button re-evaluate
                // CanNext when the page's validity changes.
                canExecuteChanged = command.NotifyCanExecuteChanged;
                return command;
            }

            private static bool CanNext(INavigationMember mem)
            {
                // Next is disabled for a null page, an invalid page, or a finishing page.
                return mem != null && mem.IsValid && !mem.IsFinishingPage;
            }

            private static async Task OnNextClick(INavigationMember member, ICustomNavigationFrameViewModel vm)
            {
                if (member == null)
                    return;

                var nextPage = member.GetNextPage;
                if (nextPage == null)
                    return;

                await member.OnBeforeNext();

                // Value is read only after OnBeforeNext has completed.
                var nextMember = nextPage.Value;
                if (nextMember == null)
                    return;

                // OnNext runs only on a valid page. Validity is checked again afterwards: if
                // OnNext made the page invalid, no page is added and OnAfterNext is skipped. An
                // already invalid page skips adding but still gets OnAfterNext.
                if (member.IsValid)
                {
                    member.OnNext();
                    if (!member.IsValid)
                        return;

                    vm.AddPage(nextMember);
                }

                member.OnAfterNext();
            }
            #endregion

        }
    }
}
