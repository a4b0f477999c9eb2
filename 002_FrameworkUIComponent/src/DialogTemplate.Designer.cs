namespace Framework.UIComponent
{
    partial class DialogTemplate
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.leftButton = new Button();
            this.rightButton = new Button();
            this.extendedButton = new Button();
            this.SuspendLayout();
            // 
            // leftButton
            // 
            this.leftButton.AutoResizeWithText = true;
            this.leftButton.ButtonIcon = null;
            this.leftButton.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.leftButton.DocksOnTranslucentParent = false;
            this.leftButton.EnabledTextColor = System.Drawing.Color.White;
            this.leftButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.leftButton.ForeColor = System.Drawing.Color.White;
            this.leftButton.Location = new System.Drawing.Point(156, 266);
            this.leftButton.Name = "leftButton";
            this.leftButton.SetTransparency = false;
            this.leftButton.Size = new System.Drawing.Size(105, 26);
            this.leftButton.TabIndex = 1;
            this.leftButton.Text = "Cancel";
            this.leftButton.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.leftButton.UseVisualStyleBackColor = true;
            // 
            // rightButton
            // 
            this.rightButton.AutoResizeWithText = true;
            this.rightButton.ButtonIcon = null;
            this.rightButton.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.rightButton.DocksOnTranslucentParent = false;
            this.rightButton.EnabledTextColor = System.Drawing.Color.White;
            this.rightButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.rightButton.ForeColor = System.Drawing.Color.White;
            this.rightButton.Location = new System.Drawing.Point(267, 266);
            this.rightButton.Name = "rightButton";
            this.rightButton.SetTransparency = false;
            this.rightButton.Size = new System.Drawing.Size(105, 26);
            this.rightButton.TabIndex = 2;
            this.rightButton.Text = "OK";
            this.rightButton.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.rightButton.UseVisualStyleBackColor = true;
            // 
            // extendedButton
            // 
            this.extendedButton.AutoResizeWithText = true;
            this.extendedButton.ButtonIcon = null;
            this.extendedButton.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.extendedButton.DocksOnTranslucentParent = false;
            this.extendedButton.EnabledTextColor = System.Drawing.Color.White;
            this.extendedButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.extendedButton.ForeColor = System.Drawing.Color.White;
            this.extendedButton.Location = new System.Drawing.Point(45, 266);
            this.extendedButton.Name = "extendedButton";
            this.extendedButton.SetTransparency = false;
            this.extendedButton.Size = new System.Drawing.Size(105, 26);
            this.extendedButton.TabIndex = 0;
            this.extendedButton.Text = "Yes";
            this.extendedButton.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.extendedButton.UseVisualStyleBackColor = true;
            // 
            // DialogTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(384, 302);
            this.Controls.Add(this.extendedButton);
            this.Controls.Add(this.rightButton);
            this.Controls.Add(this.leftButton);
            this.MaximizeBox = false;
            this.Name = "DialogTemplate";
            this.Text = "DialogTemplate";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
