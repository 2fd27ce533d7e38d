/*
 * Turns an executable name plus a MAC address or USB serial number into a numeric device code. It
 * also packs an expiry date, a major version number and an application level into codes that can
 * only be unpacked with the same set of device codes. Each Get...Code method folds the first six
 * and last six digits of every device code into a number; the version and level methods also fold
 * in some two-digit slices. The matching Get... method reverses the sums and checks the result
 * against the plain header it carries. Because the folding is pure addition, the order of the
 * device codes does not matter, but the exact set must be the same on both sides. Each decoder
 * returns a MinValue sentinel on a mismatch or any exception.
 */
using System;

namespace OBDENOR.Common.Security.Control
{
    /// <summary>
    /// Stateless helper; the private constructor leaves only the static methods usable.
    /// </summary>
    internal class CodeConverter
    {
        private CodeConverter() { }

        #region GetMacCode

        /// <summary>
        /// The code depends on both inputs, so the same adapter gives a different code under
        /// another executable name. Example: "App" with a MAC whose sixth group is "5a" gives a
        /// code starting "597".
        /// </summary>
        public static string GetMacCode(string exeName, string macAddress)
        {
            //將檔名轉換成數字
            bool hasFilename = exeName.IndexOf(".") >= 0;
            // A name without a dot gets ".exe" appended, and the last four characters are dropped
            // below, so "App" and "app.exe" both end up as "APP".
            if (!hasFilename) exeName = exeName + ".exe";
            exeName = exeName.ToUpper();

            //將MAC Address的字轉換成大寫
            string[] macAddrs = macAddress.Split('-');
            for (int index = 0; index < macAddrs.Length; index++)
            {
                // Uppercasing and left-padding make "5a" and "5A" equal and turn "0" into "00";
                // only the first two characters of each group are read later, and fewer than six
                // groups make the indexing below throw.
                macAddrs[index] = macAddrs[index].ToUpper().PadLeft(2, '0');
            }

            //取得程式檔名的長度(扣掉 .exe)
            int exeNameLen = exeName.Length - 4;
            int[] exeVals = new int[exeNameLen];
            for (int index = 0; index < exeNameLen; index++)
            {
                char c = exeName[index];
                exeVals[index] = (int)c;
            }

            #region 轉換MAC Address

            //MAC Address的位數
            int macAddrTotal = 6;
            int macAddrGroup = 2;
            int macAddrLen = macAddrTotal * macAddrGroup;
            int[] macAddrVals = new int[macAddrLen];
            int macAddrLastIndex = -1;

            //判斷除數
            int modulus = 1;

            //將MAC Address的字轉換成數字
            for (int macAddrNo = 0; macAddrNo < macAddrTotal; macAddrNo++)
            {
                string macAddr = macAddrs[macAddrNo];
                for (int i = 0; i < macAddrGroup; i++)
                {
                    char c = macAddr[i];
                    // Each character code is offset by its position 0..11, so equal characters in
                    // different places differ. For a sixth group "5A", '5' gives 53+10=63 and 'A'
                    // gives 65+11=76, so the multiplier becomes 76%10+1=7.
                    macAddrVals[++macAddrLastIndex] = (int)c + macAddrNo * macAddrGroup + i;
                    if (macAddrNo.Equals(macAddrTotal - 1) && i.Equals(macAddrGroup - 1))
                    {
                        modulus = (macAddrVals[macAddrLastIndex] % 10) + 1;
                    }
                }
            }

            //讓MacAddress數字乘上系數
            for (int index = 0; index < macAddrLen; index++)
            {
                // Every value is scaled by the 1..10 multiplier taken from the last MAC character,
                // so changing that one character changes all twelve values.
                macAddrVals[index] = macAddrVals[index] * modulus;
            }

            #endregion

            string code = string.Empty;
            // Name values are taken front to back and MAC values back to front; past the end of
            // the shorter array only the other one contributes. With "APP" and the example above,
            // position 0 is 65+76*7=597.
            int longArrayLen = Math.Max(exeNameLen, macAddrLen);
            //進行加法
            for (int index = 0; index < longArrayLen; index++)
            {
                int val = 0;
                if (index < exeNameLen) val += exeVals[index];
                if (index < macAddrLen) val += macAddrVals[macAddrLen - 1 - index];

                // Sums are appended as decimal with no separator, so the length varies; for
                // hex-digit MACs each of the twelve values has at least two digits, giving at
                // least 24 characters for the six-digit slices the other methods take.
                code += val.ToString();
            }

            return code;
        }

