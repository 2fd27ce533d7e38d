// Stand-in for UNLHA32.DLL (a Windows-only native LHA archiver library): its one entry point, Unlha(hwnd,
// command line, output, output size), in managed code, for the command lines the Viewer (BridgeViewer Apli_Lzh)
// passes:
//   a [switches] "archive" ["base folder\"] "file" ...   add files (replacing entries of the same name);
//                                                         written with level-0 headers, stored (-lh0-)
//   e|x [switches] "archive" ["folder\"]                  extract every file (x: with its folders);
//                                                         reads level-0, 1 and 2 headers, -lh0-, -lh5-,
//                                                         -lh6- and -lh7-
// Switches are accepted; only -r (recurse into folders for wildcards) changes anything. A backslash in a
// path is a folder separator. Names in the archive are Shift_JIS. Own code, written from the callers and
// the LHA archive format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

public static class Unlha32
{
    /// <summary>Wrong command line (unknown command, no archive, no file to add).</summary>
    public const int ErrorCommand = 0x8001;
    /// <summary>A file or the archive could not be read or written.</summary>
    public const int ErrorFile = 0x8002;
    /// <summary>The archive is broken (bad header, data or CRC).</summary>
    public const int ErrorArchive = 0x8003;
    /// <summary>An entry is packed with a method this library does not read.</summary>
    public const int ErrorMethod = 0x8004;

    static readonly Encoding NameEncoding = Encoding.GetEncoding(932);

    class Entry
    {
        public string Name;     // with '\' between folders
        public string Method;
        public byte[] Header;   // as read or written
        public byte[] Data;     // packed data
        public long Size;
        public int Crc;
        public DateTime? Time;
    }

    /// <summary>Runs one command line. Returns 0 when it succeeded, else an error code (Error*); the
    /// messages go into output, cut to size - 1 characters.</summary>
    public static int Unlha(IntPtr hwnd, string szCmdLine, StringBuilder szOutput, int dwSize)
    {
        StringBuilder log = new StringBuilder();
        int rc;
        try
        {
            // hwnd is passed to nothing here, so this stub never opens a window. UNLHA32.DLL uses
            // hwnd as the owner of the progress and message dialogs it shows.
            rc = Run(Tokenize(szCmdLine), log);
        }
        catch (NotSupportedException ex)
        {
            log.AppendLine(ex.Message);
            rc = ErrorMethod;
        }
        catch (InvalidDataException ex)
        {
            log.AppendLine(ex.Message);
            rc = ErrorArchive;
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            log.AppendLine(ex.Message);
            rc = ErrorFile;
        }
        if (szOutput != null)
        {
            szOutput.Length = 0;
            szOutput.Append(log.ToString(0, Math.Min(log.Length, Math.Max(dwSize - 1, 0))));
        }
        return rc;
    }

