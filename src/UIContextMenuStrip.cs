/*
 * Context menu built on SkinContextMenuStrip with a display name, display text and tooltip
 * settings. Its work happens on each visibility change rather than at creation. In the designer it
 * disables the designer-hosted item. At run time it hands ToolTipsData to
 * UIToolTipsData.BuildToolTips.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibrary
{
    [ToolboxBitmap(typeof(ContextMenuStrip))]
    public class UIContextMenuStrip : SkinContextMenuStrip
    {
        #region 属性
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        private string _DisplayText = "右键菜单";

        string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        #endregion

        #region 方法
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.DesignMode)
            {
                // An empty menu skips the scan; otherwise only the first item whose runtime type
                // name contains "DesignerToolStripControlHost" is disabled, and the break ends the
                // search there.
                if (this.Items.Count > 0)
                {
                    //开启控件的菜单项会导致设计模式下无法正常删除或添加菜单项，故此次循环可将所有菜单项失效
                    foreach (ToolStripItem TheToolStripItem in this.Items)
                    {
                        if (TheToolStripItem.GetType().ToString().IndexOf("DesignerToolStripControlHost") >= 0)
                        {
                            TheToolStripItem.Enabled = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Runs on every show and hide at run time, so BuildToolTips is called each time
                // the Visible state flips, not once.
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

        [Browsable(false)]
        public string DisplayText
        {
            get { return _DisplayText; }
            set { _DisplayText = value; }
        }

        #endregion
    }
}
