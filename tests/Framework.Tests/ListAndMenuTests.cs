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
        public void LabelImageCountFollowsTheIconsSetAndCleared()
        {
            Bitmap icon = Ui.Solid(16, 16, Color.Red);
            Label label = new Label("Label", icon, icon, icon);
            Assert.Equal(3, label.ImageCount);
            label.ThirdImage = null;
            Assert.Equal(2, label.ImageCount);
            label.SecondImage = null;
            label.Image = null;
            Assert.Equal(0, label.ImageCount);

            Label plain = new Label("Plain");
            plain.ThirdImage = null;
            Assert.Equal(0, plain.ImageCount);

            TransparentLabel transparent = new TransparentLabel("Transparent", icon, icon);
            Assert.Equal(2, transparent.ImageCount);
            transparent.SecondImage = null;
            Assert.Equal(1, transparent.ImageCount);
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
            menu.Items.AddRange(new ToolStripItem[] { open, new ToolStripSeparator(), more });
            ToolStripItem clicked = null;
            menu.ItemClicked += (s, e) => clicked = e.ClickedItem;
            using (Form form = Ui.Show())
            {
                menu.Show(form, new Point(10, 10));
                Ui.Pump();
                menu.Refresh();
                more.ShowDropDown();
                Ui.Pump();
                more.DropDown.Refresh();
                Ui.Pump();
                more.HideDropDown();

                Point inside = new Point(open.Bounds.X + 20, open.Bounds.Y + open.Bounds.Height / 2);
                Ui.Call(menu, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, inside.X, inside.Y, 0));
                Ui.Call(menu, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, inside.X, inside.Y, 0));
                Ui.Call(menu, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, inside.X, inside.Y, 0));
                Ui.Pump();
                Assert.Same(open, clicked);
                menu.Dispose();
            }
        }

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
            TestTrackBar bar = new TestTrackBar { Width = 200 };
            bar.SetRange(0, 10);
            int changes = 0;
            bar.ValueChanged += (s, e) => changes++;
            using (Ui.Show(bar))
            {
                Ui.Paint(bar).Dispose();
                Ui.Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 5, 15, 0));
                Ui.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 15, 0));
                Ui.Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 101, 15, 0));
                Ui.Call(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 101, 15, 0));
                Assert.Equal(5, bar.Value);
                Assert.Equal(1, changes);

                bar.Key(Keys.Right);
                Assert.Equal(6, bar.Value);
                bar.Key(Keys.Down);
                bar.Key(Keys.Down);
                Assert.Equal(4, bar.Value);
                Assert.Equal(4, changes);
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
            ListBoxEx list = new ListBoxEx();
            using (Form form = Ui.Show())
            {
                list.Parent = form;
                list.Items.Add("First");
                list.Items.Add("Second");
                IndexChangedEventArgs picked = null;
                list.SelectedIndexChanged += (s, e) => picked = e;

                list.SelectedIndex = 1;
                Assert.Equal("Second", list.SelectedItem.Text);
                TransparentLabel first = (TransparentLabel)list.Items[0];
                Ui.Call(first, "OnClick", EventArgs.Empty);
                Assert.Equal(0, picked.SelectedIndex);
                Assert.Same(first, list.SelectedItem);

                list.Items.Insert(2, "Third");
                Assert.Equal("Third", ((TransparentLabel)list.Items[2]).Text);
                list.Items.Remove(first);
                Assert.DoesNotContain(first, form.Controls.Cast<Control>());
                Assert.Equal(-1, list.SelectedIndex);
                TransparentLabel third = (TransparentLabel)list.Items[1];
                list.Items.RemoveAt(1);
                Assert.Equal(new[] { "Second" }, form.Controls.OfType<TransparentLabel>().Select(l => l.Text));
                first.Dispose();
                third.Dispose();
            }
        }
    }
}
