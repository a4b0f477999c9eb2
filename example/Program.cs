using System;
using System.Drawing;
using System.Windows.Forms;
using Framework.Library;
using Framework.UIComponent;
using Button = Framework.UIComponent.Button;
using ComboBox = Framework.UIComponent.ComboBox;
using ContextMenuStrip = Framework.UIComponent.ContextMenuStrip;
using Label = Framework.UIComponent.Label;
using ListView = Framework.UIComponent.ListView;
using ListViewItem = Framework.UIComponent.ListViewItem;
using MessageBox = Framework.UIComponent.MessageBox;
using PictureBox = Framework.UIComponent.PictureBox;
using TabControl = Framework.UIComponent.TabControl;
using TabPage = Framework.UIComponent.TabPage;
using TextBox = Framework.UIComponent.TextBox;
using TrackBar = Framework.UIComponent.TrackBar;

namespace Example
{
    /// <summary>
    /// One window with each control of Framework.UIComponent; the status line shows what they report.
    /// </summary>
    public class MainForm : Form
    {
        private readonly Label status = new Label { Location = new Point(10, 400), Size = new Size(600, 22) };

        public MainForm()
        {
            Text = "Framework Example";
            ClientSize = new Size(640, 430);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(20, 20);

            TabControl tabs = new TabControl { Location = new Point(10, 10), Size = new Size(620, 340) };
            Controls.Add(tabs);
            tabs.Controls.Add(Page("Buttons", ButtonsPage()));
            tabs.Controls.Add(Page("Labels", new Label("Label with icons", Icon(Color.Red), Icon(Color.Green)) { Location = new Point(10, 10), Size = new Size(250, 22) },
                                             new TransparentLabel("Transparent label", Icon(Color.Blue)) { Location = new Point(10, 40), Size = new Size(250, 22) }));
            tabs.Controls.Add(Page("Input", InputPage()));
            tabs.Controls.Add(Page("Lists", ListsPage()));
            tabs.Controls.Add(Page("Tabs", TabsPage()));
            tabs.SelectedIndex = 0;
            tabs.TabPageChangedEvent += (s, i) => Report("Tab page " + i);

            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripMenuItem more = new ToolStripMenuItem("More");
            more.DropDownItems.Add("Inner item");
            menu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("Open"), new ToolStripSeparator(), new ToolStripMenuItem("Checked") { Checked = true }, more });
            menu.ItemClicked += (s, e) => Report("Menu item " + e.ClickedItem.Text);
            ContextMenuStrip = menu;

            AddButton("Dialog", 360, ShowDialogTemplate);
            AddButton("Message", 470, () => Report("Message box: " + MessageBox.Show(this, "Save the changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)));
            AddButton("Menu 2", 10, () => ShowMenu(new MenuTYPE2()));
            AddButton("Menu 3", 120, () => ShowMenu(new MenuTYPE3()));
            AddButton("Menu 4", 230, () => ShowMenu(new MenuTYPE4()));
            Controls.Add(status);

            new Logger("Example").DoLogging(Logger.DebugLevel.LOGINFORMATION, "Example started");
            Report(string.Format("Admin: {0}, notebook: {1}, single instance: {2}", Helper.IsAdmin, Helper.IsNB,
                                 Helper.SingleInstance(Text, "Framework.Example", null)));
        }

        private void Report(string text)
        {
            status.Text = text;
        }

        private static Bitmap Icon(Color color)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.FillEllipse(new SolidBrush(color), 1, 1, 14, 14);
            }
            return bmp;
        }

        private static TabPage Page(string name, params Control[] controls)
        {
            TabPage page = new TabPage { TabName = name };
            page.Controls.AddRange(controls);
            return page;
        }

        private void AddButton(string text, int x, Action action)
        {
            Button button = new Button { Text = text, Location = new Point(x, 360) };
            button.Click += (s, e) => action();
            Controls.Add(button);
        }

