/*
 * Extends the WinForms list view so that it is drawn almost entirely by hand, in colours chosen by
 * Common.SkinStyle. Reflected NM_CUSTOMDRAW notifications reach WndProc and go to
 * CustomDrawHandler. At prepaint it fills the rows below the last item and the column splitters;
 * at item prepaint it draws each row itself and suppresses the default drawing. The header window
 * is subclassed by the nested ListViewHeader, whose WM_PAINT sends one WM_DRAWITEM per column back
 * to the list view, where DrawHeaderColumn paints it; the header height measured on its first
 * paint is shared with the row layout and with OnColumnClick. The header is attached in
 * OnHandleCreated and released on WM_DESTROY, and the border is redrawn on every WM_NCPAINT, which
 * SizeChanged also forces.
 */
using System;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Framework.UIComponent.Utility;

namespace Framework.UIComponent
{
    /// <summary>
    /// ListView extended class with Skin supports
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.ListView))]
    [ToolboxItem(true)]
    public class ListView : System.Windows.Forms.ListView
    {
        #region Private properties
        /// <summary>
        /// Reflected WM_NOTIFY message
        /// </summary>
        private const int OCM_NOTIFY = 0x204E;
        /// <summary>
        /// Index of the column whose header shows a sort arrow, or -1 for no arrow. It is set only
        /// by OnColumnClick and compared with ColumnHeader.Index in DrawHeaderColumn.
        /// </summary>
        private int m_nLastColClicked = -1;
        /// <summary>
        /// Header height in pixels. It stays 0 until the header's first WM_PAINT measures it, and
        /// it returns to 0 when HeaderStyle is set to None. DrawNoItemRectangle lays rows out from
        /// it, and OnColumnClick invalidates a strip of this height, so before the first header
        /// paint the filler rows start at the top of the client area.
        /// </summary>
        private int m_nHeaderHeight = 0;
        /// <summary>
        /// When true, vertical lines are drawn one pixel inside each column's right edge: in item
        /// rows, in filler rows and in the gap under the header.
        /// </summary>
        private bool m_bColumnSplitter = true;
        /// <summary>
        /// True gives fixed alternating row colours; false takes the colours from the items' own
        /// BackColor. Both DrawItem and DrawNoItemRectangle read this flag.
        /// </summary>
        private bool isCustomBackground = true;
        /// <summary>
        /// Refreshed at the start of each DrawNoItemRectangle call. Only X is used, to shift the
        /// full-height splitters with the horizontally scrolled columns.
        /// </summary>
        private Point m_posCurScroll = new Point(0, 0);
        /// <summary>
        /// Color.Empty marks these two lazily resolved skin colours as not yet computed.
        /// </summary>
        private Color hoverItemBGColor = Color.Empty;
        private Color splitterColor = Color.Empty;
        /// <summary>
        /// Even-row and odd-row colours. When IsCustomBackground is false, DrawNoItemRectangle
        /// overwrites both, so the public properties then report colours read from the items.
        /// </summary>
        private Color customBackgroundColor1 = Common.listViewItemColor1;
        private Color customBackgroundColor2 = Common.listViewItemColor2;
        private Color borderColor = Color.FromArgb(143, 143, 143);
        /// <summary>
        /// The colour is chosen from the skin on first read and cached in splitterColor, so a later
        /// change of Common.SkinStyle does not alter it.
        /// </summary>
        private Color SplitterColor
        {
            get
            {
                if (splitterColor == Color.Empty)
                {
                    splitterColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Color.FromArgb(98, 164, 49) : Color.FromArgb(105, 160, 189);
                }
                return splitterColor;
            }
        }
        /// <summary>
        /// Background for selected rows in DrawItem. It is resolved from the skin once and cached,
        /// in the same way as SplitterColor.
        /// </summary>
        private Color HoveredItemBGColor
        {
            get
            {
                if (hoverItemBGColor == Color.Empty)
                {
                    hoverItemBGColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Color.FromArgb(191, 242, 75) : Color.FromArgb(98, 212, 255);
                }
                return hoverItemBGColor;
            }
        }

        #region Header
        /// <summary>
        /// Header for Windows ListView, used to intercept all messages
        /// </summary>
        private ListViewHeader header;
        /// <summary>
        /// Inner class for handling ListView header messages natively.
        /// </summary>
        internal class ListViewHeader : NativeWindow
        {
            /// <summary>
            /// Owning list view. The header reads its columns and header height from it and sends
            /// it WM_DRAWITEM.
            /// </summary>
            private ListView parent;
            /// <summary>
            /// GDI font handle currently installed in the header, kept so it can be deleted once
            /// the next WM_SETFONT replaces it.
            /// </summary>
            private IntPtr headerFont = IntPtr.Zero;
            /// <summary>
            /// LVM_GETHEADER returns the header window's handle, and AssignHandle routes that
            /// window's messages through WndProc below. The parent's handle must already exist,
            /// which is why OnHandleCreated is where this is constructed.
            /// </summary>
            public ListViewHeader(ListView view)
            {
                parent = view;
                IntPtr hdrWnd = WIN32.SendMessage(parent.Handle, WIN32.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
                AssignHandle(hdrWnd);
            }

            /// <summary>
            /// Takes over header painting, erasing and font setting; every other message goes to
            /// the default header procedure.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case WIN32.WM_PAINT:
                        // Only repaints happen in this area.  If a Windows update occurs then
                        // please return from this message.
                        WIN32.RECT paintArea = new WIN32.RECT();
                        // With an empty update region there is nothing to paint. BeginPaint is
                        // skipped and the message ends without calling the default handler.
                        if (WIN32.GetUpdateRect(m.HWnd, ref paintArea, false) == 0)
                            break;

                        WIN32.PAINTSTRUCT ps = new WIN32.PAINTSTRUCT();
                        // BeginPaint validates the update region and supplies the painted
                        // rectangle used to measure the header height; EndPaint below must pair
                        // with it.
                        IntPtr hDC = WIN32.BeginPaint(m.HWnd, ref ps);
                        Graphics graphics = Graphics.FromHdc(hDC);

                        // Store the header hieght.
                        if (parent.m_nHeaderHeight == 0)
                            parent.m_nHeaderHeight = ps.rcPaint.bottom - ps.rcPaint.top;

                        // Draw the column header buttons.
                        int iIndex = 0;
                        WIN32.RECT itemRect = new WIN32.RECT();
                        // With no columns, DrawHeaderColumn has nothing to draw. Only a one-pixel
                        // line in a skin colour is drawn along the top of the header strip.
                        if (parent.Columns.Count == 0)
                        {
                            // The line spans the full client width at y 0 of the header window.
                            Rectangle deflateRect = new Rectangle(0, 0, parent.ClientRectangle.Width, parent.m_nHeaderHeight);
                            Pen p;
                            if (Common.SkinStyle == Common.SkinEnum.Consumer)
                                p = new Pen(Color.FromArgb(80, 147, 31));
                            else
                                p = new Pen(Color.FromArgb(16, 71, 111));
                            graphics.DrawLine(p, deflateRect.Left, deflateRect.Top, deflateRect.Right, deflateRect.Top);
                            p.Dispose();
                        }
                        else
                        {
                            int count = parent.Columns.Count;
                            // The parent paints each column, not this method. A DRAWITEMSTRUCT
                            // carrying the header type, the column index as itemID and the column
                            // rectangle from HDM_GETITEMRECT is sent synchronously as WM_DRAWITEM.
                            // The list view's WndProc decodes it and passes Columns[itemID] to
                            // DrawHeaderColumn, so itemID must equal the Columns index.
                            for (int i = 0; i < count; i++)
                            {
                                WIN32.DRAWITEMSTRUCT dis = new WIN32.DRAWITEMSTRUCT();
                                dis.ctrlType = WIN32.ODT_HEADER;
                                dis.hwnd = m.HWnd;
                                dis.hdc = hDC;
                                dis.itemAction = WIN32.ODA_DRAWENTIRE;
                                dis.itemID = iIndex;
                                dis.itemState = WIN32.ODS_DEFAULT;
                                WIN32.SendMessage(m.HWnd, WIN32.HDM_GETITEMRECT, iIndex, ref itemRect);
                                dis.rcItem = itemRect;
                                WIN32.SendMessage(parent.Handle, WIN32.WM_DRAWITEM, 0, ref dis);
                                iIndex++;
                            }
                        }

                        // Dispose the graphics object
                        graphics.Dispose();

                        // Stop the painting
                        WIN32.EndPaint(m.HWnd, ref ps);
                        break;
                    // Returning without calling the default handler leaves the background
                    // unerased, so the WM_PAINT drawing is not overdrawn with the default
                    // background first.
                    case WIN32.WM_ERASEBKGND:
                        // Remove BG Eraseing
                        return;
                    case WIN32.WM_SETFONT:
                        // The header font is forced to Segoe UI 9pt regardless of the font the
                        // list view passes in; the handle from ToHfont replaces WParam before the
                        // default handler runs. The header keeps using it, so the handle it
                        // replaces is deleted only after the header has taken the new one.
                        using (Font font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point)) {
                            IntPtr oldFont = headerFont;
                            m.WParam = headerFont = font.ToHfont();
                            base.WndProc(ref m);
                            if (oldFont != IntPtr.Zero) WIN32.DeleteObject(oldFont);
                        }
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
        }
        #endregion
        #endregion

        #region Constructors, Destructors ***************************************
        /// <summary>
        /// Constructor
        /// </summary>
        public ListView()
        {
            // These are the only values that the overriding View, BorderStyle and HoverSelection
            // setters accept. The drawing code relies on Details view, with one column per
            // subitem.
            base.View = View.Details;
            base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            base.HoverSelection = false;
            base.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            GridLines = false;
            FullRowSelect = true;
            CheckBoxes = false;
            // A non-clickable header means OnColumnClick records no sort arrow until HeaderStyle
            // is changed to Clickable.
            HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.SizeChanged += new EventHandler(ListView_SizeChanged);
        }

        /// <summary>
        /// After a resize, a WM_NCPAINT is fed straight into this control's own WndProc. The
        /// default frame paints first and then the border is redrawn over it. Reading Handle
        /// creates the window if it does not exist yet.
        /// </summary>
        private void ListView_SizeChanged(object sender, EventArgs e)
        {
            Message msg = new Message();
            msg.HWnd = this.Handle;
            msg.Msg = WIN32.WM_NCPAINT;
            msg.LParam = new IntPtr(1);
            this.WndProc(ref msg);
        }
        #endregion

        #region CustomDraw ******************************************************
        /// <summary>
        /// Returns the code that each NM_CUSTOMDRAW stage expects. Prepaint paints the empty area
        /// and asks for per-item notifications, and item prepaint draws the whole row itself. Every
        /// other stage listed returns CDRF_SKIPDEFAULT, so the control draws nothing of its own
        /// there; stages not listed keep CDRF_DODEFAULT.
        /// </summary>
        private int CustomDrawHandler(ref WIN32.NMCUSTOMDRAW nmcd)
        {
            int result = WIN32.CDRF_DODEFAULT;

            switch (nmcd.dwDrawStage)
            {
                case WIN32.CDDS_PREPAINT:
                    // Drawing goes through a Graphics made from the window handle, not through the
                    // device context that comes with the notification.
                    using (Graphics graphics = Graphics.FromHwnd(this.Handle))
                    {
                        DrawNoItemRectangle(graphics);
                    }
                    result = WIN32.CDRF_NOTIFYITEMDRAW;   // ask for item notifications
                    break;

                case WIN32.CDDS_POSTPAINT:
                    result = WIN32.CDRF_SKIPDEFAULT;
                    break;
                case WIN32.CDDS_PREERASE:
                    result = WIN32.CDRF_SKIPDEFAULT;
                    break;
                case WIN32.CDDS_POSTERASE:
                    result = WIN32.CDRF_SKIPDEFAULT;
                    break;

                case WIN32.CDDS_ITEMPREPAINT:
                    // dwItemSpec is the item index. -1 and indexes at or beyond Items.Count are
                    // skipped so the Items indexer cannot throw, but the default drawing is still
                    // suppressed for them.
                    if (nmcd.dwItemSpec != -1 /* Mouse moves out */ && nmcd.dwItemSpec < Items.Count)
                    {
                        System.Windows.Forms.ListViewItem item = Items[nmcd.dwItemSpec];
                        if (item != null)
                        {
                            Graphics graphics = Graphics.FromHwnd(this.Handle);
                            Color CBG;
                            CBG = item.BackColor;
                            // The item's own BackColor is passed so DrawItem can use it when
                            // IsCustomBackground is false.
                            DrawItem(item, graphics, CBG);
                            graphics.Dispose();
                        }
                    }
                    result = WIN32.CDRF_SKIPDEFAULT;
                    break;

                case WIN32.CDDS_ITEMPOSTPAINT:
                    result = WIN32.CDRF_SKIPDEFAULT;
                    break;

                case WIN32.CDDS_ITEMPREERASE:
                    result = WIN32.CDRF_SKIPDEFAULT;
                    break;

                case WIN32.CDDS_ITEMPOSTERASE:
                    result = WIN32.CDRF_SKIPDEFAULT;
                    break;
            }

            return result;
        }
        /// <summary>
        /// Draws the no item rectangle.
        /// </summary>
        /// <param name="g">The graphics object to draw with.</param>
        private void DrawNoItemRectangle(Graphics g)
        {
            Rectangle rect = this.ClientRectangle;
            Rectangle bounds, rItem, vueBounds;

            // Variables
            int lines = 0;
            int itemHeight = 0;
            int headerHeight = 0;
            int previousHeight = 0;
            int leftWidth = 0;
            int rightWidth = 0;
            int itemBottom = 0;

            // Scroll bar 0 is the horizontal bar. Its position shifts the full-height splitters
            // drawn at the end of this method.
            m_posCurScroll.X = WIN32.GetScrollPos(this.Handle, 0);
            SolidBrush containerBrush = new SolidBrush(this.BackColor);
            try
            {
                // Find the item height based on the next to last item.
                foreach (System.Windows.Forms.ListViewItem item in Items)
                {
                    // The loop only gathers the first item's height, the left edge, the lowest
                    // item bottom and the gap under the header. lines is reset to 0 afterwards and
                    // reused as the row step counter.
                    lines++;

                    if (item == null)
                        break;

                    // Calculate the item rectangle again
                    bounds = item.GetBounds(ItemBoundsPortion.Entire);

                    // If overlapping with header
                    if ((bounds.Top >= m_nHeaderHeight) && (bounds.Top < (m_nHeaderHeight + bounds.Height)))
                    {
                        // Fill the header rectangle with background color
                        Rectangle headerRect;
                        // An item whose top lies within one row height below the header is the
                        // first visible row, and the strip between the header's bottom and its top
                        // is filled with BackColor. Example: header 24, item top 30, height 20
                        // gives headerHeight 30 and previousHeight 6, so y 24 to 30 is filled.
                        // headerHeight keeps that item's top, which aligns the filler rows with
                        // the item grid.
                        SolidBrush headerBrush = new SolidBrush(this.BackColor);
                        headerHeight = bounds.Top;
                        previousHeight = headerHeight - m_nHeaderHeight;
                        if (previousHeight > 0)
                        {
                            headerRect = new Rectangle(leftWidth, headerHeight - previousHeight, rect.Width, previousHeight);
                            try
                            {
                                g.FillRectangle(headerBrush, headerRect);
                            }
                            catch (ExternalException) { }

                            // If SplitterColumn enabled, draw Splitter column
                            if (m_bColumnSplitter)
                            {
                                // Gap splitters start from the item's left edge, which already
                                // includes horizontal scrolling. They span from the header's
                                // bottom downward by twice the gap height.
                                int maxWidth = bounds.Left;

                                using (Pen splitterPen = new Pen(SplitterColor))
                                {
                                    foreach (ColumnHeader col in Columns)
                                    {
                                        maxWidth += col.Width;
                                        g.DrawLine(splitterPen, maxWidth - 1, headerHeight - previousHeight, maxWidth - 1, headerHeight + previousHeight);
                                    }
                                }
                            }
                        }
                    }

                    // Finds the left-most item
                    if (leftWidth == 0)
                    {
                        // Both values come from the first item with a nonzero left edge.
                        // rightWidth is that edge plus the sum of all column widths.
                        leftWidth = bounds.Left;
                        rightWidth = bounds.Left;

                        // Calculate right width when we are looking for the left width.
                        foreach (ColumnHeader col in Columns)
                            rightWidth += col.Width;
                    }

                    // Finds the longest item bottom position
                    if (itemBottom < bounds.Bottom)
                    {
                        // itemBottom ends as the lowest item bottom, and the filler rows start
                        // there.
                        itemBottom = bounds.Bottom;
                    }

                    // Get normal item height
                    if (itemHeight == 0)
                    {
                        // Every row is assumed to be as tall as the first item.
                        itemHeight = bounds.Height;
                    }
                }

                // If we didn't find an item then this isn't any vue but an empty listview
                lines = 0;
                if (itemHeight == 0)
                {
                    // With no items, the row height is the measured height of a sample string in
                    // the control font, so the stripes of an empty list approximate real rows.
                    itemHeight = (int)Math.Round(g.MeasureString("WhyPqj", Font).Height);
                }

                // If no items w/ headerstyle, set to header height
                if ((headerHeight == 0) && (this.HeaderStyle != System.Windows.Forms.ColumnHeaderStyle.None))
                {
                    // When no item sits just under the header, rows start below the measured
                    // header; with HeaderStyle None they start at 0.
                    headerHeight = m_nHeaderHeight;
                }

                // Rectangles for the rows below the last item are collected first, each tagged
                // even or odd, and filled afterwards.
                Collection<ListViewItemRect> rowTypes = new Collection<ListViewItemRect>();

                // Rows step down from headerHeight by itemHeight until they reach the client
                // bottom. Only rows starting at or below itemBottom are kept, and parity follows
                // the step count. Example: headerHeight 24, itemHeight 20, itemBottom 84, bottom
                // 150. Steps 0 to 2 are covered by items, and steps 3 to 6 give rows at 84 (odd),
                // 104 (even), 124 (odd) and 144 (even).
                while (headerHeight + lines * itemHeight < rect.Bottom)
                {
                    if (headerHeight + lines * itemHeight >= itemBottom)
                    {
                        rItem = new Rectangle(0, headerHeight + lines * itemHeight, rect.Width, itemHeight);
                        if (lines % 2 == 0)
                            rowTypes.Add(new ListViewItemRect(ListViewItemRect.Row.Even, rItem));
                        else
                            rowTypes.Add(new ListViewItemRect(ListViewItemRect.Row.Odd, rItem));
                    }

                    lines++;
                }

                // Fill the item rectangle
                try
                {
                    // With fixed colours, even rows get CustomBackgroundColor1 and odd rows
                    // CustomBackgroundColor2, the same pairing DrawItem uses by item index.
                    if (isCustomBackground)
                    {
                        foreach (ListViewItemRect row in rowTypes)
                        {
                            if (row.RowType == ListViewItemRect.Row.Odd)
                            {
                                using (SolidBrush rowBrush = new SolidBrush(customBackgroundColor2)) g.FillRectangle(rowBrush, row.Rect);
                            }
                            else if (row.RowType == ListViewItemRect.Row.Even)
                            {
                                using (SolidBrush rowBrush = new SolidBrush(customBackgroundColor1)) g.FillRectangle(rowBrush, row.Rect);
                            }
                        }
                    }
                    else
                    {
                        // With item colours, colour 2 becomes the last item's BackColor. Colour 1
                        // becomes the first item colour that differs from it, or the same colour
                        // when all items match. With no items, the current colour 2 is used for
                        // both.
                        if (Items.Count != 0)
                        {
                            customBackgroundColor2 = Items[Items.Count - 1].BackColor;
                        }
                        customBackgroundColor1 = customBackgroundColor2;
                        for (int i = 0; i < Items.Count; i++)
                        {
                            if (Items[i].BackColor != customBackgroundColor2)
                            {
                                customBackgroundColor1 = Items[i].BackColor;
                                break;
                            }
                        }

                        // Choosing the pairing by item count makes the first filler row continue
                        // the alternation. Example: items coloured A, B, A give colour 2 = A and
                        // colour 1 = B. The first filler row is step 3, which is odd, so it gets
                        // B, then A, then B. Items A, B give colour 2 = B and colour 1 = A, and
                        // filler step 2 is even, so it gets A.
                        if (Items.Count % 2 == 1)
                        {
                            foreach (ListViewItemRect row in rowTypes)
                            {
                                using (SolidBrush rowBrush = new SolidBrush(row.RowType == ListViewItemRect.Row.Odd ? customBackgroundColor1 : customBackgroundColor2))
                                    g.FillRectangle(rowBrush, row.Rect);
                            }
                        }
                        else
                        {
                            foreach (ListViewItemRect row in rowTypes)
                            {
                                using (SolidBrush rowBrush = new SolidBrush(row.RowType == ListViewItemRect.Row.Odd ? customBackgroundColor2 : customBackgroundColor1))
                                    g.FillRectangle(rowBrush, row.Rect);
                            }
                        }
                    }
                }
                catch (ExternalException) { }

                // If SplitterColumn enabled, draw Column splitter
                vueBounds = rect;
                // Full-height splitters start at minus the scroll position, less 1, so each lands
                // one pixel left of a column's right edge. Example: scroll 0 with columns 100 and
                // 80 draws lines at x 99 and 179.
                if (m_bColumnSplitter)
                {
                    int maxWidth = -m_posCurScroll.X;
                    maxWidth--;
                    using (Pen splitterPen = new Pen(SplitterColor))
                    {
                        foreach (ColumnHeader col in Columns)
                        {
                            maxWidth += col.Width;
                            g.DrawLine(splitterPen, maxWidth, 0, maxWidth, vueBounds.Height);
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException) { }
            finally
            {
                // The brush is handed back to AllocatorSingleton whether or not drawing threw;
                // IndexOutOfRangeException is swallowed above.
                AllocatorSingleton.ReturnSolidBrush(containerBrush);
            }
        }

        /// <summary>
        /// Draws item with background and splitter
        /// </summary>
        /// <param name="item">Corresponding item</param>
        /// <param name="g">Graphics object</param>
        /// <param name="CBG">Background color</param>
        private void DrawItem(System.Windows.Forms.ListViewItem item, Graphics g, Color CBG)
        {
            ColumnHeader column;
            System.Windows.Forms.ListViewItem.ListViewSubItem subItem;
            Rectangle bounds, cellRect, cellRectCol;
            Image itemImage = null;
            SolidBrush brush;
            StringFormat format;
            Color backColor;
            int textWidth, imageWidth, imageHeight, imageTop, offsetX, offset = 4, x = 0, xMax, maxWidth;

            // An item that is not in a list view has Index -1, and nothing is drawn for it.
            if (item.Index == -1) return;

            // If select this item
            if (SelectedIndices.Contains(item.Index))
            {
                // Selection takes precedence over both background modes.
                backColor = HoveredItemBGColor;
            }
            else
            {
                if (IsCustomBackground)
                {
                    // An even index uses colour 1 and an odd index colour 2, matching the filler
                    // rows in DrawNoItemRectangle.
                    if (item.Index % 2 == 0)
                    {
                        backColor = customBackgroundColor1;
                    }
                    else
                    {
                        backColor = customBackgroundColor2;
                    }
                }
                else
                {
                    backColor = CBG;
                }
            }

            // Draw item background color
            bounds = item.GetBounds(ItemBoundsPortion.Entire);
            // The background spans the whole client width from x 0, not only the item bounds, so
            // it also covers the area right of the last column.
            cellRect = new Rectangle(0, bounds.Top, this.ClientRectangle.Width, bounds.Height);
            brush = AllocatorSingleton.GetSolidBrush(backColor);
            g.FillRectangle(brush, cellRect);
            AllocatorSingleton.ReturnSolidBrush(brush);

            // If SplitterColumn enabled, draw Column splitter
            if (m_bColumnSplitter)
            {
                // Row splitters start from the scrolled item left edge and sit one pixel inside
                // each column's right edge.
                maxWidth = bounds.Left;
                using (Pen splitterPen = new Pen(SplitterColor))
                {
                    foreach (ColumnHeader col in Columns)
                    {
                        maxWidth += col.Width;
                        g.DrawLine(splitterPen, maxWidth - 1, bounds.Top, maxWidth - 1, bounds.Top + bounds.Height);
                    }
                }
            }

            // Draw text and images, loop through all subitems
            xMax = bounds.Left;
            // xMax is the left edge of the current cell. It starts at the item's left edge and
            // advances by each drawn column's width. offsetX is a 6-pixel left pad and offset a
            // 4-pixel right pad.
            for (int i = 0; i < item.SubItems.Count; i++)
            {
                offsetX = 6;
                subItem = item.SubItems[i];

                // One column per subitem when columns exist; subitems past the last column have
                // no cell and are not drawn.
                if (Columns.Count > 0 && i >= Columns.Count) break;
                // With no columns, a single cell spans the control's width.
                column = Columns.Count > 0 ? Columns[i] : null;

                // Get the column width; if not Details mode, get the width of the whole display area
                int cellWidth = column != null ? column.Width : Width;
                // A zero-width column draws nothing and does not advance xMax.
                if (cellWidth > 0)
                {
                    // Cell region
                    cellRectCol = new Rectangle(xMax, bounds.Top, cellWidth, bounds.Height);

                    // Current X size
                    x = cellRectCol.Width;

                    // Draw text
                    format = new StringFormat();
                    // Row text stays on one line and is cut at a word boundary with an ellipsis
                    // when it is too wide.
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    format.Trimming = StringTrimming.EllipsisWord;

                    // Text align
                    if (column != null)
                    {
                        // Column alignment maps to StringFormat alignment. Without columns, the
                        // text is left-aligned.
                        switch (column.TextAlign)
                        {
                            case HorizontalAlignment.Center:
                                format.Alignment = StringAlignment.Center;
                                break;

                            case HorizontalAlignment.Left:
                                format.Alignment = StringAlignment.Near;
                                break;

                            case HorizontalAlignment.Right:
                                format.Alignment = StringAlignment.Far;
                                break;
                        }
                    }
                    else
                    {
                        format.Alignment = StringAlignment.Near;
                    }

                    format.LineAlignment = StringAlignment.Center;

                    // Subitem Images
                    if (i == 0)
                    {
                        // The first cell takes its image from the item's ImageIndex in
                        // SmallImageList; without an image list it gets none.
                        if (item.ImageIndex != -1)
                        {
                            if (this.SmallImageList != null)
                            {
                                itemImage = this.SmallImageList.Images[item.ImageIndex];
                            }
                        }
                    }
                    else
                    {
                        // Other cells need the exact runtime type of the unqualified
                        // ListViewItem.ListViewSubItem, which carries ImageIndex and Image.
                        // ImageIndex is used first, and Image only when ImageIndex is -1.
                        // Subclasses fail the exact type test and get no image.
                        if (subItem.GetType() == typeof(ListViewItem.ListViewSubItem))
                        {
                            ListViewItem.ListViewSubItem listItem = (ListViewItem.ListViewSubItem)(object)subItem;
                            if (listItem.ImageIndex != -1)
                            {
                                if (this.SmallImageList != null)
                                {
                                    itemImage = this.SmallImageList.Images[listItem.ImageIndex];
                                }
                            }
                            else
                            {
                                if (listItem.Image != null)
                                {
                                    itemImage = listItem.Image;
                                }
                            }
                        }
                    }

                    // Has image
                    if (itemImage != null)
                    {
                        imageWidth = itemImage.Width;
                        imageHeight = itemImage.Height;
                        imageTop = cellRectCol.Top;

                        // image width if larger than the column width
                        if (imageWidth + offsetX + offset > cellWidth)
                        {
                            // The image is narrowed so that both pads still fit. Example: a
                            // 50-pixel cell with a 48-pixel image gives 48 + 6 + 4 > 50, so the
                            // image is drawn 40 wide. A cell of 10 pixels or less leaves no width,
                            // and the image is skipped.
                            imageWidth = cellWidth - offsetX - offset;
                        }

                        // vertical size
                        if (imageHeight > cellRectCol.Height)
                        {
                            // Taller images are squashed to the row height and shorter ones are
                            // centred. For example, a 16-pixel image in a 20-pixel row moves down
                            // by 2.
                            imageHeight = cellRectCol.Height;
                        }
                        else
                        {
                            imageTop += (cellRectCol.Height - imageHeight) / 2;
                        }

                        // itemImage is cleared after this block whether or not it was drawn, so an
                        // image never carries over to the next cell.
                        if (imageWidth > 0)
                        {
                            // Draw image
                            Rectangle imageBoundsRect = new Rectangle(cellRectCol.Left + offsetX, imageTop, imageWidth, imageHeight);
                            g.DrawImage(itemImage, imageBoundsRect);
                            offsetX += imageWidth + 2; // Draw image width + margin
                        }

                        // Reset image after it's drawn
                        itemImage = null;
                    }

                    // Recalc line width
                    textWidth = cellRectCol.Width - offsetX - offset;

                    // Draw text
                    if (textWidth > 0)
                    {
                        // Text fills the cell between offsetX and the 4-pixel right pad. Example:
                        // a 100-wide cell after a 16-wide image starts text at 6 + 16 + 2 = 24 and
                        // leaves 100 - 24 - 4 = 72 pixels. Colour comes from the skin, and font
                        // from the subitem.
                        Rectangle textRect = new Rectangle(cellRectCol.Left + offsetX, cellRectCol.Top, textWidth, cellRectCol.Height);
                        brush = Common.SkinStyle == Common.SkinEnum.Consumer ? AllocatorSingleton.GetSolidBrush(Common.consumerEnabledTextColor) :
                            AllocatorSingleton.GetSolidBrush(Common.commercialEnabledTextColor);
                        g.DrawString(subItem.Text, subItem.Font, brush, textRect, format);
                        AllocatorSingleton.ReturnSolidBrush(brush);
                    }

                    // xMax advances by the full column width even when the image or text did not
                    // fit.
                    xMax += x;
                }
            }
        }

        /// <summary>
        /// Draws header for the listview columns
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="rectColHeader">Column header rectangle</param>
        /// <param name="colHeader">Column header reference</param>
        private void DrawHeaderColumn(Graphics g, Rectangle rectColHeader, ColumnHeader colHeader)
        {
            // Called once per column on each header repaint, from the WM_DRAWITEM branch of
            // WndProc. The font is created on every call.
            System.Drawing.Font fnt = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Rectangle r;
            Image img = null;
            int x = 6;
            int w = 6;
            // The background colour depends on the skin; the header text is drawn in white further
            // down.
            SolidBrush backgroundBrush = Common.SkinStyle == Common.SkinEnum.Consumer ? AllocatorSingleton.GetSolidBrush(Color.FromArgb(135, 193, 63)) :
                AllocatorSingleton.GetSolidBrush(Color.FromArgb(0, 121, 156));
            Pen pen = Common.SkinStyle == Common.SkinEnum.Consumer ? AllocatorSingleton.GetPen(Common.consumerEnabledTextColor) : AllocatorSingleton.GetPen(Common.commercialEnabledTextColor);

            try
            {
                g.FillRectangle(backgroundBrush, rectColHeader);
            }
            catch (ExternalException) { }

            g.DrawLine(new Pen(borderColor), rectColHeader.Left, rectColHeader.Top + rectColHeader.Height,
                rectColHeader.Right, rectColHeader.Height);
            // A one-pixel divider in a skin colour is drawn just inside the column's right edge.
            if (Common.SkinStyle == Common.SkinEnum.Consumer)
            {
                g.DrawLine(new Pen(Color.FromArgb(98, 164, 49)), rectColHeader.Right - 1, rectColHeader.Top,
               rectColHeader.Right - 1, rectColHeader.Bottom);
            }
            else
            {
                g.DrawLine(new Pen(Color.FromArgb(5, 98, 145)), rectColHeader.Right - 1, rectColHeader.Top,
                    rectColHeader.Right - 1, rectColHeader.Bottom);
            }

            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.NoWrap;
            // Header text is trimmed per character with an ellipsis, while row text trims at word
            // boundaries.
            sf.Trimming = StringTrimming.EllipsisCharacter;

            switch (colHeader.TextAlign)
            {
                case HorizontalAlignment.Left:
                    sf.Alignment = StringAlignment.Near;
                    break;

                case HorizontalAlignment.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;

                case HorizontalAlignment.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }

            
            sf.LineAlignment = StringAlignment.Center;            

            // Only the column recorded by OnColumnClick gets an arrow, chosen from the current
            // Sorting. The text then loses 17 more pixels on the right so it does not run under
            // the arrow. With Sorting None, that column gets no arrow either.
            if (colHeader.Index == m_nLastColClicked)
            {
                switch (this.Sorting)
                {
                    case SortOrder.Ascending:
                        w += 17;
                        img = ListViewRes.ListViewHeaderArrowUp;
                        break;

                    case SortOrder.Descending:
                        w += 17;
                        img = ListViewRes.ListViewHeaderArrowDown;
                        break;
                }
            }
            
            // Text is inset 6 pixels on the left and w on the right. Example: a 120-wide column
            // with an arrow gives a text box 120 - 6 - 23 = 91 pixels wide.
            r = new Rectangle(rectColHeader.Left + x, rectColHeader.Top, rectColHeader.Width - x - w, rectColHeader.Height);
            g.DrawString(colHeader.Text, fnt, Brushes.White, r, sf);

            if (img != null)
            {
                // The arrow is placed 15 pixels in from the column's right edge and 5 below its
                // top, at its own size.
                Rectangle imgRect = new Rectangle(rectColHeader.Left + rectColHeader.Width - 15, rectColHeader.Top + 5, img.Width, img.Height);
                g.DrawImage(img, imgRect);
            }

            // After the last column, the rest of the header strip up to the client's right edge is
            // filled with the same background, since no column covers it.
            if (colHeader.Index == Columns.Count - 1)
            {
                Rectangle lastRect = new Rectangle(rectColHeader.Right, rectColHeader.Top,
                    ClientRectangle.Right - rectColHeader.Right, rectColHeader.Height);

                try
                {
                    g.FillRectangle(backgroundBrush, lastRect);
                }
                catch (ExternalException) { }
                g.DrawLine(new Pen(borderColor), lastRect.Left, rectColHeader.Height,
                    lastRect.Right, rectColHeader.Height);
            }

            // Brush and pen go back to the allocator they came from; the font and format were
            // made for this column.
            AllocatorSingleton.ReturnSolidBrush(backgroundBrush);
            AllocatorSingleton.ReturnPen(pen);
            fnt.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Draws border
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="rect">Rectangle to be drawn</param>
        private void DrawBorder(Graphics g, Rectangle rect)
        {
            // Don't draw if the control has no area
            if (this.Width <= 0 || this.Height <= 0)
            {
                // A control with no area gets no border.
                return;
            }
            
            // Draw outer border
            int left = rect.Left, top = rect.Top;
            // DrawRectangle covers width + 1 pixels, hence the -1. Example: a 200 by 100 area
            // gives an outer rectangle at 0,0 sized 199 by 99 in the common back colour and an
            // inner one at 1,1 sized 197 by 97 in borderColor.
            int width = rect.Width - 1;
            int height = rect.Height - 1;

            using (Pen p = new Pen(Common.commonBackColor))
            {
                g.DrawRectangle(p, left, top, width, height);
            }

            left++;
            top++;
            width -= 2;
            height -= 2;
            // Draw border
            using (Pen p = new Pen(borderColor))
            {
                g.DrawRectangle(p, left, top, width, height);
            }
        }
        #endregion

        #region Methods *********************************************************
        /// <summary>
        /// Get and Set Public Members
        /// </summary>
        public bool ColumnSplitter
        {
            get { return m_bColumnSplitter; }
            set { m_bColumnSplitter = value; }
        }
        public bool IsCustomBackground
        {
            get { return isCustomBackground; }
            set { isCustomBackground = value; }
        }
        public Color CustomBackgroundColor1
        {
            get { return customBackgroundColor1; }
            set { customBackgroundColor1 = value; }
        }
        public Color CustomBackgroundColor2
        {
            get { return customBackgroundColor2; }
            set { customBackgroundColor2 = value; }
        }

        /// <summary>
        /// Setting None also clears the measured header height, so filler rows start at the top.
        /// The next header paint measures the height again when a header is shown.
        /// </summary>
        public new ColumnHeaderStyle HeaderStyle
        {
            get
            {
                return base.HeaderStyle;
            }
            set
            {
                base.HeaderStyle = value;
                if (value == ColumnHeaderStyle.None)
                    m_nHeaderHeight = 0;
            }
        }
        /// <summary>
        /// Manually override borderstyle for this advanced listview.
        /// </summary>
        [Description("Only allow None border")]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                // Only Fixed3D is accepted; any other value throws InvalidEnumArgumentException.
                if (value != BorderStyle.Fixed3D)
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException();
                }
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Manually override view for this advanced listview.
        /// </summary>
        [Description("Only allow Details view")]
        public new View View
        {
            get { return base.View; }
            set
            {
                // Any view other than Details throws, since all drawing is laid out by columns.
                if (value != View.Details)
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException();
                }
                base.View = value;
            }
        }

        /// <summary>
        /// Disable HoverSelection
        /// </summary>
        /// <value>The hover selection.</value>
        [Description("Don't support HoverSelection")]
        public new bool HoverSelection
        {
            get
            {
                return base.HoverSelection;
            }
            set
            {
                // Enabling hover selection throws ArgumentException; false is passed through to
                // the base.
                if (value)
                {
                    throw new ArgumentException();
                }
                base.HoverSelection = value;
            }
        }

        /// <summary>
        /// Overrided Windows Message Procedure
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // Messages that arrive after disposal are dropped without reaching the base procedure.
            if (IsDisposed)
                return;

            switch (m.Msg)
            {
                case WIN32.WM_ERASEBKGND:
                    // The background is reported as erased without being painted; the custom draw
                    // pass fills the rows.
                    m.Result = (IntPtr)1;
                    break;

                // Default nonclient painting runs first, so the border drawn next lands on top of
                // it. MemDC covers the whole control size, and DrawBorder receives the visible
                // clip rounded up to whole pixels.
                case WIN32.WM_NCPAINT:
                    // Default list view painting
                    base.WndProc(ref m);

                    // Get the graphics object
                    using (MemDC grBuffer = new MemDC(m.HWnd, this.Width, this.Height))
                    {
                        Graphics g = grBuffer.GetGraphics();

                        // Clipping Region
                        Rectangle clip = Rectangle.Ceiling(g.VisibleClipBounds);

                        // Drawing border
                        DrawBorder(g, clip);

                        // Got to remember to dispose the Graphics object manually
                        g.Dispose();
                    }

                    break;

                // The list view's own notifications come back reflected as OCM_NOTIFY. For custom
                // draw, the handler's return code becomes the message result and the base
                // procedure is not called. Other notifications go to the base.
                case OCM_NOTIFY:
                    WIN32.NMHDR nmhdr = (WIN32.NMHDR)m.GetLParam(typeof(WIN32.NMHDR));

                    if (nmhdr.code == WIN32.NM_CUSTOMDRAW)
                    {
                        WIN32.NMCUSTOMDRAW nmcd = (WIN32.NMCUSTOMDRAW)m.GetLParam(typeof(WIN32.NMCUSTOMDRAW));
                        m.Result = (IntPtr)CustomDrawHandler(ref nmcd);
                        return;
                    }
                    else
                    {
                        base.WndProc(ref m);
                    }
                    break;

                case WIN32.WM_DRAWITEM:
                    // A null LParam carries no DRAWITEMSTRUCT to read, so the message is dropped.
                    if (m.LParam == IntPtr.Zero)
                    {
                        return;
                    }

                    WIN32.DRAWITEMSTRUCT dis = (WIN32.DRAWITEMSTRUCT)Marshal.PtrToStructure(m.LParam, typeof(WIN32.DRAWITEMSTRUCT));

                    // Header items, as sent by ListViewHeader, are drawn here with a rectangle one
                    // pixel shorter than the header item, and itemID indexes Columns directly.
                    // Other owner-draw types are neither drawn nor passed to the base.
                    if (dis.ctrlType == WIN32.ODT_HEADER)
                    {
                        Graphics g;
                        Rectangle r;
                        using (g = Graphics.FromHdc(dis.hdc))
                        {
                            r = new Rectangle(dis.rcItem.left, dis.rcItem.top, dis.rcItem.right - dis.rcItem.left,
                                                                           dis.rcItem.bottom - dis.rcItem.top - 1);
                            DrawHeaderColumn(g, r, Columns[dis.itemID]);
                        }
                    }
                    break;
                case WIN32.WM_DESTROY:
                    // The header subclass is detached before the base destroys the window, so its
                    // NativeWindow no longer holds that handle.
                    if (header != null)
                    {
                        header.ReleaseHandle();
                    }
                    base.WndProc(ref m);
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The header is subclassed only when one is shown. ListViewHeader needs this control's
            // handle, which exists by the time this runs.
            if (HeaderStyle != ColumnHeaderStyle.None)
            {
                header = new ListViewHeader(this);
            }
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.ListView.OnColumnClick"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.Windows.Forms.ColumnClickEventArgs"></see> that contains the event data.</param>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);

            // Only a clickable header records the clicked column. Sorting is read here, not
            // changed: with Sorting None the arrow is cleared, otherwise it moves to the clicked
            // column. Only the header strip is invalidated, and while m_nHeaderHeight is 0 that
            // rectangle is empty.
            if (HeaderStyle == System.Windows.Forms.ColumnHeaderStyle.Clickable)
            {
                if (this.Sorting == SortOrder.None)
                {
                    m_nLastColClicked = -1;
                }
                else
                {
                    m_nLastColClicked = e.Column;
                }

                Rectangle rect = new Rectangle(0, 0, this.Width, m_nHeaderHeight);
                Invalidate(rect, true);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Defers entirely to the base implementation.
            base.Dispose(disposing);
        }

        #endregion
    }
}
