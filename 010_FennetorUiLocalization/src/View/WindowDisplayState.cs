#region USING DIRECTIVES

using Fennetor.Ui.Localization.View;
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

#endregion

namespace Fennetor.Ui.Localization.View
{
    /// <summary>
    /// Sets a window's status text in green for the lifetime of this object; disposing clears it.
    /// </summary>
    public class WindowDisplayState : IDisposable
    {
        private BaseCommonWindow cw;
        // Flag: Has Dispose already been called?
        private bool disposed = false;
        // Instantiate a SafeHandle instance.
        SafeHandle handle = new SafeFileHandle(IntPtr.Zero, true);

        /// <summary>
        ///     Class to make window to use specified status bar
        /// </summary>
        /// <param name="message">The message to display</param>
        /// <param name="cw">Current window</param>
        public WindowDisplayState(string message, BaseCommonWindow cw)
        {
            this.cw = cw;
            cw.StatusText = message;
            cw.StatusColour = Brushes.Green;
        }

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            // The status is reset on every call, even a repeated one; only the inner dispose is
            // guarded by the flag.
            cw.StatusText = string.Empty;
            cw.StatusColour = null;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                handle.Dispose();
            }

            disposed = true;
        }

    }
}
