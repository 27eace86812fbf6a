/*
 * Declares three structs with sequential layout, so their fields reach native code in declaration
 * order: a point, a size and a four-byte blend descriptor.
 */
using System.Runtime.InteropServices;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Structures passed to the user32 layered-window calls in NativeMethods.
    /// </summary>
    internal static class Win32
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int x;
            public int y;

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct SIZE
        {
            public int cx;
            public int cy;

            public SIZE(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes next to each other with no padding, so the struct is
        /// exactly four bytes long.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }
    }
}
