/*
 * A WinForms context menu that paints itself with a flat skin: a grey background, a two-piece
 * caption bitmap across the top, a title bitmap unless UserDefinedTitle is set, a two-tone border
 * whose inner colour follows Common.SkinStyle, and hover highlighting. The constructor installs
 * the nested renderer, and the ToolStrip then calls it back through Initialize, InitializeItem and
 * the OnRender overrides. Mouse handlers store a hover colour in each item's BackColor, which the
 * item-background override reads back when painting. Caption and title bitmaps are static, loaded
 * lazily once and shared by every instance.
 */
namespace Framework.UIComponent
{
	using System;

	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Runtime.InteropServices;

	public class ContextMenuStrip : System.Windows.Forms.ContextMenuStrip
	{
		private Label placeHolderLabel = new Label();
		private ToolStripControlHost placeHolder;
		/// <summary>
		/// Each caption half is drawn at captionWidth by captionHeight, so Initialize sets the
		/// strip's minimum width to twice captionWidth (252) to fit both halves side by side.
		/// </summary>
		private static int captionWidth = 126;
		private static int captionHeight = 21;
		private static int captiontitleWidth = 117;
		private static int captiontitleHeight = 15;
		/// <summary>
		/// Starts at 0 and is overwritten by every constructor with the caption-derived minimum
		/// width; being static, the last value written is what all instances and renderers read.
		/// </summary>
		private static int minimumItemWidth = 0;
		/// <summary>
		/// When true, OnRenderToolStripBackground skips the title bitmap and leaves the caption bar
		/// without a title; the renderer reads the field directly through its owning menu.
		/// </summary>
		private bool userDefinedTitle = false;
		public bool UserDefinedTitle
		{
			get
			{
				return this.userDefinedTitle;
			}
			set
			{
				this.userDefinedTitle = value;
			}
		}
		public static int MinimumItemWidth
		{
			get
			{
				return minimumItemWidth;
			}
		}

		private static System.Drawing.Bitmap captionTitle = null;
		/// <summary>
		/// Loaded on first access and then reused by every menu for the rest of the process.
		/// </summary>
		private static System.Drawing.Bitmap CaptionTitle
		{
			get
			{
				if (captionTitle == null)
				{
					captionTitle = Utility.Drawing.preRender(ContextMenuStripRes.MenuTitle);
				}
				return captionTitle;
			}
		}

		private static Bitmap[] captionImages = null;
		/// <summary>
		/// Built on first access, and the skin at that moment decides which left/right pair is
		/// loaded; a later skin change does not reload them. Slots are addressed by CaptionSections
		/// values, and the Consumer branch also fills captionM.
		/// </summary>
		private static Bitmap[] CaptionImages
		{
			get
			{
				if (captionImages == null)
				{
					captionImages = new Bitmap[(int)CaptionSections.Count];
					if (captionImages != null)
					{
						if (Common.SkinStyle != Common.SkinEnum.Consumer)
						{
							captionImages[(int)CaptionSections.Left] = Utility.Drawing.preRender(ContextMenuStripRes.MenuCaption_L);
							captionImages[(int)CaptionSections.Rigth] = Utility.Drawing.preRender(ContextMenuStripRes.MenuCaption_R);
						}
						else
						{
							captionImages[(int)CaptionSections.Left] = Utility.Drawing.preRender(ContextMenuStripRes.MenuCaption_L1);
							captionImages[(int)CaptionSections.Rigth] = Utility.Drawing.preRender(ContextMenuStripRes.MenuCaption_R1);
							captionM = Utility.Drawing.preRender(ContextMenuStripRes.MenuCaption_M);
						}
					}
				}
				return captionImages;
			}
		}

		private static Bitmap captionM = null;
		/// <summary>
		/// Values index CaptionImages; Count sizes that array.
		/// </summary>
		private enum CaptionSections
		{
			Left = 1,
			Rigth = 2,
			Count = 3
		}

