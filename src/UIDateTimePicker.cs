/*
 * DateTimePicker with a display name, a display text defaulting to a fixed caption, and tooltip
 * settings hidden from the property grid. OnCreateControl forwards ToolTipsData to
 * UIToolTipsData.BuildToolTips only outside the designer. A missing settings object or empty text
 * attaches nothing.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibrary
{
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class UIDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        #region 屬性
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        private string _DisplayText = "日期选择框";

        string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        #endregion
        #region IUIControl 成员
        [Browsable(false)]
        public string DisplayText
        {
            get { return _DisplayText; }
            set { _DisplayText = value; }
        }

        UIToolTipsData _ToolTipsData;
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            get { return _ToolTipsData; }
            set { _ToolTipsData = value; }
        }
        #endregion

        #region 方法
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Each run-time creation calls BuildToolTips, which makes a new ToolTip object
            // whenever the settings have text.
            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        #endregion
    }
}
