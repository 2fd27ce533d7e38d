/*
 * Builds the BLOCKS section as a "2"/"BLOCKS" header pair followed by each DXFBlock's lines in
 * list order, and writes them to a TextWriter one per line. When the version is AC1018 at
 * construction, blocks for the three reserved space names are preloaded, matching the three
 * records DXFBlockRecordTable adds; other versions start with an empty list. Blocks exposes the
 * live list, so blocks added by callers appear in the output.
 */
using System.IO;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFBlocksSection : DXFSection
    {	// 図面ブロック情報セクションクラス

        private List<DXFBlock> blocksList;

        internal DXFBlocksSection()
        {	// コンストラクタ
            this.blocksList = new List<DXFBlock>();
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                this.blocksList.Add(new DXFBlock(DXFCommon.GetReservedModelSpaceName()));
                this.blocksList.Add(new DXFBlock(DXFCommon.GetReservedPaperSpaceName()));
                this.blocksList.Add(new DXFBlock(DXFCommon.GetReservedPaperSpace0Name()));
            }
        }

        public List<DXFBlock> Blocks
        { get { return this.blocksList; } }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            // セクションヘッダ情報
            lineStringList.Add("  2");
            lineStringList.Add("BLOCKS");

            foreach (DXFBlock block in this.blocksList)
            {
                lineStringList.AddRange(block.GetLineStrings());
            }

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
