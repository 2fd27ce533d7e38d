/*
 * The outcome of a security check, stored in one byte.
 */
namespace OBDENOR.Common.Security.Entity {
    public enum SecurityCheckResultType : byte {
        OK,//校验通过。
        UserEntryError,//校验失败。
        UseLimitError,//校验失败。授权次数达到限制。
        UseVersionError//校验失败。产品版本限制。
    }
}
