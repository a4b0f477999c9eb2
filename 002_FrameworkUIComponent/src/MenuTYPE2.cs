/*
 * Builds a borderless menu window with a title label and two skinned buttons, and widens it as
 * their text grows. Each control's TextChanged passes its right edge to CalculteClientSize, which
 * only ever enlarges the window. Showing and hiding are passed straight to BaseMenu.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Framework.UIComponent
{
    public class MenuTYPE2 : BaseMenu
    {
        private Label titleLabel;
        private Button topBtn;
        private Button bottomBtn;

        /// <summary>
        /// Width after the last growth, leftOffset included; a right edge must exceed it to widen
        /// the menu again.
        /// </summary>
        private int maxWidth = 0;
        private int leftOffset = 15;

        private System.ComponentModel.IContainer components = null;

        public MenuTYPE2()
        {
            this.Size = new System.Drawing.Size(202, 122);
            InitializeComponent();
            // The title is measured first, so the menu starts as wide as the title needs and a
            // shorter button never narrows it.
            titleLabel.TextChanged += new EventHandler(titleLabel_TextChanged);
            titleLabel.Text = "2222222222222222222222222222222222222222";
            // Attached after InitializeComponent, so text changes made inside it do not reach
            // these handlers. A button's own auto-resize runs before its TextChanged fires, so the
            // Width read there is already updated.
            topBtn.TextChanged += new EventHandler(Btn_TextChanged);
            bottomBtn.TextChanged += new EventHandler(Btn_TextChanged);
        }

        private void titleLabel_TextChanged(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                int labelRight = label.Left + label.Width;
                CalculteClientSize(labelRight);
            }
        }

        private void Btn_TextChanged(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                int btnRight = btn.Left + btn.Width;
                CalculteClientSize(btnRight);
            }
        }

        /// <summary>
        /// Example: a title whose right edge is 180 sets Width and maxWidth to 195; a button whose
        /// right edge is 190 then changes nothing, while one at 200 sets 215. Shorter text never
        /// narrows the menu.
        /// </summary>
        private void CalculteClientSize(int width)
        {
            if (width > maxWidth)
            {
                this.Width = width + leftOffset;
                maxWidth = this.Width;
            }
        }

        public override void ShowMenu(uint edge, InsideLayout insideLayout)
        {
            base.ShowMenu(edge, insideLayout);
        }

        public override void HideMenu()
        {
            base.HideMenu();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Framework.UIComponent.MenuTYPE2));
            this.titleLabel = new Framework.UIComponent.Label();
            this.topBtn = new Framework.UIComponent.Button();
            this.bottomBtn = new Framework.UIComponent.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.titleLabel.DrawLine = false;
            this.titleLabel.EnabledTextColor = System.Drawing.Color.FromArgb(2, 41, 68);
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Image = null;
            this.titleLabel.ImageCount = 0;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.SecondImage = null;
            this.titleLabel.SetTransparency = false;
            // 
            // topBtn
            // 
            this.topBtn.AutoResizeWithText = true;
            this.topBtn.ButtonIcon = null;
            this.topBtn.DisableTextColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.topBtn.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.topBtn, "topBtn");
            this.topBtn.ForeColor = System.Drawing.Color.White;
            this.topBtn.Name = "topBtn";
            this.topBtn.SetTransparency = false;
            this.topBtn.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.topBtn.UseVisualStyleBackColor = true;
            // 
            // bottomBtn
            // 
            this.bottomBtn.AutoResizeWithText = true;
            this.bottomBtn.ButtonIcon = null;
            this.bottomBtn.DisableTextColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.bottomBtn.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.bottomBtn, "bottomBtn");
            this.bottomBtn.ForeColor = System.Drawing.Color.White;
            this.bottomBtn.Name = "bottomBtn";
            this.bottomBtn.SetTransparency = false;
            this.bottomBtn.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.bottomBtn.UseVisualStyleBackColor = true;
            // 
            // MenuTYPE2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.bottomBtn);
            this.Controls.Add(this.topBtn);
            this.Controls.Add(this.titleLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MenuTYPE2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
