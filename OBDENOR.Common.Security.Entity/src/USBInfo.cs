/*
 * A USB entry identified by one serial number code, written as a SerialNumber attribute.
 */
namespace OBDENOR.Common.Security.Entity {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public struct USBInfo {
        string serialNumberCode;

        /// <summary>
        /// Unlike the other identity structs, this constructor also turns null into empty, so only
        /// a default instance keeps null.
        /// </summary>
        public USBInfo(string serialNumberCode) {
            if (serialNumberCode == null)
                this.serialNumberCode = String.Empty;
            else
                this.serialNumberCode = serialNumberCode;
        }

        [XmlAttribute("SerialNumber")]
        public string SerialNumberCode {
            get { return serialNumberCode; }
            set {
                if (value == null)
                    serialNumberCode = String.Empty;
                else
                    serialNumberCode = value;
            }
        }

    }
}
