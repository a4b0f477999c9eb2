using System.Drawing;

namespace Framework.UIComponent
{
    /// <summary>
    /// A row of the ListView, whose sub-items can carry an image.
    /// </summary>
    public class ListViewItem : System.Windows.Forms.ListViewItem
    {
        /// <summary>
        /// A cell of a row: ListView draws SmallImageList.Images[ImageIndex] before its text, else
        /// Image when ImageIndex is -1.
        /// </summary>
        public class ListViewSubItem : System.Windows.Forms.ListViewItem.ListViewSubItem
        {
            private int imageIndex = -1;

            public int ImageIndex
            {
                get { return imageIndex; }
                set { imageIndex = value; }
            }

            public Image Image { get; set; }
        }
    }
}
