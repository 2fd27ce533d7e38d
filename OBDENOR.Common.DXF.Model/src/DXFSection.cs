/*
 * Base for DXF sections: wraps a subclass's body between "  0"/"SECTION" and "  0"/"ENDSEC",
 * either as a string array or streamed to a TextWriter.
 */
using System.Collections.Generic;
using System.IO;

namespace OBDENOR.Common.DXF.Model
{
    /// <summary>
    /// セクションオブジェクトの基底クラス。
    /// </summary>
    public abstract class DXFSection
    {
        public DXFSection()
        {
        }

        public string[] GetLineStrings()
        {
            List<string> lineStringList = new List<string>();
            lineStringList.Add("  0");
            lineStringList.Add("SECTION");
            lineStringList.AddRange(this.GetTargetLineStrings());
            lineStringList.Add("  0");
            lineStringList.Add("ENDSEC");
            return lineStringList.ToArray();
        }

        internal void WriteLineStrings(TextWriter writer)
        {
            writer.WriteLine("  0");
            writer.WriteLine("SECTION");
            this.WriteTargetLineStrings(writer);
            writer.WriteLine("  0");
            writer.WriteLine("ENDSEC");
        }

        /// <summary>
        /// Each subclass supplies the body twice: DXFModel.GetLineStrings uses the array path, and
        /// Save uses the streamed path.
        /// </summary>
        protected abstract string[] GetTargetLineStrings();
        protected abstract void WriteTargetLineStrings(TextWriter writer);
    }
}
