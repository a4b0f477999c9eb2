/*
 * Declares only a callback reporting a sender and an integer tab page index.
 */
#region using

using System.Windows.Forms;

#endregion

namespace Framework.UIComponent
{
    public delegate void TabPageChangedHandler(object sender, int index);
}
