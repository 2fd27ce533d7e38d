/*
 * Serializes model input data holding a plain member and a pipe member, then checks that both come
 * back with their runtime types and names.
 */
using System.IO;
using System.Xml.Serialization;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using Xunit;

namespace Tests.Libs
{
    public class ModelFileTests
    {
        [Fact]
        public void M3dModelKeepsItsMembersThroughXml()
        {
            M3InputData data = new M3InputData();
            data.Members.Add(new MdMember("K1", "Bridge\\Girder\\Web"));
            data.Members.Add(new MdPipeMember());
            XmlSerializer xs = new XmlSerializer(typeof(M3InputData));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, data);
            M3InputData back = (M3InputData)xs.Deserialize(new StringReader(sw.ToString()));
            // The derived pipe member has to survive in a list typed by its base.
            Assert.Equal(2, back.Members.Count);
            Assert.IsType<MdMember>(back.Members[0]);
            Assert.Equal("Bridge\\Girder\\Web", back.Members[0].FullName);
            Assert.IsType<MdPipeMember>(back.Members[1]);
        }
    }
}
