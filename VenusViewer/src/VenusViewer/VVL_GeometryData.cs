/*
 * Static wrappers let managed callers pass VVL_ wrapper objects and enums to the pointer-and-int
 * overloads of the geometry routines. These cover parts objects, free lines, window lines, points,
 * text, sweep objects, object transforms, direct attributes, sprites and bounding boxes. A wrapper
 * either checks its required wrapper arguments for null and returns -1 before any call, or turns
 * an absent optional wrapper into a null pointer. It then unwraps pointers such as pPnt, pDir,
 * pList, pBox or pString and forwards them, casting enum arguments to int or sbyte. Some methods
 * call Module1 routines directly, and Dispose(true) runs Delete, whose body is empty.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
    public partial class VVL_GeometryData : System.IDisposable
    {
        /*************************************
         * 概形データ処理
         *************************************/

        // コンストラクタ
        private VVL_GeometryData()
        {
            // The constructor is private, so instances can only be created from inside the class;
            // it runs Init_a.
            Init_a();
        }

        //======= 破棄
        private void Delete()
        {
        }

        // Module2.VI_Init()コールで生成されるデータ等の初期化を行う
        private void Init()
        {
            // Init repeats the constructor's Init_a call and, unlike VVL_GraphicEnv.Init, does not
            // call Term_a first.
            Init_a();
        }

        //Module2.VI_Term_a()コールで生成したデータ処理等を終了する
        private void Term_a()
        {
        }

        // 指定された部品がパーツ構内データであるか識別する
        // 結果    i>0Byはパーツ構内データID
        //         i<0Byは当該データは該当せず
        public static unsafe int IsPartsObj(int nPartsObjectId)
        {
            // The result starts at 1 and flips to -1 when VI_GetPartsObj returns nonzero, so the
            // id counts as a parts object only when that call returns 0; 1 and -1 are the only
            // possible results.
            int i = 1;

            //指定部品が存在しない場合
            if (Module1.VI_GetPartsObj(nPartsObjectId, 0, 0, 0) != 0)
            {
                i = (-i);
            }

            return i;
        }

        // 部品Objクラス用情報取得
        public unsafe static int GetPartsObj_Info(int nPartsObjectId, VVL_DPOINT3 vPosR, VVL_DPOINT3 vPosA, VVL_DVECT3 vScale, VVL_DVECT3 vRotAngle, VVL_DVECT3 vRotAxis1, VVL_DVECT3 vRotAxis2, VVL_DVECT3 vRotAxis3)
        {
            // Each optional wrapper left null becomes a null pointer, so a caller can ask for any
            // subset of the seven values; a non-null wrapper passes its pPnt or pDir pointer
            // through.
            DPOINT3* pPosR = null;
            DPOINT3* pPosA = null;
            DVECT3* pScale = null;
            DVECT3* pRotAngle = null;
            DVECT3* pRotAxis1 = null;
            DVECT3* pRotAxis2 = null;
            DVECT3* pRotAxis3 = null;

            if (vPosR != null)
            {
                pPosR = vPosR.pPnt;
            }
            if (vPosA != null)
            {
                pPosA = vPosA.pPnt;
            }
            if (vScale != null)
            {
                pScale = vScale.pDir;
            }
            if (vRotAngle != null)
            {
                pRotAngle = vRotAngle.pDir;
            }
            if (vRotAxis1 != null)
            {
                pRotAxis1 = vRotAxis1.pDir;
            }
            if (vRotAxis2 != null)
            {
                pRotAxis2 = vRotAxis2.pDir;
            }
            if (vRotAxis3 != null)
            {
                pRotAxis3 = vRotAxis3.pDir;
            }

            // This resolves to the overload taking raw DPOINT3 and DVECT3 pointers, and that
            // overload's result is returned unchanged.
            return GetPartsObj_Info(nPartsObjectId, pPosR, pPosA, pScale, pRotAngle, pRotAxis1, pRotAxis2, pRotAxis3);
        }

        // 部品Obj変更処理（部分０モデル用拡張機能）（部品モデルを構成する幾何要素に対して使用可）
        public static int ModPartsObj_1Attr_Tex(int nPartsObjID, int nUnitID, int nTexture, VVL_TEXTUREBLEND vBlendMode)
        {
            // The blend mode is cast to int so the int overload is picked; without the cast this
            // call would resolve back to this same method and recurse.
            return ModPartsObj_1Attr_Tex(nPartsObjID, nUnitID, nTexture, (int)vBlendMode);
        }

        // 部品Objクラス用情報取得
        public unsafe static int GetPartsObj_AllAttr(int nPartsObjID, VVL_LONGs vUnitIds, VVL_LONGs vColors, VVL_LONGs vMaterials, VVL_LONGs vTextures)
        {
            // As with GetPartsObj_Info, each absent list wrapper becomes a null IntArray pointer,
            // and a present one passes its pList.
            IntArray* pUnitIds = null;
            IntArray* pColors = null;
            IntArray* pMaterials = null;
            IntArray* pTextures = null;

            if (vUnitIds != null)
            {
                pUnitIds = vUnitIds.pList;
            }
            if (vColors != null)
            {
                pColors = vColors.pList;
            }
            if (vMaterials != null)
            {
                pMaterials = vMaterials.pList;
            }
            if (vTextures != null)
            {
                pTextures = vTextures.pList;
            }

            return GetPartsObj_AllAttr(nPartsObjID, pUnitIds, pColors, pMaterials, pTextures);
        }

        // 部品Obj変更処理（部分０モデル用拡張機能）
        public static int ModPartsObj_AllAttr_Tex(int nPartsObjID, int nTexture, VVL_TEXTUREBLEND vBlendMode)
        {
            return ModPartsObj_AllAttr_Tex(nPartsObjID, nTexture, (int)vBlendMode);
        }

        // 部品Obj (部分０モデルのUnitId)指定による単位名での部品名取得
        public unsafe static int GetPartsObj_NameFromUnitId(int nPartsObjID, int nUnitId, VVL_AnsiString vUnitName)
        {
            // The name buffer is required here, unlike the optional outputs above; a null wrapper
            // returns -1 without any call.
            if (vUnitName == null)
            {
                return -1;
            }
            return GetPartsObj_NameFromUnitId(nPartsObjID, nUnitId, vUnitName.pString);
        }

        // 部品Obj (部分０モデル全体の)現在Viewの直辺ボックス取得
        public unsafe static int GetPartsObj_CurBBOX(int nPartsObjID, VVL_DBOX3 vBox)
        {
            // A null box wrapper returns -1; otherwise its pBox goes to the pointer overload.
            if (vBox == null)
            {
                return -1;
            }
            return GetPartsObj_CurBBOX(nPartsObjID, vBox.pBox);
        }

        // 部品Obj (部分０モデルのUnitId)指定による現在Viewのボックス取得
        public unsafe static int GetUnit_CurBBOX(int nPartsObjID, int nUnitID, VVL_DBOX3 vBox)
        {
            if (vBox == null)
            {
                return -1;
            }
            return GetUnit_CurBBOX(nPartsObjID, nUnitID, vBox.pBox);
        }

        // 部品Obj (部分０モデルのUnitId)指定によるボックス取得
        public unsafe static int GetPartsObj_BBOX_byID(int nPartsObjID, VVL_DBOX3 vBox)
        {
            if (vBox == null)
            {
                return -1;
            }
            return GetPartsObj_BBOX_byID(nPartsObjID, vBox.pBox);
        }

        // 部品Obj (部分０モデルのUnitId)指定によるファイル名取得
        public unsafe static int GetPartsObj_File(int nPartsObjID, VVL_AnsiString vPath)
        {
            if (vPath == null)
            {
                return -1;
            }
            return GetPartsObj_File(nPartsObjID, vPath.pString);
        }

        // 部品Obj (部分０モデルのUnitId)指定でShow設定
        public static int ModPartsObj_Show(int nPartsObjID, int nUnitID)
        {
            // The result of VI_PartsObj_Show is not read, so this wrapper returns 0 whatever
            // happens.
            Module1.VI_PartsObj_Show(nPartsObjID, nUnitID);

            return 0;
        }

        // 部品Obj (部分０モデルのUnitId)指定でNoShow設定
        public static int ModPartsObj_NoShow(int nPartsObjID, int nUnitID)
        {
            // As with ModPartsObj_Show, the VI_PartsObj_Noshow result is discarded and 0 is
            // returned.
            Module1.VI_PartsObj_Noshow(nPartsObjID, nUnitID);

            return 0;
        }

        //自由線データ生成
        public unsafe static int CreateLine_FromData(int nSpaceId, int nNumOfVtx, VVL_AnsiString vName, VVL_DPOINT3s vV, int* pLineId)
        {
            DPOINT3* pV;
            sbyte* pName;

            if (vName == null)
            {
                return -1;
            }
            if (vV == null)
            {
                return -1;
            }
            // Vertices are taken from the point array's inner pList, while nNumOfVtx is forwarded
            // exactly as the caller gave it, separate from the array's own count.
            pV = vV.pList->pList;

            AnsiString* pNameStr = vName.pString;
            // This reads a uint at byte offset 20 of the AnsiString. When that value is 16 or
            // more, the structure's first field is dereferenced as a pointer to the characters;
            // otherwise the characters are read in place from the structure's start. For example,
            // a value of 15 takes the in-place branch and 16 takes the pointer branch.
            if (16u <= *(uint*)((byte*)pNameStr + 20))
            {
                pName = *(sbyte**)pNameStr;
            }
            else
            {
                pName = (sbyte*)pNameStr;
            }

            // A plain sbyte pointer to the characters is forwarded, so the receiving overload gets
            // raw bytes rather than the AnsiString.
            return CreateLine_FromData(nSpaceId, nNumOfVtx, pName, pV, pLineId);
        }

        //自由線データ生成
        public unsafe static int CreateLine_FromData(int nSpaceId, int nNumOfVtx, VVL_AnsiString vName, VVL_ViVtx3 vV, int* pLineId)
        {
            DPOINT3* pV;
            sbyte* pName;

            if (vName == null)
            {
                return -1;
            }
            if (vV == null)
            {
                return -1;
            }
            // Here the vertices come from the ViVtx3's pPnt instead of a point array's pList;
            // everything else matches the DPOINT3s overload.
            pV = vV.pVtx->pPnt;

            AnsiString* pNameStr = vName.pString;
            // This is the same offset-20 test as in the DPOINT3s overload, choosing between the
            // indirect and the in-place character pointer.
            if (16u <= *(uint*)((byte*)pNameStr + 20))
            {
                pName = *(sbyte**)pNameStr;
            }
            else
            {
                pName = (sbyte*)pNameStr;
            }

            return CreateLine_FromData(nSpaceId, nNumOfVtx, pName, pV, pLineId);
        }

        // 線の表示/非表示を設定する
        public static int SetLineShowFlg(int nLineId, VVL_FLAG vShowFlg)
        {
            return SetLineShowFlg(nLineId, (int)vShowFlg);
        }

        // 線のVtxデータを取得
        public unsafe static int GetLinePos(int nLineId, int nLineCount, DPOINT3* pPos)
        {
            // Each GetLinePos overload fills exactly one output form of the five-argument call: a
            // raw DPOINT3 buffer with its count, a Point3Array, or a ViVtx3. It passes null or 0
            // in the other slots.
            return GetLinePos(nLineId, null, null, nLineCount, pPos);
        }

        // 線のVtxデータを取得
        public unsafe static int GetLinePos(int nLineId, Point3Array* pPnts)
        {
            return GetLinePos(nLineId, null, pPnts, 0, null);
        }

        // 線のVtxデータを取得
        public unsafe static int GetLinePos(int nLineId, VVL_DPOINT3s vPnts)
        {
            if (vPnts == null)
            {
                return -1;
            }
            // A null wrapper returns -1 before its list pointer is read.
            Point3Array* pPnts = vPnts.pList;
            return GetLinePos(nLineId, null, pPnts, 0, null);
        }

        // 線のVtxデータを取得
        public unsafe static int GetLinePos(int nLineId, ViVtx3* pVtx)
        {
            return GetLinePos(nLineId, pVtx, null, 0, null);
        }

        // 線のVtxデータを取得
        public unsafe static int GetLinePos(int nLineId, VVL_ViVtx3 vVtx)
        {
            if (vVtx == null)
            {
                return -1;
            }
            ViVtx3* pVtx = vVtx.pVtx;
            return GetLinePos(nLineId, pVtx, null, 0, null);
        }

        // 自由線のPos変更（直接変更を行う）
        public unsafe static int ModLinePos_Direct(int nLineId, int nNumOfVtx, VVL_DPOINT3s vVtx)
        {
            if (vVtx == null)
            {
                return -1;
            }
            // The DPOINT3s form passes pList->pList, a pointer to the first point, together with
            // the caller's nNumOfVtx.
            DPOINT3* pVtx = vVtx.pList->pList;
            return ModLinePos_Direct(nLineId, nNumOfVtx, pVtx);
        }

        // 自由線のPos変更（直接変更を行う）
        public unsafe static int ModLinePos_Direct(int nLineId, int nNumOfVtx, VVL_ViVtx3 vVtx)
        {
            if (vVtx == null)
            {
                return -1;
            }
            DPOINT3* pVtx = vVtx.pVtx->pPnt;
            return ModLinePos_Direct(nLineId, nNumOfVtx, pVtx);
        }


        //ウインド線データ生成
        public unsafe static int CreateWindowLine(int nSpaceId, VVL_LINEWIDTH vWidth, int nNumOfVtx, VVL_AnsiString vName, VVL_DPOINT2s vV, int* pLineId)
        {
            DPOINT2* pV;
            sbyte* pName;

            if (vName == null)
            {
                return -1;
            }
            if (vV == null)
            {
                return -1;
            }
            // Window lines use two-dimensional DPOINT2 points, unwrapped the same way as the 3D
            // free-line points.
            pV = vV.pList->pList;

            AnsiString* pNameStr = vName.pString;
            if (16u <= *(uint*)((byte*)pNameStr + 20))
            {
                pName = *(sbyte**)pNameStr;
            }
            else
            {
                pName = (sbyte*)pNameStr;
            }

            // The width enum is cast to int so the native overload is chosen rather than this one.
            return CreateWindowLine(nSpaceId, (int)vWidth, nNumOfVtx, pName, pV, pLineId);
        }

        // ウインド線のPos変更（直接変更を行う）
        public unsafe static int ModWindowLine_Pos(int nLineId, int nNumOfVtx, VVL_DPOINT2s vPos)
        {
            if (vPos == null)
            {
                return -1;
            }
            DPOINT2* pPos = vPos.pList->pList;
            return ModWindowLine_Pos(nLineId, nNumOfVtx, pPos);
        }

        // ウインド線のVtxデータを取得
        public unsafe static int GetWindowLine_Pos(int nLineId, VVL_DPOINT2s vPos)
        {
            if (vPos == null)
            {
                return -1;
            }
            // This passes the list structure pList itself rather than its first point, unlike
            // ModWindowLine_Pos, which passes the inner pointer.
            return GetWindowLine_Pos(nLineId, vPos.pList);
        }

        // 点のVtxデータを取得
        public unsafe static int GetPoint(int nSpaceId, VVL_DPOINT3s vPnts)
        {
            if (vPnts == null)
            {
                return -1;
            }
            return GetPoint(nSpaceId, vPnts.pList);
        }

        // 点のPos変更（直接変更を行う）
        public unsafe static int ModPointPos_Direct(int nSpaceId, VVL_DPOINT3s vPnts)
        {
            if (vPnts == null)
            {
                return -1;
            }
            // The point count comes from the wrapper's nCount, cast to int, so the caller does not
            // supply it as the line variants require.
            DPOINT3* pPnts = vPnts.pList->pList;
            return ModPointPos_Direct(nSpaceId, (int)vPnts.nCount, pPnts);
        }

        // 点の大きさを変更する
        public static int ModPointSize(int nPointId, VVL_POINTSIZE vSize)
        {
            // The size enum is cast to int so the int overload is chosen instead of this method.
            return ModPointSize(nPointId, (int)vSize);
        }



        // 文字要素の生成
        public unsafe static int CreateText(int nSpaceId, VVL_AnsiString vText, VVL_FLAG vWrd, VVL_DPOINT3 vWinPos, VVL_DPOINT3 vWrdPos, double dScale, double dAngle, VVL_DPOINT3 vOffset, VVL_TEXTSIZE vSize, int* pTextId)
        {
            sbyte* pText;
            if (vText == null)
            {
                return -1;
            }
            // Text, window position, world position and offset are all required; any null returns
            // -1 before the string is unwrapped.
            if (vWinPos == null)
            {
                return -1;
            }
            if (vWrdPos == null)
            {
                return -1;
            }
            if (vOffset == null)
            {
                return -1;
            }

            //入力構造体の変換
            AnsiString* pTextStr = vText.pString;
            if (16u <= *(uint*)((byte*)pTextStr + 20))
            {
                pText = *(sbyte**)pTextStr;
            }
            else
            {
                pText = (sbyte*)pTextStr;
            }

            // The three points are dereferenced, so DPOINT3 values are copied into the call, while
            // the flag and size enums are cast to int.
            return CreateText(nSpaceId, pText, (int)vWrd, *vWinPos.pPnt, *vWrdPos.pPnt, dScale, dAngle, *vOffset.pPnt, (int)vSize, pTextId);
        }

        // 文字要素の非表示/表示を設定する
        public static int SetTextShowFlg(int nTextId, VVL_FLAG vShowFlg)
        {
            return SetTextShowFlg(nTextId, (int)vShowFlg);
        }

        // 文字要素の各情報を取得する
        public unsafe static int GetTextInfo(int nTextId, int* pWrd, VVL_DPOINT3 vWinPos, VVL_DPOINT3 vWrdPos, int* pColor, VVL_AnsiString vText)
        {
            // In GetTextInfo every output wrapper is optional and becomes null when absent. Unlike
            // CreateText, the AnsiString pointer itself is passed rather than its characters.
            DPOINT3* pWinPos = null;
            DPOINT3* pVrdPos = null;
            AnsiString* pTxtDspStr = null;
            if (vWinPos != null)
            {
                pWinPos = vWinPos.pPnt;
            }
            if (vWrdPos != null)
            {
                pVrdPos = vWrdPos.pPnt;
            }
            if (vText != null)
            {
                pTxtDspStr = vText.pString;
            }

            return GetTextInfo(nTextId, pWrd, pWinPos, pVrdPos, pColor, pTxtDspStr);
        }

        // 文字要素のサイズの種類を変更（変更のみ）
        public static int ModTextSize(int nTextId, VVL_TEXTSIZE vSize)
        {
            return ModTextSize(nTextId, (int)vSize);
        }

        // 文字要素変更処理 空間内文字要素のＷｏｒｉｄ位置を変更する。
        public unsafe static int ModTextPos(int nTextId, VVL_FLAG vWrd, VVL_DPOINT3 vWinPos, VVL_DPOINT3 vWrdPos)
        {
            DPOINT3* pWinPos = null;
            DPOINT3* pVrdPos = null;
            if (vWinPos != null)
            {
                pWinPos = vWinPos.pPnt;
            }
            if (vWrdPos != null)
            {
                pVrdPos = vWrdPos.pPnt;
            }
            // Both positions are optional here, and vWrd is cast to int for the native overload.
            return ModTextPos(nTextId, (int)vWrd, pWinPos, pVrdPos);
        }

        // スイープオブジェクトの名称取得
        public unsafe static int Get_SweepObject(int nEntyId, AnsiString* pName)
        {
            // This delegates to Get_SweepObject_Ex with a null path pointer.
            return Get_SweepObject_Ex(nEntyId, pName, null);
        }

        // スイープオブジェクトの名称取得
        public unsafe static int Get_SweepObject(int nEntyId, VVL_AnsiString vName)
        {
            AnsiString* pName;
            if (vName == null)
            {
                return -1;
            }
            pName = vName.pString;
            return Get_SweepObject_Ex(nEntyId, pName, null);
        }

        // スイープオブジェクトの名称・ＦＡＳパス名取得
        public unsafe static int Get_SweepObject_Ex(int nEntyId, VVL_AnsiString vName, VVL_AnsiString vPath)
        {
            // The extended form requires both the name and the path wrapper; either one null
            // returns -1.
            if (vName == null)
            {
                return -1;
            }
            if (vPath == null)
            {
                return -1;
            }
            return Get_SweepObject_Ex(nEntyId, vName.pString, vPath.pString);
        }

        // 当該記憶空間に貼り付けられているオブジェクトの移動・回転・拡大縮小量を元のオブジェクトの三次元絶対座標系基準で取得する
        public unsafe static int GetObjectTrans(int nEntyId, DPOINT3* pPosR, DVECT3* pScale, double* pRotAngle, DVECT3* pRotAxis1, DVECT3* pRotAxis2, DVECT3* pRotAxis3)
        {
            // The leading 1 is the only difference from SetObjectTrans_Direct, which passes 0 with
            // the same remaining arguments.
            return GetSetObjectTrans(1, nEntyId, pPosR, pScale, pRotAngle, pRotAxis1, pRotAxis2, pRotAxis3);
        }

        // 当該記憶空間に貼り付けられているオブジェクトの移動・回転・拡大縮小量を元のオブジェクトの三次元絶対座標系基準で取得する
        public unsafe static int GetObjectTrans(int nEntyId, VVL_DPOINT3 vPosR, VVL_DVECT3 vScale, double* pRotAngle, VVL_DVECT3 vRotAxis1, VVL_DVECT3 vRotAxis2, VVL_DVECT3 vRotAxis3)
        {
            // The rotation angle stays a raw double pointer, while the other values are optional
            // wrappers mapped to null when absent.
            DPOINT3* pPosR = null;
            DVECT3* pScale = null;
            DVECT3* pRotAxis1 = null;
            DVECT3* pRotAxis2 = null;
            DVECT3* pRotAxis3 = null;

            if (vPosR != null)
            {
                pPosR = vPosR.pPnt;
            }
            if (vScale != null)
            {
                pScale = vScale.pDir;
            }
            if (vRotAxis1 != null)
            {
                pRotAxis1 = vRotAxis1.pDir;
            }
            if (vRotAxis2 != null)
            {
                pRotAxis2 = vRotAxis2.pDir;
            }
            if (vRotAxis3 != null)
            {
                pRotAxis3 = vRotAxis3.pDir;
            }

            return GetSetObjectTrans(1, nEntyId, pPosR, pScale, pRotAngle, pRotAxis1, pRotAxis2, pRotAxis3);
        }

        // 指定した記憶空間に保存されているオブジェクトの移動・回転・拡大縮小量を指定された値に変更する(直接変更を行う)
        public unsafe static int SetObjectTrans_Direct(int nEntyId, DPOINT3* pPosR, DVECT3* pScale, double* pRotAngle, DVECT3* pRotAxis1, DVECT3* pRotAxis2, DVECT3* pRotAxis3)
        {
            // This is the same GetSetObjectTrans call as GetObjectTrans except for the leading 0.
            return GetSetObjectTrans(0, nEntyId, pPosR, pScale, pRotAngle, pRotAxis1, pRotAxis2, pRotAxis3);
        }


        // 指定した記憶空間に保存されているオブジェクトの移動・回転・拡大縮小量を指定された値に変更する(直接変更を行う)
        public unsafe static int SetObjectTrans_Direct(int nEntyId, VVL_DPOINT3 vPosR, VVL_DVECT3 vScale, double* pRotAngle, VVL_DVECT3 vRotAxis1, VVL_DVECT3 vRotAxis2, VVL_DVECT3 vRotAxis3)
        {
            DPOINT3* pPosR = null;
            DVECT3* pScale = null;
            DVECT3* pRotAxis1 = null;
            DVECT3* pRotAxis2 = null;
            DVECT3* pRotAxis3 = null;

            if (vPosR != null)
            {
                pPosR = vPosR.pPnt;
            }
            if (vScale != null)
            {
                pScale = vScale.pDir;
            }
            if (vRotAxis1 != null)
            {
                pRotAxis1 = vRotAxis1.pDir;
            }
            if (vRotAxis2 != null)
            {
                pRotAxis2 = vRotAxis2.pDir;
            }
            if (vRotAxis3 != null)
            {
                pRotAxis3 = vRotAxis3.pDir;
            }

            return GetSetObjectTrans(0, nEntyId, pPosR, pScale, pRotAngle, pRotAxis1, pRotAxis2, pRotAxis3);
        }

        // データ構造体変数初期化処理
        public unsafe static int InitDirectAttr(VI_DIRECT_ATTR* pDAttr)
        {
            // A null pointer returns -1 and nothing is written.
            if (pDAttr == null)
            {
                return -1;
            }

            pDAttr->nUpdFlag = 0;
            // pTrans starts at byte 24. On each pass i from 0 to 2, the loop clears the sbyte at
            // offset 4+i and writes float 0 at 12+4i, 1 at 24+4i, 0 at 36+4i and 0 at 48+4i.
            // Traced through, offsets 12, 16 and 20 get 0, offsets 24, 28 and 32 get 1, and
            // offsets 36 through 56 get 0. After the loop, the floats at 60 and 64 are set to 1.
            byte* pTrans = (byte*)pDAttr + 24;
            int i = 0;
            do
            {
                *((sbyte*)pDAttr + 4 + i) = 0;
                *(float*)(pTrans - 12) = 0.0f;
                *(float*)pTrans = 1.0f;
                *(float*)(pTrans + 12) = 0.0f;
                *(float*)(pTrans + 24) = 0.0f;
                ++i;
                pTrans += 4;
            } while (i < 3);

            *(float*)((byte*)pDAttr + 60) = 1.0f;
            *(float*)((byte*)pDAttr + 64) = 1.0f;

            return 0;
        }

        // データ構造体変数初期化処理
        public unsafe static int InitDirectAttr(VVL_VI_DIRECT_ATTR vDAttr)
        {
            if (vDAttr == null)
            {
                return -1;
            }
            // The wrapper form unwraps pAttr and reuses the pointer overload, so a null pAttr also
            // yields -1.
            return InitDirectAttr(vDAttr.pAttr);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更属性を取得する
        public unsafe static int GetDirectAttr(int nEntyId, VI_DIRECT_ATTR* pDAttr)
        {
            // This passes straight through to VI_GetDirectAttr without a null check.
            return Module1.VI_GetDirectAttr(nEntyId, pDAttr);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更属性を取得する
        public unsafe static int GetDirectAttr(int nEntyId, VVL_VI_DIRECT_ATTR vDAttr)
        {
            if (vDAttr == null)
            {
                return -1;
            }
            VI_DIRECT_ATTR* pDAttr = vDAttr.pAttr;
            return Module1.VI_GetDirectAttr(nEntyId, pDAttr);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更属性を変更する(直接変更を行う)
        public unsafe static int ModDirectAttr(int nEntyId, VI_DIRECT_ATTR* pDAttr)
        {
            // Both VI_UpdDspLstFlag calls, with 1 and then 2, run before VI_ModDirectAttr and
            // their results are ignored. They run even if the modify call then fails, and only the
            // modify call's result is returned.
            Module1.VI_UpdDspLstFlag(nEntyId, 1);
            Module1.VI_UpdDspLstFlag(nEntyId, 2);
            return Module1.VI_ModDirectAttr(nEntyId, pDAttr);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更属性を変更する(直接変更を行う)
        public unsafe static int ModDirectAttr(int nEntyId, VVL_VI_DIRECT_ATTR vDAttr)
        {
            // The order is the same as in the pointer overload, but a null wrapper returns -1
            // before either flag call is made.
            if (vDAttr == null)
            {
                return -1;
            }
            VI_DIRECT_ATTR* pDAttr = vDAttr.pAttr;
            Module1.VI_UpdDspLstFlag(nEntyId, 1);
            Module1.VI_UpdDspLstFlag(nEntyId, 2);
            return Module1.VI_ModDirectAttr(nEntyId, pDAttr);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更前属性を取得する
        public unsafe static int GetSaveDirectAttr(int nEntyId, VI_DIRECT_ATTR* pDAttr)
        {
            return Module1.VI_GetSaveDirectAttr(nEntyId, pDAttr);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更前属性を取得する
        public unsafe static int GetSaveDirectAttr(int nEntyId, VVL_VI_DIRECT_ATTR vDAttr)
        {
            if (vDAttr == null)
            {
                return -1;
            }
            VI_DIRECT_ATTR* pDAttr = vDAttr.pAttr;
            return Module1.VI_GetSaveDirectAttr(nEntyId, pDAttr);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更属性を保存されている各属性変更前属性に戻す
        public static int ResetDirectAttr(int nEntyId, sbyte cSelect)
        {
            // As in ModDirectAttr, the two VI_UpdDspLstFlag calls come before the reset, and only
            // the reset's result is returned.
            Module1.VI_UpdDspLstFlag(nEntyId, 1);
            Module1.VI_UpdDspLstFlag(nEntyId, 2);
            return Module1.VI_ResetDirectAttr(nEntyId, cSelect);
        }

        // 指定した記憶空間に保存されているオブジェクトの直接変更属性を保存されている各属性変更前属性に戻す
        public static int ResetDirectAttr(int nEntyId, VVL_ENTYATTR_CHANGE vSelect)
        {
            Module1.VI_UpdDspLstFlag(nEntyId, 1);
            Module1.VI_UpdDspLstFlag(nEntyId, 2);
            // The enum is narrowed to sbyte to match the selector that VI_ResetDirectAttr takes.
            return Module1.VI_ResetDirectAttr(nEntyId, (sbyte)vSelect);
        }

        // VI_SpriteObj構造体から各メンバーを取得する
        public unsafe static int GetSprite(int nSpriteId, VVL_AnsiString vName, int* pShow, int* pTexture, int* pColor, int* pAlpha, VVL_FLAG* vWrd, double* pWidth, double* pHeight, VVL_DPOINT3 vWinPos, VVL_DPOINT3 vWrdPos)
        {
            // Name, window position and world position are optional and become null when absent.
            // The VVL_FLAG pointer is reinterpreted as an int pointer for the native overload.
            DPOINT3* pWinPos = null;
            DPOINT3* pVrdPos = null;
            AnsiString* pSpritenStr = null;
            if (vWinPos != null)
            {
                pWinPos = vWinPos.pPnt;
            }
            if (vWrdPos != null)
            {
                pVrdPos = vWrdPos.pPnt;
            }
            if (vName != null)
            {
                pSpritenStr = vName.pString;
            }

            return GetSprite(nSpriteId, pSpritenStr, pShow, pTexture, pColor, pAlpha, (int*)vWrd, pWidth, pHeight, pWinPos, pVrdPos);
        }

        // 当該要素に含まれる幾何要素の概形のポインタを取得する
        public unsafe static int GetDispEnty_GeomData(int nEntyId, VVL_ViVtx3 vVtx)
        {
            if (vVtx == null)
            {
                return -1;
            }
            return GetDispEnty_GeomData(nEntyId, vVtx.pVtx);
        }

        // 当該要素に含まれる幾何要素の概形のオプション情報を変更する(直接変更を行う)
        public unsafe static int ModDispEnty_GeomData(int nEntyId, VVL_IS vSubDir, VVL_FLAG* vCulling, VVL_TEXTRUE_CTYPE* vTexCType, VVL_BILLBOARD* vBillboard)
        {
            // Each optional enum pointer is reinterpreted as an sbyte pointer at the same address,
            // while vSubDir is passed by value as int.
            sbyte* pCulling = null;
            sbyte* pTexCType = null;
            sbyte* pBillboard = null;
            if (vCulling != null)
            {
                pCulling = (sbyte*)vCulling;
            }
            if (vTexCType != null)
            {
                pTexCType = (sbyte*)vTexCType;
            }
            if (vBillboard != null)
            {
                pBillboard = (sbyte*)vBillboard;
            }

            return ModDispEnty_GeomData(nEntyId, (int)vSubDir, pCulling, pTexCType, pBillboard);
        }

        // 概形部の直径辺を取得する
        public unsafe static int GetBoundingBox(int nEntyId, VVL_IS vChildren, VVL_DBOX3 vBox)
        {
            if (vBox == null)
            {
                return -1;
            }
            // vChildren is cast to int so the three-argument overload is chosen.
            return GetBoundingBox(nEntyId, (int)vChildren, vBox.pBox);
        }

        // 概形部の直径辺を取得する
        public unsafe static int GetBoundingBox(int nEntyId, VVL_DBOX3 vBox)
        {
            if (vBox == null)
            {
                return -1;
            }
            return GetBoundingBox(nEntyId, vBox.pBox);
        }

        // 概形部の直径辺を取得する
        public unsafe static int GetBoundingBox(VVL_LONGs vEntyIds, VVL_DBOX3 vBox)
        {
            if (vEntyIds == null)
            {
                return -1;
            }
            if (vBox == null)
            {
                return -1;
            }
            // Ids and box are both required, and the id list structure is passed whole.
            return GetBoundingBox(vEntyIds.pList, vBox.pBox);
        }

        // 三次元任意点群から直径領域を算出する
        public unsafe static int GetBoundingBox(int nVtxQty, DPOINT3* pVtx, DBOX3* pBox)
        {
            // This delegates directly to VB_GetMinMax3D with the caller's count and point buffer.
            return Module1.VB_GetMinMax3D(nVtxQty, pVtx, pBox);
        }

        // 三次元任意点群から直径領域を算出する
        public unsafe static int GetBoundingBox(VVL_DPOINT3s vPnts, VVL_DBOX3 vBox)
        {
            if (vPnts == null)
            {
                return -1;
            }
            if (vBox == null)
            {
                return -1;
            }
            Point3Array* pPnts = vPnts.pList;
            DPOINT3* pPnt = pPnts->pList;
            // The vertex count comes from the array's nVertex field, not from the wrapper's nCount
            // used by ModPointPos_Direct.
            int nVertex = pPnts->nVertex;
            DBOX3* pBox = vBox.pBox;
            return Module1.VB_GetMinMax3D(nVertex, pPnt, pBox);
        }

        // 操作用関数－１
        public unsafe static int TransC(DPOINT3* pPosR, DVECT3* pScale, sbyte* pRotAxisReuseObjAxis, double* pRotAngle, DVECT3* pRotAxis, DPOINT3* pVtx)
        {
            // This is a pass-through to VI_Object_TransC; every pointer argument goes on
            // unchanged.
            return Module1.VI_Object_TransC(pPosR, pScale, pRotAxisReuseObjAxis, pRotAngle, pRotAxis, pVtx);
        }

        // 操作用関数－２
        public unsafe static int TransC_Reset(DPOINT3* pPosR, DVECT3* pScale, sbyte* pRotAxisReuseObjAxis, double* pRotAngle, DVECT3* pRotAxis, DPOINT3* pVtx)
        {
            return Module1.VI_Object_TransC_Reset(pPosR, pScale, pRotAxisReuseObjAxis, pRotAngle, pRotAxis, pVtx);
        }

        // 操作用関数－３
        public unsafe static int CalcObjectAxis(VVL_DVECT3 vAngleGain, VVL_DVECT3 vAxisU, VVL_DVECT3 vAxisV, VVL_DVECT3 vAxisN)
        {
            // All four vectors are required. vAngleGain is dereferenced so its DVECT3 value is
            // copied, while the three axis wrappers pass their pDir pointers.
            if (vAngleGain == null)
            {
                return -1;
            }
            if (vAxisU == null)
            {
                return -1;
            }
            if (vAxisV == null)
            {
                return -1;
            }
            if (vAxisN == null)
            {
                return -1;
            }
            return CalcObjectAxis(*vAngleGain.pDir, vAxisU.pDir, vAxisV.pDir, vAxisN.pDir);
        }

        // 操作用関数－４
        public unsafe static int CalcObjectAxis_All(VVL_DPOINT3 vBasePos, VVL_DVECT3 vBaseAxis, double dAngleGain, VVL_DPOINT3 vCurPos, VVL_DVECT3 vAxisU, VVL_DVECT3 vAxisV, VVL_DVECT3 vAxisN)
        {
            // Base position and base axis are optional and map to null; the current position and
            // the three axes are required.
            DPOINT3* pBasePos = null;
            DVECT3* pBaseAxis = null;
            if (vBasePos != null)
            {
                pBasePos = vBasePos.pPnt;
            }
            if (vBaseAxis != null)
            {
                pBaseAxis = vBaseAxis.pDir;
            }
            if (vCurPos == null)
            {
                return -1;
            }
            if (vAxisU == null)
            {
                return -1;
            }
            if (vAxisV == null)
            {
                return -1;
            }
            if (vAxisN == null)
            {
                return -1;
            }
            return CalcObjectAxis_All(pBasePos, pBaseAxis, dAngleGain, vCurPos.pPnt, vAxisU.pDir, vAxisV.pDir, vAxisN.pDir);
        }

        // ＢＢＯＸの12の稜線からなる頂点群（24頂点）を三次元任意線で構成する数値群生成する
        public unsafe static int GetBoxLine(VVL_DBOX3 vBox, VVL_DPOINT3s vLine)
        {
            if (vBox == null)
            {
                return -1;
            }
            if (vLine == null)
            {
                return -1;
            }
            // The box is copied by value from pBox, and the output list structure is passed as
            // pList.
            return GetBoxLine(*vBox.pBox, vLine.pList);
        }

        // 二点間を結ぶ直線の破線パターンを算出する
        public unsafe static int GetDashLine(DPOINT3 t1st, DPOINT3 t2nd, DoubleArray* pPitches, Point3Array* pLines)
        {
            // This delegates to VVL_Line.GetDashLine with the same four arguments.
            return VVL_Line.GetDashLine(t1st, t2nd, pPitches, pLines);
        }

        // ループ辺に対するポリゴン構成インデックス算出処理
        public unsafe static int GetPolygonIndexFromLoopPnts(VVL_DPOINT3s vPnts, VVL_LONGs vIdxs)
        {
            if (vPnts == null)
            {
                return -1;
            }
            if (vIdxs == null)
            {
                return -1;
            }
            // Both the point list and the index list are required; either one null returns -1.
            return GetPolygonIndexFromLoopPnts(vPnts.pList, vIdxs.pList);
        }

        //======= 破棄
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Disposing)
        {
            // Only the Disposing true path calls Delete, whose body in this class is empty.
            if (Disposing == true)
            {
                Delete();
            }
        }

        public void Dispose()
        {
            // Do not change this code.  
            // Put cleanup code in above Dispose(bool Disposing) method.
            Dispose(true);
            // Finalization is suppressed once Dispose(true) has run.
            System.GC.SuppressFinalize(this);
        }
    }
}
