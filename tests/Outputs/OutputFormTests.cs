using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using OBDENOR.Common.Boundary.Extra;
using OBDENOR.MM3D.Boundary;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Venus.Entity;
using Tests.MM3D;
using Xunit;

namespace Tests.Outputs
{
    /// <summary>
    /// The outputs of 3D出力 (M3OutputForm): DXF, Venus and Bcos, each from its button in the main
    /// window. The buttons run M3OutputControl.CheckSecurity first: without a key file it refuses
    /// every feature, and the form then lets DXF and Venus through by its BeCIM rule (no feature
    /// allowed), while Bcos stays refused.
    /// </summary>
    public class OutputFormTests
    {
        /// <summary>
        /// Opens 3D出力 on the model as Program.Main does after a passed check, lets
        /// <paramref name="act"/> work on it and returns the titles of the windows that came up.
        /// </summary>
        private static List<string> Run(ModelCopy model, Action<M3ParentForm, M3OutputForm> act)
        {
            MainWindowTests.SetPassedCheck();
            return MainWindowTests.RunMainWindow(model.Path, parent => act(parent, MainWindowTests.ShowChildForm<M3OutputForm>(parent)));
        }

        private static void Click(M3OutputForm form, string name)
        {
            MainWindowTests.FindControl<Button>(form, name).PerformClick();
        }

        /// <summary>Ticks the named radio buttons and check boxes.</summary>
        private static void Choose(M3OutputForm form, params string[] names)
        {
            foreach (string name in names)
            {
                System.Windows.Forms.Control control = MainWindowTests.FindControl<System.Windows.Forms.Control>(form, name);
                if (control is RadioButton) ((RadioButton)control).Checked = true;
                else ((CheckBox)control).Checked = true;
            }
        }

        /// <summary>The ENTITIES of a DXF file: for each, its group codes and values.</summary>
        private static List<ILookup<string, string>> Entities(string[] lines)
        {
            List<List<KeyValuePair<string, string>>> entities = new List<List<KeyValuePair<string, string>>>();
            for (int i = Array.IndexOf(lines, "ENTITIES") + 1; i + 1 < lines.Length && lines[i + 1] != "ENDSEC"; i += 2)
            {
                if (lines[i].Trim() == "0") entities.Add(new List<KeyValuePair<string, string>>());
                entities[entities.Count - 1].Add(new KeyValuePair<string, string>(lines[i].Trim(), lines[i + 1]));
            }
            return entities.Select(codes => codes.ToLookup(c => c.Key, c => c.Value)).ToList();
        }

        private static double Value(ILookup<string, string> entity, string code)
        {
            return double.Parse(entity[code].First());
        }

