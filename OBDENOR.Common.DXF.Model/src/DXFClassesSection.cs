/*
 * Builds the CLASSES section, which holds only its "2"/"CLASSES" header pair, and writes those
 * lines to a TextWriter one per line; no class definitions are added.
 */
using System.IO;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFClassesSection : DXFSection
    {	// オブジェクトクラス定義セクションクラス

        internal DXFClassesSection()
        {	// コンストラクタ
        }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            // セクションヘッダ情報
            lineStringList.Add("  2");
            lineStringList.Add("CLASSES");

            return lineStringList.ToArray();
        }

        protected override void WriteTargetLineStrings(TextWriter writer)
        {
            string[] strs = this.GetTargetLineStrings();
            foreach (string str in strs)
            {
                writer.WriteLine(str);
            }
        }

    }
}