        #endregion

        #region 序號相關

        /// <summary>
        /// 產生USB磁碟機SerialNumber代碼
        /// </summary>
        public static string GetUSBSerialNumberCode(string exeName, string serialNumber)
        {
            //將檔名轉換成數字
            bool hasFilename = exeName.IndexOf(".") >= 0;
            if (!hasFilename) exeName = exeName + ".exe";
            exeName = exeName.ToUpper();

            // Same name rule as GetMacCode: ".exe" is appended when there is no dot, then the last
            // four characters are dropped.
            int exeNameLen = exeName.Length - 4;
            int[] exeVals = new int[exeNameLen];
            for (int index = 0; index < exeNameLen; index++)
            {
                char c = exeName[index];
                exeVals[index] = (int)c;
            }

            //將Serial Number的字轉換成數字
            System.Collections.Generic.List<int> codeVals = new System.Collections.Generic.List<int>();
            foreach (char c in serialNumber)
            {
                codeVals.Add((int)c);
            }
            // Reversed so the last serial character is paired with the first name character.
            codeVals.Reverse();

            //進行加法
            int exeNameIndex = 0;
            System.Text.StringBuilder codeBuilder = new System.Text.StringBuilder();
            for (int index = 0; index<codeVals.Count; index++)
            {
                int codeVal = codeVals[index];
                // Name values cycle when the serial is longer than the name. With "APP" and serial
                // "AB": 'B'+'A' = 66+65 = 131 and 'A'+'P' = 65+80 = 145, giving "131145".
                if(exeNameIndex>exeNameLen-1) exeNameIndex = 0;
                int exeNameVal = exeVals[exeNameIndex];
                codeBuilder.Append(codeVal + exeNameVal);
                exeNameIndex++;
            }

            string code = codeBuilder.ToString();
            // Short results are filled from "123456" and cut to six characters, so the six-digit
            // slices elsewhere still work. An empty serial gives "123456", and "A" with "APP"
            // gives "130" then "130123".
            if (code.Length < 6)
            {
                code += "123456";
                code = code.Substring(0, 6);
            }

            return code;
        }

        #endregion

        #region 限期相關

        /// <summary>
        /// The header is the date as two-digit month, four-digit year and two-digit day. A "1" is
        /// put in front before parsing so a leading zero in the month survives as part of a
        /// nine-digit number. The first and last six digits of every device code are subtracted
        /// from it, and the result, which may be negative, is appended after the eight-digit
        /// header.
        /// </summary>
        public static string GetLimitCode(DateTime limit, string[] macAddressCodes)
        {
            string limitCode = limit.ToString("MMyyyydd");
            string limitCode1 = "1";
            foreach (char c in limitCode)
            {
                limitCode1 += c;
            }

            int limitCodeInt = int.Parse(limitCode1);
            foreach (string macCode in macAddressCodes)
            {
                int macCodeLength = macCode.Length;
                // Substring throws for a code shorter than six characters; codes from GetMacCode
                // and GetUSBSerialNumberCode are at least that long.
                limitCodeInt = limitCodeInt - int.Parse(macCode.Substring(0, 6));
                limitCodeInt = limitCodeInt - int.Parse(macCode.Substring(macCodeLength - 6, 6));
            }

            limitCode1 = limitCode + limitCodeInt.ToString();
            return limitCode1;
        }

