/*
 * Tests the framework MessageBox's localized button texts, the result each button gives, and the
 * warning icon. MessageBox.Show returns only once the box closes. For that reason the helper Show
 * starts a 100 ms Windows Forms timer first. Its Tick runs on the same thread while the box is up,
 * finds the visible DialogMessageBox form, records the button texts and runs the test's action.
 * That action has to close the box.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Button = Framework.UIComponent.Button;
using MessageBox = Framework.UIComponent.MessageBox;

namespace Framework.Tests
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Shows the box in the given UI culture; once it is up, reads its visible buttons' texts
        /// (left to right) and hands the box to act, which must close it.
        /// </summary>
        private static DialogResult Show(string culture, MessageBoxButtons buttons, MessageBoxIcon icon, out string[] texts, Action<Form, Button[]> act)
        {
            // The UI culture is swapped before showing and restored in finally, even if Show
            // throws.
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            string[] seen = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Tick keeps firing every 100 ms until a visible box exists. The first hit
                    // stops the timer, so act runs only once.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogMessageBox" && f.Visible);
                    if (box == null) return;
                    timer.Stop();
                    // Only visible Buttons are taken, ordered by Left, so the texts read left to
                    // right whatever the control order.
                    Button[] shown = box.Controls.OfType<Button>().Where(b => b.Visible).OrderBy(b => b.Left).ToArray();
                    seen = shown.Select(b => b.Text).ToArray();
                    act(box, shown);
                };
                timer.Start();
                try
                {
                    DialogResult result = MessageBox.Show(null, "Message", buttons, icon);
                    // Tick sets seen before act closes the box, so it is filled in when Show
                    // returns.
                    texts = seen;
                    return result;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = old;
                }
            }
        }

        private static void Escape(Form box)
        {
            // Escape is delivered through the box's ProcessDialogKey handler.
            Ui.Call(box, "ProcessDialogKey", Keys.Escape);
        }

        [Fact]
        public void ButtonsAreLocalizedAndEachClosesWithItsResult()
        {
            string[] texts;
            Assert.Equal(DialogResult.OK, Show("de-DE", MessageBoxButtons.OK, MessageBoxIcon.None, out texts, (box, b) => b[0].PerformClick()));
            Assert.Equal(new[] { "OK" }, texts);

            Assert.Equal(DialogResult.No, Show("de-DE", MessageBoxButtons.YesNo, MessageBoxIcon.None, out texts, (box, b) => b[1].PerformClick()));
            Assert.Equal(new[] { "Ja", "Nein" }, texts);

            DialogResult[] expected = { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            // Each of the three buttons is clicked in its own showing. The lambda captures i, but
            // it runs while Show is still inside the same iteration, so it clicks button i.
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(expected[i], Show("de-DE", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, out texts, (box, b) => b[i].PerformClick()));
                Assert.Equal(new[] { "Ja", "Nein", "Abbrechen" }, texts);
            }
        }

        [Fact]
        public void EscapeCancelsYesNoCancel()
        {
            string[] texts;
            Assert.Equal(DialogResult.Cancel, Show("fr-FR", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, out texts, (box, b) => Escape(box)));
            Assert.Equal(new[] { "Oui", "Non", "Annuler" }, texts);
        }

        [Fact]
        public void AnUnknownCultureGivesTheEnglishWords()
        {
            string[] texts;
            // An empty culture name gives the invariant culture, and the buttons then show English
            // words.
            Show("", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, out texts, (box, b) => Escape(box));
            Assert.Equal(new[] { "Yes", "No", "Cancel" }, texts);
        }

        [Fact]
        public void TheWarningIconIsPainted()
        {
            string[] texts;
            Color pixel = Color.Empty;
            Show("en-US", MessageBoxButtons.OK, MessageBoxIcon.Warning, out texts, (box, b) =>
            {
                box.Refresh();
                // The point x 29 + 16, y (Height - 50) / 2 in client coordinates is read from the
                // screen after Refresh. For example, a box 170 px high gives y 60.
                Point centre = box.PointToScreen(new Point(29 + 16, (box.Height - 50) / 2));
                using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // A single screen pixel is copied into a 1 x 1 bitmap, so the box has to be on
                    // screen and uncovered at that point.
                    g.CopyFromScreen(centre, Point.Empty, new Size(1, 1));
                    pixel = bmp.GetPixel(0, 0);
                }
                // The box is closed with OK only after the pixel has been read.
                b[0].PerformClick();
            });
            Assert.Equal(Color.FromArgb(230, 160, 20).ToArgb(), pixel.ToArgb());
        }
    }
}
