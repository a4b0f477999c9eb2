/*
 * A Windows Forms control that paints its own tab strip from three-slice skin bitmaps and shows
 * one TabPage child at a time below it. Pages added to Controls are taken into the tabPages
 * collection, sized under the strip, and updateTab rebuilds the tab rectangles and the pages
 * array, which gives the tab count of each group shown together. The SelectedIndex setter is the
 * hub: it hides the old page, clears hover and press state, wraps the index, finds the group
 * holding the new tab, shows its page, raises the change event and repaints. Mouse handlers share
 * hoveredIndex and pressedIndex with drawTab, which redraws single tabs straight onto the screen,
 * while OnPaint composes the current group on a cached off-screen bitmap.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Framework.UIComponent.Utility;

namespace Framework.UIComponent
{
    /// <summary>
    /// Summary description for MainTab.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
    [Designer(typeof(TabControlDesigner))]
    public class MainTab : System.Windows.Forms.Control
    {
        #region Declare

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Backing delegate for TabPageChangedEvent; the SelectedIndex setter invokes it with this
        /// control and the resulting index, which is -1 when there are no pages.
        /// </summary>
        private TabPageChangedHandler tabPageChanged;
        private Rectangle currentPage = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Index of the tab under the mouse, or -1. OnMouseMove sets it, cleanUpAllControl and
        /// OnClick clear it, and drawTab uses it to pick the hover images.
        /// </summary>
        protected int hoveredIndex = -1;
        /// <summary>
        /// Evaluated when each instance is built, so the first MainTab created loads the shared
        /// middle bitmap. It is both the height of every tab rectangle and the top edge of each
        /// page.
        /// </summary>
        protected int minHeightOfTab = TabNormalM.Height; // [7-17,2008] modify the minHeight to equal with the image
        /// <summary>
        /// Lower bound that updateTab forces onto widthOfTab before laying out tabs.
        /// </summary>
        protected const int minWidthOfTab = 120;
        protected Rectangle next = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Canvas that OnPaint creates at the control size on first use and then reuses.
        /// OnSizeChanged disposes it so the next paint builds one at the new size.
        /// </summary>
        protected Bitmap offScreenBmp = null;
        /// <summary>
        /// Position in pages of the group holding the selected tab, or -1. OnPaint and TestTab only
        /// look at the tabs of this group.
        /// </summary>
        protected int pageIndex = -1;
        /// <summary>
        /// Tab count per group, in tab order. Five tabs split as [2,2,1] mean tabs 0-1, 2-3 and 4.
        /// It stays null until updateTab runs, and until then the SelectedIndex setter keeps the
        /// selection at -1.
        /// </summary>
        protected int[] pages = null;
        /// <summary>
        /// Index of the tab under the last mouse press, or -1. drawTab ranks it below the selected
        /// tab and above the hovered one.
        /// </summary>
        protected int pressedIndex = -1;
        protected Rectangle prev = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Index into TabPages of the visible page, or -1 when nothing is selected or no layout has
        /// been built.
        /// </summary>
        protected int selectedIndex = -1;
        protected Rectangle slash = new Rectangle(0, 0, 0, 0);
        protected int tabPadding = 10;
        protected TabPageCollection tabPages = new TabPageCollection();
        /// <summary>
        /// One rectangle per entry in TabPages, in the same order. X is measured from the left edge
        /// of the tab's own group, so tabs in different groups can share coordinates.
        /// </summary>
        protected Rectangle[] tabs = null;
        /// <summary>
        /// Y at which tab text is drawn. Two-line captions are placed 6 pixels above and below it.
        /// </summary>
        protected int textUpperPadding = 6;
        protected Rectangle totalPage = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Width given to every tab rectangle, replacing the measured text width.
        /// </summary>
        protected int widthOfTab = 160;

        #endregion

        #region Central
        /// <summary>
        /// Sets painting styles, font and background. Pages are attached later through the Controls
        /// collection.
        /// </summary>
        public MainTab()
        {
            InitializeComponent();

            // Together with UserPaint and AllPaintingInWmPaint, all drawing happens in OnPaint
            // without a separate background erase.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Makes the control able to take focus, which the arrow-key handling in
            // ProcessDialogKey depends on.
            SetStyle(ControlStyles.Selectable, true); //將tab control加入focus控制中

            Font = new Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point);
            BackColor = Common.commonBackColor;
        }

        #endregion

        #region Layout

        [Category("AlririoEmpowering")]
        [Description("The collection of TabPges.")]
        public TabPageCollection TabPages
        {
            // Read-only reference; callers change the contents of the collection, not the
            // collection itself.
            get { return tabPages; }
        }

        [Description("The Width of Tabs.")]
        [Category("AlririoEmpowering")]
        public int WidthOfTab
        {
            get { return widthOfTab; }

            set
            {
                // updateTab below may raise a value under 120 back up to minWidthOfTab, so the
                // stored value can differ from what was assigned.
                widthOfTab = value;
                updateTab();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// This event is fired when tab index has been changed.
        /// </summary>
        [Category("AlririoEmpowering")]
        [Description("This event is fired when tab index has been changed.")]
        public event TabPageChangedHandler TabPageChangedEvent
        {
            // Synchronized puts a lock on the instance around add and remove, so concurrent
            // subscriptions do not lose each other's delegate combination.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { tabPageChanged += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { tabPageChanged -= value; }
        }

        /// <summary>
        /// Index of currently selected tab.
        /// </summary>
        [Category("AlririoEmpowering")]
        [Description("Index of currently selected tab.")]
        public virtual int SelectedIndex
        {
            get { return selectedIndex; }
            // Any assigned value is accepted. Out-of-range values wrap, so arrow-key stepping past
            // either end comes round to the other end. The event fires even when the value is
            // unchanged.
            set
            {
                // Hides the page being left before selectedIndex is overwritten, while the old
                // index is still known.
                if (TabPages != null && selectedIndex != -1 && selectedIndex < TabPages.Count)
                {
                    TabPages[selectedIndex].Visible = false;
                }

                // Drops hover and press highlighting so the previous group's tabs are not left
                // drawn in a transient state.
                this.cleanUpAllControl();

                selectedIndex = value;
                // With no pages both indices go to -1, and the event still reports the change to
                // listeners.
                if (TabPages.Count <= 0)
                {
                    selectedIndex = pageIndex = -1;	//when no tag present
                    Refresh();
                    if (tabPageChanged != null)
                        this.tabPageChanged(this, selectedIndex);
                    return;
                }

                // Wraps around. With 4 pages, an assigned 4 becomes 0 and an assigned -1 becomes
                // 3. Values further out such as 9 or -5 are also folded to 0 or 3 rather than
                // taken modulo the count.
                if (selectedIndex >= TabPages.Count)
                    selectedIndex = 0;
                else if (selectedIndex < 0)
                    selectedIndex = TabPages.Count - 1;

                // Without a layout from updateTab there is no group to show, so the selection is
                // withheld.
                if (pages == null || pages.Length == 0 || selectedIndex == -1)
                {
                    selectedIndex = -1;
                    pageIndex = -1;
                }
                else
                {
                    if (TabPages.Count == 1)
                    {
                        pageIndex = 0;
                    }
                    else
                    {
                        // Walks the groups keeping l as the first tab index of the current group
                        // and n as one past its last. With pages [2,2,1] and selectedIndex 3:
                        // group 0 covers 0-1, so l becomes 2; group 1 covers 2-3 and holds 3, so
                        // pageIndex is 1.
                        int i = 0;
                        for (int l = 0; i < TabPages.Count; i++)
                        {
                            int n = l + pages[i];
                            if ((selectedIndex >= l) && (selectedIndex < n))
                            {
                                break;
                            }
                            else
                            {
                                l = n;
                            }
                        }
                        pageIndex = i;
                    }
                }//if (pages == null || pages.Length == 0 || selectedIndex == -1)
                
                // Only the newly selected page is made visible; every other page stays hidden from
                // earlier calls or from InitLayout.
                if (selectedIndex != -1)
                {
                    TabPages[selectedIndex].Visible = true;
                }
                if (tabPageChanged != null)
                    this.tabPageChanged(this, selectedIndex);

                // Paints synchronously through OnPaint on a fresh Graphics instead of waiting for
                // an invalidation, so the new tab state shows at once.
                using (Graphics pg = CreateGraphics()) OnPaint(new PaintEventArgs(pg, ClientRectangle));
            }
        }

        #endregion

        #region Action

        protected override CreateParams CreateParams
        {
            get
            {
                // Adds an extended window style bit to the base parameters each time the window
                // handle is created.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Creates a Graphics per call and measures with the control's font. Trailing spaces count
        /// toward the width, and text wraps at 500 pixels, which bounds the returned width.
        /// </summary>
        protected SizeF measureString(string t)
        {
            using (Graphics g = this.CreateGraphics())
            using (StringFormat sf = new StringFormat())
            {
                sf.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                return g.MeasureString(t, this.Font, 500, sf);
            }
        }

        /// <summary>
        /// Rebuilds tab rectangles and the grouping in pages, then reassigns SelectedIndex so
        /// pageIndex and page visibility match the new layout. It runs after every add, remove,
        /// resize and WidthOfTab change.
        /// </summary>
        public virtual void updateTab()
        {
            int tabNum = 0;
            if (widthOfTab < minWidthOfTab)
                widthOfTab = minWidthOfTab;
            if (TabPages == null || TabPages.Count == 0)
            {
                pageIndex = -1;
                selectedIndex = -1;
            }
            else
            {
                // Each tab starts where the previous one ended. The padded text width is computed
                // but then replaced by widthOfTab, so all tabs share one width.
                tabs = new Rectangle[TabPages.Count];
                //add
                for (int i = 0; i < TabPages.Count; i++)
                {
                    TabPage tp = TabPages[i];
                    SizeF sz = measureString(tp.TabName);
                    tabs[i] = new Rectangle(i > 0 ? tabs[i - 1].X + tabs[i - 1].Width : 0, 0,
                        (int)Math.Round(sz.Width + tabPadding * 2), this.minHeightOfTab);
                    tabs[i].Width = widthOfTab;
                }

                int width = Width;
                int page = 0;
                this.pages = null;
                // tabNum is still 0 here, so any positive Width puts every tab into a single
                // group.
                if (tabNum < Width)
                {
                    this.pages = new int[] { TabPages.Count };
                }
                else
                {
                    // Greedy packing. The remaining width is tracked, and when the next tab no
                    // longer fits, the finished group's count is appended and a new group starts
                    // at X 0. With Width 400 and five 160-pixel tabs, the groups are [2,2] inside
                    // the loop, and the trailing append below gives [2,2,1].
                    for (int i = 0; i < TabPages.Count; i++)
                    {
                        if (width - tabs[i].Width < 0)
                        {
                            if ((pages == null) || (pages.Length == 0))
                            {
                                pages = new int[] { page };
                            }
                            else
                            {
                                // Grows the array by one, copying the old counts and appending the
                                // count of the group just closed.
                                int[] destinationArray = new int[this.pages.Length + 1];
                                for (int j = 0; j < pages.Length; j++)
                                {
                                    destinationArray[j] = pages[j];
                                }
                                destinationArray[pages.Length] = page;
                                pages = destinationArray;
                            }
                            page = 1;
                            width = Width - tabs[i].Width;
                            tabs[i].X = 0;
                        }
                        else
                        {
                            width -= tabs[i].Width;
                            page += 1;
                            if (page == 1)
                            {
                                tabs[i].X = 0;
                            }
                            else
                            {
                                tabs[i].X = tabs[i - 1].X + tabs[i - 1].Width;
                            }
                        }
                    }
                    // Appends the last open group, which the loop never closes.
                    if ((pages == null) || (pages.Length == 0))
                    {
                        pages = new int[] { page };
                    }
                    else
                    {
                        int[] destinationArray = new int[this.pages.Length + 1];
                        for (int k = 0; k < pages.Length; k++)
                        {
                            destinationArray[k] = pages[k];
                        }
                        destinationArray[pages.Length] = page;
                        pages = destinationArray;
                    }
                }
                
                // An invalid selection falls back to the first tab.
                if (SelectedIndex < 0 || SelectedIndex >= TabPages.Count)
                {
                    SelectedIndex = 0;
                }
                else
                {
                    // Reassigning the same value reruns the setter, which recomputes pageIndex
                    // from the new pages array and reshows the selected page.
                    int i = selectedIndex;
                    SelectedIndex = i;
                }
            }//else	//if (TabPages == null || TabPages.Count == 0)

        }

        /// <summary>
        /// Removes the page from the collection, rebuilds the layout and then selects the first
        /// tab, whichever tab was selected before.
        /// </summary>
        protected virtual void RemoveTabPage(TabPage t)
        {
            if (t == null)
                return;
            TabPages.Remove(t);
            updateTab();
            SelectedIndex = 0;
        }

        /// <summary>
        /// Uses an exact type match, so only plain TabPage instances are routed here. Instances of
        /// derived types and all other controls go to the base handler.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            if (e.Control.GetType() == typeof(TabPage))
                RemoveTabPage(e.Control as TabPage);
            else
                base.OnControlRemoved(e);
        }

        /// <summary>
        /// Lays the page out directly under the tab strip, inside the one-pixel frame OnPaint draws
        /// around the control. It then rebuilds the tabs and selects the added page.
        /// </summary>
        protected virtual void AddTabPage(TabPage t)
        {
            if (t == null)
                return;
            TabPages.Add(t);
            // X 1 and a width of Width-2 leave the left and right frame pixels uncovered. Y starts
            // one pixel below the strip.
            t.Location = new Point(1, minHeightOfTab + 1);
            t.Size = new Size(Width - 2, Height - t.Location.Y - 1);
            t.BackColor = Common.commonBackColor;
            t.Enabled = true;
            updateTab();
            // Selecting by IndexOf makes the newest page the visible one after every add.
            SelectedIndex = TabPages.IndexOf(t);
        }

        /// <summary>
        /// Pages get their own handling and skip the base handler; any other child control takes
        /// the normal path.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (e.Control.GetType() == typeof(TabPage))
            {
                AddTabPage(e.Control as TabPage);
                // Set after AddTabPage has run, so keyboard Tab movement does not stop on the page
                // container itself.
                e.Control.TabStop = false;
            }
            else
                base.OnControlAdded(e);
        }

        /// <summary>
        /// Keeps the control at least one tab wide, fits every page to the new size, rebuilds the
        /// layout and forces a full repaint.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (Width < widthOfTab)
            {
                // Assigning Width raises this handler again with the corrected size before the
                // rest of this call continues.
                Width = widthOfTab;		//keep the control at least one tab wide
            }
            foreach (TabPage tp in TabPages)
            {
                tp.Width = Width - 2;
                // Each page keeps its Y position and stretches to one pixel above the bottom
                // frame.
                tp.Height = Height - tp.Location.Y - 1;
            }
            updateTab();
            // The cached canvas has the old dimensions, so it is dropped and OnPaint recreates it.
            if (offScreenBmp != null)
            {
                offScreenBmp.Dispose();
                offScreenBmp = null;
            }
            Refresh();
        }

        #endregion

        #region Painting

        /// <summary>
        /// Shared by all instances and loaded on first access through the properties below. The
        /// skin is checked only at that first load, so a later change to Common.SkinStyle does not
        /// affect bitmaps already loaded.
        /// </summary>
        private static Bitmap tabFocusedL = null;
        private static Bitmap tabFocusedM = null;
        private static Bitmap tabFocusedR = null;
        private static Bitmap tabHoverL = null;
        private static Bitmap tabHoverM = null;
        private static Bitmap tabHoverR = null;
        private static Bitmap tabNormalL = null;
        private static Bitmap tabNormalM = null;
        private static Bitmap tabNormalR = null;
        private static Bitmap tabPressedL = null;
        private static Bitmap tabPressedM = null;
        private static Bitmap tabPressedR = null;
        private static Bitmap tabDisabledL = null;
        private static Bitmap tabDisabledM = null;
        private static Bitmap tabDisabledR = null;

        /// <summary>
        /// Each L, M and R triple holds the left edge, the tiled middle and the right edge for one
        /// tab state. Focused, hover and pressed use a separate resource set for the Consumer skin;
        /// normal and disabled do not.
        /// </summary>
        private static Bitmap TabFocusedL
        {
            get
            {
                if (tabFocusedL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabFocusedL = Drawing.preRender(MainTabRes.MainTab_F_L);
                    }
                    else
                    {
                        tabFocusedL = Drawing.preRender(MainTabRes.MainTab_F_L1);
                    }
                }
                return tabFocusedL;
            }
        }

        private static Bitmap TabFocusedM
        {
            get
            {
                if (tabFocusedM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabFocusedM = Drawing.preRender(MainTabRes.MainTab_F_M);
                    }
                    else
                    {
                        tabFocusedM = Drawing.preRender(MainTabRes.MainTab_F_M1);
                    }
                }
                return tabFocusedM;
            }
        }

        private static Bitmap TabFocusedR
        {
            get
            {
                if (tabFocusedR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabFocusedR = Drawing.preRender(MainTabRes.MainTab_F_R);
                    }
                    else
                    {
                        tabFocusedR = Drawing.preRender(MainTabRes.MainTab_F_R1);
                    }
                }
                return tabFocusedR;
            }
        }

        private static Bitmap TabHoverL
        {
            get
            {
                if (tabHoverL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabHoverL = Drawing.preRender(MainTabRes.MainTab_H_L);
                    }
                    else
                    {
                        tabHoverL = Drawing.preRender(MainTabRes.MainTab_H_L1);
                    }
                }
                return tabHoverL;
            }
        }

        private static Bitmap TabHoverM
        {
            get
            {
                if (tabHoverM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabHoverM = Drawing.preRender(MainTabRes.MainTab_H_M);
                    }
                    else
                    {
                        tabHoverM = Drawing.preRender(MainTabRes.MainTab_H_M1);
                    }
                }
                return tabHoverM;
            }
        }

        private static Bitmap TabHoverR
        {
            get
            {
                if (tabHoverR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabHoverR = Drawing.preRender(MainTabRes.MainTab_H_R);
                    }
                    else
                    {
                        tabHoverR = Drawing.preRender(MainTabRes.MainTab_H_R1);
                    }
                }
                return tabHoverR;
            }
        }

        /// <summary>
        /// The normal set has one resource regardless of skin; it also supplies the strip
        /// background in paintBG.
        /// </summary>
        private static Bitmap TabNormalL
        {
            get
            {
                if (tabNormalL == null)
                {
                    tabNormalL = Drawing.preRender(MainTabRes.MainTab_N_L);
                }
                return tabNormalL;
            }
        }

        private static Bitmap TabNormalM
        {
            get
            {
                if (tabNormalM == null)
                {
                    tabNormalM = Drawing.preRender(MainTabRes.MainTab_N_M);
                }
                return tabNormalM;
            }
        }

        private static Bitmap TabNormalR
        {
            get
            {
                if (tabNormalR == null)
                {
                    tabNormalR = Drawing.preRender(MainTabRes.MainTab_N_R);
                }
                return tabNormalR;
            }
        }

        private static Bitmap TabPressedL
        {
            get
            {
                if (tabPressedL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabPressedL = Drawing.preRender(MainTabRes.MainTab_P_L);
                    }
                    else
                    {
                        tabPressedL = Drawing.preRender(MainTabRes.MainTab_P_L1);
                    }
                }
                return tabPressedL;
            }
        }

        private static Bitmap TabPressedM
        {
            get
            {
                if (tabPressedM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabPressedM = Drawing.preRender(MainTabRes.MainTab_P_M);
                    }
                    else
                    {
                        tabPressedM = Drawing.preRender(MainTabRes.MainTab_P_M1);
                    }
                }
                return tabPressedM;
            }
        }

        private static Bitmap TabPressedR
        {
            get
            {
                if (tabPressedR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    {
                        tabPressedR = Drawing.preRender(MainTabRes.MainTab_P_R);
                    }
                    else
                    {
                        tabPressedR = Drawing.preRender(MainTabRes.MainTab_P_R1);
                    }
                }
                return tabPressedR;
            }
        }

        /// <summary>
        /// Disabled images replace whatever state drawTab picked when a page reports isTabEnabled
        /// as false.
        /// </summary>
        private static Bitmap TabDisabledL
        {
            get
            {
                if (tabDisabledL == null)
                {
                    tabDisabledL = Drawing.preRender(MainTabRes.MainTab_D_L);
                }
                return tabDisabledL;
            }
        }

        private static Bitmap TabDisabledM
        {
            get
            {
                if (tabDisabledM == null)
                {
                    tabDisabledM = Drawing.preRender(MainTabRes.MainTab_D_M);
                }
                return tabDisabledM;
            }
        }

        private static Bitmap TabDisabledR
        {
            get
            {
                if (tabDisabledR == null)
                {
                    tabDisabledR = Drawing.preRender(MainTabRes.MainTab_D_R);
                }
                return tabDisabledR;
            }
        }

        /// <summary>
        /// Fills the strip to the right of the tabs with the tiled normal middle image, then draws
        /// the normal right cap at the control's right edge. With Width 800 and three 160-pixel
        /// tabs, the fill starts at X 481 and runs to just before the cap.
        /// </summary>
        protected virtual void paintBG(Graphics g)
        {
            if (!Visible)
                return;
            if ((this.pageIndex == -1) || (this.SelectedIndex == -1))
            {
                return;
            }

            Image bg = TabNormalM;
            // The start X counts every page in TabPages, not just the tabs of the current group.
            Rectangle r = new Rectangle(tabs[0].Width * TabPages.Count + 1, 1, Width - tabs[0].Width * TabPages.Count - TabNormalR.Width, TabNormalM.Height);
            TextureBrush tb = new TextureBrush(bg, WrapMode.Tile);
            // Moves the texture origin to the fill rectangle so the tiling begins at the image's
            // own left edge.
            tb.TranslateTransform(r.X, r.Y);
            g.FillRectangle(tb, r);
            bg = TabNormalR;
            g.DrawImage(bg, this.Width - bg.Width, 1, bg.Width, bg.Height);
            tb.Dispose();

        }

        /// <summary>
        /// Draws one tab in place from its three slices plus its caption and optional image.
        /// Negative indices, including the -1 used for "none", are ignored, which lets callers pass
        /// a cleared index without checking.
        /// </summary>
        public virtual void drawTab(Graphics g, int index)
        {
            if (g == null || index < 0)
                return;

            Rectangle r = new Rectangle(0, 0, 0, 0);
            Image sider, body, cap;

            StringFormat tabStringFormat = new StringFormat();
            tabStringFormat.Trimming = StringTrimming.EllipsisCharacter;
            tabStringFormat.FormatFlags = StringFormatFlags.NoWrap;

            Brush brush;
            // Caption colour follows the skin unless the tab turns out to be disabled below.
            if (Common.SkinStyle == Common.SkinEnum.Consumer)
            {
                brush = new SolidBrush(Common.consumerEnabledTextColor);
            }
            else
            {
                brush = new SolidBrush(Common.commercialEnabledTextColor);
            }

            // Priority order: selected beats pressed, which beats hovered. Disabled, checked
            // afterwards, overrides all of them.
            if (index == SelectedIndex)
            {
                sider = TabFocusedL;
                body = TabFocusedM;
                cap = TabFocusedR;
            }
            else if (index == pressedIndex)
            {
                sider = TabPressedL;
                body = TabPressedM;
                cap = TabPressedR;
            }
            else if (index == hoveredIndex)
            {
                sider = TabHoverL;
                body = TabHoverM;
                cap = TabHoverR;
            }
            else
            {
                sider = TabNormalL;
                body = TabNormalM;
                cap = TabNormalR;
            }

            if (TabPages[index].isTabEnabled == false)
            {
                sider = TabDisabledL;
                body = TabDisabledM;
                cap = TabDisabledR;

                brush = new SolidBrush(Common.commonDisabledTextColor);
            }
            // Slices are drawn one pixel right of and below the rectangle. Each of the three
            // pieces is clipped so nothing is painted past Width-1.
            Rectangle tr = tabs[index];
            // Check out of parent boundary
            if ((tr.Left + sider.Width) > this.Width - 1)
            {
                // It's out-of-bound. Modify drawing area.
                g.DrawImage(sider, tr.Left + 1, tr.Top + 1, ((this.Width - 1) - (tr.Left + 1)), sider.Height);
            }
            else
            {
                // It's not out-of-bound. Draw right size.
                g.DrawImage(sider, tr.Left + 1, tr.Top + 1, sider.Width, sider.Height);
            }
            // Check out of parent boundary
            if ((tr.Left + tr.Width - cap.Width) > this.Width - 1)
            {
                // It's out-of-bound. Modify drawing area.
                r = new Rectangle(tr.Left + sider.Width + 1, tr.Top + 1, ((this.Width - 1) - ((tr.Left + sider.Width) + 1)), body.Height);
            }
            else
            {
                // It's not out-of-bound. Draw right size.
                r = new Rectangle(tr.Left + sider.Width + 1, tr.Top + 1, tr.Width - sider.Width - cap.Width, body.Height);
            }
            // Tiles the middle image across the space between the left and right slices, aligned
            // to that space's origin.
            TextureBrush tb = new TextureBrush(body, WrapMode.Tile);
            tb.TranslateTransform(r.X, r.Y);
            g.FillRectangle(tb, r);
            // Check out of parent boundary
            if ((tr.Left + tr.Width) > this.Width - 1)
            {
                // It's out-of-bound. Modify drawing area.
                g.DrawImage(cap, (tr.Left + tr.Width) - cap.Width + 1, tr.Top + 1, (this.Width - ((tr.Left + tr.Width) - cap.Width + 2)), cap.Height);
            }
            else
            {
                // It's not out-of-bound. Draw right size.
                g.DrawImage(cap, (tr.Left + tr.Width) - cap.Width + 1, tr.Top + 1, cap.Width, cap.Height);
            }
            // From here r is reused as the text box: measured size, X centred in the tab and Y at
            // textUpperPadding.
            SizeF size = measureString(TabPages[index].TabName);
            r.Width = (int)Math.Round(size.Width);
            r.Height = (int)(size.Height);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            r.Y = textUpperPadding;

            #region [TEXT]

            // With an image, single-line text needs room for the text, the image and 10 pixels.
            // For a 160-pixel tab, 60-pixel text and a 16-pixel image, 160-60-16-10 = 74 > 0, so X
            // is Left + 10 + 50.
            if (TabPages[index].TabImage != null)
            {
                if (((tr.Width - size.Width) - TabPages[index].TabImage.Width - 10) > 0)
                {
                    
                    r.Width = ((int)Math.Round(size.Width)) + 1;
                    r.X = tr.Left + 10 + (int)((tr.Width - size.Width)/2);
                    g.DrawString(TabPages[index].TabName, this.Font, brush, r);
                }
                else
                {
                    // 顯示字串內容為兩行
                    bool FindSpace = true;
                    // Splits the caption at the first space. Characters before it form line one;
                    // every non-space character after it forms line two, so later spaces are
                    // dropped: "New Sales Order" gives "New" and "SalesOrder".
                    string firstLineStr = "";
                    string secondLineStr = "";
                    for (int i = 0; i < TabPages[index].TabName.Length; i++)
                    {
                        if (TabPages[index].TabName.Substring(i, 1) == " ") FindSpace = false;
                        else
                        {
                            if (FindSpace) firstLineStr = firstLineStr + TabPages[index].TabName.Substring(i, 1);
                            else secondLineStr = secondLineStr + TabPages[index].TabName.Substring(i, 1);
                        }
                    }
                    // Centres the wider of the two lines in the space left after the image and 5
                    // pixels. If that leaves no room, the text starts just right of the image plus
                    // 10 pixels.
                    int tempWidth = (int)(((tr.Width -
                        Math.Max(measureString(firstLineStr).Width,
                                    measureString(secondLineStr).Width)) -
                                    TabPages[index].TabImage.Width - 5) / 2);
                    if (tempWidth > 0) r.X = tr.Left + tempWidth + TabPages[index].TabImage.Width + 10;
                    else r.X = tr.Left + TabPages[index].TabImage.Width + 10;
                    // Two lines: the first is drawn at Y 0 and the second at Y 12, given
                    // textUpperPadding 6. A line that would pass the tab's right edge is cut 3
                    // pixels short, with "..." drawn 12 pixels in from the edge.
                    if (secondLineStr != "")
                    {
                        r.Width = (int)Math.Round(measureString(firstLineStr).Width);
                        if ((r.X + r.Width) > tr.Right)
                        {
                            r.Width = tr.Right - r.X - 3;
                            r.Y = r.Y - 6;
                            g.DrawString(firstLineStr, this.Font, brush, r);
                            g.DrawString("...", this.Font, brush, tr.Right - 12, r.Y);
                        }
                        else
                        {
                            r.Y = r.Y - 6;
                            r.Width = r.Width + 1;
                            g.DrawString(firstLineStr, this.Font, brush, r);
                        }
                        // Restores Y to textUpperPadding before the second line adds its own
                        // offset.
                        r.Y = r.Y + 6;

                        r.Width = (int)Math.Round(measureString(secondLineStr).Width);

                        if ((r.X + r.Width) > tr.Right)
                        {
                            r.Width = tr.Right - r.X - 3;
                            r.Y = r.Y + 6;
                            g.DrawString(secondLineStr, this.Font, brush, r);
                            g.DrawString("...", this.Font, brush, tr.Right - 12, r.Y);
                        }
                        else
                        {
                            r.Y = r.Y + 6;
                            r.Width = r.Width + 1;
                            g.DrawString(secondLineStr, this.Font, brush, r);
                        }
                    }
                    else
                    {
                        r.Width = (int)Math.Round(size.Width);
                        if ((r.X + r.Width) > tr.Right)
                        {
                            r.Width = tr.Right - r.X - 3;
                            g.DrawString(TabPages[index].TabName, this.Font, brush, r);
                            g.DrawString("...", this.Font, brush, tr.Right - 12, r.Y);
                        }
                        else
                        {
                            g.DrawString(TabPages[index].TabName, this.Font, brush, r);
                        }
                    }
                }
                // The image sits 5 pixels left of wherever the text finally started, at a fixed 7
                // pixels below the tab top.
                g.DrawImage(TabPages[index].TabImage, r.X - TabPages[index].TabImage.Width - 5, tr.Top + 7);
            }
            else
            {
                // Without an image the text is centred in the full tab width plus 5 pixels. A
                // 160-pixel tab with 60-pixel text puts X at Left + 55.
                if (((tr.Width - size.Width)) > 0)
                {
                    r.Width = ((int)Math.Round(size.Width)) + 1;
                    r.X = tr.Left + (int)((((float)tr.Width - size.Width) / 2) + 5f);
                    g.DrawString(TabPages[index].TabName, this.Font, brush, r);
                }
                else
                {
                    // 顯示字串內容為兩行
                    bool FindSpace = true;
                    // Same first-space split as in the image case, with centring over the whole
                    // tab width and a 5-pixel inset when the text is wider than the tab.
                    string firstLineStr = "";
                    string secondLineStr = "";
                    for (int i = 0; i < TabPages[index].TabName.Length; i++)
                    {
                        if (TabPages[index].TabName.Substring(i, 1) == " ") FindSpace = false;
                        else
                        {
                            if (FindSpace) firstLineStr = firstLineStr + TabPages[index].TabName.Substring(i, 1);
                            else secondLineStr = secondLineStr + TabPages[index].TabName.Substring(i, 1);
                        }
                    }
                    int tempWidth = (int)(((tr.Width -
                        Math.Max(measureString(firstLineStr).Width,
                        measureString(secondLineStr).Width))) / 2);
                    if (tempWidth > 0) r.X = tr.Left + tempWidth + 5;
                    else r.X = tr.Left + 5;
                    if (secondLineStr != "")
                    {
                        r.Width = (int)Math.Round(measureString(firstLineStr).Width);
                        if ((r.X + r.Width) > tr.Right)
                        {
                            r.Width = tr.Right - r.X - 3;
                            r.Y = r.Y - 6;
                            g.DrawString(firstLineStr, this.Font, brush, r);
                            g.DrawString("...", this.Font, brush, tr.Right - 12, r.Y);
                        }
                        else
                        {
                            r.Y = r.Y - 6;
                            r.Width = r.Width + 1;
                            g.DrawString(firstLineStr, this.Font, brush, r);
                        }
                        r.Y = r.Y + 6;

                        r.Width = (int)Math.Round(measureString(secondLineStr).Width);

                        if ((r.X + r.Width) > tr.Right)
                        {
                            r.Width = tr.Right - r.X - 3;
                            r.Y = r.Y + 6;
                            g.DrawString(secondLineStr, this.Font, brush, r);
                            g.DrawString("...", this.Font, brush, tr.Right - 12, r.Y);
                        }
                        else
                        {
                            r.Y = r.Y + 6;
                            r.Width = r.Width + 1;
                            g.DrawString(secondLineStr, this.Font, brush, r);
                        }
                    }
                    else
                    {
                        r.Width = (int)Math.Round(size.Width);
                        if ((r.X + r.Width) > tr.Right)
                        {
                            r.Width = tr.Right - r.X - 3;
                            g.DrawString(TabPages[index].TabName, this.Font, brush, r);
                            g.DrawString("...", this.Font, brush, tr.Right - 12, r.Y);
                        }
                    }
                }
            }
            #endregion
            // Disposes this call's GDI objects.
            tabStringFormat.Dispose();
            brush.Dispose();
            tb.Dispose();
        }

        /// <summary>
        /// Draws the background and each tab of the current group onto the cached canvas, copies it
        /// to the screen and adds a one-pixel frame. It draws nothing while hidden, at zero size or
        /// with no selection.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Visible)
                return;
            if (Width == 0 || Height == 0)		//there is no sense in drawing
                return;
            if ((this.pageIndex == -1) || (this.SelectedIndex == -1))
            {
                return;
            }

            // Sized at creation only; OnSizeChanged nulls it so a resized control gets a new one
            // here.
            if (this.offScreenBmp == null)
                this.offScreenBmp = new Bitmap(Width, Height);

            Graphics offScreenGraphics = Graphics.FromImage(this.offScreenBmp);
            Rectangle tr = Rectangle.Empty;	// Selected tab bound.

            TextureBrush tBrush = null;

            if ((SelectedIndex != -1) && (tabs != null))
                tr = tabs[SelectedIndex];

            // Only tabs from the group's first index through its count are drawn. With pages
            // [2,2,1] and pageIndex 1, that is tabs 2 and 3.
            int s = this.firstTabIndexOfPage(this.pageIndex);
            for (int i = s; i < (s + pages[pageIndex]); i++)
            {
                this.paintBG(offScreenGraphics);
                this.drawTab(offScreenGraphics, i);
            }
            try
            {
                // The frame outlines the whole client area; pages were sized one pixel inside it
                // so they do not cover it.
                e.Graphics.DrawImage(offScreenBmp, 0, 0);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(0x00, 0x41, 0x5E)), 0, 0, Width - 1, Height - 1);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // A GDI+ failure while copying to the screen is rethrown as a Win32Exception built
                // from the last Win32 error code.
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }

            if (tBrush != null)
                tBrush.Dispose();
            offScreenGraphics.Dispose();
        }

        /// <summary>
        /// Disposes the designer component container before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Navigation

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Sums the counts of all earlier groups. With pages [2,2,1], group 2 starts at tab 4 and
        /// group 0 at tab 0.
        /// </summary>
        int firstTabIndexOfPage(int pageIndexP)
        {
            int firstIndex = 0;
            for (int i = 0; i < pageIndexP; i++)
                firstIndex += pages[i];
            return firstIndex;
        }

        /// <summary>
        /// When a tab is hovered or pressed, clears both indices, redraws those tabs in their plain
        /// state and then repaints the whole control. When neither is set, nothing is drawn.
        /// </summary>
        protected virtual void cleanUpAllControl()
        {
            bool hasConstrainToRepaint = false;
            if (hoveredIndex != -1 || pressedIndex != -1)
            {
                Graphics g = CreateGraphics();
                int old = hoveredIndex;
                hoveredIndex = -1;
                // drawTab ignores -1, so clearing only one of the two states is handled without
                // extra checks.
                drawTab(g, old);
                old = pressedIndex;
                pressedIndex = -1;
                drawTab(g, old);
                g.Dispose();
                hasConstrainToRepaint = true;
                if (hasConstrainToRepaint)
                {
                    using (Graphics pg = CreateGraphics()) OnPaint(new PaintEventArgs(pg, ClientRectangle));
                }
            }
        }

        /// <summary>
        /// Returns the index of the current group's tab containing the point, or -1. Tab rectangles
        /// start at Y 0 and are the strip's height, so points over a page never match. Any
        /// exception, such as a missing layout or pageIndex -1, also gives -1.
        /// </summary>
        public int TestTab(Point p)
        {
            try
            {
                int s = firstTabIndexOfPage(pageIndex);
                int l = s + pages[pageIndex];

                for (int i = s; i < l; i++)
                {
                    if (tabs[i].Contains(p))
                        return i;
                }
            }
            catch
            {
                return -1;
            }
            return -1;
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Redraws only when the hovered tab changes: the old tab returns to its plain look and the
        /// new one gets hover images.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point testpoint = new Point(e.X, e.Y);
            int indexFound = TestTab(testpoint);
            if (hoveredIndex != indexFound)
            {
                Graphics g = CreateGraphics();
                int old = hoveredIndex;
                hoveredIndex = indexFound;
                drawTab(g, old);
                drawTab(g, hoveredIndex);
                g.Dispose();
            }
        }

        /// <summary>
        /// Records the tab under the press and redraws the previously pressed tab and the hovered
        /// tab, which is normally the one just pressed.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point testpoint = new Point(e.X, e.Y);
            int indexFound = TestTab(testpoint);
            if (pressedIndex != indexFound)
            {
                Graphics g = CreateGraphics();
                int old = pressedIndex;
                pressedIndex = indexFound;
                drawTab(g, old);
                drawTab(g, hoveredIndex);
                g.Dispose();
            }
        }

        /// <summary>
        /// Releasing the button ends the pressed look; selection itself happens in OnClick.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            cleanUpAllControl();
        }

        /// <summary>
        /// Leaving the control drops both hover and press highlighting.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            cleanUpAllControl();
        }

        /// <summary>
        /// Decides the target from hoveredIndex, set by OnMouseMove, rather than from the click
        /// position.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (hoveredIndex != -1)
            {
                // A tab drawn disabled is not selected by a click.
                if (SelectedIndex != hoveredIndex && TabPages[hoveredIndex].isTabEnabled)
                {
                    // Selecting triggers a full repaint; hover is cleared afterwards so the new
                    // tab is not left marked as hovered.
                    SelectedIndex = hoveredIndex;
                    hoveredIndex = -1;
                }
                else
                {
                    // Clicking the already selected tab or a disabled one only removes the hover
                    // look from that tab.
                    Graphics g = CreateGraphics();
                    int old = hoveredIndex;
                    hoveredIndex = -1;
                    drawTab(g, old);
                    g.Dispose();
                }
                // Moves focus to the control so the arrow keys in ProcessDialogKey apply.
                Focus();
            }
        }

        /// <summary>
        /// While the control itself has focus, arrows step the selection, with the setter wrapping
        /// past either end. Tab hands focus to the selected page when focus is not already inside
        /// the control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                    if (Focused == true)
                    {
                        SelectedIndex = SelectedIndex - 1;
                        // Returns false, reporting the key as unprocessed, after the selection has
                        // been changed.
                        return false;
                    }
                    break;
                case Keys.Right:
                case Keys.Down:
                    if (Focused == true)
                    {
                        SelectedIndex = SelectedIndex + 1;
                        return false;
                    }
                    break;
                case Keys.Tab:
                    if (ContainsFocus == false)
                    {
                        // Assumes a valid selection; with no pages SelectedIndex is -1.
                        TabPages[SelectedIndex].SetFocus();
                        return false;
                    }
                    break;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Redraws only the selected tab, directly on screen, when focus arrives.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            using (Graphics g = CreateGraphics()) this.drawTab(g, SelectedIndex);
        }

        /// <summary>
        /// Likewise redraws the selected tab when focus leaves.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            using (Graphics g = CreateGraphics()) this.drawTab(g, SelectedIndex);
        }
        #endregion

        /// <summary>
        /// Hides every page, then reassigns SelectedIndex to itself so the setter shows just the
        /// selected page and recomputes the group before base layout runs.
        /// </summary>
        protected override void InitLayout()
        {
            foreach (TabPage tp in TabPages)
            {
                tp.Visible = false;
            }
            SelectedIndex = SelectedIndex;
            base.InitLayout();
        }
    }
}