        /// <summary>
        /// 3D面（全て）, bolts 孔として出力, slots 長孔として出力, レイヤ名を部材種類とする: every member's faces on
        /// the layer of its member type; the round bolt holes outlined by LINEs (colour 7) on the hole
        /// circles, the slot cut into the plate's faces.
        /// </summary>
        [Fact]
        public void DxfFacesOnTheMemberTypeLayersWithBoltHolesCut()
        {
            using (ModelCopy model = new ModelCopy())
            {
                List<string> windows = Run(model, (parent, form) =>
                {
                    Choose(form, "radioDXFFaceAll", "radioDXFBoltHole", "radioDXFRectHoleRect", "checkLayerName");
                    Click(form, "buttonOutputDXF");
                });

                // 出力完了, then 出力を開きますか？ (left unanswered).
                Assert.Equal(new[] { "出力完了", "確認" }, windows);
                List<ILookup<string, string>> entities = Entities(model.Lines(".dxf"));
                Assert.Equal(new[] { "Free", "PC", "Pipe", "Rebar", "Slab", "Wall", "Web" },
                    entities.Select(e => e["8"].First()).Distinct().OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal(new[] { "3DFACE" }, entities.Where(e => !e["62"].Any()).Select(e => e["0"].First()).Distinct());

                List<ILookup<string, string>> boltLines = entities.Where(e => e["0"].First() == "LINE").ToList();
                Assert.Equal(48, boltLines.Count);
                Assert.All(boltLines, line => Assert.Equal("Web", line["8"].First()));
                Assert.All(boltLines, line => Assert.Equal(12.25,
                    new[] { 200.0, 400.0 }.Min(x => Math.Sqrt(Math.Pow(Value(line, "10") - x, 2) + Math.Pow(Value(line, "20") - 250, 2))), 6));

                string[] plateCorners = entities.Where(e => e["8"].First() == "Web" && e["0"].First() == "3DFACE")
                    .SelectMany(e => new[] { "0", "1", "2", "3" }.Select(i => Value(e, "1" + i) + "," + Value(e, "2" + i) + "," + Value(e, "3" + i)))
                    .ToArray();
                Assert.Contains("600,237.75,0", plateCorners);
                Assert.Contains("660,262.25,-12", plateCorners);
            }
        }

        /// <summary>
        /// Venus with slots 長孔として出力: the .vns is the VnModel of the output members, the plate's
        /// round bolt holes listed, each concrete member split by mesh type, bars as wires.
        /// </summary>
        [Fact]
        public void VenusModelHoldsEveryMemberWithItsBoltHoles()
        {
            using (ModelCopy model = new ModelCopy())
            {
                List<string> windows = Run(model, (parent, form) =>
                {
                    Choose(form, "radioVenusRectHoleRect");
                    Click(form, "buttonOutputVenus");
                });

                Assert.Equal(new[] { "出力完了", "確認" }, windows);
                VnModel vns;
                using (StreamReader reader = new StreamReader(System.IO.Path.ChangeExtension(model.Path, ".vns"), ModelCopy.Sjis))
                {
                    vns = (VnModel)new XmlSerializer(typeof(VnModel)).Deserialize(reader);
                }
                Assert.Equal("Sample Bridge", vns.JobInfo.JobName);
                Assert.Equal(new[]
                {
                    @"VnMember Bridge\G1\Web", @"VnPipeMember Bridge\Drain\Pipe1", @"VnWireMember Bridge\Rebar\D13-1",
                    @"VnWireMember Bridge\PC\C1", @"VnMember Bridge\Slab\S1\床版上面", @"VnMember Bridge\Slab\S1\下面",
                    @"VnMember Bridge\Slab\S1\側面", @"VnMember Bridge\Wall\W1\天端", @"VnMember Bridge\Wall\W1\接続面",
                    @"VnMember Bridge\Wall\W1\側面", @"VnMember Bridge\Acc\F1",
                }, vns.Members.Select(m => m.GetType().Name + " " + m.Name));
                VnMember plate = (VnMember)vns.Members[0];
                Assert.Equal(new[] { "200,250,0,-12", "400,250,0,-12" }, plate.BoltHoles.Select(h => h.FrontX + "," + h.FrontY + "," + h.FrontZ + "," + h.BackZ));
                Assert.Contains(plate.Meshes.SelectMany(m => m.Points), p => p.X == 660 && p.Y == 262.25);
                Assert.Equal(4, ((VnMember)vns.Members[6]).Meshes.Count);
            }
        }

        /// <summary>
        /// Venus with one side of the slab's top an arc (through a new point 9): the top is output,
        /// its outline along the arc.
        /// </summary>
        [Fact]
        public void VenusSlabTopWithAnArcSideIsOutput()
        {
            using (ModelCopy model = new ModelCopy())
            {
                string text = File.ReadAllText(model.Path).Replace("<Point ID=\"8\" X=\"0\" Y=\"5000\" Z=\"200\" />",
                    "<Point ID=\"8\" X=\"0\" Y=\"5000\" Z=\"200\" /><Point ID=\"9\" X=\"2100\" Y=\"4500\" Z=\"200\" />");
                File.WriteAllText(model.Path, new System.Text.RegularExpressions.Regex("<Line StartID=\"6\" EndID=\"7\"")
                    .Replace(text, "<Arc StartID=\"6\" MidID=\"9\" EndID=\"7\"", 1));
                List<string> windows = Run(model, (parent, form) => Click(form, "buttonOutputVenus"));

                Assert.Equal(new[] { "出力完了", "確認" }, windows);
                VnModel vns;
                using (StreamReader reader = new StreamReader(System.IO.Path.ChangeExtension(model.Path, ".vns"), ModelCopy.Sjis))
                {
                    vns = (VnModel)new XmlSerializer(typeof(VnModel)).Deserialize(reader);
                }
                VnMember top = (VnMember)vns.Members.Single(m => m.Name == @"Bridge\Slab\S1\床版上面");
                Assert.Contains(top.Meshes.SelectMany(m => m.Points), p => p.X > 2050 && p.Z == 200);
            }
        }

        /// <summary>
        /// Venus with the bar closed by a last line back to its first point, its start a Free end
        /// with an extension: the wire starts at the bar's first point, and its last line ends there.
        /// </summary>
        [Fact]
        public void VenusWireOfAClosedBarStartsAndEndsAtItsFirstPoint()
        {
            using (ModelCopy model = new ModelCopy())
            {
                File.WriteAllText(model.Path, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(model.Path),
                    @"</Elements>(\s+</BaseFigure>\s+<BeginningFigure>\s+<Type>Free</Type>\s+<ExtendLength>)0<",
                    "<Line StartID=\"3\" EndID=\"1\" PositionID=\"0\" /></Elements>${1}100<"));
                List<string> windows = Run(model, (parent, form) => Click(form, "buttonOutputVenus"));

                Assert.Equal(new[] { "出力完了", "確認" }, windows);
                VnModel vns;
                using (StreamReader reader = new StreamReader(System.IO.Path.ChangeExtension(model.Path, ".vns"), ModelCopy.Sjis))
                {
                    vns = (VnModel)new XmlSerializer(typeof(VnModel)).Deserialize(reader);
                }
                VnWireBaseFigure bar = ((VnWireMember)vns.Members[2]).BaseFigure;
                VnRefPoint last = bar.BasePoints.Single(p => p.PointID == ((VnLine)bar.Elements.Last()).EndPointID);
                Assert.Equal(new[] { "0,2000,50", "0,2000,50" }, new[] { bar.BasePoints[0], last }.Select(p => p.X + "," + p.Y + "," + p.Z));
            }
        }

