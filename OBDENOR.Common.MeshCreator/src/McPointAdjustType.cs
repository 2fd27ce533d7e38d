/*
 * Three point-adjust levels stored in a byte, with NotAdjust as zero, the default.
 */
namespace OBDENOR.Common.MeshCreator
{
    enum McPointAdjustType : byte
    {
        NotAdjust = 0,
        MeshPointAdjust,
        MeshAndMemberPointAdjust,
    }
}
