using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using OBDENOR.MM3D.Boundary;
using Tests.MM3D;
using Xunit;

namespace Tests.Outputs
{
    /// <summary>
    /// A copy of tests/Data/Outputs/bridge.m3d in its own folder (the outputs are written next to
    /// it): a plate with an arc side, two bolt holes and a slot, a pipe, a bar, a PC cable, two
    /// concrete members and a free-shape member.
    /// </summary>
    internal sealed class ModelCopy : IDisposable
    {
        internal static readonly Encoding Sjis = Encoding.GetEncoding(932);

        public ModelCopy()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "outputs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Path = System.IO.Path.Combine(dir, "bridge.m3d");
            File.Copy(System.IO.Path.Combine("Data", "Outputs", "bridge.m3d"), Path);
        }

        public string Path { get; }

        public string Dir { get { return System.IO.Path.GetDirectoryName(Path); } }

        public string[] Lines(string extension)
        {
            return File.ReadAllLines(System.IO.Path.ChangeExtension(Path, extension), Sjis);
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// The outputs of その他出力 (M3OtherOutputForm), each started from its button in the main window.
    /// </summary>
    public class OtherOutputTests
    {
        /// <summary>
        /// Opens the model in the main window as Program.Main does after a passed check, lets
        /// <paramref name="act"/> work on その他出力 and returns the titles of the windows that came up.
        /// </summary>
        private static List<string> Run(ModelCopy model, Action<M3OtherOutputForm> act, Func<Form, bool> answer = null)
        {
            MainWindowTests.SetPassedCheck();
            return MainWindowTests.RunMainWindow(model.Path, parent => act(MainWindowTests.ShowChildForm<M3OtherOutputForm>(parent)), answer);
        }

        private static T Find<T>(M3OtherOutputForm form, string name) where T : System.Windows.Forms.Control
        {
            return MainWindowTests.FindControl<T>(form, name);
        }

        /// <summary>■重心ファイル出力: the stage number, then one row per plate (weight, centre).</summary>
        [Fact]
        public void CenterOfGravityFileHoldsTheStageAndThePlateWeight()
        {
            using (ModelCopy model = new ModelCopy())
            {
                List<string> windows = Run(model, form => Find<Button>(form, "buttonOutputCenter").PerformClick());

                Assert.Equal(new[] { "出力完了" }, windows);
                // Stage 完了 (Complete) is 3. The plate (1000 x 500 with an arc side, 12 mm thick, less
                // its holes) is the one member with a weight: kg, then its centre in metres.
                Assert.Equal(new[] { "3", @"Bridge,G1,Web,Bridge\G1\Web,50.04,0.5343,0.2500,0.0000" }, model.Lines(".csv"));
            }
        }

        /// <summary>
        /// ■PC橋数量計算 with bars １部材毎: lengths, weights, volumes and formwork areas. A bar whose
        /// 単位重量 is not a number is left out and named in the detail of the completion box.
        /// </summary>
        [Fact]
        public void PcQuantitiesListBarPipeCableAndConcreteWithTheFormwork()
        {
            using (ModelCopy model = new ModelCopy())
            {
                Action<M3OtherOutputForm> output = form =>
                {
                    Find<RadioButton>(form, "radioSizeBarType1").Checked = true;
                    Find<Button>(form, "buttonOutputSize").PerformClick();
                };
                List<string> windows = Run(model, output);

                Assert.Equal(new[] { "出力完了" }, windows);
                // Rows under each section's header: bar (one row per bar), pipe, PC cable, each
                // concrete member with its formwork, and the formwork total (the slab top is not
                // formed, the wall's connecting face is taken off).
                string[] lines = model.Lines(".csv");
                Assert.Equal(new[]
                {
                    "Bridge,,,,,,,Rebar,D13,1486.05,1500.00,1,0.995,1.479,1.479,197.25,197.25",
                    "Bridge,Drain,,,,,,Pipe1,100A,1500.00,12.200,18.300,1",
                    "Bridge,PC,,,,,,C1,12S12.7,2000.00,1.220,2.440,0.00",
                    "Bridge,Slab,,,,,,S1,0.400,2.498,0.999,3.200",
                    "Bridge,Wall,,,,,,W1,0.600,2.498,1.499,4.600",
                    "7.800",
                }, lines.Where((line, i) => !line.StartsWith("階層") && i != lines.Length - 2));

                File.Delete(System.IO.Path.ChangeExtension(model.Path, ".csv"));
                File.WriteAllText(model.Path, File.ReadAllText(model.Path).Replace(">0.995<", ">x<"));
                string detail = null;
                windows = Run(model, output, top =>
                {
                    detail = top.Controls.Find("textDetail", true).FirstOrDefault()?.Text;
                    return false;
                });

                Assert.Equal(new[] { "出力完了" }, windows);
                Assert.Equal("エラーが発生した部材は、以下の通りです。" + Environment.NewLine + @"　Bridge\Rebar\D13-1", detail);
                Assert.DoesNotContain(model.Lines(".csv"), line => line.Contains("Rebar,D13"));
            }
        }

        /// <summary>A click with the mouse, the one event the attribute button is joined to.</summary>
        private static void MouseClick(System.Windows.Forms.Control control)
        {
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>
        /// The attribute file is read back by ファイル > プロパティファイル読込み: a changed value and an added
        /// column reach the model, and the next attribute file shows them.
        /// </summary>
        [Fact]
        public void AttributeFileRoundTripsThroughThePropertyImport()
        {
            using (ModelCopy model = new ModelCopy())
            {
                string csv = System.IO.Path.ChangeExtension(model.Path, ".csv");
                string edited = System.IO.Path.Combine(model.Dir, "edited.csv");
                string[] exported = null;
                MainWindowTests.SetPassedCheck();
                List<string> windows = MainWindowTests.RunMainWindow(model.Path, parent =>
                {
                    M3OtherOutputForm form = MainWindowTests.ShowChildForm<M3OtherOutputForm>(parent);
                    Button output = Find<Button>(form, "buttonOutputProperty");
                    MouseClick(output);
                    exported = model.Lines(".csv");
                    File.WriteAllLines(edited, exported.Select(line => line.Replace("SM400", "SM490")
                        .Replace("材質,XName,", "材質,XName,塗装").Replace("Girder", "Girder,C-5")), ModelCopy.Sjis);

                    ToolStripMenuItem file = (ToolStripMenuItem)parent.MainMenuStrip.Items[0];
                    file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("プロパティファイル読込み")).PerformClick();
                    MouseClick(output);
                }, top =>
                {
                    // The edited file in the open dialog; Yes to 追加しますか and to 上書きしますか.
                    if (top.Text == "開く")
                    {
                        top.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = edited;
                        ((Button)top.AcceptButton).PerformClick();
                        return true;
                    }
                    Button yes = top.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    yes?.PerformClick();
                    return yes != null;
                });

                Assert.Equal(new[] { "出力完了", "確認", "開く", "完了", "確認", "出力完了" }, windows);
                // One section per member kind: its levels, then its properties.
                Assert.Equal(new[]
                {
                    "躯体属性", "階層1,階層2,階層3,部材種類,単位重量,XName,",
                    "Bridge,Slab,S1,Slab,24.5,Slab", "Bridge,Wall,W1,Wall,24.5,Wall",
                    "任意形属性", "階層1,階層2,階層3,部材種類,XName,", "Bridge,Acc,F1,Free,Acc",
                    "鉄筋属性", "階層1,階層2,階層3,部材種類,呼び径,単位重量,図面寸法,XName,", "Bridge,Rebar,D13-1,Rebar,D13,0.995,1500,Rebar",
                    "PC鋼材属性", "階層1,階層2,階層3,部材種類,呼び径,単位重量,", "Bridge,PC,C1,PC,12S12.7,1.22",
                    "パイプ属性", "階層1,階層2,階層3,部材種類,呼び径,単位重量,XName,", "Bridge,Drain,Pipe1,Pipe,100A,12.2,Drain",
                    "鋼板属性", "階層1,階層2,階層3,部材種類,板厚,材質,XName,", "Bridge,G1,Web,Web,12.0,SM400,Girder",
                }, exported);
                Assert.Equal(new[] { "階層1,階層2,階層3,部材種類,板厚,材質,XName,塗装,", "Bridge,G1,Web,Web,12.0,SM490,Girder,C-5" },
                    File.ReadAllLines(csv, ModelCopy.Sjis).Skip(exported.Length - 2));
            }
        }

        /// <summary>
        /// Xファイル出力: one file per XName of the concrete members next to the model, then with
        /// XFile一括出力 all of them in the chosen file; vertices as (-y, z, x).
        /// </summary>
        [Fact]
        public void XFilesHoldTheConcreteMeshesOfEachXName()
        {
            using (ModelCopy model = new ModelCopy())
            {
                string[] slab = null, wall = null;
                List<string> windows = Run(model, form =>
                {
                    Find<Button>(form, "buttonOutputXFile").PerformClick();
                    slab = File.ReadAllLines(System.IO.Path.Combine(model.Dir, "Slab.x"), ModelCopy.Sjis);
                    wall = File.ReadAllLines(System.IO.Path.Combine(model.Dir, "Wall.x"), ModelCopy.Sjis);
                    Find<CheckBox>(form, "checkXFileType").Checked = true;
                    Find<Button>(form, "buttonOutputXFile").PerformClick();
                });

                Assert.Equal(new[] { "出力完了", "出力完了" }, windows);
                Assert.Equal("xof 0302txt 0064", slab[0]);
                Assert.Equal(new[] { "Mesh M1{", "24;" }, slab.SkipWhile(l => !l.StartsWith("Mesh ")).Take(2));
                Assert.Contains("-5000.000000;200.000000;2000.000000;,", slab);
                Assert.Equal(new[] { "Mesh M2{", "24;" }, wall.SkipWhile(l => !l.StartsWith("Mesh ")).Take(2));
                Assert.Contains("-5300.000000;1200.000000;2000.000000;,", wall);
                Assert.Equal(new[] { "Mesh M1{", "Mesh M2{" }, model.Lines(".x").Where(l => l.StartsWith("Mesh ")));
            }
        }

        /// <summary>
        /// IFCファイル出力 with ボルト孔出力 and 大座標出力 (9系, local origin and direction point in m): the
        /// site at its latitude and longitude, placed at the local origin turned to the direction
        /// point; the member tree as element proxies, the bar as a reinforcing bar, the pipe as a
        /// swept disk, the plate's four bolt holes as extruded solids.
        /// </summary>
        [Fact]
        public void IfcFileHoldsTheMemberTreeAtTheLocalCoordinates()
        {
            using (ModelCopy model = new ModelCopy())
            {
                List<string> windows = Run(model, form =>
                {
                    Find<CheckBox>(form, "checkLocate").Checked = true;
                    Find<ComboBox>(form, "comboLocationID").SelectedIndex = 9;
                    Find<TextBox>(form, "ifc_x1").Text = "-35.2";
                    Find<TextBox>(form, "ifc_y1").Text = "12.5";
                    Find<TextBox>(form, "ifc_z1").Text = "3";
                    Find<TextBox>(form, "ifc_x2").Text = "-35.1";
                    Find<TextBox>(form, "ifc_y2").Text = "12.6";
                    Find<CheckBox>(form, "checkBoltOut").Checked = true;
                    Find<Button>(form, "button2").PerformClick();
                });

                Assert.Equal(new[] { "出力完了" }, windows);
                string[] lines = model.Lines(".ifc");
                Assert.Equal(new[] { "ISO-10303-21;", "END-ISO-10303-21;" }, new[] { lines.First(), lines.Last() });
                Assert.EndsWith(".ELEMENT.,(36,0,0),(139,50,0),$, $, $);", lines.Single(l => l.Contains("= IFCSITE(")));
                Assert.Contains(lines, l => l.EndsWith("= IFCCARTESIANPOINT((12500.0000,-35200.0000,3000.0000));"));
                Assert.Contains(lines, l => l.EndsWith("= IFCDIRECTION((0.70710678,0.70710678, 0.));"));
                Assert.Equal(new[]
                {
                    "Bridge", "G1", "Web", @"\X2\92FC\X0\\X2\677F\X0\", @"Bolt\X2\5B54\X0\", "Drain", "Drain-Pipe1", "Drain-Pipe1",
                    "Rebar", "Rebar-D13-1", "PC", "PC-C1", "PC-C1", "Slab", "S1", "S1", "Wall", "W1", "W1",
                }, lines.Where(l => l.Contains("= IFCBUILDINGELEMENTPROXY(")).Select(l => l.Split('\'')[3]));
                Assert.Contains("'Rebar-D13-1',$,'Rebar/D13/L=1486.1'", lines.Single(l => l.Contains("= IFCREINFORCINGBAR(")));
                Assert.Contains(lines, l => l.Contains("= IFCSWEPTDISKSOLID(") && l.Contains(",57.2,52.7,"));
                Assert.Equal(4, lines.Count(l => l.Contains("= IFCEXTRUDEDAREASOLID(")));
            }
        }

        /// <summary>
        /// IFCファイル出力 with a latitude typed with a fraction of a second: the site holds it, the
        /// fraction in millionths of a second.
        /// </summary>
        [Fact]
        public void IfcSiteHoldsALatitudeWithAFractionOfASecond()
        {
            using (ModelCopy model = new ModelCopy())
            {
                List<string> windows = Run(model, form =>
                {
                    Find<CheckBox>(form, "checkLocate").Checked = true;
                    Find<ComboBox>(form, "comboLocationID").SelectedIndex = 9;
                    Find<TextBox>(form, "ifc_ido").Text = "36度0分12.5秒";
                    Find<Button>(form, "button2").PerformClick();
                });

                Assert.Equal(new[] { "出力完了" }, windows);
                Assert.EndsWith(".ELEMENT.,(36,0,12,500000),(139,50,0),$, $, $);", model.Lines(".ifc").Single(l => l.Contains("= IFCSITE(")));
            }
        }
    }
}
