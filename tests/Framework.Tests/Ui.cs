using System;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.Tests
{
    /// <summary>
    /// Puts controls on a shown form under the test display and pumps its messages; an exception
    /// thrown while a control handles a message fails the test.
    /// </summary>
    internal static class Ui
    {
        static Ui()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        public static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.ClientSize = new Size(640, 480);
            form.Controls.AddRange(controls);
            form.Show();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The colour on screen at (x, y) of the control's whole window, its border included.
        /// </summary>
        public static Color ScreenPixel(Control control, int x, int y)
        {
            Point origin = control.Parent.PointToScreen(control.Location);
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(origin.X + x, origin.Y + y, 0, 0, new Size(1, 1));
                return bmp.GetPixel(0, 0);
            }
        }

        /// <summary>
        /// Repaints the control on screen and returns what it drew.
        /// </summary>
        public static Bitmap Paint(Control control)
        {
            control.Refresh();
            Pump();
            Bitmap bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
            return bmp;
        }
    }
}
