/*
 * Writes an XML key file that ties an executable name to server adapters, local adapters or USB
 * drives, and later checks the running machine against it. CreateSeculityKeyFile turns each
 * address or serial number into a device code with CodeConverter and folds all of those codes into
 * the expiry, version and level codes. It then serializes them as a SecurityInfo. CheckSecurity
 * reads the file back and looks for one matching device according to CheckType; only on a match
 * does it decode the expiry, the optional version and the level from the full list of stored
 * codes. The decoded level is kept in a static field read through GetAppLevelNo. USB serial
 * numbers are found with WMI queries that link logical disks to partitions and physical drives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using OBDENOR.Common.Security.Entity;
using OBDENOR.Common.WinAPIRapper;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Net;
using System.Management;

namespace OBDENOR.Common.Security.Control
{
    public class SecurityManager
    {
        /// <summary>
        /// Filled on first use by CheckMACAddressString with the sixteen uppercase hex digits and
        /// reused afterwards.
        /// </summary>
        private static ArrayList macCharList = null;

        /// <summary>
        /// Set by CheckSecurity once a device has matched: the decoded level, or long.MinValue when
        /// decoding failed. It stays 0 until then and keeps its old value when no device matches.
        /// </summary>
        private static long applicationLevelNo = 0;

        private SecurityManager() { }

        public static long GetAppLevelNo()
        {
            return applicationLevelNo;
        }

        #region Create

        public static void CreateSeculityKeyFile(string filePath, string exeName, SecurityCheckType checkType, AdapterInfo[] serverInfos, string[] localMACAddresses,
            DateTime limit, int majorNo, long appLevelNo, string comment)
        {
            // Same as the full overload with no USB serial numbers.
            CreateSeculityKeyFile(filePath, exeName, checkType, serverInfos, localMACAddresses, new string[0], limit, majorNo, appLevelNo, comment);
        }

        /// <summary>
        /// Validates server MACs and IPs and local MACs first, throwing ArgumentException on the
        /// first bad one before the file is opened; USB numbers are not validated. Every device
        /// code goes into macCodes, so the expiry, version and level only decode with exactly this
        /// set, which CheckSecurity rebuilds from the stored lists. exeName must be the name the
        /// checked executable runs under.
        /// </summary>
        public static void CreateSeculityKeyFile(string filePath, string exeName, SecurityCheckType checkType, AdapterInfo[] serverInfos, string[] localMACAddresses, string[] usbNumbers,
            DateTime limit, int majorNo, long appLevelNo, string comment)
        {
            ArrayList macCodes = new ArrayList();

            //產生server與local的Code
            ArrayList serverList = new ArrayList();
            foreach (AdapterInfo serverInfo in serverInfos)
            {
                //'-'隔開
                bool checkMACAddress = CheckMACAddressString(serverInfo.MACAddress);
                if (!checkMACAddress)
                {
                    string errorMessage = "Server MACAddress Error (" + serverInfo.MACAddress + ")";
                    throw new ArgumentException(errorMessage, "serverInfos");
                }

                bool checkIPAddress = CheckIPAddressString(serverInfo.IPAddress);
                if (!checkIPAddress)
                {
                    string errorMessage = "Server IPAddress Error (" + serverInfo.IPAddress + ")";
                    throw new ArgumentException(errorMessage, "serverInfos");
                }

                string macCode = CodeConverter.GetMacCode(exeName, serverInfo.MACAddress);
                // Only the MAC is encoded; the IP is stored as plain text so CheckSecurity can
                // look up the adapter behind it.
                ServerMachineInfo server = new ServerMachineInfo(serverInfo.IPAddress, macCode);
                serverList.Add(server);

                macCodes.Add(macCode);
            }
            ServerMachineInfo[] servers = (ServerMachineInfo[])serverList.ToArray(typeof(ServerMachineInfo));

            ArrayList localList = new ArrayList();
            foreach (string localAddress in localMACAddresses)
            {
                bool checkMACAddress = CheckMACAddressString(localAddress);
                if (!checkMACAddress)
                {
                    string errorMessage = "Local MACAddress Error (" + localAddress + ")";
                    throw new ArgumentException(errorMessage, "localMACAddresses");
                }

                string macCode = CodeConverter.GetMacCode(exeName, localAddress);
                LocalMachineInfo local = new LocalMachineInfo(macCode);
                localList.Add(local);

                macCodes.Add(macCode);
            }
            LocalMachineInfo[] locals = (LocalMachineInfo[])localList.ToArray(typeof(LocalMachineInfo));

            List<USBInfo> usbList = new List<USBInfo>();
            foreach (string usbNumber in usbNumbers)
            {
                string serialNumberCode = CodeConverter.GetUSBSerialNumberCode(exeName, usbNumber);
                USBInfo usb = new USBInfo(serialNumberCode);
                usbList.Add(usb);

                macCodes.Add(serialNumberCode);
            }
            USBInfo[] usbs = usbList.ToArray();

            //產生限期的Code
            string[] macCodeArr = (string[])macCodes.ToArray(typeof(string));
            string limitCode = CodeConverter.GetLimitCode(limit, macCodeArr);

            //產生版本的Code
            string majorCode = CodeConverter.GetMajorCode(majorNo, macCodeArr);

            //產生應用等級的Code
            string appLevelCode = CodeConverter.GetAppLevelCode(appLevelNo, macCodeArr);

            SecurityInfo securityInfo = new SecurityInfo(checkType, servers, locals, usbs, limitCode, majorCode, appLevelCode, comment);

            // FileMode.Create replaces an existing file. The free-text comment is written as an
            // XML comment ahead of the serialized root element.
            FileStream file = new FileStream(filePath, FileMode.Create);
            XmlTextWriter writer = new XmlTextWriter(file, Encoding.UTF8);
            //指定檔案的外觀
            writer.Formatting = Formatting.Indented;
            writer.WriteComment(securityInfo.Comment);

            XmlSerializer fsXmlPair = new XmlSerializer(typeof(SecurityInfo));
            fsXmlPair.Serialize(writer, securityInfo);

            writer.Close();

            System.GC.Collect();
        }

        #endregion

        #region Check

        /// <summary>
        /// Opens the file read-only while letting other processes keep it open for writing, and
        /// turns off DTD processing and external resolution before deserializing. On any error the
        /// reader and stream are closed in the finally block and the exception is rethrown. A
        /// malformed file therefore reaches the caller of CheckSecurity as an exception rather than
        /// as a result value.
        /// </summary>
        private static SecurityInfo GetSecurityInfo(string filePath)
        {
            FileStream file = null;
            XmlTextReader reader = null;
            SecurityInfo certainSecurityInfo = null;
            try
            {
                //使用檔案來還原
                file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                reader = new XmlTextReader(file);
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;

                XmlSerializer fsXmlPair = new XmlSerializer(typeof(SecurityInfo));
                certainSecurityInfo = (SecurityInfo)fsXmlPair.Deserialize(reader);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null) reader.Close();
                if (file != null) file.Close();
                reader = null;
                file = null;
                System.GC.Collect();
            }

            return certainSecurityInfo;
        }

        public static SecurityCheckResultType CheckSecurity(string filePath)
        {
            // Uses the file name of the running executable, which must match the exeName given
            // when the key file was created.
            string exeName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            return CheckSecurity(filePath, exeName);
        }

        public static SecurityCheckResultType CheckSecurity(string filePath, bool checkVerNo)
        {
            string exeName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            return CheckSecurity(filePath, exeName, checkVerNo);
        }

        public static SecurityCheckResultType CheckSecurity(string filePath, string exeName)
        {
            // Checks without the version limit.
            return CheckSecurity(filePath, exeName, false);
        }

        /// <summary>
        /// Order: file present, then a device match for the CheckType, then expiry, then version if
        /// asked, then level. Without a device match the result stays UserEntryError and nothing
        /// after that is evaluated. A version error is checked after the expiry and overwrites an
        /// expiry error.
        /// </summary>
        public static SecurityCheckResultType CheckSecurity(string filePath, string exeName, bool checkVerNo)
        {
            //先檢查檔案是否存在
            bool fileExist = File.Exists(filePath);
            if (!fileExist) return SecurityCheckResultType.UserEntryError;

            SecurityInfo certainSecurityInfo = GetSecurityInfo(filePath);

            SecurityCheckResultType result = SecurityCheckResultType.UserEntryError;
            //檢查Server
            bool isCheckServer = certainSecurityInfo.CheckType.Equals(SecurityCheckType.Server) ||
                                 certainSecurityInfo.CheckType.Equals(SecurityCheckType.ServerWide);
            if (isCheckServer)
            {
                foreach (ServerMachineInfo serverInfo in certainSecurityInfo.Servers)
                {
                    // Throws on a stored IP that cannot be parsed. Server and ServerWide differ
                    // only in which AdapterManager lookup finds the MAC for that IP.
                    IPAddress serverIPAddress = IPAddress.Parse(serverInfo.IPAddress);
                    string serverMacAddress = string.Empty;

                    if (certainSecurityInfo.CheckType.Equals(SecurityCheckType.Server))
                        serverMacAddress = AdapterManager.GetAdapterAddress(serverIPAddress);
                    else
                        serverMacAddress = AdapterManager.GetAdapterAddress2(serverIPAddress);

                    // An empty address means the lookup found nothing for this server, so the next
                    // stored server is tried.
                    if (!serverMacAddress.Equals(string.Empty))
                    {
                        //取得Server的地文內碼
                        string serverMacCode = CodeConverter.GetMacCode(exeName, serverMacAddress);

                        //檢查檔案內的地文內碼是否相同
                        if (serverInfo.MACAddressCode.Equals(serverMacCode))
                        {
                            result = SecurityCheckResultType.OK;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Every CheckType other than Server, ServerWide and USBSerialNumber is checked
                // against the local adapters.
                bool isCheckLocal = !certainSecurityInfo.CheckType.Equals(SecurityCheckType.USBSerialNumber);
                if (isCheckLocal)
                {
                    string[] localMacAdds = AdapterManager.GetLocalAdapterAddresses();
                    foreach (string localMacAdd in localMacAdds)
                    {
                        //取得Local的地文內碼
                        string localMacCode = CodeConverter.GetMacCode(exeName, localMacAdd);

                        //檢查檔案內的地文內碼是否相同
                        foreach (LocalMachineInfo localInfo in certainSecurityInfo.Locals)
                        {
                            if (localInfo.MACAddressCode.Equals(localMacCode))
                            {
                                result = SecurityCheckResultType.OK;
                                break;
                            }
                        }
                        // The inner break only leaves the loop over stored entries, so this one
                        // ends the scan of local adapters.
                        if (result.Equals(SecurityCheckResultType.OK)) break;
                    }
                }
                else
                {
                    //檢查USB SerialNo
                    bool isCheckUSB = certainSecurityInfo.CheckType.Equals(SecurityCheckType.USBSerialNumber);
                    if (isCheckUSB)
                    {
                        List<string> usbs = new List<string>();
                        foreach (USBInfo usbInfo in certainSecurityInfo.USBs)
                        {
                            usbs.Add(usbInfo.SerialNumberCode);
                        }

                        // GetUSBDriveNames already reads each serial to filter the drives, so each
                        // serial is read again here.
                        string[] usbDriveNames = GetUSBDriveNames();
                        foreach (string drive in usbDriveNames)
                        {
                            string serialNumber = GetUSBSerialNumber(drive);

                            //取得Local的SerialNo內碼
                            string serialNumberCode = CodeConverter.GetUSBSerialNumberCode(exeName, serialNumber);

                            if (usbs.Contains(serialNumberCode))
                            {
                                result = SecurityCheckResultType.OK;
                                break;
                            }
                        }
                    }   
                }
            }
            //資料不正確
            if (!result.Equals(SecurityCheckResultType.OK)) return result;

            // All three lists are collected whatever the CheckType, because all of them were
            // folded into the codes when the file was created.
            ArrayList macCodes = new ArrayList();
            foreach (ServerMachineInfo serverInfo in certainSecurityInfo.Servers)
            {
                macCodes.Add(serverInfo.MACAddressCode);
            }
            foreach (LocalMachineInfo localInfo in certainSecurityInfo.Locals)
            {
                macCodes.Add(localInfo.MACAddressCode);
            }
            foreach (USBInfo usbInfo in certainSecurityInfo.USBs)
            {
                macCodes.Add(usbInfo.SerialNumberCode);
            }
            //檢查限期
            string[] macCodesArr = (string[])macCodes.ToArray(typeof(string));
            DateTime limit = CodeConverter.GetLimit(certainSecurityInfo.LimitCode, macCodesArr);
            //沒有符合規格
            if (limit.CompareTo(DateTime.Now)<0)
                result = SecurityCheckResultType.UseLimitError;
            //檢查版本
            if (checkVerNo)
            {
                int major = CodeConverter.GetMajor(certainSecurityInfo.MajorCode, macCodesArr);
                Assembly asm = Assembly.GetEntryAssembly();
                AssemblyName cerName = asm.GetName();
                Version curNoVer = cerName.Version;
                //沒有符合規格
                if (major != 0 && curNoVer.Major > major)
                    result = SecurityCheckResultType.UseVersionError;
            }

            long appLevel = CodeConverter.GetAppLevel(certainSecurityInfo.AppLevelCode, macCodesArr);
            // Stored even when the expiry or version check has failed, as long as a device
            // matched.
            applicationLevelNo = appLevel;

            return result;
        }

        #endregion

        #region BasicMethod

        #region Check IP/MAC

        /// <summary>
        /// Requires exactly six '-'-separated groups of at most two hex digits, in either case;
        /// null gives false. An empty group passes, and GetMacCode pads it to "00", so
        /// "00-1a-2B-3--5" is accepted.
        /// </summary>
        public static bool CheckMACAddressString(string macAddress)
        {
            if (macAddress == null) return false;

            if (macCharList == null)
            {
                macCharList = new ArrayList();
                for (int i = 0; i < 16; i++)
                {
                    macCharList.Add(i.ToString("X").ToUpper());
                }
            }

            string[] macSplits = macAddress.Split('-');
            if (!macSplits.Length.Equals(6)) return false;

            foreach (string mac in macSplits)
            {
                if (mac.Length > 2) return false;
                foreach (char c in mac)
                {
                    if (!macCharList.Contains(c.ToString().ToUpper())) return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Any exception from parsing, including a null argument, gives false.
        /// </summary>
        public static bool CheckIPAddressString(string ipAddress)
        {
            bool result = false;
            try
            {
                IPAddress ip = IPAddress.Parse(ipAddress);
                result = true;
            }
            catch
            {
            }
            return result;
        }

        #endregion

        #region USB

        /// <summary>
        /// Lists logical disks through WMI and keeps DriveType 2, removable disks. A drive is kept
        /// only when GetUSBSerialNumber finds a non-empty serial for it; a drive whose lookup
        /// throws is skipped.
        /// </summary>
        public static string[] GetUSBDriveNames() 
        { 
            ManagementScope scope = new ManagementScope(@"root\CimV2"); 
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new SelectQuery("win32_logicaldisk"));
            EnumerationOptions opt = new EnumerationOptions();

            //確保參考關係正常
            opt.EnsureLocatable = true; 
            searcher.Options = opt;

            ManagementObjectCollection mobjs = searcher.Get();

            List<string> usbDrivers = new List<string>();
            //取得所有的Logical Drive並尋找其對應的USB SerialNumber
            foreach (ManagementObject moj in mobjs)
            {
                if (moj["DriveType"] != null)
                {
                    int deviceType = System.Convert.ToInt32(moj["DriveType"]);
                    if (deviceType.Equals(2)) //removable driver, such as USB
                    {
                        string driveLetter = moj["DeviceID"].ToString();
                        // Adds a trailing colon so the drive text matches the Dependent value that
                        // GetUSBSerialNumber compares against.
                        if (!driveLetter.EndsWith(":")) driveLetter += ":";

                        try
                        {
                            string serialNumber = GetUSBSerialNumber(driveLetter);
                            if (!serialNumber.Equals(string.Empty))
                                usbDrivers.Add(driveLetter);
                        }
                        catch { }
                    }
                }
            }

            return usbDrivers.ToArray();
        }

        /// <summary>
        /// Finds the partition link whose logical disk equals targetDrive, ignoring case, then
        /// looks for the physical drive with the matching index and a USB interface. Returns the
        /// serial taken from that drive's PNP device ID, or an empty string when nothing matches.
        /// </summary>
        public static string GetUSBSerialNumber(string targetDrive)
        {
            string serialNumber = string.Empty;

            /*第1部：抓出邏輯碟與實體磁碟的關係*/ 
            ManagementObjectSearcher search = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");
            foreach (ManagementObject object1 in search.Get())
            {
                string dependant = GetValueInQuotes(object1["Dependent"].ToString());
                string antecdent = GetValueInQuotes(object1["Antecedent"].ToString());

                //分割並取出實體磁碟的編號 
                string diskIdx = antecdent.Split(',')[0].Remove(0, 6).Trim();
                
                if (dependant.ToUpper().Equals(targetDrive.ToUpper()))
                {
                    /*第2部：抓出實體磁碟機資訊與序號，條件篩出編號匹配且位於USB*/
                    ManagementObjectSearcher search2 = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                    foreach (ManagementObject object2 in search2.Get())
                    {
                        // Both the physical drive name and a USB interface type must match, so a
                        // removable disk on another interface yields no serial.
                        if (object2["Name"].ToString().ToUpper().Equals(@"\\.\PHYSICALDRIVE" + diskIdx) && 
                            object2["InterfaceType"].ToString().ToUpper().Equals("USB"))
                        {
                            //取出PNPDeviceID裡第三個反斜線右方的SID
                            serialNumber = GetSerialNumberFromDeviceID(object2["PNPDeviceID"].ToString());
                            break;
                        }
                    }
                }

                // Stops at the first association that produced a serial.
                if (!serialNumber.Equals(string.Empty)) break;
            }

            return serialNumber;
        }

        /// <summary>
        /// Returns the text between the first two double quotes, such as the key value in a WMI
        /// reference path; with fewer than two quotes the Substring call throws.
        /// </summary>
        private static string GetValueInQuotes(string inValue)
        {
            // get the detail with in quotes

            int x = 0;
            int y = 0;
            x = inValue.IndexOf("\"");
            y = inValue.IndexOf("\"", x + 1);
            return inValue.Substring(x + 1, y - x - 1);
        }

        /// <summary>
        /// Takes the last backslash-separated segment, cuts it at the first '&amp;' and uppercases
        /// it. For example "USBSTOR\DISK&amp;VEN_A\xyz&amp;0" gives "XYZ".
        /// </summary>
        private static string GetSerialNumberFromDeviceID(string deviceId)
        {
            //取出Serial Number中第三個反斜線右方
            string[] split = deviceId.Split('\\');
            int index = split.Length - 1;

            string last = split[index];
            return last.Split('&')[0].ToUpper();
        }

        #endregion

        #endregion
    }
}
