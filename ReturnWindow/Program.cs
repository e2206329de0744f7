using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace ReturnWindow
{
    // Started by WindowRenamer as WindowFinder.exe: prints the title of the top-level window under
    // the mouse pointer each time it changes, and exits when the left mouse button is pressed.
    static class Program
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out POINT lpPoint);

        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(POINT point);

        [DllImport("user32.dll")]
        public static extern IntPtr GetAncestor(IntPtr hWnd, uint gaFlags);

        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        const uint GA_ROOT = 2;
        const int VK_LBUTTON = 0x01;

        static void Main()
        {
            string lastTitle = null;
            while ((GetAsyncKeyState(VK_LBUTTON) & 0x8000) == 0)
            {
                POINT point;
                GetCursorPos(out point);
                StringBuilder title = new StringBuilder(256);
                GetWindowText(GetAncestor(WindowFromPoint(point), GA_ROOT), title, title.Capacity);

                // WindowRenamer drops the first character of every line, so each title gets one.
                if (title.ToString() != lastTitle)
                {
                    lastTitle = title.ToString();
                    Console.WriteLine(">" + lastTitle);
                }
                Thread.Sleep(16);
            }
        }
    }
}
