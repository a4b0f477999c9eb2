/*
 * Holds the display data for one list entry: its text, a first and a second image, and a
 * foreground and background color. Text and the two colors can be set freely. The image setters
 * drop null values, and the second image is accepted only once a first image exists. The
 * constructors write the fields directly and so skip both of those checks. The defaults are empty
 * text, white text and a mostly transparent white background.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Framework.UIComponent
{
    /// <summary>
    /// ListBoxExItem
    /// </summary>
    public class ListBoxExItem
    {
        string text = "";
        /// <summary>
        /// 
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        System.Drawing.Image firstImage = null;
        /// <summary>
        /// 
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return firstImage;
            }
            set
            {
                // A null value is ignored, so this setter can replace the image but never clear
                // it.
                if (value != null)
                    firstImage = value;
            }
        }

        System.Drawing.Image secondImage = null;
        /// <summary>
        /// 
        /// </summary>
        public System.Drawing.Image SecondImage
        {
            get { return secondImage; }
            set
            {
                // A null value, or a missing first image, leaves the current second image
                // unchanged.
                if (value != null && Image != null)
                    secondImage = value;
            }
        }
       
        System.Drawing.Color itemForeColor = System.Drawing.Color.White;
        /// <summary>
        /// 
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get { return itemForeColor; }
            set { itemForeColor = value; }
        }
        /// <summary>
        /// An alpha of 55 out of 255 gives a faint white background, the same value ListBoxEx uses
        /// as its default background color.
        /// </summary>
        System.Drawing.Color itemBackColor = Color.FromArgb(55, 255, 255, 255);
        /// <summary>
        /// 
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get { return itemBackColor; }
            set { itemBackColor = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="itemText"></param>
        public ListBoxExItem(string itemText)
        {
            text = itemText;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="itemText"></param>
        /// <param name="image1"></param>
        public ListBoxExItem(string itemText, System.Drawing.Image image1)
        {
            text = itemText;
            firstImage = image1;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="itemText"></param>
        /// <param name="image1"></param>
        /// <param name="image2"></param>
        public ListBoxExItem(string itemText, System.Drawing.Image image1, System.Drawing.Image image2)
        {
            text = itemText;
            // Assigning the fields directly skips the setter checks, so a null image1 with a
            // non-null image2 stores both.
            firstImage = image1;
            secondImage = image2;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="itemText"></param>
        /// <param name="image1"></param>
        /// <param name="image2"></param>
        /// <param name="fg"></param>
        /// <param name="bg"></param>
        public ListBoxExItem(string itemText, System.Drawing.Image image1, System.Drawing.Image image2, System.Drawing.Color fg, System.Drawing.Color bg)
        {
            text = itemText;
            firstImage = image1;
            secondImage = image2;
            // fg and bg replace the white and faint-white defaults.
            itemForeColor = fg;
            itemBackColor = bg;
        }

    }
}
