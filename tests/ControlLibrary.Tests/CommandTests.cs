/*
 * Tests the static helpers of Command_X: drawing a skin bitmap into a rectangle, the dash pattern,
 * the wide-character check, removal of selection rules, the SubClass window hook and its word
 * helpers, and ChangePropertyList.FindIndex.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace ControlLibrary.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Magenta is passed to DrawVCL as the colour to leave transparent.
        /// </summary>
        static readonly Color Key = Color.FromArgb(255, 0, 255);

        [Fact]
        public void DrawVCLKeepsTheCornersAndClearsTheTransparentColour()
        {
            // a 9x9 skin split at (4, 4): red, lime, blue and yellow corners, a grey cross between them
            var skin = new Bitmap(9, 9);
            for (int x = 0; x < 9; x++)
                for (int y = 0; y < 9; y++)
                    skin.SetPixel(x, y, x == 4 || y == 4 ? Color.Gray : x < 4 ? (y < 4 ? Color.Red : Color.Blue) : (y < 4 ? Color.Lime : Color.Yellow));
            // The skin's top-left pixel is the key colour, so the matching target pixel (5, 5)
            // must stay white.
            skin.SetPixel(0, 0, Key);
            using (var target = new Bitmap(50, 40))
            {
                using (var g = Graphics.FromImage(target))
                {
                    g.Clear(Color.White);
                    // The target rectangle covers x 5..44 and y 5..34, and the skin is split at
                    // (4, 4). The corners arrive unscaled: (6, 6) is skin (1, 1), red; (43, 6) is
                    // skin (7, 1), lime; (6, 33) is skin (1, 7), blue; (43, 33) is yellow. Pixel
                    // (2, 2) lies outside the rectangle.
                    Command_X.DrawVCL(g, new Rectangle(5, 5, 40, 30), skin, 4, 4, Key);
                }
                Assert.Equal(Color.White.ToArgb(), target.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), target.GetPixel(6, 6).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), target.GetPixel(43, 6).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), target.GetPixel(6, 33).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), target.GetPixel(43, 33).ToArgb());
                Assert.Equal(Color.White.ToArgb(), target.GetPixel(2, 2).ToArgb());
            }
        }

        [Fact]
        public void DrawDashPatternDrawsThreeOnOneOff()
        {
            using (var target = new Bitmap(20, 10))
            {
                using (var g = Graphics.FromImage(target))
                {
                    g.Clear(Color.White);
                    // Along the top row, starting at x = 1, pixels 1 to 3 and 5 to 7 take the dash
                    // colour and pixels 4 and 8 are skipped.
                    Command_X.DrawDashPattern(g, new Rectangle(1, 1, 17, 7));
                }
                var dash = Color.FromArgb(143, 140, 127).ToArgb();
                Assert.Equal(new[] { true, true, true, false, true, true, true, false },
                    new[] { 1, 2, 3, 4, 5, 6, 7, 8 }.Select(x => target.GetPixel(x, 1).ToArgb() == dash).ToArray());
            }
        }

        [Fact]
        public void ContainWCharFindsACharAboveTilde()
        {
            // '~' is the highest character that does not count. '中' lies above it, and an empty
            // string has no characters to find.
            Assert.False(Command_X.ContainWChar("abc ~"));
            Assert.True(Command_X.ContainWChar("ab中"));
            Assert.False(Command_X.ContainWChar(""));
        }

        [Fact]
        public void FixSelectionRulesRemovesOnlyTheGivenRules()
        {
            var rules = SelectionRules.Moveable | SelectionRules.TopSizeable | SelectionRules.LeftSizeable;
            // TopSizeable is removed, and BottomSizeable, which is not set, changes nothing. A
            // null or empty array returns the rules unchanged.
            Assert.Equal(SelectionRules.Moveable | SelectionRules.LeftSizeable,
                Command_X.FixSelectionRules(rules, new[] { SelectionRules.TopSizeable, SelectionRules.BottomSizeable }));
            Assert.Equal(rules, Command_X.FixSelectionRules(rules, null));
            Assert.Equal(rules, Command_X.FixSelectionRules(rules, new SelectionRules[0]));
        }


        [Fact]
        public void SubClassHooksTheWindowAndSwallowsWhatItsHandlerTakes()
        {
            var inner = new Panel();
            var outer = new Panel { Size = new Size(100, 100) };
            outer.Controls.Add(inner);
            int wheelsAtParent = 0;
            outer.MouseWheel += (s, e) => wheelsAtParent++;
            using (Helpers.Show(outer))
            {
                // The true argument hooks the window at once, while SubClassed is on.
                var subClass = new Command_X.SubClass(inner.Handle, true);
                int paints = 0, answer = 1;
                // The handler's return value decides whether the message is used up (1) or passed
                // to the default window procedure (0).
                subClass.SubClassedWndProc += (ref Message m) =>
                {
                    if (m.Msg == Command_X.Win32.WM_PAINT) paints++;
                    return answer;
                };
                inner.Invalidate();
                inner.Update();
                Helpers.Pump();
                Assert.True(paints > 0);

                // a mouse wheel that reaches the default window procedure goes on to the parent
                var wndProc = typeof(NativeWindow).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Message).MakeByRefType() }, null);
                // 0x020A is WM_MOUSEWHEEL, and a high word of 120 in wParam is one notch. The
                // default window procedure passes an unhandled wheel message on to the parent.
                void Wheel() { wndProc.Invoke(subClass, new object[] { Message.Create(inner.Handle, 0x020A, (IntPtr)(120 << 16), IntPtr.Zero) }); Helpers.Pump(); }
                Wheel();
                Assert.Equal(0, wheelsAtParent);
                answer = 0;
                Wheel();
                Assert.Equal(1, wheelsAtParent);
                answer = 1;
                // With SubClassed off the handler is skipped, so the wheel reaches the parent even
                // though answer is 1.
                subClass.SubClassed = false;
                Wheel();
                Assert.Equal(2, wheelsAtParent);
                // The hook is released from the inner window before the form is disposed.
                subClass.ReleaseHandle();
            }
        }

        [Fact]
        public void SubClassWordHelpersSplitAndJoinWords()
        {
            // No window is hooked here, because only the word helpers are used.
            var subClass = new Command_X.SubClass(IntPtr.Zero, false);
            Assert.Equal(0x1234, subClass.HiWord(0x12345678));
            Assert.Equal(0x5678, subClass.LoWord(0x12345678));
            // 0x12345678 splits into a high word 0x1234 and a low word 0x5678. MakeLong(0x15678,
            // 0x1234) still gives 0x12345678, so the bits of the low argument above 16 are
            // dropped.
            Assert.Equal(0x12345678, subClass.MakeLong(0x15678, 0x1234));
            Assert.Equal<IntPtr>((IntPtr)0x12345678, subClass.MakeLParam(0x5678, 0x1234));
        }

        [Fact]
        public void ChangePropertyListFindsTheIndexByObjectName()
        {
            var list = new ChangePropertyList();
            list.Add(new PropertyValueList { objectName = "a" });
            list.Add(new PropertyValueList { objectName = "b" });
            // FindIndex returns the position of the entry whose objectName matches, or -1 if none
            // does.
            Assert.Equal(1, list.FindIndex("b"));
            Assert.Equal(-1, list.FindIndex("c"));
        }
    }
}
