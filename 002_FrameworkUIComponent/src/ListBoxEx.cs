using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.UIComponent
{
    /// <summary>
    /// 
    /// </summary>
    public class ListBoxEx
    {
        #region 变量
        /// <summary>
        /// 
        /// </summary>
        public event SelectedIndexChangedEventHandler SelectedIndexChanged;
        /// <summary>
        /// 
        /// </summary>
        public ListBoxExCollection Items
        {
            // The collection is created on first access, so Items is never null. The constructor
            // relies on this to subscribe to its click event.
            get
            {
                if (items == null)
                    items = new ListBoxExCollection(this);
                return items;
            }
        }
       /// <summary>
       /// 
       /// </summary>
        public Control Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // Out-of-range values are silently ignored rather than thrown. -1 is the only
                // value that clears the selection. Setting the index does not raise
                // SelectedIndexChanged; only a label click does.
                if (value < -1 || value >= Items.Count)
                    return;

                if (selectedIndex != value)
                {
                    selectedIndex = value;
                }
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public TransparentLabel SelectedItem
        {
            get
            {
                // Returns null when nothing is selected or the stored index is past the end of the
                // list.
                if (selectedIndex >= items.Count || selectedIndex == -1)
                    return null;
                return (TransparentLabel)Items[selectedIndex];
            }
        }
       /// <summary>
       /// 
       /// </summary>
        private ListBoxExCollection items = null;
        /// <summary>
        /// 
        /// </summary>
        Control parent = null;
        /// <summary>
        /// 
        /// </summary>
        int selectedIndex = -1;
        /// <summary>
        /// Image的缺省尺寸
        /// </summary>
        Size imageSize = new Size(16, 16);
        /// <summary>
        /// 缺省背景色
        /// </summary>
        Color backColor = Color.FromArgb(55, 255, 255, 255);
        /// <summary>
        /// 缺省当前项背景色
        /// </summary>
        Color selectedItemBackColor = Color.FromArgb(0, 75, 95);
        /// <summary>
        /// 缺省当前项边框色
        /// </summary>
        Color selectedItemBorderColor = Color.FromArgb(52, 59, 209);
        #endregion

        #region 方法
        /// <summary>
        /// 
        /// </summary>
        public ListBoxEx()
        {
            // Forces the collection to exist and routes label clicks back to this owner. Without
            // this, clicking an item would change nothing.
            Items.OnSelectedIndexChanged += new SelectedIndexChangedEventHandler(Items_OnSelectedIndexChanged);
        }
        #region private method
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Items_OnSelectedIndexChanged(object sender, IndexChangedEventArgs args)
        {
            // The index is stored before the event is raised, so handlers that read SelectedIndex
            // or SelectedItem see the clicked item.
            SelectedIndex = args.SelectedIndex;
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, args);
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// 
    /// </summary>
    public class IndexChangedEventArgs : EventArgs
    {
        #region 属性
        /// <summary>
        /// 
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set{selectedIndex = value;}
        }
        #endregion
        #region 变量
        /// <summary>
        /// 
        /// </summary>
        private int selectedIndex = -1;
        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        public IndexChangedEventArgs(int index)
        {
            selectedIndex = index;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public sealed class ListBoxExCollection : ArrayList
    {
        #region 变量
        /// <summary>
        /// 
        /// </summary>
        public event SelectedIndexChangedEventHandler OnSelectedIndexChanged;
       
        /// <summary>
        /// 
        /// </summary>
        private Size itemSize = new Size(206, 22);
        /// <summary>
        /// 
        /// </summary>
        ListBoxEx Owner = null;
        /// <summary>
        /// 
        /// </summary>
        private Point currentMousePos = new Point();
        /// <summary>
        /// 
        /// </summary>
        private Point startPos = new Point(8, 60);
        /// <summary>
        /// 
        /// </summary>
        private Size size = new Size(206, 132);
        #endregion

        #region 方法
        /// <summary>
        /// 
        /// </summary>
        public ListBoxExCollection()
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner"></param>
        public ListBoxExCollection(ListBoxEx owner)
        {
            // Placement and the parent-control add in InitLabelItem use this owner. Items added
            // through the parameterless constructor have no owner.
            Owner = owner;
        }
        #endregion
        #region private Method
        /// <summary>
        /// The Tag holds the index the click will report. Items are stacked down from startPos; for
        /// example, index 2 with height 22 is placed at y = 60 + 22 * 2 = 104.
        /// </summary>
        private void InitLabelItem(TransparentLabel lblItem, int index)
        {
            lblItem.Tag = index;
            lblItem.ForeColor = Color.White;
            if (Owner != null)
            {
                lblItem.Size = itemSize;
                lblItem.Location = new Point(startPos.X, startPos.Y + itemSize.Height * index);
            }
            // Each call subscribes the click handler once, so passing the same label through here
            // twice reports its click twice.
            lblItem.Click += new EventHandler(lblItem_Click);
            // Each label is placed directly on Owner.Parent, so an item added before the parent is
            // set is kept in the list but not shown.
            if (Owner != null && Owner.Parent != null)
                Owner.Parent.Controls.Add(lblItem);
        }
        /// <summary>
        /// Gives every label from the given index on its index as Tag and its place in the stack,
        /// after an insert or a removal has moved them.
        /// </summary>
        private void RenumberFrom(int index)
        {
            for (int i = index; i < Count; i++)
            {
                TransparentLabel lblItem = (TransparentLabel)this[i];
                lblItem.Tag = i;
                if (Owner != null)
                    lblItem.Location = new Point(startPos.X, startPos.Y + itemSize.Height * i);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblItem_Click(object sender, EventArgs e)
        {
            TransparentLabel label = sender as TransparentLabel;
            if (label != null)
            {
                if (Owner != null && OnSelectedIndexChanged != null)
                {
                    OnSelectedIndexChanged(this,new IndexChangedEventArgs((int)label.Tag));
                }
            }
        }
        #endregion
        #region override 方法
        /// <summary>
        /// 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int Add(TransparentLabel item)
        {
            int result = base.Add(item);
            InitLabelItem(item, result);
            item.Invalidate();
            return result;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="listboxSize"></param>
        /// <returns></returns>
        public int Add(TransparentLabel item, Size listboxSize)
        {
            int result = base.Add(item);
            // The given size replaces the item size for this item and for every item added after
            // it. Earlier items keep their size.
            itemSize = listboxSize;
            InitLabelItem(item, result);
            item.Invalidate();
            return result;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="items"></param>
        public void AddRange(TransparentLabel[] items)
        {
            // Null entries are skipped. Each accepted item gets the next index in the list.
            int result = -1;
            foreach (var obj in items)
            {
                TransparentLabel item = obj as TransparentLabel;
                if (item != null)
                {
                    result = base.Add(item);
                    InitLabelItem(item, result);
                    item.Invalidate();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override int Add(object value)
        {
            int result = -1;

            // A string or an Image is wrapped in a new label for display. Any other non-label
            // value is rejected with -1 and nothing is added.
            TransparentLabel labelItem = value as TransparentLabel;
            if (labelItem == null)
            {
                labelItem = new TransparentLabel();
                if (value as string != null)
                {
                    labelItem.Text = value.ToString();
                }
                else if (value as Image != null)
                {
                    labelItem.Image = value as Image;
                }
                else
                {
                    return -1;
                }
            }
            // The list stores the wrapping label, which is what appears on the parent.
            result = base.Add(labelItem);
            InitLabelItem(labelItem, result);
            labelItem.Invalidate();
            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public override void Insert(int index, object value)
        {
            // Negative indexes are ignored without error.
            if (index < 0)
                return;
            TransparentLabel labelItem = value as TransparentLabel;
            if (labelItem == null)
            {
                labelItem = new TransparentLabel();
                
                if (value as string != null)
                {
                    labelItem.Text = value.ToString();
                }
                else if (value as Image != null)
                {
                    labelItem.Image = value as Image;
                }
                else
                {
                    return;
                }
            }
            // The label's Tag and position are taken from the insert index before the entry goes
            // into the list; the labels after it then move down by one.
            InitLabelItem(labelItem, index);
            base.Insert(index, labelItem);
            RenumberFrom(index);
            // The selection moves down with its item.
            if (Owner != null && Owner.SelectedIndex >= index)
                Owner.SelectedIndex += 1;
            labelItem.Invalidate();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        public override void RemoveAt(int index)
        {
            if (index < 0)
                return;
            // The control is looked up by index, so it must be taken off the parent before the
            // list entry is removed.
            if (Owner != null && Owner.Parent != null)
                Owner.Parent.Controls.Remove(Owner.Items[index] as Control);
            base.RemoveAt(index);
            RenumberFrom(index);
            // The selection is cleared when the removed item was the selected one, and moves up
            // with its item when an earlier one was removed.
            if (Owner != null && Owner.SelectedIndex != -1 && Owner.SelectedIndex == index)
            {
                Owner.SelectedIndex = -1;
            }
            else if (Owner != null && Owner.SelectedIndex > index)
            {
                Owner.SelectedIndex -= 1;
            }
            if (Owner != null && Owner.Parent != null)
                Owner.Parent.Invalidate();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        public override void Remove(object obj)
        {
            if (obj == null)
                return;
            // This check must run before base.Remove, because IndexOf finds the item only while it
            // is still in the list.
            if (Owner != null && base.IndexOf(obj) == Owner.SelectedIndex)
                Owner.SelectedIndex = -1;
            if (Owner != null && Owner.Parent != null)
                Owner.Parent.Controls.Remove(obj as Control);
            // base.Remove removes through RemoveAt, which moves the later labels up.
            base.Remove(obj);
            if (Owner != null && Owner.Parent != null)
                Owner.Parent.Invalidate();
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Clear()
        {
            if (Owner != null && Owner.Parent != null)
            {
                // Matches are copied out first, because removing from Controls while enumerating
                // it would change the collection under the loop.
                Collection<Control> controls = new Collection<Control>();
                foreach (Control control in Owner.Parent.Controls)
                {
                    // Only the list's own labels leave the parent; its other controls stay.
                    if (Contains(control))
                        controls.Add(control);
                }
                foreach (Control control in controls)
                {
                    if (Owner.Parent.Controls.Contains(control))
                        Owner.Parent.Controls.Remove(control);
                }
            }
            base.Clear();
            if (Owner != null)
            {
                Owner.SelectedIndex = -1;
            }
            if (Owner != null && Owner.Parent != null)
                Owner.Parent.Invalidate();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override int IndexOf(object value)
        {
            return base.IndexOf(value);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="c"></param>
        /// <exception cref="NotSupportedException"></exception>
        public override void InsertRange(int index, System.Collections.ICollection c)
        {
            // Range operations are refused so that every item passes through the per-item label
            // setup.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public override void RemoveRange(int index, int count)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
