using System.IO;
using System.Linq;
using System.Windows.Forms;
using VenusViewer;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// The settings' bolt-hole page (ボルト孔) on tests/Data/Viewer/Bolt/Bolt.vns, as MM3D writes it: the
    /// web B1 with two holes of 22 mm, the flange B2 with one of 24 mm and one of 22 mm.
    /// </summary>
    public class BoltHoleTests : PanelTest
    {
        static object[] Items(Form_Menu clMenu)
        {
            return clMenu.listBox_Bolt.Items.Cast<object>().ToArray();
        }

        [Fact]
        public void TheBoltPageListsTheFilesDiametersAndChangesTheirHoleShape()
        {
            Form_Menu clMenu = ViewerApp.Form<Form_Menu>();
            string vns = Path.Combine(ViewerApp.TempDir("Bolt"), "Bolt.vns");
            File.Copy(Path.Combine("Data", "Viewer", "Bolt", "Bolt.vns"), vns);
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vns));
            ViewerApp.Pump();

            User.Click("Ribbon_Menu_Setting");
            clMenu.treeView1.SelectedNode = Panels.Node(clMenu.treeView1.Nodes, "ボルト孔");
            Assert.True(clMenu.listBox_Bolt.Enabled && clMenu.button_Bolt2.Enabled);
            Assert.Equal(new object[] { "●,22", "●,24" }, Items(clMenu));

            // 22 mm を ◆ に：開き直すと、22 mm の孔は ◆、24 mm（22 mm と同じ部材にもある）は ● のまま
            clMenu.listBox_Bolt.SelectedIndex = 0;
            clMenu.button_Bolt2.PerformClick();
            ViewerApp.Pump();
            Assert.Equal(new object[] { "◆,22", "●,24" }, Items(clMenu));
            ((Button)User.Field(clMenu, "button_Close")).PerformClick();
            User.Click("Ribbon_Menu_Setting");
            Assert.Equal(new object[] { "◆,22", "●,24" }, Items(clMenu));
            ((Button)User.Field(clMenu, "button_Close")).PerformClick();

            // ボルト孔の無い .vns では空で選べない
            Panels.Open();
            User.Click("Ribbon_Menu_Setting");
            Assert.Empty(Items(clMenu));
            Assert.False(clMenu.listBox_Bolt.Enabled || clMenu.button_Bolt2.Enabled);
            ((Button)User.Field(clMenu, "button_Close")).PerformClick();
        }
    }
}
