/*
 * Builds a sample menu on BaseMenu from a title label, created in InitializeComponent, and a list
 * box filled with six labelled items. Five of the items carry a network icon, and two of those
 * also carry a lock icon. Selecting an item reports its index in a message box. Clicking the title
 * rewrites texts and then empties the list. Showing and hiding go straight through to BaseMenu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Framework.UIComponent.Utility;

namespace Framework.UIComponent
{
    /// <summary>
    /// 一般選單
    /// </summary>
    public class MenuTYPE4 : BaseMenu
    {
        private Label titleLabel;
        /// <summary>
        /// 宣告下方的Listbox
        /// </summary>
        private ListBoxEx listbox = new ListBoxEx();
        private System.ComponentModel.IContainer components = null;

        public MenuTYPE4()
        {
            Size = new System.Drawing.Size(229, 187);//187
            // This call creates titleLabel, so every use of titleLabel below has to come after it.
            InitializeComponent();

            // This overrides the false that InitializeComponent sets.
            titleLabel.Sizable = true;
            // Setting Parent adds the list to Controls, which runs the base ControlAdded handler
            // on it.
            listbox.Parent = this;
            listbox.SelectedIndexChanged += new SelectedIndexChangedEventHandler(listbox_SelectedIndexChanged);

            TransparentLabel tl1 = new TransparentLabel("MIS-11FD1",SlideMenuRes.NetworkIcon_g,SlideMenuRes.NetworkIcon_Lock);
            TransparentLabel tl2 = new TransparentLabel("MIS-11FD2 ABCD111111111111111111111111111222222222222222", SlideMenuRes.NetworkIcon_b);
            TransparentLabel tl3 = new TransparentLabel("MIS-11FD3", SlideMenuRes.NetworkIcon_a, SlideMenuRes.NetworkIcon_Lock);
            TransparentLabel tl4 = new TransparentLabel("MIS-12FD1", SlideMenuRes.NetworkIcon_g);
            TransparentLabel tl5 = new TransparentLabel("MIS-11FD2", SlideMenuRes.NetworkIcon_a);
            TransparentLabel tl6 = new TransparentLabel("More...");


            // Level3 is given to every item, including the icon-less More... entry.
            tl1.TextAlignmentLevel = TransparentLabel.AlignmentLevel.Level3;
            tl2.TextAlignmentLevel = TransparentLabel.AlignmentLevel.Level3;
            tl3.TextAlignmentLevel = TransparentLabel.AlignmentLevel.Level3;
            tl4.TextAlignmentLevel = TransparentLabel.AlignmentLevel.Level3;
            tl5.TextAlignmentLevel = TransparentLabel.AlignmentLevel.Level3;
            tl6.TextAlignmentLevel = TransparentLabel.AlignmentLevel.Level3;

            ///加入Item
            listbox.Items.Add(tl1);
            listbox.Items.Add(tl2);
            listbox.Items.Add(tl3);
            listbox.Items.Add(tl4);
            listbox.Items.Add(tl5);
            listbox.Items.Add(tl6);

            titleLabel.Click += new EventHandler(titleLabel_Click); 
        }

        private void listbox_SelectedIndexChanged(object sender, IndexChangedEventArgs args)
        {
            // The message shows the index carried by the event arguments.
            MessageBox.Show(String.Format("Item {0} is selected", args.SelectedIndex));
        }

        private void titleLabel_Click(object sender, EventArgs e)
        {
            titleLabel.Text = "111111111111111111111111111111111111111111111111222222222222222222222";
            // The edit needs a second item, which a click after the list was cleared no longer
            // finds.
            if (listbox.Items.Count > 1)
            {
                // On the first click this is tl2, whose long text is shortened here.
                TransparentLabel t1 = (TransparentLabel)listbox.Items[1];
                t1.Text = "11111111111111111111111111";
            }

            // Traced from the six starting items: the Add makes seven, RemoveAt(0) drops tl1 and
            // leaves six, Remove(tl) takes out the new item and leaves five, and Clear leaves
            // none.
            TransparentLabel tl = new TransparentLabel("More more...");
            listbox.Items.Add(tl);
            listbox.Items.RemoveAt(0); //可以移除指定位置的項目
            listbox.Items.Remove(tl);//可以移除指定的項目
            listbox.Items.Clear(); //可以清除(全部)

        }

        #region Override functions
        public override void ShowMenu(uint edge, InsideLayout insideLayout)
        {

            base.ShowMenu(edge, insideLayout);
        }

        public override void HideMenu()
        {
            base.HideMenu();
        }

        protected override void Dispose(bool disposing)
        {
            // This container is the one declared in this class; the base class disposes its own
            // container in base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //選單組裝
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MenuTYPE4));
            titleLabel = new Label();
            SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, "titleLabel");
            titleLabel.BackColor = Color.FromArgb(246, 246, 246);
            titleLabel.DrawLine = false;
            titleLabel.EllipsisWord = false;
            titleLabel.EnabledTextColor = Color.FromArgb(2, 41, 68);
            titleLabel.ForeColor = Color.White;
            titleLabel.Image = null;
            titleLabel.ImageCount = 0;
            titleLabel.Name = "titleLabel";
            titleLabel.SecondImage = null;
            titleLabel.TextAlignmentLevel = Label.AlignmentLevel.Level0;
            titleLabel.SetTransparency = false;
            titleLabel.Sizable = false;
            
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(titleLabel);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MenuTYPE4";
            ShowIcon = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
