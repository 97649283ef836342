/*
 * Checks the skin helpers of SkinCommand by their results: the outline paths traced from bitmaps
 * against a key colour, the string round trips for colours, fonts and other values, and the
 * shading, disabled and logo bitmaps it draws. Paths are checked by turning them into a Region and
 * sampling it pixel by pixel. Drawn bitmaps are checked by reading chosen pixels, with a tolerance
 * where a gradient is blended.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;

namespace ControlLibrary.Tests
{
    public class SkinCommandTests
    {
        /// <summary>
        /// Magenta by its ARGB value; every bitmap from Keyed starts in this colour, so only its
        /// inked pixels differ from the key.
        /// </summary>
        static readonly Color Key = Color.FromArgb(255, 0, 255);

        static Bitmap Keyed(int width, int height, params Point[] inked)
        {
            var bitmap = Helpers.Solid(Key, width, height);
            foreach (var p in inked) bitmap.SetPixel(p.X, p.Y, Color.Black);
            return bitmap;
        }

        /// <summary>
        /// Renders a path as text: '#' where the Region contains that pixel and '.' where not, with
        /// rows joined by '|'. For example, a 6 by 3 bitmap inked at (1,0) and (3,0) yields
        /// '.###..' for row 0, because the key pixel at x 2 lies between them.
        /// </summary>
        static string Rows(GraphicsPath path, int width, int height)
        {
            var region = new Region(path);
            var rows = new string[height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    rows[y] += region.IsVisible(x, y) ? "#" : ".";
            return string.Join("|", rows);
        }

        [Fact]
        public void PathOfABitmapRunsFromTheFirstToTheLastPixelOfEachRowUnlikeTheKey()
        {
            // the top-left pixel is the key; the key pixel between two inked ones is inside
            var bitmap = Keyed(6, 3, new Point(1, 0), new Point(3, 0), new Point(5, 2));
            Assert.Equal(".###..|......|.....#", Rows(SkinCommand.CalculateControlGraphicsPath(bitmap), 6, 3));
        }

        [Fact]
        public void PathByAGivenColourLeavesThatColourOut()
        {
            var bitmap = Keyed(4, 4, new Point(1, 1), new Point(2, 1), new Point(1, 2), new Point(2, 2));
            // The bounds are (1,1,2,2) because only the 2 by 2 black square differs from the key.
            Assert.Equal(new RectangleF(1, 1, 2, 2), SkinCommand.CalculateControlGraphicsPath(bitmap, Key).GetBounds());
            // a named colour keys the same pixels as its ARGB value
            Assert.Equal(new RectangleF(1, 1, 2, 2), SkinCommand.CalculateControlGraphicsPath(bitmap, Color.Magenta).GetBounds());
        }

        [Fact]
        public void PathWithPaddingTracesOnlyTheBandsAndFillsBetween()
        {
            var bitmap = Keyed(4, 8, new Point(1, 1), new Point(2, 7));
            // With bands of 2, rows 0–1 and 6–7 are traced pixel by pixel, while rows 2 to 5,
            // which hold no ink, are filled across the full width.
            Assert.Equal("....|.#..|####|####|####|####|....|..#.", Rows(SkinCommand.CalculateControlGraphicsPath(bitmap, 2), 4, 8));
            // a bitmap no higher than both bands is traced row by row
            Assert.Equal("....|.#..|....|....|....|....|....|..#.", Rows(SkinCommand.CalculateControlGraphicsPath(bitmap, 4), 4, 8));
        }

        [Fact]
        public void ValuesConvertToStringsAndBack()
        {
            var color = Color.FromArgb(1, 2, 3);
            Assert.Equal(color.ToArgb(), SkinCommand.ConvertStringToColor(SkinCommand.ConvertColorToString(color)).ToArgb());
            Assert.Equal("Red", SkinCommand.ConvertColorToString(Color.Red));
            var font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
            Assert.Equal(font, SkinCommand.ConvertStringToFont(SkinCommand.ConvertFontToString(font)));
            var size = new Size(3, 4);
            Assert.Equal(size, SkinCommand.ConvertStringToObject(typeof(Size), SkinCommand.ConvertObjectToString(size)));
            // An unparseable string or a null type gives null rather than an exception.
            Assert.Null(SkinCommand.ConvertStringToObject(typeof(int), "abc"));
            Assert.Null(SkinCommand.ConvertStringToObject(null, "1"));
        }

        [Fact]
        public void ButtonShadingBitmapsHaveBorderAndGradientByType()
        {
            Color startColor = Color.FromArgb(153, 234, 247), endColor = Color.FromArgb(229, 249, 252);
            using (var down = SkinCommand.GetButtonShadingBitmap("TitleButtonMouseDown", new Size(20, 40)))
            using (var on = SkinCommand.GetButtonShadingBitmap("TitleButtonMouseOn", new Size(20, 40)))
            {
                foreach (var bitmap in new[] { down, on })
                {
                    // Both states share a border pixel at (0,0) and a white pixel at (1,1); only
                    // the direction of the gradient differs.
                    Assert.Equal(Color.FromArgb(8, 173, 228), bitmap.GetPixel(0, 0));
                    Assert.Equal(Color.FromArgb(255, 255, 255), bitmap.GetPixel(1, 1));
                }
                AssertNear(startColor, down.GetPixel(10, 2));
                AssertNear(endColor, down.GetPixel(10, 37));
                AssertNear(endColor, on.GetPixel(10, 2));
                AssertNear(startColor, on.GetPixel(10, 37));
            }
            using (var tab = SkinCommand.GetButtonShadingBitmap("TabControlUnSelected01", new Size(20, 40)))
                AssertNear(Color.FromArgb(238, 243, 249), tab.GetPixel(0, 0));
            // An unknown type name still gives a bitmap of the requested size, transparent at its
            // centre.
            using (var other = SkinCommand.GetButtonShadingBitmap("Other", new Size(5, 6)))
            {
                Assert.Equal(new Size(5, 6), other.Size);
                Assert.Equal(0, other.GetPixel(2, 2).A);
            }
        }

        /// <summary>
        /// Allows a summed R, G and B difference of 12, so blended gradient pixels need not match
        /// the end colours exactly.
        /// </summary>
        static void AssertNear(Color expected, Color actual)
        {
            Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) <= 12, $"{expected} != {actual}");
        }

        [Fact]
        public void DisabledImageIsAGreyCopy()
        {
            var bitmap = Keyed(3, 3);
            using (var disabled = SkinCommand.GetDisabledImage(bitmap))
            {
                Assert.Equal(bitmap.Size, disabled.Size);
                var c = disabled.GetPixel(1, 1);
                // Keyed with no points is all magenta, so an equal R, G and B at the centre shows
                // the colour was turned grey.
                Assert.True(c.R == c.G && c.G == c.B, c.ToString());
            }
        }

        [Fact]
        public void HummerLogoIsTheEmbeddedIcon()
        {
            using (var logo = SkinCommand.GetHummerLogo())
                Assert.Equal(new Size(16, 16), logo.Size);
        }
    }
}
