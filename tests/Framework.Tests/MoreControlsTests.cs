/*
 * Drives the framework's controls, dialogs, drawing helpers and brush pool, and checks them by
 * events, properties and painted pixels. The control tests put the control on a form with Ui.Show
 * inside a using block, so the form is disposed afterwards. They feed it key and mouse handlers
 * through Ui.Call, or window messages through a WndProc subclass, and read state back or a bitmap
 * from Ui.Paint. Pixel checks compare ToArgb values, so alpha must match as well as colour. The
 * last test relies on AllocatorSingleton keeping its pool between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Framework.Library;
using Framework.UIComponent;
using Framework.UIComponent.Utility;
using Xunit;
using Button = Framework.UIComponent.Button;
using Drawing = Framework.UIComponent.Utility.Drawing;
using PictureBox = Framework.UIComponent.PictureBox;

namespace Framework.Tests
{
    public class MoreControlsTests
    {
        [Fact]
        public void IPAddressFieldsTakeDigitsAndAdvance()
        {
            IPAddress ip = new IPAddress();
            List<string> changed = new List<string>();
            // Each report is logged as "index:text"; for example, field 0 holding 192 becomes
            // "0:192".
            ip.FieldChangedEvent += (s, index, text) => changed.Add(index + ":" + text);
            using (Ui.Show(ip))
            {
                ip.IPString = "10.20.30.40";
                Assert.Equal("10.20.30.40", ip.GetIPString());
                Assert.Equal("20", ip.GetFieldText(1));
                ip.SetIPString("1.2");
                Assert.Equal("1.2.0.0", ip.IPString);

                // The fields are child controls, and ordering by Left picks the leftmost one,
                // field 0, whatever order they were added in.
                Control first = ip.Controls.Cast<Control>().OrderBy(c => c.Left).First();
                ip.SetFieldFocus(0);
                // Each key goes through OnKeyDown before OnKeyPress, as the window would deliver
                // it. A letter's KeyPress is expected back Handled, which suppresses it. A digit's
                // stays unhandled, so it reaches the field.
                Ui.Call(first, "OnKeyDown", new KeyEventArgs(Keys.A));
                KeyPressEventArgs letter = new KeyPressEventArgs('a');
                Ui.Call(first, "OnKeyPress", letter);
                Assert.True(letter.Handled);
                Ui.Call(first, "OnKeyDown", new KeyEventArgs(Keys.D5));
                KeyPressEventArgs digit = new KeyPressEventArgs('5');
                Ui.Call(first, "OnKeyPress", digit);
                Assert.False(digit.Handled);

                // A full field hands on to the next one and reports itself.
                ip.SetFieldText(0, "192");
                Assert.Contains("0:192", changed);
                // Ordering by Left again, ElementAt(1) is the second field from the left, which is
                // expected to own focus now.
                Assert.True(ip.Controls.Cast<Control>().OrderBy(c => c.Left).ElementAt(1).Focused);
                // This paint is checked only for not throwing, and the bitmap is disposed at once.
                Ui.Paint(ip).Dispose();
            }
        }

        [Fact]
        public void PictureBoxDrawsItsImageWithOrWithoutTransparency()
        {
            // StretchImage scales the 10x10 blue image over the whole control, so after growing to
            // 20x20 the pixel at (15,15) is still blue.
            PictureBox box = new PictureBox { Size = new Size(10, 10), Image = Ui.Solid(10, 10, Color.Blue), SizeMode = PictureBoxSizeMode.StretchImage, BackColor = Color.Yellow };
            int resized = 0;
            box.Resize += (s, e) => resized++;
            using (Ui.Show(box))
            {
                box.Size = new Size(20, 20);
                // One Size assignment is expected to raise exactly one Resize.
                Assert.Equal(1, resized);
                using (Bitmap shown = Ui.Paint(box)) Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(15, 15).ToArgb());
                // Transparent: the image at its own size, and no background of its own around it.
                box.SetTransparency = true;
                using (Bitmap shown = Ui.Paint(box))
                {
                    Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(5, 5).ToArgb());
                    // (15,15) lies outside the image at its own 10x10 size, and it must show
                    // neither the image nor the yellow BackColor.
                    Assert.NotEqual(Color.Blue.ToArgb(), shown.GetPixel(15, 15).ToArgb());
                    Assert.NotEqual(Color.Yellow.ToArgb(), shown.GetPixel(15, 15).ToArgb());
                }
            }
        }

        [Fact]
        public void ListBoxDrawsItemsWithTheirIcons()
        {
            Framework.UIComponent.ListBox.ListBox list = new Framework.UIComponent.ListBox.ListBox { Size = new Size(150, 100) };
            // The first item gets two 16x16 icons, red and lime; the second has none.
            list.Items.Add(new Framework.UIComponent.ListBox.ListBoxItem("one", Ui.Solid(16, 16, Color.Red), Ui.Solid(16, 16, Color.Lime)));
            list.Items.Add(new Framework.UIComponent.ListBox.ListBoxItem("two"));
            using (Ui.Show(list))
            using (Bitmap shown = Ui.Paint(list))
            {
                Assert.True(Ui.Has(shown, Color.Red));
                Assert.True(Ui.Has(shown, Color.Lime));
                // The icons at x 2 and 21, the text 5 pixels past them, from x 42.
                int textLeft = Enumerable.Range(37, 60).First(x => Enumerable.Range(0, list.ItemHeight).Any(y => shown.GetPixel(x, y).ToArgb() != shown.GetPixel(140, y).ToArgb()));
                Assert.InRange(textLeft, 42, 46);
            }
        }

        /// <summary>
        /// Exposes the protected WndProc so a test can hand a message straight to the dialog;
        /// reading Handle creates the window if needed.
        /// </summary>
        private class TestDialog : Dialog
        {
            public void Send(int msg, int wparam)
            {
                Message m = Message.Create(Handle, msg, new IntPtr(wparam), IntPtr.Zero);
                WndProc(ref m);
            }
        }

        [Fact]
        public void DialogClosesWhenTheSessionEnds()
        {
            TestDialog dialog = new TestDialog();
            // Show and Pump make the window exist before the message; the second Pump lets the
            // dialog finish closing before IsDisposed is read.
            dialog.Show();
            Ui.Pump();
            Assert.Equal(Common.commonBackColor, dialog.BackColor);
            // A wParam of 1 says the session really is ending; zero would say it goes on.
            dialog.Send(0x16 /* WM_ENDSESSION */, 1);
            Ui.Pump();
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void DialogTemplateButtonsRaiseTheirEvents()
        {
            List<string> raised = new List<string>();
            DialogTemplate dialog = new DialogTemplate
            {
                LeftButtonText = "Left",
                RightButtonText = "Right",
                ExtendedButtonText = "More",
                DefaultAcceptButton = DialogTemplate.AcceptButtonEnum.RightButton,
            };
            dialog.OnLeftButtonClick += (s, e) => raised.Add("left");
            dialog.OnRightButtonClick += (s, e) => raised.Add("right");
            dialog.OnExtendedButtonClick += (s, e) => raised.Add("extended");
            dialog.OnDialogClosed += (s, e) => raised.Add("closed");
            // Set before Show; the asserts below check that the shown buttons carry this state.
            dialog.ExtendedButtonVisible = false;
            dialog.LeftButtonEnable = false;
            dialog.Show();
            Ui.Pump();
            Button[] buttons = dialog.Controls.OfType<Button>().ToArray();
            // Buttons are found by Text, so these lookups rely on the three texts set above being
            // distinct.
            Button left = buttons.Single(b => b.Text == "Left"), right = buttons.Single(b => b.Text == "Right"), more = buttons.Single(b => b.Text == "More");
            Assert.False(more.Visible);
            Assert.False(left.Enabled);
            // DefaultAcceptButton set to RightButton is expected to make the right button the
            // form's AcceptButton.
            Assert.Same(right, dialog.AcceptButton);
            Assert.True(left.Right < right.Left);

            // Re-enabled so the left click is expected in the event list.
            dialog.LeftButtonEnable = true;
            left.PerformClick();
            right.PerformClick();
            dialog.Dispose();
            // Order matters: the two clicks as performed, then "closed" raised during Dispose. The
            // hidden extended button is never clicked, so it adds nothing.
            Assert.Equal(new[] { "left", "right", "closed" }, raised);
        }

        [Fact]
        public void SkinStyleFollowsAppearanceChange()
        {
            // With AppearanceChange "1" the skin is expected to be Consumer, and with the key
            // unset, Commercial. The model value is reset to None before each read, so SkinStyle
            // reflects the setting then in force.
            using (new FrameworkKey().Set("AppearanceChange", "1"))
            {
                FrameworkKey.Reset(typeof(Common), "model", Common.SkinEnum.None);
                Assert.Equal(Common.SkinEnum.Consumer, Common.SkinStyle);
            }
            using (new FrameworkKey())
            {
                FrameworkKey.Reset(typeof(Common), "model", Common.SkinEnum.None);
                Assert.Equal(Common.SkinEnum.Commercial, Common.SkinStyle);
            }
        }

        [Fact]
        public void DrawingHelpersPaintWhereAsked()
        {
            using (Bitmap canvas = new Bitmap(60, 40))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.Clear(Color.White);
                // preRender is checked to hand back a bitmap in premultiplied 32bpp ARGB format.
                Bitmap red = Drawing.preRender(Ui.Solid(4, 4, Color.Red));
                Assert.Equal(System.Drawing.Imaging.PixelFormat.Format32bppPArgb, red.PixelFormat);

                // A 4x4 texture drawn into a 10x10 rectangle must still reach its far corner
                // (9,9), so it is not drawn once at its own size.
                Drawing.DrawTexture(g, new Rectangle(0, 0, 10, 10), red);
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(9, 9).ToArgb());

                // Nine 2x2 slices, all blue except index 8, which is lime. The checks expect
                // slices 0 to 7 on the edges and corners, with (20,10) on the left edge and
                // (39,19) the bottom-right corner, and slice 8 in the middle, at (30,10).
                Bitmap[] nine = Enumerable.Range(0, 9).Select(i => Ui.Solid(2, 2, i == 8 ? Color.Lime : Color.Blue)).ToArray();
                Drawing.DrawBorder(g, new Rectangle(20, 0, 20, 20), nine);
                Assert.Equal(Color.Blue.ToArgb(), canvas.GetPixel(20, 10).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), canvas.GetPixel(39, 19).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), canvas.GetPixel(30, 10).ToArgb());
                // Fewer than nine slices are refused with ArgumentException.
                Assert.Throws<ArgumentException>(() => Drawing.DrawBorder(g, new Rectangle(0, 0, 5, 5), nine.Take(7).ToArray()));

                // An outline only: its right edge stands at x + width.
                Drawing.DrawRectangleWithFill(g, 45, 25, 10, 10, Color.Magenta);
                // The outline is at x + width = 45 + 10 = 55, while the centre (50,30) stays
                // white.
                Assert.Equal(Color.Magenta.ToArgb(), canvas.GetPixel(55, 30).ToArgb());
                Assert.Equal(Color.White.ToArgb(), canvas.GetPixel(50, 30).ToArgb());

                Drawing.DrawBorder(g, new Rectangle(5, 25, 10, 10), Color.Green);
                // The Color overload draws an outline; (5,30) lies on its left edge.
                Assert.Equal(Color.Green.ToArgb(), canvas.GetPixel(5, 30).ToArgb());
                Drawing.DrawTexturePart(g, new Rectangle(0, 36, 4, 4), red);
                // (2,38) is inside the 4x4 target placed at (0,36).
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(2, 38).ToArgb());
                Drawing.DrawTextBorder(g, new Rectangle(20, 22, 20, 10), nine[0], nine[1], nine[8]);
                // (30,22) is the middle of the top row of the box spanning x 20 to 39, and it is
                // lime, which places the third image, nine[8], on the top edge.
                Assert.Equal(Color.Lime.ToArgb(), canvas.GetPixel(30, 22).ToArgb());

                using (StringFormat format = Drawing.GetStringFormat(ContentAlignment.BottomRight))
                {
                    // For BottomRight, Alignment (horizontal) and LineAlignment (vertical) are
                    // both Far.
                    Assert.Equal(StringAlignment.Far, format.Alignment);
                    Assert.Equal(StringAlignment.Far, format.LineAlignment);
                }
            }
        }

        [Fact]
        public void TheAllocatorPoolsBrushesPensAndTextures()
        {
            SolidBrush brush = AllocatorSingleton.GetSolidBrush(Color.Red);
            // A returned brush is handed out again on the next request and recoloured to the
            // colour asked for.
            AllocatorSingleton.ReturnSolidBrush(brush);
            SolidBrush again = AllocatorSingleton.GetSolidBrush(Color.Blue);
            Assert.Same(brush, again);
            Assert.Equal(Color.Blue, again.Color);

            Pen pen = AllocatorSingleton.GetPen(Color.Red);
            // Pens are pooled the same way, whatever colour is asked for next.
            AllocatorSingleton.ReturnPen(pen);
            Assert.Same(pen, AllocatorSingleton.GetPen(Color.Green));

            Bitmap image = Ui.Solid(3, 3, Color.Red);
            TextureBrush texture = AllocatorSingleton.GetTextureBrush(image, WrapMode.Tile);
            AllocatorSingleton.ReturnTextureBrush(texture);
            // A pooled texture brush is reused only for an image matching the one it was made
            // from. A blue image gets a new brush, while a separate red 3x3 bitmap gets the pooled
            // brush back, even with another WrapMode.
            Assert.NotSame(texture, AllocatorSingleton.GetTextureBrush(Ui.Solid(3, 3, Color.Blue), WrapMode.Tile));
            Assert.Same(texture, AllocatorSingleton.GetTextureBrush(Ui.Solid(3, 3, Color.Red), WrapMode.Clamp));
        }
    }
}
