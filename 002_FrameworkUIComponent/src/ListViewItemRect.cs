/*
 * Pairs a rectangle with whether its row is odd or even; the constructor sets both values and they
 * are read-only afterwards.
 */
using System.Drawing;

namespace Framework.UIComponent
{
    internal class ListViewItemRect
    {
        private Row row = Row.Odd;
        private Rectangle rect = Rectangle.Empty;


        internal enum Row
        {
            Odd,
            Even
        }

        internal Row RowType
        {
            get { return this.row; }
        }

        internal Rectangle Rect
        {
            get { return this.rect; }
        }

        public ListViewItemRect(Row row, Rectangle rect)
        {
            this.row = row;
            this.rect = rect;
        }


    }
}
