/*
 * Exposes geometry and vector routines as public static methods. Each method either hands its
 * arguments straight to the matching Module1 function and returns that function's result, or
 * returns -1 on its own. Methods that take VVL_ wrapper objects unwrap them into their pDir, pPnt
 * or pLine pointers, either passing the pointer or copying the pointed-to struct. Some of these
 * methods reject a null wrapper with -1 before anything is unwrapped. The statics share no state,
 * and the one piece of instance life is a private constructor that runs Init_a plus a Dispose
 * pattern that ends in an empty ReleaseResources.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace VenusViewer
{
    public partial class VVL_Math : IDisposable
    {
        /// <summary>
        /// Being private, only code inside this class can create an instance, and creation runs the
        /// Init_a step before the object is returned.
        /// </summary>
        private VVL_Math()
        {
            this.Init_a();
        }


        /// <summary>
        /// Has no statements, so the disposing branch of Dispose(bool) reaches here and returns
        /// without releasing anything.
        /// </summary>
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Runs the same Init_a step that the constructor runs; it adds nothing of its own.
        /// </summary>
        private void Init()
        {
            Init_a();
        }

        private void Term_a()
        {
        }

        /// <summary>
        /// The pointers are handed over unchanged and never checked here, so each must address
        /// valid, pinned or unmanaged memory for the whole call. The int status comes back exactly
        /// as Module1 returns it.
        /// </summary>
        public unsafe static int Rotate2D(double dAngle, DPOINT2* pCenter, DPOINT2* pIn, DPOINT2* pOut)
        {
            return Module1.VM_Rotate2D(dAngle, pCenter, pIn, pOut);
        }

        /// <summary>
        /// All six arguments pass through as given. Any pointer the native side writes to must stay
        /// valid until the call returns, because nothing is copied on the way.
        /// </summary>
        public unsafe static int VpntToCpnt(DPOINT3* pViwPnt, DVECT3* pViwDir, double dAngle, double dNear, DPOINT3* pCentPnt, double* pWidHgt)
        {
            return Module1.VM_VpntToCpnt(pViwPnt, pViwDir, dAngle, dNear, pCentPnt, pWidHgt);
        }

        /// <summary>
        /// Takes the reverse set of inputs from VpntToCpnt and forwards them in the same order,
        /// with the view point, reference point and near value as pointer arguments.
        /// </summary>
        public unsafe static int CpntToVpnt(DPOINT3* pCentPnt, DVECT3* pViwDir, double dHgt, double dAngle, DPOINT3* pViwPnt, DPOINT3* pRefPnt, double* pNear)
        {
            return Module1.VM_CpntToVpnt(pCentPnt, pViwDir, dHgt, dAngle, pViwPnt, pRefPnt, pNear);
        }

        /// <summary>
        /// This overload takes a view direction and an up vector. The C# argument types pick which
        /// VM_Vvol_GetRightDir overload runs.
        /// </summary>
        public unsafe static int Vvol_GetRightDir(DVECT3* pVdir, DVECT3* pUp, DVECT3* pRightDir)
        {
            return Module1.VM_Vvol_GetRightDir(pVdir, pUp, pRightDir);
        }

        /// <summary>
        /// Takes two points instead of a direction and forwards them to the point-based
        /// VM_Vvol_GetRightDir overload. No direction is built from the points on this side.
        /// </summary>
        public unsafe static int Vvol_GetRightDir(DPOINT3* pVp, DPOINT3* pRp, DVECT3* pUp, DVECT3* pRightDir)
        {
            return Module1.VM_Vvol_GetRightDir(pVp, pRp, pUp, pRightDir);
        }

        /// <summary>
        /// nRow and both raw double pointers are forwarded with no size check, so the buffers
        /// behind pIn and pOut must hold whatever element count the native routine reads and writes
        /// for that nRow.
        /// </summary>
        public unsafe static int GetInverseMtx(int nRow, double* pIn, double* pOut)
        {
            return Module1.VM_GetInverseMtx(nRow, pIn, pOut);
        }

        /// <summary>
        /// Rotation about the X axis; dAngle is passed through with no unit conversion, so it must
        /// already be in the unit VM_RotOnXaxis expects.
        /// </summary>
        public unsafe static int RotOnXaxis(DPOINT3* pIn, double dAngle, DPOINT3* pOut)
        {
            return Module1.VM_RotOnXaxis(pIn, dAngle, pOut);
        }

        /// <summary>
        /// Same pass-through as RotOnXaxis, with the Y axis as the rotation axis.
        /// </summary>
        public unsafe static int RotOnYaxis(DPOINT3* pIn, double dAngle, DPOINT3* pOut)
        {
            return Module1.VM_RotOnYaxis(pIn, dAngle, pOut);
        }

        /// <summary>
        /// Same pass-through as RotOnXaxis, with the Z axis as the rotation axis.
        /// </summary>
        public unsafe static int RotOnZaxis(DPOINT3* pIn, double dAngle, DPOINT3* pOut)
        {
            return Module1.VM_RotOnZaxis(pIn, dAngle, pOut);
        }

        /// <summary>
        /// Fills the raw double buffer pMtx through VM_GetTrans3DMtxWcsToUcs. Its length is not
        /// checked here, so the caller must size it for the native routine.
        /// </summary>
        public unsafe static int GetTrans3DMtxWcsToUcs(DPOINT3* pUvnOrigin, DVECT3* pUvnViwDir, DVECT3* pUvnUpDir, double* pMtx)
        {
            return Module1.VM_GetTrans3DMtxWcsToUcs(pUvnOrigin, pUvnViwDir, pUvnUpDir, pMtx);
        }

        /// <summary>
        /// Takes the same origin, view and up arguments as the matrix getter but converts one
        /// point, pIn, into pOut in a single call.
        /// </summary>
        public unsafe static int Trans3DWcsToUcs(DPOINT3* pUvnOrigin, DVECT3* pUvnViwDir, DVECT3* pUvnUpDir, DPOINT3* pIn, DPOINT3* pOut)
        {
            return Module1.VM_Trans3DWcsToUcs(pUvnOrigin, pUvnViwDir, pUvnUpDir, pIn, pOut);
        }

        /// <summary>
        /// Mirror of GetTrans3DMtxWcsToUcs for the opposite direction, using the same three frame
        /// arguments and a caller-sized pMtx buffer.
        /// </summary>
        public unsafe static int GetTrans3DMtxUcsToWcs(DPOINT3* pUvnOrigin, DVECT3* pUvnViwDir, DVECT3* pUvnUpDir, double* pMtx)
        {
            return Module1.VM_GetTrans3DMtxUcsToWcs(pUvnOrigin, pUvnViwDir, pUvnUpDir, pMtx);
        }

        /// <summary>
        /// Converts one point in the UCS-to-WCS direction, with the same frame arguments as
        /// Trans3DWcsToUcs.
        /// </summary>
        public unsafe static int Trans3DUcsToWcs(DPOINT3* pUvnOrigin, DVECT3* pUvnViwDir, DVECT3* pUvnUpDir, DPOINT3* pIn, DPOINT3* pOut)
        {
            return Module1.VM_Trans3DUcsToWcs(pUvnOrigin, pUvnViwDir, pUvnUpDir, pIn, pOut);
        }

        /// <summary>
        /// The three null checks run in order before any pDir is read, so a null wrapper returns -1
        /// rather than throwing. For example, a call with vVec1 set and vVec2 null returns -1 and
        /// never reaches Module1. The pDir pointers themselves are passed, not copies, so the
        /// result can be written through vPerpendVec.pDir.
        /// </summary>
        public unsafe static int GetPerpendVecOf2Vec3(VVL_DVECT3 vVec1, VVL_DVECT3 vVec2, VVL_DVECT3 vPerpendVec)
        {
            if (vVec1 == null)
            {
                return -1;
            }
            if (vVec2 == null)
            {
                return -1;
            }
            if (vPerpendVec == null)
            {
                return -1;
            }
            return Module1.VM_GetPerpendVecOf2Vec3(vVec1.pDir, vVec2.pDir, vPerpendVec.pDir);
        }

        /// <summary>
        /// This indexed overload receives the vertex array plus an index array. The DPOINT3** and
        /// int** parameters let the callee hand back buffer addresses through the caller's pointer
        /// variables.
        /// </summary>
        public unsafe static int SepPlgToTri(int nVtx3Num, DPOINT3* pVtx3, int nIdxNum, int* pIdx, int nDivLevel, double dUnitLen, int* pTriVtx3Num, DPOINT3** pTriVtx3, int* pTriIdxNum, int** pTriIdx)
        {
            return Module1.VM_SepPlgToTri(nVtx3Num, pVtx3, nIdxNum, pIdx, nDivLevel, dUnitLen, pTriVtx3Num, pTriVtx3, pTriIdxNum, pTriIdx);
        }

        /// <summary>
        /// This overload takes one polygon's vertex list without indices and receives its triangles
        /// as a DPOINT3 buffer address plus a triangle count.
        /// </summary>
        public unsafe static int SepPlgToTri(DPOINT3* pPlgVtx3, int nNumOfVtx, int nDivLevel, double dUnitLen, DPOINT3** pTriVtx3, int* pNumOfTri)
        {
            return Module1.VM_SepPlgToTri(pPlgVtx3, nNumOfVtx, nDivLevel, dUnitLen, pTriVtx3, pNumOfTri);
        }

        /// <summary>
        /// Same argument list as the indexed SepPlgToTri but routed to VM_SepPlgToTri_V2, a
        /// separate native entry.
        /// </summary>
        public unsafe static int SepPlgToTri_V2(int nVtx3Num, DPOINT3* pVtx3, int nIdxNum, int* pIdx, int nDivLevel, double dUnitLen, int* pTriVtx3Num, DPOINT3** pTriVtx3, int* pTriIdxNum, int** pTriIdx)
        {
            return Module1.VM_SepPlgToTri_V2(nVtx3Num, pVtx3, nIdxNum, pIdx, nDivLevel, dUnitLen, pTriVtx3Num, pTriVtx3, pTriIdxNum, pTriIdx);
        }

        /// <summary>
        /// Takes no arguments and returns VM_FreeAllSepPlg's status. It is the non-V2 counterpart
        /// of FreeAllSepPlg_V2.
        /// </summary>
        public static int FreeAllSepPlg()
        {
            return Module1.VM_FreeAllSepPlg();
        }

        /// <summary>
        /// Forwards to VM_FreeAllSepPlg_V2, the counterpart paired by name with the SepPlgToTri_V2
        /// entry.
        /// </summary>
        public static int FreeAllSepPlg_V2()
        {
            return Module1.VM_FreeAllSepPlg_V2();
        }

        /// <summary>
        /// The orientation answer is written through pIsCCW, while the return value is only the
        /// call's status.
        /// </summary>
        public unsafe static int ChkCcwPolyG2(int nNumOfVtx, DPOINT2* pVtx2, int* pIsCCW)
        {
            return Module1.VM_ChkCcwPolyG2(nNumOfVtx, pVtx2, pIsCCW);
        }

        /// <summary>
        /// There are no null checks here, so a null wrapper throws NullReferenceException when its
        /// pDir or pPnt field is read, before Module1 is called. All four values go across as
        /// pointers.
        /// </summary>
        public unsafe static int RotOnAxis(VVL_DVECT3 vAxisDir, VVL_DPOINT3 vAxisPnt, VVL_DPOINT3 vInPnt, double dAngle, VVL_DPOINT3 vOutPnt)
        {
            return Module1.VM_RotOnAxis(vAxisDir.pDir, vAxisPnt.pPnt, vInPnt.pPnt, dAngle, vOutPnt.pPnt);
        }

        /// <summary>
        /// Vector variant of RotOnAxis: the input and output are read from pDir rather than pPnt,
        /// while the axis point still comes from vAxisPnt.pPnt.
        /// </summary>
        public unsafe static int RotOnAxisV(VVL_DVECT3 vAxisDir, VVL_DPOINT3 vAxisPnt, VVL_DVECT3 vInVec, double dAngle, VVL_DVECT3 vOutVec)
        {
            return Module1.VM_RotOnAxisV(vAxisDir.pDir, vAxisPnt.pPnt, vInVec.pDir, dAngle, vOutVec.pDir);
        }

        /// <summary>
        /// The polygon overload takes a vertex array with a uint index list plus size, scale, angle
        /// and offset values. The S and T results go into the two caller-supplied double buffers.
        /// </summary>
        public unsafe static int GetSTparam3D(int nPolygonUnit, int nNumV, DPOINT3* pV, int nNumPlgV, uint* pPlgV, double dActW, double dActH, double dScaleW, double dScaleH, double dAngle, double dOffsetU, double dOffsetV, double* pSparam, double* pTparam)
        {
            return Module1.VM_GetSTparam3D(nPolygonUnit, nNumV, pV, nNumPlgV, pPlgV, dActW, dActH, dScaleW, dScaleH, dAngle, dOffsetU, dOffsetV, pSparam, pTparam);
        }

        /// <summary>
        /// Simpler overload with no index list: the vertex count and array alone describe the face,
        /// and the remaining arguments match the other overload.
        /// </summary>
        public unsafe static int GetSTparam3D(int nNumOfVtx, DPOINT3* pVtx3, double dActW, double dActH, double dScaleW, double dScaleH, double dAngle, double dOffsetU, double dOffsetV, double* pSparam, double* pTparam)
        {
            return Module1.VM_GetSTparam3D(nNumOfVtx, pVtx3, dActW, dActH, dScaleW, dScaleH, dAngle, dOffsetU, dOffsetV, pSparam, pTparam);
        }

        /// <summary>
        /// Both lines are passed by value, so the native side works on copies and cannot change the
        /// caller's DLINE2 values.
        /// </summary>
        public static int CheckLineOverlaped2D(DLINE2 dl2Line1, DLINE2 dl2Line2)
        {
            return Module1.VM_CheckLineOverlaped2D(dl2Line1, dl2Line2);
        }

        /// <summary>
        /// vVec.pDir is dereferenced, so the native routine gets a copy of the vector. A null vVec
        /// throws NullReferenceException before the call.
        /// </summary>
        public unsafe static int CalcScaleVec3(VVL_DVECT3 vVec, double* pScale)
        {
            return Module1.VM_CalcScaleVec3(*vVec.pDir, pScale);
        }

        /// <summary>
        /// Both vectors are passed by value and the product is returned through pDotProd.
        /// </summary>
        public unsafe static int DotProd2Vec3(DVECT3 dVec1, DVECT3 dVec2, double* pDotProd)
        {
            return Module1.VM_DotProd2Vec3(dVec1, dVec2, pDotProd);
        }

        /// <summary>
        /// Returns the native int as is; the vectors are passed by value and there is no output
        /// pointer.
        /// </summary>
        public static int ParaChk2Vec3(DVECT3 dVec1, DVECT3 dVec2)
        {
            return Module1.VM_ParaChk2Vec3(dVec1, dVec2);
        }

        /// <summary>
        /// The first two vectors are copied by dereferencing, while the third is passed as its
        /// pointer so the native side can fill it.
        /// </summary>
        public unsafe static int Perpend2Vec3(VVL_DVECT3 vVec1, VVL_DVECT3 vVec2, VVL_DVECT3 vVec3)
        {
            return Module1.VM_Perpend2Vec3(*vVec1.pDir, *vVec2.pDir, vVec3.pDir);
        }

        /// <summary>
        /// The VVL_IS value is cast to int for the native call. The angle is written through pAngl.
        /// </summary>
        public unsafe static int GetAngl2Vec3(VVL_DVECT3 vVec1, VVL_DVECT3 vVec2, VVL_IS vDeg, double* pAngl)
        {
            return Module1.VM_GetAngl2Vec3(*vVec1.pDir, *vVec2.pDir, (int)vDeg, pAngl);
        }

        /// <summary>
        /// Passes an int read from a fixed byte offset inside the block vPnts.pVtx points to,
        /// rather than a pointer to points. The four plane coefficients come back through pA to pD.
        /// </summary>
        public unsafe static int PlaneEquate3P(VVL_ViVtx3 vPnts, double* pA, double* pB, double* pC, double* pD)
        {
            return Module1.VM_PlaneEquate3P(*(int*)((byte*)vPnts.pVtx + 176), pA, pB, pC, pD);
        }

        /// <summary>
        /// Passes the dPnt pointer as is; the coefficients come back through pA to pD as in
        /// PlaneEquate3P.
        /// </summary>
        public unsafe static int PlaneEquate3P2(DPOINT3* dPnt, double* pA, double* pB, double* pC, double* pD)
        {
            return Module1.VM_PlaneEquate3P2(dPnt, pA, pB, pC, pD);
        }

        /// <summary>
        /// The line's point and direction are copied by dereference, and the plane is given as
        /// coefficients dA to dD. Only the intersection result goes back as a pointer,
        /// vIntPnt.pPnt.
        /// </summary>
        public unsafe static int IntersectLnPl(VVL_DPOINT3 vPnt, VVL_DVECT3 vVec, double dA, double dB, double dC, double dD, VVL_DPOINT3 vIntPnt)
        {
            return Module1.VM_IntersectLnPl(*vPnt.pPnt, *vVec.pDir, dA, dB, dC, dD, vIntPnt.pPnt);
        }

        /// <summary>
        /// Forwards the face vertices together with the pVtxQty and pPolVtx pointers; no buffer
        /// sizes are checked on this side.
        /// </summary>
        public unsafe static int CutTriPol3byArea(int nFaceVtx, DPOINT3* pFaceVtx, int* pVtxQty, DPOINT3* pPolVtx)
        {
            return Module1.VM_CutTriPol3byArea(nFaceVtx, pFaceVtx, pVtxQty, pPolVtx);
        }

        /// <summary>
        /// Checks both lines and the result wrapper for null, returning -1 on the first null. The
        /// two VVL_IS limits are cast to int, and the lines are copied by dereference.
        /// </summary>
        public unsafe static int IntSect2Vec3(VVL_DLINE3 vLine1, VVL_DLINE3 vLine2, VVL_IS vLimit1, VVL_IS vLimit2, VVL_DPOINT3 vPnt)
        {
            if (vLine1 == null)
            {
                return -1;
            }
            if (vLine2 == null)
            {
                return -1;
            }
            if (vPnt == null)
            {
                return -1;
            }
            return Module1.VM_IntSect2Vec3(*vLine1.pLine, *vLine2.pLine, (int)vLimit1, (int)vLimit2, vPnt.pPnt);
        }

        /// <summary>
        /// The direction result is written through pDir; the call's own return value is the status.
        /// </summary>
        public unsafe static int ChkDir2Vec3(DVECT3 dVec1, DVECT3 dVec2, int* pDir)
        {
            return Module1.VM_ChkDir2Vec3(dVec1, dVec2, pDir);
        }

        /// <summary>
        /// Checks only the two wrappers for null; pResult is forwarded without a check.
        /// </summary>
        public unsafe static int PntOnLine3(VVL_DPOINT3 vPnt, VVL_DLINE3 vLine, int* pResult)
        {
            if (vPnt == null)
            {
                return -1;
            }
            if (vLine == null)
            {
                return -1;
            }
            return Module1.VM_PntOnLine3(*vPnt.pPnt, *vLine.pLine, pResult);
        }

        /// <summary>
        /// The point is passed by value and the polygon as a raw array whose length nVtxQty the
        /// caller supplies. The outcome is written to pResult.
        /// </summary>
        public unsafe static int PntInArea3(DPOINT3 tPnt, int nVtxQty, DPOINT3* pPolygon, int* pResult)
        {
            return Module1.VM_PntInArea3(tPnt, nVtxQty, pPolygon, pResult);
        }

        /// <summary>
        /// Exact comparison; the outcome goes to pResult and the int return carries the status.
        /// </summary>
        public unsafe static int ComparePnt3(DPOINT3 tPnt1, DPOINT3 tPnt2, int* pResult)
        {
            return Module1.VM_ComparePnt3(tPnt1, tPnt2, pResult);
        }

        /// <summary>
        /// Vector counterpart of ComparePnt3 with the same result and status convention.
        /// </summary>
        public unsafe static int CompareVec3(DVECT3 tVec1, DVECT3 tVec2, int* pResult)
        {
            return Module1.VM_CompareVec3(tVec1, tVec2, pResult);
        }

        /// <summary>
        /// Same shape as ComparePnt3, but routed to the separate _Loose native function.
        /// </summary>
        public unsafe static int ComparePnt3_Loose(DPOINT3 tPnt1, DPOINT3 tPnt2, int* pResult)
        {
            return Module1.VM_ComparePnt3_Loose(tPnt1, tPnt2, pResult);
        }

        /// <summary>
        /// Same shape as CompareVec3, routed to the _Loose native function.
        /// </summary>
        public unsafe static int CompareVec3_Loose(DVECT3 tVec1, DVECT3 tVec2, int* pResult)
        {
            return Module1.VM_CompareVec3_Loose(tVec1, tVec2, pResult);
        }

        /// <summary>
        /// Reads the source vector by dereference and passes the destination pointer. There is no
        /// null check, so either wrapper being null throws.
        /// </summary>
        public unsafe static int NormUnitVec3(VVL_DVECT3 vVec, VVL_DVECT3 vVecN)
        {
            return Module1.VM_NormUnitVec3(*vVec.pDir, vVecN.pDir);
        }

        /// <summary>
        /// The 2D version takes a plain struct input and a raw output pointer, with no wrapper
        /// class involved.
        /// </summary>
        public unsafe static int NormUnitVec2(DVECT2 dVec, DVECT2* pVecN)
        {
            return Module1.VM_NormUnitVec2(dVec, pVecN);
        }

        public unsafe static int CalcScaleVec2(DVECT2 dVec, double* pScale)
        {
            return Module1.VM_CalcScaleVec2(dVec, pScale);
        }

        public unsafe static int DotProd2Vec2(DVECT2 dVec1, DVECT2 dVec2, double* pDotProd)
        {
            return Module1.VM_DotProd2Vec2(dVec1, dVec2, pDotProd);
        }

        /// <summary>
        /// Returns the native answer directly, with no output pointer.
        /// </summary>
        public static int ParaChk2Vec2(DVECT2 dVec1, DVECT2 dVec2)
        {
            return Module1.VM_ParaChk2Vec2(dVec1, dVec2);
        }

        public unsafe static int ChkDir2Vec2(DVECT2 dVec1, DVECT2 dVec2, int* pDir)
        {
            return Module1.VM_ChkDir2Vec2(dVec1, dVec2, pDir);
        }

        /// <summary>
        /// Null-checks only the vector wrappers; bDeg is an int forwarded as is, unlike
        /// GetAngl2Vec3, which casts a VVL_IS.
        /// </summary>
        public unsafe static int GetAngl2Vec2(VVL_DVECT2 vVec1, VVL_DVECT2 vVec2, int bDeg, double* pAngle)
        {
            if (vVec1 == null)
            {
                return -1;
            }
            if (vVec2 == null)
            {
                return -1;
            }
            return Module1.VM_GetAngl2Vec2(*vVec1.pDir, *vVec2.pDir, bDeg, pAngle);
        }

        /// <summary>
        /// Forwards to tc_online, the one call here whose native name has a tc_ prefix instead of
        /// VM_.
        /// </summary>
        public unsafe static int online(DPOINT2* a)
        {
            return Module1.tc_online(a);
        }

        /// <summary>
        /// Wrapper form of GetDistance: it null-checks a and b, then dereferences them and calls
        /// the same VM_GetDistance that GetDistance uses.
        /// </summary>
        public unsafe static int GetDistance2D(VVL_DPOINT2 a, VVL_DPOINT2 b, double* p)
        {
            if (a == null)
            {
                return -1;
            }
            if (b == null)
            {
                return -1;
            }
            return Module1.VM_GetDistance(*a.pPnt, *b.pPnt, p);
        }

        /// <summary>
        /// Struct form that reaches VM_GetDistance directly, with no null checks.
        /// </summary>
        public unsafe static int GetDistance(DPOINT2 a, DPOINT2 b, double* i)
        {
            return Module1.VM_GetDistance(a, b, i);
        }

        /// <summary>
        /// 3D counterpart of GetDistance2D, with the same two null checks and copies by
        /// dereference.
        /// </summary>
        public unsafe static int GetDistance3D(VVL_DPOINT3 a, VVL_DPOINT3 b, double* p)
        {
            if (a == null)
            {
                return -1;
            }
            if (b == null)
            {
                return -1;
            }
            return Module1.VM_GetDistance3D(*a.pPnt, *b.pPnt, p);
        }

        public unsafe static int GetAngle(DPOINT2* a, double* b)
        {
            return Module1.VM_GetAngle(a, b);
        }

        public unsafe static int GetAngle2(DPOINT2* a, double* b)
        {
            return Module1.VM_GetAngle2(a, b);
        }

        /// <summary>
        /// Passes the caller's array pointer and count pointer themselves, so the native side can
        /// change both the array address and the count.
        /// </summary>
        public unsafe static int RotationLoopLine(DPOINT2** a, uint* b)
        {
            return Module1.VM_RotationLoopLine(a, b);
        }

        /// <summary>
        /// The segment array a with count b is read, and i is the line it starts from. The
        /// resulting points come back through k, with their count in n.
        /// </summary>
        public unsafe static int TrackingLoopLine(DLINE2* a, uint b, DLINE2 i, DPOINT2** k, uint* n)
        {
            return Module1.VM_TrackingLoopLine(a, b, i, k, n);
        }

        public unsafe static int GetLineCoefficients(DLINE2 a, double* b, double* i, double* k)
        {
            return Module1.VM_GetLineCoefficients(a, b, i, k);
        }

        public unsafe static int GetLoopDirection(DPOINT2* a, uint b, uint* i)
        {
            return Module1.VM_GetLoopDirection(a, b, i);
        }

        public unsafe static int TrackingLoopArray(DLINE2* a, uint b, VM_LOOP** i, uint* k)
        {
            return -1;
        }

        /// <summary>
        /// This five-argument overload is the one that reaches VM_TrackingLoopArray. The loop array
        /// address comes back through k and its size through n.
        /// </summary>
        public unsafe static int TrackingLoopArray(DLINE2* a, uint b, uint i, VM_LOOP** k, uint* n)
        {
            return Module1.VM_TrackingLoopArray(a, b, i, k, n);
        }

        /// <summary>
        /// Forwards the loop array and its count b, returning the native status.
        /// </summary>
        public unsafe static int BrokenLoopArray(VM_LOOP* a, uint b)
        {
            return Module1.VM_BrokenLoopArray(a, b);
        }

        public unsafe static int GetLoopLineIndex(DLINE2* a, uint b, VM_LOOP* i, uint** k, uint* n)
        {
            return Module1.VM_GetLoopLineIndex(a, b, i, k, n);
        }

        public unsafe static int GetCrossPointArray(DLINE2* a, uint b, DPOINT2** i, uint* k)
        {
            return Module1.VM_GetCrossPointArray(a, b, i, k);
        }

        public unsafe static int GetCrossPoint(DLINE2 a, DLINE2 b, DPOINT2* i)
        {
            return Module1.VM_GetCrossPoint(a, b, i);
        }

        /// <summary>
        /// The array and count are both passed by pointer, so the point i can be appended with the
        /// caller seeing the new array address and count.
        /// </summary>
        public unsafe static int EntryPoint(DPOINT2** a, uint* b, DPOINT2 i)
        {
            return Module1.VM_EntryPoint(a, b, i);
        }

        public unsafe static int EntryPoint3D(DPOINT3** a, int* b, DPOINT3 i, int* k)
        {
            return -1;
        }

        /// <summary>
        /// The uint-count overload is the one that reaches VM_EntryPoint3D.
        /// </summary>
        public unsafe static int EntryPoint3D(DPOINT3** a, uint* b, DPOINT3 i)
        {
            return Module1.VM_EntryPoint3D(a, b, i);
        }

        /// <summary>
        /// Uses an int count pointer, unlike the uint count in EntryPoint, and forwards it
        /// unchanged.
        /// </summary>
        public unsafe static int EntryLine(DLINE2** a, int* b, DLINE2 i)
        {
            return Module1.VM_EntryLine(a, b, i);
        }

        public unsafe static int EntryLine3D(DLINE3** a, int* b, DLINE3 i)
        {
            return Module1.VM_EntryLine3D(a, b, i);
        }

        /// <summary>
        /// Both points are copied, and the native int comes back as the result.
        /// </summary>
        public static int ComparePoint(DPOINT2 a, DPOINT2 b)
        {
            return Module1.VM_ComparePoint(a, b);
        }

        public static int ComparePoint3D(DPOINT3 a, DPOINT3 b)
        {
            return Module1.VM_ComparePoint3D(a, b);
        }

        public static int CompareLine(DLINE2 a, DLINE2 b)
        {
            return Module1.VM_CompareLine(a, b);
        }

        public static int CompareLine3D(DLINE3 a, DLINE3 b)
        {
            return Module1.VM_CompareLine3D(a, b);
        }

        /// <summary>
        /// Returns the native answer for point b against line a, with no output pointer.
        /// </summary>
        public static int GetOnline(DLINE2 a, DPOINT2 b)
        {
            return Module1.VM_GetOnline(a, b);
        }

        /// <summary>
        /// Outputs both a divided-line array through i and an index array through k, with the count
        /// in n.
        /// </summary>
        public unsafe static int GetDivideLine(DLINE2* a, uint b, DLINE2** i, uint** k, uint* n)
        {
            return Module1.VM_GetDivideLine(a, b, i, k, n);
        }

        public unsafe static int DivideCompare(DPOINT2* a, DPOINT2* b)
        {
            return Module1.VM_DivideCompare(a, b);
        }

        public unsafe static int GetCandidateLine(DLINE2** a, uint* b)
        {
            return Module1.VM_GetCandidateLine(a, b);
        }

        public unsafe static int C_DPOINT2_XZ_X(DPOINT2* a, DPOINT2* b)
        {
            return -1;
        }

        public unsafe static int C_DPOINT2_XZ_Z(DPOINT2* a, DPOINT2* b)
        {
            return -1;
        }

        public unsafe static int GetGravity(DPOINT2* a, int b, DPOINT2* i)
        {
            return -1;
        }

        public unsafe static int GetArea(DPOINT2* a, int b, double* i)
        {
            return -1;
        }

        /// <summary>
        /// The cross point goes to dp2Cross, while the return value reports the outcome of the
        /// check.
        /// </summary>
        public unsafe static int CheckCross2D(DLINE2 dl2Line1, DLINE2 dl2Line2, DPOINT2* dp2Cross)
        {
            return Module1.VM_CheckCross2D(dl2Line1, dl2Line2, dp2Cross);
        }

        public unsafe static int CheckCross2DEqat(VM_LINE_2D_EQUAT tLinEqat1, VM_LINE_2D_EQUAT tLinEqat2, DPOINT2* p2CrossPnt)
        {
            return Module1.VM_CheckCross2DEqat(tLinEqat1, tLinEqat2, p2CrossPnt);
        }

        /// <summary>
        /// Three separate result pointers are filled by the native side, and none of them is
        /// checked here.
        /// </summary>
        public unsafe static int CheckPara2D(DLINE2 tLin1, DLINE2 tLin2, int* pRet1, int* pRet2, int* pOnSameLine)
        {
            return Module1.VM_CheckPara2D(tLin1, tLin2, pRet1, pRet2, pOnSameLine);
        }

        public unsafe static int GetEquation2D(DLINE2 dl2Line, VM_LINE_2D_EQUAT* @out)
        {
            return Module1.VM_GetEquation2D(dl2Line, @out);
        }

        public static int CheckPositionOnLine2D(DLINE2 dl2Line, DPOINT2 dp2Point)
        {
            return Module1.VM_CheckPositionOnLine2D(dl2Line, dp2Point);
        }

        /// <summary>
        /// nPolyNum is a ushort, so the vertex count given must fit in that range.
        /// </summary>
        public unsafe static int CheckPositionInArea2D(DPOINT2* dp2Poly, ushort nPolyNum, DPOINT2 dp2Target)
        {
            return Module1.VM_CheckPositionInArea2D(dp2Poly, nPolyNum, dp2Target);
        }

        public unsafe static int GetAngle3Point2D(DPOINT2 dp2Point1, DPOINT2 dp2Point2, DPOINT2 dp2Point3, double* dAngle)
        {
            return Module1.VM_GetAngle3Point2D(dp2Point1, dp2Point2, dp2Point3, dAngle);
        }

        public unsafe static int GetAngleLine2D(DLINE2 dl2Line1, DLINE2 dl2Line2, double* dAngle)
        {
            return Module1.VM_GetAngleLine2D(dl2Line1, dl2Line2, dAngle);
        }

        public unsafe static int GetAngle2Point(DPOINT2 tVertexA, DPOINT2 tVertexB, double* pAngle)
        {
            return Module1.VM_GetAngle2Point(tVertexA, tVertexB, pAngle);
        }

        public unsafe static int GetAngle3Point(DPOINT2 tVertexA, DPOINT2 tVertexB, DPOINT2 tVertexC, double* pAngle)
        {
            return Module1.VM_GetAngle3Point(tVertexA, tVertexB, tVertexC, pAngle);
        }

        /// <summary>
        /// After the three null checks, the pointers are passed rather than dereferenced, unlike
        /// GetDistance2D.
        /// </summary>
        public unsafe static int GetDistLinPnt2D(VVL_DLINE2 vLin, VVL_DPOINT2 vPnt, double* pDist, VVL_DPOINT2 vCrossPnt)
        {
            if (vLin == null)
            {
                return -1;
            }
            if (vPnt == null)
            {
                return -1;
            }
            if (vCrossPnt == null)
            {
                return -1;
            }
            return Module1.VM_GetDistLinPnt2D(vLin.pLine, vPnt.pPnt, pDist, vCrossPnt.pPnt);
        }

        /// <summary>
        /// The point is updated in place through d2Point, and nRotate is forwarded unchanged.
        /// </summary>
        public unsafe static int RotatePoint2D(DPOINT2 d2Center, double dAngle, int nRotate, DPOINT2* d2Point)
        {
            return Module1.VM_RotatePoint2D(d2Center, dAngle, nRotate, d2Point);
        }

        public unsafe static int GetIntLnPolG(DPOINT2* pVtx, int nVtx, DLINE2* pLine, DPOINT2* pIntP, int* pN)
        {
            return Module1.VM_GetIntLnPolG(pVtx, nVtx, pLine, pIntP, pN);
        }

        /// <summary>
        /// The nMode argument picks the clipping behaviour on the native side, and the results come
        /// back through pLineOut, pN and pAct.
        /// </summary>
        public unsafe static int ClipLnPolyG(DPOINT2* pVtx, int nVtx, DLINE2* pLineIn, int nMode, DLINE2* pLineOut, int* pN, int* pAct)
        {
            return Module1.VM_ClipLnPolyG(pVtx, nVtx, pLineIn, nMode, pLineOut, pN, pAct);
        }

        public unsafe static int PntOnPnt3(VVL_DPOINT3 vPnt1, VVL_DPOINT3 vPnt2, int* pResult)
        {
            if (vPnt1 == null)
            {
                return -1;
            }
            if (vPnt2 == null)
            {
                return -1;
            }
            return Module1.VM_PntOnPnt3(*vPnt1.pPnt, *vPnt2.pPnt, pResult);
        }

        public unsafe static int GetCrossPoint2D(DLINE2 dl2Line1, DLINE2 dl2Line2, int nLineType, DPOINT2* dp2Cross)
        {
            return Module1.VM_GetCrossPoint2D(dl2Line1, dl2Line2, nLineType, dp2Cross);
        }

        public unsafe static int MovePoint2D(DPOINT2 d2Point, double dDist, double dAngle, DPOINT2* d2Moved)
        {
            return Module1.VM_MovePoint2D(d2Point, dDist, dAngle, d2Moved);
        }

        /// <summary>
        /// Null-checks both wrappers, then passes their pointers; the answer is the return value
        /// itself.
        /// </summary>
        public unsafe static int ChkPntOnLine3D(VVL_DPOINT3 vPnt, VVL_DLINE3 vLine)
        {
            if (vPnt == null)
            {
                return -1;
            }
            if (vLine == null)
            {
                return -1;
            }
            return Module1.VM_ChkPntOnLine3D(vPnt.pPnt, vLine.pLine);
        }

        public unsafe static int GetOverlapedPoint2D(DLINE2 tLine1, DLINE2 tLine2, int* nPoint, DPOINT2* pPoint)
        {
            return Module1.VM_GetOverlapedPoint2D(tLine1, tLine2, nPoint, pPoint);
        }

        /// <summary>
        /// The DPOINT2 variant; the point list address and its count come back through pPointList
        /// and pPointNum.
        /// </summary>
        public unsafe static int GetCirclePoint_D2(int nType, DPOINT2* pPnt1, DPOINT2* pPnt2, DPOINT2* pPnt3, int nDivNum, int* pPointNum, DPOINT2** pPointList)
        {
            return Module1.VM_GetCirclePoint_D2(nType, pPnt1, pPnt2, pPnt3, nDivNum, pPointNum, pPointList);
        }

        /// <summary>
        /// Same as GetCirclePoint_D2 but with NPOINT2 values and a separate native entry.
        /// </summary>
        public unsafe static int GetCirclePoint_N2(int nType, NPOINT2* pPnt1, NPOINT2* pPnt2, NPOINT2* pPnt3, int nDivNum, int* pPointNum, NPOINT2** pPointList)
        {
            return Module1.VM_GetCirclePoint_N2(nType, pPnt1, pPnt2, pPnt3, nDivNum, pPointNum, pPointList);
        }

        public unsafe static int GetCircleCenter_D2(DPOINT2* pPnt1, DPOINT2* pPnt2, DPOINT2* pPnt3, DPOINT2* pCenter)
        {
            return Module1.VM_GetCircleCenter_D2(pPnt1, pPnt2, pPnt3, pCenter);
        }

        public unsafe static int GetCircleCenter_N2(NPOINT2* pPnt1, NPOINT2* pPnt2, NPOINT2* pPnt3, NPOINT2* pCenter)
        {
            return Module1.VM_GetCircleCenter_N2(pPnt1, pPnt2, pPnt3, pCenter);
        }

        /// <summary>
        /// Arc counterpart of GetCirclePoint_D2, with the same output convention for the point
        /// count and list.
        /// </summary>
        public unsafe static int GetArcPoint_D2(int nType, DPOINT2* pInPnt1, DPOINT2* pInPnt2, DPOINT2* pInPnt3, int nDivNum, int* pArcPntNum, DPOINT2** pArcPntList)
        {
            return Module1.VM_GetArcPoint_D2(nType, pInPnt1, pInPnt2, pInPnt3, nDivNum, pArcPntNum, pArcPntList);
        }

        public unsafe static int GetArcPoint_N2(int nType, NPOINT2* pInPnt1, NPOINT2* pInPnt2, NPOINT2* pInPnt3, int nDivNum, int* pArcPntNum, NPOINT2** pArcPntList)
        {
            return Module1.VM_GetArcPoint_N2(nType, pInPnt1, pInPnt2, pInPnt3, nDivNum, pArcPntNum, pArcPntList);
        }

        public unsafe static int Cut2DFigbyArea(int nFaceVtx, DPOINT3* pFaceVtx, int* pVtxQty, DPOINT3* pVtx)
        {
            return Module1.VM_Cut2DFigbyArea(nFaceVtx, pFaceVtx, pVtxQty, pVtx);
        }

        public unsafe static int AdjPolyLoop(int nFaceVtx, double dAdjust, DPOINT3* pFaceVtx)
        {
            return Module1.VM_AdjPolyLoop(nFaceVtx, dAdjust, pFaceVtx);
        }

        public unsafe static int ResetPolyLoopStart(int nFaceVtx, int bLeftUnder, DPOINT3* pFaceVtx)
        {
            return Module1.VM_ResetPolyLoopStart(nFaceVtx, bLeftUnder, pFaceVtx);
        }

        public unsafe static int GetVtxListByBoundBox(DBOX3* pBox, DPOINT3* pVtxList, double dMargin)
        {
            return Module1.VM_GetVtxListByBoundBox(pBox, pVtxList, dMargin);
        }

        public unsafe static int GetCenterPoint(DBOX3* pBox, DPOINT3* pCenter)
        {
            return Module1.VM_GetCenterPoint(pBox, pCenter);
        }

        /// <summary>
        /// Has no null checks, unlike GetDistLinPnt2D, so a null wrapper throws when its pointer is
        /// read.
        /// </summary>
        public unsafe static int GetDistLinPnt3D(VVL_DLINE3 vLin, VVL_DPOINT3 vPnt, double* pDist, VVL_DPOINT3 vCrossPnt)
        {
            return Module1.VM_GetDistLinPnt3D(vLin.pLine, vPnt.pPnt, pDist, vCrossPnt.pPnt);
        }

        public unsafe static int GetCrossPnt3D(double dA, double dB, double dC, double dD, DVECT3* pLineDir, DPOINT3* pPntOnLine, DPOINT3* pCrossP)
        {
            return Module1.VM_GetCrossPnt3D(dA, dB, dC, dD, pLineDir, pPntOnLine, pCrossP);
        }

        /// <summary>
        /// cChkOpt is an sbyte passed unchanged, and the resulting vertex count comes back through
        /// pVtxQtyR.
        /// </summary>
        public unsafe static int PolyFaceFB(sbyte cChkOpt, int nVtxQty, DPOINT3* pVtx, int* pVtxQtyR)
        {
            return Module1.VM_PolyFaceFB(cChkOpt, nVtxQty, pVtx, pVtxQtyR);
        }

        public unsafe static int PolyVtx3Chk(int nVtx3Num, DPOINT3* pVtx3, int* pOutNum)
        {
            return Module1.VM_PolyVtx3Chk(nVtx3Num, pVtx3, pOutNum);
        }

        public unsafe static int ReductPolygonVtx3(int nInNum, DPOINT3* pVtx, int* pOutNum)
        {
            return Module1.VM_ReductPolygonVtx3(nInNum, pVtx, pOutNum);
        }

        /// <summary>
        /// The result polygon's count and vertex buffer address come back through nFaceC and
        /// pFaceC.
        /// </summary>
        public unsafe static int GetHoleArea2D(int nFaceA, DPOINT2* pFaceA, int nFaceB, DPOINT2* pFaceB, int* nFaceC, DPOINT2** pFaceC)
        {
            return Module1.VM_GetHoleArea2D(nFaceA, pFaceA, nFaceB, pFaceB, nFaceC, pFaceC);
        }

        public unsafe static int GetUniteArea2D(int nFaceA, DPOINT2* pFaceA, int nFaceB, DPOINT2* pFaceB, int* nFaceC, DPOINT2** pFaceC)
        {
            return Module1.VM_GetUniteArea2D(nFaceA, pFaceA, nFaceB, pFaceB, nFaceC, pFaceC);
        }

        /// <summary>
        /// Returns the native double directly, so there is no status code; the result is the value
        /// itself.
        /// </summary>
        public static double Sqrt(double dVal)
        {
            return Module1.VM_Sqrt(dVal);
        }

        public static double Pow(double dX, double dY)
        {
            return Module1.VM_Pow(dX, dY);
        }

        public unsafe static int GetSunrayDir(double dAngleXZ, double dAngleYZ, DVECT3* pSunrayDir)
        {
            return Module1.VM_GetSunrayDir(dAngleXZ, dAngleYZ, pSunrayDir);
        }

        public unsafe static int GetSunrayUpdir(DVECT3* pVdir, DVECT3* pUp)
        {
            return Module1.VM_GetSunrayUpdir(pVdir, pUp);
        }

        public unsafe static int CheckPositionPntLin2D(DLINE2 dLine, DPOINT2 dPoint, int* nLocDir)
        {
            return Module1.VM_CheckPositionPntLin2D(dLine, dPoint, nLocDir);
        }

        /// <summary>
        /// bLogOpt is an int flag forwarded as is, separate from the triangulation call below.
        /// </summary>
        public static int SepPntAreaToTri_SetLogFlg(int bLogOpt)
        {
            return Module1.VM_SepPntAreaToTri_SetLogFlg(bLogOpt);
        }

        /// <summary>
        /// The inner boundary counts, index array and 2D vertices go in. Totals come back through
        /// the int pointers, and element buffers through the two int** outputs.
        /// </summary>
        public unsafe static int SepPntAreaToTri(int nInnerBoundCnt, int nOuterIdxCnts, int* pInnerIdxCnts, int* pInIdx, DPOINT2* pInVtx2, int nInTotalPntCnt, int nInTotalOuterPntCnt, int nInTotalInnerPntCnt, int* pOutTotalPntCnt, int* pOutTotalElemCnt, int** ppOutElem_Pnt, int** ppOutElem_Dom)
        {
            return Module1.VM_SepPntAreaToTri(nInnerBoundCnt, nOuterIdxCnts, pInnerIdxCnts, pInIdx, pInVtx2, nInTotalPntCnt, nInTotalOuterPntCnt, nInTotalInnerPntCnt, pOutTotalPntCnt, pOutTotalElemCnt, ppOutElem_Pnt, ppOutElem_Dom);
        }

        /// <summary>
        /// Only the true path does any work, calling ReleaseResources; with disposing false the
        /// method returns at once. The MarshalAs U1 attribute marks the bool as one byte.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            // Runs the managed cleanup path first, so ReleaseResources has finished before
            // finalization is suppressed.
            this.Dispose(true);
            // Suppressing finalization after Dispose(true) keeps the garbage collector from
            // running any finalizer for this object later.
            GC.SuppressFinalize(this);
        }
    }
}
