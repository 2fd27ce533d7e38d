/*
 * Tests for the string, string-list, colour, box and callback helpers, run directly against their
 * own types and static functions. Strings are filled through Insert, which hands encoded bytes to
 * the native insert call. Each test builds its objects in using blocks, so they are disposed when
 * it ends. The callback test replaces global callbacks, so it puts the Viewer's own back before it
 * returns.
 */
using Bridge_Library;
using VenusViewer;
using Xunit;

namespace Tests.VenusViewer
{
    /// <summary>VenusViewer's own code run through the engine stand-in.</summary>
    public unsafe class VenusViewerTests
    {
        private static void Insert(VVL_AnsiString s, uint offset, string text)
        {
            // The trailing "\0" ends the text as a C string, because the insert call is given only
            // a pointer and no length.
            byte[] b = Module1.AnsiEncoding.GetBytes(text + "\0");
            // Pins the array so its address stays fixed while the native call reads from it.
            fixed (byte* p = b)
            {
                Module1.InsertCString((std.StdString*)s.pString, offset, (sbyte*)p);
            }
        }

        [Fact]
        public void AnsiStringKeepsWhatIsWritten()
        {
            using (VVL_AnsiString s = new VVL_AnsiString())
            {
                // nSize counts encoded bytes, not characters, so the check below compares it with
                // GetByteCount.
                Assert.Equal(0u, s.nSize);
                Insert(s, 0, "部材-0123");
                // Inserting at offset 0 puts the new text in front of the old, giving 橋梁データ/ then
                // 部材-0123.
                Insert(s, 0, "橋梁データ/");
                string expected = "橋梁データ/部材-0123";
                Assert.Equal(expected, Module1.AnsiText(s.pString));
                Assert.Equal((uint)Module1.AnsiEncoding.GetByteCount(expected), s.nSize);
            }
        }

        [Fact]
        public void TStringListKeepsSortsAndMoves()
        {
            using (VVL_TStringList list = new VVL_TStringList())
            {
                Module1.StringListAdd(list.pStringList, "beta");
                Module1.StringListAdd(list.pStringList, "Alpha");
                Module1.StringListAdd(list.pStringList, "gamma-with-a-long-name");
                // Sorting gives Alpha, beta, gamma-with-a-long-name; Move(0, 2) then takes Alpha
                // from the front to index 2, after the other two.
                list.Sort();
                list.Move(0, 2);
                string[] got = new string[Module1.StringListCount(list.pStringList)];
                for (uint i = 0; i < got.Length; i++)
                {
                    got[i] = Module1.AnsiText(Module1.StringListAt(list.pStringList, i));
                }
                Assert.Equal(new[] { "beta", "gamma-with-a-long-name", "Alpha" }, got);
            }
        }

        [Fact]
        public void ColorConversionsGiveTheirValues()
        {
            uint r, g, b;
            VVL_Color.GetRGBfromHSB(0f, 1f, 0.5f, &r, &g, &b);
            Assert.Equal(new uint[] { 255, 0, 0 }, new[] { r, g, b });
            VVL_Color.GetRGBfromHSB(120f, 1f, 0.25f, &r, &g, &b);
            Assert.Equal(new uint[] { 0, 127, 0 }, new[] { r, g, b });
            // The COLORREF layout is 0x00BBGGRR, so the low byte 0x40 is red and 0xFF is blue.
            VVL_Color.GetRGBfromColorRef(0x00FF8040u, &r, &g, &b);
            Assert.Equal(new uint[] { 0x40, 0x80, 0xFF }, new[] { r, g, b });
            Assert.Equal(0, VVL_Color.GetReverseColor(200, 10, 128, &r, &g, &b));
            Assert.Equal(new uint[] { 0, 255, 0 }, new[] { r, g, b });
        }

        [Fact]
        public void Dbox3MergesBoxes()
        {
            using (VVL_DBOX3 box = new VVL_DBOX3())
            using (VVL_DBOX3 a = new VVL_DBOX3())
            using (VVL_DBOX3 b = new VVL_DBOX3())
            using (VVL_DPOINT3 p = new VVL_DPOINT3())
            {
                // Before any merge, IsMinMax reports _TRUE; after the merges below it reports
                // _FALSE.
                box.InitMinMax();
                Assert.Equal(VVL_IS._TRUE, box.IsMinMax());
                a.dMinX = 0; a.dMinY = 0; a.dMinZ = 0; a.dMaxX = 1; a.dMaxY = 2; a.dMaxZ = 3;
                b.dMinX = -1; b.dMinY = 1; b.dMinZ = 1; b.dMaxX = 0.5; b.dMaxY = 5; b.dMaxZ = 2;
                box.Marge(a);
                box.Marge(b);
                // Each minimum is the smaller of a and b, and each maximum the larger. For
                // example, minX = min(0, -1) = -1 and maxY = max(2, 5) = 5.
                Assert.Equal(new[] { -1.0, 0, 0, 1, 5, 3 }, new[] { box.dMinX, box.dMinY, box.dMinZ, box.dMaxX, box.dMaxY, box.dMaxZ });
                Assert.Equal(VVL_IS._FALSE, box.IsMinMax());
                // The centre is the midpoint of each axis: (-1+1)/2 = 0, (0+5)/2 = 2.5 and (0+3)/2
                // = 1.5.
                box.GetCenter(p);
                Assert.Equal(new[] { 0.0, 2.5, 1.5 }, new[] { p.x, p.y, p.z });
                // At x = 2 the point lies past maxX = 1, so IsIn reports _FALSE.
                p.x = 2;
                Assert.Equal(VVL_IS._FALSE, box.IsIn(p));
            }
        }

        [Fact]
        public void BridgeLibraryCallsTheCallbackTheCallerSet()
        {
            int progress = -1;
            uint textSize = 0;
            // These callbacks are process-wide, so setting them here replaces whatever the Viewer
            // had installed.
            BL_CallBack_FormControl_Wait_Set_Progress.SetCallBack(n => { progress = n; return 0; });
            BL_CallBack_FormControl_MainFrame_SetStatusText.SetCallBack(t => { textSize = t.nSize; return 0; });
            try
            {
                FormControl_Wait.Set_Progress(42);
                Assert.Equal(42, progress);
                using (VVL_AnsiString text = new VVL_AnsiString())
                {
                    Insert(text, 0, "status");
                    BL_CallBack_FormControl_MainFrame_SetStatusText.CallBack(text);
                }
                // The callback received the AnsiString itself, and "status" is 6 bytes long.
                Assert.Equal(6u, textSize);
            }
            finally
            {
                // the Viewer's own callbacks again, for the tests that run it
                global::Viewer.Apli_CallBack.Init();
            }
        }
    }
}
