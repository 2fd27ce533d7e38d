/*
 * Sends plan archives through the Unlha entry point: one test packs two files with Japanese names
 * and gets them back byte for byte, one unpacks an archive packed elsewhere, one flips a byte and
 * expects a non-zero result. Each test gets its own temporary folder, made by the constructor and
 * removed by Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests.ViewerLibs
{
    /// <summary>The .vnp plan archives, through the Unlha entry point with the command lines of the
    /// Viewer's Apli_Lzh (CompressFiles, Extract).</summary>
    public class LzhTests : IDisposable
    {
        // plan.vdh ("vdh 1".."vdh 800") and plan.pln ("pln 1".."pln 400"), packed -lh5- with level-2 headers by another LHA tool.
        static readonly string Lh5Plan = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ViewerLibs", "lh5.vnp");
        /// <summary>
        /// A new Guid for each test instance gives every test its own folder, so no test sees
        /// another's files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "lzh-" + Guid.NewGuid());

        public LzhTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "out"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns the entry point's result code, which these tests treat as success only when it
        /// is 0; the 1024-character buffer receives text output that the tests ignore.
        /// </summary>
        static int Unlha(string cmd)
        {
            StringBuilder output = new StringBuilder(1024);
            return global::Unlha32.Unlha(IntPtr.Zero, cmd, output, output.Capacity);
        }

        static string ExtractCommand(string archive, string folder)
        {
            // In the verbatim string the sequence \"" yields a backslash and then the closing
            // quote, so a folder C:\t\out is passed as "C:\t\out\".
            return string.Format(@"x -r2 -jf0 -jso1 -n1 ""{0}"" ""{1}\""", archive, folder);
        }

        [Fact]
        public void PackedPlanUnpacksToTheSameFiles()
        {
            string vdh = Path.Combine(dir, "橋梁.vdh"), pln = Path.Combine(dir, "橋梁.pln"), vnp = Path.Combine(dir, "橋梁.vnp");
            // i*7 cut to a byte repeats every 256 values, because 7 is odd; for example i=37 gives
            // 259, which becomes 3. The data has a pattern but is not constant.
            File.WriteAllBytes(vdh, Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray());
            File.WriteAllText(pln, "PLAN\r\n計画\r\n", Encoding.GetEncoding(932));

            Assert.Equal(0, Unlha(string.Format(@"a -jso1 -n1 ""{0}"" ""{1}"" ""{2}""", vnp, vdh, pln)));
            Assert.Equal(0, Unlha(ExtractCommand(vnp, Path.Combine(dir, "out"))));

            Assert.Equal(new[] { "橋梁.pln", "橋梁.vdh" }, Directory.GetFiles(Path.Combine(dir, "out")).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Equal(File.ReadAllBytes(vdh), File.ReadAllBytes(Path.Combine(dir, "out", "橋梁.vdh")));
            Assert.Equal(File.ReadAllBytes(pln), File.ReadAllBytes(Path.Combine(dir, "out", "橋梁.pln")));
        }

        [Fact]
        public void PlanPackedByAnotherLhaToolUnpacks()
        {
            Assert.Equal(0, Unlha(ExtractCommand(Lh5Plan, Path.Combine(dir, "out"))));

            Assert.Equal(string.Concat(Enumerable.Range(1, 800).Select(i => "vdh " + i + "\n")), File.ReadAllText(Path.Combine(dir, "out", "plan.vdh")));
            Assert.Equal(string.Concat(Enumerable.Range(1, 400).Select(i => "pln " + i + "\n")), File.ReadAllText(Path.Combine(dir, "out", "plan.pln")));
        }

        [Fact]
        public void DamagedPlanIsRefused()
        {
            string vnp = Path.Combine(dir, "damaged.vnp");
            byte[] bytes = File.ReadAllBytes(Lh5Plan);
            // Inverting every bit of the middle byte corrupts the archive, and extraction must
            // then return a non-zero code.
            bytes[bytes.Length / 2] ^= 0xFF;
            File.WriteAllBytes(vnp, bytes);

            Assert.NotEqual(0, Unlha(ExtractCommand(vnp, Path.Combine(dir, "out"))));
        }
    }
}
