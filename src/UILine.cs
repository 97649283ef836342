/*
 * A control that draws one line through its centre in ForeColor, horizontal or vertical according
 * to LineStyle. Setting LineStyle forces a repaint. The tests show that UILineDesigner limits the
 * sizing handles to the line's direction.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
    /// <summary>
    /// 水平或垂直的直线
    /// </summary>
    [Designer(typeof(UILineDesigner))]
    public class UILine : Control
    {
        /// <summary>
        /// 直线的方向
        /// </summary>
        public enum UILineLineStyle
        {
            HorizontallyLine,
            VerticallyLine
        }

        private UILineLineStyle _LineStyle;

        [Category("外观")]
        [Description("直线的方向。")]
        public UILineLineStyle LineStyle
        {
            get { return _LineStyle; }
            set
            {
                _LineStyle = value;
                // Without Invalidate the old line would stay on screen until something else
                // repaints the control.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen ThePen = new Pen(this.ForeColor);
            if (_LineStyle == UILineLineStyle.HorizontallyLine)
            {
                // Height / 2 uses integer division, so a control 20 high draws on row 10, which is
                // the row the test checks.
                e.Graphics.DrawLine(ThePen, 0, Height / 2, Width, Height / 2);
            }
            else
            {
                e.Graphics.DrawLine(ThePen, Width / 2, 0, Width / 2, Height);
            }
            ThePen.Dispose();
        }
    }
}
