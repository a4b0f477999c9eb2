/*
 * Draws a label with up to three 16 by 16 icons in fixed slots, then the text after them, with
 * hover and pressed highlighting and a delayed tooltip for text that does not fit. The image
 * setters and the ImageCount and TextAlignmentLevel setters keep the icon positions and
 * textStartPos in step. OnPaint reads those fields together with the `top` offset, which
 * CalculateTextRect recomputes on every paint. Mouse handlers move lblState between NORMAL, HOVER
 * and PRESSED and then invalidate, so a state change shows on the next paint. MeasureLabelSize
 * uses the same slot arithmetic as ImageCount to decide whether the tooltip timer should start.
 */
using System;
using System.Drawing;
using Framework.Library;
using System.Windows.Forms;

namespace Framework.UIComponent {
    [ToolboxBitmap(typeof(Label))]
    public partial class TransparentLabel : System.Windows.Forms.Label, ITransparentUIComponent {

        #region Constants
        // 이미지 배열 시작 Position Enum
        public enum AlignmentLevel {
            /// <summary>
            /// Each level's integer value, 0 to 3, is used as a count of icon slots. Any level
            /// above Level0 places the text after that many slots, whatever the real image count
            /// is.
            /// </summary>
            Level0, Level1, Level2, Level3
        }
        #endregion

        #region Public Member Properties

        /// <summary>
        /// Boolean Indicates Transparent Background (Label Back color + after)
        /// </summary>
        /// <returns>
        /// true: Transparent background
        /// </returns>
        public bool SetTransparency {
            // When true, OnPaint fills no background at all, so whatever lies under the label
            // stays visible. When false, it fills the clip rectangle with a solid color.
            get {
                return transparency;
            }
            set {
                transparency = value;
            }
        }

        /// <summary>
        /// Does nothing unless transparency is on and the parent implements ITransparent. In that
        /// case it passes this label's Bounds, which are in the parent's coordinates, to the
        /// parent's OnPaint.
        /// </summary>
        public void InvalidateParent() {
            //색상이 Transparent인 경우에만 Parent를 Invalidate 한다.
            if (SetTransparency && this.Parent != null) {
                ITransparent parentPanel = this.Parent as ITransparent;
                if (parentPanel != null) {
                    parentPanel.OnPaint(this.Bounds);
                }
            }
        }

        /// <summary>
        /// Writing State only stores the value. Nothing repaints until something calls Invalidate,
        /// whereas the mouse handlers do both.
        /// </summary>
        public Common.ControlStateEnum State {
            get { return lblState; }
            set { lblState = value; }
        }

        /// <summary>
        /// Enabled 의 글자색
        /// </summary>
        public Color EnabledTextColor {
            // The first read while no color is set picks the consumer or commercial default from
            // Common.SkinStyle and caches it. A later skin change therefore does not alter an
            // already cached color.
            get {
                if (enabledTextColor == Color.Empty) {
                    enabledTextColor = (Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor);
                }
                return enabledTextColor;
            }
            set {
                // Writing also pushes the color into ForeColor, which OnPaint uses for the text
                // while the label is enabled.
                enabledTextColor = value;
                base.ForeColor = enabledTextColor;
            }
        }

        public int ImageCount {
            get { return imageCount; }
            set {
                // Values are clamped to 0..3, so ImageCount -= 1 from zero stays at zero.
                // ClientRectangle.Left is 0 in WinForms. At Level0 two images give 0 + 2 * (16 +
                // 3) + 6 = 44. At other levels the count is ignored: Level3 gives 19 * 3 + 6 = 63.
                if (value < 0) value = 0;
                if (value > 3) value = 3;
                if (textAlignmentLevel == AlignmentLevel.Level0) {
                    textStartPos = this.ClientRectangle.Left + value * (imageSize.Width + imageGap) + textGap;
                } else {
                    textStartPos = (imageSize.Width + imageGap) * (int)textAlignmentLevel + textGap;
                }
                imageCount = value;
            }
        }

