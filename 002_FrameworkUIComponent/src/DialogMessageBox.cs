/*
 * A modal message box form that shows one to three buttons, an optional standard or custom icon,
 * and a message string painted straight onto the background. Callers set m_buttons, m_icon,
 * m_hIcon and m_strMessage, then call ShowDialog. That runs AdjustFunction, which picks the
 * buttons, their results, the accept and cancel roles and the localized texts, and then
 * LocationButton, which lays the buttons out from the bottom-right corner toward the left.
 * Resizing repeats the layout, and painting derives the content rectangle from the form size.
 * Button clicks and the close handler clear Owner before the dialog finishes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
namespace Framework.UIComponent
{
    internal class DialogMessageBox : Dialog
    {
        /// <summary>
        /// Horizontal gap, in pixels, that LocationButton leaves between neighbouring buttons as it
        /// steps left.
        /// </summary>
        private const int m_nBtnDis         = 5;                                // default distance between buttons
        /// <summary>
        /// Gap between an icon and the text. Half of it is added on each side of the shift in
        /// OnPaintBackground, so 12 gives 6 + 6.
        /// </summary>
        private const int m_nIconTextDis    = 12;                               // default distance of icon and text
        private const TextRenderingHint m_renderHint = TextRenderingHint.AntiAliasGridFit;
        private System.ComponentModel.Container components = null;              // Required designer variable.

        private Button m_btn1;
        private Button m_btn2;
        private Button m_btn3;
        #region Properties
        internal MessageBoxButtons  m_buttons   = MessageBoxButtons.OK;         // button to show
        internal MessageBoxIcon     m_icon      = MessageBoxIcon.None;          // icon to show
        internal Icon               m_hIcon     = null;                         // custom icon
        internal string             m_strMessage= "";                           // message string
        /// <summary>
        /// Content insets used by OnPaintBackground. X is subtracted on both the left and the
        /// right. At the fixed 450x215 size the message area is (29, 0, 392, 165).
        /// </summary>
        private Point               m_posContentLeftTop = new Point(29, 0);     // dialog content left top point
        private Point               m_posContentRightBottom = new Point(29, 50);// dialog content right bottom point
        /// <summary>
        /// Offset from the form's bottom-right corner to the bottom-right of the rightmost button.
        /// At 450x215 this gives the anchor point (430, 170).
        /// </summary>
        private Point               m_btnMargin = new Point(20, 45);            // the right bottom point of button
        /// <summary>
        /// Ordered list filled by AdjustFunction. Entry 0 is placed rightmost and later entries go
        /// further left.
        /// </summary>
        private System.Collections.ArrayList lstButton = new System.Collections.ArrayList(3);
        #endregion
        string culture = "en";
        public DialogMessageBox()
        {
            // The parent UI culture name becomes the suffix of resource keys such as
            // "OK_{culture}". The two Chinese names have their hyphen replaced, so the key
            // becomes, for example, "OK_zh_CHT".
            culture = System.Threading.Thread.CurrentThread.CurrentUICulture.Parent.Name;

            if (culture.Equals("zh-CHT"))
                culture = "zh_CHT";
            if (culture.Equals("zh-CHS"))
                culture = "zh_CHS";

            // The buttons are created inside InitializeComponent, so it must run before their
            // Click handlers are attached below.
            InitializeComponent();
            m_btn1.Click += new System.EventHandler(Btn_Click);
            m_btn2.Click += new System.EventHandler(Btn_Click);
            m_btn3.Click += new System.EventHandler(Btn_Click);
            // Background colour follows the global skin: light grey for Consumer and blue-grey
            // otherwise.
            BackColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Color.FromArgb(242, 242, 242):Color.FromArgb(194, 207, 218);
            SizeGripStyle = SizeGripStyle.Hide;

            // Overrides the BackColor set on each button in InitializeComponent.
            m_btn1.BackColor = Color.Transparent;
            m_btn2.BackColor = Color.Transparent;
            m_btn3.BackColor = Color.Transparent;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogMessageBox));
            this.m_btn1 = new Framework.UIComponent.Button();
            this.m_btn2 = new Framework.UIComponent.Button();
            this.m_btn3 = new Framework.UIComponent.Button();
            this.SuspendLayout();
            // 
            // m_btn1
            // 
            this.m_btn1.AutoResizeWithText = true;
            this.m_btn1.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.m_btn1.ButtonIcon = null;
            this.m_btn1.DisableTextColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btn1.DocksOnTranslucentParent = false;
            this.m_btn1.EnabledTextColor = System.Drawing.Color.White;
            this.m_btn1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.m_btn1.ForeColor = System.Drawing.Color.White;
            this.m_btn1.Location = new System.Drawing.Point(304, 148);
            this.m_btn1.Name = "m_btn1";
            this.m_btn1.SetTransparency = false;
            this.m_btn1.Size = new System.Drawing.Size(105, 26);
            this.m_btn1.TabIndex = 1;
            this.m_btn1.Text = "m_btn1";
            this.m_btn1.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.m_btn1.UseVisualStyleBackColor = false;
            // 
            // m_btn2
            // 
            this.m_btn2.AutoResizeWithText = true;
            this.m_btn2.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.m_btn2.ButtonIcon = null;
            this.m_btn2.DisableTextColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btn2.DocksOnTranslucentParent = false;
            this.m_btn2.EnabledTextColor = System.Drawing.Color.White;
            this.m_btn2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.m_btn2.ForeColor = System.Drawing.Color.White;
            this.m_btn2.Location = new System.Drawing.Point(160, 148);
            this.m_btn2.Name = "m_btn2";
            this.m_btn2.SetTransparency = false;
            this.m_btn2.Size = new System.Drawing.Size(105, 26);
            this.m_btn2.TabIndex = 2;
            this.m_btn2.Text = "m_btn2";
            this.m_btn2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.m_btn2.UseVisualStyleBackColor = false;
            // 
            // m_btn3
            // 
            this.m_btn3.AutoResizeWithText = true;
            this.m_btn3.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.m_btn3.ButtonIcon = null;
            this.m_btn3.DisableTextColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.m_btn3.DocksOnTranslucentParent = false;
            this.m_btn3.EnabledTextColor = System.Drawing.Color.White;
            this.m_btn3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.m_btn3.ForeColor = System.Drawing.Color.White;
            this.m_btn3.Location = new System.Drawing.Point(16, 148);
            this.m_btn3.Name = "m_btn3";
            this.m_btn3.SetTransparency = false;
            this.m_btn3.Size = new System.Drawing.Size(105, 26);
            this.m_btn3.TabIndex = 3;
            this.m_btn3.Text = "m_btn3";
            this.m_btn3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.m_btn3.UseVisualStyleBackColor = false;
            // 
            // DialogMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(444, 183);
            this.Controls.Add(this.m_btn3);
            this.Controls.Add(this.m_btn2);
            this.Controls.Add(this.m_btn1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 215);
            this.MinimumSize = new System.Drawing.Size(450, 215);
            this.Name = "DialogMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Empowering Technology";
            this.Load += new System.EventHandler(this.DialogMessageBox_Load);
            this.SizeChanged += new System.EventHandler(this.DialogMessageBox_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        #region Operations
        /// <summary>
        /// show modal style message box
        /// NOTE: this method will not change the owner of the form!
        /// </summary>
        /// <returns>the dialog result</returns>
        public new DialogResult ShowDialog()
        {
            // AdjustFunction must run before LocationButton, because the layout reads lstButton,
            // which AdjustFunction rebuilds. Running both on every call lets changes to m_buttons
            // between shows take effect.
            AdjustFunction();
            LocationButton();
            return base.ShowDialog();
        }

        /// <summary>
        /// show modal style message box with a specified owner
        /// NOTE: this method will change the owner of the form!
        /// </summary>
        /// <param name="owner"></param>
        /// <returns>the dialog result</returns>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            Form form = null;
            // A null owner or one with a zero handle falls back to the ownerless overload.
            if (owner != null && owner.Handle != System.IntPtr.Zero)
            {
                form = Control.FromHandle(owner.Handle) as Form;
            }
            else
            {
                return ShowDialog(); // no owner or invalid owner
            }

            AdjustFunction();
            LocationButton();
            return base.ShowDialog(owner);
        }

        /// <summary>
        /// Adjust buttons
        /// </summary>
        protected void AdjustFunction()
        {
            // Resets the state from any earlier show. If m_buttons matches none of the branches
            // below, the list stays empty and no button is visible.
            lstButton.Clear();
            m_btn1.Visible = false;
            m_btn2.Visible = false;
            m_btn3.Visible = false;

            // Each branch follows the same pattern: order the buttons in lstButton, assign
            // AcceptButton and CancelButton, set each DialogResult, and look up localized text. A
            // missing key (null) or an exception falls back to the enum name.
            if (m_buttons == MessageBoxButtons.OK)
            {
                // add buttons
                lstButton.Add(m_btn1);

                // set accept button
                AcceptButton = m_btn1;

                // set button text
                try
                {
                    // If the lookup throws or has no text for the culture, the button falls back to
                    // the plain enum name, such as "OK".
                    this.m_btn1.Text = DialogMessageBoxRes.ResourceManager.GetString( string.Format("{0}_{1}",DialogResult.OK.ToString(),culture)) ?? DialogResult.OK.ToString();
                }
                catch
                {
                    this.m_btn1.Text = DialogResult.OK.ToString();
                }
                // set result
                m_btn1.DialogResult = DialogResult.OK;
            }
            else if (m_buttons == MessageBoxButtons.OKCancel)
            {
                // add buttons
                lstButton.Add(m_btn2);
                // m_btn2 (Cancel) is added first, so it lands rightmost, with OK to its left.
                lstButton.Add(m_btn1);

                // set accept button
                AcceptButton = m_btn1;

                // set cancel button
                CancelButton = m_btn2;

                // set button result
                m_btn1.DialogResult = DialogResult.OK;
                // The DialogResult on each button is what Btn_Click copies to the form.
                m_btn2.DialogResult = DialogResult.Cancel;

                // set button text
                try
                {
                    m_btn1.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.OK.ToString(), culture)) ?? DialogResult.OK.ToString();
                    m_btn2.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.Cancel.ToString(), culture)) ?? DialogResult.Cancel.ToString();
                }
                catch
                {
                    m_btn1.Text = DialogResult.OK.ToString();
                    m_btn2.Text = DialogResult.Cancel.ToString();
                }
            }
            else if (m_buttons == MessageBoxButtons.YesNo)
            {
                // add buttons
                lstButton.Add(m_btn2);
                // Same layout as OKCancel: No is rightmost and Yes is to its left, with Yes as the
                // accept button.
                lstButton.Add(m_btn1);

                // set accept button
                AcceptButton = m_btn1;

                // set cancel button
                CancelButton = m_btn2;

                // set button result
                m_btn1.DialogResult = DialogResult.Yes;
                m_btn2.DialogResult = DialogResult.No;

                // set button text
                try
                {
                    m_btn1.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.Yes.ToString(), culture)) ?? DialogResult.Yes.ToString();
                    m_btn2.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.No.ToString(), culture)) ?? DialogResult.No.ToString();
                }
                catch
                {
                    m_btn1.Text = DialogResult.Yes.ToString();
                    m_btn2.Text = DialogResult.No.ToString();
                }
            }
            else if (m_buttons == MessageBoxButtons.YesNoCancel)
            {
                // add buttons
                lstButton.Add(m_btn3);
                // Order right to left is Cancel (m_btn3), No (m_btn2), Yes (m_btn1). Escape maps
                // to Cancel and Enter maps to Yes.
                lstButton.Add(m_btn2);
                lstButton.Add(m_btn1);

                // set accept button
                AcceptButton = m_btn1;

                // set cancel button
                CancelButton = m_btn3;

                // set button result
                m_btn1.DialogResult = DialogResult.Yes;
                m_btn2.DialogResult = DialogResult.No;
                m_btn3.DialogResult = DialogResult.Cancel;

                // set button text
                try
                {
                    m_btn1.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.Yes.ToString(), culture)) ?? DialogResult.Yes.ToString();
                    m_btn2.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.No.ToString(), culture)) ?? DialogResult.No.ToString();
                    m_btn3.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.Cancel.ToString(), culture)) ?? DialogResult.Cancel.ToString();
                }
                catch
                {
                    m_btn1.Text = DialogResult.Yes.ToString();
                    m_btn2.Text = DialogResult.No.ToString();
                    m_btn3.Text = DialogResult.Cancel.ToString();
                }
            }
            else if (m_buttons == MessageBoxButtons.RetryCancel)
            {
                // add buttons
                lstButton.Add(m_btn2);
                // Here m_btn2 carries Retry and is rightmost. m_btn1 carries Cancel, so the accept
                // and cancel roles are swapped compared with the other branches.
                lstButton.Add(m_btn1);

                // set accept button
                AcceptButton = m_btn2;

                // set cancel button
                CancelButton = m_btn1;

                // set button result
                m_btn1.DialogResult = DialogResult.Cancel;
                m_btn2.DialogResult = DialogResult.Retry;

                // set button text
                try
                {
                    m_btn1.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.Cancel.ToString(), culture)) ?? DialogResult.Cancel.ToString();
                    m_btn2.Text = DialogMessageBoxRes.ResourceManager.GetString(string.Format("{0}_{1}", DialogResult.Retry.ToString(), culture)) ?? DialogResult.Retry.ToString();
                }
                catch
                {
                    m_btn1.Text = DialogResult.Cancel.ToString();
                    m_btn2.Text = DialogResult.Retry.ToString();
                }
            }
            else if (m_buttons == MessageBoxButtons.AbortRetryIgnore)
            {
                // add buttons
                lstButton.Add(m_btn3);
                // Order right to left is Abort, Retry, Ignore. Unlike the other branches, these
                // texts are not looked up in resources and always show the enum names.
                lstButton.Add(m_btn2);
                lstButton.Add(m_btn1);

                // set accept button
                AcceptButton = m_btn2;

                // set cancel button
                CancelButton = m_btn1;

                // set button text
                m_btn1.Text = DialogResult.Ignore.ToString();
                m_btn2.Text = DialogResult.Retry.ToString();
                m_btn3.Text = DialogResult.Abort.ToString();

                // set button result
                m_btn1.DialogResult = DialogResult.Ignore;
                m_btn2.DialogResult = DialogResult.Retry;
                m_btn3.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Location buttons
        /// </summary>
        protected void LocationButton()
        {
            m_btn1.Visible = false;
            m_btn2.Visible = false;
            m_btn3.Visible = false;
            // Worked example at 450x215 with two 105x26 buttons: pt starts at (430, 170). The
            // first button goes to (325, 144) and pt.X becomes 430 - 110 = 320. The second button
            // goes to (215, 144).
            Point pt = new Point(Size.Width - m_btnMargin.X, Size.Height - m_btnMargin.Y);
            Control ctrl;
            for (int i = 0; i < lstButton.Count; i++)
            {
                ctrl = lstButton[i] as Control;
                // Entries that are not Controls are skipped and leave pt unchanged.
                if (ctrl != null)
                {
                    ctrl.Location = new Point(pt.X - ctrl.Width, pt.Y - ctrl.Height);
                    // The next button's right edge sits m_nBtnDis pixels left of this one.
                    pt.X -= ctrl.Width + m_nBtnDis;
                    ctrl.Visible = true;
                }
            }
        }
        #endregion

        #region Overridden
        /// <summary>
        /// Draw Message Dialog Background
        /// </summary>
        /// <param name="pea"></param>
        protected override void OnPaintBackground(PaintEventArgs pea)
        {
            base.OnPaintBackground (pea);

            // Get messages area
            Rectangle rect = new Rectangle(m_posContentLeftTop.X, m_posContentLeftTop.Y,
                                           Size.Width - m_posContentLeftTop.X - m_posContentRightBottom.X,
                                           Size.Height - m_posContentLeftTop.Y - m_posContentRightBottom.Y);
            // When the form is too small for the content area, nothing is drawn and another paint
            // is requested.
            if (rect.Width < 0 || rect.Height < 0)
            {
                Invalidate();
                return;
            }
            // draw icon
            Bitmap img = null;
            // The enum aliases share these values: Error and Stop equal Hand, Information equals
            // Asterisk, and Warning equals Exclamation. None and any other value draw no built-in
            // icon.
            switch (m_icon)
            {
                case MessageBoxIcon.Hand:
                    img = DialogMessageBoxRes.IconE;
                    break;
                case MessageBoxIcon.Asterisk:
                    img = DialogMessageBoxRes.IconI;
                    break;
                case MessageBoxIcon.Exclamation:
                    img = DialogMessageBoxRes.IconW;
                    break;
                case MessageBoxIcon.Question:
                    img = DialogMessageBoxRes.IconQ;
                    break;
                default:
                    break;
            }
            if( img != null )
            {
                // The icon sits at the left edge of the content area and is centred vertically in
                // it.
                Rectangle rectImg = new Rectangle(rect.Left,
                                                  rect.Top + rect.Height/2-img.Height/2,
                                                  img.Width,img.Height);
                Utility.Drawing.DrawTexture(pea.Graphics,rectImg, img);
                // Inflate shrinks both sides by w/2+6, then Offset moves the rectangle right by
                // the same amount. The net effect moves the left edge right by w+12 and keeps the
                // right edge. A 32-pixel icon moves the text start by 44.
                rect.Inflate(-(rectImg.Width/2 + m_nIconTextDis/2), 0);
                rect.Offset(rectImg.Width/2 + m_nIconTextDis/2, 0);
            }

            // draw custom icon
            if( m_hIcon != null )
            {
                // The custom icon is handled after the built-in one, so when both are set they
                // appear side by side and the text shifts past both.
                Rectangle rectIcon = new Rectangle(rect.Left,
                                                   rect.Top + rect.Height/2-m_hIcon.Height/2,
                                                   m_hIcon.Width,m_hIcon.Height);
                pea.Graphics.DrawIcon(m_hIcon, rectIcon);
                rect.Inflate(-(rectIcon.Width/2 + m_nIconTextDis/2), 0);
                rect.Offset(rectIcon.Width/2 + m_nIconTextDis/2, 0);
            }

            // draw messages
            if( m_strMessage.Length > 0 )
            {
                // The text is centred vertically and left-aligned in the remaining rectangle. A
                // message too long for the area is trimmed at a word boundary with an ellipsis.
                StringFormat fmt = StringFormat.GenericDefault;
                fmt.FormatFlags = StringFormatFlags.NoClip;
                fmt.Trimming = StringTrimming.EllipsisWord;
                fmt.LineAlignment = StringAlignment.Center;
                fmt.Alignment = StringAlignment.Near;
                // The Graphics is shared with the rest of the paint pass, so the caller's
                // rendering hint is saved here and restored after drawing.
                TextRenderingHint hint = pea.Graphics.TextRenderingHint;
                pea.Graphics.TextRenderingHint = m_renderHint;
                // Text colour follows the same skin choice as the background.
                SolidBrush brush = new SolidBrush( Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor);
                pea.Graphics.DrawString(m_strMessage, this.Font, brush, rect,fmt);
                brush.Dispose();
                fmt.Dispose();
                pea.Graphics.TextRenderingHint = hint;
            }
        }
        #endregion
        private void DialogMessageBox_Load(object sender, System.EventArgs e)
        {

        }

        private void DialogMessageBox_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the buttons anchored to the bottom-right whenever the size changes.
            LocationButton();
        }
        private void Btn_Click(object sender, System.EventArgs e)
        {
            //initial the owner
            Owner = null;

            // The clicked button's preset DialogResult is copied to the form. Setting it on a
            // modal form ends ShowDialog with that value. A sender that is not a
            // System.Windows.Forms.Button leaves the result unchanged.
            System.Windows.Forms.Button btn = sender as System.Windows.Forms.Button;
            if (btn != null)
            {
                this.DialogResult = btn.DialogResult;
            }
        }

        /// <summary>
        /// Closing through the base class's close button clears Owner as well, matching Btn_Click.
        /// </summary>
        protected override void OnBtnClose(object sender, System.EventArgs e)
        {
            //initial the owner
            Owner = null;
            base.OnBtnClose(sender, e);
        }
    }
}
