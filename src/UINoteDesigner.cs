/*
 * Design-time behaviour that passes the base selection rules, together with all four sizeable
 * edges, to Command_X.FixSelectionRules and returns its result.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ControlLibrary
{
    public class UINoteDesigner : ControlDesigner
    {
        #region 属性
        public override SelectionRules SelectionRules
        {
            get
            {
                SelectionRules OldSelectionRules = base.SelectionRules;
                // All four edges are listed, unlike the two-edge arrays used per line style in
                // UILineDesigner.
                SelectionRules[] ResizeablePanelSelectionRules = {
                    SelectionRules.TopSizeable ,  SelectionRules.BottomSizeable ,SelectionRules.LeftSizeable , SelectionRules.RightSizeable
                };

                return Command_X.FixSelectionRules(OldSelectionRules, ResizeablePanelSelectionRules);
            }
        }
        #endregion
    }
}
