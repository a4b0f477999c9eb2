/*
 * Replaces the standard text box border with a skinned, rounded two-line border drawn in the
 * non-client area. Mouse handlers set currentState. Mouse, focus-loss, enable and text changes
 * then repaint through drawNonClientArea, which copies the window image to an off-screen bitmap,
 * draws the border for the state and skin on it, and copies it back. The skin, read from Common at
 * construction, picks the text colour and a shared caret image. Each focus gain turns that image
 * into a custom caret, which is released when focus is lost. Resizing rebuilds a window region
 * that cuts off the four corner pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Framework.UIComponent.Utility;
using Graph = Framework.UIComponent.Utility.Drawing;
using Framework.UIComponent;

namespace Framework.UIComponent
{
	[ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
	public class TextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Holds the HBITMAP behind the caret while the box has focus, and is IntPtr.Zero once
		/// focus is lost.
		/// </summary>
		private IntPtr bHCaret;
		/// <summary>
		/// Only the mouse handlers set this: HOVER on enter, PRESSED on down, and NORMAL on leave
		/// and up.
		/// </summary>
		private Common.ControlStateEnum currentState;
        /// <summary>
        /// Because the caret image is static, all text boxes share one. Each constructor replaces
        /// it with the image for the skin active at that moment.
        /// </summary>
        static Bitmap Caret = null;
        public new Color ForeColor
        {
            get
            {
                // The enabled text colour of the current skin, set by the constructor, until a
                // caller sets another.
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
		public TextBox()
		{
			currentState = Common.ControlStateEnum.NORMAL;
            // Only the Consumer skin gets the consumer colour; every other skin gets the
            // commercial one. The caret choice below tests for Commercial instead.
            base.ForeColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor;
            Size = new System.Drawing.Size(105, 20);
			AutoSize = true;
			Font = new Font("Segoe UI", 9F);
			if (Common.SkinStyle == Common.SkinEnum.Commercial)
			{
				Caret = Graph.preRender(TextBoxRes.Caret);
			}
			else
			{
				Caret = Graph.preRender(TextBoxRes.Caret1);
			}
		}
        /// <summary>
        /// Paints a lighter inner rounded path inset by one pixel and a darker outer path on the
        /// edge. For a 105 by 20 box the inner rectangle is 1,1,102,18 and the outer one is
        /// 0,0,104,18. A state with no case here draws nothing.
        /// </summary>
        private void DrawTextBorder(Graphics g, Common.ControlStateEnum c)
        {
            Rectangle borderRect;
            switch(c)
            {
                case Common.ControlStateEnum.NORMAL:
                    {
                        if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        {
                            borderRect = new Rectangle(1, 1, Width - 3, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(189, 223, 236), 1), RoundedRectangle(borderRect, 2, 0));

                            borderRect = new Rectangle(0, 0, Width - 1, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(5, 98, 145), 1), RoundedRectangle(borderRect, 2, 0));
                        }
                        else
                        {
                            borderRect = new Rectangle(1, 1, Width - 3, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(220, 235, 191), 1), RoundedRectangle(borderRect, 2, 0));

                            borderRect = new Rectangle(0, 0, Width - 1, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(90, 153, 44), 1), RoundedRectangle(borderRect, 2, 0));
                        }
                    }
                    break;
                // Hover uses the same orange pair under both skins.
                case Common.ControlStateEnum.HOVER:
                    {
                        borderRect = new Rectangle(1, 1, Width - 3, Height - 2);
                        g.DrawPath(new Pen(Color.FromArgb(255, 226, 165), 1), RoundedRectangle(borderRect, 2, 0));

                        borderRect = new Rectangle(0, 0, Width - 1, Height - 2);
                        g.DrawPath(new Pen(Color.FromArgb(255, 171, 19), 1), RoundedRectangle(borderRect, 2, 0));
                    }
                    break;
                case Common.ControlStateEnum.PRESSED:
                    {
                        if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        {
                            borderRect = new Rectangle(1, 1, Width - 3, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(126, 158, 173), 1), RoundedRectangle(borderRect, 2, 0));

                            borderRect = new Rectangle(0, 0, Width - 1, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(0, 65, 94), 1), RoundedRectangle(borderRect, 2, 0));
                        }
                        else
                        {
                            borderRect = new Rectangle(1, 1, Width - 3, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(176, 201, 108), 1), RoundedRectangle(borderRect, 2, 0));

                            borderRect = new Rectangle(0, 0, Width - 1, Height - 2);
                            g.DrawPath(new Pen(Color.FromArgb(52, 106, 15), 1), RoundedRectangle(borderRect, 2, 0));
                        }
                    }
                    break;
            }
                    }
        #region Helper Functions
        /// <summary>
        /// Builds a closed path from four quarter arcs, each with a diameter of twice the radius,
        /// running clockwise from the top-left corner and inset by margin on all sides. With radius
        /// 2, margin 0 and the rectangle 0,0,104,18, the arcs sit in 4 by 4 boxes at x 0 and 100
        /// and at y 0 and 14. CloseFigure joins the last arc to the first.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath RoundedRectangle(Rectangle boundingRect, int cornerRadius, int margin)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddArc(boundingRect.X + margin, boundingRect.Y + margin, cornerRadius * 2, cornerRadius * 2, 180, 90);
            path.AddArc(boundingRect.X + boundingRect.Width - margin - cornerRadius * 2, boundingRect.Y + margin, cornerRadius * 2, cornerRadius * 2, 270, 90);
            path.AddArc(boundingRect.X + boundingRect.Width - margin - cornerRadius * 2, boundingRect.Y + boundingRect.Height - margin - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            path.AddArc(boundingRect.X + margin, boundingRect.Y + boundingRect.Height - margin - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            path.CloseFigure();
            return path;
        }
        #endregion

		protected void drawNonClientArea()
		{

			// A box with no border has no non-client border to paint.
			if ((BorderStyle == System.Windows.Forms.BorderStyle.None))
			{
				return;
			}
			// The window DC covers the whole window, border included, so the border can be drawn
			// where client painting does not reach.
			IntPtr hDC = WIN32.GetWindowDC(Handle);
			IntPtr srcDC = WIN32.CreateCompatibleDC(hDC);
			IntPtr bitmap = WIN32.CreateCompatibleBitmap(hDC, Width, Height);
			IntPtr oldBitmap = WIN32.SelectObject(srcDC, bitmap);
			// The current window image is copied into the memory bitmap first. The border is drawn
			// over that copy, and a single copy back replaces the screen without erasing what was
			// already shown.
			WIN32.BitBlt(srcDC, 0, 0, Width, Height, hDC, 0, 0, 0x00CC0020);

			//绘制边框
			Graphics g = Graphics.FromHdc(srcDC);
			Rectangle clip = Rectangle.Ceiling(g.VisibleClipBounds);

			

            // A disabled box ignores currentState and always gets the grey pair.
            if (Enabled)
            {
                DrawTextBorder(g, currentState);
            }
            else
            {
                Rectangle borderRect;
                borderRect = new Rectangle(1, 1, Width - 3, Height - 2);
                g.DrawPath(new Pen(Color.FromArgb(219, 219, 219), 1), RoundedRectangle(borderRect, 2, 0));

                borderRect = new Rectangle(0, 0, Width - 1, Height - 2);
                g.DrawPath(new Pen(Color.FromArgb(177, 177, 177), 1), RoundedRectangle(borderRect, 2, 0));
            }

			g.Dispose();
			//内存中位图，输出
			WIN32.BitBlt(hDC, 0, 0, Width, Height, srcDC, 0, 0, 0x00CC0020);
			// GDI objects are freed in the reverse order of their creation, the bitmap once the DC
			// holds its first one again, and the window DC goes back to the system last.
			WIN32.SelectObject(srcDC, oldBitmap);
			WIN32.DeleteObject(bitmap);
			WIN32.DeleteDC(srcDC);
			WIN32.ReleaseDC(Handle, hDC);
		}

		protected override void WndProc(ref Message m)
		{
			int msg = m.Msg;
			switch (msg)
			{
			case 0x0085: // WM_NCPAINT
				// Under the Consumer skin the default non-client painting runs first and the
				// custom border is drawn over it. Under other skins the default painting is
				// skipped and only the custom border is drawn.
				if (IntPtr.Size == 3 || Common.SkinStyle == Common.SkinEnum.Consumer)
				{
					base.WndProc(ref m);
				}
				drawNonClientArea();
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			currentState = Common.ControlStateEnum.HOVER;
			drawNonClientArea();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			currentState = Common.ControlStateEnum.NORMAL;
			drawNonClientArea();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Releasing the button returns the state to NORMAL even while the pointer is still
			// over the box. HOVER returns only on the next MouseEnter.
			currentState = Common.ControlStateEnum.NORMAL;
			drawNonClientArea();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			currentState = Common.ControlStateEnum.PRESSED;
			drawNonClientArea();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// Repainting swaps between the grey disabled border and the state border.
			drawNonClientArea();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			WIN32.HideCaret(Handle);
			// The caret made on focus gain goes with the focus, and its bitmap after it.
			WIN32.DestroyCaret();
			WIN32.DeleteObject(bHCaret);
			// Resetting the field means it does not keep a handle that has just been deleted.
			bHCaret = IntPtr.Zero;
			drawNonClientArea();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			drawNonClientArea();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// A new HBITMAP is made from the shared caret image on every focus gain, and deleted
			// when the focus goes. The caret has to be recreated after each focus change because
			// the system caret belongs to only one window at a time.
			bHCaret = Caret.GetHbitmap();
			WIN32.CreateCaret(Handle, bHCaret, 16, 16);
			WIN32.ShowCaret(Handle);
			base.OnGotFocus(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// The old region is disposed and cleared, so the block below builds a fresh region for
			// the new size on every resize.
			if (Region != null)
			{
				Region.Dispose();
				Region = null;
			}
			if (Region == null)
			{
				// Cuts the four one-pixel corners to match the rounded border. For a 105 by 20 box
				// the cut pixels are 0,0, 0,19, 104,0 and 104,19.
				Region insideRegion = new Region(new Rectangle(0, 0, Width, Height));
				insideRegion.Exclude(new Rectangle(0, 0, 1, 1));
				insideRegion.Exclude(new Rectangle(0, Height - 1, 1, 1));
				insideRegion.Exclude(new Rectangle(Width - 1, 0, 1, 1));
				insideRegion.Exclude(new Rectangle(Width - 1, Height - 1, 1, 1));
				Region = insideRegion;
			}
		}
	}

}
