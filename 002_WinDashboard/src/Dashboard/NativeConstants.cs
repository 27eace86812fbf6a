/*
 * Holds Win32 window-message, window-style, SetWindowPos, ShowWindow and layered-window blend
 * values as named compile-time constants for native window calls.
 */
namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Win32 constants used by the transparent control host.
    /// </summary>
    internal static class NativeConstants
    {
        internal const int HWND_TOPMOST = -1;
        internal const int HWND_BOTTOM = 1;
        /// <summary>
        /// SWP values are bit flags meant to be OR'ed: SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE is
        /// 0x13, which changes only the z-order.
        /// </summary>
        internal const int SWP_NOSIZE = 0x1;
        internal const int SWP_NOMOVE = 0x2;
        internal const int SWP_NOACTIVATE = 0x10;
        internal const int SWP_NOOWNERZORDER = 0x200;
        /// <summary>
        /// WM_PRINT takes the PRF bits OR'ed together; PRF_CLIENT | PRF_CHILDREN gives 0x14.
        /// </summary>
        internal const int WM_PRINT = 0x317;
        internal const int PRF_NONCLIENT = 0x2;
        internal const int PRF_ERASEBKGND = 0x8;
        internal const int PRF_CLIENT = 0x4;
        internal const int PRF_CHILDREN = 0x10;
        internal const int WS_EX_LAYERED = 0x80000;
        internal const int WS_EX_NOACTIVATE = 0x08000000;
        internal const int WS_EX_TOPMOST = 0x8;
        internal const int GWLP_HWNDPARENT = -8;
        internal const int WM_PAINT = 0xF;
        internal const int WM_SHOWWINDOW = 0x18;
        internal const int WM_NCHITTEST = 0x84;
        internal const int ULW_ALPHA = 2;
        internal const int SW_SHOW = 5;
        internal const int SW_SHOWNOACTIVATE = 4;
        internal const int SW_HIDE = 0;
        /// <summary>
        /// WS_POPUP is uint because 0x80000000 is larger than int.MaxValue.
        /// </summary>
        internal const uint WS_POPUP = 0x80000000;
        /// <summary>
        /// These are bytes so they fit the byte fields of a BLENDFUNCTION used with ULW_ALPHA.
        /// </summary>
        internal const byte AC_SRC_OVER = 0;
        internal const byte AC_SRC_ALPHA = 1;
    }
}
