/*
 * Builds the HEADER section's variable pairs and writes them to a TextWriter one per line, and
 * offers UpdateHandle to patch a written file in place. The version-specific block is chosen by
 * DXFCommon.GetCurrentVersion() when the lines are built, and the remaining defaults are written
 * for every version. UpdateHandle is static and works on a file path alone, so it can only act on
 * a file already on disk.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFHeaderSection : DXFSection
    {	// ヘッダ情報セクションクラス

        internal DXFHeaderSection()
        {	// コンストラクタ
        }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            // セクションヘッダ情報
            lineStringList.Add("  2");
            lineStringList.Add("HEADER");

            // Under AC1018 four variables are written: $ACADVER AC1018, $DWGCODEPAGE ANSI_932,
            // $HANDSEED holding the literal text "handle", and $MEASUREMENT 1; any other version
            // gets only $ACADVER AC1009.
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000

                // 図面仕様情報
                lineStringList.Add("  9");    // ACADVER
                lineStringList.Add("$ACADVER");
                lineStringList.Add("  1");
                lineStringList.Add("AC1018");
                lineStringList.Add("  9");    // DWGCODEPAGE
                lineStringList.Add("$DWGCODEPAGE");
                lineStringList.Add("  3");
                lineStringList.Add("ANSI_932");
                lineStringList.Add("  9");    // HANDSEED
                lineStringList.Add("$HANDSEED");
                lineStringList.Add("  5");
                lineStringList.Add("handle");
                lineStringList.Add("  9");    // MEASUREMENT
                lineStringList.Add("$MEASUREMENT");
                lineStringList.Add(" 70");
                lineStringList.Add("1");
            }
            else
            {
                // 図面仕様情報
                lineStringList.Add("  9");
                lineStringList.Add("$ACADVER");
                lineStringList.Add("  1");
                lineStringList.Add("AC1009");
            }

            // 全情報初期値
            lineStringList.Add("  9");
            lineStringList.Add("$EXTMIN");
            lineStringList.Add(" 10");
            lineStringList.Add("0.0");
            lineStringList.Add(" 20");
            lineStringList.Add("0.0");
            lineStringList.Add(" 30");
            lineStringList.Add("0.0");
            lineStringList.Add("  9");
            lineStringList.Add("$EXTMAX");
            lineStringList.Add(" 10");
            lineStringList.Add("1000.0");
            lineStringList.Add(" 20");
            lineStringList.Add("1000.0");
            lineStringList.Add(" 30");
            lineStringList.Add("1000.0");

            // 寸法初期値
            lineStringList.Add("  9");
            lineStringList.Add("$TEXTSIZE");
            lineStringList.Add(" 40");
            lineStringList.Add("3.5");
            lineStringList.Add("  9");
            lineStringList.Add("$TRACEWID");
            lineStringList.Add(" 40");
            lineStringList.Add("1.0");

            // スタイル初期値
            lineStringList.Add("  9");
            lineStringList.Add("$TEXTSTYLE");
            lineStringList.Add("  7");
            lineStringList.Add("STANDARD");
            lineStringList.Add("  9");
            lineStringList.Add("$CELTYPE");
            lineStringList.Add("  6");
            lineStringList.Add("BYLAYER");
            lineStringList.Add("  9");
            lineStringList.Add("$PLIMMIN");
            lineStringList.Add(" 10");
            lineStringList.Add("0.0");
            lineStringList.Add(" 20");
            lineStringList.Add("0.0");
            lineStringList.Add("  9");
            lineStringList.Add("$PLIMMAX");
            lineStringList.Add(" 10");
            lineStringList.Add("420.0");
            lineStringList.Add(" 20");
            lineStringList.Add("297.0");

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

        public static void UpdateHandle(string filePathName)
        {	// ハンドルを更新する
            // A missing file is not an error: the method returns and nothing is written.
            if (!File.Exists(filePathName))
            {
                return;
            }

            string line;
            string outFilePathName = "";
            bool completed = false;

            try
            {
                string currHandleLabel = DXFCommon.GetHeaderHandleName();
                outFilePathName = string.Format("{0}.tmp", filePathName);

                // Both the source and the temporary file use code page 932, the same code page
                // declared in $DWGCODEPAGE, so text is decoded and re-encoded with one encoding.
                using (StreamReader inFileStream = new StreamReader(filePathName, System.Text.Encoding.GetEncoding(932)))
                {
                    using (StreamWriter outFileStream = new StreamWriter(outFilePathName, false, System.Text.Encoding.GetEncoding(932)))
                    {
                        while ((line = inFileStream.ReadLine()) != null)
                        {
                            // Every line equal to the label from DXFCommon.GetHeaderHandleName()
                            // triggers this: the label and the next line are copied, the line
                            // after that is read and dropped, and a value from
                            // DXFCommon.GetNewHandle() is written in its place; e.g. a label
                            // followed by " 5" and "handle" comes out as the label, " 5" and the
                            // new value.
                            if (line == currHandleLabel)
                            {   // ハンドル区切り文字発見
                                outFileStream.WriteLine(line);
                                line = inFileStream.ReadLine();
                                outFileStream.WriteLine(line);
                                line = inFileStream.ReadLine();
                                outFileStream.WriteLine(DXFCommon.GetNewHandle());
                            }
                            else
                            {
                                outFileStream.WriteLine(line);
                            }
                        }
                    }
                }
                // Set only after both using blocks have closed their streams, so the copy below
                // never works from a partly written temp file.
                completed = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The temp file is copied over the original only when it was written in full.
                if (completed && File.Exists(outFilePathName))
                {
                    File.Copy(outFilePathName, filePathName, true);
                }

                // The temp file is removed whether or not the copy happened, including while an
                // exception is propagating.
                if (File.Exists(outFilePathName))
                {
                    File.Delete(outFilePathName);
                }
            }
        }

    }
}
