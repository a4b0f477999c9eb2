using System.Collections.ObjectModel;
using System.Drawing;

namespace Framework.UIComponent
{
    namespace Utility
    {
        /// <summary>
        /// Singleton design partner to all resources (included Pen and Brush) cachaes.
        /// </summary>
        public sealed class AllocatorSingleton
        {
            /// <summary>
            /// Private constructor of the singleton.
            /// </summary>
            private AllocatorSingleton()
            {
            }

            #region Singleton Objects
            /// <summary>
            /// Singleton design partner to use that use all singleton resource cached.
            /// </summary>
            public static AllocatorSingleton CacheAllocator
            {
                get
                {
                    // The nested class's static constructor creates the instance on first use of
                    // Nested.
                    return Nested.cacheAllocator;
                }
            }

            /// <summary>
            /// Singleton design partner to use that use all singleton resource cached.
            /// </summary>
            private static Collection<SolidBrush> solidBrushCache;
            /// <summary>
            /// Property returns the solid brush cache.
            /// </summary>
            public static Collection<SolidBrush> SolidBrushCache
            {
                // Created lazily with no locking, so the pools assume use from one thread, such as
                // the UI thread.
                get
                {
                    if (solidBrushCache == null)
                    {
                        solidBrushCache = new Collection<SolidBrush>();
                    }
                    return solidBrushCache;
                }
            }

            /// <summary>
            /// Singleton design partner to use that use all singleton resource cached.
            /// </summary>
            private static Collection<TextureBrush> textureBrushCache;
            /// <summary>
            /// Property returns the Texture brush cache.
            /// </summary>
            public static Collection<TextureBrush> TextureBrushCache
            {
                get
                {
                    if (textureBrushCache == null)
                    {
                        textureBrushCache = new Collection<TextureBrush>();
                    }
                    return textureBrushCache;
                }
            }

            /// <summary>
            /// Singleton design partner to use that use all singleton resource cached.
            /// </summary>
            private static Collection<Pen> penCache;
            /// <summary>
            /// Property returns the Pen cache.
            /// </summary>
            public static Collection<Pen> PenCache
            {
                get
                {
                    if (penCache == null)
                    {
                        penCache = new Collection<Pen>();
                    }
                    return penCache;
                }
            }

            #endregion
            #region To get solid brush in cache
            /// <summary>
            /// To get cached solid brush from the brush cache.
            /// </summary>
            /// <param name="drawColor">The color attribute be set to a cached solid brush of the color cache.</param>
            /// <returns>Return a solid brush</returns>
            public static SolidBrush GetSolidBrush(Color drawColor)
            {
                SolidBrush solidBrush;
                // Reuses the first pooled brush and recolours it, so any pooled brush fits any
                // colour.
                if (!SolidBrushCache.Count.Equals(0))
                {
                    solidBrush = SolidBrushCache[0];
                    // Removed from the pool so that two callers never hold the same brush.
                    SolidBrushCache.RemoveAt(0);
                    solidBrush.Color = drawColor;
                    return solidBrush;
                }
                else
                {
                    solidBrush = new SolidBrush(drawColor);
                    return solidBrush;
                }
            }
            /// <summary>
            /// To return solid brush to the brush cache.
            /// </summary>
            /// <param name="solidbrush">The specified solid brush to be returned to the cache</param>
            public static void ReturnSolidBrush(SolidBrush solidbrush)
            {
                // Null is ignored. A brush returned twice is stored twice and would be handed to
                // two callers.
                if (solidbrush != null)
                {
                    SolidBrushCache.Add(solidbrush);
                }
            }
            #endregion

