using System.Windows.Forms;

namespace Framework.UIComponent
{
    /// <summary>
    /// Shows the skinned message box (DialogMessageBox) modally and returns the button picked.
    /// </summary>
    public class MessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (DialogMessageBox box = new DialogMessageBox())
            {
                box.m_strMessage = text;
                box.m_buttons = buttons;
                box.m_icon = icon;
                return owner != null ? box.ShowDialog(owner) : box.ShowDialog();
            }
        }
    }
}
