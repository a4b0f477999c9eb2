/*
 * A label that paints up to two 16 by 16 pixel images side by side, followed by its text on a
 * single line. ImageCount and the Image2 setter compute the horizontal offsets that OnPaint later
 * uses, and WidthNeeded reports the total width of that layout. Height only grows to fit the
 * measured text and never shrinks.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Framework.UIComponent
{
    [ToolboxBitmap(typeof(Label))]
    internal class LabelInComboBox:Label
    {
        #region private data member
        private int imageCount = 0;
        private int imageGap = 3;
        private int textGap = 6;
        private int widthNeeded = 0;

        private int image1LeftOffset = 0;
        private int image2LeftOffset = 0;
        private int textLeftOffset = 0;

        private Image image2 = null;
        #endregion

        internal Utility.ImageItem item = null;

        #region APIs

        [Description("Number of images to display, maximum = 2")]
        [Category("AlririoEmpowering")]
        public int ImageCount
        {
            get { return imageCount; }
            set
            {
                if (value > 2)
                {
                    value = 2;
                }

                imageCount = value;
                // Each image slot takes 16 pixels plus imageGap, then textGap separates the text:
                // two images give 2 * (16 + 3) + 6 = 44 pixels, and none gives 6.
                textLeftOffset = imageCount * (16 + imageGap) + textGap;
            }
        }

        public Image Image2
        {
            set
            {
                image2 = value;
                if (value != null)
                {
                    // With the first image at offset 3, the second starts at 3 + 16 + 3 = 22.
                    // Setting null keeps the previous offset, and OnPaint skips a null Image2.
                    image2LeftOffset = image1LeftOffset + 16 + imageGap;
                }
            }
            get
            {
                return image2;
            }
        }

        public int WidthNeeded
        {
            get
            {
                // Uses the same formula as textLeftOffset, plus the measured text width and a
                // 3-pixel margin: one image and 50-pixel text give 25 + 50 + 3 = 78. The result is
                // also stored in widthNeeded.
                int widthImage = imageCount * (16 + imageGap) + textGap;
                Size widthText = TextRenderer.MeasureText(Text, Font);
                widthNeeded = widthImage + widthText.Width + 3;

                return widthNeeded;
            }
        }
        #endregion

        public LabelInComboBox()
        {
            this.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point);
            this.BackColor = Color.Transparent;
            this.ForeColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor;
            this.TextAlign = ContentAlignment.MiddleLeft;

            image1LeftOffset = imageGap;
        }

        public void CalculateHeight()
        {
            Size widthText = TextRenderer.MeasureText(Text, Font);
            // Only grows the label; a smaller text height leaves Height unchanged.
            if (widthText.Height > this.Height)
            {
                this.Height = widthText.Height;
            }
        }

        #region Rendering
        /// <summary>
        /// The OnPaint method, when called,
        /// draws the images and the text in its color.
        ///</summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            int offsetY = 0;
            //calc again to avoid being invoked too early than Font set
            Size widthText = TextRenderer.MeasureText(Text, Font);
            if (widthText.Height > Height)
            {
                Height = widthText.Height;
            }

            if (Height > 16)
            {
                // Centers the 16-pixel icons vertically: a height of 30 gives (30 - 16) / 2 = 7,
                // and heights of 16 or less draw them at the top.
                offsetY = (Height - 16) / 2;
            }

            // paint image at offset 0
            if (imageCount > 0 && Image != null)
            {
                e.Graphics.DrawImage(Image, image1LeftOffset, offsetY, 16, 16);
            }
            // paint image at offset 1
            if (imageCount > 1 && Image2 != null)
            {
                e.Graphics.DrawImage(Image2, image2LeftOffset, offsetY, 16, 16);
            }

            //paint text at fixed Offset
            Brush drawTextBrush = new SolidBrush(ForeColor);
            try
            {
                // Text begins after the image area and fills the remaining width at full height,
                // with NoWrap keeping it on one line.
                Rectangle textRectangle = new Rectangle(textLeftOffset, 0, Width - textLeftOffset, Height);
                StringFormat stringFormat = Utility.Drawing.GetStringFormat(TextAlign);
                stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
                e.Graphics.DrawString(this.Text, Font, drawTextBrush, textRectangle, stringFormat);
            }
            finally
            {
                // A new brush is made for each paint and disposed here even if drawing throws.
                if (drawTextBrush != null)
                    drawTextBrush.Dispose();
            }
        }
        #endregion

    }
}
