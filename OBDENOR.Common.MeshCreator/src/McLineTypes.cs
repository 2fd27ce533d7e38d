/*
 * Bit flags for the roles a line can play. Each single role owns one bit, so roles can be combined
 * with OR.
 */
using System;

namespace OBDENOR.Common.MeshCreator
{
    [Flags]
    public enum McLineTypes : byte
    {
        Empty = 0,
        FaceMemberOutwardLine = 0x01,
        FaceOutwardLine = 0x02,
        HoleLine = 0x04,
        Point = 0x08,
        PlateSide = 0x10,
        FaceMemberOutwardLine_OnlyFace = FaceMemberOutwardLine | PlateSide,
    } 
}
