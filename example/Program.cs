/*
 * Builds one demo window that places one of each library control on a UIForm and then runs it.
 * Main first registers the form with Command_X. It then adds a UIComboBox skin record, so the
 * combo box set to the "蜂鸟" theme can find its bitmaps in the form's skinSettingCollection. Next
 * each control gets its data: image lists from Images, node tags, tab pages, grid rows, and a note
 * with a button that opens its editor. Once the form is shown, every note it has recorded is
 * displayed, and Application.Run keeps the message loop going until the window closes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;

namespace Example
{
    /// <summary>
    /// 使用控件库的示例窗体
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Returns a new 16x16 bitmap filled with one colour, which matches the default ImgSize of
        /// UIImageListData; the caller owns the bitmap.
        /// </summary>
        static Bitmap Square(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }

        /// <summary>
        /// Builds fresh image list data holding red, green and blue squares at indices 0, 1 and 2.
        /// Each control calls this itself, so no control shares bitmaps with another.
        /// </summary>
        static UIImageListData Images()
        {
            UIImageListData data = new UIImageListData();
            foreach (Color color in new Color[] { Color.Red, Color.Green, Color.Blue })
            {
                data.ImgList.Add(Square(color));
            }
            return data;
        }

        [STAThread]
        static void Main()
        {
            UIForm form = new UIForm { Text = "ControlLibrary", ClientSize = new Size(560, 400) };
            // The form is stored in the static Command_X.TheMainForm before any control is created
            // or added.
            Command_X.TheMainForm = form;

            //下拉框的7张皮肤位图:下拉按钮的正常/高亮/按下/禁用,输入框的正常/高亮/禁用
            Bitmap button = SkinCommand.GetButtonShadingBitmap("TitleButtonMouseOn", new Size(20, 22));
            // The box bitmap is 40 wide, the button bitmap 20. Both disabled entries are derived
            // from these normal bitmaps by GetDisabledImage rather than loaded by name.
            Bitmap box = SkinCommand.GetButtonShadingBitmap("TitleButtonMouseOn", new Size(40, 22));
            // SkinStyle stays null. GetSkinSetting compares styles with string.Equals, so this
            // record answers only lookups for UIComboBox whose style argument is null.
            SkinSettingRecord record = new SkinSettingRecord { ControlType = typeof(UIComboBox) };
            // The position in the list is the meaning, so the order must not change. The pressed
            // button image comes from the "TabControlUnSelected01" shading, not from a TitleButton
            // one.
            record.BitmapArrayList.AddRange(new Bitmap[] {
                button, SkinCommand.GetButtonShadingBitmap("TitleButtonMouseDown", new Size(20, 22)),
                SkinCommand.GetButtonShadingBitmap("TabControlUnSelected01", new Size(20, 22)), SkinCommand.GetDisabledImage(button),
                box, SkinCommand.GetButtonShadingBitmap("TitleButtonMouseDown", new Size(40, 22)), SkinCommand.GetDisabledImage(box) });
            form.skinSettingCollection.Add(record);

            // With DropDownList the entry cannot be typed. The "蜂鸟" theme makes the combo box use
            // the skin record registered above.
            UIComboBox combo = new UIComboBox { Location = new Point(10, 10), Width = 160, DropDownStyle = ComboBoxStyle.DropDownList, SkinTheme = "蜂鸟", ImageListData = Images() };
            combo.Items.AddRange(new object[] { "红", "绿", "蓝" });
            // Index 1 selects "绿". The tests show that a DefaultIndex outside -1 to Count - 1 is
            // ignored.
            combo.DefaultIndex = 1;

            // The text holds an empty second line and a long third line, which has to wrap within
            // the 160x120 bounds.
            UILabel label = new UILabel { Location = new Point(10, 45), Size = new Size(160, 120), LineHeight = 6, Text = "第一行\r\n\r\n空行之后的一行很长的文字会自动换行" };

            UITreeView tree = new UITreeView { Location = new Point(190, 10), Size = new Size(160, 150), ImageListData = Images() };
            TreeNode root = tree.Nodes.Add("根节点");
            // Each tag is "image|selected image": "0|1" shows the red square normally and the
            // green one when selected.
            root.Tag = "0|1";
            root.Nodes.Add("子节点一").Tag = "1|2";
            root.Nodes.Add("子节点二").Tag = "2|0";

            // DefaultIndex 1 opens "页二" when the control is created. With three images, each of
            // the three pages takes the image at its own index.
            UITabControl tabs = new UITabControl { Location = new Point(370, 10), Size = new Size(180, 150), ImageListData = Images(), DefaultIndex = 1 };
            tabs.TabPages.AddRange(new TabPage[] { new TabPage("页一"), new TabPage("页二"), new TabPage("页三") });

            UIMuliPanel2 panel = new UIMuliPanel2 { Location = new Point(10, 175), Size = new Size(160, 120) };
            panel.TabPages.AddRange(new TabPage[] { new TabPage { BackColor = Color.LightBlue }, new TabPage { BackColor = Color.LightGreen } });
            // CurrentTabIndex 1 shows the light green page. The tests show that values outside 0
            // to Count - 1 raise a message box and are refused.
            panel.CurrentTabIndex = 1;

            UIDataGridViewData rows = new UIDataGridViewData();
            // Each row is an ArrayList of cell strings, in column order.
            rows.List.Add(new ArrayList { "1", "一" });
            rows.List.Add(new ArrayList { "2", "二" });
            UIDataGridView grid = new UIDataGridView { Location = new Point(190, 175), Size = new Size(360, 120), DataGridViewRows = rows };
            grid.Columns.Add("number", "数字");
            grid.Columns.Add("name", "名称");

            UILine line = new UILine { Location = new Point(10, 310), Size = new Size(540, 10) };

            UINote note = new UINote { Location = new Point(10, 340), NoteText = "这是一个注释" };

            UIButton showEditor = new UIButton { Location = new Point(40, 335), Size = new Size(100, 26), Text = "编辑注释" };
            showEditor.ToolTipsData = new UIToolTipsData { ToolTipText = "打开注释编辑器", ToolTipTitle = "按钮" };
            // The anonymous handler captures note, so each click opens that note's editor.
            showEditor.Click += delegate { note.ShowEditor(); };

            form.Controls.AddRange(new Control[] { combo, label, tree, tabs, panel, grid, line, note, showEditor });
            // The loop goes through whatever notes the form has recorded in UINoteList by the time
            // it is shown.
            form.Shown += delegate
            {
                foreach (UINote eachNote in form.UINoteList)
                {
                    eachNote.ShowNote();
                }
            };
            // Application.Run blocks until the form closes. The STAThread attribute on Main is
            // what Windows Forms needs for its COM-based features.
            Application.Run(form);
        }
    }
}