    /// <summary>Splits at blanks outside double quotes; the quotes are dropped ("a"\ gives a\).</summary>
    static List<string> Tokenize(string cmd)
    {
        List<string> tokens = new List<string>();
        StringBuilder token = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in cmd ?? string.Empty)
        {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(ch) && !quoted)
            {
                if (any) tokens.Add(token.ToString());
                token.Clear();
                any = false;
            }
            else { token.Append(ch); any = true; }
        }
        if (any) tokens.Add(token.ToString());
        return tokens;
    }

    static int Run(List<string> tokens, StringBuilder log)
    {
        List<string> args = tokens.Where(t => !t.StartsWith("-")).Select(LocalPath).ToList();
        bool recurse = tokens.Any(t => t.StartsWith("-r") && t != "-r0");
        if (args.Count < 2)
        {
            log.AppendLine("コマンドまたは書庫名がありません。");
            return ErrorCommand;
        }
        switch (args[0].ToLowerInvariant())
        {
            case "a": return Add(args[1], args.Skip(2), recurse, log);
            case "e": return Extract(args[1], args.Skip(2), false, log);
            case "x": return Extract(args[1], args.Skip(2), true, log);
        }
        // Commands other than a, e and x, such as listing, testing or deleting, end here with
        // ErrorCommand in this stub. UNLHA32.DLL carries them out.
        log.AppendLine("未対応のコマンドです: " + args[0]);
        return ErrorCommand;
    }

    static string LocalPath(string path)
    {
        return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
    }

    static bool IsFolder(string path)
    {
        return path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString());
    }

    #region 追加 (a)

    static int Add(string archive, IEnumerable<string> args, bool recurse, StringBuilder log)
    {
        string baseFolder = null;
        List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();   // path, name
        foreach (string arg in args)
        {
            if (IsFolder(arg)) { baseFolder = Path.GetFullPath(arg); continue; }
            string path = baseFolder != null ? Path.Combine(baseFolder, arg) : arg;
            string pattern = Path.GetFileName(path);
            if (pattern.IndexOfAny(new[] { '*', '?' }) >= 0)
            {
                string folder = Path.GetDirectoryName(path);
                foreach (string file in Directory.GetFiles(folder.Length == 0 ? "." : folder, pattern, recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                    files.Add(new KeyValuePair<string, string>(file, StoredName(file, baseFolder)));
            }
            else
            {
                if (!File.Exists(path))
                {
                    log.AppendLine("ファイルが見つかりません: " + path);
                    return ErrorFile;
                }
                files.Add(new KeyValuePair<string, string>(path, StoredName(path, baseFolder)));
            }
        }
        if (files.Count == 0)
        {
            log.AppendLine("格納するファイルがありません。");
            return ErrorCommand;
        }

        List<Entry> entries = File.Exists(archive) ? ReadEntries(archive) : new List<Entry>();
        foreach (KeyValuePair<string, string> file in files)
        {
            // Every file is put in unpacked, whatever switches were given. UNLHA32.DLL compresses
            // the files it adds by default.
            Entry entry = StoredEntry(file.Value, File.ReadAllBytes(file.Key), File.GetLastWriteTime(file.Key));
            int same = entries.FindIndex(e => string.Equals(e.Name, entry.Name, StringComparison.OrdinalIgnoreCase));
            if (same >= 0) entries[same] = entry;
            else entries.Add(entry);
            log.AppendLine("格納: " + entry.Name);
        }

        using (MemoryStream stream = new MemoryStream())
        {
            foreach (Entry entry in entries)
            {
                stream.Write(entry.Header, 0, entry.Header.Length);
                stream.Write(entry.Data, 0, entry.Data.Length);
            }
            stream.WriteByte(0);
            File.WriteAllBytes(archive, stream.ToArray());
        }
        return 0;
    }

    /// <summary>The name kept in the archive: the path below the base folder, or else the file name alone.</summary>
    static string StoredName(string path, string baseFolder)
    {
        string full = Path.GetFullPath(path);
        string name = baseFolder != null && full.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase)
            ? full.Substring(baseFolder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            : Path.GetFileName(full);
        return name.Replace(Path.DirectorySeparatorChar, '\\').Replace(Path.AltDirectorySeparatorChar, '\\');
    }

    /// <summary>An entry stored unpacked (-lh0-) under a level-0 header.</summary>
    static Entry StoredEntry(string name, byte[] data, DateTime time)
    {
        byte[] nameBytes = NameEncoding.GetBytes(name);
        if (nameBytes.Length > 230) throw new IOException("ファイル名が長すぎます: " + name);
        int crc = Crc16(data);
        byte[] h = new byte[24 + nameBytes.Length];
        h[0] = (byte)(h.Length - 2);
        Encoding.ASCII.GetBytes("-lh0-", 0, 5, h, 2);
        PutUInt32(h, 7, (uint)data.Length);
        PutUInt32(h, 11, (uint)data.Length);
        PutUInt32(h, 15, DosTime(time));
        h[19] = 0x20;
        h[20] = 0;
        h[21] = (byte)nameBytes.Length;
        Array.Copy(nameBytes, 0, h, 22, nameBytes.Length);
        h[22 + nameBytes.Length] = (byte)crc;
        h[23 + nameBytes.Length] = (byte)(crc >> 8);
        int sum = 0;
        for (int i = 2; i < h.Length; i++) sum += h[i];
        h[1] = (byte)sum;
        return new Entry { Name = name, Method = "-lh0-", Header = h, Data = data, Size = data.Length, Crc = crc, Time = time };
    }

    #endregion

    #region 解凍 (e, x)

    static int Extract(string archive, IEnumerable<string> args, bool withFolders, StringBuilder log)
    {
        if (!File.Exists(archive))
        {
            log.AppendLine("書庫が見つかりません: " + archive);
            return ErrorFile;
        }
        // Only the first argument ending in a folder separator is used here, and any file names or
        // wildcards after the archive are ignored, so every entry is extracted. UNLHA32.DLL
        // extracts only the entries those names match.
        string folder = args.FirstOrDefault(IsFolder) ?? ".";
        foreach (Entry entry in ReadEntries(archive))
        {
            string name = withFolders ? entry.Name : entry.Name.Substring(entry.Name.LastIndexOf('\\') + 1);
            string path = Path.Combine(folder, LocalPath(name).TrimStart(Path.DirectorySeparatorChar));
            if (entry.Method == "-lhd-")
            {
                if (withFolders) Directory.CreateDirectory(path);
                continue;
            }
            byte[] data = Unpack(entry);
            if (Crc16(data) != entry.Crc) throw new InvalidDataException("CRC が一致しません: " + entry.Name);
            string parent = Path.GetDirectoryName(path);
            if (parent.Length > 0) Directory.CreateDirectory(parent);
            File.WriteAllBytes(path, data);
            if (entry.Time.HasValue) File.SetLastWriteTime(path, entry.Time.Value);
            log.AppendLine("解凍: " + name);
        }
        return 0;
    }

    static byte[] Unpack(Entry entry)
    {
        switch (entry.Method)
        {
            case "-lh0-": return entry.Data;
            case "-lh5-": return LhDecoder.Decode(entry.Data, 13, entry.Size);
            case "-lh6-": return LhDecoder.Decode(entry.Data, 15, entry.Size);
            case "-lh7-": return LhDecoder.Decode(entry.Data, 16, entry.Size);
        }
        throw new NotSupportedException("未対応の圧縮形式です: " + entry.Method + " (" + entry.Name + ")");
    }

    #endregion

    #region 書庫の読込み

    const string Broken = "書庫が壊れています。";

    /// <summary>The entries of an archive, with their headers and packed data as they stand.</summary>
    static List<Entry> ReadEntries(string archive)
    {
        byte[] a = File.ReadAllBytes(archive);
        List<Entry> entries = new List<Entry>();
        int pos = 0;
        while (pos < a.Length && a[pos] != 0)
        {
            Need(a, pos, 24);
            Entry entry = new Entry { Method = Encoding.ASCII.GetString(a, pos + 2, 5), Size = UInt32(a, pos + 11) };
            long packed = UInt32(a, pos + 7);
            int level = a[pos + 20];
            string name = null, folder = null;
            int end;
            if (level == 0 || level == 1)
            {
                end = pos + a[pos] + 2;
                int n = a[pos + 21];
                Need(a, pos + 22, n + 2);
                name = NameEncoding.GetString(a, pos + 22, n);
                entry.Crc = UInt16(a, pos + 22 + n);
                entry.Time = FromDosTime(UInt32(a, pos + 15));
                if (level == 1)
                {
                    // The extended headers follow; the packed size counts them too.
                    int next = UInt16(a, end - 2);
                    while (next > 0)
                    {
                        Need(a, end, next);
                        ReadExtendedHeader(a, end, next, ref name, ref folder);
                        packed -= next;
                        end += next;
                        next = UInt16(a, end - 2);
                    }
                }
            }
            else if (level == 2)
            {
                end = pos + UInt16(a, pos);
                entry.Crc = UInt16(a, pos + 21);
                entry.Time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(UInt32(a, pos + 15)).ToLocalTime();
                int ext = pos + 26;
                int next = UInt16(a, pos + 24);
                while (next > 0)
                {
                    Need(a, ext, next);
                    ReadExtendedHeader(a, ext, next, ref name, ref folder);
                    ext += next;
                    next = UInt16(a, ext - 2);
                }
            }
            else throw new InvalidDataException(Broken + " (ヘッダ レベル " + level + ")");

            if (packed < 0) throw new InvalidDataException(Broken);
            Need(a, end, packed);
            entry.Name = ((folder ?? string.Empty) + (name ?? string.Empty)).Replace('/', '\\');
            entry.Header = a.Skip(pos).Take(end - pos).ToArray();
            entry.Data = a.Skip(end).Take((int)packed).ToArray();
            entries.Add(entry);
            pos = end + (int)packed;
        }
        return entries;
    }

    /// <summary>An extended header at pos of the given size: type, data, size of the next one.</summary>
    static void ReadExtendedHeader(byte[] a, int pos, int size, ref string name, ref string folder)
    {
        if (size < 3) throw new InvalidDataException(Broken);
        int length = size - 3;
        if (a[pos] == 0x01) name = NameEncoding.GetString(a, pos + 1, length);
        else if (a[pos] == 0x02)
        {
            byte[] bytes = a.Skip(pos + 1).Take(length).Select(b => b == 0xFF ? (byte)'\\' : b).ToArray();
            folder = NameEncoding.GetString(bytes);
            if (folder.Length > 0 && !folder.EndsWith("\\")) folder += "\\";
        }
    }

    static void Need(byte[] a, int pos, long count)
    {
        if (pos < 0 || count < 0 || pos + count > a.Length) throw new InvalidDataException(Broken);
    }

    static int UInt16(byte[] a, int pos)
    {
        Need(a, pos, 2);
        return a[pos] | a[pos + 1] << 8;
    }

    static long UInt32(byte[] a, int pos)
    {
        return (uint)(a[pos] | a[pos + 1] << 8 | a[pos + 2] << 16 | a[pos + 3] << 24);
    }

    static void PutUInt32(byte[] a, int pos, uint value)
    {
        for (int i = 0; i < 4; i++) a[pos + i] = (byte)(value >> (8 * i));
    }

    static uint DosTime(DateTime t)
    {
        if (t.Year < 1980) t = new DateTime(1980, 1, 1);
        return (uint)((t.Year - 1980) << 25 | t.Month << 21 | t.Day << 16 | t.Hour << 11 | t.Minute << 5 | t.Second / 2);
    }

    static DateTime? FromDosTime(long v)
    {
        int year = 1980 + (int)(v >> 25 & 0x7F), month = (int)(v >> 21 & 0x0F), day = (int)(v >> 16 & 0x1F);
        int hour = (int)(v >> 11 & 0x1F), minute = (int)(v >> 5 & 0x3F), second = (int)(v & 0x1F) * 2;
        if (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month) || hour > 23 || minute > 59 || second > 59) return null;
        return new DateTime(year, month, day, hour, minute, second);
    }

    #endregion

    static readonly int[] CrcTable = Enumerable.Range(0, 256).Select(i =>
    {
        int c = i;
        for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? (c >> 1) ^ 0xA001 : c >> 1;
        return c;
    }).ToArray();

    /// <summary>The CRC-16 of LHA (polynomial 0xA001, start 0).</summary>
    static int Crc16(byte[] data)
    {
        int crc = 0;
        foreach (byte b in data) crc = (crc >> 8) ^ CrcTable[(crc ^ b) & 0xFF];
        return crc;
    }

    /// <summary>Unpacks -lh5-/-lh6-/-lh7- data: blocks of static Huffman codes for literals and match
    /// lengths, and for match distances.</summary>
    sealed class LhDecoder
    {
        const int NC = 510;         // 256 literals + match lengths 3..256
        const int NT = 19;          // code-length codes
        const int TBIT = 5, CBIT = 9;

        readonly byte[] input;
        readonly int np, pbit;
        readonly byte[] cLen = new byte[NC];
        readonly byte[] ptLen = new byte[NT];
        readonly ushort[] cTable = new ushort[4096];
        readonly ushort[] ptTable = new ushort[256];
        readonly ushort[] left = new ushort[2 * NC - 1];
        readonly ushort[] right = new ushort[2 * NC - 1];
        int inPos, bitBuf, subBitBuf, bitCount, blockSize;

        LhDecoder(byte[] input, int dictionaryBits)
        {
            this.input = input;
            np = dictionaryBits + 1;
            pbit = dictionaryBits == 13 ? 4 : 5;
        }

        public static byte[] Decode(byte[] input, int dictionaryBits, long size)
        {
            LhDecoder d = new LhDecoder(input, dictionaryBits);
            byte[] output = new byte[size];
            try
            {
                d.FillBuf(16);
                long count = 0;
                while (count < size)
                {
                    int c = d.DecodeC();
                    if (c < 256)
                    {
                        output[count++] = (byte)c;
                        continue;
                    }
                    int length = c - 253;
                    long from = count - d.DecodeP() - 1;
                    for (int k = 0; k < length && count < size; k++, from++)
                        output[count++] = from < 0 ? (byte)' ' : output[from];
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw new InvalidDataException(Broken);
            }
            return output;
        }

        void FillBuf(int n)
        {
            bitBuf = (bitBuf << n) & 0xFFFF;
            while (n > bitCount)
            {
                n -= bitCount;
                bitBuf = (bitBuf | subBitBuf << n) & 0xFFFF;
                subBitBuf = inPos < input.Length ? input[inPos++] : 0;
                bitCount = 8;
            }
            bitCount -= n;
            bitBuf |= subBitBuf >> bitCount;
        }

        int GetBits(int n)
        {
            int x = bitBuf >> (16 - n);
            FillBuf(n);
            return x;
        }

        /// <summary>Follows the tree below a table entry, one bit at a time from mask down.</summary>
        int Walk(int j, int limit, int mask)
        {
            while (j >= limit)
            {
                if (mask == 0) throw new InvalidDataException(Broken);
                j = (bitBuf & mask) != 0 ? right[j] : left[j];
                mask >>= 1;
            }
            return j;
        }

        void ReadPtLen(int nn, int nbit, int special)
        {
            int n = GetBits(nbit);
            if (n == 0)
            {
                int c = GetBits(nbit);
                Array.Clear(ptLen, 0, nn);
                for (int i = 0; i < ptTable.Length; i++) ptTable[i] = (ushort)c;
                return;
            }
            if (n > nn) throw new InvalidDataException(Broken);
            int k = 0;
            while (k < n)
            {
                int c = bitBuf >> 13;
                if (c == 7)
                {
                    for (int mask = 1 << 12; (bitBuf & mask) != 0; mask >>= 1) c++;
                }
                FillBuf(c < 7 ? 3 : c - 3);
                ptLen[k++] = (byte)c;
                if (k == special)
                {
                    for (int zeros = GetBits(2); zeros > 0; zeros--) ptLen[k++] = 0;
                }
            }
            while (k < nn) ptLen[k++] = 0;
            MakeTable(nn, ptLen, 8, ptTable);
        }

        void ReadCLen()
        {
            int n = GetBits(CBIT);
            if (n == 0)
            {
                int c = GetBits(CBIT);
                Array.Clear(cLen, 0, NC);
                for (int i = 0; i < cTable.Length; i++) cTable[i] = (ushort)c;
                return;
            }
            if (n > NC) throw new InvalidDataException(Broken);
            int k = 0;
            while (k < n)
            {
                int c = Walk(ptTable[bitBuf >> 8], NT, 1 << 7);
                FillBuf(ptLen[c]);
                if (c <= 2)
                {
                    int zeros = c == 0 ? 1 : c == 1 ? GetBits(4) + 3 : GetBits(CBIT) + 20;
                    for (; zeros > 0; zeros--) cLen[k++] = 0;
                }
                else cLen[k++] = (byte)(c - 2);
            }
            while (k < NC) cLen[k++] = 0;
            MakeTable(NC, cLen, 12, cTable);
        }

        int DecodeC()
        {
            if (blockSize == 0)
            {
                blockSize = GetBits(16);
                ReadPtLen(NT, TBIT, 3);
                ReadCLen();
                ReadPtLen(np, pbit, -1);
            }
            blockSize--;
            int j = Walk(cTable[bitBuf >> 4], NC, 1 << 3);
            FillBuf(cLen[j]);
            return j;
        }

        int DecodeP()
        {
            int j = Walk(ptTable[bitBuf >> 8], np, 1 << 7);
            FillBuf(ptLen[j]);
            if (j != 0) j = (1 << (j - 1)) + GetBits(j - 1);
            return j;
        }

        /// <summary>Lookup table of tableBits bits for the canonical code of the given lengths; longer
        /// codes continue in the left/right tree.</summary>
        void MakeTable(int nchar, byte[] bitLen, int tableBits, ushort[] table)
        {
            int[] count = new int[17], weight = new int[17], start = new int[18];
            for (int i = 0; i < nchar; i++)
            {
                if (bitLen[i] > 16) throw new InvalidDataException(Broken);
                count[bitLen[i]]++;
            }
            for (int i = 1; i <= 16; i++) start[i + 1] = start[i] + (count[i] << (16 - i));
            if ((start[17] & 0xFFFF) != 0) throw new InvalidDataException(Broken);

            int jutBits = 16 - tableBits;
            for (int i = 1; i <= tableBits; i++)
            {
                start[i] >>= jutBits;
                weight[i] = 1 << (tableBits - i);
            }
            for (int i = tableBits + 1; i <= 16; i++) weight[i] = 1 << (16 - i);
            for (int i = start[tableBits + 1] >> jutBits; i < 1 << tableBits; i++) table[i] = 0;

            int avail = nchar;
            int mask = 1 << (15 - tableBits);
            for (int ch = 0; ch < nchar; ch++)
            {
                int len = bitLen[ch];
                if (len == 0) continue;
                int next = start[len] + weight[len];
                if (len <= tableBits)
                {
                    for (int i = start[len]; i < next; i++) table[i] = (ushort)ch;
                }
                else
                {
                    int k = start[len];
                    ref ushort p = ref table[k >> jutBits];
                    for (int i = len - tableBits; i > 0; i--)
                    {
                        if (p == 0)
                        {
                            right[avail] = left[avail] = 0;
                            p = (ushort)avail++;
                        }
                        p = ref ((k & mask) != 0 ? ref right[p] : ref left[p]);
                        k <<= 1;
                    }
                    p = (ushort)ch;
                }
                start[len] = next;
            }
        }
    }
}
