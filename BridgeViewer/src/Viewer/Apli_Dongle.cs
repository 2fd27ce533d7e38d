/*
 * Decides whether a USB key is present by matching serial numbers of attached removable USB drives
 * against an encrypted allow list in the application's SystemEnv\DefaultTable folder.
 * Check_DongleMain drives the flow: Get_USBSerialID turns each removable drive letter into a
 * serial through USB_SerialGet's WMI lookups, then DongleCheck matches each serial against the
 * list. GetSerialKey decrypts the list one line at a time with DecryptString. EncryptString and
 * DecryptString derive the same key and IV from a password through GenerateKeyFromPassword, so
 * text encrypted by one with a given password decrypts with the other.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Security.Cryptography;

namespace Viewer
{
    class Apli_Dongle
    {
        //パスワード（Salt必ず8バイト以上の設定）
        static string sx_sPassword = "<DONGLE_PASSWORD>";

       /// <summary>
        /// キー（ドングル使用）確認メイン
        /// </summary>
        /// <param name="iResult">結果</param>
        /// <param name="iType">キータイプ</param>
        public static void Check_DongleMain(out int iResult, out int iType)
        {
            string sPath;
            string sFolder;
            string[] sSerials;
            bool bResult;

            // Both outputs stay -1 unless a serial matches; on a match iResult becomes 0 and iType
            // carries the list's type for the first matching drive.
            iResult = -1;
            iType = -1;

            // Only the folder is checked here; DongleCheck builds the full file path itself and
            // returns false if the file is missing.
            Apli_Dongle.GetDonglePath(out sPath, out sFolder);

            if (!Directory.Exists(sPath))
                return;

            // A null or empty result means no removable drive reported a USB serial, so the check
            // fails without reading the list.
            Get_USBSerialID(out sSerials);

            if (sSerials == null || sSerials.Length == 0)
            {
                return;
            }

            // The list file is read and decrypted again for each serial, and the loop stops at the
            // first drive that matches.
            foreach (string sSerial in sSerials)
            {
                bResult = DongleCheck(sSerial, out iType);

                if(bResult)
                {
                    iResult = 0;
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// 指定パスを取得する
        /// </summary>
        public static void GetDonglePath(out string sOutPath, out string sOutFileName)
        {
            // With the program in C:\App the folder is C:\App\SystemEnv\DefaultTable and the file
            // name SystemFile.enc is returned separately.
            sOutPath = string.Format("{0}\\SystemEnv\\DefaultTable", Application.StartupPath);
            sOutFileName = "SystemFile.enc";
        }

        /// <summary>
        /// 許可リストIDの取得
        /// </summary>
        /// <param name="sPath">リストファイルパス</param>
        /// <param name="sSerials">許可リストID</param>
        public static void GetSerialKey(string sPath, out string[] sSerials)
        {
            string sLine;

            // Stays null when the file is missing or has no lines, which callers treat as "no
            // allowed IDs".
            sSerials = null;
            
            System.Collections.ArrayList clSerials = new System.Collections.ArrayList();

            if (File.Exists(sPath))
            {
                clSerials.Clear();

                // Lines are read as Shift_JIS text; each one is expected to be Base64 ciphertext
                // on its own.
                using (StreamReader st = new StreamReader(sPath, Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((sLine = st.ReadLine()) != null)
                    {
                        // A line that is not valid Base64, or that fails to decrypt, throws here
                        // and the exception leaves this method.
                        sLine = DecryptString(sLine, sx_sPassword);
                        
                        clSerials.Add(sLine);
                    }
                }

                if (clSerials.Count > 0)
                {
                    sSerials = (string[])clSerials.ToArray(typeof(string));
                }
            }
        }

        /// <summary>
        /// USBデバイスID
        /// </summary>
        /// <param name="sSerials">許可リストID</param>
        public static void Get_USBSerialID(out string[] sSerials)
        {
            string sDiskDrive;
            string sPNPDeviceID;
            System.Collections.ArrayList clSerials = new System.Collections.ArrayList();

            sSerials = null;

            // Only removable drives are examined, so USB disks that Windows reports as fixed are
            // not considered.
            DriveInfo[] arDriveInfo = DriveInfo.GetDrives();

            foreach (DriveInfo driveInfo in arDriveInfo)
            {
                if (driveInfo.DriveType == DriveType.Removable)
                {
                    // A root such as "G:\" is cut to "G:", the form that the WMI logical disk
                    // DeviceID uses in USB_SerialGet.
                    sDiskDrive = driveInfo.RootDirectory.ToString();

                    if (sDiskDrive.IndexOf("\\") >= 0)
                        sDiskDrive = sDiskDrive.Substring(0, sDiskDrive.IndexOf("\\"));

                    sPNPDeviceID = USB_SerialGet(sDiskDrive);

                    // An empty string means no USB disk maps to this letter, so the drive adds
                    // nothing to the list.
                    if (sPNPDeviceID == "")
                        continue;

                    clSerials.Add(sPNPDeviceID);
                }
            }

            if (clSerials.Count > 0)
            {
                sSerials = (string[])clSerials.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// USBデバイスのシリアルID 確認
        /// </summary>
        /// <param name="sDongleKey">USBデバイスのシリアルID</param>
        /// <param name="iType">種別</param>
        /// <returns>true=許可リストに一致, false=不一致</returns>
        public static bool DongleCheck(string sDongleKey, out int iType)
        {
            bool bFind = false;
            string sPath;
            string sFolder;
            string[] sIDs;
            string[] sIDInfo;

            // -1 is returned as the type whenever no entry matches or the list file is absent.
            iType = -1;
            
            Apli_Dongle.GetDonglePath(out sPath, out sFolder);

            sPath += "\\";
            sPath += sFolder;

            if (File.Exists(sPath))
            {
                GetSerialKey(sPath, out sIDs);

                if (sIDs == null || sIDs.Length == 0)
                    return false;

                foreach (string sKeyID in sIDs)
                {
                    // Each decrypted entry must have exactly three comma-separated fields,
                    // "type,serial,third"; other lines are skipped.
                    sIDInfo = sKeyID.Split(new char[] { ',' });

                    if (sIDInfo.Length != 3)
                        continue;
                    
                    // Only the second field is compared, as an exact and case-sensitive string
                    // match with the drive's serial.
                    if (sDongleKey == sIDInfo[1])
                    {
                        bFind = true;
                        // The first field must be an integer; a non-numeric value makes int.Parse
                        // throw.
                        iType = int.Parse(sIDInfo[0]);

                        break;
                    }
                }
            }

            return bFind;
        }
        
        /// <summary>
        /// USB製品情報のシリアルの取得
        /// </summary>
        /// <param name="strDriveLetter">フルパスドライブ文字（例：「G:」</param>
        /// <returns>「Win32_DiskDrive.DeviceID」の末尾にある「\」以降のシリアルコード</returns>
        public static string USB_SerialGet(string strDriveLetter)
        {
            // Only disks whose WMI InterfaceType is USB are listed; the same searcher is later
            // reused for the association queries.
            var dskmgmt = new ManagementObjectSearcher(@"root\CIMV2",
            "SELECT * FROM Win32_DiskDrive Where InterfaceType='USB'");

            try
            {
                var dskmgmtcoll = dskmgmt.Get();

                foreach (ManagementObject rdisk in dskmgmtcoll)
                {
                    // Walks from the disk to its partitions and then to their logical disks to
                    // find which drive letter belongs to this physical disk.
                    string deviceId = rdisk.GetPropertyValue("DeviceID").ToString();

                    // Deviceプロパティからドライブ文字を調べる．
                    dskmgmt.Query.QueryString =
                    "ASSOCIATORS OF " +
                    "{Win32_DiskDrive.DeviceID='" + deviceId + "'} " +
                    "WHERE AssocClass = Win32_DiskDriveToDiskPartition";

                    // The disk collection was already fetched, so changing the searcher's query
                    // string does not affect the outer loop.
                    var parts = dskmgmt.Get();
                    if (parts.Count == 0)
                        continue;

                    foreach (ManagementObject part in parts)
                    {
                        string strDeviceID = part.GetPropertyValue("DeviceID").ToString();

                        dskmgmt.Query.QueryString =
                        "ASSOCIATORS OF " +
                        "{Win32_DiskPartition.DeviceID='" + strDeviceID + "'} " +
                        "WHERE AssocClass = Win32_LogicalDiskToPartition";

                        var logdisks = dskmgmt.Get();
                        if (logdisks.Count == 0)
                            continue;

                        foreach (ManagementObject logdisk in logdisks)
                        {
                            // A logical disk DeviceID has the form "G:", the same form
                            // Get_USBSerialID passes in.
                            string driveletter = logdisk.GetPropertyValue("DeviceID").ToString();
                            string strPNPDeviceID = rdisk.GetPropertyValue("PNPDeviceID").ToString();

                            // 指定されたドライブ文字のUSB情報を探す．
                            if (driveletter == strDriveLetter)
                            {
                                // 「Win32_DiskDrive.DeviceID」の末尾にある「\」以降にシリアルが書かれている．
                                int idx = strPNPDeviceID.LastIndexOf('\\');
                                // For a PNPDeviceID like "USBSTOR\DISK&VEN_X\ABC123&0" the serial
                                // is "ABC123&0"; when there is no backslash, idx is -1 and the
                                // whole ID is returned.
                                String serial = strPNPDeviceID.Substring(idx + 1);

                                return serial;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Disposes the searcher on every path, including the early return with a serial
                // and any WMI exception.
                if (dskmgmt != null)
                    dskmgmt.Dispose();
            }

            // Returned when no USB disk has a logical disk with the requested letter.
            return string.Empty;
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="sSourceString">暗号化前の文字列</param>
        /// <param name="sPassword">パスワード</param>
        /// <returns>暗号化後の文字列</returns>
        public static string EncryptString(string sSourceString, string sPassword)
        {
            //RijndaelManagedオブジェクトを作成
            RijndaelManaged rijndael = new RijndaelManaged();

            //パスワードから共有キーと初期化ベクタを作成
            byte[] key, iv;
            // RijndaelManaged defaults to a 256-bit key and 128-bit block, so 32 key bytes and 16
            // IV bytes are derived; the cipher mode and padding stay at the library defaults (CBC,
            // PKCS7).
            GenerateKeyFromPassword(
                sPassword,
                rijndael.KeySize,
                out key,
                rijndael.BlockSize,
                out iv);
            rijndael.Key = key;
            rijndael.IV = iv;

            //文字列をバイト型配列に変換
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(sSourceString);

            //対称暗号化オブジェクトの作成
            ICryptoTransform encryptor = rijndael.CreateEncryptor();
            //バイト型配列を暗号化する
            byte[] encBytes = encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
            //閉じる
            encryptor.Dispose();

            //バイト型配列を、Base64エンコードされた文字列に変換
            return Convert.ToBase64String(encBytes);
        }

        /// <summary>
        /// 復号化
        /// </summary>
        /// <param name="sSourceString">暗号化された文字列</param>
        /// <param name="sPassword">パスワード</param>
        /// <returns>復号化された文字列</returns>
        public static string DecryptString(string sSourceString, string sPassword)
        {
            //RijndaelManagedオブジェクトを作成
            RijndaelManaged rijndael = new RijndaelManaged();

            //パスワードから共有キーと初期化ベクタを作成
            byte[] key, iv;
            // Derives exactly the key and IV that EncryptString derives for the same password,
            // which is what makes the round trip work.
            GenerateKeyFromPassword(sPassword,
                rijndael.KeySize,
                out key,
                rijndael.BlockSize,
                out iv);
            rijndael.Key = key;
            rijndael.IV = iv;

            //Base64でエンコードされた文字列をバイト型配列に変換
            byte[] strBytes = System.Convert.FromBase64String(sSourceString);

            //対称暗号化オブジェクトの作成
            ICryptoTransform decryptor = rijndael.CreateDecryptor();
            //バイト型配列を復号化する
            byte[] decBytes = decryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
            //閉じる
            decryptor.Dispose();

            //バイト型配列を文字列に変換して返す
            return System.Text.Encoding.UTF8.GetString(decBytes);
        }

        /// <summary>
        /// パスワードから共有キーと初期化ベクタを生成
        /// </summary>
        /// <param name="sPassword">基になるパスワード</param>
        /// <param name="iKeySize">共有キーのサイズ（ビット）</param>
        /// <param name="key">作成された共有キー</param>
        /// <param name="iBlockSize">初期化ベクタのサイズ（ビット）</param>
        /// <param name="iv">作成された初期化ベクタ</param>
        private static void GenerateKeyFromPassword(string sPassword, int iKeySize, out byte[] key, int iBlockSize, out byte[] iv)
        {
            //パスワードから共有キーと初期化ベクタを作成する
            //saltを決める
            byte[] salt = System.Text.Encoding.UTF8.GetBytes("saltは必ず8バイト以上");
            //Rfc2898DeriveBytesオブジェクトを作成する
            System.Security.Cryptography.Rfc2898DeriveBytes deriveBytes = new
            System.Security.Cryptography.Rfc2898DeriveBytes(sPassword, salt);
            //反復回数を指定する
            deriveBytes.IterationCount = 1000;

            //共有キーと初期化ベクタを生成する
            key = deriveBytes.GetBytes(iKeySize / 8);
            // The IV bytes come from the same PBKDF2 stream right after the key bytes, so the key
            // and IV are fixed for a given password and iteration count.
            iv = deriveBytes.GetBytes(iBlockSize / 8);
        }

        /// <summary>
        /// Returns the same password field GetSerialKey uses to decrypt the list lines.
        /// </summary>
        public static string GetPassword()
        {
            return sx_sPassword;
        }
    }
}
