/*
 * Drives the framework ComboBox through its drop-down list. The list is a separate form, found
 * among Application.OpenForms by the type name ComboBoxDropDownForm, and its first control holds
 * one row control per item. Tests pick rows through each row's OnClick handler or the list form's
 * ProcessDialogKey. They then check SelectedIndex, SelectedItem, DroppedDown and whether the list
 * form was disposed. The last test covers the index rules when items are inserted or removed,
 * without showing the control.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Framework.UIComponent;
using Framework.UIComponent.Utility;
using Xunit;
using ComboBox = Framework.UIComponent.ComboBox;

namespace Framework.Tests
{
    public class ComboBoxTests
    {
        /// <summary>
        /// Three items: text only, text with the system Information icon, and a plain string, which
        /// the Items collection also accepts.
        /// </summary>
        private static ComboBox ThreeItems()
        {
            ComboBox combo = new ComboBox { Location = new Point(10, 10) };
            combo.Items.Add(new ImageItem("One"));
            combo.Items.Add(new ImageItem("Two", SystemIcons.Information.ToBitmap()));
            combo.Items.Add("Three");
            return combo;
        }

        private static Form OpenList(ComboBox combo)
        {
            combo.DroppedDown = true;
            Ui.Pump();
            // Last picks the newest matching form, so a list reopened after an earlier one closed
            // is the one returned.
            return Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "ComboBoxDropDownForm");
        }

        [Fact]
        public void PickingARowOfTheDroppedDownListSelectsIt()
        {
            ComboBox combo = ThreeItems();
            int changed = 0;
            combo.SelectedIndexChanged += (s, e) => changed++;
            using (Ui.Show(combo))
            {
                // The face is painted before any hover.
                using (Bitmap face = Ui.Paint(combo))
                {
                    // Pixel (60, 12) has to differ from BackColor, so the face was drawn with
                    // something other than the plain background.
                    Assert.NotEqual(combo.BackColor.ToArgb(), face.GetPixel(60, 12).ToArgb());
                }

                Form list = OpenList(combo);
                Assert.True(combo.DroppedDown);
                Assert.Equal(combo.Width, list.Width);
                // The list has the combo's width and opens 2 px above its bottom edge, in screen
                // coordinates.
                Assert.Equal(combo.PointToScreen(new Point(0, combo.Height - 2)), list.Location);

                // Row 1 of the list's first child control stands for the "Two" item.
                Control row = list.Controls[0].Controls[1];
                Assert.Equal("Two", row.Text);
                Ui.Call(row, "OnClick", EventArgs.Empty);
                Ui.Pump();

                Assert.Equal(1, combo.SelectedIndex);
                Assert.Equal("Two", combo.SelectedItem.Text);
                Assert.Equal(1, changed);
                Assert.False(combo.DroppedDown);
                // Picking a row closes the list by disposing its form, not just by hiding it.
                Assert.True(list.IsDisposed);
            }
        }

        [Fact]
        public void EnterPicksTheHighlightedRowAndEscapeCloses()
        {
            ComboBox combo = ThreeItems();
            using (Ui.Show(combo))
            {
                combo.SelectedIndex = 0;
                Form list = OpenList(combo);
                // When the list opens, the row of the selected item has SelectedBackColor.
                Assert.Equal(combo.SelectedBackColor, list.Controls[0].Controls[0].BackColor);

                // Changing SelectedIndex while the list is open moves the highlight: row 2 gains
                // SelectedBackColor and row 0 goes back to Transparent.
                combo.SelectedIndex = 2;
                Assert.Equal(combo.SelectedBackColor, list.Controls[0].Controls[2].BackColor);
                Assert.Equal(Color.Transparent, list.Controls[0].Controls[0].BackColor);

                // Up moves the highlight from row 2 to row 1, and Enter commits that row, so the
                // index becomes 1 and the list closes.
                Press(list, Keys.Up);
                Press(list, Keys.Enter);
                Assert.Equal(1, combo.SelectedIndex);
                Assert.False(combo.DroppedDown);

                list = OpenList(combo);
                // Escape closes the list without changing the selection, which stays at 1.
                Press(list, Keys.Escape);
                Assert.Equal(1, combo.SelectedIndex);
                Assert.False(combo.DroppedDown);
            }
        }

        private static void Press(Form form, Keys key)
        {
            // Keys reach the list through the form's ProcessDialogKey handler, given here by name.
            Ui.Call(form, "ProcessDialogKey", key);
            Ui.Pump();
        }

        [Fact]
        public void SelectionRulesOfTheItems()
        {
            ComboBox combo = ThreeItems();
            // 5 is past the three items, so the setter throws rather than clamping.
            Assert.Throws<ArgumentOutOfRangeException>(() => combo.SelectedIndex = 5);

            combo.SelectedIndex = 2;
            // Inserting before the selected item moves the selection from 2 to 3, so it still
            // points at "Three".
            combo.Items.Insert(0, "Zero");
            Assert.Equal(3, combo.SelectedIndex);
            // Removing the selected item leaves no selection: the index is -1 and SelectedItem is
            // null.
            combo.Items.RemoveAt(3);
            Assert.Equal(-1, combo.SelectedIndex);
            Assert.Null(combo.SelectedItem);
            // An item without text shows its class name.
            Assert.Equal("ImageItem", new ImageItem((string)null).ToString());
        }
    }
}
