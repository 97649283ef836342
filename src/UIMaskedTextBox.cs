/*
 * MaskedTextBox with a display name, a fixed default display text and tooltip settings hidden from
 * the property grid. At run-time creation, OnCreateControl hands the settings to
 * UIToolTipsData.BuildToolTips. That call does nothing when the settings are null or their text is
 * empty.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibrary
{
    [ToolboxBitmap(typeof(MaskedTextBox))]
    public class UIMaskedTextBox : System.Windows.Forms.MaskedTextBox
    {
        #region 属性
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        private string _DisplayText = "格式文本框";

        string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        #endregion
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

        #region 方法
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The designer check keeps design surfaces free of a run-time ToolTip.
            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        #endregion
    }
}
