/*
 * Provides a borderless, topmost, semi-transparent popup form that the menu forms derive from.
 * ShowMenu records which edge the menu docks to and which inner panel layout to use, then shows
 * the form. The resulting VisibleChanged event plays a window animation chosen by that edge.
 * OnPaint draws a three-sided outline, the optional inner panel, a black header band and the
 * centred AppName. Controls that implement ITransparentUIComponent are switched to transparency as
 * they are added to the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Framework.UIComponent.Utility;

namespace Framework.UIComponent
{
    public class BaseMenu : System.Windows.Forms.Form
    {
        #region Base Attributes
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the values 1 and 3 are tested. With 1 the outline leaves the top open, and with any
        /// other value it leaves the bottom open. Only 1 and 3 animate on show or hide.
        /// </summary>
        private uint dockEdge = 1u;
        private bool drawInnerBG = true;
        /// <summary>
        /// Painted only while drawInnerBG is set. OnPaint overwrites the width with Width - 16 on
        /// every paint, so only X, Y and Height stay as ShowMenu sets them.
        /// </summary>
        private Rectangle innerBorderRect = new Rectangle(8, 60, 206, 132);
        /// <summary>
        /// An alpha of 51 out of 255 makes the inner panel a faint white wash over the dark back
        /// colour.
        /// </summary>
        private Color menuInnerBackColor = Color.FromArgb(51, 255, 255, 255);

        private String appName = null;
        private float appNamePos = 0.0f;
        public String AppName
        {
            set
            {
                appName = value;
                // The X offset is fixed when the name is set: with a Width of 229 and a measured
                // width of 89 it is 70. A later resize does not recompute it, so the name should
                // be set after the final Width.
                appNamePos = (Width - measureString(appName).Width) / 2.0f;
            }
            get
            {
                return appName;
            }

        }
        #endregion

        #region Override functions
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
            SuspendLayout();
            // 
            // BaseMenu
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(202, 122);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BaseMenu";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "SlideMenuForm";
            TopMost = true;
            ResumeLayout(false);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams Params = base.CreateParams;
                return Params;
            }
        }

        #endregion
        public BaseMenu()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.FromArgb(39, 39, 39);
            Opacity = 0.93;
            // This handler is hooked before anything else is added, so every later control passes
            // through BaseMenu_ControlAdded, including the controls a derived constructor adds.
            ControlAdded += new ControlEventHandler(BaseMenu_ControlAdded);

            InitializeComponent();
            VisibleChanged += new EventHandler(BaseMenu_VisibleChanged);
            SizeChanged += new EventHandler(BaseMenu_SizeChanged);
            Invalidated += new InvalidateEventHandler(BaseMenu_Invalidated);
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].BackColor = Color.Transparent;
            }
            Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        }

        void BaseMenu_ControlAdded(object sender, ControlEventArgs e)
        {
            ITransparentUIComponent ctrlToAdd = e.Control as ITransparentUIComponent;
            // Controls that do not implement ITransparentUIComponent are left as they are.
            if (ctrlToAdd != null) ctrlToAdd.SetTransparency = true;
        }

        void BaseMenu_Invalidated(object sender, InvalidateEventArgs e)
        {
        }

        void BaseMenu_SizeChanged(object sender, EventArgs e)
        {
        }

        void BaseMenu_VisibleChanged(object sender, EventArgs e)
        {
            // The static slideOutMenu switch is shared by every menu. It picks 210 or 10 as the
            // second AnimateWindow argument, for both showing and hiding.
            int animateRange = slideOutMenu ? 210 : 10;
            // The flag sets differ between showing and hiding and are swapped between edges 1 and
            // 3. Any other edge value shows and hides with no animation call.
            if (dockEdge == 1u)
            {
                if (Visible)
                {
                    WIN32.AnimateWindow(Handle, animateRange, 0x00060004);
                }
                else
                {
                    WIN32.AnimateWindow(Handle, animateRange, 0x00070008);
                }
            }
            else if (dockEdge == 3u)
            {
                if (Visible)
                {
                    WIN32.AnimateWindow(Handle, animateRange, 0x00060008);
                }
                else
                {
                    WIN32.AnimateWindow(Handle, animateRange, 0x00070004);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Color outlineColor = Color.FromArgb(182, 226, 226, 226);

            Pen outlinePen = new Pen(outlineColor);
            // Edge 1 draws the left, bottom and right lines, leaving the top open. Every other
            // edge draws the left, top and right lines, leaving the bottom open.
            if (dockEdge == 1u)
            {
                pe.Graphics.DrawLine(outlinePen, 0, 0, 0, Height - 1);//左-垂線
                pe.Graphics.DrawLine(outlinePen, 0, Height - 1, Width - 1, Height - 1);//下--水平
                pe.Graphics.DrawLine(outlinePen, Width - 1, Height - 1, Width - 1, 0);//右-垂線
            }
            else
            {
                pe.Graphics.DrawLine(outlinePen, 0, 0, 0, Height - 1);//左-垂線
                pe.Graphics.DrawLine(outlinePen, 0, 0, Width - 1, 0);//上--水平
                pe.Graphics.DrawLine(outlinePen, Width - 1, Height - 1, Width - 1, 0);//右-垂線
            }
            outlinePen.Dispose();

            if (drawInnerBG)
            {
                // This keeps an 8-pixel margin on each side, matching the rectangle's X of 8: a
                // 229-wide form gets a 213-wide panel.
                innerBorderRect.Width = Width - 16;
                using (SolidBrush innerBrush = new SolidBrush(menuInnerBackColor)) pe.Graphics.FillRectangle(innerBrush, innerBorderRect);
            }
            // The 30-pixel header band is filled after the inner panel and before the name, so the
            // name lands on black. It starts at 1,1 so the outline pixels stay visible.
            Rectangle rect = new Rectangle(1, 1, Width - 2, 30);
            pe.Graphics.FillRectangle(Brushes.Black, rect);
            if (appName != null)
            {
                pe.Graphics.DrawString(appName, Font, Brushes.White, new PointF(appNamePos + 2.5f, 7f));
            }
        }

        protected SizeF measureString(string t)
        {
            using (Graphics g = CreateGraphics())
            using (StringFormat strFormat = new StringFormat())
            {
                strFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                // Trailing spaces count toward the measured width. 500 is the layout width, so
                // longer names are measured as wrapped.
                return g.MeasureString(t, Font, 500, strFormat);
            }
        }

        public virtual void ShowMenu(uint edge, InsideLayout insideLayout)
        {
            // Both fields are set before Show, because the VisibleChanged handler and OnPaint read
            // them while the form appears.
            dockEdge = edge;
            // Only None leaves the inner panel out.
            drawInnerBG = insideLayout != InsideLayout.None;

            // None also takes the 242-high rectangle, but drawInnerBG is false then, so it is
            // never painted.
            if (insideLayout == InsideLayout.Normal)
                innerBorderRect = new Rectangle(8, 60, 206, 132);
            else
                innerBorderRect = new Rectangle(8, 60, 206, 242);
            // Without desktop composition the form is made fully opaque instead of 0.93.
            Opacity = WIN32.DwmIsCompositionEnabled() ? 0.93 : 1f;
            Show();
        }

        public virtual void HideMenu()
        {
            Hide();
        }

        #region Variable define
        /// <summary>
        /// Because this field is static, changing it affects every menu from its next show or hide.
        /// </summary>
        public static bool slideOutMenu = true;
        public enum InsideLayout { None = 0, Normal, Extended }
        #endregion

    }
}
