/*
 * Holds the data for one displayed entry: a text, up to two images, a font, and foreground and
 * background colors, all settable through constructors or properties. LabelInComboBox keeps one
 * such item in its item field. ToString falls back to the type name when there is no text, so an
 * entry made only from an image still shows a name.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Framework.UIComponent
{
    namespace Utility
    {
        public class ImageItem
        {
            private Image _img = null;
            private Image _img2 = null;
            private Font _font = null;
            private Color _foreColor = Color.Empty;
            private Color _backColor = Color.Empty;
            private string _text = String.Empty;
            /// <summary>
            /// Internal position value that stays 0 unless code in this assembly sets it; no member
            /// of this class reads or updates it.
            /// </summary>
            internal int index = 0;

            public ImageItem(string text)
            {
                this._text = text;
            }

            public ImageItem(string text, Font font)
            {
                this._text = text;
                this._font = font;
            }

            public ImageItem(string text, Image img)
            {
                this._text = text;
                this._img = img;
            }

            public ImageItem(string text, Image img, Font font)
            {
                this._text = text;
                this._img = img;
                this._font = font;
            }

            public ImageItem(string text, Image img, Image img2)
            {
                this._text = text;
                this._img = img;
                this._img2 = img2;
            }

            public ImageItem(string text, Image img, Image img2, Font font)
            {
                this._text = text;
                this._img = img;
                this._img2 = img2;
                this._font = font;
            }


            /// <summary>
            /// Constructors without a text parameter leave Text as String.Empty rather than null,
            /// which ToString treats the same as missing text.
            /// </summary>
            public ImageItem(Image img)
            {
                this._img = img;
            }

            public ImageItem(Image img, Font font)
            {
                this._img = img;
                this._font = font;
            }

            /// <summary>
            /// Localizable lets the Windows Forms designer store Text in resource files so it can
            /// differ per culture.
            /// </summary>
            [Localizable(true)]
            public String Text
            {
                get
                {
                    return this._text;
                }
                set
                {
                    this._text = value;
                }
            }

            public Image Image
            {
                get
                {
                    return this._img;
                }
                set
                {
                    this._img = value;
                }
            }

            public Image Image2
            {
                get
                {
                    return this._img2;
                }
                set
                {
                    this._img2 = value;
                }
            }


            public Font Font
            {
                get
                {
                    return this._font;
                }
                set
                {
                    this._font = value;
                }
            }

            /// <summary>
            /// ForeColor and BackColor start as Color.Empty and no constructor sets them, so they
            /// hold Empty until assigned.
            /// </summary>
            public Color ForeColor
            {
                get
                {
                    return _foreColor;
                }
                set
                {
                    this._foreColor = value;
                }
            }

            public Color BackColor
            {
                get
                {
                    return this._backColor;
                }
                set
                {
                    this._backColor = value;
                }
            }

            /// <summary>
            /// For example, new ImageItem(img).ToString() returns "ImageItem"; a subclass would
            /// return its own name because GetType gives the runtime type. Null text also takes
            /// this path.
            /// </summary>
            public override String ToString()
            {
                if (String.IsNullOrEmpty(this._text))
                {
                    return this.GetType().Name;
                }
                return this._text;
            }
        }

    }
}
