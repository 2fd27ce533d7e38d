/*
 * Drives the layer form inside the main window through the MainWindowTests helpers. A callback
 * answers each dialog, and the titles of the windows seen are returned for checking. One test
 * creates and renames layer sets through the name dialog, including a rejected duplicate. The
 * other saves an .m3l to a temp file and imports it through the open-file and import dialogs. In
 * both tests the layer sets are read back from the combo box and compared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OBDENOR.MM3D.Boundary;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using Xunit;

namespace Tests.MM3D
{
    public class LayerFormTests
    {
        private static string Model
        {
            // This is the absolute path of the sample model under the test folder.
            get { return Path.GetFullPath(Path.Combine("Data", "MM3D", "girder.m3d")); }
        }

        private static string[] SetNames(M3LayerForm form)
        {
            // The set names are read in the order the combo box lists them.
            return MainWindowTests.FindControl<ComboBox>(form, "comboLayerSet").Items.Cast<M3LayerSet>().Select(s => s.LayerSetName).ToArray();
        }

        /// <summary>
        /// 新規設定作成 and 設定名の変更: the name dialog refuses a name another set has.
        /// </summary>
        [Fact]
        public void LayerSetsAreCreatedAndRenamedWithoutDuplicateNames()
        {
            MainWindowTests.SetPassedCheck();
            // The create dialog takes 設定2. The rename dialog first gets 設定1, which another set
            // already has, so an error box appears, and then it gets 本設定, which leaves 設定1 and
            // 本設定.
            Queue<string> typedNames = new Queue<string>(new[] { "設定2", "設定1", "本設定" });
            string[] names = null;
            List<string> windows = MainWindowTests.RunMainWindow(Model, parent =>
            {
                M3LayerForm layer = MainWindowTests.ShowChildForm<M3LayerForm>(parent);
                MainWindowTests.FindControl<Button>(layer, "buttonCreate").PerformClick();
                MainWindowTests.FindControl<Button>(layer, "buttonRename").PerformClick();
                names = SetNames(layer);
            }, form =>
            {
                // Windows other than the name dialog are left unanswered here.
                if (!(form is M3LayerSetNameDialog)) return false;
                form.Controls.OfType<TextBox>().Single().Text = typedNames.Dequeue();
                ((Button)form.AcceptButton).PerformClick();
                return true;
            });

            Assert.Equal(new[] { "新規レイヤー設定作成", "レイヤー設定名の変更", "エラー" }, windows);
            Assert.Equal(new[] { "設定1", "本設定" }, names);
        }

        /// <summary>
        /// インポート: the chosen .m3l's sets are merged into the current layers; a set of the same
        /// name takes the imported layer names and colours, a new set is added.
        /// </summary>
        [Fact]
        public void ImportedLayerSetsAreMergedIntoTheCurrentOnes()
        {
            MainWindowTests.SetPassedCheck();
            // This set shares its name with a current set, so the import should overwrite that
            // set's layers.
            M3LayerSet same = new M3LayerSet("設定1");
            same.Layers.Add(new M3Layer("WEB", "Web", 3));
            // This set has a new name, so the import should add it.
            M3LayerSet added = new M3LayerSet("輸入");
            added.Layers.Add(new M3Layer("FLG", "Flange", 5));
            M3LayerGroup group = new M3LayerGroup("部材種類");
            group.LayerSets.Add(same);
            group.LayerSets.Add(added);
            M3LayerData import = new M3LayerData();
            import.LayerGroups.Add(group);
            // The file is written before the window runs and is deleted in the finally block, even
            // when the run throws.
            string m3l = Path.Combine(Path.GetTempPath(), "layer-" + Guid.NewGuid() + ".m3l");
            new M3LayerFileControl().Save(import, m3l);

            string[] names = null;
            string[] rows = null;
            List<string> windows;
            try
            {
                windows = MainWindowTests.RunMainWindow(Model, parent =>
                {
                    M3LayerForm layer = MainWindowTests.ShowChildForm<M3LayerForm>(parent);
                    MainWindowTests.FindControl<Button>(layer, "buttonImport").PerformClick();
                    names = SetNames(layer);
                    // Each grid row is reduced to its first three cells joined by spaces.
                    rows = MainWindowTests.FindControl<DataGridView>(layer, "dataGridLayer").Rows.Cast<DataGridViewRow>()
                        .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Take(3).Select(c => Convert.ToString(c.Value)))).ToArray();
                }, form =>
                {
                    // The import dialog is accepted with the sets it offers.
                    if (form is M3LayerImportDialog)
                    {
                        ((Button)form.AcceptButton).PerformClick();
                        return true;
                    }
                    // Only the open-file dialog with this title is answered, and other windows
                    // return false.
                    if (form.Text != "レイヤーデータのインポート") return false;
                    // The open-file dialog: the file name box, then Open.
                    form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = m3l;
                    ((Button)form.AcceptButton).PerformClick();
                    return true;
                });
            }
            finally
            {
                File.Delete(m3l);
            }

            // The titles are expected in order: the open-file dialog, the import dialog, then the
            // completion box.
            Assert.Equal(new[] { "レイヤーデータのインポート", "レイヤーのインポート", "インポート完了" }, windows);
            Assert.Equal(new[] { "設定1", "輸入" }, names);
            // The Web row takes the imported layer name WEB and colour 3, and the Flange row keeps
            // Layer2 and 7 because the imported set 設定1 has no Flange.
            Assert.Equal(new[] { "Web WEB 3", "Flange Layer2 7" }, rows);
        }
    }
}
