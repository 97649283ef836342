/*
 * TrackBar with a display name, a fixed default display text and tooltip settings hidden from the
 * property grid. Its constructor turns AutoSize off. OnCreateControl hands the tooltip settings to
 * UIToolTipsData.BuildToolTips only outside the designer.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ControlLibrary
{
    [ToolboxBitmap(typeof(TrackBar))]
    public class UITrackBar : System.Windows.Forms.TrackBar
    {
        #region 变量
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        private string _DisplayText = "跟踪条";

        string _DisplayName;
        #endregion

        #region 属性
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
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
        public UITrackBar()
        {
            // With AutoSize off, TrackBar no longer sets its own height, so the height given in
            // the designer or in code is kept.
            this.AutoSize = false;
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        #endregion
    }
}
