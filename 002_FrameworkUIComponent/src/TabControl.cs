/*
 * Draws a skinned, owner-painted tab strip. When the tabs do not fit the control's width, it
 * splits them into strip pages and adds prev/next buttons and an "n / total" counter to move
 * between those pages. updateTab measures each tab name into the tabs rectangles and packs them
 * into the page counts array. The SelectedIndex setter then maps the selected tab to its strip
 * page, shows its TabPage and repaints. updatePrevNext lays out the buttons and counter from the
 * right edge, and OnPaint composes the current strip page into an off-screen bitmap. Mouse
 * handlers track hover and press on tabs and buttons, and OnClick turns them into a new selection.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Framework.UIComponent.Utility;

namespace Framework.UIComponent
{
    /// <summary>
    /// TabControl
    /// </summary>
    [Designer(typeof(TabControlDesigner))]
    [ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
    public class TabControl : MainTab
    {
        /// <summary>
        /// Holds designer-created components; it is created in InitializeComponent and disposed in
        /// Dispose(bool).
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Besides setting paint styles, the constructor fixes the strip height and text offset
        /// that every later layout and drawing step relies on.
        /// </summary>
        public TabControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // UserPaint together with AllPaintingInWmPaint makes the control paint itself entirely
            // in OnPaint, with no separate background erase step.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Selectable lets the control take focus, which OnClick requests after each tab or
            // page click.
            SetStyle(ControlStyles.Selectable, true);

            // The tab height comes from the normal middle-slice bitmap, so that image, and the
            // skin it is chosen by, is loaded here in the constructor.
            minHeightOfTab = TabControl.TabNormalM.Height;

            // drawTab draws tab names with this Font.
            Font = new System.Drawing.Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point);

            base.BackColor = Framework.UIComponent.Common.commonBackColor;
            // textUpperPadding is the fixed Y at which drawTab places every tab name.
            textUpperPadding = 7;
        }

        /// <summary>
        /// Shared, lazily filled image cache. Each field stays null until its property below first
        /// pre-renders the resource, and from then on every TabControl instance reuses that same
        /// Bitmap.
        /// </summary>
        private static Bitmap nextDisabled = null;
        private static Bitmap nextHover = null;
        private static Bitmap nextNormal = null;
        private static Bitmap nextPressed = null;
        private static Bitmap prevDisabled = null;
        private static Bitmap prevHover = null;
        private static Bitmap prevNormal = null;
        private static Bitmap prevPressed = null;

        private static Bitmap tabDisabledL = null;
        private static Bitmap tabDisabledM = null;
        private static Bitmap tabDisabledR = null;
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

        
        /// <summary>
        /// All button and tab image properties follow the same pattern: build the bitmap on first
        /// read, then return the cached one.
        /// </summary>
        static private Bitmap NextDisabled
        {
            get
            {
                if (nextDisabled == null)
                    nextDisabled = Drawing.preRender(Framework.UIComponent.TabControlRes.NextDisabled);

                return nextDisabled;
            }
        }

        static private Bitmap NextHover
        {
            get
            {
                if (nextHover == null)
                    nextHover = Drawing.preRender(Framework.UIComponent.TabControlRes.NextHover);

                return nextHover;
            }
        }

        static private Bitmap NextNormal
        {
            get
            {
                if (nextNormal == null)
                    nextNormal = Drawing.preRender(Framework.UIComponent.TabControlRes.NextNormal);

                return nextNormal;
            }
        }

        static private Bitmap NextPressed
        {
            get
            {
                if (nextPressed == null)
                    nextPressed = Drawing.preRender(Framework.UIComponent.TabControlRes.NextPressed);

                return nextPressed;
            }
        }

        static private Bitmap PrevDisabled
        {
            get
            {
                if (prevDisabled == null)
                    prevDisabled = Drawing.preRender(Framework.UIComponent.TabControlRes.PrevDisabled);

                return prevDisabled;
            }
        }

        static private Bitmap PrevHover
        {
            get
            {
                if (prevHover == null)
                    prevHover = Drawing.preRender(Framework.UIComponent.TabControlRes.PrevHover);

                return prevHover;
            }
        }

        static private Bitmap PrevNormal
        {
            get
            {
                if (prevNormal == null)
                    prevNormal = Drawing.preRender(Framework.UIComponent.TabControlRes.PrevNormal);

                return prevNormal;
            }
        }

        static private Bitmap PrevPressed
        {
            get
            {
                if (prevPressed == null)
                    prevPressed = Drawing.preRender(Framework.UIComponent.TabControlRes.PrevPressed);

                return prevPressed;
            }
        }

        /// <summary>
        /// The skin is checked only on first load, so once cached the bitmap stays the same even if
        /// Common.SkinStyle changes later. Tab images come in sets of three: drawTab draws L as the
        /// left cap, tiles M across the middle and draws R as the right cap.
        /// </summary>
        static private Bitmap TabFocusedL
        {
            get
            {
                if (tabFocusedL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabFocusedL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_F_L_01);
                    else
                        tabFocusedL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_F_L_011);
                }

                return tabFocusedL;
            }
        }

        static private Bitmap TabFocusedM
        {
            get
            {
                if (tabFocusedM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabFocusedM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_F_M);
                    else
                        tabFocusedM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_F_M1);
                }

                return tabFocusedM;
            }
        }

        static private Bitmap TabFocusedR
        {
            get
            {
                if (tabFocusedR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabFocusedR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_F_R_01);
                    else
                        tabFocusedR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_F_R_011);
                }

                return tabFocusedR;
            }
        }

        static private Bitmap TabHoverL
        {
            get
            {
                if (tabHoverL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabHoverL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_H_L);
                    else
                        tabHoverL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_H_L1);
                }

                return tabHoverL;
            }
        }

        static private Bitmap TabHoverM
        {
            get
            {
                if (tabHoverM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabHoverM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_H_M);
                    else
                        tabHoverM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_H_M1);
                }

                return tabHoverM;
            }
        }

        static private Bitmap TabHoverR
        {
            get
            {
                if (tabHoverR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabHoverR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_H_R);
                    else
                        tabHoverR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_H_R1);
                }

                return tabHoverR;
            }
        }

        static private Bitmap TabNormalL
        {
            get
            {
                if (tabNormalL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabNormalL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_N_L);
                    else
                        tabNormalL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_N_L1);
                }

                return tabNormalL;
            }
        }

        static private Bitmap TabNormalM
        {
            get
            {
                if (tabNormalM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabNormalM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_N_M);
                    else
                        tabNormalM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_N_M1);
                }

                return tabNormalM;
            }
        }

        static private Bitmap TabNormalR
        {
            get
            {
                if (tabNormalR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabNormalR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_N_R);
                    else
                        tabNormalR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_N_R1);
                }

                return tabNormalR;
            }
        }

        static private Bitmap TabPressedL
        {
            get
            {
                if (tabPressedL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabPressedL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_P_L);
                    else
                        tabPressedL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_P_L1);
                }

                return tabPressedL;
            }
        }

        static private Bitmap TabPressedM
        {
            get
            {
                if (tabPressedM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabPressedM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_P_M);
                    else
                        tabPressedM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_P_M1);
                }

                return tabPressedM;
            }
        }

        static private Bitmap TabPressedR
        {
            get
            {
                if (tabPressedR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabPressedR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_P_R);
                    else
                        tabPressedR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_P_R1);
                }

                return tabPressedR;
            }
        }

        static private Bitmap TabDisabledL
        {
            get
            {
                if (tabDisabledL == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabDisabledL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_D_L);
                    else
                        tabDisabledL = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_D_L1);
                }

                return tabDisabledL;
            }
        }

        static private Bitmap TabDisabledM
        {
            get
            {
                if (tabDisabledM == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabDisabledM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_D_M);
                    else
                        tabDisabledM = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_D_M1);
                }

                return tabDisabledM;
            }
        }

        static private Bitmap TabDisabledR
        {
            get
            {
                if (tabDisabledR == null)
                {
                    if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        tabDisabledR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_D_R);
                    else
                        tabDisabledR = Drawing.preRender(Framework.UIComponent.TabControlRes.Tab_D_R1);
                }

                return tabDisabledR;
            }
        }



        /// <summary>
        /// Result of TestPrevNext: which paging button, if any, a point falls on.
        /// </summary>
        public enum ActOnPrevNext
        {
            None,
            Prev,
            Next
        }

        /// <summary>
        /// Visual state of one paging button; drawPrevNextControl picks the matching bitmap for
        /// each value.
        /// </summary>
        private enum PrevNextState
        {
            Disabled,
            Hover,
            Pressed,
            Normal
        }

        /// <summary>
        /// Both buttons start Disabled. Hover, press and clean-up logic never change a Disabled
        /// button, so only updatePrevNext enables them.
        /// </summary>
        private PrevNextState prevState = PrevNextState.Disabled;
        private PrevNextState nextState = PrevNextState.Disabled;
        /// <summary>
        /// A value of -1 in both fields means nothing is selected and no strip page is shown;
        /// OnPaint and paintBG draw nothing in that state.
        /// </summary>
        private int selectedIndex = -1;
        private int pageIndex = -1;
        /// <summary>
        /// page[i] is the number of tabs on strip page i; updateTab builds it.
        /// </summary>
        private int[] page = null;
        /// <summary>
        /// Box for the current page number text. updatePrevNext places it left of the slash and
        /// total, or zeroes it when there is one strip page. Its X also marks where
        /// drawPrevNextControl starts clearing the strip and where OnPaint stops filling the gap
        /// after the last tab.
        /// </summary>
        private Rectangle currentPage = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Width in pixels kept free at the right of the strip for the counter and buttons when the
        /// tabs need more than one strip page. OnSizeChanged also uses it as part of the minimum
        /// control width.
        /// </summary>
        private int widthOfPrevNextControl = 50;

        [Description("Index of currently selected tab."), Category("AlririoEmpowering")]
        public override int SelectedIndex
        {            
            get
            {
                return selectedIndex;
            }
            // The setter hides the previously selected TabPage, resets hover and press drawing,
            // wraps out-of-range values and finds the strip page that holds the new tab. Assigning
            // the current value again is allowed; updateTab does this to force pageIndex to be
            // recomputed and the strip repainted.
            set
            {
                if (TabPages != null && selectedIndex != -1)
                {
                    if (selectedIndex != -1 && selectedIndex < TabPages.Count)
                        TabPages[selectedIndex].Visible = false;
                }
                // cleanUpAllControl runs before selectedIndex changes, so its hover and press
                // redraws still see the old selection.
                cleanUpAllControl();
                selectedIndex = value;

                // With no pages the selection is forced to -1, and listeners are still notified,
                // with -1.
                if (TabPages.Count <= 0)
                {
                    selectedIndex = pageIndex = -1;
                    Refresh();

                    if (tab_page_changed_handler != null)
                        tab_page_changed_handler(this, selectedIndex);
                }
                else
                {
                    // Out-of-range values wrap around. Any value at or past the end becomes 0, and
                    // any negative value becomes the last index: with 5 tabs, 5 or 9 gives 0, and
                    // -1 or -3 gives 4.
                    if (selectedIndex >= TabPages.Count)
                    {
                        selectedIndex = 0;
                    }
                    else if (selectedIndex < 0)
                    {
                        selectedIndex = TabPages.Count - 1;
                    }

                    // Without a page layout from updateTab the index cannot be placed on a strip
                    // page, so the selection is cleared.
                    if (page == null || page.Length == 0 || selectedIndex == -1)
                    {
                        selectedIndex = pageIndex = -1;
                    }
                    else
                    {
                        if (TabPages.Count == 1)
                        {
                            pageIndex = 0;
                        }
                        else
                        {
                            // compute page
                            int i, j = 0, next;
                            // Walks the per-page counts, keeping j as the first tab index of page
                            // i, until selectedIndex falls in [j, j + page[i]). For example, with
                            // page {2, 1} and selectedIndex 2, i=0 covers tabs 0..1 and j becomes
                            // 2; i=1 covers tab 2, so pageIndex is 1. The loop bound is the tab
                            // count, but the loop stops early because the counts add up to that
                            // count.
                            for (i = 0; i < TabPages.Count; i++)
                            {
                                next = j + page[i];

                                if (selectedIndex >= j && selectedIndex < next)
                                    break;

                                j = next;
                            }
                            pageIndex = i;
                        }
                    }

                    // Only the new selection's TabPage is made visible; the previous one was
                    // hidden at the top of the setter.
                    if (selectedIndex != -1)
                    {
                        TabPages[selectedIndex].Visible = true;
                    }

                    // Listeners receive the index after wrapping, not the raw value that was
                    // assigned.
                    if (tab_page_changed_handler != null)
                        tab_page_changed_handler(this, selectedIndex);

                    // The button states are refreshed for the new pageIndex, and the control
                    // paints at once through a fresh Graphics instead of waiting for an
                    // invalidate.
                    updatePrevNext();
                    using (Graphics g = this.CreateGraphics()) OnPaint(new PaintEventArgs(g, this.ClientRectangle));
                }
            }
        }

        /// <summary>
        /// Backing delegate for TabPageChangedEvent; only the SelectedIndex setter invokes it.
        /// </summary>
        private TabPageChangedHandler tab_page_changed_handler = null;
        /// <summary>
        /// This event is fired when tab index has been changed.
        /// </summary>
        [Category("AlririoEmpowering")]
        [Description("This event is fired when tab index has been changed.")]
        public event TabPageChangedHandler TabPageChangedEvent { add { tab_page_changed_handler += value; } remove { tab_page_changed_handler -= value; } }

        /// <summary>
        /// Lays out and enables the paging widgets from page and pageIndex. It reads page.Length,
        /// so page must already have been built by updateTab. With one strip page every widget
        /// rectangle is zeroed, so nothing is drawn or hit-tested there.
        /// </summary>
        public void updatePrevNext()
        {
            if (page.Length == 1)
            {
                prev = new Rectangle(0, 0, 0, 0);
                next = new Rectangle(0, 0, 0, 0);
                prevState = PrevNextState.Disabled;
                nextState = PrevNextState.Disabled;
                
                currentPage = new Rectangle(0, 0, 0, 0);
                slash = new Rectangle(0, 0, 0, 0);
                totalPage = new Rectangle(0, 0, 0, 0);
            }
            else
            {
                // Positions run right to left from the control edge: next sits 7 px from the right
                // at y 9, prev sits 3 px left of next, and then total, slash and current page
                // follow as 8x12 boxes, each 9 px further left. Example with Width 300 and 16
                // px-wide images: next at 277, prev at 258, total at 246, slash at 237, current at
                // 228.
                next = new Rectangle(Width - 7 - NextNormal.Width, 9, NextNormal.Width, NextNormal.Height);
                prev = new Rectangle(next.Left - 3 - PrevNormal.Width, next.Top, PrevNormal.Width, PrevNormal.Height);
                // Prev is disabled on the first strip page and next on the last, which keeps
                // OnClick from stepping to page -1 or page.Length.
                if (pageIndex == 0)
                    prevState = PrevNextState.Disabled;
                else
                    prevState = PrevNextState.Normal;

                if (pageIndex == page.Length - 1)
                    nextState = PrevNextState.Disabled;
                else
                    nextState = PrevNextState.Normal;

                totalPage = new Rectangle(prev.Left - 12, 6, 8, 12);
                slash = new Rectangle(totalPage.Left - 9, 6, 8, 12);
                currentPage = new Rectangle(slash.Left - 9, 6, 8, 12);
            }
        }

        /// <summary>
        /// Rebuilds the tab rectangles and the page counts from the tab names and the current
        /// Width, then re-applies the selection so that pageIndex matches the new layout. The first
        /// pass only decides whether all tabs fit on one strip; if they do not, the widths are
        /// measured again with a cap and packed into pages.
        /// </summary>
        public override void updateTab()
        {
            int totalWidth = 0;
            // With no tab pages only the indices are reset; page and tabs keep whatever they held
            // before.
            if (TabPages == null || TabPages.Count == 0)
            {
                pageIndex = -1;
                selectedIndex = -1;
            }
            else
            {
                tabs = new System.Drawing.Rectangle[TabPages.Count];
                for (int i = 0; i < TabPages.Count; i++)
                {
                    TabPage thisTabPage = TabPages[i];
                    // Each tab is its measured name width plus tabPadding on both sides
                    // (tabPadding << 1 doubles it). It is at least widthOfTab wide and is placed
                    // right after the previous tab.
                    SizeF size = measureString(thisTabPage.TabName);
                    tabs[i] = new Rectangle(i > 0 ? tabs[i - 1].X + tabs[i - 1].Width : 0, 0,
                                            (int)Math.Round(size.Width) + (tabPadding << 1),
                                            minHeightOfTab);

                    if (tabs[i].Width < widthOfTab)
                    {
                        tabs[i].Width = widthOfTab;
                    }
                    totalWidth += tabs[i].Width;
                }

                int w = Width;
                int pIndex = 0;
                // The test is strictly less than Width, so tabs that exactly fill the control
                // already go to the paged layout.
                if (totalWidth < w)
                {
                    page = new int[1];
                    page[0] = TabPages.Count;
                    updatePrevNext();
                }
                else
                {
                    // The second pass rebuilds tabs from scratch; the packing loop below
                    // overwrites the X values it sets here.
                    tabs = new System.Drawing.Rectangle[TabPages.Count];
                    for (int i = 0; i < TabPages.Count; i++)
                    {
                        TabPage thisTabPage = TabPages[i];
                        SizeF size = measureString(thisTabPage.TabName);
                        tabs[i] = new Rectangle(i > 0 ? tabs[i - 1].X + tabs[i - 1].Width : 0, 0,
                                                (int)Math.Round(size.Width) + (tabPadding << 1),
                                                minHeightOfTab);

                        if (tabs[i].Width < widthOfTab)
                        {
                            tabs[i].Width = widthOfTab;
                        }

                        // Caps a single tab at the room left beside the paging widgets. Any tab
                        // can then fit alone on an empty strip page, so the first tab never closes
                        // a page with a count of zero.
                        if (tabs[i].Width > this.Width - widthOfPrevNextControl)
                        {
                            tabs[i].Width = this.Width - widthOfPrevNextControl;
                        }

                        totalWidth += tabs[i].Width;
                    }

                    pIndex = 0;
                    w = Width - widthOfPrevNextControl;
                    page = null;
                    int[] p;
                    // Greedy packing: w is the space left on the current strip page and pIndex is
                    // the number of tabs on it. A tab that does not fit closes the page, appending
                    // its count to page, and starts a new page at X 0. Example: Width 300 leaves
                    // 250; tabs of 100, 100 and 100 give pages {2, 1}, with X values 0, 100 and 0.
                    for (int i = 0; i < TabPages.Count; i++)
                    {
                        if (w - tabs[i].Width < 0)
                        {
                            if (page == null || page.Length == 0)
                            {
                                page = new int[1];
                                page[0] = pIndex;
                            }
                            else
                            {
                                // Grows page by one element by copying it into a new array; the
                                // count appended belongs to the page just closed.
                                p = new int[page.Length + 1];
                                for (int j = 0; j < page.Length; j++)
                                {
                                    p[j] = page[j];
                                }
                                p[page.Length] = pIndex;
                                page = p;
                            }
                            pIndex = 1;
                            w = Width - widthOfPrevNextControl - tabs[i].Width;
                            tabs[i].X = 0;
                        }
                        else
                        {
                            w -= tabs[i].Width;
                            pIndex++;
                            if (pIndex == 1)
                            {
                                tabs[i].X = 0;
                            }
                            else
                            {
                                tabs[i].X = tabs[i - 1].X + tabs[i - 1].Width;
                            }
                        }
                    }


                    // Appends the count of the last open page, which the loop never closes.
                    if (page == null || page.Length == 0)
                    {
                        page = new int[1];
                        page[0] = pIndex;
                    }
                    else
                    {
                        p = new int[page.Length + 1];
                        for (int j = 0; j < page.Length; j++)
                        {
                            p[j] = page[j];
                        }
                        p[page.Length] = pIndex;
                        page = p;
                    }
                }

                // An out-of-range selection is reset to 0. Otherwise the index is assigned to
                // itself so the setter recomputes pageIndex against the new page array and
                // repaints.
                if (SelectedIndex < 0 || SelectedIndex >= TabPages.Count)
                {
                    SelectedIndex = 0;
                }
                else
                {
                    int x = SelectedIndex;
                    SelectedIndex = x; // REDRAWING
                }


                // Runs after the selection so the button states reflect the recalculated
                // pageIndex.
                updatePrevNext();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="t"></param>
        protected override void AddTabPage(TabPage t)
        {
            // A null page is ignored and nothing changes.
            if (t == null)
                return;
            
            TabPages.Add(t);

            // Pages sit just below the tab strip, inset by 2 px on the left, right and bottom, so
            // the border drawn by paintBG stays visible. OnSizeChanged keeps the same insets.
            t.Location = new System.Drawing.Point(2, minHeightOfTab + 2);
            t.Size = new System.Drawing.Size(this.Width - 4, this.Height - t.Location.Y - 2);
            if (Common.SkinStyle != Common.SkinEnum.Consumer)
                t.BackColor = System.Drawing.Color.FromArgb(222, 233, 237);
            else
                t.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);

            // The layout must be rebuilt before selecting, because the setter needs page to find
            // the strip page that holds the new tab. The added page then becomes the selection.
            updateTab();
            SelectedIndex = TabPages.IndexOf(t);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Enforces a minimum width of one minimum tab plus the paging area. This keeps the tab
            // width cap in updateTab from dropping below widthOfTab.
            if (Width < widthOfTab + widthOfPrevNextControl)
            {
                Width = widthOfTab + widthOfPrevNextControl;
            }

            foreach (TabPage t in TabPages)
            {
                t.Width = this.Width - 4;
                t.Height = this.Height - t.Location.Y - 2;
            }

            updateTab();

            // The off-screen buffer was sized to the old control size; dropping it makes OnPaint
            // create one that matches the new size.
            if (offScreenBmp != null)
            {
                offScreenBmp.Dispose();
                offScreenBmp = null;
            }

            this.Refresh();
        }

        /// <summary>
        /// Draws the border around the tab pages.
        /// </summary>
        protected override void paintBG(System.Drawing.Graphics g)
        {
            // Draws two one-pixel frames under the strip: an outer line on the control edge and an
            // inner line inset by 1 px. DrawRectangle covers width + 1 pixels, hence Width - 1 and
            // Width - 3. The colours depend on the skin.
            if (!this.Visible)
            {
                return;
            }

            if (pageIndex == -1 || SelectedIndex == -1)
            {
                return;
            }

            if (Common.SkinStyle != Common.SkinEnum.Consumer)
            {
                g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromArgb(176, 203, 215)), 0, tabs[0].Height,
                                                                Width - 1, Height - tabs[0].Height - 1);
                g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromArgb(238, 244, 246)), 1, tabs[0].Height + 1,
                                                                Width - 3, Height - tabs[0].Height - 3);
            }
            else
            {
                g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromArgb(207, 215, 176)), 0, tabs[0].Height,
                                                                Width - 1, Height - tabs[0].Height - 1);
                g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromArgb(245, 246, 238)), 1, tabs[0].Height + 1,
                                                                Width - 3, Height - tabs[0].Height - 3);
            }
        }

        /// <summary>
        /// Draws only when there are several strip pages. It clears the strip from the counter's
        /// left edge to the right edge, draws each button image for its state, then draws the
        /// counter text. pageIndex is 0-based, so it shows pageIndex + 1: pageIndex 1 of 3 pages
        /// reads "2 / 3". When called from mouse handlers it paints straight to the screen; from
        /// OnPaint it paints into the off-screen bitmap.
        /// </summary>
        private void drawPrevNextControl(System.Drawing.Graphics g)
        {
            Image img = null;

            if (page.Length > 1)
            {
                g.FillRectangle(new SolidBrush(BackColor), currentPage.X, 0, Width - currentPage.X, minHeightOfTab);

                // The switch covers all four states, so img is always set before DrawImage.
                switch (prevState)
                {
                    case PrevNextState.Disabled:
                        img = PrevDisabled;
                        break;
                    case PrevNextState.Hover:
                        img = PrevHover;
                        break;
                    case PrevNextState.Pressed:
                        img = PrevPressed;
                        break;
                    case PrevNextState.Normal:
                        img = PrevNormal;
                        break;
                }
                g.DrawImage(img, prev);

                switch (nextState)
                {
                    case PrevNextState.Disabled:
                        img = NextDisabled;
                        break;
                    case PrevNextState.Hover:
                        img = NextHover;
                        break;
                    case PrevNextState.Pressed:
                        img = NextPressed;
                        break;
                    case PrevNextState.Normal:
                        img = NextNormal;
                        break;
                }
                g.DrawImage(img, next);

                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;

                Font paging = new System.Drawing.Font("Segoe UI", 8, FontStyle.Regular, GraphicsUnit.Point);

                Brush brush;
                if (Common.SkinStyle != Common.SkinEnum.Consumer)
                    brush = new SolidBrush(Common.commercialEnabledTextColor);
                else
                    brush = new SolidBrush(Common.consumerEnabledTextColor);

                g.DrawString((pageIndex + 1).ToString(), paging, brush, currentPage);
                g.DrawString("/", paging, brush, slash);
                g.DrawString(page.Length.ToString(), paging, brush, totalPage);

                brush.Dispose();
            }
        }

        /// <summary>
        /// paint input tab
        /// </summary>
        /// <param name="g"></param>
        /// <param name="index"></param>
        public override void drawTab(System.Drawing.Graphics g, int index)
        {
            // A negative index is the "no tab" value that the hover and press paths pass in, so it
            // is skipped rather than drawn. A non-negative index must still be within tabs.
            if (g == null || index < 0)
                return;

            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.NoWrap;

            Brush brush;
            if (Common.SkinStyle != Common.SkinEnum.Consumer)
                brush = new SolidBrush(Common.commercialEnabledTextColor);
            else
                brush = new SolidBrush(Common.consumerEnabledTextColor);

            Bitmap tabL, tabM, tabR = null;
            // Image priority: selected wins over pressed, and pressed over hovered; otherwise the
            // normal images are used. A disabled tab overrides all of these and also gets the
            // disabled text colour.
            if (index == SelectedIndex)
            {
                tabL = TabFocusedL;
                tabM = TabFocusedM;
                tabR = TabFocusedR;
            }
            else if (index == pressedIndex)
            {
                tabL = TabPressedL;
                tabM = TabPressedM;
                tabR = TabPressedR;
            }
            else if (index == hoveredIndex)
            {
                tabL = TabHoverL;
                tabM = TabHoverM;
                tabR = TabHoverR;
            }
            else
            {
                tabL = TabNormalL;
                tabM = TabNormalM;
                tabR = TabNormalR;
            }

            if (TabPages[index].isTabEnabled == false)
            {
                tabL = TabDisabledL;
                tabM = TabDisabledM;
                tabR = TabDisabledR;
                brush = new SolidBrush(Common.commonDisabledTextColor);
            } 

            Rectangle rect = tabs[index];

            // Three-slice drawing 2 px below the tab top: the left cap at its own width, the
            // middle tiled across the gap between the caps, and the right cap aligned to the right
            // edge. The texture brush is translated to the middle rectangle so the tile pattern
            // starts at its left edge rather than at the control origin.
            g.DrawImage(tabL, rect.Left, rect.Top + 2, tabL.Width, tabL.Height);
            Rectangle mrect = new Rectangle(rect.Left + tabL.Width, rect.Top + 2, rect.Width - tabL.Width - tabR.Width, tabM.Height);
            TextureBrush tbrush = new TextureBrush(tabM, System.Drawing.Drawing2D.WrapMode.Tile);
            tbrush.TranslateTransform(mrect.X, mrect.Y);
            g.FillRectangle(tbrush, mrect);
            g.DrawImage(tabR, rect.Left + rect.Width - tabR.Width, rect.Top + 2, tabR.Width, tabR.Height);

            // The text box reuses mrect. Its X centres the measured text in the tab: a tab at 100
            // that is 80 wide, with text 40 wide, starts the text at 100 + (80 - 40) / 2 = 120.
            // When the text is wider than the tab minus padding, the box is narrowed so that the
            // format's ellipsis trimming shortens the name.
            SizeF s = measureString(TabPages[index].TabName);
            mrect.Width = (int)Math.Round(s.Width);
            if (mrect.Width > rect.Right - rect.Left - (tabPadding << 1))
            {
                mrect.Width = rect.Right - rect.Left - (tabPadding << 1);
            }
            else
                mrect.Width = rect.Right - rect.Left;

            mrect.Height = (int)s.Height;
            mrect.X = rect.Left + (int)((rect.Width - s.Width) / 2);
            // Text Y is the fixed textUpperPadding rather than a value derived from rect, because
            // every tab shares the same top.
            mrect.Y = textUpperPadding;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.DrawString(TabPages[index].TabName, Font, brush, mrect, format);

            format.Dispose();
            brush.Dispose();
            tbrush.Dispose();
        }

        /// <summary>
        /// Paints only when the control is visible, non-empty and has a selection. The strip is
        /// cleared straight on screen, the buttons, frame and current page's tabs are drawn into
        /// offScreenBmp, and the bitmap is copied in one call. Finally, any gap between the last
        /// tab and the counter is cleared on screen.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            if (Width == 0 || Height == 0)
            {
                return;
            }

            if (pageIndex == -1 || SelectedIndex == -1)
            {
                return;
            }

            // The buffer is created lazily at control size; OnSizeChanged disposes it so the next
            // paint builds one at the new size.
            if (offScreenBmp == null)
            {
                offScreenBmp = new Bitmap(Width, Height);
            }
            Graphics thisGraphics = Graphics.FromImage(offScreenBmp); ;
            using (SolidBrush back = new SolidBrush(this.BackColor)) e.Graphics.FillRectangle(back, 0, 0, this.Width, minHeightOfTab);
            drawPrevNextControl(thisGraphics);
            // Only the tabs of the current strip page are drawn, starting at
            // firstTabIndexOfPage(pageIndex) for page[pageIndex] tabs. With page {2, 1} and
            // pageIndex 1, only tab 2 is drawn.
            int tabIndex = firstTabIndexOfPage(pageIndex);
            int n = tabIndex + page[pageIndex];

            paintBG(thisGraphics);

            while (tabIndex < n)
            {
                drawTab(thisGraphics, tabIndex);

                tabIndex++;
            }

            // A GDI+ ExternalException from copying the bitmap is rethrown as a Win32Exception
            // carrying the last Win32 error code.
            try
            {
                e.Graphics.DrawImage(offScreenBmp, 0, 0);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }

            // After the loop, tabIndex is one past the last drawn tab, so tabs[tabIndex - 1] is
            // the rightmost tab on this strip page. sp is the gap from its right edge to the
            // counter. With one strip page, currentPage is zero-sized at X 0, so sp is not
            // positive and nothing is filled.
            int sp = 0;
            try
            {
                sp = currentPage.X - (tabs[tabIndex - 1].X + tabs[tabIndex - 1].Width);
            }
            catch { return; }

            if (sp > 0)
            {
                try 
                {
                    using (SolidBrush back = new SolidBrush(this.BackColor))
                        e.Graphics.FillRectangle(back, tabs[tabIndex - 1].X + tabs[tabIndex - 1].Width, 0, sp, minHeightOfTab);
                }
                catch { return; }
            }

            thisGraphics.Dispose();
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing managed resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Returns the sum of the tab counts of all strip pages before pageIndexP, which is the
        /// index of that page's first tab. With page {2, 1}, page 0 starts at 0 and page 1 at 2. It
        /// reads page[0..pageIndexP-1], so pageIndexP must not exceed page.Length.
        /// </summary>
        private int firstTabIndexOfPage(int pageIndexP)
        {
            int index = 0;
            for (int i = 0; i < pageIndexP; i++)
            {
                index += page[i];
            }
            return index;
        }

        /// <summary>
        /// Returns hover and press visuals to normal. It redraws the hovered and pressed tabs and
        /// resets any hovered or pressed paging button to Normal, repainting the buttons only if
        /// one changed. It runs on mouse up, on mouse leave and before every selection change.
        /// </summary>
        protected override void cleanUpAllControl()
        {
            //test if prev/next should update
            bool shouldUpdatePN = false;

            if (hoveredIndex != -1 || pressedIndex != -1)
            {
                Graphics thisGraphic = this.CreateGraphics();
                int temp = hoveredIndex;
                // Each index is set to -1 before drawTab runs, because drawTab picks the image by
                // comparing against hoveredIndex and pressedIndex; drawing first would repaint the
                // tab in its hover or pressed look again.
                hoveredIndex = -1; //此行不可置換
                drawTab(thisGraphic, temp);
                temp = pressedIndex;
                pressedIndex = -1; //此行不可置換
                drawTab(thisGraphic, temp);
                thisGraphic.Dispose();
            }

            // Disabled buttons are left alone; only a Hover or Pressed button goes back to Normal.
            if (prevState != PrevNextState.Disabled)
            {
                if (prevState != PrevNextState.Normal)
                {
                    prevState = PrevNextState.Normal;
                    shouldUpdatePN = true;
                }
            }

            if (nextState != PrevNextState.Disabled)
            {
                if (nextState != PrevNextState.Normal)
                {
                    nextState = PrevNextState.Normal;
                    shouldUpdatePN = true;
                }
            }

            if (shouldUpdatePN)
            {
                using (Graphics g = this.CreateGraphics()) drawPrevNextControl(g);
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public int TestTab( System.Drawing.Point p)
        {
            // Hit-tests only the tabs of the current strip page. In the paged layout every page's
            // tabs start again at X 0, so rectangles from other pages overlap and must not be
            // tested. It returns -1 when no tab is hit, and also when page or tabs are not built
            // yet, because the lookup then throws and the exception is caught.
            try
            {
                int i = firstTabIndexOfPage(pageIndex);
                int n = i + page[pageIndex];

                while (i < n)
                {
                    if (tabs[i].Contains(p) == true)
                    {
                        return i;
                    }

                    i++;
                }
            }
            catch
            {
                return -1;
            }
            return -1;
        }

        public ActOnPrevNext TestPrevNext(System.Drawing.Point p)
        {
            // With one strip page both rectangles are zero-sized and contain no point, so this
            // returns None.
            if (prev.Contains(p) == true)
            {
                return ActOnPrevNext.Prev;
            }
            else if (next.Contains(p) == true)
            {
                return ActOnPrevNext.Next;
            }
            else
            {
                return ActOnPrevNext.None;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Tab hover and button hover are handled in separate branches; the button states are
            // updated only on a move where the hovered tab did not change. Moving from a tab onto
            // a button therefore clears the tab hover first, and the button lights up on the next
            // move event.
            System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
            int thisTab = TestTab(p);
            if (hoveredIndex != thisTab) // MOUSE MOVED FROM ONE TAB BLOCK TO ANOTHER
            {
                Graphics thisGraphic = this.CreateGraphics();
                int temp = hoveredIndex;

                // hoveredIndex is updated before both draws, so the old tab loses the hover look
                // and the new tab gets it.
                hoveredIndex = thisTab;

                drawTab(thisGraphic, temp);
                drawTab(thisGraphic, hoveredIndex);
                thisGraphic.Dispose();
            }
            else
            {
                ActOnPrevNext actOnPrevNext = TestPrevNext(p);

                bool shouldUpate = false;

                // Inside an enabled button its state becomes Hover, and outside it Normal. Buttons
                // are repainted only when a state actually changed.
                if (prevState != PrevNextState.Disabled)
                {
                    if (actOnPrevNext == ActOnPrevNext.Prev)
                    {
                        if (prevState != PrevNextState.Hover)
                        {
                            prevState = PrevNextState.Hover;
                            shouldUpate = true;
                        }
                    }
                    else
                    {
                        if (prevState != PrevNextState.Normal)
                        {
                            prevState = PrevNextState.Normal;
                            shouldUpate = true;
                        }
                    }
                }

                if (nextState != PrevNextState.Disabled)
                {
                    if (actOnPrevNext == ActOnPrevNext.Next)
                    {
                        if (nextState != PrevNextState.Hover)
                        {
                            nextState = PrevNextState.Hover;
                            shouldUpate = true;
                        }
                    }
                    else
                    {
                        if (nextState != PrevNextState.Normal)
                        {
                            nextState = PrevNextState.Normal;
                            shouldUpate = true;
                        }
                    }
                }

                if (shouldUpate)
                {
                    using (Graphics g = this.CreateGraphics()) drawPrevNextControl(g);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Mirrors OnMouseMove but records pressedIndex and the Pressed button state. The
            // second draw is of hoveredIndex, the tab that the last mouse move found under the
            // pointer, not of the new pressedIndex.
            System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
            int thisTab = TestTab(p);
            if (pressedIndex != thisTab) // MOUSE MOVED FROM ONE TAB BLOCK TO ANOTHER.
            {
                Graphics thisGraphic = this.CreateGraphics();
                int temp = pressedIndex;

                pressedIndex = thisTab;

                drawTab(thisGraphic, temp);
                drawTab(thisGraphic, hoveredIndex);
                thisGraphic.Dispose();
            }
            else
            {
                ActOnPrevNext actOnPrevNext = TestPrevNext(p);

                bool shouldUpate = false;

                if (prevState != PrevNextState.Disabled)
                {
                    if (actOnPrevNext == ActOnPrevNext.Prev)
                    {
                        if (prevState != PrevNextState.Pressed)
                        {
                            prevState = PrevNextState.Pressed;
                            shouldUpate = true;
                        }
                    }
                    else
                    {
                        if (prevState != PrevNextState.Normal)
                        {
                            prevState = PrevNextState.Normal;
                            shouldUpate = true;
                        }
                    }
                }

                if (nextState != PrevNextState.Disabled)
                {
                    if (actOnPrevNext == ActOnPrevNext.Next)
                    {
                        if (nextState != PrevNextState.Pressed)
                        {
                            nextState = PrevNextState.Pressed;
                            shouldUpate = true;
                        }
                    }
                    else
                    {
                        if (nextState != PrevNextState.Normal)
                        {
                            nextState = PrevNextState.Normal;
                            shouldUpate = true;
                        }
                    }
                }

                if (shouldUpate)
                {
                    using (Graphics g = this.CreateGraphics()) drawPrevNextControl(g);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // Any mouse release ends the pressed look on tabs and buttons.
            cleanUpAllControl();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Leaving the control clears hover and press states that no later move event inside
            // the control would clear.
            cleanUpAllControl();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(System.EventArgs e)
        {
            // A click acts on the hover and press state that the move and down handlers left
            // behind. A hovered tab gets selected; otherwise a hovered or pressed paging button
            // moves one strip page.
            if (hoveredIndex != -1)
            {
                // A tab drawn disabled is not selected by a click.
                if (SelectedIndex != hoveredIndex && TabPages[hoveredIndex].isTabEnabled)
                {
                    SelectedIndex = hoveredIndex;
                    hoveredIndex = -1;
                }
                else
                {
                    // Clicking the tab that is already selected, or a disabled tab, only redraws
                    // it without the hover look.
                    Graphics thisGraphic = this.CreateGraphics();
                    int temp = hoveredIndex;
                    hoveredIndex = -1;
                    drawTab(thisGraphic, temp);
                    thisGraphic.Dispose();
                }
                this.Focus();
            }
            else
            {
                if (prevState != PrevNextState.Disabled)
                {
                    if (prevState == PrevNextState.Hover || prevState == PrevNextState.Pressed)
                    {
                        prevState = PrevNextState.Normal;
                        // Prev selects the first tab of the previous strip page: with page {2, 1}
                        // on page 1 it selects tab 0. This is reachable only when prevState is not
                        // Disabled, which means pageIndex > 0.
                        SelectedIndex = firstTabIndexOfPage(pageIndex - 1);
                        updatePrevNext();
                        this.Focus();
                    }
                }
                // The SelectedIndex setter and updatePrevNext leave nextState as Normal or
                // Disabled, so a prev click does not also step forward here.
                if (nextState != PrevNextState.Disabled)
                {
                    if (nextState == PrevNextState.Hover || nextState == PrevNextState.Pressed)
                    {
                        nextState = PrevNextState.Normal;
                        // Next selects the first tab of the following strip page: with page {2, 1}
                        // on page 0 it selects tab 2.
                        SelectedIndex = firstTabIndexOfPage(pageIndex + 1);
                        updatePrevNext();
                        this.Focus();
                    }
                }
            }
        }
    }
}
