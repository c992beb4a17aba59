/*
 * Extends a WPF window with a way to read its screen rectangle. When the window is not maximized,
 * the rectangle is its own position and size. When it is maximized, the rectangle is the work area
 * of the nearest monitor, or of the whole system, read through user32 calls. The work runs inside
 * SafeExecutor.Execute, with default(Int32Rect) passed as the fallback value. The nested interop
 * class declares the native functions, constants and structures those calls marshal.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Runtime.CompilerServices;

namespace EvidenceCenter.Ui.View.Controls;

public static class CommonWindowExtensionMethods
{
    public static Int32Rect GetActualRectangleSafe(this Window window)
    {
        return global::Base.Ui.WPF.SafeExecutor.Execute(
        () =>
        {
            // If not maximized, use its location and size
            if (window.WindowState != WindowState.Maximized)
            {
                // The casts drop the fractional part of the double values, so a Left of 100.7
                // gives 100.
                return new Int32Rect(
                    (int)window.Left,
                    (int)window.Top,
                    (int)window.ActualWidth,
                    (int)window.ActualHeight
                    );
            }

            // If No multiple monitors, use the SystemParameters class.
            Int32Rect workingArea;
            // This asks the system how many display monitors there are, and the zero case falls
            // back to the system-wide work area.
            if (OSInterop.GetSystemMetrics(OSInterop.SM_CMONITORS) == 0)
            {
                OSInterop.RECT rc = new();
                // The return value is not checked, so if the call fails, rc keeps its zeros and
                // the result is an empty rectangle at 0,0.
                OSInterop.SystemParametersInfo(OSInterop.SPI_GETWORKAREA, 0, ref rc, 0);
                workingArea = new(rc.Left, rc.Top, rc.Width, rc.Height);
            }
            else
            {
                // Otherwise use the working area from the current monitor
                var helper = new WindowInteropHelper(window);
                // EnsureHandle creates the native window handle if the window has none yet, and
                // MONITOR_DEFAULTTONEAREST picks the closest monitor when the window lies on none.
                IntPtr hMonitor = OSInterop.MonitorFromWindow(new HandleRef(null, helper.EnsureHandle()), OSInterop.MONITOR_DEFAULTTONEAREST);

                // Get the monitor info
                OSInterop.MONITORINFOEX mi = new();
                // The class is passed by reference and filled in place, and the call checks the
                // size field to know which layout it was given.
                OSInterop.GetMonitorInfo(new HandleRef(null, hMonitor), mi);

                workingArea = new(mi.rcWork.Left, mi.rcWork.Top, mi.rcWork.Width, mi.rcWork.Height);
            }

            return workingArea;
        },
        default(Int32Rect),
        (Action?)null,
        (Func<Exception, string>?)null);
    }

    private static class OSInterop
    {
        public const Int32 SM_CMONITORS = 80;

        public const Int32 SPI_GETWORKAREA = 0x0030;

        public const Int32 MONITOR_DEFAULTTONEAREST = 2;

        [DllImport("user32.dll")]
        public static extern Int32 GetSystemMetrics(Int32 smIndex);

        [DllImport("user32.dll")]
        public static extern Boolean SystemParametersInfo(Int32 nAction, Int32 nParam, ref RECT rc, Int32 nUpdate);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern Boolean GetMonitorInfo(HandleRef hmonitor, [In, Out] MONITORINFOEX info);

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(HandleRef handle, Int32 flags);

        // RECT structure required by SystemParametersInfo
        public struct RECT
        {
            /// <summary>
            /// These fields follow the native RECT order of left, top, right and bottom, which the
            /// marshalled layout relies on.
            /// </summary>
            private Int32 _Left;
            private Int32 _Top;
            private Int32 _Right;
            private Int32 _Bottom;

            public Int32 Left { readonly get => _Left; set => _Left = value; }

            public Int32 Top { readonly get => _Top; set => _Top = value; }

            public Int32 Right { readonly get => _Right; set => _Right = value; }

            public Int32 Bottom { readonly get => _Bottom; set => _Bottom = value; }

            /// <summary>
            /// Edges are exclusive, so Left 0 and Right 1920 give a Width of 1920.
            /// </summary>
            public readonly Int32 Width => Right - Left;

            public readonly Int32 Height => Bottom - Top;
        }

        // MONITORINFOEX structure required by GetMonitorInfo
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
        public class MONITORINFOEX
        {
            public MONITORINFOEX() { }

            /// <summary>
            /// The size must be set before GetMonitorInfo runs, and it counts the whole class,
            /// including the 32-character device name.
            /// </summary>
            public Int32 cbSize = Marshal.SizeOf(typeof(MONITORINFOEX));
            public RECT rcMonitor;
            public RECT rcWork;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] szDevice = new char[32];
            public Int32 dwFlags;
        }
    }
}
