/*
 * Produces the lines for one of three reserved dictionary objects, chosen by comparing the stored
 * name with DXFCommon's reserved master, ACAD_GROUP and ACAD_LAYOUT dictionary names; any other
 * name yields an empty array. All handles come from DXFCommon.GetReservedHandle keyed by a
 * reserved name, so the cross references between the dictionaries, and from the layout dictionary
 * to the spaces, line up as long as the same names are used.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFObject
    {	// オブジェクトクラス

        private string objectName;

        public DXFObject(string objectName)
        {	// コンストラクタ
            this.objectName = objectName;
        }

        public string[] GetLineStrings()
        {
            List<string> stringList = new List<string>();

            // The master dictionary owns the other two: each 3 pair gives an entry name and the
            // following 350 pair the handle reserved for that dictionary.
            if (this.objectName == DXFCommon.GetReservedDictionaryMasterName())
            {   // マスタ辞書
                stringList.Add("  0");    // 固定値
                stringList.Add("DICTIONARY");   // 固定値
                stringList.Add("  5");    // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryMasterName()));
                stringList.Add("100");  // 固定値
                stringList.Add("AcDbDictionary");   // 固定値
                stringList.Add("281");  // 固定値
                stringList.Add("1");    // 固定値
                stringList.Add("  3");    // 固定値
                stringList.Add("ACAD_GROUP");   // 固定値
                stringList.Add("350");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryAcadGroupName()));
                stringList.Add("  3");    // 固定値
                stringList.Add("ACAD_LAYOUT");  // 固定値
                stringList.Add("350");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryAcadLayoutName()));
            }
            else if (this.objectName == DXFCommon.GetReservedDictionaryAcadGroupName())
            {   // ACAD_GROUP辞書
                stringList.Add("  0");    // 固定値
                stringList.Add("DICTIONARY");   // 固定値
                stringList.Add("  5");    // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryAcadGroupName()));
                stringList.Add("102");  // 固定値
                stringList.Add("{ACAD_REACTORS");   // 固定値
                stringList.Add("330");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryMasterName()));
                stringList.Add("102");  // 固定値
                stringList.Add("}");    // 固定値
                stringList.Add("330");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryMasterName()));
                stringList.Add("100");  // 固定値
                stringList.Add("AcDbDictionary");   // 固定値
                stringList.Add("281");  // 固定値
                stringList.Add("1");    // 固定値
            }
            else if (this.objectName == DXFCommon.GetReservedDictionaryAcadLayoutName())
            {   // ACAD_LAYOUT辞書
                stringList.Add("  0");    // 固定値
                stringList.Add("DICTIONARY");   // 固定値
                stringList.Add("  5");    // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryAcadLayoutName()));
                stringList.Add("102");  // 固定値
                stringList.Add("{ACAD_REACTORS");   // 固定値
                stringList.Add("330");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryMasterName()));
                stringList.Add("102");  // 固定値
                stringList.Add("}");    // 固定値
                stringList.Add("330");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedDictionaryMasterName()));
                stringList.Add("100");  // 固定値
                stringList.Add("AcDbDictionary");   // 固定値
                stringList.Add("281");  // 固定値
                stringList.Add("1");    // 固定値
                stringList.Add("  3");    // 固定値
                stringList.Add("Model");    // 固定値
                stringList.Add("350");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedModelSpaceName()));
                stringList.Add("  3");    // 固定値
                stringList.Add("Sheet1");    // 固定値
                stringList.Add("350");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedPaperSpaceName()));
                stringList.Add("  3");    // 固定値
                stringList.Add("Sheet2");    // 固定値
                stringList.Add("350");  // 固定値
                stringList.Add(DXFCommon.GetReservedHandle(DXFCommon.GetReservedPaperSpace0Name()));
            }

            // Names are compared with ==, so the match is exact and case-sensitive; a name
            // differing only in case produces no lines.
            return stringList.ToArray();
        }

    }
}
