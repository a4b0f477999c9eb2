using System.Drawing;
using System.Windows.Forms;
using Framework.UIComponent;
using Xunit;
using Button = Framework.UIComponent.Button;
using Label = Framework.UIComponent.Label;
using TabControl = Framework.UIComponent.TabControl;
using TabPage = Framework.UIComponent.TabPage;

namespace Framework.Tests
{
    public class ControlsShowTests
    {
        [Fact]
        public void EveryControlConstructsShowsAndPaints()
        {
            MainTab mainTab = new MainTab { Size = new Size(300, 120) };
            TabControl tabControl = new TabControl { Size = new Size(300, 120) };
            Control[] controls =
            {
                new Button { Text = "Button" },
                new ImageButton { Text = "Image" },
                new AppButton(),
                new Framework.UIComponent.PictureBox { Size = new Size(20, 20) },
                new Label { Text = "Label" },
                new TransparentLabel("Transparent"),
                new IPAddress(),
                new Framework.UIComponent.TrackBar(),
                mainTab,
                tabControl,
            };
            using (Form form = Ui.Show(controls))
            {
                mainTab.Controls.Add(new TabPage { TabName = "One" });
                tabControl.Controls.Add(new TabPage { TabName = "One" });
                foreach (Control control in controls)
                {
                    Ui.Paint(control).Dispose();
                }
            }
            using (Dialog dialog = new Dialog())
            using (DialogTemplate template = new DialogTemplate())
            {
                dialog.Show();
                template.Show();
                Ui.Pump();
            }
        }
    }
}
