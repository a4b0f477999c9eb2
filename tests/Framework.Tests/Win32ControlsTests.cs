/*
 * Checks the custom TextBox, ListView, ListBox and menus whose look is drawn through native window
 * calls. Colours are read from the screen with Ui.ScreenPixel, whose coordinates start at the
 * window's top-left with its border included. Small subclasses expose the protected WndProc so a
 * test can send WM_CHAR or OCM_NOTIFY straight to a control. For the ListView, the notification's
 * memory is laid out by hand.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Framework.UIComponent;
using Xunit;
using ListView = Framework.UIComponent.ListView;
using TextBox = Framework.UIComponent.TextBox;

namespace Framework.Tests
{
    /// <summary>
    /// Controls whose drawing or showing goes through WIN32, served here by the Win32 stand-in.
    /// </summary>
    public class Win32ControlsTests
    {
        private class TestTextBox : TextBox
        {
            /// <summary>
            /// Sends each character as its own WM_CHAR, with the code in wParam and lParam zero.
            /// </summary>
            public void Type(string text)
            {
                foreach (char c in text)
                {
                    Message m = Message.Create(Handle, 0x0102 /* WM_CHAR */, (IntPtr)c, IntPtr.Zero);
                    WndProc(ref m);
                }
            }
        }

        [Fact]
        public void TextBoxDrawsItsBorderPerStateAndTakesTyping()
        {
            TestTextBox box = new TestTextBox { Location = new Point(10, 10) };
            using (Ui.Show(box))
            {
                // Hovering is expected to give the border its highlight colour, sampled mid-width
                // on the window's top row, y 0.
                Ui.Call(box, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Color.FromArgb(255, 171, 19).ToArgb(), Ui.ScreenPixel(box, box.Width / 2, 0).ToArgb());

                box.Focus();
                box.Type("abc");
                Ui.Pump();
                Assert.Equal("abc", box.Text);
            }
        }

        private class TestListView : ListView
        {
            /// <summary>
            /// Returns the Result the list set while handling the notification, which is how custom
            /// drawing answers.
            /// </summary>
            public int Notify(IntPtr nmcustomdraw)
            {
                Message m = Message.Create(Handle, 0x204E /* OCM_NOTIFY */, IntPtr.Zero, nmcustomdraw);
                WndProc(ref m);
                return m.Result.ToInt32();
            }
        }

        [Fact]
        public void ListViewDrawsStripedRowsOnCustomDraw()
        {
            TestListView list = new TestListView { Location = new Point(10, 10), Size = new Size(300, 150) };
            // The two columns cover x 0 to 199, and rows are later sampled at x 250, past both, so
            // the stripe has to fill the whole row width.
            list.Columns.Add("Name", 100);
            list.Columns.Add("Value", 100);
            list.Items.Add(new System.Windows.Forms.ListViewItem(new[] { "a", "1" }));
            // A sub-item past the last column is not drawn.
            list.Items.Add(new System.Windows.Forms.ListViewItem(new[] { "b", "2", "extra" }));
            using (Ui.Show(list))
            {
                // Sizing repaints the skinned border through the window DC.
                list.Size = new Size(320, 160);
                Ui.Pump();
                // (40,1) lies on the window's second row, within the skinned border.
                Assert.Equal(Color.FromArgb(143, 143, 143).ToArgb(), Ui.ScreenPixel(list, 40, 1).ToArgb());

                // Mono paints the rows itself in a child window of the list; custom drawing paints
                // the list's own window beneath it, so that child is hidden to see the rows.
                ((Control)typeof(System.Windows.Forms.ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(list)).Visible = false;
                Ui.Pump();

                // NMCUSTOMDRAW as Windows lays it out on 64-bit: code at 16, stage at 24, item at 56.
                IntPtr nmcd = Marshal.AllocHGlobal(80);
                try
                {
                    // AllocHGlobal does not clear its memory, so every field left unset is zeroed
                    // here to read as zero.
                    for (int i = 0; i < 80; i += 4) Marshal.WriteInt32(nmcd, i, 0);
                    Marshal.WriteInt32(nmcd, 16, -12);
                    Marshal.WriteInt32(nmcd, 24, 0x1);
                    Assert.Equal(0x20, list.Notify(nmcd));
                    Marshal.WriteInt32(nmcd, 24, 0x10001);
                    // The same buffer is reused, so only the stage and item fields change between
                    // the notifications.
                    for (int item = 0; item < 2; item++)
                    {
                        Marshal.WriteInt32(nmcd, 56, item);
                        Assert.Equal(0x4, list.Notify(nmcd));
                    }
                }
                finally
                {
                    // Freed in finally, so a failing assert does not leak the buffer.
                    Marshal.FreeHGlobal(nmcd);
                }

                // Bounds are in client coordinates. Screen samples add the left border width and
                // top border height, found by comparing the client origin on screen with the
                // window's origin.
                Rectangle row0 = list.Items[0].Bounds, row1 = list.Items[1].Bounds;
                Point inside = list.PointToScreen(Point.Empty);
                Point origin = list.Parent.PointToScreen(list.Location);
                int border = inside.X - origin.X, top = inside.Y - origin.Y;
                // Rows alternate between the two item colours, each sampled 2 px below the row's
                // top.
                Assert.Equal(Common.listViewItemColor1.ToArgb(), Ui.ScreenPixel(list, border + 250, top + row0.Top + 2).ToArgb());
                Assert.Equal(Common.listViewItemColor2.ToArgb(), Ui.ScreenPixel(list, border + 250, top + row1.Top + 2).ToArgb());
            }
        }

        [Fact]
        public void ListBoxPaintsItsTwoToneBorder()
        {
            Framework.UIComponent.ListBox.ListBox list = new Framework.UIComponent.ListBox.ListBox { Location = new Point(10, 10), Size = new Size(150, 100) };
            list.Items.Add(new Framework.UIComponent.ListBox.ListBoxItem("one"));
            using (Ui.Show(list))
            {
                list.Refresh();
                Ui.Pump();
                // Row 0 of the window carries the outer border colour and row 1 the inner one,
                // giving a two-pixel frame.
                Assert.Equal(list.OuterBorderColor.ToArgb(), Ui.ScreenPixel(list, 40, 0).ToArgb());
                Assert.Equal(list.InnerBorderColor.ToArgb(), Ui.ScreenPixel(list, 40, 1).ToArgb());
            }
        }

        [Fact]
        public void MenusShowAndHide()
        {
            // Each menu is disposed by its using block, even if a check fails, before the next one
            // is tested.
            foreach (BaseMenu menu in new BaseMenu[] { new MenuTYPE2(), new MenuTYPE3(), new MenuTYPE4() })
            {
                using (menu)
                {
                    // A shorter button text leaves the menu as wide as its title.
                    int width = menu.Width;
                    foreach (Framework.UIComponent.Button button in menu.Controls.OfType<Framework.UIComponent.Button>()) button.Text = "B";
                    Assert.Equal(width, menu.Width);
                    // MenuTYPE4's title edits its list when clicked, also once the list is empty.
                    if (menu is MenuTYPE4)
                    {
                        Framework.UIComponent.Label title = menu.Controls.OfType<Framework.UIComponent.Label>().First();
                        Ui.Call(title, "OnClick", EventArgs.Empty);
                        Ui.Call(title, "OnClick", EventArgs.Empty);
                    }
                    menu.AppName = "Application";
                    // Pump runs between each call and the Visible check that follows, so queued
                    // window work is processed first.
                    menu.ShowMenu(1, BaseMenu.InsideLayout.Normal);
                    Ui.Pump();
                    Assert.True(menu.Visible);
                    menu.HideMenu();
                    Ui.Pump();
                    Assert.False(menu.Visible);
                }
            }
        }
    }
}
