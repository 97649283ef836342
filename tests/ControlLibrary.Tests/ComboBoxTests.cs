/*
 * Tests UIComboBox: its skin bitmaps for each state, theme switching, item images and
 * DefaultIndex. The skin tests read the real screen, so the form is shown at a known place and no
 * window may cover it. Each skin bitmap is one solid colour, so a single pixel shows which bitmap
 * was painted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ControlLibrary.Tests
{
    public class ComboBoxTests
    {
        // drop button normal, highlight, pressed, disabled; input box normal, highlight, disabled
        static readonly Color[] SkinColors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Orange, Color.Purple };

        /// <summary>The drop button's and the input box's colours, as the screen shows them.</summary>
        static (Color Button, Color Box) Skin(UIComboBox combo)
        {
            // Invalidating and then pumping for 150 ms lets the repaint reach the screen before it
            // is copied.
            combo.Invalidate();
            Helpers.Pump(150);
            using (var shot = new Bitmap(combo.Width, combo.Height))
            {
                // CopyFromScreen copies what is visible on screen, not the control's own buffer.
                using (var g = Graphics.FromImage(shot)) g.CopyFromScreen(combo.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                // x = Width - 5 lies inside the drop button, which is 20 wide in the skins, and x
                // = 2 lies in the input box, both at y = 10.
                return (shot.GetPixel(combo.Width - 5, 10), shot.GetPixel(2, 10));
            }
        }

        static void AssertSkin(UIComboBox combo, int button, int box)
        {
            var (buttonColor, boxColor) = Skin(combo);
            Assert.Equal(SkinColors[button].ToArgb(), buttonColor.ToArgb());
            Assert.Equal(SkinColors[box].ToArgb(), boxColor.ToArgb());
        }

        [Fact]
        public void HummerSkinPaintsTheFormsBitmapsForEachState()
        {
            var record = new SkinSettingRecord { ControlType = typeof(UIComboBox) };
            foreach (var color in SkinColors) record.BitmapArrayList.Add(Helpers.Solid(color, 20, 22));
            var combo = new UIComboBox { Left = 10, Top = 10, Width = 120, SkinTheme = "蜂鸟" };
            var form = new UIForm { StartPosition = FormStartPosition.Manual, Location = Point.Empty };
            // A record of the same type with style "other" is added first, so the lookup has to
            // skip it and find the null-style record.
            form.skinSettingCollection.Add(new SkinSettingRecord { ControlType = typeof(UIComboBox), SkinStyle = "other" });
            form.skinSettingCollection.Add(record);
            form.Controls.Add(combo);
            using (form)
            {
                form.Show();
                AssertSkin(combo, 0, 4);
                // Hovering over the button highlights both parts (1, 5). Moving onto the box keeps
                // the box highlighted but puts the button back to normal (0, 5).
                Helpers.Raise(combo, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, combo.Width - 5, 10, 0));
                AssertSkin(combo, 1, 5);
                Helpers.Raise(combo, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 5, 10, 0));
                AssertSkin(combo, 0, 5);
                // While the list is open the button shows its pressed bitmap. Closing the list and
                // leaving the control restores the normal pair 0 and 4.
                Helpers.Raise(combo, "OnDropDown", EventArgs.Empty);
                AssertSkin(combo, 2, 5);
                Helpers.Raise(combo, "OnDropDownClosed", EventArgs.Empty);
                Helpers.Raise(combo, "OnMouseLeave", EventArgs.Empty);
                AssertSkin(combo, 0, 4);
                // A disabled control paints the disabled bitmaps 3 and 6.
                combo.Enabled = false;
                AssertSkin(combo, 3, 6);
            }
        }

        [Fact]
        public void HummerSkinDrawsItemsOfAnyTypeAndPaintsWithoutBitmaps()
        {
            var record = new SkinSettingRecord { ControlType = typeof(UIComboBox) };
            foreach (var color in SkinColors) record.BitmapArrayList.Add(Helpers.Solid(color, 20, 22));
            var combo = new UIComboBox { Left = 10, Top = 10, Width = 120, DropDownStyle = ComboBoxStyle.DropDownList, SkinTheme = "蜂鸟" };
            // The items are ints, not strings, so drawing an item must not assume it is a string.
            combo.Items.AddRange(new object[] { 1, 2 });
            combo.SelectedIndex = 1;
            var form = new UIForm { StartPosition = FormStartPosition.Manual, Location = Point.Empty };
            form.skinSettingCollection.Add(record);
            form.Controls.Add(combo);
            using (form)
            {
                form.Show();
                AssertSkin(combo, 0, 4);
            }

            // on a form without skin settings nothing is loaded, and painting must not throw
            var plain = new UIComboBox { SkinTheme = "蜂鸟" };
            var errors = new List<Exception>();
            // While a handler is attached, an exception thrown in a paint handler during message
            // pumping goes to Application.ThreadException instead of into the test, so such
            // exceptions are collected and checked to be none.
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                using (Helpers.Show(plain)) Skin(plain);
            }
            finally { Application.ThreadException -= onError; }
            Assert.Empty(errors);
        }

        [Fact]
        public void HummerThemeSetsItsLookAndStandardRestoresTheSavedOne()
        {
            // These values are set before the theme, so the test can check that "标准" restores
            // them.
            var combo = new UIComboBox { FlatStyle = FlatStyle.Popup, DropDownWidth = 200 };
            combo.SkinTheme = "蜂鸟";
            // "蜂鸟" gives a Flat style, a DropDownWidth of 56, and an ItemHeight of 22 - 6 = 16.
            Assert.Equal(FlatStyle.Flat, combo.FlatStyle);
            Assert.Equal(56, combo.DropDownWidth);
            Assert.Equal(22 - 6, combo.ItemHeight); // the list box's height follows from the item height
            // "标准" brings back Popup and 200, and ItemHeight becomes 20 - 6 = 14.
            combo.SkinTheme = "标准";
            Assert.Equal(FlatStyle.Popup, combo.FlatStyle);
            Assert.Equal(200, combo.DropDownWidth);
            Assert.Equal(20 - 6, combo.ItemHeight);
        }

        [Fact]
        public void ItemsAreDrawnWithTheImageOfTheirIndexOnceLoaded()
        {
            var combo = new UIComboBox { ImageListData = Helpers.Images(Color.Red, Color.Blue) };
            combo.Items.AddRange(new object[] { "一", "二" });
            using (Helpers.Show(combo))
            {
                Helpers.Pump(100);
                // With 8x8 images loaded the item height is 16. After the data is cleared and
                // reloaded it falls to 14.
                Assert.Equal(16, combo.ItemHeight);
                using (var bitmap = new Bitmap(100, 16))
                using (var g = Graphics.FromImage(bitmap))
                {
                    // Item 1 is drawn into 100x16 bounds; the pixel (8, 4) is expected inside the
                    // drawn image, so blue means the image at index 1 was used.
                    var e = new DrawItemEventArgs(g, combo.Font, new Rectangle(0, 0, 100, 16), 1, DrawItemState.None);
                    Helpers.Raise(combo, "OnDrawItem", e);
                    Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(8, 4).ToArgb());
                }
                combo.ImageListData = null;
                // ReflashImgList reloads from the image list data, which is now null.
                combo.ReflashImgList();
                Assert.Equal(14, combo.ItemHeight);
            }
        }

        [Fact]
        public void DefaultIndexSelectsOnlyAnIndexOfTheList()
        {
            var combo = new UIComboBox();
            combo.Items.AddRange(new object[] { "一", "二", "三" });
            combo.DefaultIndex = 2;
            Assert.Equal(2, combo.SelectedIndex);
            // 3 equals Count and -2 is below -1, so both are ignored and the index stays 2. -1
            // then clears the selection.
            combo.DefaultIndex = 3;
            combo.DefaultIndex = -2;
            Assert.Equal(2, combo.DefaultIndex);
            Assert.Equal(2, combo.SelectedIndex);
            combo.DefaultIndex = -1;
            Assert.Equal(-1, combo.SelectedIndex);
        }
    }
}
