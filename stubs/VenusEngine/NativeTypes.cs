// Stand-in for the native Venus engine's structures (the engine's C headers), with the members and
// the 32-bit layouts that VenusViewer's code reads and writes. Pointer members are kept in 32 bits, as the
// engine kept them; the memory the stand-in hands out lies below 2 GiB (see Memory.cs).
using System.Runtime.InteropServices;

/// <summary>3次元点</summary>
public struct DPOINT3 { public double x; public double y; public double z; }
/// <summary>3次元ベクトル</summary>
public struct DVECT3 { public double u; public double v; public double n; }
/// <summary>2次元点</summary>
public struct DPOINT2 { public double x; public double y; }
/// <summary>2次元ベクトル</summary>
public struct DVECT2 { public double u; public double v; }
/// <summary>3次元線分（始点, 終点）</summary>
public struct DLINE3 { public double x1; public double y1; public double z1; public double x2; public double y2; public double z2; }
/// <summary>2次元線分（始点, 終点）</summary>
public struct DLINE2 { public double x1; public double y1; public double x2; public double y2; }
/// <summary>2次元整数点（画素）</summary>
public struct NPOINT2 { public int x; public int y; }
/// <summary>3次元範囲（最小 x, y, z の後に最大 x, y, z）</summary>
public struct DBOX3 { public double dMinX; public double dMinY; public double dMinZ; public double dMaxX; public double dMaxY; public double dMaxZ; }

/// <summary>色（0..1）</summary>
public struct VB_RGBA { public double dR; public double dG; public double dB; public double dA; }

/// <summary>2次元直線の方程式 a*x + b*y + c = 0</summary>
public struct VM_LINE_2D_EQUAT { public double a; public double b; public double c; }

/// <summary>ループ（線分インデックスの範囲）</summary>
public struct VM_LOOP { public uint nStart; public uint nCount; public int nDirection; }

/// <summary>レイヤ：分類ごとに 1 バイトのレイヤ番号</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct VI_LAYER { }

/// <summary>レイヤ条件：先頭 1 バイトがフラグ、続いて 24 分類のレイヤ番号</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
public struct VG_LAYER_COND { }

/// <summary>直接属性（更新フラグ, 3 バイトのフラグ, 拡大・回転などの float）</summary>
[StructLayout(LayoutKind.Explicit, Size = 68)]
public struct VI_DIRECT_ATTR
{
    [FieldOffset(0)] public int nUpdFlag;
}

/// <summary>光源</summary>
public struct VD_LIGHT_NOTE_V2
{
    public short Lightno;
    public sbyte LightSw;
    public sbyte LightType;
    public double GlAmbR, GlAmbG, GlAmbB, GlAmbA;
    public double GlDifR, GlDifG, GlDifB, GlDifA;
    public double GlSpcR, GlSpcG, GlSpcB, GlSpcA;
    public double GlPosX, GlPosY, GlPosZ;
    public double GlSpotDirU, GlSpotDirV, GlSpotDirN;
    public double GlSpotExp, GlSpotCut;
    public double GlConstAtt, GlLinAtt, GlQuadAtt;
}

/// <summary>
/// 頂点群（ViPolygon3 と同じ配置）：頂点 Point3Array@168, テクスチャ座標 Vect2Array@192, 頂点インデックス UIntArray@204,
/// テクスチャ座標インデックス UIntArray@228, 数値 short@272,274,276。
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 280)]
public unsafe struct ViVtx3
{
    [FieldOffset(168)] public Point3Array vs;
    [FieldOffset(176)] internal uint _pPnt;
    public DPOINT3* pPnt { get { return (DPOINT3*)_pPnt; } set { _pPnt = (uint)value; } }
}

/// <summary>ポリゴン（ViVtx3 と同じ配置）</summary>
[StructLayout(LayoutKind.Explicit, Size = 280)]
public struct ViPolygon3
{
    [FieldOffset(168)] public Point3Array vs;
}

/// <summary>部品モデル</summary>
[StructLayout(LayoutKind.Sequential, Size = 280)]
public struct ViPartsMdl { }

/// <summary>部品ユニット（272 バイト）</summary>
[StructLayout(LayoutKind.Sequential, Size = 272)]
public struct ViPartsUnit { }

/// <summary>部品ユニットの可変長配列</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct ViPartsUnits { }

/// <summary>部品図形（24 バイト）</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ViPartsFigure { }

/// <summary>文字列リスト：AnsiString の std::vector（先頭, 末尾, 容量末尾）</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct TStringList { }

// Direct3D / D3DX
[StructLayout(LayoutKind.Sequential)]
public struct D3DXVECTOR3 { public float x; public float y; public float z; }
[StructLayout(LayoutKind.Sequential)]
public struct D3DXVECTOR4 { public float x; public float y; public float z; public float w; }
[StructLayout(LayoutKind.Sequential)]
public struct D3DXQUATERNION { public float x; public float y; public float z; public float w; }
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct D3DXMATRIX { }
[StructLayout(LayoutKind.Sequential)]
public struct D3DXPLANE { public float a; public float b; public float c; public float d; }
public struct IDxDiagProvider { }
public struct IDxDiagContainer { }

// Win32 / CRT
public struct HWND__ { public int unused; }
[StructLayout(LayoutKind.Sequential, Size = 28)]
public struct tagMSG { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct _iobuf { }
[StructLayout(LayoutKind.Sequential)]
public struct tm
{
    public int tm_sec, tm_min, tm_hour, tm_mday, tm_mon, tm_year, tm_wday, tm_yday, tm_isdst;
}

namespace std
{
    /// <summary>std::string：16 バイト未満は内部（SSO）、以上はヒープ（先頭に 32 ビットのポインタ）。長さ +16, 容量 +20。</summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct StdString { }
    /// <summary>std::wstring：容量 7 以下は内部。長さ +16, 容量 +20。</summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct StdWideString { }
    /// <summary>std::vector&lt;AnsiString&gt;：先頭 +0, 末尾 +4, 容量末尾 +8</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public struct AnsiStringVector { }
    /// <summary>vector の反復子（32 ビットのポインタ）</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct AnsiStringVectorIterator { }
    /// <summary>vector の const 反復子（32 ビットのポインタ）</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct AnsiStringVectorConstIterator { }
    /// <summary>allocator&lt;AnsiString&gt;（空）</summary>
    public struct AnsiStringAllocator { }
    /// <summary>allocator&lt;char&gt;（空）</summary>
    public struct CharAllocator { }
    public struct random_access_iterator_tag { }
    public struct _Nonscalar_ptr_iterator_tag { }
}

// Empty: VenusViewer's Bridge_Library files name it in a using directive.
namespace Framework { }
