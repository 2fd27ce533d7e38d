using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using Xunit;

namespace Tests.MM3DControl
{
    public class DxfOutputTests
    {
        /// <summary>
        /// DXF output as M3OutputForm runs it after its licence check: CheckError, then Output.
        /// The plate's mold outline becomes four LINEs on the layer named after its member type.
        /// </summary>
        [Fact]
        public void PlateMoldLinesAreWrittenOnItsLayer()
        {
            M3InputData data;
            using (XmlTextReader reader = new XmlTextReader(Path.Combine("Data", "Control", "plate.m3d")))
            {
                data = (M3InputData)new XmlSerializer(typeof(M3InputData)).Deserialize(reader);
            }
            string dxfPath = Path.Combine(Path.GetTempPath(), "plate-" + Guid.NewGuid() + ".dxf");
            data.DxfOutputData.OutputFilePathName = dxfPath;
            M3DxfOutputControl control = new M3DxfOutputControl();
            try
            {
                Assert.Equal(new[] { "", "" }, control.CheckError(data));
                Assert.Equal(new[] { "", "" }, control.Output(data));

                // Group code / value pairs of the ENTITIES section.
                string[] lines = File.ReadAllLines(dxfPath);
                int start = Array.IndexOf(lines, "ENTITIES");
                List<string> layers = new List<string>();
                for (int i = start; i + 1 < lines.Length && lines[i] != "ENDSEC"; i++)
                {
                    if (lines[i].Trim() == "0" && lines[i + 1] == "LINE") layers.Add("LINE");
                    if (lines[i].Trim() == "8") layers[layers.Count - 1] += "@" + lines[i + 1];
                }
                Assert.Equal(new[] { "LINE@Web", "LINE@Web", "LINE@Web", "LINE@Web" }, layers);
            }
            finally
            {
                File.Delete(dxfPath);
            }
        }

        /// <summary>
        /// A plate of two meshes whose shared edge the right one splits at its middle with a
        /// corner: the edge stays inner, so only the six outer edges are lines.
        /// </summary>
        [Fact]
        public void SharedEdgeSplitByANeighbourCornerIsNoMoldLine()
        {
            M3InputData data;
            using (XmlTextReader reader = new XmlTextReader(Path.Combine("Data", "Control", "plate2.m3d")))
            {
                data = (M3InputData)new XmlSerializer(typeof(M3InputData)).Deserialize(reader);
            }
            string dxfPath = Path.Combine(Path.GetTempPath(), "plate2-" + Guid.NewGuid() + ".dxf");
            data.DxfOutputData.OutputFilePathName = dxfPath;
            try
            {
                Assert.Equal(new[] { "", "" }, new M3DxfOutputControl().Output(data));

                string[] lines = File.ReadAllLines(dxfPath);
                int start = Array.IndexOf(lines, "ENTITIES");
                int count = 0;
                for (int i = start; i + 1 < lines.Length && lines[i] != "ENDSEC"; i++)
                {
                    if (lines[i].Trim() == "0" && lines[i + 1] == "LINE") count++;
                }
                Assert.Equal(6, count);
            }
            finally
            {
                File.Delete(dxfPath);
            }
        }
    }
}
