/*
 * Checks how UILabel spaces its lines by drawing it black on white and comparing the lowest inked
 * row across texts and LineHeight values. It also checks that drawing finishes on a very narrow
 * label and that LineHeight keeps to its range.
 */
using System.Drawing;
using System.Threading;
using Xunit;

namespace ControlLibrary.Tests
{
    public class UILabelTests
    {
        /// <summary>
        /// Scans upward from the bottom row for the first pixel darker than brightness 0.5; returns
        /// -1 if nothing dark was drawn.
        /// </summary>
        static int LowestInkedRow(string text, float lineHeight, int width = 100)
        {
            var label = new UILabel { ForeColor = Color.Black, BackColor = Color.White, Text = text, LineHeight = lineHeight, Width = width, Height = 200 };
            using (Helpers.Show(label))
            using (var bitmap = Helpers.Draw(label))
            {
                for (int y = bitmap.Height - 1; y >= 0; y--)
                    for (int x = 0; x < bitmap.Width; x++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) return y;
                return -1;
            }
        }

        [Fact]
        public void LinesAreDrawnLineHeightApart()
        {
            int ten = LowestInkedRow("a\r\nb", 10), twenty = LowestInkedRow("a\r\nb", 20);
            // Two lines differ by one break, so going from LineHeight 10 to 20 moves the last line
            // down by exactly 10.
            Assert.Equal(10, twenty - ten);
            // a text wider than the control wraps, and every wrapped line moves LineHeight lower too
            int oneLine = LowestInkedRow("aaaa", 10, 200);
            int wrapped = LowestInkedRow("aaaa aaaa aaaa aaaa", 10, 60), wrapped20 = LowestInkedRow("aaaa aaaa aaaa aaaa", 20, 60);
            Assert.True(wrapped > oneLine + 10);
            Assert.True(wrapped20 - wrapped >= 10 && (wrapped20 - wrapped) % 10 == 0);
        }

        [Fact]
        public void ALabelNarrowerThanOneCharacterStillFinishesDrawing()
        {
            var label = new UILabel { Text = "aa", LineHeight = 10, Width = 2, Height = 100 };
            // The drawing runs on a background thread, so a drawing loop that never ends fails the
            // 5-second Join instead of blocking the run.
            var drawing = new Thread(() => label.DrawToBitmap(new Bitmap(2, 100), new Rectangle(0, 0, 2, 100))) { IsBackground = true };
            drawing.Start();
            Assert.True(drawing.Join(5000));
        }

        [Fact]
        public void EveryBlankLineTakesALineHeightPlusLineHeight()
        {
            int one = LowestInkedRow("a\r\n\r\nb", 10), two = LowestInkedRow("a\r\n\r\n\r\nb", 10), three = LowestInkedRow("a\r\n\r\n\r\n\r\nb", 10);
            int none = LowestInkedRow("a\r\nb", 10);
            // Each extra blank line adds the same step, which is larger than one LineHeight of 10.
            Assert.True(one - none > 10);
            Assert.Equal(one - none, two - one);
            Assert.Equal(one - none, three - two);
        }

        [Fact]
        public void LineHeightKeepsToItsRangeAndTurnsAutoSizeOff()
        {
            var label = new UILabel();
            Assert.True(label.AutoSize);
            label.LineHeight = 99;
            Assert.Equal(99, label.LineHeight);
            Assert.False(label.AutoSize);
            label.LineHeight = 100;
            // Both 100 and -1 fall outside the kept range and reset LineHeight to 0.
            Assert.Equal(0, label.LineHeight);
            label.LineHeight = -1;
            Assert.Equal(0, label.LineHeight);
        }
    }
}
