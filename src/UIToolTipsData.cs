/*
 * Serializable tooltip settings with defaults of a 500 ms initial delay, a 5000 ms display time
 * and the system info colours, plus a static helper that applies them to a control. BuildToolTips
 * creates and configures a separate ToolTip on each call and ties its disposal to the control's
 * Disposed event. Clone copies the settings so they can be edited independently.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ControlLibrary
{
    [Serializable()]
    public class UIToolTipsData
    {
        public int InitialDelay = 500;
        public int AutoPopDelay = 5000;
        public string ToolTipText = "";
        public string ToolTipTitle = "";
        public ToolTipIcon ToolTipIcon;
        public Color BackColor = System.Drawing.SystemColors.Info;
        public Color ForeColor = System.Drawing.SystemColors.InfoText;
        public bool IsBalloon;

        public UIToolTipsData()
        {

        }
        /// <summary>
        /// 为某个控件绑定提示数据
        /// </summary>
        /// <param name="TheControl">绑定的控件</param>
        /// <param name="TheUIToolTipsData">数据</param>
        public static void BuildToolTips(Control TheControl, UIToolTipsData TheUIToolTipsData)
        {
            // Null settings or an empty ToolTipText leave the control untouched, and no ToolTip
            // object is created.
            if (TheUIToolTipsData != null && TheUIToolTipsData.ToolTipText != "")
            {
                ToolTip ThisToolTip = new ToolTip();
                ThisToolTip.InitialDelay = TheUIToolTipsData.InitialDelay;
                ThisToolTip.AutoPopDelay = TheUIToolTipsData.AutoPopDelay;
                ThisToolTip.BackColor = TheUIToolTipsData.BackColor;
                ThisToolTip.ForeColor = TheUIToolTipsData.ForeColor;
                ThisToolTip.IsBalloon = TheUIToolTipsData.IsBalloon;
                ThisToolTip.ToolTipIcon = TheUIToolTipsData.ToolTipIcon;
                ThisToolTip.ToolTipTitle = TheUIToolTipsData.ToolTipTitle;

                ThisToolTip.SetToolTip(TheControl, TheUIToolTipsData.ToolTipText);
                ThisToolTip.Active = true;
                //控件释放时一并释放提示
                TheControl.Disposed += delegate { ThisToolTip.Dispose(); };
            }
        }
        
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public UIToolTipsData Clone()
        {
            // Every field is a value type or an immutable string, so this shallow copy can be
            // changed without affecting the original.
            return (UIToolTipsData)this.MemberwiseClone();
        }
    }
}