		/// <summary>
		/// The rect field is shared between background and drop-down painting, and DrawBorder is
		/// always called with whatever rect holds at that point.
		/// </summary>
		internal class AlririoContextMenuStripRenderer : ToolStripRenderer
		{
			/// <summary>
			/// the background color used in all parts except separator line
			/// </summary>
			private static Color backgroundColor
			{
				get
				{
					if (_backgroundColor == Color.Empty)
					{
						_backgroundColor = Color.FromArgb(234, 234, 234);
					}

					return _backgroundColor;
				}
			}

			private ToolStrip toolStrip = null;
			/// <summary>
			/// Scratch rectangle reused for each successive caption image; its values carry over
			/// from one DrawImage call to the next.
			/// </summary>
			private Rectangle backgroundRect = new Rectangle();

			/// <summary>
			/// Horizontal inset of the title bitmap from the caption's left edge.
			/// </summary>
			private readonly int vSpacing = 5;

			/// <summary>
			/// disabled text color
			/// </summary>
			private Color disabledTextColor = Common.commonDisabledTextColor;

			/// <summary>
			/// The skin is read only on first use; the result is cached per renderer.
			/// </summary>
			private Color enabledTextColor
			{
				get
				{
					if (_enabledTextColor == Color.Empty)
					{
						_enabledTextColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor;
					}
					return _enabledTextColor;
				}
			}
			Color _enabledTextColor = Color.Empty;

			/// <summary>
			/// hovered background color
			/// </summary>
			private Color hoveredItemBGColor
			{
				get
				{
					if (_hoveredItemBGColor == Color.Empty)
					{
						_hoveredItemBGColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Color.FromArgb(164, 218, 161) : Color.FromArgb(119, 207, 247);
					}

					return _hoveredItemBGColor;
				}
			}
			Color _hoveredItemBGColor = Color.Empty;

			// establish the reference to the item
			System.Windows.Forms.Label placeHolderLabel = new System.Windows.Forms.Label();
			ToolStripControlHost placeHolder = null;

			ContextMenuStrip contextMenuStrip = null;

			Rectangle rect = Rectangle.Empty;

			#region
			/// <summary>
			/// Keeps the owning menu so background rendering can consult its userDefinedTitle
			/// field.
			/// </summary>
			public AlririoContextMenuStripRenderer(ContextMenuStrip ctxmenustrip)
			{
				placeHolderLabel.Size = new Size(minimumItemWidth, 30);
				placeHolderLabel.BackColor = System.Drawing.Color.Transparent;

				placeHolder = new ToolStripControlHost(placeHolderLabel, "Place Holder");
				placeHolder.BackColor = System.Drawing.Color.Transparent;
				placeHolder.Size = new Size(minimumItemWidth, 30);

				contextMenuStrip = ctxmenustrip;
			}
			#endregion
			#region
			/// <summary>
			/// Layout stays suspended while base initialisation, font and minimum size are applied,
			/// so the strip lays out once on ResumeLayout.
			/// </summary>
			protected override void Initialize(ToolStrip toolStripP)
			{
				this.toolStrip = toolStripP;
				toolStrip.SuspendLayout();

				base.Initialize(this.toolStrip);

				toolStrip.Font = new Font("Segoe UI", 9, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
				toolStrip.MinimumSize = new Size(captionWidth * 2, 0);
				toolStrip.ResumeLayout();
			}
			#endregion
			#region
			/// <summary>
			/// Initialize the render in item instead of in control instance to customize each item's property
			/// </summary>
			/// <param name="item"></param>
			protected override void InitializeItem(ToolStripItem item)
			{
				// Only ToolStripMenuItem gets handlers; separators and hosted controls pass
				// through untouched. Children of the item's drop-down are wired for hover only,
				// one level deep.
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null)
				{
					menuItem.AutoSize = true;
					menuItem.MouseEnter += new EventHandler(MenuItem_MouseEnter);
					menuItem.MouseLeave += new EventHandler(MenuItem_MouseLeave);
					menuItem.EnabledChanged += new EventHandler(MenuItem_EnabledChanged);

					menuItem.DropDown.Opening += new System.ComponentModel.CancelEventHandler(DropDown_Opening);
					menuItem.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);
					menuItem.DropDown.DropShadowEnabled = false;

					if (menuItem.HasDropDownItems)
					{
						foreach (ToolStripItem dropDownItem in menuItem.DropDownItems)
						{
							ToolStripMenuItem subItem = dropDownItem as ToolStripMenuItem;
							if (subItem == null)
							{
								continue;
							}
							subItem.MouseEnter += new EventHandler(MenuItem_MouseEnter);
							subItem.MouseLeave += new EventHandler(MenuItem_MouseLeave);
						}
					}
				}
			}
			#endregion

