/*
 * Draws a Windows Forms button from three stretched skin images (left cap, middle, right cap)
 * chosen by a private normal/hover/pressed state, then draws its text and an optional state icon
 * over them. Mouse handlers change that state through AlririoButtonState, and OnPaint chooses the
 * face again before drawing. While AutoResizeWithText is on, text, font and size changes snap the
 * width to 105 plus whole 52-pixel steps. The face arrays are static, so every instance shares
 * them, and each face calculation re-renders the shared set for the current skin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Security;
using System.Windows.Forms;

using System.Runtime.InteropServices;


using Drawing2D = System.Drawing.Drawing2D;

namespace Framework.UIComponent
{
    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class Button : System.Windows.Forms.Button, ITransparentUIComponent
    {
        /// <summary>
        /// Indexes the three pieces of each face array; Count (3) is the array length and also
        /// drawBG's test that a full set is present.
        /// </summary>
        private enum ButtonFaceSections : int
        { 
            Left = 0, 
            Middle, 
            Right, 
            Count
        };

        //faces for skin styles
        private static Bitmap[] faceNormal = null;

        private static Bitmap[] faceDisabled = null;

        private static Bitmap[] faceHover = null;

        private static Bitmap[] faceFocused = null;

        private static Bitmap[] facePressed = null;

        /// <summary>
        /// Change this only through AlririoButtonState, so that the faces and the region are
        /// recalculated with it.
        /// </summary>
        private Common.ControlStateEnum alririoButtonState;

        /// <summary>
        /// Set by a left-button press and when the pointer comes back inside while captured;
        /// cleared by a click or by dragging out. OnMouseMove re-enters PRESSED only while this is
        /// false, so further moves inside do not repeat the state change.
        /// </summary>
        private bool canClick;

        //initial variables for ImageResizeButton-support
        private System.ComponentModel.IContainer components = null;

        private bool isImageButton = false; //if use ImageButton, disable calcRegion()

        //for translucent support
        private bool docksOnTranslucentParent = false;

        //for draw transparent color for button
        private bool transparency = false;

        //for ResizeWithText support
        private bool autoResize = true;

        /// <summary>
        /// Stays Empty until the EnabledTextColor getter first runs, which stores White here.
        /// </summary>
        private Color enabledTextColor = Color.Empty;

        /// <summary>
        /// Colour used for text whenever Enabled is false; the constructor sets it to gray (90, 90,
        /// 90).
        /// </summary>
        private Color disabledTextColor = Color.Empty;

        //text margin offset for ResizeWithText support
        private int textMargin;

        /// <summary>
        /// Rows taken off the bottom of the text area before the margin is applied, so text centres
        /// in the area above the lower 2 rows.
        /// </summary>
        private int bottomShadowHeight;

        //text position offset from its normal
        private Point positionOffset;

        private TextRenderingHint textRenderingHint;

        //for AutoResize support
        private Size sizeStandard;

        /// <summary>
        /// Step used by AutoCalculateSize: widths grow from sizeStandard.Width in whole multiples
        /// of this, which is 52 after construction.
        /// </summary>
        private int widthPadding = 0;

        //Button region correction
        private Rectangle rectLeft;

        /// <summary>
        /// rectLeft, this and rectMid are the destination rectangles for the three face pieces, set
        /// by calcButtonRect; the middle one spans whatever width the two caps leave.
        /// </summary>
        private Rectangle rectRight;

        private Rectangle rectMid;

        /// <summary>
        /// Icons per state, indexed by Common.IconStateEnum values. drawText starts from the NORMAL
        /// entry and takes a state's own entry only when the array reaches that index.
        /// </summary>
        private Bitmap[] iconList = null;

        /// <summary>
        /// The face set for the current state, chosen by calculateButtonFace. calcButtonRect and
        /// drawBG both read it, so it has to be set before either runs.
        /// </summary>
        private Bitmap[] faces = null;

        /// <summary>
        /// Source rectangles within each face image; drawBG stretches them into rectLeft, rectMid
        /// and rectRight.
        /// </summary>
        private Rectangle mapLeftSrc;

        private Rectangle mapRightSrc;

        private Rectangle mapMidSrc;

        //region stuff
        private Drawing2D.GraphicsPath topLeft = null;

        /// <summary>
        /// topLeft, this and the two bottom paths are the corner triangles cut from the region.
        /// They are built for the current size and cleared by OnSizeChanged so that genExcludePath
        /// rebuilds them.
        /// </summary>
        private Drawing2D.GraphicsPath topRight = null;

        private Drawing2D.GraphicsPath bottomLeft = null;

        private Drawing2D.GraphicsPath bottomRight = null;

        /// <summary>
        /// Text area used when no icons are set. calcTextRect recomputes it on every state
        /// assignment and size change, with the pressed offset already applied.
        /// </summary>
        private Rectangle rectText;

        /// <summary>
        /// Disposes the container made by InitializeComponent before the base disposal runs.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
        }

        #region Properties

        /// <summary>
        /// When true, OnPaint skips filling the background and InvalidateParent passes repaint
        /// requests on to the parent; when false the BackColor is painted first.
        /// </summary>
        public bool SetTransparency
        {
            set
            {
                transparency = value;
            }

            get
            {
                return transparency;
            }
        }

        /// <summary>
        /// Call OnPaint at our parent container.
        /// </summary>
        public void InvalidateParent()
        {
            // Bounds is in the parent's coordinates, so the parent receives the area this button
            // covers. A parent that does not implement ITransparent gets no call.
            if (SetTransparency && (this.Parent != null))
            {
                ITransparent trans = Parent as ITransparent;
                if (trans != null) trans.OnPaint(this.Bounds);
            }
        }

        /// <summary>
        /// The array is allocated once, but every read replaces all three pieces with freshly
        /// rendered images for the current SkinStyle, disposing the ones they replace. A skin
        /// change therefore shows on the next face calculation. The Consumer skin uses one set of
        /// images and every other skin uses the "1" set. The four getters below follow the same
        /// pattern.
        /// </summary>
        private static Bitmap[] FaceNormal
        {
            get
            {
                if (null == faceNormal) faceNormal = new Bitmap[(int)ButtonFaceSections.Count];
                if (null != faceNormal)
                {
                    // The array object is kept across reads, so any button whose faces field
                    // already points here draws the re-rendered images as well.
                    foreach (Bitmap old in faceNormal) if (old != null) old.Dispose();
                    if ((Common.SkinStyle == Common.SkinEnum.Consumer))
                    {
                        faceNormal[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_NL);
                        faceNormal[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_NM);
                        faceNormal[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_NR);
                    }
                    else
                    {
                        faceNormal[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_NL1);
                        faceNormal[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_NM1);
                        faceNormal[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_NR1);
                    }
                }
                return faceNormal;
            }
        }

        private static Bitmap[] FaceDisabled
        {
            get
            {
                if (null == faceDisabled) faceDisabled = new Bitmap[(int)ButtonFaceSections.Count];
                if (null != faceDisabled)
                {
                    foreach (Bitmap old in faceDisabled) if (old != null) old.Dispose();
                    if ((Common.SkinStyle == Common.SkinEnum.Consumer))
                    {
                        faceDisabled[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_DL);
                        faceDisabled[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_DM);
                        faceDisabled[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_DR);
                    }
                    else
                    {
                        faceDisabled[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_DL1);
                        faceDisabled[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_DM1);
                        faceDisabled[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_DR1);
                    }
                }
                return faceDisabled;
            }
        }

        private static Bitmap[] FaceHover
        {
            get
            {
                if (null == faceHover) faceHover = new Bitmap[(int)ButtonFaceSections.Count];
                if (null != faceHover)
                {
                    foreach (Bitmap old in faceHover) if (old != null) old.Dispose();
                    if ((Common.SkinStyle == Common.SkinEnum.Consumer))
                    {
                        faceHover[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_HL);
                        faceHover[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_HM);
                        faceHover[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_HR);
                    }
                    else
                    {
                        faceHover[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_HL1);
                        faceHover[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_HM1);
                        faceHover[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_HR1);
                    }
                }
                return faceHover;
            }
        }

        private static Bitmap[] FaceFocused
        {
            get
            {
                if (null == faceFocused) faceFocused = new Bitmap[(int)ButtonFaceSections.Count];
                if (null != faceFocused)
                {
                    foreach (Bitmap old in faceFocused) if (old != null) old.Dispose();
                    if ((Common.SkinStyle == Common.SkinEnum.Consumer))
                    {
                        faceFocused[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_FL);
                        faceFocused[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_FM);
                        faceFocused[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_FR);
                    }
                    else
                    {
                        faceFocused[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_FL1);
                        faceFocused[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_FM1);
                        faceFocused[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_FR1);
                    }
                }
                return faceFocused;
            }
        }

        private static Bitmap[] FacePressed
        {
            get
            {
                if (null == facePressed) facePressed = new Bitmap[(int)ButtonFaceSections.Count];
                if (null != facePressed)
                {
                    foreach (Bitmap old in facePressed) if (old != null) old.Dispose();
                    if ((Common.SkinStyle == Common.SkinEnum.Consumer))
                    {
                        facePressed[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_PL);
                        facePressed[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_PM);
                        facePressed[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_PR);
                    }
                    else
                    {
                        facePressed[(int)ButtonFaceSections.Left] = Utility.Drawing.preRender(ButtonRes.Button_PL1);
                        facePressed[(int)ButtonFaceSections.Middle] = Utility.Drawing.preRender(ButtonRes.Button_PM1);
                        facePressed[(int)ButtonFaceSections.Right] = Utility.Drawing.preRender(ButtonRes.Button_PR1);
                    }
                }
                return facePressed;
            }
        }

        /// <summary>
        /// The getter writes White into the field the first time it finds it Empty, and later reads
        /// return that stored value. The setter also copies the colour to ForeColor, which is what
        /// drawText uses for enabled text.
        /// </summary>
        public Color EnabledTextColor
        {
            get
            {
                if (enabledTextColor == Color.Empty)
                {
                    enabledTextColor = Color.White;
                }
                return enabledTextColor;
            }
            set
            {
                enabledTextColor = value;
                this.ForeColor = enabledTextColor;
            }
        }

        /// <summary>
        /// Setting true builds the clipped region at once. Setting false only stops later
        /// recalculation and leaves any region already applied in place.
        /// </summary>
        public bool DocksOnTranslucentParent
        {
            get
            {
                return docksOnTranslucentParent;
            }
            set
            {
                docksOnTranslucentParent = value;
                if (docksOnTranslucentParent)
                    calcRegion();
            }
        }

        /// <summary>
        /// Assigning keeps the array reference and repaints. A null or empty array sends drawText
        /// down the plain centred-text path.
        /// </summary>
        [System.ComponentModel.Category("AlririoEmpowering")]
        public Bitmap[] ButtonIcon
        {
            get
            {
                return iconList;
            }
            set
            {
                iconList = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// drawText reads this only when Enabled is false.
        /// </summary>
        [System.ComponentModel.Category("AlririoEmpowering")]
        public Color DisableTextColor
        {
            get
            {
                return disabledTextColor;
            }
            set
            {
                disabledTextColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Turning it on snaps the width at once through AutoCalculateSize. Turning it off keeps
        /// the current size and makes drawText add WordEllipsis, so text that is too wide is
        /// trimmed with an ellipsis.
        /// </summary>
        [System.ComponentModel.Category("AlririoEmpowering")]
        public bool AutoResizeWithText
        {
            get
            {
                return autoResize;
            }
            set
            {
                autoResize = value;
                if (autoResize)
                {
                    AutoCalculateSize();
                    this.Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("AlririoEmpowering")]
        public TextRenderingHint TextRendering
        {
            get
            {
                return textRenderingHint;
            }
            set
            {
                textRenderingHint = value;
                this.Invalidate();
            }
        }

        private Common.ControlStateEnum AlririoButtonState
        {
            get
            {
                return alririoButtonState;
            }
            // Every assignment recalculates faces, region and text area, even when the value does
            // not change.
            // Because OnPaint also recalculates faces, Enabled and Focused changes are still
            // picked up.
            set
            {
                alririoButtonState = value;
                calculateButtonFace();
                calcRegion();
                calcTextRect();
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Passing true makes calcRegion return at once, so the button is never clipped to the
        /// rounded outline. Assigning the state first loads the face images; OnTextChanged calls
        /// calcButtonRect, which reads faces without a null check, so faces has to exist before any
        /// text change.
        /// </summary>
        public Button(bool disableCalcRegion)
        {
            isImageButton = disableCalcRegion;
            InitializeComponent();

            //for ButtonState faces use
            AlririoButtonState = Common.ControlStateEnum.NORMAL;
            disabledTextColor = Color.FromArgb(90, 90, 90);
            textMargin = 2;
            bottomShadowHeight = 2;
            positionOffset = new Point(1, 1);

            // Assigning Size raises OnSizeChanged, but Button_SizeChanged is attached only at the
            // end of the constructor, so this first resize does not run AutoCalculateSize.
            this.Size = new Size(105, 26);

            //for auto resize use
            sizeStandard = new Size(105, 26);
            // With these values an auto-sized button is 105, 157, 209 and so on pixels wide, and
            // 26 high.
            widthPadding = 52;

            // Setting the font runs OnFontChanged and therefore AutoCalculateSize, which may widen
            // the button for any text already present.
            this.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            this.ForeColor = EnabledTextColor;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.SizeChanged += new EventHandler(Button_SizeChanged);
        }

        public Button()
            : this(false)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Clearing the four corner paths makes genExcludePath rebuild them for the new Width and
        /// Height. base.OnSizeChanged runs last and raises SizeChanged, whose handler lays out the
        /// face pieces again and may snap the width, which re-enters this method only if the width
        /// actually changes.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            topLeft = null;
            topRight = null;
            bottomLeft = null;
            bottomRight = null;
            calcRegion();
            calcTextRect();
            this.Invalidate();
            base.OnSizeChanged(e);
        }

        private Drawing2D.GraphicsPath RoundedRectangle(Rectangle boundingRect, int cornerRadius, int margin)
        {
            Drawing2D.GraphicsPath Result = new Drawing2D.GraphicsPath();
            Result.AddArc(boundingRect.X + margin, boundingRect.Y + margin, cornerRadius * 2, cornerRadius * 2, 180, 90); //First Corner upper left
            Result.AddArc(boundingRect.X + boundingRect.Width - margin - cornerRadius * 2, boundingRect.Y + margin, cornerRadius * 2, cornerRadius * 2, 270, 90); // Upper Right 
            Result.AddArc(boundingRect.X + boundingRect.Width - margin - cornerRadius * 2, boundingRect.Y + boundingRect.Height - margin - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90); // Lower Right
            Result.AddArc(boundingRect.X + margin, boundingRect.Y + boundingRect.Height - margin - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90); //Lower Left
            Result.CloseFigure();
            return Result;
        }

        /// <summary>
        /// Clips the button to its face outline: a rectangle inset one pixel at each side and three
        /// rows at the bottom, minus four corner triangles. Example for 105 by 26: the rectangle
        /// covers x from 1 up to 104 and y from 0 up to 23, right and bottom exclusive, before the
        /// corners are cut.
        /// </summary>
        private void calcRegion()
        {
            if (isImageButton || !docksOnTranslucentParent)
            {
                return;
            }
            // The old region is disposed before a new one replaces it.
            if (this.Region != null)
            {
                this.Region.Dispose();
                this.Region = null;
            }

            if (this.Region == null)
            {
                if (this.Region == null)
                {
                    Rectangle outerRect = new Rectangle(1, 0, this.Width - 2, this.Height - 3);
                    Region region = new Region(outerRect);
                    genExcludePath();
                    //exclude region that is outside the round rect.
                    region.Exclude(topLeft);
                    region.Exclude(topRight);
                    region.Exclude(bottomLeft);
                    region.Exclude(bottomRight);
                    this.Region = region;
                }
            }
        }

        /// <summary>
        /// Builds each corner as a closed right triangle, with 3-pixel legs at the top corners and
        /// 5-pixel legs at the bottom ones. The bottom-left triangle sits on the line Height - 1.5
        /// and the bottom-right one on Height - 2, so with Height 26 they span y 19.5 to 24.5 and
        /// 19 to 24. Paths are built only when one is missing, so they keep the size they were made
        /// for until OnSizeChanged clears them.
        /// </summary>
        private void genExcludePath()
        {
            if (topLeft == null || topRight == null || bottomLeft == null || bottomRight == null)
            {
                int four = 3;
                int eight = 5;

                topLeft = new Drawing2D.GraphicsPath();
                topRight = new Drawing2D.GraphicsPath();
                bottomLeft = new Drawing2D.GraphicsPath();
                bottomRight = new Drawing2D.GraphicsPath();
                topLeft.Reset();
                topRight.Reset();
                bottomLeft.Reset();
                bottomRight.Reset();

                topLeft.AddLine(0, 0, four, 0);
                topLeft.AddLine(four, 0, 0, four);
                topLeft.AddLine(0, four, 0, 0);

                topRight.AddLine(this.Width, 0, this.Width - four, 0);
                topRight.AddLine((this.Width - four), 0, this.Width, four);
                topRight.AddLine(this.Width, four, this.Width, 0);

                bottomLeft.AddLine(0, this.Height - 1.5f, 0, this.Height - 1.5f - eight);
                bottomLeft.AddLine(0, this.Height - 1.5f - eight, eight, this.Height - 1.5f);
                bottomLeft.AddLine(eight, this.Height - 1.5f, 0, this.Height - 1.5f);

                bottomRight.AddLine(this.Width, this.Height - 2, this.Width - eight, this.Height - 2);
                bottomRight.AddLine((this.Width - eight), this.Height - 2, this.Width, (this.Height - 2) - eight);
                bottomRight.AddLine(this.Width, (this.Height - 2) - eight, this.Width, this.Height - 2);
            }
        }

        /// <summary>
        /// Lays out the face pieces, snaps the width to the new text, then recomputes the text
        /// area. base.OnTextChanged runs last, so TextChanged handlers such as the width logic in
        /// MenuTYPE2 already see the resized Width.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            calcButtonRect();
            AutoCalculateSize();
            calcTextRect();  //calculate relocated textPosition
            base.OnTextChanged(e);
        }

        /// <summary>
        /// The text area does not depend on the font, so only the width is recomputed here.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            AutoCalculateSize();
            base.OnFontChanged(e);
        }


        /// <summary>
        /// Paints in three passes: the background fill unless SetTransparency is true, then the
        /// three face pieces, then the text and icon. The face set is chosen again on each paint
        /// before anything is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (SetTransparency == false)
            {
                //take over the parent's background color when transparent
                if (this.BackColor == Color.Transparent)
                {
                    // After this copy the BackColor is no longer Transparent, so the branch runs
                    // only once, and parent colour changes made afterwards are not picked up here.
                    if ((this.Parent != null) && (this.BackColor != this.Parent.BackColor))
                        this.BackColor = this.Parent.BackColor;
                }

                using (SolidBrush b = new SolidBrush(this.BackColor))
                {
                    // GDI+ reports drawing failures as ExternalException; in that case the fill is
                    // skipped and the faces and text are still drawn.
                    try
                    {
                        pe.Graphics.FillRectangle(b, this.ClientRectangle);
                    }
                    catch (ExternalException)
                    { }
                }
            }

            //Draw face
            pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            calculateButtonFace();
            drawBG(pe);
            drawText(pe);
        }

        #region Mouse events support

        //if action is click, then button will return to normal state  

        protected override void OnClick(EventArgs e)
        {
            // when button is clicked, system make focus on it,so this button will not release focus, need call this method release button Focused
            this.Capture = false;
            // Releasing capture and clearing canClick ends the press. MousePosition is in screen
            // coordinates, so it is converted to client coordinates to decide whether the pointer
            // is still over the button (HOVER) or not (NORMAL).
            canClick = false;
            if (this.ClientRectangle.Contains(this.PointToClient(MousePosition)))
            {
                AlririoButtonState = Common.ControlStateEnum.HOVER;
            }
            else
            {
                AlririoButtonState = Common.ControlStateEnum.NORMAL;
            }
            this.Invalidate();

            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            AlririoButtonState = Common.ControlStateEnum.HOVER;
            this.Invalidate();
        }

        /// <summary>
        /// Only the left button presses the face; other buttons leave the state as it is.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (mevent.Button == MouseButtons.Left)
            {
                canClick = true;
                AlririoButtonState = Common.ControlStateEnum.PRESSED;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Tracks a held left button across the edge. Leaving while PRESSED drops to HOVER and
        /// clears canClick; coming back while still captured in HOVER with canClick false returns
        /// to PRESSED. Example: press, drag out, drag back, release inside gives PRESSED, HOVER,
        /// PRESSED, then OnClick sets HOVER.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            Rectangle ownRect = this.ClientRectangle;
            if (ownRect.Contains(mevent.X, mevent.Y))
            {
                if (AlririoButtonState == Common.ControlStateEnum.HOVER && this.Capture && canClick == false)
                {
                    canClick = true;
                    AlririoButtonState = Common.ControlStateEnum.PRESSED;
                    this.Invalidate();
                }
            }
            else
            {
                if (AlririoButtonState == Common.ControlStateEnum.PRESSED)
                {
                    canClick = false;
                    AlririoButtonState = Common.ControlStateEnum.HOVER;
                    this.Invalidate();
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // NORMAL still shows the focused face if the button keeps the focus after the pointer
            // leaves.
            AlririoButtonState = Common.ControlStateEnum.NORMAL;
            this.Invalidate();
        }

        #endregion Mouse events support

        /// <summary>
        /// Static and public, so one gap value is shared by all buttons: the pixels drawText keeps
        /// between the text and the icon.
        /// </summary>
        public static int textImageMargin = 3;

        #region Corrected_Old_Codes

        /// <summary>
        /// Stretches each source piece into its destination rectangle. Example with 10-pixel caps
        /// on a 105-wide button: left at x 1 width 10, middle at x 11 width 85, right at x 96 width
        /// 10, each as tall as the control. Nothing is drawn unless faces holds all three pieces.
        /// </summary>
        protected void drawBG(PaintEventArgs e)
        {
            if (faces != null && faces.Length == (int)ButtonFaceSections.Count)
            {
                e.Graphics.DrawImage(faces[(int)ButtonFaceSections.Left], rectLeft, mapLeftSrc, GraphicsUnit.Pixel);
                e.Graphics.DrawImage(faces[(int)ButtonFaceSections.Middle], rectMid, mapMidSrc, GraphicsUnit.Pixel);
                e.Graphics.DrawImage(faces[(int)ButtonFaceSections.Right], rectRight, mapRightSrc, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Uses one of two layouts. With icons, the text and icon are centred together and the icon
        /// for the current state is drawn at the right end. Without icons, the text is centred in
        /// rectText. UseCompatibleTextRendering chooses between TextRenderer and
        /// Graphics.DrawString with a centred StringFormat.
        /// </summary>
        protected void drawText(PaintEventArgs e)
        {
            TextFormatFlags flags = TextFormatFlags.ExpandTabs | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
            if (!autoResize)
                flags |= TextFormatFlags.WordEllipsis;

            if (null != iconList && iconList.Length > 0)
            {
                Rectangle showTextRect = new Rectangle(this.ClientRectangle.Location.X, this.ClientRectangle.Location.Y, this.ClientRectangle.Size.Width, this.ClientRectangle.Size.Height - bottomShadowHeight);
                showTextRect.Inflate(-1 * textMargin, -1 * textMargin);
                Size textSize = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font, Size.Empty, flags);

                // Centres the combined block of text, margin and icon. Example: a 105-wide client
                // inset by 2 gives left 2 and width 101. With text 60 and icon 16 the left edge is
                // 2+50−30−1−8−1 = 12 and the width is 60+1+3+16 = 80. The icon is then drawn at x
                // = 92−16 = 76.
                // The first icon sets the room kept for the icons; a null first entry keeps none.
                int iconWidth = iconList[0] != null ? iconList[0].Width : 0;
                showTextRect = new Rectangle(showTextRect.Left + (showTextRect.Width / 2) - (textSize.Width / 2) - (textImageMargin / 2) - (iconWidth / 2) - 1, showTextRect.Top, textSize.Width + 1 + textImageMargin + iconWidth, showTextRect.Height);

                // The text gets the block minus the gap and the icon, plus one pixel: in the
                // example above, 80 - 3 - 16 + 1 = 62 wide, starting at x 12. The pressed offset
                // below moves only this rectangle, not the icon.
                Rectangle textRect = new Rectangle(showTextRect.Left, showTextRect.Top, (showTextRect.Width - textImageMargin - iconWidth) + 1, showTextRect.Height);

                if (AlririoButtonState == Common.ControlStateEnum.PRESSED)
                {
                    textRect.Offset(positionOffset);
                }

                // ForeColor, not the EnabledTextColor field, supplies the colour for enabled text.
                Color textColor = (Enabled == true) ? this.ForeColor : disabledTextColor;
                if (this.UseCompatibleTextRendering == false)
                {
                    TextRenderer.DrawText(e.Graphics, Text, Font, textRect, textColor, flags);
                }
                else
                {
                    StringFormat newStrFormat = new StringFormat();
                    newStrFormat.Alignment = StringAlignment.Center;
                    newStrFormat.LineAlignment = StringAlignment.Center;
                    SolidBrush txtColor = new SolidBrush(textColor);
                    e.Graphics.DrawString(Text, Font, txtColor, textRect, newStrFormat);
                }
                // Starts from the NORMAL icon. A state's own icon replaces it only when the array
                // reaches that index, and the disabled icon is used only in the NORMAL state.
                // Focus does not change the icon.
                Bitmap icon = iconList[(int)Common.IconStateEnum.NORMAL];
                switch (AlririoButtonState)
                {
                    case Common.ControlStateEnum.NORMAL:
                        if (!Enabled)
                        {
                            if (iconList.Length >= (int)Common.IconStateEnum.DISABLE + 1)
                            {
                                icon = iconList[(int)Common.IconStateEnum.DISABLE];
                            }
                        }
                        break;
                    case Common.ControlStateEnum.HOVER:
                        if (iconList.Length >= (int)Common.IconStateEnum.HOVER + 1)
                        {
                            icon = iconList[(int)Common.IconStateEnum.HOVER];
                        }
                        break;
                    case Common.ControlStateEnum.PRESSED:
                        if (iconList.Length >= (int)Common.IconStateEnum.PRESSED + 1)
                        {
                            icon = iconList[(int)Common.IconStateEnum.PRESSED];
                        }
                        break;
                    default:
                        break;
                }
                if (icon != null)
                {
                    // Right-aligned in the block and centred vertically, using the chosen icon's
                    // own size, which may differ from the first icon that set the room kept for
                    // icons.
                    Rectangle drawIconRectangle = new Rectangle(showTextRect.Right - icon.Width, showTextRect.Top + (showTextRect.Height / 2) - (icon.Height / 2), icon.Width, icon.Height);
                    Utility.Drawing.DrawTexture(e.Graphics, drawIconRectangle, icon);
                }
            }
            else
            {
                Color textColor = (Enabled == true) ? this.ForeColor : disabledTextColor;
                if (this.UseCompatibleTextRendering == false)
                {
                    TextRenderer.DrawText(e.Graphics, Text, Font, rectText, textColor, flags);
                }
                else
                {
                    StringFormat newStrFormat = new StringFormat();
                    newStrFormat.Alignment = StringAlignment.Center;
                    newStrFormat.LineAlignment = StringAlignment.Center;
                    SolidBrush txtColor = new SolidBrush(textColor);
                    e.Graphics.DrawString(Text, Font, txtColor, rectText, newStrFormat);
                }
            }
        }
        #endregion Corrected_Old_Codes


        /// <summary>
        /// Takes the client area minus the bottom shadow rows and insets it by textMargin on every
        /// side: 105 by 26 gives (2, 2, 101, 20), moved to (3, 3) when PRESSED.
        /// </summary>
        void calcTextRect()
        {
            rectText = new Rectangle(this.ClientRectangle.Location.X, this.ClientRectangle.Location.Y, this.ClientRectangle.Size.Width, this.ClientRectangle.Size.Height - bottomShadowHeight);
            rectText.Inflate(-1 * textMargin, -1 * textMargin);

            if (AlririoButtonState == Common.ControlStateEnum.PRESSED)
            {
                rectText.Offset(positionOffset);
            }
        }

        /// <summary>
        /// Measures the text as one line, adds textMargin on both sides, and grows the width from
        /// sizeStandard.Width in widthPadding steps until the text fits. Example: text 150 wide
        /// becomes 154, 105 is too small, 157 fits. Any width change also resets the height to
        /// sizeStandard.Height, and short or empty text keeps the width at 105.
        /// </summary>
        protected void AutoCalculateSize()
        {
            if (!autoResize)
            {
                return;
            }

            TextFormatFlags flags = TextFormatFlags.ExpandTabs | TextFormatFlags.HorizontalCenter |
                                     TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;

            Size nowtextsize = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font, Size.Empty, flags);
            nowtextsize.Width += 2 * textMargin;
            nowtextsize.Height += 2 * textMargin;
            int newWidth = sizeStandard.Width;
            while (nowtextsize.Width > newWidth)
            {
                newWidth += widthPadding;
            }

            // Assigning Size re-enters through Button_SizeChanged, which then finds the width
            // already matching and stops.
            if (this.Size.Width != newWidth)
            {
                this.Size = new Size(newWidth, sizeStandard.Height);
            }
        }

        /// <summary>
        /// Attached in the constructor after the first Size is set. While autoResize is on, any
        /// outside resize is snapped back to the auto width, so the width cannot be set by hand.
        /// </summary>
        private void Button_SizeChanged(object sender, EventArgs e)
        {
            calcButtonRect();
            if (this.autoResize)
                this.AutoCalculateSize();
        }

        /// <summary>
        /// Maps the state to a face set. NORMAL gives the disabled set when Enabled is false, and
        /// otherwise the focused or normal set by Focused; HOVER and PRESSED use their own sets
        /// whatever Enabled is. An unknown state keeps the previous faces. The destination and
        /// source rectangles are then rebuilt from the chosen images.
        /// </summary>
        void calculateButtonFace()
        {
            switch (alririoButtonState)
            {
                case Common.ControlStateEnum.NORMAL:
                    if (this.Enabled == true)
                    {
                        if (this.Focused == true)
                        {
                            faces = FaceFocused;
                        }
                        else
                        {
                            faces = FaceNormal;
                        }
                    }
                    else
                    {
                        faces = FaceDisabled;
                    }

                    break;
                case Common.ControlStateEnum.HOVER:
                    faces = FaceHover;
                    break;
                case Common.ControlStateEnum.PRESSED:
                    faces = FacePressed;
                    break;
                default:
                    break;
            }
            calcButtonRect();
            mapLeftSrc = new Rectangle(0, 0, faces[(int)ButtonFaceSections.Left].Width, faces[(int)ButtonFaceSections.Left].Height);
            // The middle source is one pixel narrower than its image, so the image's last column
            // is not stretched into the middle.
            mapMidSrc = new Rectangle(0, 0, faces[(int)ButtonFaceSections.Middle].Width - 1, faces[(int)ButtonFaceSections.Middle].Height);
            mapRightSrc = new Rectangle(0, 0, faces[(int)ButtonFaceSections.Right].Width, faces[(int)ButtonFaceSections.Right].Height);
        }

        /// <summary>
        /// Reads faces, so it works only after calculateButtonFace has set faces at least once. The
        /// caps keep their image widths and the middle takes the rest.
        /// </summary>
        void calcButtonRect()
        {
            //for correcting size error
            rectLeft = new Rectangle(1, 0, faces[(int)ButtonFaceSections.Left].Width, this.Size.Height);
            rectRight = new Rectangle(
                this.Size.Width - faces[(int)ButtonFaceSections.Right].Width + 1,
                0,
                faces[(int)ButtonFaceSections.Right].Width,
                this.Size.Height);
            rectMid = new Rectangle(faces[(int)ButtonFaceSections.Left].Width + 1, 0, this.Size.Width - faces[(int)ButtonFaceSections.Left].Width - faces[(int)ButtonFaceSections.Right].Width, this.Size.Height);
        }
    }
}