        /// <summary>
        /// Reverses GetLimitCode by adding the device-code amounts back. This should restore the
        /// "1"-prefixed nine digits, read at offsets 1, 3 and 7 for month, year and day. If the
        /// date in the header and the date recovered this way differ, or anything throws,
        /// DateTime.MinValue is returned, which CheckSecurity treats as expired. Editing either the
        /// header date or the stored device list therefore breaks the match.
        /// </summary>
        public static DateTime GetLimit(string limitCode, string[] macAddressCodes)
        {
            DateTime limit = DateTime.MinValue;
            try
            {
                string limitCode0 = limitCode.Substring(0, 8);
                string limitStr = limitCode0.Substring(2, 4) + "/" + limitCode0.Substring(0, 2) + "/" + limitCode0.Substring(6, 2);
                DateTime limitDate = DateTime.Parse(limitStr);
                string limitCodeLast = limitCode.Substring(8, limitCode.Length - 8);

                // Both dates are moved to the last millisecond of their day, so the comparison is
                // by day and the limit day itself still counts as valid.
                limitDate = new DateTime(limitDate.Year, limitDate.Month, limitDate.Day, 23, 59, 59, 999);

                int limitCodeInt = int.Parse(limitCodeLast);
                foreach (string macCode in macAddressCodes)
                {
                    int macCodeLength = macCode.Length;
                    limitCodeInt = limitCodeInt + int.Parse(macCode.Substring(0, 6));
                    limitCodeInt = limitCodeInt + int.Parse(macCode.Substring(macCodeLength - 6, 6));
                }

                string limitCode1 = limitCodeInt.ToString();
                limitStr = limitCode1.Substring(3, 4) + "/" + limitCode1.Substring(1, 2) + "/" + limitCode1.Substring(7, 2);
                limit = DateTime.Parse(limitStr);
                limit = new DateTime(limit.Year, limit.Month, limit.Day, 23, 59, 59, 999);
                if (!limitDate.Equals(limit)) limit = DateTime.MinValue;
            }
            catch
            {
                limit = DateTime.MinValue;
            }

            return limit;
        }

        #endregion

        #region 版本相關

        /// <summary>
        /// The header is majorNo times one million as nine digits, so 3 becomes "003000000";
        /// GetMajor divides by one million, so the round trip holds for 0 to 999. mod is the last
        /// digit and div the tens digit plus one, choosing which two-digit slices are added. For 3
        /// these are offsets 3 and 1 from the start and five from the end.
        /// </summary>
        public static string GetMajorCode(int majorNo, string[] macAddressCodes)
        {
            int majorNoOri = majorNo * 1000000;
            string majorCode = majorNoOri.ToString("D9");
            int majorCodeInt = majorNo;
            int mod = majorNo % 10;
            int div = (majorNo / 10) % 10 + 1;

            foreach (string macCode in macAddressCodes)
            {
                int macCodeLength = macCode.Length;
                majorCodeInt = majorCodeInt + int.Parse(macCode.Substring(0, 6));
                majorCodeInt = majorCodeInt + int.Parse(macCode.Substring(macCodeLength - 6, 6));
                // The three slices are weighted 13, 2 and 1; GetMajor subtracts them with the same
                // weights, and GetAppLevelCode uses different weights for its own code.
                majorCodeInt = majorCodeInt + int.Parse(macCode.Substring(mod, 2)) * 13;
                majorCodeInt = majorCodeInt + int.Parse(macCode.Substring(div, 2)) * 2;
                majorCodeInt = majorCodeInt + int.Parse(macCode.Substring(macCodeLength - mod - 2, 2));
            }
            
            return majorCode + majorCodeInt.ToString();
        }

        /// <summary>
        /// Recovers majorNo from the header, derives the same mod and div from it and subtracts the
        /// amounts GetMajorCode added. int.MinValue is returned when the remainder is not majorNo
        /// or anything throws. A stored 0 decodes to 0, which CheckSecurity reads as no version
        /// limit.
        /// </summary>
        public static int GetMajor(string majorCode, string[] macAddressCodes)
        {
            int major = int.MinValue;
            try
            {
                string majorCode0 = majorCode.Substring(0, 9);
                int majorCode0Int = int.Parse(majorCode0);
                int majorNo = majorCode0Int / 1000000;

                string majorCodeLast = majorCode.Substring(9, majorCode.Length - 9);

                int majorCodeInt = int.Parse(majorCodeLast);
                int mod = majorNo % 10;
                int div = (majorNo / 10) % 10 + 1;
                foreach (string macCode in macAddressCodes)
                {
                    int macCodeLength = macCode.Length;
                    majorCodeInt = majorCodeInt - int.Parse(macCode.Substring(0, 6));
                    majorCodeInt = majorCodeInt - int.Parse(macCode.Substring(macCodeLength - 6, 6));
                    majorCodeInt = majorCodeInt - int.Parse(macCode.Substring(mod, 2)) * 13;
                    majorCodeInt = majorCodeInt - int.Parse(macCode.Substring(div, 2)) * 2;
                    majorCodeInt = majorCodeInt - int.Parse(macCode.Substring(macCodeLength - mod - 2, 2)); 
                }

                string major1 = majorCodeInt.ToString();
                major = int.Parse(major1);
                if (!majorNo.Equals(major)) major = int.MinValue;
            }
            catch
            {
                major = int.MinValue;
            }

            return major;
        }

