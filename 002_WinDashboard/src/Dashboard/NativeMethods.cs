/*
 * Declares Win32 entry points from gdi32 and user32 for device contexts, GDI objects, messages,
 * focus, window placement and layered-window updates, all reached through P/Invoke.
 * SetWindowLongPtr is the one wrapper with logic: it uses the pointer-sized export in 64-bit
 * processes and the 32-bit export otherwise.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace WinDashboard.Dashboard
{
	[SuppressUnmanagedCodeSecurity]
	internal static class NativeMethods
	{
		[DllImport("gdi32.dll")]
		internal static extern IntPtr CreateCompatibleDC(IntPtr hDC);

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteDC(IntPtr hDC);

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		internal static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

		[DllImport("User32.dll")]
		public static extern int MessageBoxEx(int hwnd, string lpText, string lpCaption, int uType, int wLanguageId);

		[DllImport("user32.dll")]
		internal static extern IntPtr GetDC(IntPtr hdc);

		[DllImport("user32.dll")]
		internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// Bound explicitly to the wide-character export, so no ANSI or Unicode name lookup is
		/// involved.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessageW", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		internal static extern IntPtr SetActiveWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		internal static extern IntPtr SetFocus(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SetWindowLongW", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW", ExactSpelling = true, CharSet = CharSet.Unicode)]
		private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		[DllImport("user32.dll")]
		internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

		[DllImport("user32.dll")]
		internal static extern bool DestroyWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		internal static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Win32.POINT pptDst, ref Win32.SIZE psize, IntPtr hdcSrc, ref Win32.POINT pptSrc, int crKey, ref Win32.BLENDFUNCTION pBlend, int dwFlags);

		/// <summary>
		/// This overload takes IntPtr for the size and source point, so callers can pass
		/// IntPtr.Zero there instead of structures.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Win32.POINT pptDst, IntPtr psize, IntPtr hdcSrc, IntPtr pptSrc, int crKey, ref Win32.BLENDFUNCTION pBlend, int dwFlags);

		/// <summary>
		/// A 32-bit user32 does not export SetWindowLongPtrW, so the call goes to SetWindowLong
		/// instead; ToInt32 cannot overflow there because pointers are four bytes wide.
		/// </summary>
		internal static IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
		{
			if (_x64)
				return SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
			return new IntPtr(SetWindowLong(hWnd, nIndex, dwNewLong.ToInt32()));
		}

		/// <summary>
		/// Read once at type initialization: IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit
		/// one.
		/// </summary>
		private static bool _x64 = (IntPtr.Size == 8);

    }
}
