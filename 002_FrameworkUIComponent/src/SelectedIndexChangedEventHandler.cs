#region using

using System;

#endregion

namespace Framework.UIComponent
{
    /// <summary>
    /// Delegate declaration for SelectedIndexChangedEventHandler.
    /// </summary>
    public delegate void SelectedIndexChangedEventHandler(Object sender, IndexChangedEventArgs args);

}