        /// <summary>
        /// Without a key file the Bcos button is refused (the other features' BeCIM rule does not
        /// cover it); behind the check the form's code writes the file: the window's options into
        /// the model, then the control's CheckError and Output.
        /// </summary>
        [Fact]
        public void BcosRecordsThePlateOutlineWithItsArcAndBoltsAndThePipe()
        {
            using (ModelCopy model = new ModelCopy())
            {
                List<string> windows = Run(model, (parent, form) =>
                {
                    Click(form, "buttonOutputBcos");
                    Assert.Single(Directory.GetFiles(model.Dir));

                    M3InputData data = (M3InputData)typeof(OBDENORParentForm)
                        .GetMethod("GetInputData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(parent, null);
                    form.UpdateInputDataFromWindow(data);
                    M3BcosOutputControl control = new M3BcosOutputControl();
                    Assert.Equal(new[] { "", "" }, control.CheckError(data));
                    Assert.Equal(new[] { "", "" }, control.Output(data));
                });

                Assert.Equal(new[] { "エラー" }, windows);
                string[] lines = model.Lines(".bcs");
                // The plate: its levels, counts (4 outline elements, 3 bolt records, 3 holes, 12 mm,
                // SM400), the outline with the arc side as one arc (type 2), the two bolts (23) and the
                // slot (24); then the outlines of its three holes; last the pipe (114.3 x 4.5).
                Assert.Equal(new[]
                {
                    "   Bridge    G1        Web       Web       Web       Web       Web     ",
                    "      0  4  3  3  0  1  0.1  PL         1  12.0  0.0  SM400     7",
                    "       3       0.00       0.00       0.00    1000.00       0.00       0.00       0.00       0.00       0.00",
                    "       2    1000.00       0.00       0.00    1000.00     500.00       0.00    1098.95     222.44       0.00",
                    "       3    1000.00     500.00       0.00       0.00     500.00       0.00       0.00       0.00       0.00",
                    "       3       0.00     500.00       0.00       0.00       0.00       0.00       0.00       0.00       0.00",
                    "      23     200.00     250.00       0.00      24.50       0.00       0.00       0.00       0.00       0.00",
                    "      23     400.00     250.00       0.00      24.50       0.00       0.00       0.00       0.00       0.00",
                    "      24     600.00     250.00       0.00      24.50     660.00     250.00       0.00       0.00       0.00",
                }, lines.Skip(1).Take(9));
                Assert.Equal(new[] { "       8", "       8", "      10" }, lines.Where(l => l.Length == 8));
                Assert.Equal(new[]
                {
                    "   Bridge    Drain     Pipe1     Pipe1     Pipe1     Pipe1     Pipe1   ",
                    "      4  1  0  0  0  0  0  PA         0  114.3  4.5          7",
                    "       3       0.00    1000.00     100.00    1500.00    1000.00     100.00       0.00       0.00       0.00",
                }, lines.Skip(lines.Length - 3));
            }
        }
    }
}
