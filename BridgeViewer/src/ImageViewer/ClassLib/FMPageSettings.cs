/*
 * Holds print page setup as process-wide static properties with no instance state. Initialize
 * fills them with defaults taken from the default printer's page settings. IsInitialized reports
 * whether that has happened, so callers can initialize lazily.
 */
using System;
using System.Drawing.Printing;

namespace ImageViewer.ClassLib
{
    public class FMPageSettings
    {
        public static string InputText { get; set; }
        public static string FontName { get; set; }
        public static float FontSize { get; set; }
        public static HeaderFooter LeftHeader { get; set; }
        public static HeaderFooter RightHeader { get; set; }
        public static HeaderFooter LeftFooter { get; set; }
        public static HeaderFooter RightFooter { get; set; }
        public static PaperSize CurPaperSize { get; set; }
        public static PaperSource CurPaperSource { get; set; }
        public static Boolean Landscape { get; set; }
        public static int MargineLeft { get; set; }
        public static int MargineRight { get; set; }
        public static int MargineTop { get; set; }
        public static int MargineBottom { get; set; }

        /// <summary>
        /// Checks CurPaperSize alone, so assigning a paper size directly also makes this true even
        /// if nothing else was set.
        /// </summary>
        public static bool IsInitialized { get { return CurPaperSize != null; } }
        public static void Initialize()
        {
            FMPageSettings.InputText = String.Empty;
            FMPageSettings.FontName = "ＭＳ ゴシック";
            FMPageSettings.FontSize = 9.0f;
            FMPageSettings.LeftHeader = HeaderFooter.なし;
            FMPageSettings.RightHeader = HeaderFooter.なし;
            FMPageSettings.LeftFooter = HeaderFooter.なし;
            FMPageSettings.RightFooter = HeaderFooter.なし;
            // A new PrintDocument targets the default printer, so paper size, source and margins
            // come from it.
            PrintDocument pd = new PrintDocument();
            PageSettings pgs = new PageSettings(pd.PrinterSettings);
            FMPageSettings.CurPaperSize = pgs.PaperSize;
            FMPageSettings.CurPaperSource = pgs.PaperSource;
            // Orientation is forced to landscape rather than read from the printer.
            FMPageSettings.Landscape = true;
            // Margins arrive in hundredths of an inch; multiplying by 0.254 gives millimetres,
            // truncated by the cast: 100 becomes 25.4, stored as 25.
            FMPageSettings.MargineLeft = (int)(pgs.Margins.Left * 0.254f);
            FMPageSettings.MargineRight = (int)(pgs.Margins.Right * 0.254f);
            FMPageSettings.MargineTop = (int)(pgs.Margins.Top * 0.254f);
            FMPageSettings.MargineBottom = (int)(pgs.Margins.Bottom * 0.254f);
        }

        public enum HeaderFooter
        {
            なし,
            ファイル名,
            印刷日時,
            入力文字列,
        }
    }
}
