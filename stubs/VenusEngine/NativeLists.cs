// Stand-in for the native Venus engine's list types: the growable arrays (VBsafeVC16<T> in the
// engine's headers, named here as VenusViewer's code names them) with the 32-bit layout VenusViewer reads:
// capacity (elements) at +0, count at +4, data pointer at +8, 12 bytes in all. The pointer is kept
// in 32 bits; the engine stand-in's memory lies below 2 GiB (see Memory.cs).
// The engine's typedef names of the same lists.
global using LONGs = IntArray;
global using ULONGs = UIntArray;
global using DOUBLEs = DoubleArray;
global using DPOINT3s = Point3Array;
global using DVECT3s = Vect3Array;
global using DVECT2s = Vect2Array;
global using DLINE2s = Line2Array;
global using DLINE3s = Line3Array;
global using DPOINT2s = Point2Array;

using System.Runtime.InteropServices;

/// <summary>整数の可変長配列（LONGs）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct IntArray
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public int* pData { get { return (int*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>符号なし整数の可変長配列（ULONGs）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct UIntArray
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public uint* pData { get { return (uint*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>実数の可変長配列（DOUBLEs）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct DoubleArray
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public double* pData { get { return (double*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>3次元点の可変長配列（DPOINT3s）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct Point3Array
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public DPOINT3* pData { get { return (DPOINT3*)_pData; } set { _pData = (uint)value; } }
    [FieldOffset(4)] public int nVertex;
    public DPOINT3* pList { get { return (DPOINT3*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>3次元ベクトルの可変長配列（DVECT3s）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct Vect3Array
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public DVECT3* pData { get { return (DVECT3*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>2次元ベクトルの可変長配列（DVECT2s）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct Vect2Array
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public DVECT2* pData { get { return (DVECT2*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>2次元線分の可変長配列（DLINE2s）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct Line2Array
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public DLINE2* pData { get { return (DLINE2*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>3次元線分の可変長配列（DLINE3s）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct Line3Array
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public DLINE3* pData { get { return (DLINE3*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>2次元点の可変長配列（DPOINT2s）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct Point2Array
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public DPOINT2* pData { get { return (DPOINT2*)_pData; } set { _pData = (uint)value; } }
    public DPOINT2* pList { get { return (DPOINT2*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>文字の可変長配列（CharArray）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct CharArray
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public int* pData { get { return (int*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>整数の可変長配列（eg）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct eg
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public int* pData { get { return (int*)_pData; } set { _pData = (uint)value; } }
}

/// <summary>部品図形の可変長配列（PartsFigureArray）</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct PartsFigureArray
{
    [FieldOffset(0)] public int nCapacity;
    [FieldOffset(4)] public uint nCount;
    [FieldOffset(8)] internal uint _pData;
    public ViPartsFigure* pData { get { return (ViPartsFigure*)_pData; } set { _pData = (uint)value; } }
}

