/*
 * Checks that an interference model keeps its pipe and member geometry through an XML round trip,
 * and that the checker programs read a model and write the expected CSV rows. RunChecker loads a
 * data file as the given model type and saves it again with SaveAs015 into a fresh folder from
 * NewWorkDir. It then starts the named program with the XML and CSV paths, fails on any text on
 * standard error, and returns the CSV lines. Each work folder is deleted once its files have been
 * read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using OBDENOR.MM3D.Interference.Entity;
using OBDENOR.MM3D.Model.Entity;
using Xunit;

namespace Tests.Interference
{
    public class ClashCheckTests
    {
        /// <summary>The test folder (the runner shadow-copies the test assembly, not its neighbours).</summary>
        private static readonly string TestDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Input models live under Data/Interference in the test folder, and RunChecker reads the
        /// named file from here.
        /// </summary>
        private static readonly string DataDir = Path.Combine(TestDir, "Data", "Interference");

        [Fact]
        public void InModelKeepsPipeAndMemberGeometryThroughXml()
        {
            InNearArea near = new InNearArea();
            // The near distance is set to a value other than the default so that the check after
            // the round trip can tell it was kept.
            near.MainAll = 50;
            InModel model = new InModel();
            // Both check types are combined with a bitwise OR into one flags value.
            model.InputSetting = new InInputSetting(InterferenceCheckTypes.MainAndMain | InterferenceCheckTypes.DrainAndMain, near);
            InMember member = new InMember("M1", "主構造", "G1");
            InMesh mesh = new InMesh(1, FaceType.Front);
            mesh.Lines.Add(new InMeshLine(1, true, 0, 0, 0));
            mesh.Lines.Add(new InMeshLine(2, false, 1000, 0, 0));
            // This third line (index 2) at x 1000 and y 500 is the one read back below.
            mesh.Lines.Add(new InMeshLine(3, true, 1000, 500, 0));
            mesh.Attaches.Add(new InMeshAttach(1, AttachType.Attach, "G2"));
            member.Meshes.Add(mesh);
            model.MainMembers.Add(member);
            InPipeMember pipe = new InPipeMember("M2", "排水装置", "D1");
            pipe.BaseFigure = new InPipeBaseFigure(40, 30);
            pipe.BaseFigure.BasePoints.Add(new InPoint(1, 0, 0, 100));
            pipe.BaseFigure.BasePoints.Add(new InPoint(2, 500, 0, 150));
            pipe.BaseFigure.BasePoints.Add(new InPoint(3, 1000, 0, 100));
            // The arc refers to its points by ID (1, 2, 3), so ID 2 is expected back as its
            // midpoint.
            pipe.BaseFigure.Elements.Add(new InArc(1, 1, 2, 3));
            model.DrainMembers.Add(pipe);

            string path = Path.Combine(NewWorkDir(), "interference.xml");
            SaveAs015(model, path);
            InModel back = (InModel)Load(typeof(InModel), path);
            // The folder is removed before the asserts, so a failing assert leaves no file behind.
            Directory.Delete(Path.GetDirectoryName(path), true);

            Assert.True(back.ValueEquals(model));
            // The element is cast to InMember to reach its meshes.
            InMesh backMesh = ((InMember)back.MainMembers[0]).Meshes[0];
            Assert.Equal(1000.0, backMesh.Lines[2].XS);
            Assert.Equal(500.0, backMesh.Lines[2].YS);
            Assert.Equal("G2", backMesh.Attaches[0].TargetGroupName);
            InPipeBaseFigure backFigure = ((InPipeMember)back.DrainMembers[0]).BaseFigure;
            Assert.Equal(150.0, backFigure.BasePoints[1].Z);
            Assert.Equal(2, Assert.IsType<InArc>(backFigure.Elements[0]).MidPointID);
            Assert.Equal(50.0, back.InputSetting.NearArea.MainAll);
        }

        /// <summary>Plate M2 passes 30 through plate M1; the drain pipe M3 (arc, diameter 40) passes 45 over M1 (near area 30) and far from M2.</summary>
        [Fact]
        public void InterferenceCheckReportsTheClashAndTheNearPair()
        {
            string[] rows = RunChecker("InterferenceCheck.exe", "interference.xml", typeof(InModel));

            // The whole row list is compared, so both the row order and the three-decimal lengths
            // matter.
            Assert.Equal(new[]
            {
                @"衝突,M1,1,主構造\主桁,M2,1,主構造\横桁,30.000",
                @"近接,M3,2,排水装置\排水管,M1,1,主構造\主桁,25.000",
            }, rows);
        }

        /// <summary>
        /// Bar M2 (diameter 16) lies 20 over the concrete's bottom face (cover 35) and 10 from its
        /// joint face, which has no cover; cable M4 (diameter 30) crosses M2; bar M3 is clear of all.
        /// </summary>
        [Fact]
        public void MeshHitReportsShortCoverAndCableClash()
        {
            string[] rows = RunChecker("MeshHit.exe", "pc.xml", typeof(InPcModel));

            Assert.Equal(2, rows.Length);
            // Only the start and end of the first row are pinned, and its middle fields are not
            // checked.
            Assert.StartsWith("近接,M1,1,床版,M2,1,D16,12.000,", rows[0]);
            Assert.EndsWith(",200.000,10.000", rows[0]);
            Assert.Equal("衝突,M4,1,PC鋼材,M2,1,D16,23.000,500.000,200.000,20.000", rows[1]);
        }

        /// <summary>Writes the model as OBDENOR.MM3D.Control does, runs the stand-in as OBDENOR.MM3D.Control does and reads its rows (code page 932).</summary>
        private static string[] RunChecker(string exeName, string dataName, Type modelType)
        {
            string workDir = NewWorkDir();
            string xmlPath = Path.Combine(workDir, "interference.xml");
            string csvPath = Path.Combine(workDir, "interferenceResult.csv");
            // The data file is deserialized and written again, so the program reads the layout
            // SaveAs015 produces.
            SaveAs015(Load(modelType, Path.Combine(DataDir, dataName)), xmlPath);

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = Path.Combine(TestDir, exeName);
            // Each path is quoted so that a space in the temp path does not split it.
            info.Arguments = "\"" + xmlPath + "\" \"" + csvPath + "\" ";
            info.WorkingDirectory = workDir;
            // UseShellExecute must be false for standard error to be redirected.
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                // Standard error is read to the end before waiting, because waiting first can
                // block if the program fills the pipe.
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(string.Empty, error);
            }
            // The CSV is read before its folder is deleted.
            string[] rows = File.ReadAllLines(csvPath, Encoding.GetEncoding(932));
            Directory.Delete(workDir, true);
            return rows;
        }

        private static void SaveAs015(object model, string path)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the xsi and xsd declarations
            // off the root element.
            ns.Add("", "");
            using (XmlTextWriter writer = new XmlTextWriter(new FileStream(path, FileMode.Create), Encoding.GetEncoding(932)))
            {
                writer.Formatting = Formatting.Indented;
                // The serializer is built for the runtime type, so a model passed as object is
                // written as its own class.
                new XmlSerializer(model.GetType()).Serialize(writer, model, ns);
            }
        }

        private static object Load(Type modelType, string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new XmlSerializer(modelType).Deserialize(stream);
            }
        }

        private static string NewWorkDir()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a folder of
            // its own.
            string dir = Path.Combine(Path.GetTempPath(), "InterWork-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
