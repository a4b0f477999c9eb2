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
            // Controls an earlier test left undisposed are finalized now, while the display is
            // still open, not when the test domain unloads.
            GC.Collect();
            GC.WaitForPendingFinalizers();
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
        /// Calls a protected handler of the control, as its window would (OnMouseEnter, OnClick...).
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public,
                null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        public static Bitmap Solid(int width, int height, Color color)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
            }
            return bmp;
        }

        /// <summary>
        /// Whether any pixel of the bitmap has the colour.
        /// </summary>
        public static bool Has(Bitmap bmp, Color color)
        {
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb()) return true;
            return false;
        }

        /// <summary>
        /// The colour on screen at (x, y) of the control's whole window, its border included.
        /// </summary>
        public static Color ScreenPixel(Control control, int x, int y)
        {
            Point origin = control.Parent == null ? control.Location : control.Parent.PointToScreen(control.Location);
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
            Bitmap bmp = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
            control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
            return bmp;
        }
    }
}