        private Control[] ButtonsPage()
        {
            Button withIcon = new Button { AutoResizeWithText = false, Text = "Icon button", Size = new Size(140, 26), Location = new Point(10, 10),
                                           ButtonIcon = new[] { Icon(Color.Green), Icon(Color.Orange), Icon(Color.Red), Icon(Color.Gray) } };
            withIcon.Click += (s, e) => Report("Button clicked");
            ImageButton image = new ImageButton { NormalImage = Icon(Color.Blue), HoverImage = Icon(Color.Orange), PressedImage = Icon(Color.Red),
                                                  Text = "Image button", TextVisible = true, Location = new Point(10, 50) };
            image.Click += (s, e) => Report("Image button clicked");
            PictureBox picture = new PictureBox { Image = Icon(Color.Purple), Size = new Size(16, 16), Location = new Point(10, 90) };
            return new Control[] { withIcon, image, picture };
        }

        private Control[] InputPage()
        {
            ComboBox combo = new ComboBox { Location = new Point(10, 10), ImageCount = 1 };
            combo.Items.Add(new Framework.UIComponent.Utility.ImageItem("Red", Icon(Color.Red)));
            combo.Items.Add(new Framework.UIComponent.Utility.ImageItem("Green", Icon(Color.Green)));
            combo.Items.Add(new Framework.UIComponent.Utility.ImageItem("Blue", Icon(Color.Blue)));
            combo.SelectedIndexChanged += (s, e) => Report("ComboBox: " + combo.SelectedItem.Text);
            TextBox text = new TextBox { Location = new Point(10, 50), Width = 160 };
            IPAddress ip = new IPAddress { Location = new Point(10, 90) };
            ip.FieldChangedEvent += (s, index, value) => Report("IP field " + index + ": " + value);
            TrackBar track = new TrackBar { Location = new Point(10, 130), Width = 200 };
            track.SetRange(0, 10);
            track.ValueChanged += (s, e) => Report("TrackBar: " + track.Value);
            return new Control[] { combo, text, ip, track };
        }

        private Control[] ListsPage()
        {
            ListView list = new ListView { Location = new Point(10, 10), Size = new Size(300, 120) };
            list.Columns.Add("Name", 120);
            list.Columns.Add("State", 120);
            foreach (string name in new[] { "First", "Second", "Third" })
            {
                ListViewItem item = new ListViewItem { Text = name };
                item.SubItems.Add(new ListViewItem.ListViewSubItem { Text = "ready", Image = Icon(Color.Green) });
                list.Items.Add(item);
            }
            Framework.UIComponent.ListBox.ListBox box = new Framework.UIComponent.ListBox.ListBox { Location = new Point(320, 10), Size = new Size(200, 120) };
            box.Items.Add(new Framework.UIComponent.ListBox.ListBoxItem("One icon", Icon(Color.Red)));
            box.Items.Add(new Framework.UIComponent.ListBox.ListBoxItem("Two icons", Icon(Color.Green), Icon(Color.Blue)));
            box.SelectedIndexChanged += (s, e) => Report("ListBox: " + box.SelectedIndex);
            return new Control[] { list, box };
        }

        private Control[] TabsPage()
        {
            MainTab inner = new MainTab { Location = new Point(10, 10), Size = new Size(500, 200), WidthOfTab = 130 };
            inner.Controls.Add(new TabPage { TabName = "Inner one", TabImage = Icon(Color.Red) });
            inner.Controls.Add(new TabPage { TabName = "Inner two" });
            inner.Controls.Add(new TabPage { TabName = "Disabled", isTabEnabled = false });
            inner.TabPageChangedEvent += (s, i) => Report("Inner tab " + i);
            return new Control[] { inner };
        }

        private void ShowDialogTemplate()
        {
            using (DialogTemplate dialog = new DialogTemplate { Text = "Dialog", LeftButtonText = "OK", RightButtonText = "Cancel", ExtendedButtonVisible = false })
            {
                dialog.OnLeftButtonClick += (s, e) => { Report("Dialog: OK"); dialog.Close(); };
                dialog.OnRightButtonClick += (s, e) => { Report("Dialog: Cancel"); dialog.Close(); };
                dialog.Location = new Point(Left + 100, Top + 100);
                dialog.ShowDialog(this);
            }
        }

        private void ShowMenu(BaseMenu menu)
        {
            menu.AppName = "Example";
            menu.Location = new Point(Right - menu.Width, Top + 60);
            menu.Deactivate += (s, e) => menu.HideMenu();
            menu.ShowMenu(1, BaseMenu.InsideLayout.Normal);
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
