/*
 * Loads icons embedded in this assembly under the "ControlLibrary.Resources." prefix. Every read
 * of a property builds a new Icon from the manifest stream, and an unknown name makes the Icon
 * constructor throw on the null stream.
 */
using System.Drawing;

namespace ControlLibrary
{
    /// <summary>
    /// 程序集中嵌入的资源
    /// </summary>
    internal class ControlLibraryResource
    {
        internal static Icon UINote
        {
            get { return GetIcon("UINote.ico"); }
        }

        internal static Icon HummerLogo
        {
            get { return GetIcon("HummerLogo.ico"); }
        }

        private static Icon GetIcon(string name)
        {
            return new Icon(typeof(ControlLibraryResource).Assembly.GetManifestResourceStream("ControlLibrary.Resources." + name));
        }
    }
}
