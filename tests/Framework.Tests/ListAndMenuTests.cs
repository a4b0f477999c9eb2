/*
 * Covers the framework Label, TransparentLabel, ContextMenuStrip, TrackBar and ListBoxEx. Label
 * tests check icon and text positions by pixel and the ImageCount bookkeeping. The menu test shows
 * a strip on a form, checks a pixel beside a separator on screen, and clicks an item through its
 * mouse handlers. TrackBar tests drag the thumb, send arrow keys through a subclass that reaches
 * the protected ProcessCmdKey, and check tick painting. The ListBoxEx test checks that its items
 * are TransparentLabel controls on the parent form, stacked and indexed correctly after each
 * insert and removal.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Framework.UIComponent;
using Xunit;
using ContextMenuStrip = Framework.UIComponent.ContextMenuStrip;
using Label = Framework.UIComponent.Label;
using TrackBar = Framework.UIComponent.TrackBar;

namespace Framework.Tests
{
    public class ListAndMenuTests
    {
        [Fact]
        public void LabelDrawsItsIconsBeforeTheTextAndSizesToThem()
        {
            // Three icons (red, lime and blue) on a white 200 x 24 label with Level0 alignment, so
            // blank columns and icons can be found by colour.
            Label label = new Label("Label", Ui.Solid(16, 16, Color.Red), Ui.Solid(16, 16, Color.Lime), Ui.Solid(16, 16, Color.Blue))
            {
                Size = new Size(200, 24), BackColor = Color.White, ForeColor = Color.Black, TextAlignmentLevel = Label.AlignmentLevel.Level0,
            };
            // Three icons and a one-letter text. This label is used below for the AutoSize check.
            Label sized = new Label("x", Ui.Solid(16, 16, Color.Red), Ui.Solid(16, 16, Color.Red), Ui.Solid(16, 16, Color.Red)) { Top = 40 };
            // A single icon with the text aligned top-right.
            Label right = new Label("ab", Ui.Solid(16, 16, Color.Red)) { Size = new Size(200, 24), Top = 80, BackColor = Color.White, ForeColor = Color.Black, TextAlign = ContentAlignment.TopRight };
            using (Ui.Show(label, sized, right))
            {
                using (Bitmap shown = Ui.Paint(label))
                {
                    // The icons at x 3, 22 and 41, centred from y 4; the text from x 63 (3 * (16 +
                    // 3) + 6) on.
                    Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(3 + 8, 19).ToArgb());
                    // Row 19 checked just above is the red icon's last row (4 + 16 - 1). Row 8
                    // lies inside the lime and blue icons, and each x is an icon's centre column.
                    Assert.Equal(Color.Lime.ToArgb(), shown.GetPixel(22 + 8, 8).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(41 + 8, 8).ToArgb());
                    // A column is blank when all 24 of its pixels are white. Columns 57 to 62 have
                    // to be blank, and at least one of columns 63 to 102 has to hold text.
                    Func<int, bool> blank = x => Enumerable.Range(0, 24).All(y => shown.GetPixel(x, y).ToArgb() == Color.White.ToArgb());
                    Assert.True(Enumerable.Range(57, 6).All(blank));
                    Assert.False(Enumerable.Range(63, 40).All(blank));
                }

                // A Sizable AutoSize label keeps room for its icons and its whole text.
                sized.AutoSize = true;
                sized.Sizable = true;
                sized.Text = "Sized to fit its text";
                Ui.Pump();
                using (Graphics g = sized.CreateGraphics())
                {
                    // The width is checked against the GDI+ MeasureString width plus 63 px of icon
                    // room, with 2 px of slack. For example, a 120.5 px text allows 183.5 to
                    // 185.5.
                    float text = g.MeasureString(sized.Text, sized.Font).Width;
                    Assert.InRange(sized.Width, 63 + text, 63 + text + 2);
                }

                // Right-aligned text ends at the label's right edge.
                using (Bitmap shown = Ui.Paint(right))
                {
                    // At least one column from 170 to 199 has a pixel with red below 128, so the
                    // dark text reaches into the last 30 px.
                    Assert.Contains(Enumerable.Range(170, 30), x => Enumerable.Range(0, 24).Any(y => shown.GetPixel(x, y).R < 128));
                }
            }

            Label plain = new Label("Plain");
            // Setting ThirdImage to null on a label made without images leaves the count at 0.
            plain.ThirdImage = null;
            Assert.Equal(0, plain.ImageCount);
            // An image left out or replaced keeps the slots of the others.
            Label two = new Label("Two", Ui.Solid(16, 16, Color.Red), Ui.Solid(16, 16, Color.Lime), null);
            Assert.Equal(2, two.ImageCount);
            two.Image = Ui.Solid(16, 16, Color.Blue);
            // Replacing the first image through Image leaves the same two filled slots, so the
            // count stays at 2.
            Assert.Equal(2, two.ImageCount);
        }

        [Fact]
        public void TransparentLabelDrawsItsIconsAndItsHoverColour()
        {
            TransparentLabel label = new TransparentLabel("Transparent", Ui.Solid(16, 16, Color.Red), Ui.Solid(16, 16, Color.Lime)) { Size = new Size(200, 24) };
            // The expected hover colour depends on the skin: one value for Consumer, another for
            // every other skin.
            Color hover = Common.SkinStyle == Common.SkinEnum.Consumer ? Color.FromArgb(53, 83, 0) : Color.FromArgb(0, 75, 99);
            using (Form form = Ui.Show(label))
            {
                using (Bitmap shown = Ui.Paint(label))
                {
                    // Before hover, the top-right pixel (198, 2), clear of the icons and text,
                    // shows the form's BackColor.
                    Assert.Equal(form.BackColor.ToArgb(), shown.GetPixel(198, 2).ToArgb());
                }
                Ui.Call(label, "OnMouseEnter", EventArgs.Empty);
                using (Bitmap shown = Ui.Paint(label))
                {
                    // Centred: the icons from y 4 + 2.
                    Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(3 + 8, 21).ToArgb());
                    // Row 21 checked just above is the red icon's last row (4 + 2 + 16 - 1). Row
                    // 10 lies inside the lime icon.
                    Assert.Equal(Color.Lime.ToArgb(), shown.GetPixel(22 + 8, 10).ToArgb());
                    // After OnMouseEnter, the same corner pixel has to show the skin's hover
                    // colour instead.
                    Assert.Equal(hover.ToArgb(), shown.GetPixel(198, 2).ToArgb());
                }
            }
        }

        [Fact]
        public void ContextMenuItemsAreClickedAndSeparatorsPaintOnSubMenus()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripMenuItem open = new ToolStripMenuItem("Open");
            ToolStripMenuItem more = new ToolStripMenuItem("More");
            more.DropDownItems.Add("Inner");
            more.DropDownItems.Add(new ToolStripSeparator());
            more.DropDownItems.Add("Last");
            ToolStripSeparator separator = new ToolStripSeparator();
            // The top level holds Open, a separator, then More. More carries its own separator in
            // its sub-menu.
            menu.Items.AddRange(new ToolStripItem[] { open, separator, more });
            ToolStripItem clicked = null;
            menu.ItemClicked += (s, e) => clicked = e.ClickedItem;
            using (Form form = Ui.Show())
            {
                menu.Show(form, new Point(10, 10));
                Ui.Pump();
                menu.Refresh();
                Ui.Pump();
                // Beside the separator only the strip's own background paints.
                Assert.Equal(Color.FromArgb(234, 234, 234).ToArgb(), Ui.ScreenPixel(menu, menu.Width - 4, separator.Bounds.Top + 3).ToArgb());
                // The sub-menu is opened, refreshed so that its separator paints, and then hidden.
                // Nothing in it is asserted, so this part only has to paint without throwing.
                more.ShowDropDown();
                Ui.Pump();
                more.DropDown.Refresh();
                Ui.Pump();
                more.HideDropDown();

                // A point 20 px into the Open item, halfway down, in the strip's client
                // coordinates.
                Point inside = new Point(open.Bounds.X + 20, open.Bounds.Y + open.Bounds.Height / 2);
                // A move, then a press and a release at that point, in the order a real click
                // follows, so the item is highlighted before it is clicked.
                Ui.Call(menu, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, inside.X, inside.Y, 0));
                Ui.Call(menu, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, inside.X, inside.Y, 0));
                Ui.Call(menu, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, inside.X, inside.Y, 0));
                Ui.Pump();
                Assert.Same(open, clicked);
                // The strip was never added to the form, so it is disposed here by hand.
                menu.Dispose();
            }
        }

        /// <summary>
        /// A subclass that reaches the protected ProcessCmdKey, so arrow keys can be sent with an
        /// empty Message.
        /// </summary>
        private class TestTrackBar : TrackBar
        {
            public void Key(Keys key)
            {
                Message m = new Message();
                ProcessCmdKey(ref m, key);
            }
        }

        [Fact]
        public void TrackBarFollowsADragAndTheArrowKeys()
        {
            // A 200 px bar with a range of 0 to 10. The drag below ends at x 101, about halfway
            // along, and has to land on 5.
            TestTrackBar bar = new TestTrackBar { Width = 200 };
            bar.SetRange(0, 10);
            int changes = 0;
            bar.ValueChanged += (s, e) => changes++;
            using (Ui.Show(bar))
            {
                // Painted once before the drag. The bitmap is discarded without being inspected.
                Ui.Paint(bar).Dispose();
                // Move, press at x 5, move with the left button held to x 101, then release there.
                // This has to give 5 and exactly one ValueChanged.
                Ui.Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 5, 15, 0));
                Ui.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 15, 0));
                Ui.Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 101, 15, 0));
                Ui.Call(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 101, 15, 0));
                Assert.Equal(5, bar.Value);
                Assert.Equal(1, changes);

                // Right adds one and each Down takes one away: 5, 6, 5, 4. Each step raises
                // ValueChanged, for four in total.
                bar.Key(Keys.Right);
                Assert.Equal(6, bar.Value);
                bar.Key(Keys.Down);
                bar.Key(Keys.Down);
                Assert.Equal(4, bar.Value);
                Assert.Equal(4, changes);

                // A maximum below Value brings Value down to it.
                bar.Maximum = 3;
                Assert.Equal(3, bar.Value);
            }
        }

        [Fact]
        public void TrackBarTicksSpanANegativeRange()
        {
            TrackBar bar = new TrackBar { Width = 210 };
            bar.SetRange(-10, 10);
            bar.Minimum = -10;
            using (Ui.Show(bar))
            using (Bitmap face = Ui.Paint(bar))
            {
                // Twenty steps of 10 px from x 5: the last tick stands at x 205, below the track.
                Assert.Equal(Color.FromArgb(70, 70, 70).ToArgb(), face.GetPixel(205, 24).ToArgb());
            }
        }

        [Fact]
        public void ListBoxExItemsAreLabelsOnTheParent()
        {
            // The list has no parent yet, so its labels can only reach the form once Parent is set
            // below.
            ListBoxEx list = new ListBoxEx();
            using (Form form = Ui.Show())
            {
                list.Parent = form;
                list.Items.Add("First");
                list.Items.Add("Second");
                // Keeps the last IndexChangedEventArgs, so the index reported by each click can be
                // checked.
                IndexChangedEventArgs picked = null;
                list.SelectedIndexChanged += (s, e) => picked = e;

                // Item 1 is selected in code first. The click on item 0 then has to report index 0
                // and make that label the selected item.
                list.SelectedIndex = 1;
                Assert.Equal("Second", list.SelectedItem.Text);
                TransparentLabel first = (TransparentLabel)list.Items[0];
                Ui.Call(first, "OnClick", EventArgs.Empty);
                Assert.Equal(0, picked.SelectedIndex);
                Assert.Same(first, list.SelectedItem);

                // Every change leaves label i at y 60 + 22 * i, reporting i when clicked.
                Action<string[]> stacked = texts =>
                {
                    // The texts have to match in order. Then each label's position is checked and
                    // the label is clicked; for example, index 2 sits at (8, 104).
                    Assert.Equal(texts, list.Items.Cast<TransparentLabel>().Select(l => l.Text));
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        TransparentLabel label = (TransparentLabel)list.Items[i];
                        Assert.Equal(new Point(8, 60 + 22 * i), label.Location);
                        Ui.Call(label, "OnClick", EventArgs.Empty);
                        Assert.Equal(i, picked.SelectedIndex);
                    }
                };
                // Inserting "Third" at index 1 pushes "Second" to index 2.
                list.Items.Insert(1, "Third");
                stacked(new[] { "First", "Third", "Second" });
                list.SelectedIndex = 0;
                // Removing the selected label takes it off the form and clears the selection to
                // -1.
                list.Items.Remove(first);
                Assert.DoesNotContain(first, form.Controls.Cast<Control>());
                Assert.Equal(-1, list.SelectedIndex);
                stacked(new[] { "Third", "Second" });
                TransparentLabel third = (TransparentLabel)list.Items[0];
                // The last click inside stacked selected "Second". Removing "Third" ahead of it
                // keeps that selection.
                list.Items.RemoveAt(0);
                Assert.Equal("Second", list.SelectedItem.Text);
                stacked(new[] { "Second" });
                // Only one TransparentLabel remains on the form, so the removed labels were taken
                // off it.
                Assert.Equal(new[] { "Second" }, form.Controls.OfType<TransparentLabel>().Select(l => l.Text));
                // The selection moves with its item.
                list.Items.Insert(0, "Fourth");
                Assert.Equal("Second", list.SelectedItem.Text);
                // Clear takes the list's labels off the parent and leaves the form's own.
                TransparentLabel own = new TransparentLabel("Own");
                form.Controls.Add(own);
                list.Items.Clear();
                Assert.Equal(new[] { own }, form.Controls.OfType<TransparentLabel>());
                // first and third were already removed from the list, so they are disposed here by
                // hand.
                first.Dispose();
                third.Dispose();
            }

            // Items given before the parent are kept.
            ListBoxEx loose = new ListBoxEx();
            loose.Items.Add("Loose");
            loose.Items.RemoveAt(0);
            loose.Items.Add("Loose");
            Assert.Equal(1, loose.Items.Count);
            loose.Items.Clear();
        }
    }
}
