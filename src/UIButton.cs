/*
 * Button control built on SkinButton that stores a display name, a display text, a saved font,
 * location and size with a string flag, and optional tooltip settings. All of these are plain
 * stored values. The only behaviour is in OnCreateControl, which at run time passes ToolTipsData
 * to UIToolTipsData.BuildToolTips to attach a live tooltip.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibrary
{
    /// <summary>
    /// 按钮
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class UIButton : SkinButton
    {
        /// <summary>
        /// Saved font, location and size plus a flag that starts as "0"; here they are only stored
        /// and returned, and Browsable(false) hides them from the property grid.
        /// </summary>
        private System.Drawing.Font beforeScaleFont;
        private System.Drawing.Point beforeScaleLocation;
        private System.Drawing.Size beforeScaleSize;
        private string scaleFlag = "0";
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        private string _DisplayText;

        string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        public UIButton()
        {
            // Copies Name once at construction, so a later rename does not change DisplayName; the
            // default text is the fixed caption set on the next line.
            _DisplayName = this.Name;
            _DisplayText = "按钮";
        }

        #region 属性
        [Browsable(false)]
        public string DisplayText
        {
            get { return _DisplayText; }
            set { _DisplayText = value; }
        }
        [Browsable(false)]
        public System.Drawing.Point BeforeScaleLocation
        {
            get
            {
                return beforeScaleLocation;
            }
            set
            {
                beforeScaleLocation = value;
            }
        }
        [Browsable(false)]
        public System.Drawing.Size BeforeScaleSize
        {
            get
            {
                return beforeScaleSize;
            }
            set
            {
                beforeScaleSize = value;
            }
        }
        [Browsable(false)]
        public System.Drawing.Font BeforeScaleFont
        {
            get
            {
                return beforeScaleFont;
            }
            set
            {
                beforeScaleFont = value;
            }
        }
        [Browsable(false)]
        public string ScaleFlag
        {
            get
            {
                return scaleFlag;
            }
            set
            {
                scaleFlag = value;
            }
        }
        #endregion

        #region 方法
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // In the designer no ToolTip is built; at run time a null ToolTipsData or an empty
            // ToolTipText also leaves the button without one.
            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        #endregion

        #region IUIControl 成员

        UIToolTipsData _ToolTipsData;
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            get { return _ToolTipsData; }
            set { _ToolTipsData = value; }
        }
        #endregion
    }
}
