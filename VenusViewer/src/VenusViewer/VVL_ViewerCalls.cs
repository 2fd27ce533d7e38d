/*
 * Operations the viewer calls on VenusViewer, spread over many partial classes and backed by
 * VenusStore, the Vns model data and Module1's engine calls. Entity queries follow Parent links
 * and Children lists held in VenusStore, and settings are saved and recalled there under string
 * keys. The uint viewport overloads cast to int and forward to the int overloads. Image sizes come
 * from System.Drawing, and version and path from the entry assembly. Failures are mostly -1 and
 * success 0; a few methods give a 1/0 answer or pass the engine's status through.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

using VenusEngine;

// ビューワ（BridgeViewer）が呼ぶ VenusViewer の操作。描画・画像処理・動画はエンジンの仕事（スタンドインは
// 描かない：受け付けて成功、書き出しはエンジンのエラー -1）。
namespace VenusViewer
{
    partial class VVL_Initialize
    {
        /// <summary> エンジンのセキュリティキー（0：受理） </summary>
        public static unsafe int SetSecurityKey(VVL_AnsiString vKey)
        {
            // A null key is rejected before its pointer is converted; otherwise the engine's own
            // result is returned unchanged.
            if (vKey == null) return -1;
            return Module1.VI_SetSecurityKey(Module1.AnsiCString(vKey.pString));
        }
    }

    partial class VVL_EnvFile
    {
        /// <summary> システム環境の項目の値（無い項目は vValue をそのままにして -1） </summary>
        public static int SystemEnvLoad_byKey(VVL_AnsiString vKey, VVL_AnsiString vValue)
        {
            if (vKey == null || vValue == null) return -1;
            // Looked up under "system-env/" plus the key text; a stored value that is not a string
            // counts as missing.
            string sValue = VenusStore.Recall("system-env/" + vKey.sString) as string;
            if (sValue == null) return -1;
            vValue.sString = sValue;
            return 0;
        }
    }

    partial class VVL_Application
    {
        /// <summary> 実行ファイルのバージョン </summary>
        public static unsafe int GetExeVersion(int* pVer1, int* pVer2, int* pVer3, int* pVer4)
        {
            Assembly clExe = Assembly.GetEntryAssembly();
            // GetEntryAssembly may return null; then -1 is returned before any output is written.
            if (clExe == null) return -1;
            // All four version pointers are written without null checks, so callers must pass
            // valid addresses.
            Version v = clExe.GetName().Version;
            *pVer1 = v.Major;
            *pVer2 = v.Minor;
            *pVer3 = v.Build;
            *pVer4 = v.Revision;
            return 0;
        }

        /// <summary> 実行ファイルのフォルダ（末尾に区切り文字）と名前（null は取得しない） </summary>
        public static int GetExePath(VVL_AnsiString vPath, VVL_AnsiString vName)
        {
            Assembly clExe = Assembly.GetEntryAssembly();
            // Each output is optional; with no entry assembly the name becomes an empty string and
            // the call still returns 0.
            if (vPath != null) vPath.sString = AppDomain.CurrentDomain.BaseDirectory;
            if (vName != null) vName.sString = clExe == null ? "" : Path.GetFileName(clExe.Location);
            return 0;
        }
    }

    partial class VVL_Image
    {
        /// <summary> 画像ファイルの大きさ（読めない画像は -1） </summary>
        public static unsafe int GetImageSize(VVL_AnsiString vPath, int* pWidth, int* pHeight)
        {
            // The existence check turns a missing path into -1 without an exception; any other
            // load failure, such as an unreadable format, is caught below and also gives -1.
            if (vPath == null || !File.Exists(vPath.sString)) return -1;
            try
            {
                // Disposing the image releases the file that Image.FromFile keeps open.
                using (System.Drawing.Image clImage = System.Drawing.Image.FromFile(vPath.sString))
                {
                    *pWidth = clImage.Width;
                    *pHeight = clImage.Height;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns -1 for every input, and no mask file is written.
        /// </summary>
        public static int OutputMaskImageByColor(VVL_AnsiString vPath, VVL_AnsiString vMaskPath, int nR, int nG, int nB, int nRange) { return -1; }
    }

    partial class VVL_Color
    {
        /// <summary> 色番号の RGB（エンジンの色表）。色表が無ければ -1 </summary>
        public static unsafe int GetRGBfromIndex(int nIndex, uint* pR, uint* pG, uint* pB)
        {
            // The engine's status is passed through unchanged.
            return Module1.VB_GetColorRGB(nIndex, pR, pG, pB);
        }
    }

    partial class VVL_Entity
    {
        /// <summary> nParentId が nEntyId の親（先祖）なら 1、でなければ 0 </summary>
        public static int IsParent(int nEntyId, int nParentId)
        {
            // Tests each Parent before moving to it, so an entity is never its own parent. For a
            // chain C to B to A, IsParent(C, A) is 1 and IsParent(A, C) is 0. An unknown id, or
            // reaching a parent of -1, ends the walk with 0.
            Entity e = VenusStore.Get(nEntyId);
            while (e != null && e.Parent != -1)
            {
                if (e.Parent == nParentId) return 1;
                e = VenusStore.Get(e.Parent);
            }
            return 0;
        }

        /// <summary> 表示（nChild：配下も） </summary>
        public static int Show(int nEntyId, int nChild)
        {
            return SetShow(nEntyId, nChild, true);
        }

        public static int NoShow(int nEntyId, int nChild)
        {
            return SetShow(nEntyId, nChild, false);
        }

        /// <summary>
        /// Recurses depth-first through Children only when nChild is 1; any other value changes
        /// this entity alone. Child results are ignored, so a missing child id does not fail the
        /// call.
        /// </summary>
        private static int SetShow(int nEntyId, int nChild, bool bShow)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null) return -1;
            e.Show = bShow;
            if (nChild == 1)
                foreach (int n in e.Children) SetShow(n, 1, bShow);
            return 0;
        }
    }

    partial class VVL_Folder
    {
        /// <summary> フォルダの削除（中身ごと） </summary>
        public static int Delete(VVL_AnsiString vPath)
        {
            if (vPath == null || !Directory.Exists(vPath.sString)) return -1;
            // The recursive delete removes all contents; an exception from Directory.Delete is not
            // caught here and reaches the caller.
            Directory.Delete(vPath.sString, true);
            return 0;
        }
    }

    partial class VVL_GeometryData
    {
        public static unsafe int CreateSprite(int nSpaceId, VVL_AnsiString vName, int nTexture, VVL_FLAG vWrd, VVL_DPOINT3 vWinPos, VVL_DPOINT3 vWrdPos,
                                              double dWidth, double dHeight, double dScale, double dAngle, VVL_DPOINT3 vOffset, int* pSpriteId)
        {
            // Only the space id is checked. The new sprite entity is typed GEOM/EDIT/SPRITE under
            // that space, texture, positions, sizes and angle are not recorded, and a null name
            // becomes an empty string.
            if (VenusStore.Get(nSpaceId) == null) return -1;
            *pSpriteId = VenusStore.Create(nSpaceId, (int)VVL_ENTYTYPE.GEOM, (int)VVL_ENTYTYPE_MJR.EDIT, (int)VVL_ENTYTYPE_MNR_EDIT.SPRITE, vName == null ? "" : vName.sString);
            return 0;
        }

        public static unsafe int ModSprite(int nSpriteId, int* pShow, int* pTexture, int* pColor, int* pAlpha, VVL_FLAG vWrd, double* pWidth, double* pHeight, VVL_DPOINT3 vWinPos, VVL_DPOINT3 vWrdPos)
        {
            // Both ModSprite overloads only confirm that the sprite exists; none of the passed
            // values are stored.
            return VenusStore.Get(nSpriteId) == null ? -1 : 0;
        }

        public static int ModSprite(int nSpriteId, double dScale)
        {
            return VenusStore.Get(nSpriteId) == null ? -1 : 0;
        }
    }

    partial class VVL_Light
    {
        public static int SetPlanViewLight_Bright_ViewPntLight(float fBright)
        {
            // A fixed key holds one value, not one per rendering or viewport.
            VenusStore.Keep("plan-light-bright", fBright);
            return 0;
        }

        /// <summary> 視点光源の明るさ（設定されるまでは最大の 1.0） </summary>
        public static unsafe int GetPlanViewLight_Bright_ViewPntLight(float* pBright)
        {
            *pBright = VenusStore.Recall("plan-light-bright", 1.0f);
            return 0;
        }
    }

    partial class VVL_Movie
    {
        /// <summary> 画像列からの動画（AVI）作成はエンジン：スタンドインには書き出しが無い </summary>
        public static int Create(int nWidth, int nHeight, VVL_FLAG vCompress, VVL_AnsiString vCodec, int nFramePerSec, VVL_LONGs vFrames, VVL_TStringList vImages,
                                 VVL_AnsiString vOutPath, VVL_Delegate_CallBack_Movie vCallBack) { return -1; }
    }

    partial class VVL_ReadData_XML_Bridge
    {
        /// <summary> 干渉の確認済みフラグ（部材 nIndex の干渉 nDivIndex ごと。計画データの変更になる） </summary>
        public static int ModMemberHitCheckData(int nIndex, int nDivIndex, int nCheck)
        {
            VnsMember m = Vns.Member(nIndex);
            // nDivIndex must lie in 0 to Hits.Count-1; otherwise -1 is returned with nothing
            // changed.
            if (m == null || nDivIndex < 0 || nDivIndex >= m.Hits.Count) return -1;
            m.Hits[nDivIndex].Check = nCheck;
            // Reached only after the flag has been written.
            Module1.VI_PlanEdit();
            return 0;
        }

        /// <summary> 部材の種類 nKind（0:干渉 1:近傍 2:被り）の干渉がすべて確認済みなら 1、でなければ 0 </summary>
        public static int IsMemberHitChecked(int nEntyId, int nKind)
        {
            VnsMember m = Vns.Member(nEntyId);
            if (m == null) return 0;
            foreach (VnsHit h in m.Hits)
            {
                // Kind per hit: not near gives 0, near and overlapping gives 2, near otherwise
                // gives 1. The first unchecked hit of the requested kind returns 0; a member with
                // no such hits counts as checked (1), while an unknown member gives 0.
                int nHitKind = !h.IsNear ? 0 : Vns.IsOverlap(m, h) ? 2 : 1;
                if (nHitKind == nKind && h.Check == 0) return 0;
            }
            return 1;
        }

        /// <summary> ツリーに出さないプロパティ名（カンマ区切り） </summary>
        public static int GetNoShowPropertyData(VVL_AnsiString vNo)
        {
            VnsModel model = Vns.Model;
            if (vNo == null || model == null) return -1;
            // Joined with bare commas; an empty list gives an empty string and still returns 0.
            vNo.sString = string.Join(",", model.NoTreeProperties.ToArray());
            return 0;
        }
    }

    partial class VVL_Rendering
    {
        public static int SetDrawMode_PixelCut(int nPixelCut) { return 0; }
    }

    partial class VVL_Text
    {
        /// <summary> 「キーワード=値」を分ける（= が無ければ全体がキーワード） </summary>
        public static int DivAttr(VVL_AnsiString vTarget, VVL_AnsiString vKeyWord, VVL_AnsiString vValue)
        {
            if (vTarget == null) return -1;
            string s = vTarget.sString;
            // Splits at the first '=' only, so "a=b=c" gives keyword "a" and value "b=c", and "=x"
            // gives an empty keyword.
            int n = s.IndexOf('=');
            if (vKeyWord != null) vKeyWord.sString = n < 0 ? s : s.Substring(0, n);
            if (vValue != null) vValue.sString = n < 0 ? "" : s.Substring(n + 1);
            return 0;
        }

        /// <summary> カンマ区切りの nField 番目（1から）から nCount 個目までを実数に（読めなければ -1） </summary>
        public static unsafe int ToFloat(VVL_AnsiString vText, int nField, int nCount, float* pValue)
        {
            if (vText == null) return -1;
            // Only the field at nField is parsed and stored, using the invariant culture, so the
            // decimal mark must be '.'. For "1.5, 2, x", nField 2 gives 2.0; nField 3 fails to
            // parse, returning -1 with pValue untouched.
            string[] s = vText.sString.Split(',');
            float f;
            if (nField < 1 || nField > s.Length || !float.TryParse(s[nField - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return -1;
            *pValue = f;
            return 0;
        }
    }

    partial class VVL_Texture
    {
        public static unsafe int AddTexture(int nCateg, VVL_AnsiString vName, uint nWidth, uint nHeight, double dSizeS, double dSizeT, VVL_AnsiString vPath, int nMax, int* pTexture)
        {
            // A missing file sets *pTexture to -1 as well, so the caller does not read a leftover
            // id.
            if (vPath == null || !File.Exists(vPath.sString))
            {
                *pTexture = -1;
                return -1;
            }
            *pTexture = VenusStore.Create(-1, 0, 0, 0, vName == null ? "" : vName.sString);
            return 0;
        }
    }

    partial class VVL_ViewManage
    {
        // ビューワはビューポート番号を uint で渡す
        public static int GetViewpoint(uint nVport, VVL_DPOINT3 vV, VVL_DPOINT3 vRef, VVL_DVECT3 vUp)
        {
            return GetViewpoint((int)nVport, vV, vRef, vUp);
        }

        public static unsafe int SetViewpoint(uint nVport, VVL_DPOINT3 vV, VVL_DPOINT3 vRef)
        {
            DVECT3 tUp;
            // Keeps the current up vector of the current render area when the engine can report
            // one, otherwise falls back to +Z (0,0,1). Eye and reference pointers are null because
            // only the up vector is wanted.
            if (Module1.VI_Get3DVwCurEyes(Module1.g_nCurRendAreaId, (int)nVport, null, null, &tUp) != 0)
                tUp = new DVECT3 { u = 0, v = 0, n = 1 };
            // Dereferences pPnt of both arguments, so vV and vRef must hold valid points.
            return SetViewpoint((int)nVport, *vV.pPnt, *vRef.pPnt, tUp);
        }

        public static int ClippingOff(uint nVport)
        {
            return ClippingOff((int)nVport);
        }

        public static int SetClipping(uint nVport, int nClipNo, VVL_DVECT3 vDir, VVL_DPOINT3 vPos)
        {
            return SetClipping((int)nVport, nClipNo, vDir, vPos);
        }

        /// <summary> 視体積の頂点（8点） </summary>
        public static unsafe int GetViewVolumeVtx(uint nVport, VVL_DPOINT3s vPnts)
        {
            // The stack buffer holds the eight corners the int overload fills; nothing is appended
            // to vPnts if that call fails.
            DPOINT3* p = stackalloc DPOINT3[8];
            int nResult = GetViewVolumeVtx((int)nVport, p);
            if (nResult != 0) return nResult;
            // Appends rather than replaces, so points already in vPnts stay ahead of the eight
            // corners.
            for (int i = 0; i < 8; i++) Module1.Point3ArrayAdd(vPnts.pList, p + i);
            return 0;
        }

        /// <summary> 描画の空間（モデル・PMI・RC・分解）。スタンドインにはモデル空間だけがある（無い空間は -1） </summary>
        public static unsafe int GetRendInfoEx(int* pMdlEnty, int* pPmiEnty, int* pRcEnty, int* pSymEnty)
        {
            // Each pointer may be null; only the model space gets an id, and the other three are
            // set to -1.
            if (pMdlEnty != null) *pMdlEnty = Module1.ModelSpace();
            if (pPmiEnty != null) *pPmiEnty = -1;
            if (pRcEnty != null) *pRcEnty = -1;
            if (pSymEnty != null) *pSymEnty = -1;
            return 0;
        }
    }
}