        /// <summary>
        /// Image 의 시작 Position 으로 이미지 1개인 경우만 사용
        /// </summary>
        public Image Image {
            get { return firstImage; }
            set {
                if (value == null) {
                    // Only an image that was set gives its slot back.
                    if (firstImage != null) ImageCount -= 1;
                    base.Image = firstImage = null;
                    
                } else {
                    // Replacing the image keeps the slots of the images after it.
                    ImageCount = Math.Max(ImageCount, 1);
                    firstImage = value;
                    base.Image = firstImage;
                    // The first slot is at x = 3, one gap in. The second (22) and third (41) slots
                    // follow in steps of 16 + 3 = 19. base.Image is kept in step, but OnPaint
                    // never calls the base painting, so only the slot drawing shows it.
                    firstImageStartPos = this.ClientRectangle.Left + imageGap;
                }
            }
        }

        /// <summary>
        /// 이미지 사이즈 16*16px 고정
        /// </summary>
        public Image SecondImage {
            get { return secondImage; }
            set {
                if (value == null) {
                    if (secondImage != null) ImageCount -= 1;
                    secondImage = null;
                } else {
                    // Raising the count to at least 2 reserves the second slot even when no first
                    // image is set. The first slot then stays empty, but at Level0 the text still
                    // starts after two slots.
                    ImageCount = Math.Max(ImageCount, 2);
                    secondImage = value;
                    // The icon goes at 16 + 3 * 2 = 22.
                    secondImageStartPos = imageSize.Width + imageGap * 2;
                }
            }
        }

        /// <summary>
        /// Third Image
        /// </summary>
        public Image ThirdImage {
            get { return thirdImage; }
            set {
                if (value == null) {
                    // Clearing lowers the count only when an image was present. The other slots
                    // keep their images and positions.
                    if (thirdImage != null) ImageCount -= 1;
                    thirdImage = null;
                } else {
                    ImageCount = 3;
                    thirdImage = value;
                    // ImageCount was just forced to 3, so this gives 16 * 2 + 3 * 3 = 41.
                    thirdImageStartPos = imageSize.Width * (ImageCount - 1) + imageGap * ImageCount;
                }
            }
        }

        /// <summary>
        /// 텍스트 시작 위치를 정하는 정렬 Level
        /// </summary>
        public AlignmentLevel TextAlignmentLevel {
            // Setting a level recomputes textStartPos at once, through ImageCount, so Level0 still
            // counts the images. Setting ImageCount afterwards also recomputes it, and still
            // honours the level.
            get { return textAlignmentLevel; }
            set {
                textAlignmentLevel = value;
                ImageCount = imageCount;
            }
        }

        /// <summary>
        /// CalculateTextRect reads this on each paint, so a change shows at the next repaint
        /// without any further call.
        /// </summary>
        public bool EllipsisWord {
            get { return ellipsisWord; }
            set {
                ellipsisWord = value;
            }
        }

        // 글자인 Size 의 가로 사이즈 구하기 (+ 1 px)
        public int MeasureStringLength {
            get {
                int length = 0;

                // Returns 0 for empty text without touching the handle. Otherwise it reads Handle,
                // which creates the window handle if needed, and measures with this label's Font.
                // ToSize drops the fraction and one pixel is added back, so 80.6 becomes 80 + 1 =
                // 81.
                if (this.Text != "") {
                    using (Graphics g = Graphics.FromHwnd(this.Handle)) {
                        if (g != null) {
                            length = g.MeasureString(this.Text, this.Font).ToSize().Width;
                            length += 1;
                        }
                    }
                }
                return length;
            }
        }

        #endregion

        #region Public Member Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public TransparentLabel() {
            // Each overload repeats this setup and differs only in Text and in which image
            // properties it sets. ForeColor comes from EnabledTextColor, whose getter also caches
            // the skin default.
            InitializeComponent();

            // Event 등록
            this.MouseEnter += new EventHandler(TransparentLabel_MouseEnter);
            this.MouseLeave += new EventHandler(TransparentLabel_MouseLeave);
            this.MouseDown += new MouseEventHandler(TransparentLabel_MouseDown);
            this.MouseUp += new MouseEventHandler(TransparentLabel_MouseUp);

            // Initialize
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BackColor = Color.Transparent;
            this.ForeColor = (this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor);
            this.TextAlign = ContentAlignment.MiddleLeft;

            // The timer runs only while a hover over overflowing text is waiting. Its tick, 2000
            // ms after MouseEnter, attaches the tooltip.
            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();

