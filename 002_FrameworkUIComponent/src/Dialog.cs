using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Framework.UIComponent
{
    /// <summary>
    /// dialog form
    /// </summary>
	public class Dialog : Form
	{
        /// <summary>
        /// Disposes all resources used by this form.
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// 
        /// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // Dialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(331, 304);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Dialog";
            this.Text = "Dialog";
            this.ResumeLayout(false);

		}

        /// <summary>
        /// 
        /// </summary>
		public new bool HelpButton
		{
			get { return base.HelpButton; }
			set{ base.HelpButton = value; }
		}

        /// <summary>
        /// 
        /// </summary>
		public new bool MinimizeBox
		{
			get{ return base.MinimizeBox; }
			set{ base.MinimizeBox = value; }
		}

		/// <summary>
		/// You may use this function to prevent Dialog to be modified by subclass
		/// </summary>
		public new DialogResult ShowDialog()
		{
			// Declared with new, so it hides rather than overrides. A call through a Form
			// reference bypasses it.
			return base.ShowDialog();
		}

		/// <summary>
		/// You may use this function to prevent Dialog to be modified by subclass
		/// </summary>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			return base.ShowDialog(owner);
		}

        /// <summary>
        /// 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Dialog()
		{
            // Must be set before BackColor is assigned, or a transparent colour would be refused.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
			// With a manual start position, the caller must set Location before showing the
			// dialog.
			StartPosition = FormStartPosition.Manual;
			this.BackColor = Common.commonBackColor;
			this.HelpButtonClicked += new CancelEventHandler(OnBtnHelp);
		}

		protected virtual void OnBtnClose(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		protected virtual void OnBtnMinimize(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
		}
		protected virtual void OnBtnHelp(object sender,System.EventArgs e)
		{
		
		}

        ///<summary>
        /// WndProc
        ///</summary>
        ///<param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				//WM_QUERYENDSESSION
				case 0x11:
					// Returning 1 to WM_QUERYENDSESSION agrees to let the session end.
					m.Result = new IntPtr(1);
					break;
				//WM_ENDSESSION
				case 0x16:
					m.Result = new IntPtr(0);
					// When WM_ENDSESSION says the session ends, the dialog closes itself before
					// default processing runs; a cancelled shutdown leaves it open.
					if (m.WParam != IntPtr.Zero)
						this.Close();
					break;

			}
			base.WndProc(ref m);
		}
    }
}
