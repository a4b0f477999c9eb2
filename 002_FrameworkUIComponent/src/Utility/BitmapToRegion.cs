/*
 * Turns a bitmap's alpha channel into shapes. Both methods lock the bitmap as 32-bit ARGB and walk
 * each row by pointer. Each horizontal run of qualifying pixels becomes a one-pixel-high rectangle
 * in a GraphicsPath, and the bits are unlocked afterwards. CreateMask paints that path in a solid
 * colour on a new transparent bitmap, while ConvertWithFullTransparent turns it into a Region.
 * Both methods are static, and the private constructor prevents instances.
 */
namespace Framework.UIComponent.Utility
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    internal class BitmapToRegion
    {
        /// <summary>
        /// Chooses which pixels ConvertWithFullTransparent puts in the region: ColorKeyTransparent
        /// keeps pixels with nonzero alpha, and ColorKeyOpaque keeps only pixels whose alpha is
        /// exactly 0.
        /// </summary>
        public enum TransparencyMode
        {
            ColorKeyTransparent,
            ColorKeyOpaque
        }

        private BitmapToRegion()
        {
        }

        /// <summary>
        /// Returns a new bitmap, owned by the caller, in which every pixel with alpha of at least
        /// 100 out of 255 becomes clrMaskColor and the rest stay transparent; a zero-width or
        /// zero-height input yields null.
        /// </summary>
        public unsafe static Bitmap CreateMask(Bitmap bitmap, Color clrMaskColor)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap", "Bitmap cannot be null!");
            }
            if ((bitmap.Width == 0) || (bitmap.Height == 0))
            {
                return null;
            }
            Bitmap image = new Bitmap(bitmap.Width, bitmap.Height);
            Graphics graphics = Graphics.FromImage(image);
            SolidBrush brush = new SolidBrush(Color.Transparent);
            try
            {
                graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
            }
            catch (ExternalException)
            {
            }
            brush.Dispose();
            GraphicsUnit pixel = GraphicsUnit.Pixel;
            RectangleF bounds = bitmap.GetBounds(ref pixel);
            Rectangle rect = new Rectangle((int) bounds.Left, (int) bounds.Top, (int) bounds.Width, (int) bounds.Height);
            BitmapData bitmapdata = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            uint* numPtr = (uint*) bitmapdata.Scan0.ToPointer();
            int height = (int) bounds.Height;
            int width = (int) bounds.Width;
            GraphicsPath path = new GraphicsPath();
            for (int i = 0; i < height; i++)
            {
                byte* numPtr2 = (byte*) numPtr;
                for (int j = 0; j < width; j++)
                {
                    // In a Format32bppArgb pixel read as a uint, alpha is the top byte, so
                    // shifting right by 24 isolates it.
                    if ((numPtr[0] >> 0x18) >= 100)
                    {
                        int x = j;
                        // Extends the run while pixels stay opaque enough; for example, alphas 0,
                        // 200, 255, 50 in one row give a single rectangle at x=1 with width 2.
                        while ((j < width) && ((numPtr[0] >> 0x18) >= 100))
                        {
                            j++;
                            numPtr++;
                        }
                        path.AddRectangle(new Rectangle(x, i, j - x, 1));
                    }
                    numPtr++;
                }
                // Each row restarts from its saved start address plus Stride, so row padding and
                // the extra pointer step past a run's end never carry into the next row.
                numPtr = (uint*) (numPtr2 + bitmapdata.Stride);
            }
            SolidBrush brush2 = new SolidBrush(clrMaskColor);
            graphics.FillPath(brush2, path);
            brush2.Dispose();
            path.Dispose();
            bitmap.UnlockBits(bitmapdata);
            graphics.Dispose();
            return image;
        }

        public unsafe static Region ConvertWithFullTransparent(Bitmap bitmap, TransparencyMode mode)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap", "Bitmap cannot be null!");
            }
            bool flag = mode == TransparencyMode.ColorKeyOpaque;
            GraphicsUnit pixel = GraphicsUnit.Pixel;
            RectangleF bounds = bitmap.GetBounds(ref pixel);
            Rectangle rect = new Rectangle((int) bounds.Left, (int) bounds.Top, (int) bounds.Width, (int) bounds.Height);
            BitmapData bitmapdata = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            uint* numPtr = (uint*) bitmapdata.Scan0.ToPointer();
            int height = (int) bounds.Height;
            int width = (int) bounds.Width;
            GraphicsPath path = new GraphicsPath();
            for (int i = 0; i < height; i++)
            {
                byte* numPtr2 = (byte*) numPtr;
                for (int j = 0; j < width; j++)
                {
                    // With ColorKeyTransparent, flag is false, so the test is true ^ (alpha == 0)
                    // and keeps nonzero-alpha pixels; with ColorKeyOpaque it is false ^ (alpha ==
                    // 0) and keeps only pixels with alpha 0.
                    if (!flag ^ (((numPtr[0] >> 0x18) & 0xff) == 0))
                    {
                        int x = j;
                        while ((j < width) && (!flag ^ (((numPtr[0] >> 0x18) & 0xff) == 0)))
                        {
                            j++;
                            numPtr++;
                        }
                        path.AddRectangle(new Rectangle(x, i, j - x, 1));
                    }
                    numPtr++;
                }
                numPtr = (uint*) (numPtr2 + bitmapdata.Stride);
            }
            // Region coordinates start at 0,0 of the locked bounds; the caller owns the returned
            // Region and disposes it.
            Region region = new Region(path);
            path.Dispose();
            bitmap.UnlockBits(bitmapdata);
            return region;
        }
    }
}
