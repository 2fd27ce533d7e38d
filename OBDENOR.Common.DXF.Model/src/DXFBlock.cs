/*
 * Produces the DXF group-code and value line pairs for one block definition: a BLOCK entity
 * carrying the block name, followed at once by ENDBLK, with no entities between them. Extra
 * handle, layer and subclass-marker pairs are added only when DXFCommon.GetCurrentVersion()
 * returns AC1018, and that check is made each time GetLineStrings runs.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFBlock
    {

        private string blockName;

        public DXFBlock(string blockName)
        {
            this.blockName = blockName;
        }

        protected string BlockName
        {
            get { return this.blockName; }
            set
            {
                if (value == null)
                {
                    this.blockName = string.Empty;
                }
                else
                {
                    this.blockName = value;
                }
            }
        }

        /// <summary>
        /// Under AC1018 each call asks DXFCommon.GetNewHandle() twice, once for BLOCK and once for
        /// ENDBLK, and emits the pairs in the order handle (5), AcDbEntity marker, layer 8 = "0",
        /// AcDbBlockBegin marker, then the names; other versions get only the 0/BLOCK pair and the
        /// three name pairs.
        /// </summary>
        public string[] GetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            lineStringList.Add("  0");
            lineStringList.Add("BLOCK");

            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("  5");
                lineStringList.Add(DXFCommon.GetNewHandle());
            }
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("100");
                lineStringList.Add("AcDbEntity");   // 固定値
            }
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("  8");
                lineStringList.Add("0");    // 固定値
            }
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("100");
                lineStringList.Add("AcDbBlockBegin");   // 固定値
            }

            // Name (2), second name (3) and path (1) all repeat the block name and are written
            // for every version.
            {
                lineStringList.Add("  2");
                lineStringList.Add(this.blockName);
                lineStringList.Add("  3");
                lineStringList.Add(this.blockName);
                lineStringList.Add("  1");
                lineStringList.Add(this.blockName);
            }

            // ENDBLK follows the header directly, so this definition holds no entities; the AC1018
            // pairs below mirror those of BLOCK but end with the AcDbBlockEnd marker.
            lineStringList.Add("  0");
            lineStringList.Add("ENDBLK");
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("  5");
                lineStringList.Add(DXFCommon.GetNewHandle());
            }
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("100");
                lineStringList.Add("AcDbEntity");   // 固定値
            }
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("  8");
                lineStringList.Add("0");    // 固定値
            }
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("100");
                lineStringList.Add("AcDbBlockEnd");   // 固定値
            }

            return lineStringList.ToArray();
        }

    }
}