        #endregion

        #region AppLevel相關
        /// <summary>
        /// The header is appLevelNo written with at least nine digits, and the loop copies it
        /// unchanged, so the parsed start value equals appLevelNo. Because GetAppLevel reads
        /// exactly the first nine characters, the round trip holds only for values of at most nine
        /// digits. The div and mod slices are weighted 6 and 25 here and the sum is kept as a long.
        /// </summary>
        public static string GetAppLevelCode(long appLevelNo, string[] macAddressCodes)
        {
            long appLevelNoOri = appLevelNo;
            string appLevelCode = appLevelNoOri.ToString("D9");
            string appLevelCode1 = "";
            foreach (char c in appLevelCode)
            {
                appLevelCode1 += c;
            }

            long appLevelCodeInt = long.Parse(appLevelCode1);
            int mod = (int)(appLevelNo % 10);
            int div = (int)((appLevelNo / 10) % 10 + 1);
            foreach (string macCode in macAddressCodes)
            {
                int macCodeLength = macCode.Length;
                appLevelCodeInt = appLevelCodeInt + int.Parse(macCode.Substring(0, 6));
                appLevelCodeInt = appLevelCodeInt + int.Parse(macCode.Substring(macCodeLength - 6, 6));
                appLevelCodeInt = appLevelCodeInt + int.Parse(macCode.Substring(div, 2)) * 6;
                appLevelCodeInt = appLevelCodeInt + int.Parse(macCode.Substring(mod, 2)) * 25;
                appLevelCodeInt = appLevelCodeInt + int.Parse(macCode.Substring(macCodeLength - mod - 2, 2));
            }

            return appLevelCode + appLevelCodeInt.ToString();
        }

        /// <summary>
        /// Parses the nine-digit header, takes mod and div from its last two digits and subtracts
        /// what GetAppLevelCode added. long.MinValue is returned on a mismatch or any exception,
        /// and CheckSecurity stores that value as the application level.
        /// </summary>
        public static long GetAppLevel(string appLevelCode, string[] macAddressCodes)
        {
            long appLevelNo = long.MinValue;
            try
            {
                string appLevelCode0 = appLevelCode.Substring(0, 9);
                long appLevelCode0Int = long.Parse(appLevelCode0);

                string appLevelCodeLast = appLevelCode.Substring(9, appLevelCode.Length - 9);
                long appLevelCodeInt = long.Parse(appLevelCodeLast);
                int mod = (int)(appLevelCode0Int % 10);
                int div = (int)((appLevelCode0Int / 10) % 10 + 1);
                foreach (string macCode in macAddressCodes)
                {
                    int macCodeLength = macCode.Length;
                    appLevelCodeInt = appLevelCodeInt - int.Parse(macCode.Substring(0, 6));
                    appLevelCodeInt = appLevelCodeInt - int.Parse(macCode.Substring(macCodeLength - 6, 6));
                    appLevelCodeInt = appLevelCodeInt - int.Parse(macCode.Substring(div, 2)) * 6;
                    appLevelCodeInt = appLevelCodeInt - int.Parse(macCode.Substring(mod, 2)) * 25;
                    appLevelCodeInt = appLevelCodeInt - int.Parse(macCode.Substring(macCodeLength - mod - 2, 2));
                }

                string appLevelNo1 = appLevelCodeInt.ToString();
                appLevelNo = long.Parse(appLevelNo1);
                if (!appLevelCode0Int.Equals(appLevelNo)) appLevelNo = long.MinValue;
            }
            catch
            {
                appLevelNo = long.MinValue;
            }

            return appLevelNo;
        }

        #endregion
    }
}
