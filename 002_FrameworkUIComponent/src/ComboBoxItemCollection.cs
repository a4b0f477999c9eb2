/*
 * Holds a ComboBox's items in an ArrayList that turns anything other than an exact ImageItem into
 * a new ImageItem built from its ToString text. When an owner is given, inserts and removals shift
 * or clear the owner's selectedIndex field directly so the selection keeps pointing at the same
 * item or is dropped. Appending never moves existing indices, so the Add and AddRange methods
 * leave the selection alone. Range insert and range remove are refused.
 */
#region using

using System;
using System.Collections;
using Framework.UIComponent.Utility;

#endregion

namespace Framework.UIComponent
{

    public sealed class ComboBoxItemCollection : ArrayList
    {
        /// <summary>
        /// Null when built with the parameterless constructor; every selection update is then
        /// skipped.
        /// </summary>
        private ComboBox owner = null;

        public ComboBoxItemCollection()
        {
        }

        public ComboBoxItemCollection(ComboBox owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The exact-type check means subclasses of ImageItem are wrapped too; a null value throws
        /// NullReferenceException at GetType.
        /// </summary>
        public override int Add(object value)
        {
            int index;
            if (value.GetType() != typeof(ImageItem))
            {
                ImageItem item = new ImageItem(value.ToString());
                index = base.Add(item);
            }
            else
            {
                index = base.Add(value);
            }

            return index;
        }

        public override void Insert(int index, Object value)
        {
            if (value.GetType() != typeof(ImageItem))
            {
                ImageItem item = new ImageItem(value.ToString());
                base.Insert(index, item);
            }
            else
            {
                base.Insert(index, value);
            }

            // Keeps the same item selected. Example: selection 2, insert at 1, selection becomes
            // 3. Nothing repaints and no event is raised.
            if (owner != null)
            {
                if (owner.selectedIndex != -1 && index <= owner.selectedIndex)
                {
                    owner.selectedIndex++;
                }
            }
        }

        /// <summary>
        /// Removing the selected item clears the selection and repaints; removing an earlier one
        /// shifts it down, e.g. selection 4, remove 1, selection becomes 3.
        /// </summary>
        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);

            if (owner != null)
            {
                if (owner.selectedIndex != -1)
                {
                    if (owner.selectedIndex == index)
                    {
                        owner.selectedIndex = -1;
                        owner.Invalidate();
                    }
                    else if (index < owner.selectedIndex)
                    {
                        owner.selectedIndex--;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection whichever item was removed, even if obj was not in the list.
        /// </summary>
        public override void Remove(Object obj)
        {
            base.Remove(obj);

            if (owner != null)
            {
                owner.selectedIndex = -1;
                owner.Invalidate();
            }
        }

        public override void Clear()
        {
            base.Clear();
            if (owner != null)
            {
                owner.selectedIndex = -1;
                owner.Invalidate();
            }
        }

        /// <summary>
        /// Every element, ImageItem or not, becomes a new ImageItem from its ToString text.
        /// </summary>
        public override void AddRange(ICollection c)
        {
            IEnumerator ie = c.GetEnumerator();
            while (ie.MoveNext())
            {
                ImageItem item = new ImageItem(ie.Current.ToString());
                base.Add(item);
            }
        }

        public override void InsertRange(int index, ICollection c)
        {
            throw new NotSupportedException();
        }

        public override void RemoveRange(int index, int count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Chosen over Add(object) when the argument's static type is ImageItem; stores the item as
        /// given.
        /// </summary>
        public int Add(ImageItem item)
        {
            var index = base.Add(item);

            return index;
        }

        /// <summary>
        /// Stores each ImageItem as is, unlike AddRange(ICollection), which rebuilds them from
        /// their text.
        /// </summary>
        public void AddRange(ImageItem[] items)
        {
            IEnumerator ie = items.GetEnumerator();
            while (ie.MoveNext())
            {
                base.Add(ie.Current);
            }
        }
    }
}
