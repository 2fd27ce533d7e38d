/*
 * A server entry that pairs an IP and a MAC code, both written as XML attributes named IP and MAC.
 */
namespace OBDENOR.Common.Security.Entity {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public struct ServerMachineInfo {
        string ipAddress;
        string macAddressCode;

        /// <summary>
        /// Stores its arguments unchecked, so unlike the setters it can leave either field null, as
        /// a default instance does.
        /// </summary>
        public ServerMachineInfo(string ipAddress, string macAddressCode) {
            this.ipAddress = ipAddress;
            this.macAddressCode = macAddressCode;
        }

        [XmlAttribute("IP")]
        public string IPAddress {
            get { return ipAddress; }
            set {
                if (value == null)
                    ipAddress = String.Empty;
                else
                    ipAddress = value;
            }
        }

        [XmlAttribute("MAC")]
        public string MACAddressCode {
            get { return macAddressCode; }
            // Follows the same null-to-empty rule as the IP setter.
            set {
                if (value == null)
                    macAddressCode = string.Empty;
                else
                    macAddressCode = value;
            }
        }

    }
}
