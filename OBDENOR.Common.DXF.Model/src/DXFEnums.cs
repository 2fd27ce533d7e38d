/*
 * Declares the version selector and the byte flag sets used for DXF records; each [Flags] member
 * is a single bit, so members combine with |, e.g. Freeze|Lock gives 5 and MirrorX|MirrorY gives
 * 6, and each zero member means no bits set.
 */
using System;

namespace OBDENOR.Common.DXF.Model
{
    public enum AutoCadVersions : int
    {
        AC1009 = 0,
        AC1018 = 1,
        AC1014 = 2,
    }

    [Flags]
    public enum EdgeVisibleTypes : byte
    {
        AllVisible = 0,
        Edge1NotVisible = 1,
        Edge2NotVisible = 2,
        Edge3NotVisible = 4,
        Edge4NotVisible = 8,
    }

    [Flags]
    public enum LayerFlagTypes : byte
    {
        On = 0,
        Freeze = 1,
        DefFreeze = 2,
        Lock = 4,
        XRef = 16,
        XRefOK = 32,
        EntityRef = 64,
    }

    [Flags]
    public enum TableItemFlagTypes : byte
    {
        Empty = 0,
        XRef = 16,
        XRefOK = 32,
        EntityRef = 64,
    }

    [Flags]
    public enum TextGenerationTypes : byte
    {
        Empty = 0,
        MirrorX = 2,
        MirrorY = 4,
    }
}
