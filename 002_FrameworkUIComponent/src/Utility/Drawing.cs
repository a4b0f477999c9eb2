/*
 * Static GDI+ helpers for owner-drawn controls: converting bitmaps to premultiplied format,
 * mapping ContentAlignment to a StringFormat, and painting skins from bitmap pieces. DrawBorder
 * and DrawTextBorder split a rectangle into fixed-size corners and stretchable edges and pass each
 * edge to DrawTexture. DrawTexture tiles a bitmap into a destination rectangle through an
 * offscreen image, while DrawTexturePart tiles straight onto the target. ExternalExceptions raised
 * by fills are caught and ignored, so a failed fill leaves output incomplete rather than throwing.
 */
namespace Framework.UIComponent.Utility
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;

    public class Drawing
    {
        /// <summary>
        /// Copies the bitmap into 32bpp premultiplied ARGB and disposes the original, so callers
        /// must use only the returned bitmap afterwards; a null input gives null.
        /// </summary>
        public static Bitmap preRender(Bitmap origBitmap)
        {
            if (origBitmap != null)
            {
                Bitmap bitmap = new Bitmap(origBitmap.Width, origBitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.DrawImage(origBitmap, 0, 0, origBitmap.Width, origBitmap.Height);
                graphics.Dispose();
                origBitmap.Dispose();
                return bitmap;
            }
            return null;
        }

        /// <summary>
        /// Maps the vertical part of the alignment to LineAlignment and the horizontal part to
        /// Alignment; for example, BottomLeft gives LineAlignment Far and Alignment Near. Undefined
        /// values throw before any StringFormat is created, and the caller disposes the result.
        /// </summary>
        public static StringFormat GetStringFormat(ContentAlignment contentAlignment)
        {
            if (!Enum.IsDefined(typeof(ContentAlignment), contentAlignment))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("contentAlignment", (int) contentAlignment, typeof(ContentAlignment));
            }
            StringFormat format = new StringFormat();
            switch (contentAlignment)
            {
                case ContentAlignment.MiddleCenter:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleLeft:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Far;
                    break;

                case ContentAlignment.TopCenter:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.TopLeft:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Far;
                    break;

                case ContentAlignment.BottomCenter:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            return format;
        }

        /// <summary>
        /// Nine-slice skin: bitmaps must be ordered leftTop, leftMiddle, leftBottom, rightTop,
        /// rightMiddle, rightBottom, topCenter, bottomCenter, then an optional center. Corners keep
        /// their own size while the middle pieces stretch by tiling; for example, a 100x50 area
        /// with 10x10 corners gives side pieces 30 high and top and bottom pieces 80 wide.
        /// </summary>
        public static void DrawBorder(Graphics g, Rectangle rectArea, params Bitmap[] bitmaps)
        {
            if ((rectArea.Width > 0) && (rectArea.Height > 0))
            {
                // The count is checked only for a non-empty area, so an empty area with too few
                // bitmaps returns without error.
                if (bitmaps.Length < 8)
                {
                    throw new ArgumentException();
                }
                Bitmap leftTop = bitmaps[0];
                Bitmap leftMiddle = bitmaps[1];
                Bitmap leftBottom = bitmaps[2];
                Bitmap rightTop = bitmaps[3];
                Bitmap rightMiddle = bitmaps[4];
                Bitmap rightBottom = bitmaps[5];
                Bitmap topCenter = bitmaps[6];
                Bitmap bottomCenter = bitmaps[7];
                Bitmap center = null;
                if (bitmaps.Length >= 9)
                {
                    center = bitmaps[8];
                }
                int left = rectArea.Left;
                int top = rectArea.Top;
                int width = rectArea.Width;
                int height = rectArea.Height;
                Rectangle recLeftTop = new Rectangle(left, top, leftTop.Width, leftTop.Height);
                DrawTexture(g, recLeftTop, leftTop);
                // If the corners are taller than the area, this height is zero or negative and
                // DrawTexture skips the piece.
                Rectangle recLeftMiddle = new Rectangle(left, top + leftTop.Height, leftMiddle.Width, ((height - leftTop.Height) - leftBottom.Height));
                DrawTexture(g, recLeftMiddle, leftMiddle);
                Rectangle recLeftBottom = new Rectangle(left, (top + height) - leftBottom.Height, leftBottom.Width, leftBottom.Height);
                DrawTexture(g, recLeftBottom, leftBottom);
                Rectangle recRightTop = new Rectangle((left + width) - rightTop.Width, top, rightTop.Width, rightTop.Height);
                DrawTexture(g, recRightTop, rightTop);
                Rectangle recRightMiddle = new Rectangle((left + width) - rightMiddle.Width, top + rightTop.Height, rightMiddle.Width, ((height - rightTop.Height) - rightBottom.Height));
                DrawTexture(g, recRightMiddle, rightMiddle);
                Rectangle recRightBottom = new Rectangle((left + width) - rightBottom.Width, (top + height) - rightBottom.Height, rightBottom.Width, rightBottom.Height);
                DrawTexture(g, recRightBottom, rightBottom);
                Rectangle recTopCenter = new Rectangle(left + leftTop.Width, top, (width - leftTop.Width) - rightTop.Width, topCenter.Height);
                DrawTexture(g, recTopCenter, topCenter);
                Rectangle recBottomCenter = new Rectangle(left + leftBottom.Width, (top + height) - bottomCenter.Height, (width - leftBottom.Width) - rightBottom.Width, bottomCenter.Height);
                DrawTexture(g, recBottomCenter, bottomCenter);
                if (center != null)
                {
                    // The center is sized from the top corner widths and the left corner heights
                    // only.
                    Rectangle recCenter = new Rectangle(left + leftTop.Width, top + leftTop.Height, (width - leftTop.Width) - rightTop.Width, ((height - leftTop.Height) - leftBottom.Height));
                    DrawTexture(g, recCenter, center);
                }
            }
        }

        public static void DrawBorder(Graphics g, Rectangle rectArea, Color borderColor)
        {
            if ((rectArea.Width > 0) && (rectArea.Height > 0))
            {
                // GDI+ centres a pen on the outline by default, so the 6-pixel stroke extends
                // about 3 pixels inside and outside rectArea.
                Pen pen = new Pen(borderColor, 6f);
                g.DrawRectangle(pen, rectArea);
                pen.Dispose();
            }
        }

        /// <summary>
        /// Casting truncates toward zero, so 2.9 becomes 2 before the integer overload runs.
        /// </summary>
        public static void DrawRectangleWithFill(Graphics g, float x, float y, float width, float height, Color color)
        {
            DrawRectangleWithFill(g, (int) x, (int) y, (int) width, (int) height, color);
        }

        /// <summary>
        /// Draws only a one-pixel outline and leaves the interior untouched. The right and bottom
        /// lines are one pixel longer so the corner at (x+width, y+height) is covered; for example,
        /// x=0, y=0, width=4, height=3 outlines pixels 0..4 by 0..3, the same extent as
        /// Graphics.DrawRectangle.
        /// </summary>
        public static void DrawRectangleWithFill(Graphics g, int x, int y, int width, int height, Color color)
        {
            using (Brush brush = new SolidBrush(color))
            {
                try
                {
                    g.FillRectangle(brush, x, y, 1, height);
                    g.FillRectangle(brush, x + width, y, 1, height + 1);
                    g.FillRectangle(brush, x, y, width, 1);
                    g.FillRectangle(brush, x, y + height, width + 1, 1);
                }
                catch (ExternalException)
                {
                }
            }
        }

        /// <summary>
        /// Draws only the top edge of a frame: the two top corners are scaled to their own size
        /// with DrawImage, and the strip between them is tiled. The area's height is used only in
        /// the empty check.
        /// </summary>
        public static void DrawTextBorder(Graphics g, Rectangle rectArea, params Bitmap[] bitmaps)
        {
            if ((rectArea.Width > 0) && (rectArea.Height > 0))
            {
                if (bitmaps.Length < 3)
                {
                    throw new ArgumentException();
                }
                Bitmap leftTop = bitmaps[0];
                Bitmap rightTop = bitmaps[1];
                Bitmap topCenter = bitmaps[2];
                int left = rectArea.Left;
                int top = rectArea.Top;
                int width = rectArea.Width;
                int height = rectArea.Height;
                Rectangle recLeftTop = new Rectangle(left, top, leftTop.Width, leftTop.Height);
                g.DrawImage(leftTop, recLeftTop);
                Rectangle recRightTop = new Rectangle((left + width) - rightTop.Width, top, rightTop.Width, rightTop.Height);
                g.DrawImage(rightTop, recRightTop);
                Rectangle recTopCenter = new Rectangle(left + leftTop.Width, top, (width - leftTop.Width) - rightTop.Width, topCenter.Height);
                DrawTexture(g, recTopCenter, topCenter);
            }
        }

        /// <summary>
        /// Tiles the whole texture by passing its full bounds as the source rectangle.
        /// </summary>
        public static void DrawTexture(Graphics g, Rectangle rectDes, Bitmap texture)
        {
            DrawTexture(g, rectDes, texture, new Rectangle(0, 0, texture.Width, texture.Height));
        }

        /// <summary>
        /// Fills an offscreen bitmap the size of rectDes with the rectSrc part of the texture, so
        /// tiling always starts at the texture's top-left corner inside rectDes wherever rectDes
        /// sits. The Bitmap(width, height, g) constructor takes g's resolution.
        /// </summary>
        public static void DrawTexture(Graphics g, Rectangle rectDes, Bitmap texture, Rectangle rectSrc)
        {
            if ((rectDes.Width > 0) && (rectDes.Height > 0))
            {
                TextureBrush brush = new TextureBrush(texture, rectSrc);
                Bitmap image = new Bitmap(rectDes.Width, rectDes.Height, g);
                Graphics graphics = Graphics.FromImage(image);
                try
                {
                    graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
                }
                catch (ExternalException)
                {
                }
                // The offscreen image is exactly rectDes's size, so drawing it into rectDes does
                // not rescale the tiles.
                g.DrawImage(image, rectDes);
                brush.Dispose();
                graphics.Dispose();
                image.Dispose();
            }
        }

        /// <summary>
        /// Fills rectDes directly with a tiling brush, so the tile grid is anchored to g's origin
        /// rather than to rectDes, and which part of the texture shows depends on where rectDes
        /// lies.
        /// </summary>
        public static void DrawTexturePart(Graphics g, Rectangle rectDes, Bitmap texture)
        {
            if ((rectDes.Width > 0) && (rectDes.Height > 0))
            {
                Rectangle rectangle = new Rectangle(0, 0, texture.Width, texture.Height);
                TextureBrush brush = new TextureBrush(texture, rectangle);
                try
                {
                    g.FillRectangle(brush, rectDes);
                }
                catch (ExternalException)
                {
                }
                brush.Dispose();
            }
        }
    }
}
