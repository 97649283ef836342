/*
 * A Label subclass that adds no members of its own.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace ControlLibrary
{
    public class SkinLoading : Label
    {
    }
}
