/*
 * Two interfaces: one paints a given rectangle, the other toggles transparency and asks the parent
 * to repaint.
 */
#region using

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Framework.UIComponent
{
    public interface ITransparent
    {
        void OnPaint(Rectangle rect);
    }

    public interface ITransparentUIComponent
    {
        bool SetTransparency { get; set; }

        void InvalidateParent();
    }
}
