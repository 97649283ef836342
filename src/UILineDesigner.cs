/*
 * Design-time behaviour for UILine that adjusts which resize handles the designer offers, based on
 * the line's style. For a horizontal line it passes the base rules with the top and bottom edges
 * to Command_X.FixSelectionRules. For a vertical line it passes the left and right edges. Any
 * other style keeps the base rules.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ControlLibrary
{
    public class UILineDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        #region 属性
        public override SelectionRules SelectionRules
        {
            get
            {
                // The designer must be attached to a UILine; any other control makes this cast
                // throw InvalidCastException.
                UILine TheUILine = (UILine)this.Control;
                SelectionRules OldSelectionRules = base.SelectionRules;
                SelectionRules NewSelectionRules;

                switch (TheUILine.LineStyle)
                {
                    case UILine.UILineLineStyle.HorizontallyLine:
                        SelectionRules[] HorizontallyLineSelectionRules = new SelectionRules[2];
                        HorizontallyLineSelectionRules[0] = SelectionRules.TopSizeable;
                        HorizontallyLineSelectionRules[1] = SelectionRules.BottomSizeable;

                        NewSelectionRules = Command_X.FixSelectionRules(OldSelectionRules, HorizontallyLineSelectionRules);

                        break;
                    case UILine.UILineLineStyle.VerticallyLine:
                        SelectionRules[] VerticallyLineSelectionRules = new SelectionRules[2];
                        VerticallyLineSelectionRules[0] = SelectionRules.LeftSizeable;
                        VerticallyLineSelectionRules[1] = SelectionRules.RightSizeable;

                        NewSelectionRules = Command_X.FixSelectionRules(OldSelectionRules, VerticallyLineSelectionRules);

                        break;
                    default:
                        // Other styles return the rules the base designer computed, unchanged.
                        NewSelectionRules = OldSelectionRules;
                        break;
                }

                return NewSelectionRules;
            }
        }
        #endregion
    }
}