            // The hover and pressed colors follow Common.SkinStyle as it is at construction time
            // only.
            if (Common.SkinStyle == Common.SkinEnum.Consumer) {
                menuItemHoverBorderColor = Color.FromArgb(183, 227, 95);
                menuItemHoverBackColor = Color.FromArgb(53, 83, 0);
            } else {
                menuItemHoverBorderColor = Color.FromArgb(52, 159, 209);
                menuItemHoverBackColor = Color.FromArgb(0, 75, 99);
            }
        }

        /// <summary>
        /// Constructor for TransparentLabel
        /// </summary>
        /// <param name="text"></param>
        public TransparentLabel(string text) {
            InitializeComponent();

            // Event 등록
            this.MouseEnter += new EventHandler(TransparentLabel_MouseEnter);
            this.MouseLeave += new EventHandler(TransparentLabel_MouseLeave);
            this.MouseDown += new MouseEventHandler(TransparentLabel_MouseDown);
            this.MouseUp += new MouseEventHandler(TransparentLabel_MouseUp);

            // Initialize
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BackColor = Color.Transparent;
            this.ForeColor = (this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor);
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Text = text;

            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();

            if (Common.SkinStyle == Common.SkinEnum.Consumer) {
                menuItemHoverBorderColor = Color.FromArgb(183, 227, 95);
                menuItemHoverBackColor = Color.FromArgb(53, 83, 0);
            } else {
                menuItemHoverBorderColor = Color.FromArgb(52, 159, 209);
                menuItemHoverBackColor = Color.FromArgb(0, 75, 99);
            }
        }

        /// <summary>
        /// Constructor for TransparentLabel
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        public TransparentLabel(string text, Image image) {
            InitializeComponent();

            // Event 등록
            this.MouseEnter += new EventHandler(TransparentLabel_MouseEnter);
            this.MouseLeave += new EventHandler(TransparentLabel_MouseLeave);
            this.MouseDown += new MouseEventHandler(TransparentLabel_MouseDown);
            this.MouseUp += new MouseEventHandler(TransparentLabel_MouseUp);

            // Initialize
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BackColor = Color.Transparent;
            this.ForeColor = (this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor);
            this.TextAlign = ContentAlignment.MiddleLeft;
            // This goes through the Image property, not the field, so ImageCount and the first
            // slot position are updated. A null image leaves the count at 0.
            this.Image = image;
            this.Text = text;

            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();

            if (Common.SkinStyle == Common.SkinEnum.Consumer) {
                menuItemHoverBorderColor = Color.FromArgb(183, 227, 95);
                menuItemHoverBackColor = Color.FromArgb(53, 83, 0);
            } else {
                menuItemHoverBorderColor = Color.FromArgb(52, 159, 209);
                menuItemHoverBackColor = Color.FromArgb(0, 75, 99);
            }
        }

        /// <summary>
        /// Constructor for TransparentLabel
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        public TransparentLabel(string text, Image image, Image image2) {
            InitializeComponent();

            // Event 등록
            this.MouseEnter += new EventHandler(TransparentLabel_MouseEnter);
            this.MouseLeave += new EventHandler(TransparentLabel_MouseLeave);
            this.MouseDown += new MouseEventHandler(TransparentLabel_MouseDown);
            this.MouseUp += new MouseEventHandler(TransparentLabel_MouseUp);

            // Initialize
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BackColor = Color.Transparent;
            this.ForeColor = (this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor);
            this.TextAlign = ContentAlignment.MiddleLeft;
            Image = image;
            // SecondImage raises ImageCount to at least 2 even when image is null.
            SecondImage = image2;
            this.Text = text;

            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();

            if (Common.SkinStyle == Common.SkinEnum.Consumer) {
                menuItemHoverBorderColor = Color.FromArgb(183, 227, 95);
                menuItemHoverBackColor = Color.FromArgb(53, 83, 0);
            } else {
                menuItemHoverBorderColor = Color.FromArgb(52, 159, 209);
                menuItemHoverBackColor = Color.FromArgb(0, 75, 99);
            }
        }