			#region
			// Event handler

			private void MenuItem_EnabledChanged(object sender, System.EventArgs e)
			{
				// Mirrors the item's Enabled state onto its drop-down so a disabled parent cannot
				// show an active submenu; items without children are left alone.
				ToolStripMenuItem ms = sender as ToolStripMenuItem;
				if (ms != null && ms.HasDropDownItems)
				{
					if (!ms.Enabled)
					{
						ms.DropDown.Enabled = false;
					}
					else
					{
						ms.DropDown.Enabled = true;
					}
				}
			}

			/// <summary>
			/// Paired with MouseEnter: because OnRenderMenuItemBackground fills using the item's
			/// BackColor, these two handlers decide the highlight colour.
			/// </summary>
			private void MenuItem_MouseLeave(object sender, System.EventArgs e)
			{
				ToolStripMenuItem ms = sender as ToolStripMenuItem;
				if (ms != null)
				{
					ms.BackColor = backgroundColor;
					ms.Invalidate();
				}
			}

			private void MenuItem_MouseEnter(object sender, System.EventArgs e)
			{
				ToolStripMenuItem ms = sender as ToolStripMenuItem;
				if (ms != null)
				{
					ms.BackColor = hoveredItemBGColor;
					ms.Invalidate();
				}
			}

			/// <summary>
			/// Paint is attached on Opening and detached on Closing, so an open drop-down carries
			/// one subscription; removal with a new delegate works because delegates compare by
			/// target and method.
			/// </summary>
			private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
			{
				ToolStripDropDownMenu ms = sender as ToolStripDropDownMenu;
				if (ms != null)
				{
					ms.Paint -= new PaintEventHandler(DropDownMenu_Paint);
				}
			}

			private void DropDown_Opening(object sender, CancelEventArgs e)
			{
				ToolStripDropDownMenu ms = sender as ToolStripDropDownMenu;
				if (ms != null)
				{
					ms.Paint += new PaintEventHandler(DropDownMenu_Paint);
				}
			}

			/// <summary>
			/// Fills the clip rectangle, then replaces rect with the full client rectangle so the
			/// border is drawn around the whole drop-down even when only part of it repaints. If
			/// the sender is not a ToolStripDropDownMenu, the border is drawn around the clip
			/// rectangle instead. GDI+ ExternalException is swallowed so painting continues.
			/// </summary>
			private void DropDownMenu_Paint(object sender, PaintEventArgs e)
			{
				using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(backgroundColor))
				{
					try
					{
						rect = e.ClipRectangle;

						e.Graphics.FillRectangle(brush, rect);
					}
					catch (ExternalException)
					{
					}
				}

				ToolStripDropDownMenu ms = sender as ToolStripDropDownMenu;
				if (ms != null)
				{
					rect = ms.ClientRectangle;
				}

				DrawBorder(e.Graphics, rect);
			}
			#endregion

