/*
 * The ways a license can be checked, stored in one byte.
 */
namespace OBDENOR.Common.Security.Entity {
    public enum SecurityCheckType : byte {
        Local,
        Server,
        ServerWide,
        USBSerialNumber
    }
}