        public TransparentLabel(string text, Image image, Image image2, Image image3) {
            InitializeComponent();

            // Event 등록
            this.MouseEnter += new EventHandler(TransparentLabel_MouseEnter);
            this.MouseLeave += new EventHandler(TransparentLabel_MouseLeave);
            this.MouseDown += new MouseEventHandler(TransparentLabel_MouseDown);
            this.MouseUp += new MouseEventHandler(TransparentLabel_MouseUp);

            // Initialize
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BackColor = Color.Transparent;
            this.ForeColor = (this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor);
            this.TextAlign = ContentAlignment.MiddleLeft;
            Image = image;
            SecondImage = image2;
            // ThirdImage sets the count to 3 even if image or image2 is null. Those empty slots
            // are skipped when drawing but still push the text to x = 63 at Level0.
            ThirdImage = image3;
            this.Text = text;

            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();

            if (Common.SkinStyle == Common.SkinEnum.Consumer) {
                menuItemHoverBorderColor = Color.FromArgb(183, 227, 95);
                menuItemHoverBackColor = Color.FromArgb(53, 83, 0);
            } else {
                menuItemHoverBorderColor = Color.FromArgb(52, 159, 209);
                menuItemHoverBackColor = Color.FromArgb(0, 75, 99);
            }
        }

        /// <summary>
        /// Label 이 Hover 된 경우 Highlight 처리
        /// </summary>
        private void TransparentLabel_MouseEnter(object sender, EventArgs e) {
            // Hidden or disabled labels ignore the event. The tooltip timer starts only when the
            // measured content is wider than the control's Width. The hover state is set either
            // way.
            if (this.Visible && this.Enabled) {
                if (MeasureLabelSize().Width > this.Width) {
                    tooltipTimer.Enabled = true;
                }
                lblState = Common.ControlStateEnum.HOVER;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Mouse 가 벗어나면 Tooltip Timer 를 멈추고 Normal 상태로 되돌린다.
        /// </summary>
        private void TransparentLabel_MouseLeave(object sender, EventArgs e) {
            if (this.Visible && this.Enabled) {
                // Stopping the timer means a tooltip is attached only if the pointer stays for the
                // full 2000 ms. A tooltip attached earlier is not removed.
                tooltipTimer.Enabled = false;
                lblState = Common.ControlStateEnum.NORMAL;
                this.Invalidate();
            }
        }

        private void TransparentLabel_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (this.Visible && this.Enabled) {
                    // The button may be released with the pointer outside the label. The current
                    // cursor position, converted to client coordinates, decides between HOVER and
                    // NORMAL. Other buttons are ignored.
                    if (this.ClientRectangle.Contains(this.PointToClient(System.Windows.Forms.Control.MousePosition))) {
                        lblState = Common.ControlStateEnum.HOVER;
                    } else {
                        lblState = Common.ControlStateEnum.NORMAL;
                    }                    
                    this.Invalidate();
                }
            }
        }

