using System.Collections;

namespace Framework.UIComponent
{
    /// <summary>
    /// The pages of a MainTab in tab order. A plain list: adding or removing a page here does not
    /// touch any Controls collection.
    /// </summary>
    public class TabPageCollection : CollectionBase
    {
        public TabPage this[int index]
        {
            get { return (TabPage)List[index]; }
        }

        public int Add(TabPage page)
        {
            return List.Add(page);
        }

        public void Remove(TabPage page)
        {
            if (List.Contains(page))
            {
                List.Remove(page);
            }
        }

        public int IndexOf(TabPage page)
        {
            return List.IndexOf(page);
        }
    }
}
