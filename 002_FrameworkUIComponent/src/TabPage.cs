using System.Drawing;
using System.Windows.Forms;

namespace Framework.UIComponent
{
    /// <summary>
    /// A page of a MainTab or TabControl, added with tab.Controls.Add(page).
    /// </summary>
    public class TabPage : Panel
    {
        private string tabName = "";

        /// <summary>
        /// The text on the page's tab.
        /// </summary>
        public string TabName
        {
            get { return tabName; }
            set { tabName = value ?? ""; }
        }

        /// <summary>
        /// The icon on the page's tab; null draws none.
        /// </summary>
        public Image TabImage { get; set; }

        /// <summary>
        /// Whether the tab is drawn enabled; when false it is drawn disabled and a click does not
        /// select it, though code and the arrow keys still can. Separate from Enabled, which the
        /// tab control sets.
        /// </summary>
        public bool isTabEnabled = true;

        /// <summary>
        /// Moves the focus to the page's first child in the tab order.
        /// </summary>
        public void SetFocus()
        {
            Control first = GetNextControl(null, true);
            if (first != null)
            {
                first.Focus();
            }
        }
    }
}
