/*
 * Exercises MainTab and TabControl by adding TabPage children, then selecting through
 * SelectedIndex, simulated clicks and dialog keys. A click takes two calls, OnMouseMove to the
 * point and then OnClick, so the control has to remember the hovered spot between them.
 * TabPageChangedEvent is recorded to check which selections are reported, and in what order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Framework.UIComponent;
using Xunit;
using TabControl = Framework.UIComponent.TabControl;
using TabPage = Framework.UIComponent.TabPage;

namespace Framework.Tests
{
    public class TabTests
    {
        /// <summary>
        /// A move with no button pressed, used only to place the pointer before OnClick.
        /// </summary>
        private static MouseEventArgs At(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.None, 0, x, y, 0);
        }

        [Fact]
        public void MainTabSelectsPagesByIndexClickAndKeys()
        {
            MainTab tab = new MainTab { Size = new Size(500, 150) };
            List<int> changes = new List<int>();
            using (Ui.Show(tab))
            {
                TabPage[] pages = { new TabPage { TabName = "One" }, new TabPage { TabName = "Two", TabImage = Ui.Solid(16, 16, Color.Red) }, new TabPage { TabName = "Three", isTabEnabled = false } };
                foreach (TabPage page in pages) tab.Controls.Add(page);
                tab.TabPageChangedEvent += (s, i) => changes.Add(i);
                Assert.Equal(3, tab.TabPages.Count);
                // Adding pages leaves the last one added selected and visible.
                Assert.Equal(2, tab.SelectedIndex);
                Assert.True(pages[2].Visible && !pages[0].Visible);

                // Out-of-range indices wrap: 3 on three pages goes to 0, and -1 goes to the last
                // page, 2. Each wrap is reported once.
                tab.SelectedIndex = 3;
                Assert.Equal(0, tab.SelectedIndex);
                tab.SelectedIndex = -1;
                Assert.Equal(2, tab.SelectedIndex);
                Assert.Equal(new[] { 0, 2 }, changes);

                // Tabs are WidthOfTab wide: the second spans x 160..319.
                Ui.Call(tab, "OnMouseMove", At(200, 10));
                Ui.Call(tab, "OnClick", EventArgs.Empty);
                Assert.Equal(1, tab.SelectedIndex);

                tab.WidthOfTab = 130;
                // At width 130 the second tab spans x 130 to 259, so x 135 hits index 1.
                Assert.Equal(1, tab.TestTab(new Point(135, 10)));
                // A click leaves the disabled third tab (x 260..389) unselected.
                Ui.Call(tab, "OnMouseMove", At(300, 10));
                Ui.Call(tab, "OnClick", EventArgs.Empty);
                Assert.Equal(1, tab.SelectedIndex);

                tab.Focus();
                Ui.Pump();
                // Right from tab 1 reaches tab 2 although that tab is disabled.
                Ui.Call(tab, "ProcessDialogKey", Keys.Right);
                Assert.Equal(2, tab.SelectedIndex);

                using (Bitmap strip = Ui.Paint(tab))
                {
                    Assert.True(Ui.Has(strip, Color.Red));
                    // The disabled third tab (x 260..389) is drawn with the disabled slices.
                    Assert.Equal(Color.FromArgb(236, 236, 236).ToArgb(), strip.GetPixel(300, 2).ToArgb());
                }
            }
        }

        [Fact]
        public void TabControlSplitsTabsIntoStripPages()
        {
            TabControl tab = new TabControl { Size = new Size(300, 150) };
            List<int> changes = new List<int>();
            using (Ui.Show(tab))
            {
                // Six long names on a 300 px strip do not all fit on it. No tab is hit at x 290,
                // where the navigation sits.
                for (int i = 0; i < 6; i++) tab.Controls.Add(new TabPage { TabName = "Page number " + i });
                tab.TabPageChangedEvent += (s, i) => changes.Add(i);
                tab.SelectedIndex = 0;
                Assert.Equal(-1, tab.TestTab(new Point(290, 10)));

                // Next sits 7 px from the right edge, 9 px down.
                Ui.Call(tab, "OnMouseMove", At(285, 17));
                Ui.Call(tab, "OnClick", EventArgs.Empty);
                // The click moves to the next strip page and selects its first tab. Which index
                // that is depends on text widths, so only its being past 0 is checked.
                int firstOfNext = tab.SelectedIndex;
                Assert.True(firstOfNext > 0);

                // x 266 lies left of Next; this click goes back and selects tab 0.
                Ui.Call(tab, "OnMouseMove", At(266, 17));
                Ui.Call(tab, "OnClick", EventArgs.Empty);
                Assert.Equal(0, tab.SelectedIndex);
                Assert.Equal(new[] { 0, firstOfNext, 0 }, changes);
                Ui.Paint(tab).Dispose();

                // A click leaves a disabled tab unselected.
                ((TabPage)tab.TabPages[1]).isTabEnabled = false;
                tab.Width = 700;
                // After widening, the scan finds where tab 1 starts, so the click does not depend
                // on text widths.
                int second = Enumerable.Range(0, 600).First(x => tab.TestTab(new Point(x, 10)) == 1);
                Ui.Call(tab, "OnMouseMove", At(second, 10));
                Ui.Call(tab, "OnClick", EventArgs.Empty);
                Assert.Equal(0, tab.SelectedIndex);
            }
        }
    }
}
