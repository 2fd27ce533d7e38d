/*
 * Read-only pair of an IP address and a MAC address string. Both are stored as given, and a
 * default instance holds null for each.
 */
namespace OBDENOR.Common.Security.Entity {
    public struct AdapterInfo {
        string ipAddress;
        string macAddress;

        public AdapterInfo(string ipAddress, string macAddress) {
            this.ipAddress = ipAddress;
            this.macAddress = macAddress;
        }

        public string IPAddress {
            get { return ipAddress; }
        }

        public string MACAddress {
            get { return macAddress; }
        }

    }
}
