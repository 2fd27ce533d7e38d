/*
 * Builds the OBJECTS section body from three dictionary objects that are created when the section
 * is constructed. DXFSection wraps that body in the SECTION and ENDSEC lines.
 */
using System.Collections.Generic;
using System.IO;

namespace OBDENOR.Common.DXF.Model
{
    /// <summary>
    /// Objectsセクションオブジェクト。
    /// </summary>
    public class DXFObjectsSection : DXFSection
    {
        private List<DXFObject> objectsList;

        internal DXFObjectsSection(): base()
        {
            objectsList = new List<DXFObject>();

            // Added in master, group, layout order, which is also the order in which they are
            // written.
            objectsList.Add(new DXFObject(DXFCommon.GetReservedDictionaryMasterName()));
            objectsList.Add(new DXFObject(DXFCommon.GetReservedDictionaryAcadGroupName()));
            objectsList.Add(new DXFObject(DXFCommon.GetReservedDictionaryAcadLayoutName()));
        }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();
            lineStringList.Add("  2");
            lineStringList.Add("OBJECTS");

            foreach (DXFObject obj in this.objectsList)
            {
                lineStringList.AddRange(obj.GetLineStrings());
            }

            return lineStringList.ToArray();
        }

        /// <summary>
        /// Builds the whole body through GetTargetLineStrings and then writes it line by line, so
        /// both output paths produce identical text.
        /// </summary>
        protected override void WriteTargetLineStrings(TextWriter writer)
        {
            string[] strings = this.GetTargetLineStrings();
            foreach (string str in strings)
            {
                writer.WriteLine(str);
            }
        }
    }
}
