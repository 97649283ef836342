/*
 * P/Invoke declarations for two user32 functions. GetWindow returns a related window handle for a
 * uCmd code. GetClassName copies up to nMaxCount characters of a window's class name into the
 * buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace ControlLibrary
{
    /// <summary>
    /// user32.dll的窗口函数
    /// </summary>
    public class USER32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

        [DllImport("user32.dll")]
        public static extern int GetClassName(IntPtr hWnd, char[] lpClassName, int nMaxCount);
    }
}
