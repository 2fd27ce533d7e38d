/*
 * A serializable local machine entry identified by one MAC code, written in XML as a MAC
 * attribute.
 */
namespace OBDENOR.Common.Security.Entity {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public struct LocalMachineInfo {
        string macAddressCode;

        public LocalMachineInfo(string macAddressCode) {
            this.macAddressCode = macAddressCode;
        }

        [XmlAttribute("MAC")]
        public string MACAddressCode {
            get { return macAddressCode; }
            // The setter maps null to empty, but the constructor and a default instance can still
            // leave the field null.
            set {
                if (value == null)
                    macAddressCode = string.Empty;
                else
                    macAddressCode = value;
            }
        }

    }
}
