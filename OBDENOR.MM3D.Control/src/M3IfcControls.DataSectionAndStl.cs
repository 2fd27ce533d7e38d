/*
 * Writes the header entities of an IFC DATA section and the facets of an ASCII STL mesh. dataOut
 * numbers its entities from the caller's running counter, writes the project, owner history,
 * person, organisation, application and unit entities, and advances the counter so that later
 * writers continue from the next label. The project and site names pass through sJisToUnicode,
 * which turns double-byte characters into IFC \X2\ escapes. meshToSolid turns one triangle into an
 * eight-facet prism and writes each facet through meshOut, and meshCheck tests triangles with the
 * same shozhx mapping.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Entity;

namespace OBDENOR.MM3D.Control
{
    public partial class M3IfcControls : M3OutputControl
    {
        //IFC出力（データ）
        private void dataOut(StreamWriter writer, string cProject, ref int ic, ref int iCount)
        {
            //DATA
            string cSite = "施主、路線名等";
            string cu = sJisToUnicode(cProject);
            string cs = sJisToUnicode(cSite);
            //entity #
            string[] cEP = new string[51];
            // Labels are built for slots 1 to 50, with slot n holding "#" plus (iCount + n - 1).
            // With iCount = 1, cEP[1] is "#1" and cEP[20] is "#20", and slot 0 stays null.
            int i = iCount;
            for (int n = 1; n < 51; n++)
            {
                cEP[n] = "#" + i;
                i++;
            }

            writer.WriteLine("DATA;");

            string xGlid = "";
            Guid guid = System.Guid.NewGuid();
            // The "N" form is 32 hex digits without hyphens, and only its first 22 characters
            // become the project's GlobalId.
            xGlid = guid.ToString("N").Substring(0, 22);

            //IFCProject
            writer.WriteLine(cEP[1] + " = IFCPROJECT('" + xGlid + "'," + cEP[2] + ",'" + cu + "','" + cs + "',$,$,$,(" + cEP[20] + ")," + cEP[7] + ");");
            //IFCOwnerHistory           
            writer.WriteLine(cEP[2] + " = IFCOWNERHISTORY(" + cEP[3] + "," + cEP[6] + ", $, .ADDED., $, $, $, 1400409741);");
            //IFCPersonAndOrganization
            writer.WriteLine(cEP[3] + " = IFCPERSONANDORGANIZATION(" + cEP[4] + "," + cEP[5] + ",$);");
            //IFCPerson
            writer.WriteLine(cEP[4] + " = IFCPERSON('ID001', 'OBDENOR', $ , $, $, $, $, $);");
            //IFCOrganization
            writer.WriteLine(cEP[5] + " = IFCORGANIZATION($, 'OBDENOR', 'Example Organization', $, $);");
            //IFCApplicattion
            writer.WriteLine(cEP[6] + " = IFCAPPLICATION(" + cEP[5] + ", '0.10', 'Test Application', 'TA 1001');");
            //IFCUnitAssignment
            writer.WriteLine(cEP[7] + " = IFCUNITASSIGNMENT((" + cEP[8] + "," + cEP[9] + "," + cEP[10] + "," + cEP[11] + "," + cEP[15] + "," + cEP[16]
                           + "," + cEP[17] + "," + cEP[18] + "," + cEP[19] + "));");
            //IFCSIUnit LENGTH
            writer.WriteLine(cEP[8] + " = IFCSIUNIT(*, .LENGTHUNIT., .MILLI., .METRE.);");
            //IFCSIUnit  AREA
            writer.WriteLine(cEP[9] + " = IFCSIUNIT(*, .AREAUNIT., $, .SQUARE_METRE.);");
            //IFCSIUnit VOLUME
            writer.WriteLine(cEP[10] + " = IFCSIUNIT(*, .VOLUMEUNIT., $, .CUBIC_METRE.);");
            //IFCConversionBasedUnit ANGLE
            writer.WriteLine(cEP[11] + " = IFCCONVERSIONBASEDUNIT(" + cEP[12] + ", .PLANEANGLEUNIT., 'DEGREE', " + cEP[13] + ");");
            //IFCDimensionalExponents
            writer.WriteLine(cEP[12] + " = IFCDIMENSIONALEXPONENTS(0, 0, 0, 0, 0, 0, 0);");
            //IFCMeasureWithUnit
            writer.WriteLine(cEP[13] + " = IFCMEASUREWITHUNIT(IFCPLANEANGLEMEASURE(1.745E-2)," + cEP[14] + ");");
            //IFCSIUnit
            writer.WriteLine(cEP[14] + " = IFCSIUNIT(*, .PLANEANGLEUNIT., $, .RADIAN.);");
            //IFCSIUnit
            writer.WriteLine(cEP[15] + " = IFCSIUNIT(*, .SOLIDANGLEUNIT., $, .STERADIAN.);");
            //IFCSIUnit
            writer.WriteLine(cEP[16] + " = IFCSIUNIT(*, .MASSUNIT., $, .GRAM.);");
            //IFCSIUnit
            writer.WriteLine(cEP[17] + " = IFCSIUNIT(*, .TIMEUNIT., $, .SECOND.);");
            //IFCSIUnit
            writer.WriteLine(cEP[18] + " = IFCSIUNIT(*, .THERMODYNAMICTEMPERATUREUNIT., $, .DEGREE_CELSIUS.);");
            //IFCSIUnit
            writer.WriteLine(cEP[19] + " = IFCSIUNIT(*, .LUMINOUSINTENSITYUNIT., $, .LUMEN.);");


            // Only labels 1 to 19 are written here. With iCount = 1 the counter becomes 20, which
            // is the label IFCPROJECT already cites for its representation contexts, so the next
            // entity written must be that one.
            iCount = iCount + 19;
        }

        //Shift_JIS → Unicode（UTF-32）
        private string sJisToUnicode(string cSJisCode)
        {

            string cResult = "";

            for (int c = 0; c < cSJisCode.Length; c++)
            {
                string cblock = cSJisCode.Substring(c, 1);
                // A character whose Shift_JIS form takes two bytes is escaped, and any other
                // character is copied as it is.
                int count = Encoding.GetEncoding("Shift_JIS").GetByteCount(cblock);
                //日本語
                if (count == 2)
                {
                    byte[] sjisBytes = Encoding.GetEncoding("shift_jis").GetBytes(cblock);
                    //Shift_jisを2バイトコードに変換
                    string sjisStr = Encoding.GetEncoding("SHIFT-JIS").GetString(sjisBytes);
                    // Encoding.Unicode is little-endian UTF-16, so a[1] is the high byte and a[0]
                    // the low byte of the code unit.
                    byte[] a = Encoding.Unicode.GetBytes(sjisStr);

                    string k = Convert.ToString(a[1], 16).ToUpper();
                    string j = Convert.ToString(a[0], 16).ToUpper();
                    // Convert.ToString(b, 16) drops leading zeros (0x05 gives "5"), so each byte
                    // is padded to two digits.
                    if (k.Length == 1)
                    {
                        k = "0" + k;
                    }
                    if (j.Length == 1)
                    {
                        j = "0" + j;
                    }
                    // Each character gets its own escape block. For 'あ' (U+3042) the bytes are 42
                    // then 30, which gives \X2\3042\X0\.
                    cResult = cResult + "\\X2\\" + k + j + "\\X0\\";
                }
                else
                {
                    cResult = cResult + cblock;
                }
            }
            // An empty input returns an empty string.
            return cResult;

        }

        //Mesh三角面と斜め面判定
        internal static int meshCheck(OBDENORPoint3D p1, OBDENORPoint3D p2, OBDENORPoint3D p3)
        {

            // The tolerance is in the same units as the point coordinates.
            double rTol = 0.1;
            OBDENORPoint3D pA, pB;

            // Each vertex in turn is mapped with shozhx, with the other two vertices rotated into
            // the first places. The first result whose Y lies within 0.1 of zero ends the check
            // with 1, so p.Y = 0.05 returns 1 at once.
            OBDENORPoint3D p = M3Basic.shozhx(p1, p2, p3, 1, p3);
            if (Math.Abs(p.Y) < rTol)
            {
                return 1;
            }
            pA = M3Basic.shozhx(p2, p3, p1, 1, p1);
            if (Math.Abs(pA.Y) < rTol)
            {
                return 1;
            }
            pB = M3Basic.shozhx(p3, p1, p2, 1, p2);
            if (Math.Abs(pB.Y) < rTol)
            {
                return 1;
            }
            // All three mapped Y values were 0.1 or more in size.
            return 0;

        }
        //Mesh→Solid
        internal static void meshToSolid(StreamWriter writer, OBDENORPoint3D p1, OBDENORPoint3D p2, OBDENORPoint3D p3, double tt, double rStlThick)
        {
            double rThick = tt;
            // The thickness is the larger of tt and rStlThick, so tt = 0.5 with rStlThick = 2
            // gives 2.
            if (tt < rStlThick)
            {
                rThick = rStlThick;
            }
            // All three vertices are mapped with shozhx using the same triangle as the reference.
            OBDENORPoint3D p = M3Basic.shozhx(p1, p2, p3, 1, p1);
            OBDENORPoint3D pt = M3Basic.shozhx(p1, p2, p3, 1, p2);
            OBDENORPoint3D pj = M3Basic.shozhx(p1, p2, p3, 1, p3);
            // Each mapped point is lowered by rThick on Z and then mapped back with daizhx using
            // the same three points, which gives pu, puu and pzu as the offset copies of p1, p2
            // and p3.
            OBDENORPoint3D ps = new OBDENORPoint3D(p.X, p.Y, p.Z - rThick);
            OBDENORPoint3D psk = new OBDENORPoint3D(pt.X, pt.Y, pt.Z - rThick);
            OBDENORPoint3D pzs = new OBDENORPoint3D(pj.X, pj.Y, pj.Z - rThick);
            OBDENORPoint3D pu, puu, pzu;
            pu = M3Basic.daizhx(p1, p2, p3, 1, ps);
            puu = M3Basic.daizhx(p1, p2, p3, 1, psk);
            pzu = M3Basic.daizhx(p1, p2, p3, 1, pzs);
            // The first facet is the original triangle.
            meshOut(writer, p1, p2, p3);
            // Each side between two original vertices is split into two triangles, giving six side
            // facets for the edges p1–p2, p2–p3 and p3–p1.
            meshOut(writer, p1, pu, p2);
            meshOut(writer, pu, puu, p2);
            meshOut(writer, p2, puu, p3);
            meshOut(writer, puu, pzu, p3);
            meshOut(writer, p3, pzu, p1);
            // The last facet lists the offset copies in the reverse order of the original
            // triangle, so its winding is opposite.
            meshOut(writer, pzu, pu, p1);
            meshOut(writer, pzu, puu, pu);
        }

        //Mesh三角面の出力
        internal static void meshOut(StreamWriter writer, OBDENORPoint3D p1, OBDENORPoint3D p2, OBDENORPoint3D p3)
        {
            // The vector from ExteriorTriangle is written as the facet normal, and the vertices
            // are written in the order they are passed in.
            OBDENORPoint3D ex = M3Basic.ExteriorTriangle(p1, p2, p3);
            // "G" formatting gives the shortest round-trip form of each double.
            writer.WriteLine("    facet normal " + ex.X.ToString("G") + " " + ex.Y.ToString("G") + " " + ex.Z.ToString("G"));
            writer.WriteLine("        outer loop");
            writer.WriteLine("            vertex " + p1.X.ToString("G") + " " + p1.Y.ToString("G") + " " + p1.Z.ToString("G"));
            writer.WriteLine("            vertex " + p2.X.ToString("G") + " " + p2.Y.ToString("G") + " " + p2.Z.ToString("G"));
            writer.WriteLine("            vertex " + p3.X.ToString("G") + " " + p3.Y.ToString("G") + " " + p3.Z.ToString("G"));
            writer.WriteLine("        endloop");
            writer.WriteLine("    endfacet");
        }
    }
}
