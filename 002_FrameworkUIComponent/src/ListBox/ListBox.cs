/*
 * Owner-drawn list box that paints its own two-tone border and draws each row with optional icons,
 * with colours that depend on selection and enabled state. Colour getters fill in defaults on
 * first read, some chosen by Common.SkinStyle. The back colour, text colour and font setters also
 * push the value into the base control. WndProc lets the base paint the non-client frame, then
 * draws the border over it through MemDC. OnDrawItem paints each row's background, icons and text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Framework.UIComponent.Utility;

namespace Framework.UIComponent.ListBox
{
  /// <summary>
  /// Reuses the stock list box toolbox icon.
  /// </summary>
  [ToolboxBitmap(typeof(System.Windows.Forms.ListBox))]
  public class ListBox : System.Windows.Forms.ListBox
  {
    private IContainer components = null;

    /// <summary>
    /// Color.Empty means not set: each getter swaps in its default on first read, and setting Empty
    /// again brings the default back.
    /// </summary>
    private Color outerBorderColor = Color.Empty;
    private Color innerBorderColor = Color.Empty;
    private Color backColor = Color.Empty;
    private Color selectedItemBackColor = Color.Empty;
    private Color enabledTextColor = Color.Empty;

    /// <summary>
    /// Sets the icon slot offsets used in OnDrawItem; the drawn icon rectangle is fixed at 16x16.
    /// </summary>
    private Size imageSize = new Size(16, 16);

    private Font textFont = null;

    public ListBox()
    {
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);

      InitializeComponent();

      BorderStyle = BorderStyle.Fixed3D;

      // Fixed owner draw sends all row painting to OnDrawItem.
      DrawMode = DrawMode.OwnerDrawFixed;

      // This sets Font directly, so TextFont still returns null until it is assigned.
      Font = new Font("Segoe UI", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }

    public Color OuterBorderColor
    {
      get
      {
        if (outerBorderColor == Color.Empty) outerBorderColor = Color.FromArgb(155, 155, 155);
        return outerBorderColor;
      }
      set
      {
        outerBorderColor = value;
      }
    }

    public Color InnerBorderColor
    {
      get
      {
        if (innerBorderColor == Color.Empty) innerBorderColor = Color.FromArgb(226, 226, 226);
        return innerBorderColor;
      }
      set
      {
        innerBorderColor = value;
      }
    }

    public Color ListBoxBackColor
    {
      get
      {
        if (backColor == Color.Empty) backColor = Color.White;
        return backColor;
      }
      set
      {
        backColor = value;
        // Only the setter reaches base.BackColor; the white default from the getter is not pushed
        // to the base control.
        base.BackColor = backColor;
      }
    }

    public Color SelectedItemBackColor
    {
      get
      {
        if (selectedItemBackColor == Color.Empty)
        {
          // The skin is read once, at first access, and the result is cached, so a later skin
          // change does not alter it.
          selectedItemBackColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Color.FromArgb(135, 193, 63) : Color.FromArgb(98, 212, 255);
        }
        return selectedItemBackColor;
      }
      set
      {
        selectedItemBackColor = value;
      }
    }

    public Color EnabledTextColor
    {
      get
      {
        if (enabledTextColor == Color.Empty)
        {
          enabledTextColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor;
        }
        return enabledTextColor;
      }
      set
      {
        enabledTextColor = value;
        base.ForeColor = enabledTextColor;
      }
    }

    public Font TextFont
    {
      get { return textFont; }
      set
      {
        textFont = value;
        base.Font = textFont;
      }
    }

    protected override void WndProc(ref Message m)
    {
      switch (m.Msg)
      {
        case 0x0085: // WM_NCPAINT: sent when the non-client area needs to be painted.
          {
            // The base call comes first so the standard frame is painted, and the custom border is
            // then drawn over it.
            base.WndProc(ref m);

            using (MemDC memDC = new MemDC(m.HWnd, Width, Height))
            {
              using (Graphics graphics = memDC.GetGraphics())
              {
                Rectangle rect = Rectangle.Ceiling(graphics.VisibleClipBounds);
                PaintBorder(graphics, rect);
              }
            }
          }
          break;
        default: base.WndProc(ref m); break;
      }
    }

    private void PaintBorder(Graphics graphics, Rectangle rect)
    {
      if (Width <= 0 || Height <= 0) return;

      int x = rect.Left;
      int y = rect.Top;
      // Minus one because a one-pixel pen covers w+1 pixels; at width 100 the outer line spans
      // pixels 0 to 99.
      int w = rect.Width - 1;
      int h = rect.Height - 1;

      using (Pen pen = new Pen(OuterBorderColor))
      {
        graphics.DrawRectangle(pen, x, y, w, h);
      }

      // This insets the inner rectangle by one pixel on each side; at width 100 it spans pixels 1
      // to 98.
      ++x;
      ++y;
      w -= 2;
      h -= 2;

      using (Pen pen = new Pen(InnerBorderColor))
      {
        graphics.DrawRectangle(pen, x, y, w, h);
      }
    }

    protected override void OnMeasureItem(MeasureItemEventArgs e)
    {
      base.OnMeasureItem(e);

      // An index of -1 has no item to measure.
      if (e.Index == -1) return;

      if (Items.Count <= 0) return;

      SizeF itemSize = e.Graphics.MeasureString(Items[e.Index].ToString(), Font);

      // Six pixels of padding are added to the truncated text height; a height of 15.9 gives 21.
      e.ItemHeight = ((int) itemSize.Height) + 6;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      if (e.Index < 0 || Items.Count <= 0) return;

      using (StringFormat strFormat = new StringFormat())
      {
        strFormat.Alignment = StringAlignment.Near;
        strFormat.LineAlignment = StringAlignment.Center;
        strFormat.FormatFlags = StringFormatFlags.NoWrap;
        strFormat.Trimming = StringTrimming.None;

        // A selected row is filled with SelectedItemBackColor; other rows use the default
        // background.
        if ((e.State & DrawItemState.Selected) != 0)
        {
          // To avoid ExternalException (parameter incorrect)
          try
          {
            using (SolidBrush brush = new SolidBrush(SelectedItemBackColor))
            {
              e.Graphics.FillRectangle(brush, e.Bounds);
            }
          }
          catch (ExternalException)
          {
          }
        }
        else
        {
          e.DrawBackground();
        }

        // This centres the 16-pixel icon vertically; with bounds at Y 40 and height 20 it gives 40
        // + 10 - 8 = 42.
        int y = e.Bounds.Y + e.Bounds.Height / 2 - imageSize.Height / 2;
        var imageRect = new Rectangle(e.Bounds.X + 2, y, 16, 16);

        Rectangle stringRect;
        // The type check is exact, so a subclass of ListBoxItem is drawn as plain text across the
        // full bounds.
        if (Items[e.Index].GetType() == typeof(ListBoxItem))
        {
          var item = (ListBoxItem)Items[e.Index];

          if (item.Image != null)
          {
            e.Graphics.DrawImage(item.Image, imageRect);
            imageRect.X += imageSize.Width;
          }

          if (item.SecondImage != null)
          {
            // Adds a three-pixel gap before the second icon.
            imageRect.X += 3;

            e.Graphics.DrawImage (item.SecondImage, imageRect);
            imageRect.X += imageSize.Width;
          }

          // Text starts 5 pixels past the last icon drawn, where imageRect.X now stands; with no
          // icon or one, that is past the first slot, Bounds.X + 18, so text sits at Bounds.X +
          // 23. NoIndent draws text over the full bounds, across any icons.
          int textLeft = Math.Max(imageRect.X, e.Bounds.X + 2 + imageSize.Width) + 5;
          stringRect = item.NoIndent ? e.Bounds : new Rectangle(textLeft, e.Bounds.Y, e.Bounds.Right - textLeft, e.Bounds.Height);
        }
        else
        {
          stringRect = e.Bounds;
        }

        // The colour comes from the control's enabled state, not from the item.
        using (SolidBrush brush = new SolidBrush(Enabled ? EnabledTextColor : Common.commonDisabledTextColor))
        {
          e.Graphics.DrawString(Items[e.Index].ToString(), Font, brush, stringRect, strFormat);
        }
      }
    }
  }
}
