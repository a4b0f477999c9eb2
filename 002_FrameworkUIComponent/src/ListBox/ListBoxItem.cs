/*
 * Holds the data for one list entry: a text, up to two images, a Tag object, an optional Font and
 * a NoIndent flag. The constructors fill the text and images in the combinations shown and leave
 * the rest at null or false; the properties read and write the fields with no checks or side
 * effects.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Framework.UIComponent.ListBox
{
    public class ListBoxItem
    {
        /// <summary>
        /// Image-only constructors leave the text empty rather than null; a constructor given null
        /// text stores null.
        /// </summary>
        private String itemText = "";

        private Image firstImage = null;

        private Image secondImage = null;

        private object tag = null;

        private Font textFont = null;

        private bool noIndent = false;

        public ListBoxItem(String text)
        {
            itemText = text;
        }

        public ListBoxItem(Image image)
        {
            firstImage = image;
        }

        public ListBoxItem(String text, Image image)
        {
            itemText = text;
            firstImage = image;
        }

        public ListBoxItem(Image image1, Image image2)
        {
            firstImage = image1;
            secondImage = image2;
        }

        public ListBoxItem(String text, Image image1, Image image2)
        {
            itemText = text;
            firstImage = image1;
            secondImage = image2;
        }

        /// <summary>
        /// Marked localizable, so designer serialization can store the text for each culture.
        /// </summary>
        [Localizable(true)]
        public string Text
        {
            get
            {
                return this.itemText;
            }
            set
            {
                this.itemText = value;
            }
        }

        public Image Image
        {
            get
            {
                return firstImage;
            }
            set
            {
                firstImage = value;
            }
        }

        public Image SecondImage
        {
            get
            {
                return secondImage;
            }
            set
            {
                secondImage = value;
            }
        }

        public Object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        public Font Font
        {
            get
            {
                return textFont;
            }
            set
            {
                textFont = value;
            }
        }

        public bool NoIndent
        {
            get
            {
                return noIndent;
            }
            set
            {
                noIndent = value;
            }
        }

        /// <summary>
        /// Returns the text, so list controls that show an item through ToString display it; this
        /// returns null if null text was assigned.
        /// </summary>
        public override string ToString()
        {
            return itemText;
        }
    }
}
