using System.Windows.Forms.Design;

namespace Framework.UIComponent
{
    /// <summary>
    /// Design-time designer of MainTab and TabControl.
    /// </summary>
    public class TabControlDesigner : ParentControlDesigner
    {
    }
}