            #region To get Texture brush in cache
            /// <summary>
            /// To get cached Texture brush from the brush cache.
            /// </summary>
            /// <param name="image">The image attribute to be set to a cached Texture brush of the brush cache.</param>
            /// <param name="wrapmode">The wrapmode attribute to be set to a cached Texture brush of the brush cache.</param>
            /// <returns>Return a Texture brush</returns>
            public static TextureBrush GetTextureBrush(Image image, System.Drawing.Drawing2D.WrapMode wrapmode)
            {
                TextureBrush textureBrush;
                // Only a pooled brush whose image matches the requested one by content is reused;
                // otherwise a new brush is made.
                if (!TextureBrushCache.Count.Equals(0))
                {
                    // Reads the backing field directly, which relies on the TextureBrushCache
                    // check above having created it.
                    for (int i = 0; i < textureBrushCache.Count; i++)
                    {
                        if (textureBrushCache[i] != null)
                        {
                            // Each read of a brush's Image gives a new copy, which goes once
                            // compared.
                            Image cachedImage = textureBrushCache[i].Image;
                            bool sameImage = ImageComparison(cachedImage, image);
                            cachedImage.Dispose();
                            if (sameImage)
                            {
                                textureBrush = textureBrushCache[i];
                                textureBrushCache.RemoveAt(i);
                                // Wrap mode can change on reuse, but the image cannot, hence the
                                // image match.
                                textureBrush.WrapMode = wrapmode;
                                return textureBrush;
                            }
                        }
                    }
                }
                textureBrush = new TextureBrush(image, wrapmode);
                return textureBrush;
            }
            /// <summary>
            /// To compare if the image beongs to the same image.
            /// </summary>
            /// <param name="img1">First Image for comparing.</param>
            /// <param name="img2">Second Image for comparing.</param>
            /// <returns></returns>
            private static bool ImageComparison(Image img1, Image img2)
            {
                // Images of different sizes are rejected before the costlier encode-and-hash step.
                if (!img1.Size.Equals(img2.Size))
                {
                    return false;
                }
                System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                byte[] img1Bytes = new byte[1];
                // Both images are encoded to bytes and hashed, so two distinct Image objects with
                // equal content count as equal.
                img1Bytes = (byte[])converter.ConvertTo(img1, img1Bytes.GetType());
                byte[] img2Bytes = new byte[1];
                img2Bytes = (byte[])converter.ConvertTo(img2, img2Bytes.GetType());

                System.Security.Cryptography.SHA256Managed sha = new System.Security.Cryptography.SHA256Managed();
                byte[] img1Hash = sha.ComputeHash(img1Bytes);
                byte[] img2Hash = sha.ComputeHash(img2Bytes);
                sha.Dispose();

                // Both hashes are SHA-256, so the loop always compares all 32 bytes.
                for (int i = 0; i < img1Hash.Length && i < img2Hash.Length; i++)
                {
                    if (img1Hash[i] != img2Hash[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            /// <summary>
            /// To return Texture brush to the brush cache.
            /// </summary>
            /// <param name="texturebrush">The specified Texture brush to be returned to the cache</param>
            public static void ReturnTextureBrush(TextureBrush texturebrush)
            {
                if (texturebrush != null)
                {
                    TextureBrushCache.Add(texturebrush);
                }
            }

            #endregion

            #region To get Pen in cache
            /// <summary>
            /// To get cached pen from the Pen cache.
            /// </summary>
            /// <param name="penColor">The pen color attribute to be set to the cached pen of pen cache.</param>
            /// <returns>Return a pen</returns>
            public static Pen GetPen(Color penColor)
            {
                Pen pen;
                if (!PenCache.Count.Equals(0))
                {
                    // Any non-null pooled pen fits because only its colour is reset. Other
                    // settings such as width carry over from earlier use.
                    for (int i = 0; i < penCache.Count; i++)
                    {
                        if (penCache[i] != null)
                        {
                            pen = penCache[i];
                            // Removed before returning so that it is not handed out twice.
                            penCache.RemoveAt(i);
                            pen.Color = penColor;
                            return pen;
                        }
                    }
                }
                // Reached when the pool is empty or holds only nulls.
                pen = new Pen(penColor);
                return pen;
            }
            /// <summary>
            /// To return Pen to the brush cache.
            /// </summary>
            /// <param name="pen">The specified Pen to be returned to the cache</param>
            public static void ReturnPen(Pen pen)
            {
                if (pen != null)
                {
                    PenCache.Add(pen);
                }
            }
            #endregion

            /// <summary>
            /// Holder of the single instance.
            /// </summary>
            private class Nested
            {
                internal static readonly AllocatorSingleton cacheAllocator;

                static Nested()
                {
                    cacheAllocator = new AllocatorSingleton();
                }
            }
        }
    }

}
