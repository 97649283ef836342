/*
 * Transparent, auto-sizing label built on SkinLabel that can draw its text with extra spacing
 * between lines. Giving LineHeight a value above zero switches AutoSize off, and OnPaint then
 * replaces the base painting with a two-level routine. The parameterless DrawStringUsingLineHeight
 * splits the text at "\r\n" breaks and tracks the running Y offset. The overload wraps each block
 * by measuring prefixes against the control width and draws it line by line. Tooltip settings are
 * attached when the control is created at run time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;

namespace ControlLibrary
{
    /// <summary>
    /// UI标签
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class UILabel : SkinLabel
    { 
        #region 属性
        /// <summary>
        /// 控件显示的文本
        /// </summary>
        private string _DisplayText = "标签";

        string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        #endregion

        public UILabel()
        {
            this.BackColor = System.Drawing.Color.Transparent;
            base.AutoSize = true;
        }

        /// <summary>
        /// 设置是否为自动改变大小,默认为真
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// Extra pixels added between drawn lines; while it is 0, painting stays with the base
        /// Label.
        /// </summary>
        private float lineHeight;
        /// <summary>
        /// 行间距,默认为0,文字行距=文字默认行距+行间距,没有设置行距时,可以根据文字自动调整大小
        /// </summary>
        [Description("文本框的行距，单位:象素")]
        [Category("外观")]
        [DefaultValue(0f)]
        public float LineHeight
        {
            get { return lineHeight; }
            set
            {
                // Out-of-range values are not rejected but reset spacing to 0, without
                // invalidating: setting 150 or -1 both leave lineHeight at 0.
                if (value >= 100 || value < 0)
                {
                    lineHeight = 0;
                }
                else
                {
                    if (lineHeight != value)
                    {
                        // Only a move away from 0 turns AutoSize off, since OnPaint keeps the base
                        // path while AutoSize is true; setting 0 again later leaves AutoSize
                        // false.
                        if ((AutoSize && lineHeight == 0))
                        {//如果LineHeight本来为0,现在有设置了数字,则设置AutoSize=False
                            AutoSize = false;
                        }
                        this.lineHeight = value;//设置行间距
                        this.Invalidate();//重绘
                    }
                }
            }
        }

        /// <summary>
        /// 按行间距绘制控件的全部文本
        /// </summary>
        /// <param name="g">操作的Graphics对象</param>
        private void DrawStringUsingLineHeight(System.Drawing.Graphics g)
        {
            // Only "\r\n" counts as a break, so text that uses bare "\n" is treated as a single
            // block.
            string NewLineCharacter = "\r\n";
            string drawString = this.Text;

            //1.确定该段[位于\r\n]之间的文字需要占用的行数
            string SubText;


            int SubTextIndex = 0;
            float NewLineHeight = 0;

            ArrayList NewLineIndexes = new ArrayList();
            // Collects the start index of every "\r\n"; resuming one past each match still finds
            // the next pair, so "AB\r\n\r\nCD" gives indexes 2 and 4.
            while (true)
            {

                int StringIndex = drawString.IndexOf(NewLineCharacter, SubTextIndex);
                if (StringIndex == -1)
                {
                    break;
                }
                NewLineIndexes.Add(StringIndex);
                SubTextIndex = StringIndex + 1;
            }
            SubTextIndex = 0;

            int i = 0;
            while (i < NewLineIndexes.Count)
            {
                int Lines = 1;

                // Breaks exactly two characters apart form one run of blank lines: for indexes 2
                // and 4, Lines becomes 2 and i advances to the last break of the run.
                while (true)
                {
                    if ((i + 1 < NewLineIndexes.Count) && ((int)NewLineIndexes[i + 1] - 2) == (int)NewLineIndexes[i])
                    {
                        Lines++;
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }

                // The block runs from the current start to the first break of the run, so in the
                // example SubText is "AB".
                SubText = drawString.Substring(SubTextIndex, (int)NewLineIndexes[i - Lines + 1] - SubTextIndex);
                SizeF TextLineSize = g.MeasureString(SubText, this.Font, this.Width);
                SizeF singleTextSize = new SizeF(0, 0);//单个字符占用的大小
                // An empty block, such as text opening with "\r\n", keeps singleTextSize at zero,
                // so each blank line after it adds only the spacing.
                if (SubText.Length > 0)
                {
                    singleTextSize = g.MeasureString(SubText.Substring(0, 1), this.Font);//单个字符占用的大小
                }

                DrawStringUsingLineHeight(g, SubText, singleTextSize.Height, NewLineHeight);

                NewLineHeight += (TextLineSize.Height + lineHeight + (singleTextSize.Height + this.LineHeight) * (Lines - 1));
                // The next block starts just past the run's last "\r\n", at index 6 in the
                // example.
                SubTextIndex = (int)NewLineIndexes[i] + NewLineCharacter.Length;
                i++;
            }

            //绘制最后一段文字
            SubText = drawString.Substring(SubTextIndex, drawString.Length - SubTextIndex);
            SizeF SubTextSize = g.MeasureString(SubText, this.Font, this.Width);
            SizeF singleSubTextSize = new SizeF(0, 0);//单个字符占用的大小
            // An empty tail, as when the text ends with "\r\n", draws nothing.
            if (SubText.Length > 0)
            {
                singleSubTextSize = g.MeasureString(SubText.Substring(0, 1), this.Font);//单个字符占用的大小
                DrawStringUsingLineHeight(g, SubText, singleSubTextSize.Height, NewLineHeight);
            }
        }
        /// <summary>
        /// 在新行上绘制字符串
        /// </summary>
        /// <param name="drawString">绘制的字符串</param>
        /// <param name="singleTextSizeHeight">单个文字的高度</param>
        /// <param name="g">操作的Graphics对象</param>
        /// <param name="y">绘制的Y轴坐标</param>
        private void DrawStringUsingLineHeight(Graphics g, string drawString, float singleTextSizeHeight, float y)
        {
            SolidBrush SolidBrush = new SolidBrush(this.ForeColor);
            // Every line starts at the left edge; there is no horizontal alignment.
            float x = 0;
            StringFormat TheStringFormat = new StringFormat();
            // Holds the length of the next drawn line; it is only read after the scan below has
            // set it.
            int breakIndex = 1;
            //根据控件的字体获取一行可以容纳的文字，根据该文字对字符串分割，再逐行打印
            int DrawTextTimes = 0;
            while (drawString != string.Empty)//判断分割字符串是否已经处理完毕，如果处理完毕，则退出循环
            {
                int i = 0;
                for (; i < drawString.Length; i++)
                {//如果单行打印的字符串的长度查过了控件的宽度，则打印前一个字符串，开始新一行的打印
                    // Compares the prefix of i characters with the prefix of i+1 characters: the
                    // break falls where one more character first pushes the measured width past
                    // Width, so if 3 characters fit and 4 do not, i is 3.
                    string controlString = drawString.Substring(0, i);
                    string controlString1 = drawString.Substring(0, i + 1);
                    if (g.MeasureString(controlString, this.Font).Width <= this.Width &&
                        g.MeasureString(controlString1, this.Font).Width > this.Width)
                    {
                        // Math.Max makes each pass consume at least one character, so drawString
                        // always shrinks and the outer loop ends.
                        breakIndex = Math.Max(i, 1);//获取当前字符,控件窄于一个字符时该字符独占一行
                        break;
                    }
                }
                if (i == drawString.Length)
                {//如果没有需要断开的字符，则绘制整个字符串。
                    // Line k of the block is drawn at y + k × (character height + spacing),
                    // rounded to whole pixels by Convert.ToInt32; with height 20 and spacing 4,
                    // the third line (k = 2) sits at y + 48.
                    g.DrawString(drawString, Font, SolidBrush, x, Convert.ToInt32(y + singleTextSizeHeight * DrawTextTimes + DrawTextTimes * (lineHeight)), TheStringFormat);
                    break;
                }
                else
                {//否则，获取该断开字符得到前面的字符串，把它作为绘图的字符串。
                    string controlString = drawString.Substring(0, breakIndex);
                    drawString = drawString.Substring(breakIndex);
                    g.DrawString(controlString, Font, SolidBrush, x, Convert.ToInt32(y + singleTextSizeHeight * DrawTextTimes + DrawTextTimes * (lineHeight)), TheStringFormat);
                    DrawTextTimes++;
                }
            }
            // Brush and format are created on every call, so they are released here before
            // returning.
            SolidBrush.Dispose();
            TheStringFormat.Dispose();
        }

        #region 方法
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!this.DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The custom branch runs only when AutoSize is off and spacing is non-zero, and it
            // skips base.OnPaint entirely, including whatever SkinLabel and Label draw and raise
            // there.
            if (this.AutoSize || this.lineHeight == 0)
            {
                base.OnPaint(e);
            }
            else
            {
                DrawStringUsingLineHeight(e.Graphics);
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