			#region
			/// <summary>
			/// Draw the border use in renderer event handler(The rect automaticlly meets UI design requirement)
			/// </summary>
			/// <param name="g"></param>
			/// <param name="rectP"></param>
			private void DrawBorder(Graphics g, Rectangle rectP)
			{
				// The outer black rectangle sits on the edge and the inner one is inset by one
				// pixel; DrawRectangle covers width+1 pixels, hence the -1 and -3. For 200x100,
				// the outer rectangle spans 0..199 and the inner starts at (1,1) with size 197x97,
				// ending at 198.
				using (Pen outerPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0, 0, 0)))
					g.DrawRectangle(outerPen, rectP.X, rectP.Y, rectP.Width - 1.0f, rectP.Height - 1.0f);

				if (Common.SkinStyle == Common.SkinEnum.Consumer)
				{
					using (Pen innerPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(80, 147, 31)))
						g.DrawRectangle(innerPen, rectP.X + 1.0f, rectP.Y + 1.0f, rectP.Width - 3.0f, rectP.Height - 3.0f);
				}
				else
				{
					using (Pen innerPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(15, 122, 153)))
						g.DrawRectangle(innerPen, rectP.X + 1.0f, rectP.Y + 1.0f, rectP.Width - 3.0f, rectP.Height - 3.0f);
				}
			}

			/// <summary>
			/// Draw part of the border
			/// </summary>
			/// <param name="graphic"></param>
			/// <param name="texture"></param>
			/// <param name="rectP"></param>
			private void drawBorderPart(Graphics graphic, Bitmap texture, Rectangle rectP)
			{
				if (texture == null)
				{
					return;
				}

				using (TextureBrush brush = new TextureBrush(texture, System.Drawing.Drawing2D.WrapMode.Tile))
				{
					brush.TranslateTransform(rectP.X, rectP.Y);
					try
					{
						graphic.FillRectangle(brush, backgroundRect);
					}
					catch (ExternalException)
					{
					}
				}
			}
			#endregion

			#region
			/// <summary>
			/// Render the back ground of toolstrip
			/// </summary>
			/// <param name="e"></param>
			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				// Order matters: fill, then border, then caption images, so the caption is painted
				// over the top edge of the border.
				using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(backgroundColor))
				{
					try
					{
						rect = e.AffectedBounds;
						e.Graphics.FillRectangle(brush, rect);
					}
					catch (ExternalException)
					{
					}
				}

				DrawBorder(e.Graphics, rect);

				backgroundRect.X = 0;
				backgroundRect.Y = 0;
				backgroundRect.Width = captionWidth;
				backgroundRect.Height = captionHeight;
				e.Graphics.DrawImage(CaptionImages[(int)CaptionSections.Left], backgroundRect);

				// Left half at (0,0,126,21), right half at (126,0,126,21); the right image reuses
				// the width and height left in backgroundRect.
				backgroundRect.X = backgroundRect.X + backgroundRect.Width;
				e.Graphics.DrawImage(CaptionImages[(int)CaptionSections.Rigth], backgroundRect);

				backgroundRect.X = vSpacing;
				// Integer division: 21 / 4 = 5, so the title is drawn at (5,5) with height 15.
				backgroundRect.Y = captionHeight / 4;
				backgroundRect.Height = captiontitleHeight;

				if (!contextMenuStrip.userDefinedTitle)
				{
					backgroundRect.Width = captiontitleWidth;
					e.Graphics.DrawImage(CaptionTitle, backgroundRect);
				}

			}

			#endregion

			#region
			/// <summary>
			/// Render items' background
			/// </summary>
			/// <param name="e"></param>
			protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
			{
				// Stretches a narrower item to the strip width minus one and turns AutoSize off so
				// layout keeps that width. Height also shrinks by one, but only once, since the
				// widened item no longer meets the condition. Example: strip 252, item 200 → item
				// becomes 251 wide.
				if (e.Item.Size.Width < e.ToolStrip.Size.Width - 2)
				{
					e.Item.AutoSize = false;
					e.Item.Size = new Size(e.ToolStrip.Size.Width - 1, e.Item.Size.Height - 1);
				}

				Rectangle rect = new Rectangle(e.Item.ContentRectangle.X + 1, e.Item.ContentRectangle.Y + 1, e.Item.ContentRectangle.Width - 1, e.Item.ContentRectangle.Height - 1);

				// Only the selected, enabled item is filled, so the hover colour appears under the
				// pointer and disabled items never highlight.
				if (e.Item.Selected && e.Item.Enabled)
				{
					using (Brush backgroundBrush = new SolidBrush(e.Item.BackColor))
					{
						try
						{
							e.Graphics.FillRectangle(backgroundBrush, rect);
						}
						catch (ExternalException)
						{
						}
					}
				}
			}
			#endregion
			#region
			/// <summary>
			/// Render arrow
			/// </summary>
			/// <param name="e"></param>
			protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
			{
				if (e.ArrowRectangle.Width > 0)
				{
					// Moves the submenu arrow to sit 7 pixels in from the item's right edge; items
					// with a zero-width arrow keep the default.
					e.ArrowRectangle = new Rectangle(e.Item.Size.Width - e.ArrowRectangle.Width - 7, e.ArrowRectangle.Y, e.ArrowRectangle.Width, e.ArrowRectangle.Height);
				}

				base.OnRenderArrow(e);
			}
			#endregion

			#region
			/// <summary>
			/// Render item text
			/// </summary>
			/// <param name="e"></param>
			protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
			{
				// Colour follows the enabled state and skin; the text rectangle starts at a fixed
				// x of 16 and is 20 pixels narrower than the content area.
				if (e.Item.Enabled)
				{
					//颜色
					if (Common.SkinStyle != Common.SkinEnum.Consumer)
					{
						e.TextColor = Common.commercialEnabledTextColor;
					}
					else
					{
						e.TextColor = Common.consumerEnabledTextColor;
					}
				}
				else
				{
					e.TextColor = Common.commonDisabledTextColor;
				}

				e.TextRectangle = new Rectangle(16, 1, e.Item.ContentRectangle.Width - 20, e.Item.ContentRectangle.Height);

				// A fresh font is created for each call and disposed only after the base class has
				// drawn with it.
				e.TextFont = new Font("Segoe UI", 9, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

				base.OnRenderItemText(e);
				e.TextFont.Dispose();
			}
			#endregion

			#region
			/// <summary>
			/// Render each item's splitter;(Manually draw a separator line, different with Separator inside)
			/// </summary>
			/// <param name="e"></param>
			protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
			{
				try
				{
					// A black line with a white line one pixel below it, across the item's
					// vertical middle, from x=6 to 15 pixels short of the strip's right edge.
					e.Graphics.DrawLine(Pens.Black, 6, e.Item.Height / 2, e.ToolStrip.Width - 15, e.Item.Height / 2);
					e.Graphics.DrawLine(Pens.White, 6, e.Item.Height / 2 + 1, e.ToolStrip.Width - 15, e.Item.Height / 2 + 1);
				}
				catch (ExternalException)
				{
				}
			}
			#endregion

			#region
			/// <summary>
			/// Render a check icon
			/// </summary>
			/// <param name="e"></param>
			protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
			{
				// Draws the check bitmap at a fixed (7,6) and its natural size, whatever the
				// item's image rectangle is; the base check drawing is not called.
				Rectangle rectP = new Rectangle(7, 6, ContextMenuStripRes.Check_P.Width, ContextMenuStripRes.Check_P.Height);
				e.Graphics.DrawImage(ContextMenuStripRes.Check_P, rectP);
			}
			#endregion

			/// <summary>
			/// Background Color Else than separator
			/// </summary>
			static Color _backgroundColor = Color.Empty;
		}

		/// <summary>
		/// First access to CaptionImages here loads the caption bitmaps. The minimum width is the
		/// sum of both caption widths minus 2, and it is also copied into the static
		/// minimumItemWidth. A transparent, zero-width, 30-pixel-high placeholder is then added as
		/// the first item.
		/// </summary>
		public ContextMenuStrip()
		{
			InitializeComponent();

			this.BackColor = Color.FromArgb(234, 234, 234);
			this.Renderer = new AlririoContextMenuStripRenderer(this);
			this.DropShadowEnabled = false;

			this.MinimumSize = new Size(CaptionImages[(int)CaptionSections.Left].Width + CaptionImages[(int)CaptionSections.Rigth].Width - 2, 0);
			minimumItemWidth = this.MinimumSize.Width;

			placeHolderLabel.Size = new Size(0, 30);
			placeHolderLabel.BackColor = System.Drawing.Color.Transparent;

			placeHolder = new ToolStripControlHost(placeHolderLabel, "PlaceHolder");
			placeHolder.Size = new Size(0, 30);
			placeHolder.BackColor = System.Drawing.Color.Transparent;
			base.Items.Add(placeHolder);
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Registers the menu with the container so it is disposed along with it.
		/// </summary>
		public ContextMenuStrip(System.ComponentModel.IContainer container) 
			: this()
		{
			container.Add(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; everything else is left to the base
			// class.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
