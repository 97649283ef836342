/*
 * Defines the form designer's custom controls and the skin helpers they rely on. UINote is a fixed
 * 16x16 marker that paints an icon only in the designer. At run time it registers with its UIForm,
 * shows NoteText in a balloon tool tip, and opens an editor form that is built on first use; when
 * that editor closes, its text and size are written back through Command_X.SetUIValue. The link
 * label, group box, combo box, web browser, tab container and list box subclasses carry
 * DisplayName, DisplayText and ToolTipsData, and pass ToolTipsData to
 * UIToolTipsData.BuildToolTips once their handle exists outside design mode. SkinCommand holds
 * static helpers that trace bitmaps into region paths, convert colours, fonts and other values to
 * and from strings with TypeDescriptor converters, and paint button shading bitmaps.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ControlLibrary
{
    /// <summary>
    /// 使用设计器用户控件的注释功能
    /// </summary>
    /// <remarks>尺寸必须固定为16X16</remarks>
    [ToolboxBitmap(typeof(UILine), "Resources.UINote.ico")]
    [Designer(typeof(UINoteDesigner))]
    public class UINote : UserControl
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public UINote()
        {
            // Setting MinimumSize and MaximumSize to the same 16x16 keeps the designer and layout
            // from resizing the marker, so it always matches the 16x16 icon painted at the origin
            // in design mode.
            this.Size = new Size(16, 16);
            this.MinimumSize = this.Size;
            this.MaximumSize = this.Size;
            // The back colour is transparent and nothing is painted at run time, so the marker
            // itself cannot be seen outside the designer.
            this.BackColor = Color.Transparent;
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放指定的资源</param>
        protected override void Dispose(bool disposing)
        {
            // Closing the editor first runs its FormClosed handler, so an open note's text and
            // editor size are saved before the control is torn down.
            CloseEditor();
            // The note's tool tip exists only if it was created at run time.
            if (disposing && ToolTipForUINote != null)
            {
                ToolTipForUINote.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 加载控件后
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The tool tip is created only outside design mode. ShowNote, HideNote and IsShowing
            // need it, so they must not be called in the designer or before this runs, because
            // ToolTipForUINote is still null then.
            if (!DesignMode)
            {
                ToolTipForUINote = new ToolTip();

                //设置气球风格的工具条
                ToolTipForUINote.IsBalloon = true;
                ToolTipForUINote.ToolTipIcon = ToolTipIcon.Info;
                ToolTipForUINote.ToolTipTitle = "注释";
                ToolTipForUINote.InitialDelay = 1;//设置延迟时间为1ms
                ToolTipForUINote.ReshowDelay = Int32.MaxValue;//设置延迟时间为最大
                // ShowAlways lets the balloon appear even when the owning form is not the active
                // window.
                ToolTipForUINote.ShowAlways = true;
                ToolTipForUINote.Tag = -1;
                // A new ToolTip starts out Active; it stays inactive until ShowNote, so IsShowing
                // is false before the note is first shown.
                ToolTipForUINote.Active = false;

                // SendToBack puts the marker at the bottom of its parent's z-order, so sibling
                // controls that overlap it are drawn over it. The registration that follows casts
                // ParentForm to UIForm, so the note must sit on a UIForm; any other form, or no
                // form, makes that line throw.
                SendToBack();

                //记录下每一个注释对象
                ((UIForm)ParentForm).AddUINoteToList(this);
            }
        }

        /// <summary>
        /// 绘制图标
        /// </summary>
        /// <param name="e">绘图参数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the designer draws the icon; at run time OnPaint draws nothing.
            if (DesignMode)
            {
                e.Graphics.DrawIcon(ControlLibraryResource.UINote, 0, 0);
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 显示注释提示框
        /// </summary>
        public void ShowNote()
        {
            ToolTipForUINote.Active = true;
            // Both calls anchor the tip to this control. The first passes an empty string and only
            // the second carries NoteText, so the balloon ends up showing the current note.
            ToolTipForUINote.Show("", this);
            ToolTipForUINote.Show(NoteText, this);
        }

        /// <summary>
        /// 隐藏注释提示框
        /// </summary>
        public void HideNote()
        {
            ToolTipForUINote.Hide(this);
            ToolTipForUINote.Active = false;
        }

        /// <summary>
        /// 显示注释编辑器
        /// </summary>
        public void ShowEditor()
        {
            // The editor form is built once and reused while it stays open. Closing it sets
            // _EditorForm back to null, so the next call builds a new one.
            if (_EditorForm == null)
            {
                // CanAccessKeyPress starts false for each new editor. _NoteTextBox_KeyPress drops
                // '\r' until a key has gone down inside the box, so a carriage return that arrives
                // first, such as one left over from the key that opened the editor, does not add a
                // line break to the note.
                CanAccessKeyPress = false;

                #region 创建编辑器窗体

                // The text box and status strip belong to the form's Controls collection. Only the
                // text box is kept in a field, because ShowEditor and SaveNote read its text.
                _EditorForm = new Form();
                _NoteTextBox = new TextBox();
                StatusStrip StatusStripForNote = new StatusStrip();
                _EditorForm.SuspendLayout();

                //_NoteTextBox
                _NoteTextBox.Dock = DockStyle.Fill;
                _NoteTextBox.Location = new Point(0, 0);
                _NoteTextBox.Multiline = true;
                _NoteTextBox.ScrollBars = ScrollBars.Vertical;
                // With HideSelection off, a selection in the note stays visible while focus is
                // elsewhere.
                _NoteTextBox.HideSelection = false;
                _NoteTextBox.TabIndex = 0;
                // KeyDown closes the editor on Ctrl+Enter. PreviewKeyDown and KeyPress work
                // together to filter carriage returns as described above.
                _NoteTextBox.KeyDown += new KeyEventHandler(_NoteTextBox_KeyDown);
                _NoteTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(_NoteTextBox_PreviewKeyDown);
                _NoteTextBox.KeyPress += new KeyPressEventHandler(_NoteTextBox_KeyPress);
                //StatusStripForNote
                StatusStripForNote.AutoSize = false;
                StatusStripForNote.Dock = DockStyle.Bottom;
                StatusStripForNote.Size = new Size(292, 15);
                StatusStripForNote.TabIndex = 1;
                //_EditorForm
                _EditorForm.AutoScaleDimensions = new SizeF(6F, 12F);
                _EditorForm.AutoScaleMode = AutoScaleMode.Font;
                // ClientSize comes from EditorFormSize, which SaveNote updates from the editor
                // when it closes, so the editor reopens at the size it was last left at.
                _EditorForm.ClientSize = EditorFormSize;
                // The text box is added before the strip, which puts the strip later in Controls.
                // Docking lays out the strip first, so the Fill text box takes only the space
                // above the 15-pixel strip.
                _EditorForm.Controls.Add(_NoteTextBox);
                _EditorForm.Controls.Add(StatusStripForNote);
                _EditorForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                _EditorForm.MaximizeBox = false;
                _EditorForm.MinimizeBox = false;
                _EditorForm.ShowIcon = false;
                _EditorForm.ShowInTaskbar = false;
                _EditorForm.Text = DisplayText;
                // A manual start position is needed so that the Top and Left set below are used
                // instead of a default placement.
                _EditorForm.StartPosition = FormStartPosition.Manual;
                _EditorForm.ResumeLayout(false);
                _EditorForm.PerformLayout();
                // The editor can be closed from the title bar, with Ctrl+Enter or through
                // CloseEditor; every route raises FormClosed, which saves the note.
                _EditorForm.FormClosed += new FormClosedEventHandler(_EditorForm_FormClosed);
                // As an owned form of the main form, the editor stays above it and is minimized
                // and closed along with it.
                Command_X.TheMainForm.AddOwnedForm(_EditorForm);
                // The box is loaded from NoteText only when the editor is built, so calling
                // ShowEditor again while it is open keeps what was typed; only SaveNote updates
                // NoteText.
                _NoteTextBox.Text = NoteText;

                #endregion
            }
            // Location is relative to Parent, so Parent.PointToScreen gives the marker's screen
            // position. Example: a marker at (100, 50) in a parent whose client origin is at
            // screen (300, 200) gives p = (400, 250). The editor's top is then 250 and its left is
            // 400 + 16 + 8 = 424, which is 8 pixels to the right of the marker.
            Point p = Parent.PointToScreen(Location);
            _EditorForm.Top = p.Y;
            _EditorForm.Left = p.X + Width + 8;
            // Show is modeless, so this method returns without waiting for editing to finish.
            _EditorForm.Show();
            _NoteTextBox.Focus();
            // With the selection length cleared, the loaded text is not selected, so typing does
            // not replace it.
            _NoteTextBox.SelectionLength = 0;
        }

        /// <summary>
        /// 保存注释
        /// </summary>
        public void SaveNote()
        {
            // With no editor there is nothing to read, so the call does nothing. Both values go to
            // Command_X.SetUIValue by property name instead of being assigned to NoteText and
            // EditorFormSize directly.
            if (_EditorForm != null)
            {
                Command_X.SetUIValue(this, "NoteText", _NoteTextBox.Text);
                Command_X.SetUIValue(this, "EditorFormSize", _EditorForm.ClientSize);
            }
        }

        /// <summary>
        /// 关闭注释器
        /// </summary>
        public void CloseEditor()
        {
            if (_EditorForm != null)
            {
                // Close raises FormClosed, whose handler saves the note, disposes the form and
                // clears the field. This happens before the assignment below runs.
                _EditorForm.Close();
                _EditorForm = null;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 编辑窗体关闭后，关闭自身
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void _EditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // SaveNote must run before Dispose, because it reads the text box and the form's
            // ClientSize.
            SaveNote();
            _EditorForm.Dispose();
            _EditorForm = null;
        }

        private void _NoteTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+Enter closes the editor. A plain Enter stays in the multiline box as a
            // line break once CanAccessKeyPress is true.
            if (e.Control && e.KeyCode == Keys.Return)
            {
                _EditorForm.Close();
            }
        }

        private void _NoteTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Once any key goes down inside the box, carriage returns are allowed for the rest of
            // this editor's life.
            CanAccessKeyPress = true;
        }

        private void _NoteTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // For example, a '\r' that arrives while the flag is still false is marked handled and
            // never reaches the text.
            if (e.KeyChar == '\r' && !CanAccessKeyPress)
            {
                e.Handled = true;
            }
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 获取或设置是否在显示注释
        /// </summary>
        [Browsable(false)]
        public bool IsShowing
        {
            get
            {
                // Reads the tool tip's Active flag, which ShowNote sets and HideNote clears, so
                // ToolTipForUINote must already have been created by OnCreateControl.
                return ToolTipForUINote.Active;
            }
        }

        /// <summary>
        /// 获取或设置注释的文本
        /// </summary>
        [Category("行为")]
        [Description("设置注释内容。")]
        [DefaultValue("")]
        [Browsable(true)]
        public string NoteText
        {
            get
            {
                return _NoteText;
            }
            set
            {
                _NoteText = value;
            }
        }

        /// <summary>
        /// 获取或设置显示在编辑器Form顶部的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                return _DisplayText;
            }
            set
            {
                _DisplayText = value;
            }
        }

        /// <summary>
        /// 获取或设置控件名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        [Browsable(false)]
        public Size EditorFormSize
        {
            get
            {
                return _EditorFormSize;
            }
            set
            {
                _EditorFormSize = value;
            }

        }
        #endregion

        #region 字段

        private string _NoteText;
        /// <summary>
        /// This is the default caption for the editor window; it is applied when the editor form is
        /// built.
        /// </summary>
        private string _DisplayText = "注释";
        private string _DisplayName;
        private Form _EditorForm;
        /// <summary>
        /// The default editor client size is 200 by 100. SaveNote replaces it after each editing
        /// session.
        /// </summary>
        private Size _EditorFormSize = new Size(200, 100);
        private TextBox _NoteTextBox;

        #endregion

        #region 私有字段
        /// <summary>
        /// Created in OnCreateControl, and only outside design mode.
        /// </summary>
        private ToolTip ToolTipForUINote;
        /// <summary>
        /// Set to false when an editor is built, and to true on the first PreviewKeyDown in that
        /// editor's text box.
        /// </summary>
        private bool CanAccessKeyPress;
        #endregion
    }

    /// <summary>
    /// 自定义外观的链接标签
    /// </summary>
    [ToolboxBitmap(typeof(LinkLabel))]
    public class UILinkLabel : LinkLabel
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public UILinkLabel()
            : base()
        {
            // A transparent background lets the parent show through behind the link text, and
            // AutoSize sizes the label to fit its text.
            this.BackColor = Color.Transparent;
            this.AutoSize = true;
        }

        #endregion

        #region 加载控件后

        /// <summary>
        /// 加载控件后
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            //在非设计模式构建ToolTips
            if (!DesignMode)
            {
                // Tool tips are built only at run time, after the handle is created, from whatever
                // ToolTipsData holds at that moment.
                UIToolTipsData.BuildToolTips(this, ToolTipsData);

            }

        }

        #endregion

        #region 重写属性

        /// <summary>
        /// 获取或设置控件大小能否根据内容改变
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoSize
        {
            // This override exists only to carry DefaultValue(true), which matches the
            // constructor. The designer then treats true as the default and does not serialize it.
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 获取或设置显示在控件上的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                return _DisplayText;
            }
            set
            {
                _DisplayText = value;
            }
        }

        /// <summary>
        /// UIToolTip属性对象
        /// </summary>
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            set
            {
                _ToolTipsData = value;
            }
            get
            {
                return _ToolTipsData;
            }

        }

        /// <summary>
        /// 获取或设置控件名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        #endregion

        #region 字段

        private string _DisplayText = "链接标签";
        private UIToolTipsData _ToolTipsData;
        private string _DisplayName;

        #endregion
    }


    /// <summary>
    /// 可定制样式的容器
    /// </summary>
    [ToolboxBitmap(typeof(GroupBox))]
    public class UIGroupBox : GroupBox
    {
        #region 加载控件后

        /// <summary>
        /// 加载控件后
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            //在非设计模式构建ToolTips
            if (!DesignMode)
            {
                // Same run-time-only tool tip setup as the link label: ToolTipsData is read once,
                // when the handle is created.
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        #endregion

        #region 公共属性

        /// <summary>
        /// 获取或设置控件名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        /// <summary>
        /// 获取或设置显示在控件上的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                return _DisplayText;
            }
            set
            {
                _DisplayText = value;
            }
        }

        /// <summary>
        /// UIToolTip属性对象
        /// </summary>
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            set
            {
                _ToolTipsData = value;
            }
            get
            {
                return _ToolTipsData;
            }

        }
        #endregion

        #region 字段
        private string _DisplayText = "分组框";
        private string _DisplayName;
        private UIToolTipsData _ToolTipsData;
        #endregion
    }


    /// <summary>
    /// 可定制样式的下拉框
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class UIComboBox : SkinComboBox
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public UIComboBox()
        {

        }
        #endregion

        #region 加载控件后

        /// <summary>
        /// 加载控件后
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            //在非设计模式构建ToolTips
            if (!DesignMode)
            {
                // Tool tips are built from ToolTipsData only outside design mode, after the base
                // class has finished creating the control.
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }

        }
        #endregion

        #region 重写方法

        /// <summary>
        /// 重绘下拉列表项
        /// </summary>
        /// <param name="e">绘图参数</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 设置默认的选中项
        /// </summary>
        [Browsable(true)]
        public int DefaultIndex
        {
            get
            {
                return _DefaultIndex;
            }
            set
            {
                // The accepted range is -1 (no selection) to Items.Count - 1, and any other value
                // is dropped without an error. With three items, 2 is accepted and selects the
                // third item, while 3 is ignored. Items must already be in the list when this is
                // set, or the value is lost.
                if (value >= -1 && value < Items.Count)
                {
                    _DefaultIndex = value;
                    // Setting the property also changes the current selection, in the designer as
                    // well as at run time.
                    this.SelectedIndex = _DefaultIndex;
                }
            }
        }

        /// <summary>
        /// 获取或设置显示在控件上的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                return _DisplayText;
            }
            set
            {
                _DisplayText = value;
            }
        }

        /// <summary>
        /// UIToolTip属性对象
        /// </summary>
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            set
            {
                _ToolTipsData = value;
            }
            get
            {
                return _ToolTipsData;
            }

        }
        /// <summary>
        /// 获取或设置控件名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        #endregion

        #region 字段

        private string _DisplayText = "下拉框";
        /// <summary>
        /// -1 means no default selection, which is the same value ComboBox uses for SelectedIndex
        /// when nothing is selected.
        /// </summary>
        private int _DefaultIndex = -1;
        private string _DisplayName;
        private UIToolTipsData _ToolTipsData;

        #endregion
    }

    /// <summary>
    /// 皮肤资源管理
    /// </summary>
    public class SkinCommand
    {
        #region 静态方法

        /// <summary>
        /// 给定图片计算控件的区域路径
        /// </summary>
        /// <param name="bitmap">图片</param>
        /// <returns>区域路径</returns>
        public static System.Drawing.Drawing2D.GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            // The top-left pixel is used as the key colour. Each row adds one rectangle, 1 pixel
            // high, running from its first to its last pixel that differs from the key, so key
            // pixels between those two end up inside the path. A row made entirely of the key
            // colour adds nothing.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            Color transparent = bitmap.GetPixel(0, 0);
            int startX = 0;
            for (int i = 0; i < bitmap.Height; i++)
            {
                startX = 0;
                for (int j = 0; j < bitmap.Width; j++)
                {
                    if (bitmap.GetPixel(j, i) != transparent)
                    {
                        startX = j;
                        int end = j;
                        // Scanning back from the right edge, end stops one past the rightmost
                        // non-key pixel. Pixel j itself is not the key colour, so the loop always
                        // breaks with end >= j + 1 and the rectangle is at least 1 pixel wide.
                        for (end = bitmap.Width; end >= startX; end--)
                        {
                            if (bitmap.GetPixel(end - 1, i) != transparent)
                            {
                                break;
                            }
                        }
                        // Example: in a 6-pixel row where only pixels 1 and 3 differ from the key,
                        // startX = 1 and end stops at 4. That gives a rectangle at x 1 with width
                        // 3, which also covers pixel 2.
                        path.AddRectangle(new Rectangle(startX, i, end - startX, 1));
                        // Setting j to end, followed by j++, skips the rest of the row, because
                        // nothing to the right of end - 1 differs from the key.
                        j = end;
                    }
                }
            }

            return path;
        }



        /// <summary>
        /// 给定图片和透明色值计算控件的区域路径
        /// </summary>
        /// <param name="bitmap">位图</param>
        /// <param name="colorTransparent">透明颜色</param>
        /// <returns>区域路径</returns>
        public static System.Drawing.Drawing2D.GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap, Color colorTransparent)
        {
            // Row tracing here is the same as in the one-argument overload, except that the key
            // colour is passed in. Pixels are compared with it by their ARGB values, so a named
            // colour such as Color.Fuchsia matches the pixels of that colour too.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            int startX = 0;
            for (int i = 0; i < bitmap.Height; i++)
            {
                startX = 0;
                for (int j = 0; j < bitmap.Width; j++)
                {
                    if (bitmap.GetPixel(j, i).ToArgb() != colorTransparent.ToArgb())
                    {
                        startX = j;
                        int end = j;
                        for (end = bitmap.Width; end >= startX; end--)
                        {
                            if (bitmap.GetPixel(end - 1, i).ToArgb() != colorTransparent.ToArgb())
                            {
                                break;
                            }
                        }
                        path.AddRectangle(new Rectangle(startX, i, end - startX, 1));
                        j = end;
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// 计算控件的区域路径
        /// </summary>
        /// <param name="bitmap">位图</param>
        /// <param name="padding">按钮边缘宽度</param>
        /// <returns>区域路径</returns>
        public static System.Drawing.Drawing2D.GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap, int padding)
        {
            // Only the top and bottom padding rows are traced pixel by pixel. The band between
            // them is added as one full-width rectangle without reading its pixels.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            Color transparent = bitmap.GetPixel(0, 0);
            int startX = 0;
            // A padding of 0 always passes this test and makes the whole bitmap one rectangle.
            // With height 6 and padding 3 the test fails, and every row is traced as in the
            // one-argument overload.
            if (bitmap.Height > 2 * padding)//图片高度大于顶部与底部的宽度(宽度相加),否则按透明处理
            {
                for (int i = 0; i < padding; i++)
                {
                    startX = 0;
                    for (int j = 0; j < bitmap.Width; j++)
                    {
                        if (bitmap.GetPixel(j, i) != transparent)
                        {
                            startX = j;
                            int end = j;
                            for (end = bitmap.Width; end >= startX; end--)
                            {
                                if (bitmap.GetPixel(end - 1, i) != transparent)
                                {
                                    break;
                                }
                            }
                            path.AddRectangle(new Rectangle(startX, i, end - startX, 1));
                            j = end;
                        }
                    }
                }
                // Example: height 20 with padding 3 traces rows 0 to 2, adds this rectangle from y
                // 3 with height 14 (rows 3 to 16), and then traces rows 17 to 19.
                path.AddRectangle(new Rectangle(0, padding, bitmap.Width, bitmap.Height - 2 * padding));
                // The bottom band starts at Height - padding, so it begins right after the middle
                // rectangle and does not overlap it.
                for (int i = bitmap.Height - padding; i < bitmap.Height; i++)
                {
                    startX = 0;
                    for (int j = 0; j < bitmap.Width; j++)
                    {
                        if (bitmap.GetPixel(j, i) != transparent)
                        {
                            startX = j;
                            int end = j;
                            for (end = bitmap.Width; end >= startX; end--)
                            {
                                if (bitmap.GetPixel(end - 1, i) != transparent)
                                {
                                    break;
                                }
                            }
                            path.AddRectangle(new Rectangle(startX, i, end - startX, 1));
                            j = end;
                        }
                    }
                }
            }
            else
            {
                // Every row is traced exactly as in the one-argument overload.
                for (int i = 0; i < bitmap.Height; i++)
                {
                    startX = 0;
                    for (int j = 0; j < bitmap.Width; j++)
                    {
                        if (bitmap.GetPixel(j, i) != transparent)
                        {
                            startX = j;
                            int end = j;
                            for (end = bitmap.Width; end >= startX; end--)
                            {
                                if (bitmap.GetPixel(end - 1, i) != transparent)
                                {
                                    break;
                                }
                            }
                            path.AddRectangle(new Rectangle(startX, i, end - startX, 1));
                            j = end;
                        }
                    }
                }
            }

            return path;
        }

        ///<summary >将颜色格式转换为字符串格式，以便保存 </summary>
        ///<param  name= "color" > 颜色 </param >
        ///<returns > 字符串</returns >
        public static string ConvertColorToString(Color color)
        {
            // Uses the Color converter with the current culture, the reverse of
            // ConvertStringToColor. Known colours come out as their names and other colours as a
            // list of components.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));
            return (string)converter.ConvertTo(color, typeof(string));
            
        }

        ///<summary >将字体格式转换为字符串格式，以便保存 </summary>
        /// <param name="font">字体</param>
        /// <returns >字符串</returns >
        public static string ConvertFontToString(Font font)
        {
            // The Font converter puts the family, size and style into one string, which
            // ConvertStringToFont reads back.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
            return converter.ConvertToString(font);
           
        }

        public static string ConvertObjectToString(object  obj)
        {
            // The converter is looked up from the instance itself, so obj must not be null.
            TypeConverter converter = TypeDescriptor.GetConverter(obj);
            return (string)converter.ConvertTo(obj, typeof(string));
        }

        ///<summary >将颜色的字符串格式转换为Color格式，以便显示 </summary>
        ///<param  name= "strColor" > 字符串 </param >
        ///<returns > 颜色 </returns >
        public static Color ConvertStringToColor(string strColor)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));
            // Text that cannot be parsed makes the converter throw. Unlike ConvertStringToObject,
            // this method catches nothing.
            return (Color)converter.ConvertFrom(strColor);
        }

        /// <summary>
        /// 将字体的字符串格式转换为Font格式，以便显示
        /// </summary>
        ///<param name="strFont">字符串</param>
        ///<returns>字体</returns>
        public static Font ConvertStringToFont(string strFont)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
            return (Font)converter.ConvertFrom(strFont);
        }

        /// <summary>
        /// Any failure, including a null type or text that cannot be parsed, returns null instead
        /// of throwing. A null result can therefore mean a failed conversion or a converter that
        /// itself returned null.
        /// </summary>
        public static object ConvertStringToObject(Type type, string value)
        {
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(type);
                return converter.ConvertFrom(value);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// 根据按钮类型和大小绘画阴影图片
        /// </summary>
        /// <param name="type">按钮类型</param>
        /// <param name="size">大小</param>
        /// <returns>阴影图片</returns>
        public static Bitmap GetButtonShadingBitmap(string type, Size size)
        {
            // A new Bitmap of this constructor starts fully transparent, so a type not handled
            // below comes back as a blank bitmap of the requested size.
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            Graphics g = System.Drawing.Graphics.FromImage(bmp);
            // The mouse-down style runs the vertical gradient from startColor at the top to
            // endColor at the bottom, and the hover style runs it the other way round.
            Color startColor = Color.FromArgb(153, 234, 247);
            Color endColor = Color.FromArgb(229, 249, 252);
            Pen p;
            switch (type)
            {
                case "TitleButtonMouseDown"://绘画鼠标点击样式的按钮
                    //外边框左边框和上边框高光
                    p = new Pen(Color.FromArgb(255, 255, 255), 1);
                    // Example for 20 by 10: this white rectangle draws lines at x 1 and 18 and y 1
                    // and 8, and the blue one below draws at x 0 and 19 and y 0 and 9. The fill
                    // then covers x 2 to 17 and y 2 to 7, so the three layers do not overlap.
                    g.DrawRectangle(p, 1, 1, size.Width - 3, size.Height - 3);
                    p.Dispose();
                    p = null;
                    //外边框右侧和下方框
                    p = new Pen(Color.FromArgb(8, 173, 228), 1);
                    g.DrawRectangle(p, 0, 0, size.Width - 1, size.Height - 1);
                    p.Dispose();
                    p = null;

                    Rectangle rect = new Rectangle(2, 2, size.Width - 4, size.Height - 4);
                    System.Drawing.Drawing2D.LinearGradientBrush lgbrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, startColor, endColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                    path.AddRectangle(rect);
                    g.FillPath(lgbrush, path);
                    lgbrush.Dispose();
                    path.Dispose();
                    path = null;
                    g.Dispose();
                    g = null;
                    // The Graphics is disposed before the bitmap is returned, and the caller owns
                    // the bitmap.
                    return bmp;//显示

                case "TabControlUnSelected01"://绘画标签未选中样式的按钮
                    // The unselected tab style has no border. It is a plain vertical gradient over
                    // every column and row except the last, and it reaches the final return
                    // through break.
                    Rectangle rect01 = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
                    System.Drawing.Drawing2D.LinearGradientBrush lgbrush2 = new System.Drawing.Drawing2D.LinearGradientBrush(rect01, Color.FromArgb(238,243,249), Color.FromArgb(245, 249, 253), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    System.Drawing.Drawing2D.GraphicsPath path2= new System.Drawing.Drawing2D.GraphicsPath();
                    path2.AddRectangle(rect01);
                    g.FillPath(lgbrush2, path2);
                    lgbrush2.Dispose();
                    path2.Dispose();
                    path2 = null;
                    g.Dispose();
                    g = null;
                    break;

                case "TitleButtonMouseOn": //绘画鼠标停留在上面样式的按钮
                    //外边框左边框和上边框高光
                    p = new Pen(Color.FromArgb(255, 255, 255), 1);
                    g.DrawRectangle(p, 1, 1, size.Width - 3, size.Height - 3);
                    p.Dispose();
                    p = null;

                    //外边框右侧和下方框
                    p = new Pen(Color.FromArgb(8, 173, 228), 1);
                    g.DrawRectangle(p, 0, 0, size.Width - 1, size.Height - 1);
                    p.Dispose();
                    p = null;

                    Rectangle rect1 = new Rectangle(2, 2, size.Width - 4, size.Height - 4);
                    // The border is the same as the mouse-down style; only the direction of the
                    // gradient is reversed.
                    System.Drawing.Drawing2D.LinearGradientBrush lgbrush1 = new System.Drawing.Drawing2D.LinearGradientBrush(rect1, endColor, startColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    System.Drawing.Drawing2D.GraphicsPath path1 = new System.Drawing.Drawing2D.GraphicsPath();
                    path1.AddRectangle(rect1);
                    g.FillPath(lgbrush1, path1);
                    lgbrush1.Dispose();
                    path1.Dispose();
                    path1 = null;
                    g.Dispose();
                    g = null;
                    return bmp;//显示

                default:
                    g.Dispose();
                    break;
            }
            return bmp;//显示

        }

        /// <summary>
        /// 给定图片获取不可用的图片
        /// </summary>
        /// <param name="bitmap">图片</param>
        /// <returns>不可用的图片</returns>
        public static Bitmap GetDisabledImage(Bitmap bitmap)
        {
            // The result has the same size as the source. The original is drawn first, then
            // ControlPaint.DrawImageDisabled paints a greyed copy over it with Color.Empty as the
            // background. The caller owns the returned bitmap.
            Bitmap bmp = new Bitmap(bitmap.Width, bitmap.Height);
            Graphics g = System.Drawing.Graphics.FromImage(bmp);
            g.DrawImage(bitmap, 0, 0);
            ControlPaint.DrawImageDisabled(g, bitmap, 0, 0, Color.Empty);
            g.Dispose();
            return bmp;            
        }

        /// <summary>
        /// 获取火鸟图标
        /// </summary>
        /// <returns></returns>
        public static System.Drawing.Icon GetHummerLogo()
        {
            return ControlLibraryResource.HummerLogo;

        }

        #endregion

        #region 公共字段

        /// <summary>
        /// 主题存放路径
        /// </summary>
        public static string controlPath = "\\Skin\\Themes\\蜂鸟\\Controls";

        /// <summary>
        /// 透明色
        /// </summary>
        public static Color transparentColor = Color.FromArgb(255, 0, 255);

        /// <summary>
        /// 禁用色
        /// </summary>
        public static Color disabledColor = Color.FromArgb(168, 168, 168);

        /// <summary>
        /// 光亮色
        /// </summary>
        public static Color lightingColor = Color.FromArgb(133, 227, 255);
        #endregion

    }




    /// <summary>
    /// 支持设计器的WebBrowser控件封装
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.WebBrowser))]
    public class UIWebBrowser : System.Windows.Forms.WebBrowser
    {
        #region 加载控件后

        /// <summary>
        /// 加载控件后
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            //在非设计模式构建ToolTips
            if (!DesignMode)
            {
                // Tool tips are built from ToolTipsData only at run time, after the handle is
                // created.
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        #endregion

        #region 公共属性

        /// <summary>
        /// 获取或设置控件名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        /// <summary>
        /// 获取或设置显示在控件上的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                return _DisplayText;
            }
            set
            {
                _DisplayText = value;
            }
        }

        /// <summary>
        /// 获取或设置网页URL
        /// </summary>
        [Browsable(false)]
        public string StringURL
        {
            get
            {
                return _StringURL;
            }
            set
            {
                // The setter stores the string and navigates the browser to that page.
                _StringURL = value;
                Navigate(value);
            }
        }

        /// <summary>
        /// UIToolTip属性对象
        /// </summary>
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            set
            {
                _ToolTipsData = value;
            }
            get
            {
                return _ToolTipsData;
            }

        }

        #endregion

        #region 字段
        private string _DisplayText = "网页浏览器";

        private string _DisplayName;

        private string _StringURL;

        private UIToolTipsData _ToolTipsData;
        #endregion
    }
    /// <summary>
    /// 支持皮肤设计器的多层容器控件
    /// </summary>
    [ToolboxBitmap(typeof(Panel))]
    public class UIMuliPanel2 : System.Windows.Forms.TabControl
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public UIMuliPanel2()
        {
            // Flat buttons set the tab style. The run-time region set in OnCreateControl then cuts
            // the tab strip away.
            this.Appearance = TabAppearance.FlatButtons;
        }

        #endregion

        #region 加载控件后

        /// <summary>
        /// 加载控件后
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!DesignMode)
            {
                int tabHeight = 20;
                int borderPadding = 4;//分隔线x轴方向的偏移
                // Example: a 200 by 150 client area gives a region rectangle at (4, 24), 192 by
                // 122 in size. That removes 4 pixels from each side and the bottom and 20 + 4 from
                // the top, so the tab strip is clipped and only the page area shows. The region is
                // computed once, from the size at handle creation.
                Rectangle rect = new Rectangle(this.ClientRectangle.Left + borderPadding, this.ClientRectangle.Top + tabHeight + borderPadding, this.ClientRectangle.Width - 2 * borderPadding, this.ClientRectangle.Height - tabHeight - 2 * borderPadding);
                this.Region = new Region(rect);
            }
            //在非设计模式构建ToolTips
            if (!DesignMode)
            {
                // Tool tips are built after the region is set, and only outside design mode.
                UIToolTipsData.BuildToolTips(this, ToolTipsData);

            }
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 获取或设置当前切换至的Tab连接按钮(页)
        /// </summary>
        [Category("行为"), Description("设置当前打开的Tab页序号")]
        [Browsable(true)]//可在属性网格中显示
        public int CurrentTabIndex
        {
            set
            {
                // The valid range is 0 to TabPages.Count - 1. With 3 pages, 3 shows the message
                // and keeps the stored index. With no pages, every value is out of range.
                if (value >= 0 && value < TabPages.Count)
                {
                    _curTabIndex = value;
                }
                else
                {
                    MessageBox.Show("所设值只能是0到" + (TabPages.Count - 1).ToString() + "之间的整數", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // In the designer only the stored index changes; at run time the visible page is
                // switched as well.
                if (!DesignMode)
                {
                    SelectedIndex = _curTabIndex;
                }
            }
            get
            {
                return _curTabIndex;
            }
        }

        /// <summary>
        /// 获取或设置显示在控件上的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                return _DisplayText;
            }
            set
            {
                _DisplayText = value;
            }
        }

        /// <summary>
        /// UIToolTip属性对象
        /// </summary>
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            set
            {
                _ToolTipsData = value;
            }
            get
            {
                return _ToolTipsData;
            }

        }

        /// <summary>
        /// 获取或设置控件名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        #endregion

        #region 字段

        private string _DisplayText = "多层容器";

        private Color _backColor;

        /// <summary>
        /// Starts at 0 and changes only through the CurrentTabIndex setter.
        /// </summary>
        private int _curTabIndex;

        private string _DisplayName;

        private UIToolTipsData _ToolTipsData;

        #endregion
    }



    /// <summary>
    /// 可自动调整样式的列表框
    /// </summary>
    [ToolboxBitmap(typeof(ListBox))]
    public class UIListBox : ListBox
    {
        #region 加载控件后

        /// <summary>
        /// 加载控件后
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            //在非设计模式构建ToolTips
            if (!DesignMode)
            {
                UIToolTipsData.BuildToolTips(this, ToolTipsData);
            }
        }
        #endregion

        #region 常规属性

        /// <summary>
        /// 获取或设置控件大小能否根据内容改变
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoSize
        {
            // This override only adds DefaultValue(true) for the designer's default value and
            // serialization.
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// 获取或设置控件名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        /// <summary>
        /// 获取或设置显示在控件上的文本
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                return _DisplayText;
            }
            set
            {
                _DisplayText = value;
            }
        }

        /// <summary>
        /// UIToolTip属性对象
        /// </summary>
        [Browsable(false)]
        public UIToolTipsData ToolTipsData
        {
            set
            {
                _ToolTipsData = value;
            }
            get
            {
                return _ToolTipsData;
            }

        }

        #endregion

        #region 字段

        /// <summary>
        /// This is the default text shown for this control kind.
        /// </summary>
        private string _DisplayText = "列表框";

        private string _DisplayName;

        private UIToolTipsData _ToolTipsData;
        #endregion
    }
}
