/*
 * Each of the five classes here owns one block of native memory sized to a bridge structure. The
 * constructor takes the block from Module1.@new, and Dispose returns it through
 * Module1.VB_FreePrivMem and nulls the public pointer, so a second Dispose finds null and does
 * nothing. The pointer stays public so callers can pass the block to native calls, while the
 * methods and properties read or write it in place. Properties and most methods check the pointer
 * first, so on a disposed wrapper the getters give 0 and the setters write nothing. The box class
 * keeps min/max corners for merging and point tests; the layer, condition and attribute classes
 * write raw byte offsets instead of named fields.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
    /// <summary>
    /// VB_CPPBridgeD3 DBOX3 メモリラッパー
    /// ローカル退避して利用
    /// </summary>
    public class VVL_DBOX3 : IDisposable
    {
        /// <summary>
        /// Points at the native DBOX3 this wrapper owns and becomes null after Dispose. Code that
        /// passes it to native calls must not keep it past Dispose.
        /// </summary>
        public unsafe DBOX3* pBox;

        /// <summary>
        /// ネイティブ領域を確保する（Dispose で解放）
        /// </summary>
        public unsafe VVL_DBOX3()
        {
            // The constructor sets no field itself, so call InitMinMax, InitZero or op_Assign
            // before relying on the values.
            pBox = (DBOX3*)Module1.@new((uint)sizeof(DBOX3));
        }

        /// <summary>
        /// DisposeMemory and FinalizeMemory both free the block once and null the pointer, so a
        /// repeated call falls through the null check.
        /// </summary>
        private unsafe void DisposeMemory()
        {
            if (pBox != null)
            {
                Module1.VB_FreePrivMem(pBox);
                pBox = null;
            }
        }
        private unsafe void FinalizeMemory()
        {
            if (pBox != null)
            {
                Module1.VB_FreePrivMem(pBox);
                pBox = null;
            }
        }
        /// <summary>
        /// disposing is true from the public Dispose; both branches free the block the same way, so
        /// the flag only chooses which helper runs.
        /// </summary>
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeMemory();
            }
            else
            {
                FinalizeMemory();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // The native block is already released, so the runtime is told not to run finalization
            // for this object.
            GC.SuppressFinalize(this);
        }

        // 許容誤差内で等しいか判定
        private static bool IsNear(double d1, double d2)
        {
            // The tolerance is absolute, not relative: IsNear(1.0, 1.00000005) is true, while near
            // 1e9 it amounts to almost exact equality. Taking max minus min keeps the difference
            // non-negative without Math.Abs. Two equal sentinels give 0, which is near.
            double dMax = (d1 > d2) ? d1 : d2;
            double dMin = (d1 < d2) ? d1 : d2;
            return (dMax - dMin) < 1e-07;
        }

        // DOBJ3構造体情報の初期化
        public unsafe void InitMinMax()
        {
            if (pBox != null)
            {
                // The sentinels make the box empty for merging: any real value is below MaxValue
                // and above MinValue, so the first Marge replaces all six fields. Example: after
                // this, merging a box with dMinX 3 and dMaxX 8 gives dMinX 3 and dMaxX 8.
                pBox->dMinX = double.MaxValue;
                pBox->dMinY = double.MaxValue;
                pBox->dMinZ = double.MaxValue;
                pBox->dMaxX = double.MinValue;
                pBox->dMaxY = double.MinValue;
                pBox->dMaxZ = double.MinValue;
            }
        }
        public unsafe void InitZero()
        {
            if (pBox != null)
            {
                // This gives a degenerate box at the origin, which IsZero reports as _TRUE. Unlike
                // InitMinMax, it is not an empty start for Marge, because 0 already counts as a
                // bound. Merging X 3..8 into it gives 0..8.
                pBox->dMinX = 0.0;
                pBox->dMinY = 0.0;
                pBox->dMinZ = 0.0;
                pBox->dMaxX = 0.0;
                pBox->dMaxY = 0.0;
                pBox->dMaxZ = 0.0;
            }
        }

        // DOBJ3構造体情報が初期化か判定
        public unsafe VVL_IS IsMinMax()
        {
            if (pBox != null)
            {
                // The six tests are joined by OR, so the box counts as still initialised if any
                // one field holds its sentinel. Example: after InitMinMax, setting only dMinX = 1
                // still gives _TRUE. A wrapper with no block gives _FALSE.
                if (IsNear(pBox->dMinX, double.MaxValue)
                || IsNear(pBox->dMinY, double.MaxValue)
                || IsNear(pBox->dMinZ, double.MaxValue)
                || IsNear(pBox->dMaxX, double.MinValue)
                || IsNear(pBox->dMaxY, double.MinValue)
                || IsNear(pBox->dMaxZ, double.MinValue))
                    return VVL_IS._TRUE;
            }
            return VVL_IS._FALSE;
        }

        // DOBJ3構造体情報がゼロ初期化か判定
        public unsafe VVL_IS IsZero()
        {
            if (pBox != null)
            {
                // The six tests are joined by AND, so one field outside 1e-7 of zero, such as
                // dMaxZ = 0.001, gives _FALSE. A disposed wrapper also gives _FALSE, even though
                // its properties read 0.
                if (IsNear(pBox->dMinX, 0.0)
                && IsNear(pBox->dMinY, 0.0)
                && IsNear(pBox->dMinZ, 0.0)
                && IsNear(pBox->dMaxX, 0.0)
                && IsNear(pBox->dMaxY, 0.0)
                && IsNear(pBox->dMaxZ, 0.0))
                    return VVL_IS._TRUE;
            }
            return VVL_IS._FALSE;
        }

        // DPOINT3最小最大を更新
        public unsafe void Marge(VVL_DBOX3 vIn)
        {
            // Marge grows this box to also enclose vIn, field by field, and only reads vIn.
            // Neither pointer is checked, so both wrappers must hold allocated memory.
            DBOX3* pBoxB;
            DBOX3* pBoxIn;
            pBoxB = pBox;
            pBoxIn = vIn.pBox;

            // A difference within 1e-7 keeps the current value, and only a clearly smaller
            // incoming min replaces it. Example: with current dMinX 2.0, an incoming 1.5 gives
            // 1.5, while an incoming 2.00000001 or 3.0 leaves 2.0.
            if (!IsNear(pBoxB->dMinX, pBoxIn->dMinX))
            {
                if (pBoxB->dMinX > pBoxIn->dMinX)
                    pBoxB->dMinX = pBoxIn->dMinX;
            }

            if (!IsNear(pBoxB->dMinY, pBoxIn->dMinY))
            {
                if (pBoxB->dMinY > pBoxIn->dMinY)
                    pBoxB->dMinY = pBoxIn->dMinY;
            }

            if (!IsNear(pBoxB->dMinZ, pBoxIn->dMinZ))
            {
                if (pBoxB->dMinZ > pBoxIn->dMinZ)
                    pBoxB->dMinZ = pBoxIn->dMinZ;
            }

            // The max fields mirror the min fields, so a clearly larger incoming value wins.
            // Example: dMaxX 5 merged with an incoming 7 becomes 7.
            if (!IsNear(pBoxB->dMaxX, pBoxIn->dMaxX))
            {
                if (pBoxB->dMaxX < pBoxIn->dMaxX)
                    pBoxB->dMaxX = pBoxIn->dMaxX;
            }

            if (!IsNear(pBoxB->dMaxY, pBoxIn->dMaxY))
            {
                if (pBoxB->dMaxY < pBoxIn->dMaxY)
                    pBoxB->dMaxY = pBoxIn->dMaxY;
            }

            if (!IsNear(pBoxB->dMaxZ, pBoxIn->dMaxZ))
            {
                if (pBoxB->dMaxZ < pBoxIn->dMaxZ)
                    pBoxB->dMaxZ = pBoxIn->dMaxZ;
            }
        }

        // DPOINT3中心座標取得
        public unsafe void GetCenter(VVL_DPOINT3 vIn)
        {
            // Writes the midpoint of each axis into vIn's point and returns nothing. Example:
            // dMinX 2 and dMaxX 6 give x = 4. A box still at the InitMinMax sentinels gives
            // MaxValue + MinValue = 0 on each axis. Nothing is written when either wrapper is
            // missing its memory.
            if (pBox != null && vIn != null)
            { 
                DPOINT3* pPnt;
                pPnt = vIn.pPnt;
                if (pPnt != null)
                    pPnt->x = (pBox->dMaxX + pBox->dMinX) * 0.5;
                // vIn.pPnt is read again before each axis, and each write is guarded on its own.
                pPnt = vIn.pPnt;
                if (pPnt != null)
                    pPnt->y = (pBox->dMaxY + pBox->dMinY) * 0.5;
                pPnt = vIn.pPnt;
                if (pPnt != null)
                    pPnt->z = (pBox->dMaxZ + pBox->dMinZ) * 0.5;
            }
        }
        // DPOINT3が範囲内か判定
        public unsafe VVL_IS IsIn(VVL_DPOINT3 vIn)
        {
            // All six bounds use strict comparisons, so a point on a face is outside: a box of
            // 0..10 on X with x = 10 gives _FALSE. x and y come through vIn.pPnt, with 0.0 if it
            // is null, while the z tests and the upper y bound go through vIn.z and vIn.y.
            if (pBox != null && vIn != null)
            {
                DPOINT3* pPnt = vIn.pPnt;
                double dX = (pPnt != null) ? pPnt->x : 0.0;
                if (pBox->dMinX < dX)
                {
                    double dY = (pPnt != null) ? pPnt->y : 0.0;
                    if (pBox->dMinY < dY && pBox->dMinZ < vIn.z)
                    {
                        if (pBox->dMaxX > dX && pBox->dMaxY > vIn.y && pBox->dMaxZ > vIn.z)
                        {
                            return VVL_IS._TRUE;
                        }
                    }
                }
            }
            return VVL_IS._FALSE;
        }
        /// <summary>
        /// Copies the six values into this wrapper's own block, so the two wrappers still own
        /// separate memory and can be disposed independently. It returns this so calls can chain.
        /// Nothing is copied when this wrapper has no memory or vIn is null; otherwise vIn's block
        /// must be allocated.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe VVL_DBOX3 op_Assign(VVL_DBOX3 vIn)
        {
            DBOX3* pBoxIn;
            DBOX3* pBoxB;
            pBoxB = pBox;
            if (pBoxB == null)
                return this;
            if (vIn == null)
                return this;
            pBoxIn = vIn.pBox;
            pBoxB->dMinX = pBoxIn->dMinX;
            pBoxB->dMinY = pBoxIn->dMinY;
            pBoxB->dMinZ = pBoxIn->dMinZ;
            pBoxB->dMaxX = pBoxIn->dMaxX;
            pBoxB->dMaxY = pBoxIn->dMaxY;
            pBoxB->dMaxZ = pBoxIn->dMaxZ;
            return this;
        }
        #region プロパティ
        /// <summary>
        /// All six properties follow one pattern: with no block, whether never allocated or
        /// disposed, the getter returns 0.0 and the setter drops the value. No order between min
        /// and max is enforced here, so Marge and IsIn work on the values exactly as stored.
        /// </summary>
        public unsafe double dMinX
        {
            get
            {
                if (pBox != null)
                    return pBox->dMinX;
                return 0.0;
            }
            set
            {
                if (pBox != null)
                    pBox->dMinX = value;
            }
        }
        public unsafe double dMinY
        {
            get
            {
                if (pBox != null)
                    return pBox->dMinY;
                return 0.0;
            }
            set
            {
                if (pBox != null)
                    pBox->dMinY = value;
            }
        }
        public unsafe double dMinZ
        {
            get
            {
                if (pBox != null)
                    return pBox->dMinZ;
                return 0.0;
            }
            set
            {
                if (pBox != null)
                    pBox->dMinZ = value;
            }
        }
        public unsafe double dMaxX
        {
            get
            {
                if (pBox != null)
                    return pBox->dMaxX;
                return 0.0;
            }
            set
            {
                if (pBox != null)
                    pBox->dMaxX = value;
            }
        }
        public unsafe double dMaxY
        {
            get
            {
                if (pBox != null)
                    return pBox->dMaxY;
                return 0.0;
            }
            set
            {
                if (pBox != null)
                    pBox->dMaxY = value;
            }
        }
        public unsafe double dMaxZ
        {
            get
            {
                if (pBox != null)
                    return pBox->dMaxZ;
                return 0.0;
            }
            set
            {
                if (pBox != null)
                    pBox->dMaxZ = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// VB_CPPBridgeD3 VI_LAYER メモリラッパー
    /// ローカル退避して利用
    /// </summary>
    public class VVL_VI_LAYER : IDisposable
    {
        /// <summary>
        /// This is the native VI_LAYER block the wrapper owns; Set writes into it by byte offset
        /// rather than by field.
        /// </summary>
        public unsafe VI_LAYER* pLayer;

        /// <summary>
        /// ネイティブ領域を確保する（Dispose で解放）
        /// </summary>
        public unsafe VVL_VI_LAYER()
        {
            // The constructor sets no field, and Set touches only the single byte it is given.
            pLayer = (VI_LAYER*)Module1.@new((uint)sizeof(VI_LAYER));
        }
        /// <summary>
        /// Uses the same free-once-and-null pattern as VVL_DBOX3.
        /// </summary>
        private unsafe void DisposeMemory()
        {
            if (pLayer != null)
            {
                Module1.VB_FreePrivMem(pLayer);
                pLayer = null;
            }
        }
        private unsafe void FinalizeMemory()
        {
            if (pLayer != null)
            {
                Module1.VB_FreePrivMem(pLayer);
                pLayer = null;
            }
        }
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeMemory();
            }
            else
            {
                FinalizeMemory();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //レイヤーNo直接設定
        public unsafe int Set(int nCateg, int nEntry)
        {

            // Writes the low 8 bits of nEntry, as a signed byte, at byte offset nCateg from the
            // start of the block, so callers must keep nCateg inside VI_LAYER. Example: Set(3, 5)
            // stores 5 in byte 3, and an nEntry of 200 stores the bit pattern 0xC8. It returns 0
            // whether or not anything was written.
            if (pLayer != null)
            {
                *((SByte*)pLayer + nCateg) = (SByte)nEntry;
            }
            return 0;
        }
    }

    /// <summary>
    /// VB_CPPBridgeD3 VG_LAYER_COND メモリラッパー
    /// ローカル退避して利用
    /// </summary>
    public class VVL_VI_LAYER_COND : IDisposable
    {
        /// <summary>
        /// This is the native VG_LAYER_COND block the wrapper owns; Set addresses it by byte
        /// offset.
        /// </summary>
        public unsafe VG_LAYER_COND* pCond;

        /// <summary>
        /// ネイティブ領域を確保する（Dispose で解放）
        /// </summary>
        public unsafe VVL_VI_LAYER_COND()
        {
            pCond = (VG_LAYER_COND*)Module1.@new((uint)sizeof(VG_LAYER_COND));
        }

        private unsafe void DisposeMemory()
        {
            if (pCond != null)
            {
                Module1.VB_FreePrivMem(pCond);
                pCond = null;
            }
        }
        private unsafe void FinalizeMemory()
        {
            if (pCond != null)
            {
                Module1.VB_FreePrivMem(pCond);
                pCond = null;
            }
        }
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeMemory();
            }
            else
            {
                FinalizeMemory();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //レイヤーNo直接設定
        public unsafe int Set(int nFlg, int nCateg, int nNo)
        {
            if (pCond != null)
            {
                // Only nCateg values 0..23 are accepted, and they map to bytes 1..24. Byte 0 holds
                // nFlg and is rewritten on every accepted call. Example: Set(1, 0, 7) stores 1 in
                // byte 0 and 7 in byte 1, while Set(1, 24, 7) writes nothing. Both values keep
                // only their low 8 bits. The return is always 0, so a caller cannot tell a
                // rejected nCateg from success.
                if (nCateg >= 0 && nCateg <= 23)
                {
                    *((SByte*)(pCond)) = (SByte)nFlg;
                    *((SByte*)pCond + nCateg + 1) = (SByte)nNo;
                }
            }
            return 0;
        }
    }


    /// <summary>
    /// VB_CPPBridgeD3 VI_DIRECT_ATTR メモリラッパー
    /// ローカル退避して利用
    /// </summary>
    public class VVL_VI_DIRECT_ATTR : IDisposable
    {
        /// <summary>
        /// The block is addressed below by byte offset. Offset 0 holds an int flag and bytes 4..6
        /// hold the colour. Singles sit at 12..64, in groups of three for ambient at 12..20,
        /// diffuse at 24..32, specular at 36..44 and emissive at 48..56, as the setter names call
        /// them. One more single sits at 60, and the alpha value is at 64.
        /// </summary>
        public unsafe VI_DIRECT_ATTR* pAttr;

        /// <summary>
        /// ネイティブ領域を確保する（Dispose で解放）
        /// </summary>
        public unsafe VVL_VI_DIRECT_ATTR()
        {
            pAttr = (VI_DIRECT_ATTR*)Module1.@new((uint)sizeof(VI_DIRECT_ATTR));
        }

        private unsafe void DisposeMemory()
        {
            if (pAttr != null)
            {
                Module1.VB_FreePrivMem(pAttr);
                pAttr = null;
            }
        }
        private unsafe void FinalizeMemory()
        {
            if (pAttr != null)
            {
                Module1.VB_FreePrivMem(pAttr);
                pAttr = null;
            }
        }
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeMemory();
            }
            else
            {
                FinalizeMemory();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // 色の編集
        public unsafe int SetColor(VVL_IS vSave, UInt32 nR, UInt32 nG, UInt32 nB)
        {
            // Sets the int at offset 0 to 1 for _TRUE and 0 otherwise, then stores the low 8 bits
            // of each channel, so values above 255 wrap: an nR of 300 stores 44. The material
            // floats are left untouched.
            if (pAttr != null)
            {
                *(int*)pAttr = (vSave == VVL_IS._TRUE) ? 1 : 0;        // 永続化
                *((SByte*)pAttr + 4) = (SByte)nR;    // 赤
                *((SByte*)pAttr + 5) = (SByte)nG;    // 緑
                *((SByte*)pAttr + 6) = (SByte)nB;    // 青
            }
            return 0;
        }

        // 色情報の取得
        public unsafe int GetColor(UInt32* pR, UInt32* pG, UInt32* pB)
        {
            // Reads the same three bytes as unsigned values, so a channel set to 200 comes back as
            // 200. The three pointers must be writable, and they are left unchanged when there is
            // no block.
            if (pAttr != null)
            {
                *pR = *((Byte*)pAttr + 4);
                *pG = *((Byte*)pAttr + 5);
                *pB = *((Byte*)pAttr + 6);
            }
            return 0;
        }

        // 透過情報の取得
        public unsafe int GetAlpha(UInt32* pA)
        {
            // Adding 16 to a Single pointer steps 16 floats, which is byte 64, the value that
            // SetAlpha and SetMatAll write. The 0..1 float is scaled by 255 and truncated, so 0.5
            // gives 127 and 1.0 gives 255.
            if (pAttr != null)
            {
                *pA = (UInt32)(*((Single*)pAttr + 16) * 255.0);
            }
            return 0;
        }


        // マテリアル情（色）の編集
        public unsafe int SetMatAll(VVL_IS vSave, UInt32 nR, UInt32 nG, UInt32 nB)
        {
            // Writes the flag as SetColor does, then writes the same colour as floats into all
            // four groups. The colour bytes at 4..6 are not written.
            if (pAttr != null)
            {
                *(int*)pAttr = (vSave == VVL_IS._TRUE) ? 1 : 0;        // 永続化
                // Each channel is cut to a byte and then divided by 255: 255 gives 1.0, 128 gives
                // about 0.502, and 300 wraps to 44, which gives about 0.173.
                Single vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 12) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 16) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 20) = vF;
                vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 24) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 28) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 32) = vF;
                vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 36) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 40) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 44) = vF;
                vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 48) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 52) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 56) = vF;

                // Offset 60 gets a fixed 10.0 and offset 64 gets a fixed 1.0, so GetAlpha returns
                // 255 after this call.
                vF = (Single)10.0;
                *(Single*)((Byte*)pAttr + 60) = vF;

                vF = (Single)1.0;
                *(Single*)((Byte*)pAttr + 64) = vF;
            }
            return 0;
        }

        public unsafe int SetMatAmb(UInt32 nR, UInt32 nG, UInt32 nB)
        {
            // Uses the same conversion as SetMatAll but only for the group at 12..20. The flag at
            // 0, the other groups and the alpha value keep their values.
            if (pAttr != null)
            {
                Single vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 12) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 16) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 20) = vF;
            }
            return 0;
        }

        public unsafe int SetMatDif(UInt32 nR, UInt32 nG, UInt32 nB)
        {
            // Writes only the group at 24..32, with the same byte cut and division by 255.
            if (pAttr != null)
            {
                Single vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 24) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 28) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 32) = vF;
            }
            return 0;
        }

        public unsafe int SetMatSpe(UInt32 nR, UInt32 nG, UInt32 nB)
        {
            // Writes only the group at 36..44, with the same byte cut and division by 255.
            if (pAttr != null)
            {
                Single vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 36) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 40) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 44) = vF;
            }
            return 0;
        }

        public unsafe int SetMatEmi(UInt32 nR, UInt32 nG, UInt32 nB)
        {
            // Writes only the group at 48..56, with the same byte cut and division by 255.
            if (pAttr != null)
            {
                Single vF = (Single)((Double)(Byte)nR / 255.0);
                *(Single*)((Byte*)pAttr + 48) = vF;
                vF = (Single)((Double)(Byte)nG / 255.0);
                *(Single*)((Byte*)pAttr + 52) = vF;
                vF = (Single)((Double)(Byte)nB / 255.0);
                *(Single*)((Byte*)pAttr + 56) = vF;
            }
            return 0;
        }


        // 透明度（0~255）
        public unsafe int SetAlpha(UInt32 nA)
        {
            // Cuts nA to a byte and stores nA/255 as a float at byte 64: 255 gives 1.0, 0 gives
            // 0.0, and 256 wraps to 0.
            if (pAttr != null)
            {
                Single vF = (Single)((Double)(Byte)nA / 255.0);
                *(Single*)((Byte*)pAttr + 64) = vF;
            }
            return 0;
        }


        /// <summary>
        /// Copies from vSrc into this wrapper: the flag, the colour
        /// bytes 4..6 and the floats at bytes 12..67. Bytes 7..11 are not copied. vSrc must hold
        /// allocated memory.
        /// </summary>
        public unsafe int CopyFrom(VVL_VI_DIRECT_ATTR vSrc)
        {
            // Nothing is copied when this wrapper has no block, and 0 is returned either way. Each
            // wrapper keeps its own block after the copy.
            if (pAttr != null)
            { 
                *((Int32*)pAttr) = *((Int32*)vSrc.pAttr);
                *((Byte*)pAttr + 4) = *((Byte*)vSrc.pAttr + 4);
                *((Byte*)pAttr + 5) = *((Byte*)vSrc.pAttr + 5);
                *((Byte*)pAttr + 6) = *((Byte*)vSrc.pAttr + 6);
                // pSrc is vSrc.pAttr, so the float copies read the same block under either name.
                VI_DIRECT_ATTR* pSrc = vSrc.pAttr;
                *(Single*)((Byte*)pAttr + 12) = *(Single*)((Byte*)pSrc + 12);
                *(Single*)((Byte*)pAttr + 16) = *(Single*)((Byte*)pSrc + 16);
                *(Single*)((Byte*)pAttr + 20) = *(Single*)((Byte*)pSrc + 20);
                *(Single*)((Byte*)pAttr + 24) = *(Single*)((Byte*)pSrc + 24);
                *(Single*)((Byte*)pAttr + 28) = *(Single*)((Byte*)pSrc + 28);
                *(Single*)((Byte*)pAttr + 32) = *(Single*)((Byte*)pSrc + 32);
                *(Single*)((Byte*)pAttr + 36) = *(Single*)((Byte*)pSrc + 36);
                *(Single*)((Byte*)pAttr + 40) = *(Single*)((Byte*)pSrc + 40);
                *(Single*)((Byte*)pAttr + 44) = *(Single*)((Byte*)pSrc + 44);
                *(Single*)((Byte*)pAttr + 48) = *(Single*)((Byte*)pSrc + 48);
                *(Single*)((Byte*)pAttr + 52) = *(Single*)((Byte*)pSrc + 52);
                *(Single*)((Byte*)pAttr + 56) = *(Single*)((Byte*)pSrc + 56);
                *(Single*)((Byte*)pAttr + 60) = *(Single*)((Byte*)pSrc + 60);
                *(Single*)((Byte*)pAttr + 64) = *(Single*)((Byte*)vSrc.pAttr + 64);
            }
            return 0;
        }
    }


    /// <summary>
    /// VB_CPPBridgeD3 VB_RGBA メモリラッパー
    /// ローカル退避して利用
    /// </summary>
    public class VVL_RGBA : IDisposable
    {
        /// <summary>
        /// This is the native VB_RGBA block of four double channels that the wrapper owns.
        /// </summary>
        public unsafe VB_RGBA* pVal;

        /// <summary>
        /// ネイティブ領域を確保する（Dispose で解放）
        /// </summary>
        public unsafe VVL_RGBA()
        {
            // The constructor sets no channel, so assign all four properties before reading them.
            pVal = (VB_RGBA*)Module1.@new((uint)sizeof(VB_RGBA));
        }

        private unsafe void DisposeMemory()
        {
            if (pVal != null)
            {
                Module1.VB_FreePrivMem(pVal);
                pVal = null;
            }
        }
        private unsafe void FinalizeMemory()
        {
            if (pVal != null)
            {
                Module1.VB_FreePrivMem(pVal);
                pVal = null;
            }
        }
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeMemory();
            }
            else
            {
                FinalizeMemory();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #region プロパティ
        /// <summary>
        /// With no block, the getters return 0.0 and the setters drop the value. No range is
        /// enforced on any channel.
        /// </summary>
        public unsafe double dR
        {
            get
            {
                if (pVal != null)
                    return pVal->dR;
                return 0.0;
            }
            set
            {
                if (pVal != null)
                    pVal->dR = value;
            }
        }
        public unsafe double dG
        {
            get
            {
                if (pVal != null)
                    return pVal->dG;
                return 0.0;
            }
            set
            {
                if (pVal != null)
                    pVal->dG = value;
            }
        }
        public unsafe double dB
        {
            get
            {
                if (pVal != null)
                    return pVal->dB;
                return 0.0;
            }
            set
            {
                if (pVal != null)
                    pVal->dB = value;
            }
        }
        public unsafe double dA
        {
            get
            {
                if (pVal != null)
                    return pVal->dA;
                return 0.0;
            }
            set
            {
                if (pVal != null)
                    pVal->dA = value;
            }
        }
        #endregion

    }

}
