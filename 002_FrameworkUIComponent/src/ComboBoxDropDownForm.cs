using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Framework.UIComponent.Utility;

namespace Framework.UIComponent
{
    /// <summary>
    /// The drop-down list of a ComboBox: a borderless form under the combo with one
    /// LabelInComboBox row per item. A pick by click or Enter raises SelectedIndexChanged and
    /// closes the list; Escape or losing activation closes it without a pick.
    /// </summary>
    internal class ComboBoxDropDownForm : Form
    {
        private readonly Panel panel = new Panel();
        private readonly List<LabelInComboBox> rows = new List<LabelInComboBox>();
        private int selectedIndex = -1;
        private Color selectedBackColor = SystemColors.Highlight;

        /// <summary>
        /// Raised, with this form as sender, after the user picked a row; SelectedIndex holds it.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        public ComboBoxDropDownForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            panel.Dock = DockStyle.Fill;
            panel.AutoScroll = true;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.BackColor = Common.commonBackColor;
            Controls.Add(panel);
        }

        /// <summary>
        /// The highlighted row; setting it raises nothing.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                Highlight();
            }
        }

        public Color SelectedBackColor
        {
            get { return selectedBackColor; }
            set
            {
                selectedBackColor = value;
                Highlight();
            }
        }

        /// <summary>
        /// Lists the items, itemHeight high each, with imageCount icon columns and at most
        /// maxDropDownItems rows in view, and shows the form.
        /// </summary>
        public void Show(ComboBoxItemCollection items, int imageCount, int maxDropDownItems, int itemHeight)
        {
            int visibleRows = Math.Max(1, Math.Min(items.Count, maxDropDownItems));
            ClientSize = new Size(ClientSize.Width, visibleRows * itemHeight + 2);
            int rowWidth = ClientSize.Width - 2 - (items.Count > maxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0);

            for (int i = 0; i < items.Count; i++)
            {
                ImageItem item = (ImageItem)items[i];
                item.index = i;
                LabelInComboBox row = new LabelInComboBox();
                row.item = item;
                row.AutoSize = false;
                row.Font = item.Font ?? Font;
                if (item.ForeColor != Color.Empty)
                {
                    row.ForeColor = item.ForeColor;
                }
                row.ImageCount = imageCount;
                row.Image = item.Image;
                row.Image2 = item.Image2;
                row.Text = item.Text;
                row.Bounds = new Rectangle(0, i * itemHeight, rowWidth, itemHeight);
                row.Click += Row_Click;
                rows.Add(row);
                panel.Controls.Add(row);
            }

            Highlight();
            Show();
        }

        private void Highlight()
        {
            foreach (LabelInComboBox row in rows)
            {
                row.BackColor = row.item.index == selectedIndex ? selectedBackColor
                              : row.item.BackColor != Color.Empty ? row.item.BackColor : Color.Transparent;
            }
            if (selectedIndex >= 0 && selectedIndex < rows.Count)
            {
                panel.ScrollControlIntoView(rows[selectedIndex]);
            }
        }

        private void Row_Click(object sender, EventArgs e)
        {
            Pick(((LabelInComboBox)sender).item.index);
        }

        private void Pick(int index)
        {
            selectedIndex = index;
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
            Close();
        }

        /// <summary>
        /// Up and Down move the highlight, Enter picks the highlighted row, Escape closes.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                    if (selectedIndex > 0)
                    {
                        SelectedIndex = selectedIndex - 1;
                    }
                    return true;
                case Keys.Down:
                    if (selectedIndex < rows.Count - 1)
                    {
                        SelectedIndex = selectedIndex + 1;
                    }
                    return true;
                case Keys.Enter:
                    if (selectedIndex >= 0 && selectedIndex < rows.Count)
                    {
                        Pick(selectedIndex);
                    }
                    return true;
                case Keys.Escape:
                    Close();
                    return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Close();
        }
    }
}
