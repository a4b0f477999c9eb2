/*
 * Exercises the framework's Button and ImageButton on a shown form: clicks, widening for long
 * text, icons and images that change with state, repainting after a resize, and where the caption
 * lands with and without an icon. Each test builds a control and passes it to Ui.Show inside a
 * using block, so the returned object is disposed at the end. The tests then assert on pixels of
 * the bitmaps that Ui.Paint returns. Hover and press are reached by passing the protected handler
 * names OnMouseEnter and OnMouseDown to Ui.Call. Colours are compared by ToArgb because Color
 * equality also compares how a colour was named.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Framework.UIComponent;
using Xunit;
using Button = Framework.UIComponent.Button;

namespace Framework.Tests
{
    public class ButtonTests
    {
        /// <summary>
        /// A shared left-button press of one click at (5, 5), inside every button these tests
        /// build. The last argument, the wheel delta, is 0.
        /// </summary>
        private static readonly MouseEventArgs LeftDown = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

        [Fact]
        public void ClickAndAutoWidthForALongText()
        {
            Button button = new Button { Text = "OK" };
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            using (Ui.Show(button))
            {
                // The width before any change is the baseline that the widened button has to beat.
                int standard = button.Width;
                // PerformClick raises Click, so the counter has to read exactly 1 and not more.
                button.PerformClick();
                Assert.Equal(1, clicks);

                // AutoResizeWithText is set both before and after the new text, so the assertions
                // hold whether the widening comes from the text change or from setting the flag.
                button.AutoResizeWithText = true;
                button.Text = "A much longer caption than the standard width holds";
                button.AutoResizeWithText = true;
                Assert.True(button.Width > standard);
                // The button has to be wider than the measured GDI width of the caption, not just
                // wider than before, so that the whole text fits.
                Assert.True(TextRenderer.MeasureText(button.Text, button.Font).Width < button.Width);
            }
        }

        [Fact]
        public void TheIconFollowsTheState()
        {
            // AutoResizeWithText is off and the size is fixed at 160 x 26, so only the icon set
            // and the state change in this test.
            Button button = new Button { AutoResizeWithText = false, Text = "Go", Size = new Size(160, 26) };
            // One colour per icon entry. The checks below find index 0 at rest, 1 on hover and 2
            // when pressed. Magenta at index 3 is never checked.
            Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Magenta };
            button.ButtonIcon = Array.ConvertAll(colors, c => Ui.Solid(16, 16, c));
            using (Ui.Show(button))
            {
                // At rest, the first entry (Red) has to show.
                using (Bitmap face = Ui.Paint(button)) Assert.True(Ui.Has(face, Color.Red));
                Ui.Call(button, "OnMouseEnter", EventArgs.Empty);
                // After OnMouseEnter, Lime has to show and Red has to be gone completely.
                using (Bitmap face = Ui.Paint(button)) Assert.True(Ui.Has(face, Color.Lime) && !Ui.Has(face, Color.Red));
                Ui.Call(button, "OnMouseDown", LeftDown);
                // After OnMouseDown, the Blue entry shows.
                using (Bitmap face = Ui.Paint(button)) Assert.True(Ui.Has(face, Color.Blue));

                // A null entry draws no icon.
                button.ButtonIcon = new Bitmap[] { null, Ui.Solid(16, 16, Color.Lime) };
                // No mouse-up or leave has happened since OnMouseDown, so the state is unchanged.
                // Lime at index 1 must not show either, which means the second entry is not used
                // in that state.
                using (Bitmap face = Ui.Paint(button)) Assert.False(Ui.Has(face, Color.Red) || Ui.Has(face, Color.Lime));
            }
        }

        [Fact]
        public void AResizedButtonRaisesSizeChangedAndItsFaceFollows()
        {
            // The size is fixed at 100 x 26, so the only size change is the width set below.
            Button button = new Button { AutoResizeWithText = false, Size = new Size(100, 26) };
            int sizeChanged = 0;
            button.SizeChanged += (s, e) => sizeChanged++;
            using (Ui.Show(button))
            {
                Color background;
                // Corner pixel (0, 0) of the 100 px face is the background colour to compare
                // against.
                using (Bitmap face = Ui.Paint(button)) background = face.GetPixel(0, 0);
                button.Width = 200;
                // Setting Width has to raise SizeChanged at least once; more than one raise is
                // also accepted.
                Assert.True(sizeChanged > 0);
                using (Bitmap face = Ui.Paint(button))
                {
                    // Pixel (195, 12) lies past the old 100 px width. It differs from the
                    // background only if the face was drawn across the new 200 px.
                    Assert.NotEqual(background.ToArgb(), face.GetPixel(195, 12).ToArgb());
                }
            }
        }

        /// <summary>
        /// The bounds of the white text on the face, inside its end pieces.
        /// </summary>
        private static Rectangle TextBounds(Bitmap face)
        {
            // The box starts inverted, with left and top at the far edge and right and bottom at
            // -1, so the first bright pixel sets all four sides. If nothing is found, the result
            // has a negative width.
            int left = face.Width, top = face.Height, right = -1, bottom = -1;
            // A 10 px margin at each side and 3 px at the top and bottom are left out of the scan.
            for (int x = 10; x < face.Width - 10; x++)
                for (int y = 3; y < face.Height - 3; y++)
                {
                    Color c = face.GetPixel(x, y);
                    // A pixel counts when all three channels are above 200, so near-white pixels
                    // count as well as pure white.
                    if (c.R > 200 && c.G > 200 && c.B > 200)
                    {
                        left = Math.Min(left, x); right = Math.Max(right, x);
                        top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                    }
                }
            // Right and bottom hold inclusive pixel indices, and FromLTRB treats them as
            // exclusive, so 1 is added. For example, text from x 70 to 89 gives Left 70 and Width
            // 20.
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheTextIsCentredInItsAreaAndFollowsAPress(bool compatible)
        {
            // Text given before the size: the text area follows the later resize.
            Button button = new Button { AutoResizeWithText = false, Text = "Go", ForeColor = Color.White, UseCompatibleTextRendering = compatible };
            button.Size = new Size(160, 40);
            using (Ui.Show(button))
            {
                Rectangle text;
                // TextBounds looks for near-white pixels, which is why ForeColor is set to White.
                using (Bitmap face = Ui.Paint(button)) text = TextBounds(face);
                // The text area is (2, 2, 156, 34): its centre is (80, 19).
                Assert.InRange(text.Left + text.Width / 2, 77, 83);
                // Each axis allows 3 px either side of the centre, so small differences in glyph
                // placement between GDI and GDI+ still pass. For example, text at x 70 to 89 has a
                // centre of 70 + 20 / 2 = 80.
                Assert.InRange(text.Top + text.Height / 2, 16, 22);

                Ui.Call(button, "OnMouseDown", LeftDown);
                // After OnMouseDown the text has to move exactly one pixel to the right. Only the
                // left edge is compared.
                using (Bitmap face = Ui.Paint(button)) Assert.Equal(text.Left + 1, TextBounds(face).Left);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheTextStaysLeftOfTheIcon(bool compatible)
        {
            // A see-through icon with a red right edge, so text drawn under it stays visible.
            Bitmap icon = new Bitmap(16, 16);
            // Only column 15, the icon's last column, is red, so the red column found on the face
            // marks the icon's right edge.
            for (int y = 0; y < 16; y++) icon.SetPixel(15, y, Color.Red);
            Button button = new Button { AutoResizeWithText = false, Text = "Go", Size = new Size(160, 26) };
            button.ButtonIcon = new[] { icon };
            button.ForeColor = Color.White;
            // GDI text, as a program that calls SetCompatibleTextRenderingDefault(false) draws it,
            // or GDI+ text.
            button.UseCompatibleTextRendering = compatible;
            using (Ui.Show(button))
            using (Bitmap face = Ui.Paint(button))
            {
                // Both values start at -1, so the assertion below can tell when either was not
                // found.
                int iconRight = -1, textRight = -1;
                // The scan covers x 10 to 149 and y 4 to 19. Because x rises in the outer loop,
                // iconRight ends as the largest red x.
                for (int x = 10; x < 150; x++)
                    for (int y = 4; y < 20; y++)
                    {
                        Color c = face.GetPixel(x, y);
                        if (c.ToArgb() == Color.Red.ToArgb()) iconRight = x;
                        else if (c.R > 200 && c.G > 200 && c.B > 200) textRight = Math.Max(textRight, x);
                    }
                Assert.True(textRight >= 0 && iconRight >= 0);
                // The text sits in its own room just left of the icon, not centred over the face.
                int gap = iconRight - 15 - textRight;
                Assert.True(gap > 0 && gap <= 10, "text ends at " + textRight + ", icon starts at " + (iconRight - 15));
            }
        }

        [Fact]
        public void ImageButtonTakesItsStateImagesAndSize()
        {
            ImageButton button = new ImageButton
            {
                NormalImage = Ui.Solid(40, 30, Color.Red),
                HoverImage = Ui.Solid(40, 30, Color.Lime),
                PressedImage = Ui.Solid(40, 30, Color.Blue),
            };
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            using (Ui.Show(button))
            {
                // The button takes the 40 x 30 size of its images even though no size was set.
                Assert.Equal(new Size(40, 30), button.Size);
                // (20, 15) is the centre of the 40 x 30 face and is checked for each state's image
                // in turn.
                using (Bitmap face = Ui.Paint(button)) Assert.Equal(Color.Red.ToArgb(), face.GetPixel(20, 15).ToArgb());
                Ui.Call(button, "OnMouseEnter", EventArgs.Empty);
                using (Bitmap face = Ui.Paint(button)) Assert.Equal(Color.Lime.ToArgb(), face.GetPixel(20, 15).ToArgb());
                Ui.Call(button, "OnMouseDown", LeftDown);
                using (Bitmap face = Ui.Paint(button)) Assert.Equal(Color.Blue.ToArgb(), face.GetPixel(20, 15).ToArgb());

                // A caption alone leaves the width at 40 while TextVisible is off. Turning it on
                // widens the button, and turning it off returns it to exactly 40.
                button.Text = "Caption";
                Assert.Equal(40, button.Width);
                button.TextVisible = true;
                Assert.True(button.Width > 40);
                button.TextVisible = false;
                Assert.Equal(40, button.Width);

                // ImageButton still raises Click once for PerformClick.
                button.PerformClick();
                Assert.Equal(1, clicks);
            }
        }
    }
}
