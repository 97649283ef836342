/*
 * A Button subclass whose paint override simply hands off to the standard Button painting.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace ControlLibrary
{
    public class SkinButton : Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
        }
    }
}
