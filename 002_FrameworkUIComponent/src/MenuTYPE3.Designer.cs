using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Framework.UIComponent
{
    public class MenuTYPE3 : BaseMenu
    {
        private Label titleLabel;
        private Button button;
        private int maxWidth=0;
        private int leftOffset = 15;
        private System.ComponentModel.IContainer components = null;
        public MenuTYPE3()
        {
            this.Size = new System.Drawing.Size(202, 88);
            InitializeComponent();
            // The title is measured first, so the menu starts as wide as the title needs and a
            // shorter button never narrows it.
            titleLabel.TextChanged += new EventHandler(titleLabel_TextChanged);
            titleLabel.Text = "111111111";
            button.TextChanged += new EventHandler(button_TextChanged);
        }

        private void titleLabel_TextChanged(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                int width = label.Left + label.Width;
                CalculteClientSize(width);
            }
        }

        private void button_TextChanged(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
            {
                int width = button.Left + button.Width;
                CalculteClientSize(width);
            }
        }

        private void CalculteClientSize(int width)
        {
            if (width > maxWidth)
            {
                this.Width = width + leftOffset;
                maxWidth = this.Width;
            }
        }
        /// <summary>
        /// 显示最终body内容
        /// </summary>
        /// <param name="edge"></param>
        /// <param name="insideLayout"></param>
        public override void ShowMenu(uint edge, InsideLayout insideLayout)
        {
            base.ShowMenu(edge, insideLayout);
        }

        /// <summary>
        /// 隐藏菜单
        /// </summary>
        public override void HideMenu()
        {
            base.HideMenu();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuTYPE3));
            this.titleLabel = new Label();
            this.button = new Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.titleLabel.DrawLine = false;
            this.titleLabel.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(41)))), ((int)(((byte)(68)))));
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Image = null;
            this.titleLabel.ImageCount = 0;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.SecondImage = null;
            this.titleLabel.SetTransparency = false;
            // 
            // button
            // 
            this.button.AutoResizeWithText = true;
            this.button.ButtonIcon = null;
            this.button.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.button.EnabledTextColor = System.Drawing.Color.White;
            resources.ApplyResources(this.button, "button");
            this.button.ForeColor = System.Drawing.Color.White;
            this.button.Name = "button";
            this.button.SetTransparency = false;
            this.button.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.button.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.button);
            this.Controls.Add(this.titleLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MenuTYPE3";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

    }
}
