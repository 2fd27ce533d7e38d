/*
 * Tests STL output end to end through the other-output child form. The main window is started on
 * the sample model through the MainWindowTests helpers, the form's file, scale and type boxes are
 * filled, and its button is clicked. The written file is then read back and checked for its
 * solid/endsolid frame, its facet count and its distinct z coordinates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OBDENOR.MM3D.Boundary;
using Xunit;

namespace Tests.MM3D
{
    public class StlOutputTests
    {
        /// <summary>
        /// Facets are counted by their "facet normal" lines, trimmed first because ASCII STL
        /// indents them.
        /// </summary>
        private static string[] Facets(string[] lines)
        {
            return lines.Where(l => l.Trim().StartsWith("facet normal")).ToArray();
        }

        /// <summary>
        /// その他出力 ■STLフォーマット出力: the button writes the plates' meshes, scaled, as an
        /// ASCII STL next to the model and reports the end of the output.
        /// </summary>
        [Fact]
        public void OtherOutputWritesTheScaledPlatesAsAsciiStl()
        {
            MainWindowTests.SetPassedCheck();
            string model = Path.GetFullPath(Path.Combine("Data", "MM3D", "girder.m3d"));
            // A GUID in the name keeps runs from sharing a file; the finally block deletes it.
            string stlPath = Path.Combine(Path.GetTempPath(), "girder-" + Guid.NewGuid() + ".stl");
            List<string> windows = MainWindowTests.RunMainWindow(model, parent =>
            {
                M3OtherOutputForm other = MainWindowTests.ShowChildForm<M3OtherOutputForm>(parent);
                MainWindowTests.FindControl<TextBox>(other, "textStlFile").Text = stlPath;
                MainWindowTests.FindControl<TextBox>(other, "textStlScale").Text = "0.1";
                MainWindowTests.FindControl<TextBox>(other, "textStlType").Text = "0";
                MainWindowTests.FindControl<Button>(other, "buttonOutputStl").PerformClick();
            });
            try
            {
                // The completion box is the only other window expected; RunMainWindow records its
                // title and closes it.
                Assert.Equal(new[] { "出力完了" }, windows);
                string[] lines = File.ReadAllLines(stlPath);
                Assert.StartsWith("solid ", lines.First());
                Assert.StartsWith("endsolid ", lines.Last());
                // Each plate is a closed box: front, back and four sides, two triangles each.
                Assert.Equal(2 * 12, Facets(lines).Length);
                // After trimming, a "vertex x y z" line splits into four parts, so index 3 is z;
                // this relies on single spaces between values.
                double[] z = lines.Where(l => l.Trim().StartsWith("vertex"))
                    .Select(l => double.Parse(l.Trim().Split(' ')[3])).Distinct().OrderBy(v => v).ToArray();
                // Rounding to six places absorbs floating-point error left by the 0.1 scale before
                // the exact comparison.
                Assert.Equal(new[] { -0.6, 0.6, 49.4, 50.6 }, z.Select(v => Math.Round(v, 6)));
            }
            finally
            {
                File.Delete(stlPath);
            }
        }
    }
}
