/*
 * Holds process-wide DXF writer settings and helpers shared by models and entities: the target
 * format version, a running handle counter, fixed default and reserved names, and a lazily built
 * table mapping color numbers 1 to 255 to RGB colors. Entities call the Get...GroupStrings helpers
 * to emit optional layer, line type and color pairs, and each helper skips its pair when the value
 * is default or blank. Because the version and the counter are static, SetCurrentVersion and
 * ResetHandle affect every output produced after the call.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFCommon
    {
        /// <summary>
        /// Starts at AC1018 and changes only through SetCurrentVersion. Writers such as DXF3DFace
        /// and DXFModel read it to pick version-specific output.
        /// </summary>
        private static AutoCadVersions currentAutoCadVersion = AutoCadVersions.AC1018;
        /// <summary>
        /// Null until the first ConvertColor call, then kept filled for the life of the process.
        /// </summary>
        private static List<Color> colorList;
        /// <summary>
        /// Last handle handed out. GetNewHandle increments before formatting, so the first handle
        /// in a fresh process is "1", and the first after ResetHandle is "B".
        /// </summary>
        private static long currentHandle = 0;

        /// <summary>
        /// Private constructor, so the class is used only through its static members.
        /// </summary>
        private DXFCommon()
        {
        }

        /// <summary>
        /// Returns an empty array when the color equals the default number 256, so no color pair is
        /// written. Any other value, even one outside the 1–255 table range, becomes " 62" followed
        /// by the number right-aligned to six characters; for example, 5 gives "     5".
        /// </summary>
        internal static string[] GetColorNumberGroupStrings(int colorNumber)
        {
            if (colorNumber == DXFCommon.GetDefaultColorNumber())
            {
                return new string[] { };
            }
            else
            {
                return new string[] { " 62", colorNumber.ToString().PadLeft(6) };
            }
        }

        /// <summary>
        /// Null and empty names both yield no pair. Any other name, including one made only of
        /// spaces, is written verbatim after the "  8" code.
        /// </summary>
        internal static string[] GetLayerNameRefGroupStrings(string layerName)
        {
            // The null test comes first so that a null name never reaches the instance Equals
            // call.
            if (layerName == null || layerName.Equals(string.Empty))
            {
                return new string[] { };
            }
            else
            {
                // The group code is padded to three characters to match the right-aligned codes
                // written elsewhere, such as " 62" and " 10".
                return new string[] { "  8", layerName };
            }
        }

        /// <summary>
        /// Same rule as the layer helper but with group code 6: a null or empty line type name
        /// writes nothing.
        /// </summary>
        internal static string[] GetLineTypeNameGroupStrings(string lineTypeName)
        {
            if (lineTypeName == null || lineTypeName.Equals(string.Empty))
            {
                return new string[] { };
            }
            else
            {
                return new string[] { "  6", lineTypeName };
            }
        }

        /// <summary>
        /// GetColorNumberGroupStrings treats 256 as "write no color pair". Because 256 lies outside
        /// ConvertColor's 1–255 table, converting it yields the fallback entry.
        /// </summary>
        public static int GetDefaultColorNumber()
        {
            return 256;
        }

        /// <summary>
        /// The getters from here to GetDefaultBigFontFileName each return a fixed literal and read
        /// no state, so repeated calls compare equal under ==.
        /// </summary>
        public static string GetDefaultViewportName()
        {
            return "*ACTIVE";
        }

        public static string GetDefaultAppName()
        {
            return "ACAD";
        }

        public static string GetDefaultAppMleaderverName()
        {
            return "ACAD_MLEADERVER";
        }

        public static string GetDefaultAppNavVcdisplayName()
        {
            return "ACAD_NAV_VCDISPLAY";
        }

        /// <summary>
        /// Each of the next three line type getters returns a different literal.
        /// GetLineTypeNameGroupStrings consults none of them and writes any non-empty name exactly
        /// as given.
        /// </summary>
        public static string GetDefaultLineTypeName()
        {
            return "CONTINUOUS";
        }

        public static string GetDefaultLineTypeLayerName()
        {
            return "ByLayer";
        }

        public static string GetDefaultLineTypeBlockName()
        {
            return "ByBlock";
        }

		public static string GetDefaultStyleName()
		{
			return "STANDARD";
		}

		public static string GetDefaultFontFileName()
		{
			return "txt";
		}

		public static string GetDefaultBigFontFileName()
		{
			return "bigfont";
		}

        /// <summary>
        /// Returns the literal header variable name for the handle seed.
        /// </summary>
        public static string GetHeaderHandleName()
        {
            return "$HANDSEED";
        }

        /// <summary>
        /// The six reserved names below are the keys GetReservedHandle recognises, and
        /// DXFObjectsSection builds its three dictionary objects from the last three.
        /// </summary>
        public static string GetReservedModelSpaceName()
        {
            return "*Model_Space";
        }

        /// <summary>
        /// This name maps to handle "2". The next getter's name differs only by a trailing 0 and
        /// maps to "3", so the exact strings matter for the lookup.
        /// </summary>
        public static string GetReservedPaperSpaceName()
        {
            return "*Paper_Space";
        }

        public static string GetReservedPaperSpace0Name()
        {
            return "*Paper_Space0";
        }

        /// <summary>
        /// DXFObjectsSection passes these three dictionary names to DXFObject, and
        /// GetReservedHandle maps them to handles 4, 5 and 6.
        /// </summary>
        public static string GetReservedDictionaryMasterName()
        {
            return "DICTIONARY_MASTER";
        }

        public static string GetReservedDictionaryAcadGroupName()
        {
            return "DICTIONARY_ACAD_GROUP";
        }

        public static string GetReservedDictionaryAcadLayoutName()
        {
            return "DICTIONARY_ACAD_LAYOUT";
        }

        /// <summary>
        /// Maps a 1-based color number to an RGB Color by indexing the table at colorNumber - 1;
        /// for example, 1 returns (255, 0, 0) and 7 returns (0, 0, 0).
        /// </summary>
        public static Color ConvertColor(int colorNumber)
        {
            // The table is filled only on the first call; after that the null check skips straight
            // to the lookup.
            if (colorList == null)
            {
                colorList = new List<Color>();
                // Entry order is the lookup key. The line below is index 0, for color number 1,
                // and each following Add is the next number, so inserting or removing a line
                // shifts every later color.
                colorList.Add(Color.FromArgb(255, 0, 0));
                colorList.Add(Color.FromArgb(255, 255, 0));
                colorList.Add(Color.FromArgb(0, 255, 0));
                colorList.Add(Color.FromArgb(0, 255, 255));
                colorList.Add(Color.FromArgb(0, 0, 255));
                colorList.Add(Color.FromArgb(255, 0, 255));
                // Index 6, for color number 7, is also the value returned for any out-of-range
                // number.
                colorList.Add(Color.FromArgb(0, 0, 0));
                colorList.Add(Color.FromArgb(128, 128, 128));
                colorList.Add(Color.FromArgb(192, 192, 192));
                // Index 9, used for color number 10. It holds the same (255, 0, 0) as index 0, so
                // numbers 1 and 10 convert to equal Colors.
                colorList.Add(Color.FromArgb(255, 0, 0));
                colorList.Add(Color.FromArgb(255, 127, 127));
                colorList.Add(Color.FromArgb(204, 0, 0));
                colorList.Add(Color.FromArgb(204, 102, 102));
                colorList.Add(Color.FromArgb(152, 0, 0));
                colorList.Add(Color.FromArgb(152, 76, 76));
                colorList.Add(Color.FromArgb(127, 0, 0));
                colorList.Add(Color.FromArgb(127, 63, 63));
                colorList.Add(Color.FromArgb(76, 0, 0));
                colorList.Add(Color.FromArgb(76, 38, 38));
                colorList.Add(Color.FromArgb(255, 63, 0));
                colorList.Add(Color.FromArgb(255, 159, 127));
                colorList.Add(Color.FromArgb(204, 51, 0));
                colorList.Add(Color.FromArgb(204, 127, 102));
                colorList.Add(Color.FromArgb(152, 38, 0));
                colorList.Add(Color.FromArgb(152, 95, 76));
                colorList.Add(Color.FromArgb(127, 31, 0));
                colorList.Add(Color.FromArgb(127, 79, 63));
                colorList.Add(Color.FromArgb(76, 19, 0));
                colorList.Add(Color.FromArgb(76, 47, 38));
                colorList.Add(Color.FromArgb(255, 127, 0));
                colorList.Add(Color.FromArgb(255, 191, 127));
                colorList.Add(Color.FromArgb(204, 102, 0));
                colorList.Add(Color.FromArgb(204, 153, 102));
                colorList.Add(Color.FromArgb(152, 76, 0));
                colorList.Add(Color.FromArgb(152, 114, 76));
                colorList.Add(Color.FromArgb(127, 63, 0));
                colorList.Add(Color.FromArgb(127, 95, 63));
                colorList.Add(Color.FromArgb(76, 38, 0));
                colorList.Add(Color.FromArgb(76, 57, 38));
                colorList.Add(Color.FromArgb(255, 191, 0));
                colorList.Add(Color.FromArgb(255, 223, 127));
                colorList.Add(Color.FromArgb(204, 153, 0));
                colorList.Add(Color.FromArgb(204, 178, 102));
                colorList.Add(Color.FromArgb(152, 114, 0));
                colorList.Add(Color.FromArgb(152, 133, 76));
                colorList.Add(Color.FromArgb(127, 95, 0));
                colorList.Add(Color.FromArgb(127, 111, 63));
                colorList.Add(Color.FromArgb(76, 57, 0));
                colorList.Add(Color.FromArgb(76, 66, 38));
                colorList.Add(Color.FromArgb(255, 255, 0));
                colorList.Add(Color.FromArgb(255, 255, 127));
                colorList.Add(Color.FromArgb(204, 204, 0));
                colorList.Add(Color.FromArgb(204, 204, 102));
                colorList.Add(Color.FromArgb(152, 152, 0));
                colorList.Add(Color.FromArgb(152, 152, 76));
                colorList.Add(Color.FromArgb(127, 127, 0));
                colorList.Add(Color.FromArgb(127, 127, 63));
                colorList.Add(Color.FromArgb(76, 76, 0));
                colorList.Add(Color.FromArgb(76, 76, 38));
                colorList.Add(Color.FromArgb(191, 255, 0));
                colorList.Add(Color.FromArgb(223, 255, 127));
                colorList.Add(Color.FromArgb(153, 204, 0));
                colorList.Add(Color.FromArgb(178, 204, 102));
                colorList.Add(Color.FromArgb(114, 152, 0));
                colorList.Add(Color.FromArgb(133, 152, 76));
                colorList.Add(Color.FromArgb(95, 127, 0));
                colorList.Add(Color.FromArgb(111, 127, 63));
                colorList.Add(Color.FromArgb(57, 76, 0));
                colorList.Add(Color.FromArgb(66, 76, 38));
                colorList.Add(Color.FromArgb(127, 255, 0));
                colorList.Add(Color.FromArgb(191, 255, 127));
                colorList.Add(Color.FromArgb(102, 204, 0));
                colorList.Add(Color.FromArgb(153, 204, 102));
                colorList.Add(Color.FromArgb(76, 152, 0));
                colorList.Add(Color.FromArgb(114, 152, 76));
                colorList.Add(Color.FromArgb(63, 127, 0));
                colorList.Add(Color.FromArgb(95, 127, 63));
                colorList.Add(Color.FromArgb(38, 76, 0));
                colorList.Add(Color.FromArgb(57, 76, 38));
                colorList.Add(Color.FromArgb(63, 255, 0));
                colorList.Add(Color.FromArgb(159, 255, 127));
                colorList.Add(Color.FromArgb(51, 204, 0));
                colorList.Add(Color.FromArgb(127, 204, 102));
                colorList.Add(Color.FromArgb(38, 152, 0));
                colorList.Add(Color.FromArgb(95, 152, 76));
                colorList.Add(Color.FromArgb(31, 127, 0));
                colorList.Add(Color.FromArgb(79, 127, 63));
                colorList.Add(Color.FromArgb(19, 76, 0));
                colorList.Add(Color.FromArgb(47, 76, 38));
                colorList.Add(Color.FromArgb(0, 255, 0));
                colorList.Add(Color.FromArgb(127, 255, 127));
                colorList.Add(Color.FromArgb(0, 204, 0));
                colorList.Add(Color.FromArgb(102, 204, 102));
                colorList.Add(Color.FromArgb(0, 152, 0));
                colorList.Add(Color.FromArgb(76, 152, 76));
                colorList.Add(Color.FromArgb(0, 127, 0));
                colorList.Add(Color.FromArgb(63, 127, 63));
                colorList.Add(Color.FromArgb(0, 76, 0));
                colorList.Add(Color.FromArgb(38, 76, 38));
                colorList.Add(Color.FromArgb(0, 255, 63));
                colorList.Add(Color.FromArgb(127, 255, 159));
                colorList.Add(Color.FromArgb(0, 204, 51));
                colorList.Add(Color.FromArgb(102, 204, 127));
                colorList.Add(Color.FromArgb(0, 152, 38));
                colorList.Add(Color.FromArgb(76, 152, 95));
                colorList.Add(Color.FromArgb(0, 127, 31));
                colorList.Add(Color.FromArgb(63, 127, 79));
                colorList.Add(Color.FromArgb(0, 76, 19));
                colorList.Add(Color.FromArgb(38, 76, 47));
                colorList.Add(Color.FromArgb(0, 255, 127));
                colorList.Add(Color.FromArgb(127, 255, 191));
                colorList.Add(Color.FromArgb(0, 204, 102));
                colorList.Add(Color.FromArgb(102, 204, 153));
                colorList.Add(Color.FromArgb(0, 152, 76));
                colorList.Add(Color.FromArgb(76, 152, 114));
                colorList.Add(Color.FromArgb(0, 127, 63));
                colorList.Add(Color.FromArgb(63, 127, 95));
                colorList.Add(Color.FromArgb(0, 76, 38));
                colorList.Add(Color.FromArgb(38, 76, 57));
                colorList.Add(Color.FromArgb(0, 255, 191));
                colorList.Add(Color.FromArgb(127, 255, 223));
                colorList.Add(Color.FromArgb(0, 204, 153));
                colorList.Add(Color.FromArgb(102, 204, 178));
                colorList.Add(Color.FromArgb(0, 152, 114));
                colorList.Add(Color.FromArgb(76, 152, 133));
                colorList.Add(Color.FromArgb(0, 127, 95));
                colorList.Add(Color.FromArgb(63, 127, 111));
                colorList.Add(Color.FromArgb(0, 76, 57));
                colorList.Add(Color.FromArgb(38, 76, 66));
                colorList.Add(Color.FromArgb(0, 255, 255));
                colorList.Add(Color.FromArgb(127, 255, 255));
                colorList.Add(Color.FromArgb(0, 204, 204));
                colorList.Add(Color.FromArgb(102, 178, 204));
                colorList.Add(Color.FromArgb(0, 152, 152));
                colorList.Add(Color.FromArgb(76, 152, 152));
                colorList.Add(Color.FromArgb(0, 127, 127));
                colorList.Add(Color.FromArgb(63, 127, 127));
                colorList.Add(Color.FromArgb(0, 76, 76));
                colorList.Add(Color.FromArgb(38, 76, 76));
                colorList.Add(Color.FromArgb(0, 191, 255));
                colorList.Add(Color.FromArgb(127, 223, 255));
                colorList.Add(Color.FromArgb(0, 153, 204));
                colorList.Add(Color.FromArgb(102, 204, 204));
                colorList.Add(Color.FromArgb(0, 114, 152));
                colorList.Add(Color.FromArgb(76, 133, 152));
                colorList.Add(Color.FromArgb(0, 95, 127));
                colorList.Add(Color.FromArgb(63, 111, 127));
                colorList.Add(Color.FromArgb(0, 57, 76));
                colorList.Add(Color.FromArgb(38, 66, 76));
                colorList.Add(Color.FromArgb(0, 127, 255));
                colorList.Add(Color.FromArgb(127, 191, 255));
                colorList.Add(Color.FromArgb(0, 102, 204));
                colorList.Add(Color.FromArgb(102, 153, 204));
                colorList.Add(Color.FromArgb(0, 76, 152));
                colorList.Add(Color.FromArgb(76, 114, 152));
                colorList.Add(Color.FromArgb(0, 63, 127));
                colorList.Add(Color.FromArgb(63, 95, 127));
                colorList.Add(Color.FromArgb(0, 38, 76));
                colorList.Add(Color.FromArgb(38, 57, 76));
                colorList.Add(Color.FromArgb(0, 63, 255));
                colorList.Add(Color.FromArgb(127, 159, 255));
                colorList.Add(Color.FromArgb(0, 51, 204));
                colorList.Add(Color.FromArgb(102, 127, 204));
                colorList.Add(Color.FromArgb(0, 38, 152));
                colorList.Add(Color.FromArgb(76, 95, 152));
                colorList.Add(Color.FromArgb(0, 31, 127));
                colorList.Add(Color.FromArgb(63, 79, 127));
                colorList.Add(Color.FromArgb(0, 19, 76));
                colorList.Add(Color.FromArgb(38, 47, 76));
                colorList.Add(Color.FromArgb(0, 0, 255));
                colorList.Add(Color.FromArgb(127, 127, 255));
                colorList.Add(Color.FromArgb(0, 0, 204));
                colorList.Add(Color.FromArgb(102, 102, 204));
                colorList.Add(Color.FromArgb(0, 0, 152));
                colorList.Add(Color.FromArgb(76, 76, 152));
                colorList.Add(Color.FromArgb(0, 0, 127));
                colorList.Add(Color.FromArgb(63, 63, 127));
                colorList.Add(Color.FromArgb(0, 0, 76));
                colorList.Add(Color.FromArgb(38, 38, 76));
                colorList.Add(Color.FromArgb(63, 0, 255));
                colorList.Add(Color.FromArgb(159, 127, 255));
                colorList.Add(Color.FromArgb(51, 0, 204));
                colorList.Add(Color.FromArgb(127, 102, 204));
                colorList.Add(Color.FromArgb(38, 0, 152));
                colorList.Add(Color.FromArgb(95, 76, 152));
                colorList.Add(Color.FromArgb(31, 0, 127));
                colorList.Add(Color.FromArgb(79, 63, 127));
                colorList.Add(Color.FromArgb(19, 0, 76));
                colorList.Add(Color.FromArgb(47, 38, 76));
                colorList.Add(Color.FromArgb(127, 0, 255));
                colorList.Add(Color.FromArgb(191, 127, 255));
                colorList.Add(Color.FromArgb(102, 0, 204));
                colorList.Add(Color.FromArgb(153, 102, 204));
                colorList.Add(Color.FromArgb(76, 0, 152));
                colorList.Add(Color.FromArgb(114, 76, 152));
                colorList.Add(Color.FromArgb(63, 0, 127));
                colorList.Add(Color.FromArgb(95, 63, 127));
                colorList.Add(Color.FromArgb(38, 0, 76));
                colorList.Add(Color.FromArgb(57, 38, 76));
                colorList.Add(Color.FromArgb(191, 0, 255));
                colorList.Add(Color.FromArgb(223, 127, 255));
                colorList.Add(Color.FromArgb(153, 0, 204));
                colorList.Add(Color.FromArgb(178, 102, 204));
                colorList.Add(Color.FromArgb(114, 0, 152));
                colorList.Add(Color.FromArgb(133, 76, 152));
                colorList.Add(Color.FromArgb(95, 0, 127));
                colorList.Add(Color.FromArgb(111, 63, 127));
                colorList.Add(Color.FromArgb(57, 0, 76));
                colorList.Add(Color.FromArgb(66, 38, 76));
                colorList.Add(Color.FromArgb(255, 0, 255));
                colorList.Add(Color.FromArgb(255, 127, 255));
                colorList.Add(Color.FromArgb(204, 0, 204));
                colorList.Add(Color.FromArgb(204, 102, 204));
                colorList.Add(Color.FromArgb(152, 0, 152));
                colorList.Add(Color.FromArgb(152, 76, 152));
                colorList.Add(Color.FromArgb(127, 0, 127));
                colorList.Add(Color.FromArgb(127, 63, 127));
                colorList.Add(Color.FromArgb(76, 0, 76));
                colorList.Add(Color.FromArgb(76, 38, 76));
                colorList.Add(Color.FromArgb(255, 0, 191));
                colorList.Add(Color.FromArgb(255, 127, 223));
                colorList.Add(Color.FromArgb(204, 0, 153));
                colorList.Add(Color.FromArgb(204, 102, 178));
                colorList.Add(Color.FromArgb(152, 0, 114));
                colorList.Add(Color.FromArgb(152, 76, 133));
                colorList.Add(Color.FromArgb(127, 0, 95));
                colorList.Add(Color.FromArgb(127, 63, 111));
                colorList.Add(Color.FromArgb(76, 0, 57));
                colorList.Add(Color.FromArgb(76, 38, 66));
                colorList.Add(Color.FromArgb(255, 0, 127));
                colorList.Add(Color.FromArgb(255, 127, 191));
                colorList.Add(Color.FromArgb(204, 0, 102));
                colorList.Add(Color.FromArgb(204, 102, 153));
                colorList.Add(Color.FromArgb(152, 0, 76));
                colorList.Add(Color.FromArgb(152, 76, 114));
                colorList.Add(Color.FromArgb(127, 0, 61));
                colorList.Add(Color.FromArgb(127, 63, 95));
                colorList.Add(Color.FromArgb(76, 0, 38));
                colorList.Add(Color.FromArgb(76, 38, 57));
                colorList.Add(Color.FromArgb(255, 0, 63));
                colorList.Add(Color.FromArgb(255, 127, 159));
                colorList.Add(Color.FromArgb(204, 0, 51));
                colorList.Add(Color.FromArgb(204, 102, 127));
                colorList.Add(Color.FromArgb(152, 0, 38));
                colorList.Add(Color.FromArgb(152, 76, 95));
                colorList.Add(Color.FromArgb(127, 0, 31));
                colorList.Add(Color.FromArgb(127, 63, 79));
                colorList.Add(Color.FromArgb(76, 0, 19));
                colorList.Add(Color.FromArgb(76, 38, 47));
                // From index 249 on are the last six entries, color numbers 250 to 255, each with
                // equal red, green and blue values.
                colorList.Add(Color.FromArgb(51, 51, 51));
                colorList.Add(Color.FromArgb(91, 91, 91));
                colorList.Add(Color.FromArgb(132, 132, 132));
                colorList.Add(Color.FromArgb(173, 173, 173));
                colorList.Add(Color.FromArgb(214, 214, 214));
                // Last entry: index 254, for color number 255. The table therefore holds 255
                // entries and colorList.Count is 255.
                colorList.Add(Color.FromArgb(255, 255, 255));
            }
            // Numbers below 1 or above 255, including 0 and the default 256, fall back to an
            // existing entry instead of throwing.
            if (colorNumber < 1 || colorNumber > colorList.Count)
            {
                // colorList[6] holds (0, 0, 0); reordering the table changes this fallback too.
                return colorList[6];
            }
            else
            {
                // Shifts from the 1-based color number to the 0-based list index, so 255 reads
                // index 254.
                return colorList[colorNumber - 1];
            }
        }

        /// <summary>
        /// Changes the version for all later output in the process, not just for one model.
        /// DXFModel.setDxfVersion is the caller shown here.
        /// </summary>
        public static void SetCurrentVersion(AutoCadVersions version)
        {
            currentAutoCadVersion = version;
        }

        /// <summary>
        /// DXF3DFace and DXFModel read this at write time, so the value in force when output is
        /// produced decides the format, not the value when an entity was built.
        /// </summary>
        public static AutoCadVersions GetCurrentVersion()
        {
            return currentAutoCadVersion;
        }

        /// <summary>
        /// Increments first, then formats as uppercase hexadecimal without padding. After
        /// ResetHandle sets 10, successive calls return "B", "C", "D", "E", "F", then "10".
        /// </summary>
        public static string GetNewHandle()
        {
            DXFCommon.currentHandle++;
            return currentHandle.ToString("X");
        }

        /// <summary>
        /// Maps each of the six reserved names to a fixed handle, "1" through "6", using ordinal,
        /// case-sensitive string equality.
        /// </summary>
        public static string GetReservedHandle(string key)
        {
            if( key == GetReservedModelSpaceName() )
                return "1";
            else if (key == GetReservedPaperSpaceName())
                return "2";
            else if (key == GetReservedPaperSpace0Name())
                return "3";
            else if (key == GetReservedDictionaryMasterName())
                return "4";
            else if (key == GetReservedDictionaryAcadGroupName())
                return "5";
            else if (key == GetReservedDictionaryAcadLayoutName())
                return "6";

            // Reached only when no reserved name matched, including a reserved name written in a
            // different case.
            return "";
        }

        /// <summary>
        /// Sets the counter to 10 so the next GetNewHandle returns "B", above the reserved handles
        /// 1 to 6. DXFModel.Save calls this before writing AC1018 output.
        /// </summary>
        public static void ResetHandle()
        {
            DXFCommon.currentHandle = 10;
        }
    }
}