        private void TransparentLabel_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (this.Visible && this.Enabled) {
                    // A left press cancels a pending tooltip. Other buttons change nothing.
                    tooltipTimer.Enabled = false;
                    lblState = Common.ControlStateEnum.PRESSED;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Builds the StringFormat and the vertical offset `top` used for the icons. The text is
        /// never wrapped. The offset is only changed for the bottom, middle and top-right
        /// alignments and otherwise keeps its last value.
        /// </summary>
        private void CalculateTextRect() {
            // The StringFormat is created once and reused across paints. Dispose in the designer
            // part releases it.
            if (stringFormat == null) stringFormat = new StringFormat();

            stringFormat.Trimming = (this.EllipsisWord ? StringTrimming.EllipsisWord : StringTrimming.None);
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;

            // LineAlignment is set only for the bottom, middle and top-right cases, and Alignment
            // only for the top cases. Other properties keep their earlier values; a new
            // StringFormat starts at Near for both.
            switch (TextAlign) {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    // For a 30 px tall client area top becomes 30 - 16 = 14, so the icons are
                    // drawn from y = 16.
                    if (this.ClientRectangle.Height > imageSize.Height) top = this.ClientRectangle.Height - imageSize.Height;
                    break;
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    // For a 30 px tall client area, (30 - 16) >> 1 = 7, and OnPaint draws the
                    // icons at 7 + 2 = 9. At a height of 16 or less, top keeps its last value.
                    if (this.ClientRectangle.Height > imageSize.Height) top = (this.ClientRectangle.Height - imageSize.Height) >> 1;
                    break;
                case ContentAlignment.TopCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    top = this.ClientRectangle.Top;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Paints everything itself without calling base.OnPaint, in this order: background, state
        /// highlight, icons, then text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe) {
            SolidBrush brush = null;
            //back color setting
            if (SetTransparency == false) {
                // With a transparent BackColor the parent's BackColor is filled instead. With no
                // parent no background is drawn. The brush is kept so it can draw the text later.
                if (this.BackColor == Color.Transparent) {
                    if (this.Parent != null) {
                        brush = new SolidBrush(this.Parent.BackColor);
                    }
                } else {
                    brush = new SolidBrush(this.BackColor);
                }
                
                try	{
                    if (brush != null) pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
                } catch (System.Runtime.InteropServices.ExternalException) {
                    // Ignore it As there are problems with the WebBrowserControl as it fires OnPaint event without any graphics device
                }
            }

            // Recomputed on every paint so that changes to TextAlign, EllipsisWord or height take
            // effect without a separate call.
            CalculateTextRect();

            //DrawHoverImage
            if (lblState == Common.ControlStateEnum.HOVER) {

                // The hover fill covers the whole client area, on top of any background just
                // painted.
                using (SolidBrush hoverBrush = new SolidBrush(menuItemHoverBackColor))
                    pe.Graphics.FillRectangle(hoverBrush, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

            }

            //DrawPressedImage
            if (lblState == Common.ControlStateEnum.PRESSED) {
                using (SolidBrush hoverBrush = new SolidBrush(menuItemHoverBackColor))
                    pe.Graphics.FillRectangle(hoverBrush, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                // Pressed uses the same fill as hover and adds a one-pixel border. It is drawn at
                // Width - 1 and Height - 1 because DrawRectangle also covers the right and bottom
                // edge pixels.
                using (Pen borderPen = new Pen(menuItemHoverBorderColor))
                    pe.Graphics.DrawRectangle(borderPen, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
            }

            // draw image
            if (firstImage != null) pe.Graphics.DrawImage(this.Image, firstImageStartPos, top + 2, imageSize.Width, imageSize.Height);
            // As with the first icon, each icon is drawn at its stored slot x and top + 2 and
            // scaled to 16 by 16, whatever its source size.
            if (secondImage != null) pe.Graphics.DrawImage(this.SecondImage, secondImageStartPos, top + 2, imageSize.Width, imageSize.Height);
            if (thirdImage != null) pe.Graphics.DrawImage(this.ThirdImage, thirdImageStartPos, top + 2, imageSize.Width, imageSize.Height);

            // Draw text
            if (brush != null) brush.Color = this.Enabled ? this.ForeColor : Common.commonDisabledTextColor;
            else brush = new SolidBrush(this.Enabled ? this.ForeColor : Common.commonDisabledTextColor);

            // The text box runs from textStartPos to the right edge; with textStartPos 44 it is
            // Width - 44 wide. It starts one pixel down and keeps the full height.
            textRectF = new RectangleF(textStartPos, this.ClientRectangle.Top + 1, this.ClientRectangle.Width - textStartPos, this.ClientRectangle.Height);

            pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            pe.Graphics.DrawString(this.Text, this.Font, brush, textRectF, stringFormat);

            // This brush was either reused from the background fill or created for the text. The
            // hover brushes and the pen are disposed by their using blocks.
            if (brush != null) brush.Dispose();
        }

        private void tooltipTimer_Tick(object sender, EventArgs e) {
            // Fires once: the timer is stopped first, then the current Text is registered through
            // the lazily created ToolTip.
            tooltipTimer.Enabled = false;
            Tooltip.SetToolTip(this, this.Text);
        }

        private ToolTip Tooltip {
            get {
                // Created on first use only, so labels whose text always fits never allocate a
                // ToolTip.
                if (tooltip == null)
                    tooltip = new ToolTip();
                return tooltip;
            }
        }

        public System.Drawing.Size MeasureLabelSize() {
            // Adds the text width plus one pixel, the 6 px text gap, and 19 px per image slot or
            // per level step, matching the ImageCount arithmetic. The height is just Height. Text
            // measuring 100 px with two images at Level0 gives 101 + 6 + 38 = 145.
            System.Drawing.Size measureSize = new System.Drawing.Size(0, this.Height);

            measureSize.Width += MeasureStringLength;
            measureSize.Width += textGap;
            if (textAlignmentLevel != AlignmentLevel.Level0) {
                measureSize.Width += (imageGap + imageSize.Width) * (int)textAlignmentLevel;
            } else {
                measureSize.Width += (imageGap + imageSize.Width) * ImageCount;
            }

            return measureSize;
        }

        #endregion
    }
}
