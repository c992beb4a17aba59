#define SOURCE_ENABLED

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Base.ViewDataProvider.Interfaces;
using Fennetor.Core.Logging;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Windows;

namespace EvidenceCenter.Ui.Helpers
{
    public static class MainWindowHelper
    {
        private const int maxUiSyncTimeMs = 20000;
        private static long invokesInProgress;

        public static IWindow MessageBoxParentWindow
        {
            get { return ApplicationController.MessageBoxParentWindow; }   
        }

        public static IViewModelBase MessageBoxParentWindowViewModel
        {
            get { return ApplicationController.MessageBoxParentWindowViewModel; }
        }

        private static IUiApplicationController ApplicationController
        {
            get { return EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IUiApplicationController>(); }
        }

        private static async Task MainWindowInvoke(Action delegateToInvoke, bool doNotWaitForResult, bool killByTimeout, bool awaitRequested)
        {
            Action safeHandler = () => ExceptionHelper.SafeLoggedHandler(delegateToInvoke);

            IUiApplicationController appController = ApplicationController;

            if (appController == null)
            {
                safeHandler.Invoke();
                return;
            }

            if (appController.IsViewDisposed)
                return;

            ISynchronizeInvoke syncInvoke = appController.SynchronizeInvoke;

            if (syncInvoke == null || !(syncInvoke.InvokeRequired || doNotWaitForResult))
            {
                safeHandler.Invoke();
                return;
            }

            if (doNotWaitForResult)
                await Task.Yield();

            await ExceptionHelper.SafeLoggedAndShowWindowHandlerAsync(async () =>
            {
                IAsyncResult asyncResult = syncInvoke.BeginInvoke(safeHandler, null);

                using (asyncResult as IDisposable)
                {
                    if (doNotWaitForResult)
                        return;

                    try
                    {
                        Interlocked.Increment(ref invokesInProgress);

                        var waitResult = await Wait(asyncResult, awaitRequested, killByTimeout).ConfigureAwait(false);

                        if (!waitResult)
                        {
#if SOURCE_ENABLED
                            var logger = EvidenceCenterGui.Instance.Logger;

                            if (logger != null)
                            {
                                logger.LogMessage("Long wait in UI - timeout exceeded {0}", delegateToInvoke);
                                logger.LogMessage("Pending synchronization methods count: {0}", invokesInProgress);
                                logger.LogMessage("Happens at: {0}", Environment.StackTrace);
                            }
#endif
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    finally
                    {
                        Interlocked.Decrement(ref invokesInProgress);
                    }
                }
            }).ConfigureAwait(false);
        }

        public static void Invoke(Action delegateToInvoke)
        {
            TaskExtensions.AwaitSync(MainWindowInvoke(delegateToInvoke, false, false, false));
        }

        public static Task InvokeAsync(Action delegateToInvoke, bool doNotWaitForResult = false)
        {
            return MainWindowInvoke(delegateToInvoke, doNotWaitForResult, false, true);
        }

        private static async Task<bool> Wait(IAsyncResult asyncResult, bool awaitRequested, bool killByTimeout)
        {
            var asyncResultEx = awaitRequested ? asyncResult as IAsyncResultEx : null;

            if (asyncResultEx != null)
            {
                await asyncResultEx.Task.ConfigureAwait(false);
                return true;
            }

            int timeout = killByTimeout ? maxUiSyncTimeMs : -1;

            return asyncResult.AsyncWaitHandle.WaitOne(timeout);
        }
    }
}
