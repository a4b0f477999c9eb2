/*
 * Provides a WinForms label that paints everything itself: an optional tiled background image or
 * solid fill, up to three 16x16 icons in a row, the text, and an optional underline. The image
 * setters keep ImageCount in step, and the ImageCount setter works out textStartPos, where the
 * text begins. When Text or Font changes, the text format and icon top are recomputed, the label
 * resizes when AutoSize and Sizable are both on, and a transparent-aware parent is asked to
 * repaint. A ToolTip with the full text appears after two seconds of hovering, but only when the
 * content is wider than the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Framework.Library;
namespace Framework.UIComponent
{
    /// <summary>
    /// 標籤類別
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class Label : System.Windows.Forms.Label, ITransparentUIComponent
    {
        #region User Property

        /// <summary>
        /// 是否設定透明
        /// </summary>
        public bool SetTransparency
        {
            get
            {
                return transparency;
            }
            set
            {
                transparency = value;
            }
        }

        /// <summary>
        /// 讓父控制項刷新底層
        /// </summary>
        public void InvalidateParent()
        {
            #region 轉型，刷新底層
            // Nothing happens unless transparency is on and the parent implements ITransparent.
            // The parent then gets this label's Bounds, which are in the parent's coordinates, so
            // it can redraw the area under the label.
            if (SetTransparency && this.Parent != null)
            {
                ITransparent transparentContainer = this.Parent as ITransparent;
                if (transparentContainer != null)
                {
                    transparentContainer.OnPaint(this.Bounds);
                }
            }
            #endregion
        }
        public System.Drawing.Color EnabledTextColor
        {
            get
            {
                // An empty colour means "not chosen yet", so the first read takes the skin default
                // from Common.SkinStyle. Assigning Color.Empty later brings the skin default back
                // on the next read.
                if (enabledTextColor == Color.Empty)
                {
                    enabledTextColor =
                        (Common.SkinStyle == Common.SkinEnum.Consumer) ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor;
                }
                return enabledTextColor;
            }
            set
            {
                enabledTextColor = value;
                // The setter also pushes the colour into ForeColor, which OnPaint uses for text
                // while the control is enabled.
                ForeColor = enabledTextColor;
            }
        }


        public int ImageCount
        {
            get
            {
                return imageCount;
            }
            set
            {
                // Values outside 0..3 are clamped, because only three icon slots exist.
                if (value < 0) value = 0;
                if (value > 3) value = 3;
                
                if (textAlignmentLevel == AlignmentLevel.Level0)
                {                    
                    // At Level0 the text follows the icons actually shown. Each slot is
                    // imageSize.Width + imageGap = 19 pixels, so two images give 0 + 2 * 19 + 6 =
                    // 44.
                    textStartPos = this.ClientRectangle.Left + value * (imageSize.Width + imageGap) + textGap;
                }
                else
                {
                    // At Level1..Level3 the value is ignored for layout. The text starts after
                    // that fixed number of slots, however many images are set.
                    textStartPos = (imageSize.Width + imageGap) * (int)textAlignmentLevel + textGap;
                }
                imageCount = value;
            }
        }

        /// <summary>
        /// 第一張圖片
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return firstImage; }
            set
            {
                if (value == null)
                {
                    // Only an image that was set gives its slot back.
                    if (firstImage != null) ImageCount -= 1;
                    base.Image = firstImage = null;
                }
                else
                {
                    // ImageCount is set before the image is stored, so textStartPos is already
                    // updated when the first Text change recalculates layout. Replacing the image
                    // keeps the slots of the images after it.
                    ImageCount = Math.Max(ImageCount, 1);
                    firstImage = value;
                    base.Image = firstImage;
                    // The first icon always sits imageGap (3 pixels) in from the client left edge,
                    // so it spans 3..19.
                    firstImageStartPos = this.ClientRectangle.Left + imageGap;
                }
            }
        }

        /// <summary>
        /// 第二張圖片
        /// </summary>
        public System.Drawing.Image SecondImage
        {
            get { return secondImage; }
            set
            {
                if (value == null)
                {
                    // The count drops even when other slots stay filled. With three images set,
                    // clearing this one leaves ImageCount at 2.
                    if (secondImage != null) ImageCount -= 1;
                    secondImage = null;
                }
                else
                {
                    // Math.Max keeps a larger count, so setting this after ThirdImage does not
                    // shrink it. It also reserves two slots when no first image is set.
                    ImageCount = Math.Max(ImageCount, 2);
                    secondImage = value;
                    // This is 16 + 3 * 2 = 22, one icon width plus a gap past the first icon.
                    secondImageStartPos = imageSize.Width + imageGap * 2;
                }
            }
        }

        /// <summary>
        /// 第三張圖片
        /// </summary>
        public System.Drawing.Image ThirdImage
        {
            get { return thirdImage; }
            set
            {
                if (value == null)
                {
                    if (thirdImage != null) ImageCount -= 1;
                    thirdImage = null;
                }
                else
                {
                    // A third image always means three slots, so textStartPos at Level0 becomes 0
                    // + 3 * 19 + 6 = 63.
                    ImageCount = 3;
                    thirdImage = value;                       
                    // With ImageCount 3 this gives 16 * 2 + 3 * 3 = 41, one gap after the second
                    // icon's 22..38 span.
                    thirdImageStartPos = (imageSize.Width) * (ImageCount - 1) + imageGap * ImageCount;
                }
            }
        }

        /// <summary>
        /// 背景圖
        /// </summary>
        public System.Drawing.Image BackgroundImage
        {
            get { return bgImage; }
            set { bgImage = value; }
        }

        /// <summary>
        /// 畫label底下的線
        /// </summary>
        public bool DrawLine
        {
            get
            {
                return drawLine;
            }
            set
            {
                // The value is only stored while AutoSize is off. Otherwise the assignment is
                // ignored and the old value stays.
                if (!this.AutoSize)
                {
                    drawLine = value;
                }
            }
        }

        /// <summary>
        /// 設定文字起始位置 ex. 四個圖片 則文字由各個區塊開始
        /// </summary>
        public AlignmentLevel TextAlignmentLevel
        {
            get { return textAlignmentLevel; }
            set
            {
                textAlignmentLevel = value;
                // ImageCount works out textStartPos for the new level: at Level0 from the images,
                // otherwise from the level; Level1 gives (16 + 3) * 1 + 6 = 25 pixels before the
                // text.
                ImageCount = imageCount;
            }
        }


        /// <summary>
        /// 給予省略
        /// </summary>
        public bool EllipsisWord
        {
            get { return ellipsisWord; }
            set { ellipsisWord = value; }
        }

        /// <summary>
        /// 可依文字與圖片決定大小或按字體大小決定
        /// </summary>
        public bool Sizable
        {
            get { return sizable; }
            set { sizable = value; }
        }

        /// <summary>
        /// 測量字串出實際所佔之size
        /// </summary>
        public int MeasureStringLength
        {
            get
            {
                int length = 0;
                // Empty text measures as 0 without creating a Graphics.
                if (this.Text != "")
                {
                    // Graphics.FromHwnd reads Handle, which creates the window handle if it does
                    // not exist yet.
                    using (Graphics g = Graphics.FromHwnd(this.Handle))
                    {
                        if (g != null)
                        {
                            // One pixel is added to the rounded measured width as padding.
                            length = g.MeasureString(this.Text, this.Font).ToSize().Width + 1;
                        }
                    }
                }
                return length;
            }
        }

        private System.Windows.Forms.ToolTip Tooltip
        {
            get
            {
                // The ToolTip is created on first use, so labels that never overflow never
                // allocate one.
                if (tooltip == null) tooltip = new System.Windows.Forms.ToolTip();
                return tooltip;
            }
        }
        #endregion

        #region private
         /// <summary>
         /// Y position of all three icons, set by CalculateTextRect from the current height and
         /// TextAlign.
         /// </summary>
         private int top = 0;

        private int imageCount = 0;

        /// <summary>
        /// 每個image之間的間隔
        /// </summary>
        private int imageGap = 3;

        /// <summary>
        /// 所有圖區塊與文字區塊的間隔
        /// </summary>
        private int textGap = 6;

        /// <summary>
        /// X where the text rectangle starts. It is also the width RecalculateSize reserves before
        /// the text.
        /// </summary>
        private int textStartPos = 0;
        /// <summary>
        /// The icon x positions are only set when an image is assigned, so they stay at 0 for unset
        /// slots.
        /// </summary>
        private int firstImageStartPos = 0;
        private int secondImageStartPos = 0;
        private int thirdImageStartPos = 0;

        private bool drawLine = false;
        private bool transparency = false;
        private bool ellipsisWord = false;
        private bool sizable = false;
        /// <summary>
        /// Size.Empty until RecalculateSize runs, so GetPreferredSize falls back to the base size
        /// before then.
        /// </summary>
        private Size sizableSize = Size.Empty;

        private AlignmentLevel textAlignmentLevel = AlignmentLevel.Level0;
        /// <summary>
        /// Every icon is drawn scaled to this 16x16 size, whatever the image's own size.
        /// </summary>
        private Size imageSize = new Size(16, 16);

        private System.Drawing.Image firstImage = null;
        private System.Drawing.Image secondImage = null;
        private System.Drawing.Image thirdImage = null;
        private System.Drawing.Image bgImage = null;
        private Color enabledTextColor = Color.Empty;
        #endregion
        /// <summary>
        /// Created lazily in CalculateTextRect and disposed in Dispose.
        /// </summary>
        private StringFormat stringFormat = null;
        private RectangleF textRectF = RectangleF.Empty;
        private System.Windows.Forms.ToolTip tooltip = null;
        /// <summary>
        /// A 2000 ms hover delay. It is started on MouseEnter and stopped on leave, mouse down or
        /// its own tick.
        /// </summary>
        private System.Windows.Forms.Timer tooltipTimer = null;

        private System.ComponentModel.IContainer components = null;
        
        public Label()
        {
            // UserPaint with AllPaintingInWmPaint lets OnPaint draw the whole control, and double
            // buffering avoids flicker. SupportsTransparentBackColor allows Color.Transparent as
            // BackColor.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            // Handlers are attached before Font is assigned, so the Font assignment already runs
            // the layout steps.
            this.FontChanged += new EventHandler(Label_TextFontChanged);
            this.TextChanged += new EventHandler(Label_TextFontChanged);
            this.Invalidated += new InvalidateEventHandler(Label_Invalidated);
            this.MouseEnter += new EventHandler(Label_MouseEnter);
            this.MouseLeave += new EventHandler(Label_MouseLeave);
            this.MouseDown += new MouseEventHandler(Label_MouseDown);
            // Only this constructor uses 9 points. The other constructors use 12 pixels.
            this.Font = new Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point);
            // Parent is not yet set during construction, so this takes Common.commonBackColor.
            this.BackColor = this.Parent != null ? this.Parent.BackColor : Common.commonBackColor;
            // Enabled is true at this point, so ForeColor gets EnabledTextColor and resolves the
            // skin colour.
            this.ForeColor = this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor;
            this.TextAlign = ContentAlignment.MiddleLeft;
            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            // Runs again in case no FontChanged or TextChanged fired, so stringFormat exists
            // before the first paint.
            CalculateTextRect();
        }

        public Label(string text)
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            this.FontChanged += new EventHandler(Label_TextFontChanged);
            this.TextChanged += new EventHandler(Label_TextFontChanged);
            this.Invalidated += new InvalidateEventHandler(Label_Invalidated);
            this.MouseEnter += new EventHandler(Label_MouseEnter);
            this.MouseLeave += new EventHandler(Label_MouseLeave);
            this.MouseDown += new MouseEventHandler(Label_MouseDown);
            this.Font = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            this.BackColor = this.Parent != null ? this.Parent.BackColor : Common.commonBackColor;
            this.ForeColor = this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor;
            this.TextAlign = ContentAlignment.MiddleLeft;
            // Assigning Text fires TextChanged, which recomputes the text format and size with the
            // layout set so far.
            this.Text = text;
            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();
        }

        /// <summary>
        /// Images are set before Text, so the TextChanged layout already includes their slots.
        /// </summary>
        public Label(string text, System.Drawing.Image image)
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            this.FontChanged += new EventHandler(Label_TextFontChanged);
            this.TextChanged += new EventHandler(Label_TextFontChanged);
            this.Invalidated += new InvalidateEventHandler(Label_Invalidated);
            this.MouseEnter += new EventHandler(Label_MouseEnter);
            this.MouseLeave += new EventHandler(Label_MouseLeave);
            this.MouseDown += new MouseEventHandler(Label_MouseDown);
            this.Font = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            this.BackColor = this.Parent != null ? this.Parent.BackColor : Common.commonBackColor;
            this.ForeColor = this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Image = image;
            this.Text = text;
            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();
        }

        public Label(string text, System.Drawing.Image image, System.Drawing.Image image2)
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            this.FontChanged += new EventHandler(Label_TextFontChanged);
            this.TextChanged += new EventHandler(Label_TextFontChanged);
            this.Invalidated += new InvalidateEventHandler(Label_Invalidated);
            this.MouseEnter += new EventHandler(Label_MouseEnter);
            this.MouseLeave += new EventHandler(Label_MouseLeave);
            this.MouseDown += new MouseEventHandler(Label_MouseDown);
            this.Font = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            this.BackColor = this.Parent != null ? this.Parent.BackColor : Common.commonBackColor;
            this.ForeColor = this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Image = image;
            this.SecondImage = image2;
            this.Text = text;
            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();
        }

        public Label(string text, System.Drawing.Image image, System.Drawing.Image image2, System.Drawing.Image image3)
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            this.FontChanged += new EventHandler(Label_TextFontChanged);
            this.TextChanged += new EventHandler(Label_TextFontChanged);
            this.Invalidated += new InvalidateEventHandler(Label_Invalidated);
            this.MouseEnter += new EventHandler(Label_MouseEnter);
            this.MouseLeave += new EventHandler(Label_MouseLeave);
            this.MouseDown += new MouseEventHandler(Label_MouseDown);
            this.Font = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            this.BackColor = this.Parent != null ? this.Parent.BackColor : Common.commonBackColor;
            this.ForeColor = this.Enabled ? EnabledTextColor : Common.commonDisabledTextColor;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Image = image;
            this.SecondImage = image2;
            // After this, ImageCount is 3 even if image or image2 was null, because ThirdImage
            // forces it.
            this.ThirdImage = image3;
            this.Text = text;
            tooltipTimer = new Timer();
            tooltipTimer.Interval = 2000;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

            CalculateTextRect();
        }
        #region Event

        private void Label_VisibleChanged(object sender, EventArgs e)
        {
            InvalidateParent();
        }

        /// <summary>
        /// Every invalidation of the label makes a transparent parent repaint the area beneath it,
        /// so the background shown through stays current.
        /// </summary>
        private void Label_Invalidated(object sender, InvalidateEventArgs e)
        {
            InvalidateParent();
        }

        private void Label_TextFontChanged(object sender, EventArgs e)
        {
            // The format comes first, then RecalculateSize resizes from textStartPos and the
            // measured text, and finally the parent repaints.
            CalculateTextRect();
            RecalculateSize();
            InvalidateParent();
        }

        private void Label_MouseEnter(object sender, EventArgs e)
        {
            if (this.Visible && this.Enabled)
            {
                // MeasureLabelSize adds the icon area, textGap and the measured text. The tooltip
                // is only armed when that exceeds the current width.
                if (MeasureLabelSize().Width > this.Width)
                {
                    tooltipTimer.Enabled = true;
                }
            }
        }

        private void Label_MouseLeave(object sender, EventArgs e)
        {
            if (this.Visible && this.Enabled)
            {
                tooltipTimer.Enabled = false;
            }
        }

        private void Label_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Visible && this.Enabled)
            {
                tooltipTimer.Enabled = false;
            }
        }

        private void tooltipTimer_Tick(object sender, EventArgs e)
        {
            // The timer stops itself, so each hover shows the tooltip at most once. The ToolTip
            // stays attached to the control afterwards with the text it had then.
            tooltipTimer.Enabled = false;
            Tooltip.SetToolTip(this, this.Text);
        }
        #endregion

        /// <summary>
        /// 重新計算大小
        /// </summary>
        public void RecalculateSize()
        {
            // Width starts at the icon area plus text gap. Height starts at 0 so the measured text
            // height replaces it.
            Size size = new Size(textStartPos, 0);

            // Without AutoSize, Sizable and non-empty text, nothing changes and sizableSize keeps
            // its last value.
            if (this.AutoSize && Sizable && this.Text != "")
            {
                using (Graphics g = this.CreateGraphics())
                {
                    if (g != null)
                    {
                        Size textSize = g.MeasureString(this.Text, this.Font).ToSize();
                        size.Width += textSize.Width + 1;
                        // Because the height starts at 0, this check passes for any measured
                        // height. The label height becomes the text height without the extra
                        // pixel.
                        if (textSize.Height + 1 > size.Height)
                        {
                            size.Height = textSize.Height;
                        }
                    }
                }
                // Example: one image at Level0 gives textStartPos 25. With 80-pixel text the width
                // becomes 25 + 81 = 106.
                sizableSize = size;
                this.Size = size;
            }
        }

        /// <summary>
        /// A Sizable label prefers the size RecalculateSize worked out, so AutoSize keeps it.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return Sizable && !sizableSize.IsEmpty ? sizableSize : base.GetPreferredSize(proposedSize);
        }

        private void CalculateTextRect()
        {
            // Trimming follows EllipsisWord on every call, so toggling it takes effect at the next
            // paint.
            if (stringFormat == null) stringFormat = new StringFormat();
            stringFormat.Trimming = EllipsisWord ? StringTrimming.EllipsisCharacter : StringTrimming.None;

            // The bottom and middle alignments share their row's vertical placement. Only the
            // alignments with statements here change the format or the icon top. The others keep
            // whatever the StringFormat and top already hold.
            switch (TextAlign)
            {
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomRight:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    // Bottom rows place icons at the bottom: a 30-pixel client gives top = 30 - 16
                    // = 14. At 16 pixels or less, top keeps its previous value.
                    if (this.ClientRectangle.Height > imageSize.Height)
                        top = this.ClientRectangle.Height - imageSize.Height;
                    break;
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    if (this.ClientRectangle.Height > imageSize.Height)
                        top = (this.ClientRectangle.Height - imageSize.Height) / 2;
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
                    // The icons are placed at the top edge, which is 0 for a client rectangle.
                    top = this.ClientRectangle.Top;
                    break;
            }
        }

        /// <summary>
        /// 畫圖
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Painting runs in layers: background, then icons, then text, then the optional
            // underline. The background brush is reused for the text.
            SolidBrush solidBrush = null;
            #region 背景圖
            if (bgImage != null)
            {
                // The tiled texture is anchored at the client origin, so tiles line up with the
                // control's corner.
                TextureBrush textureBrush = new TextureBrush(bgImage, WrapMode.Tile);
                textureBrush.TranslateTransform(this.ClientRectangle.X, this.ClientRectangle.Y);
                try
                {
                    pe.Graphics.FillRectangle(textureBrush, this.ClientRectangle);
                }
                catch (ExternalException)
                { }
                textureBrush.Dispose();
            }
            else if (!SetTransparency)
            {
                // A Transparent BackColor is painted with the parent's colour instead. When
                // SetTransparency is on, no fill is drawn and the parent shows through.
                if (this.BackColor == Color.Transparent)
                {
                    if (Parent != null) solidBrush = new SolidBrush(Parent.BackColor);
                }
                else
                {
                    solidBrush = new SolidBrush(BackColor);
                }
                try
                {
                    pe.Graphics.FillRectangle(solidBrush, pe.ClipRectangle);
                }
                catch (ExternalException)
                { }
            }
            #endregion
            // Recomputed on each paint so top and alignment follow the current height and
            // TextAlign.
            CalculateTextRect();
            #region 圖畫
            if (firstImage != null)
            {
                pe.Graphics.DrawImage(this.Image, firstImageStartPos, top, imageSize.Width, imageSize.Height);
            }
            if (secondImage != null)
            {
                pe.Graphics.DrawImage(SecondImage, secondImageStartPos, top, imageSize.Width, imageSize.Height);
            }
            if (thirdImage != null)
            {
                pe.Graphics.DrawImage(thirdImage, thirdImageStartPos, top, imageSize.Width, imageSize.Height);
            }
            #endregion

            // The background brush is recoloured for the text rather than allocating a second one.
            if (solidBrush != null) solidBrush.Color = this.Enabled ? this.ForeColor : Common.commonDisabledTextColor;
            else solidBrush = new SolidBrush(this.Enabled ? this.ForeColor : Common.commonDisabledTextColor);
            // The text fills the client area to the right of textStartPos. A 200-wide label with
            // textStartPos 25 gives a 175-pixel-wide rectangle.
            textRectF = new RectangleF(textStartPos, this.ClientRectangle.Top, this.ClientRectangle.Width - textStartPos, this.ClientRectangle.Height);
            pe.Graphics.DrawString(this.Text, this.Font, solidBrush, textRectF, stringFormat);
            if (!this.AutoSize && drawLine)
            {
                Size visibleText = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);

                // The underline starts where the text ends. TextRenderer measures here, unlike the
                // Graphics.MeasureString used elsewhere.
                int x = textStartPos + visibleText.Width;

                Rectangle r = new Rectangle(x, this.ClientRectangle.Bottom - 4, this.ClientSize.Width - x, 2);
                // The line is drawn 2 pixels thick, 4 pixels above the bottom, from the text end
                // to the right edge, in this fixed colour.
                solidBrush.Color = Color.FromArgb(32, 66, 95);
                Pen p = new Pen(solidBrush, 2);
                try
                {
                    pe.Graphics.DrawLine(p, x, this.ClientRectangle.Bottom - 4, this.ClientRectangle.Width, this.ClientRectangle.Bottom - 4);
                }
                finally
                {
                    // The pen is disposed in finally, so a failing DrawLine does not leak it.
                    if (p != null) p.Dispose();
                }
            }
            // One brush served background and text, so a single dispose releases it.
            if (solidBrush != null) solidBrush.Dispose();
        }

        /// <summary>
        /// 計算實際控制項包含圖片文字Size
        /// </summary>
        Size MeasureLabelSize()
        {
            // Height is just the current height, since only the width is compared for the tooltip.
            Size labelSize = new Size(0, this.Height);
            labelSize.Width += MeasureStringLength; //文字長度
            labelSize.Width += textGap;//文字前方間隔

            if (textAlignmentLevel != AlignmentLevel.Level0)
            {
                // Fixed levels reserve their slot count: Level2 with 100-pixel text gives 101 + 6
                // + 2 * 19 = 145.
                labelSize.Width += (imageGap + imageSize.Width) * (int)textAlignmentLevel;
            }
            else
            {
                // At Level0 the real image count is used: three images and 100-pixel text give 101
                // + 6 + 3 * 19 = 164.
                labelSize.Width += (imageGap + imageSize.Width) * ImageCount;
            }

            return labelSize;
        }

        protected override void Dispose(bool disposing)
        {
            // The StringFormat is disposed whether or not disposing is true. The timer and ToolTip
            // are only disposed on the disposing path.
            if (stringFormat != null)
            {
                stringFormat.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                tooltipTimer.Dispose();
                if (tooltip != null) tooltip.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The numeric value of each level is the number of 16 + 3 pixel icon slots reserved before
        /// the text. Level0 means "use the actual image count".
        /// </summary>
        public enum AlignmentLevel
        {
            Level0,
            Level1,
            Level2,
            Level3
        }

        /// <summary>
        /// 設計工具支援所需的方法 - 勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
