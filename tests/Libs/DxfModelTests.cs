/*
 * Saves a DXF model with one layer and one line under two DXF versions, reads the file back in
 * code page 932, and checks where the group codes and sections fall.
 */
using System.IO;
using System.Text;
using OBDENOR.Common.DXF.Model;
using Xunit;

namespace Tests.Libs
{
    public class DxfModelTests
    {
        static string[] SaveAndRead(DXFModel model)
        {
            // A GUID in the name keeps the runs of the theory from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "dxfmodel-" + System.Guid.NewGuid() + ".dxf");
            model.Save(path);
            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding(932));
            File.Delete(path);
            return lines;
        }

        [Theory]
        [InlineData("AC1018")]
        [InlineData("AC1009")]
        public void SavedModelReadsBackWithItsLayerAndLine(string version)
        {
            DXFModel model = new DXFModel();
            model.setDxfVersion(version);
            model.TablesSection.LayerTable.Layers.Add(new DXFLayer("主桁", LayerFlagTypes.On, 3, "CONTINUOUS"));
            model.EntitiesSection.Entities.Add(new DXFLine(new DXFCoord3D(0, 0, 0), new DXFCoord3D(100, 20, 5), "主桁", 3, "CONTINUOUS"));
            string[] lines = SaveAndRead(model);

            Assert.Equal("EOF", lines[lines.Length - 1].Trim());
            int entities = System.Array.FindIndex(lines, l => l.Trim() == "ENTITIES");
            // The search starts at ENTITIES, so the LINE found lies in that section and not in a
            // table.
            int line = System.Array.FindIndex(lines, entities, l => l.Trim() == "LINE");
            Assert.True(entities > 0 && line > entities);
            // the line's layer (8) and its end point x (11)
            Assert.Equal("主桁", lines[System.Array.FindIndex(lines, line, l => l.Trim() == "8") + 1].Trim());
            // The value is on the line after its group code, and it is compared to 6 decimal
            // places.
            Assert.Equal(100.0, double.Parse(lines[System.Array.FindIndex(lines, line, l => l.Trim() == "11") + 1]), 6);
            int layer = System.Array.FindIndex(lines, l => l.Trim() == "LAYER");
            // The layer table has to come before the entities section.
            Assert.True(layer > 0 && layer < entities);
            Assert.Contains("主桁", lines);
            // only the 2000-style output carries the CLASSES and OBJECTS sections
            Assert.Equal(version == "AC1018", System.Array.Exists(lines, l => l.Trim() == "OBJECTS"));
        }
    }
}
