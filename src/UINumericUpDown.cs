/*
 * Extends the standard numeric up-down box with a designer display name, display text and a
 * ToolTipsData holder. On creation the base control is created first; then, only outside design
 * mode, tool tips are built for this control from ToolTipsData, and nothing else about the box
 * changes.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibrary
{
    /// <summary>
    /// UINumericUpDown
    /// </summary>
    [ToolboxBitmap(typeof(NumericUpDown))]
    public class UINumericUpDown : NumericUpDown
    {
        private string _DisplayText = "数字选择框";

        #region 属性设置

        private string _DisplayName;
        /// <summary>
        /// 在预设计窗口显示时用的名称
        /// </summary>
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        /// <summary>
        /// 在预设计窗口显示时用的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get { return _DisplayText; }
            set { _DisplayText = value; }
        }

        private UIToolTipsData _ToolTipsData;
        [Browsable(false)]
        /// <summary>
        /// 工具提示数据＝集合
        /// </summary>
        public UIToolTipsData ToolTipsData
        {
            get { return _ToolTipsData; }
            set { _ToolTipsData = value; }
        }


        #endregion

      

        protected override void OnCreateControl()
        {
            base.OnCreateControl();



            // Skipping this in design mode keeps tool tips from being attached while the control
            // sits in the designer.
            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
    }
}
