/*
 * Wraps native geometry blocks and a set of engine helpers for managed callers. VVL_ViVtx3 and
 * VVL_ViPolygon3 reach their lists by raw byte offsets; each list is a three-word record (a
 * leading word, an element count at +4 and a data pointer at +8) at 168 for points, 192 for
 * texture coordinates, 204 for point indices and 228 for texture-coordinate indices. Each owner
 * class allocates its block with Module1.@new, and on Dispose runs the matching Module1.Destroy
 * call, then Module1.delete, then nulls the pointer, which is why accessors test that pointer and
 * return a default once it is freed. VVL_VV provides tolerance-based double comparisons and angle
 * conversions, each callback class holds one static delegate that its CallBack invokes when set,
 * and the remaining partial classes forward to Module1 natives or to values stored in Module1 for
 * the whole process.
 */
using System;
using VenusViewer;

namespace VenusViewer
{
    /*****************************************************************************/
    /*                                   Type                                    */
    /*****************************************************************************/
    public class VVL_ViVtx3 : System.IDisposable
    {
        // C++에서 사용할 포인터
        unsafe public ViVtx3* pVtx;

        /// <summary>
        /// Allocates the native block with empty lists (freed by Dispose).
        /// </summary>
        unsafe public VVL_ViVtx3()
        {
            // Reserves sizeof(ViVtx3) bytes through the native allocator, so the block must be
            // released with Module1.delete and never by the managed heap.
            pVtx = (ViVtx3*)Module1.@new((uint)sizeof(ViVtx3));
        }

        /// <summary>
        /// Module1.DestroyViVtx3 runs before the block is freed. The field is then set to null so a repeated
        /// Dispose cannot free it twice.
        /// </summary>
        unsafe private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
            ViVtx3* pDelVtx = pVtx;

            // A null pointer means the block is already gone, so a second Dispose does nothing.
            if (pDelVtx != null)
            {
                // Module1.DestroyViVtx3 runs first so the inner lists are released while the block
                // that records them is still valid.
                Module1.DestroyViVtx3(pDelVtx);
                Module1.delete(pDelVtx);
                pVtx = (ViVtx3*)0;
            }
        }
        /// <summary>
        /// Same teardown as deletedA; Dispose(false) selects this path.
        /// </summary>
        unsafe private void deletedB()
        {
            // 이 코드는 삭제하지 마십시오.
            ViVtx3* pDelVtx = pVtx;

            if (pDelVtx != null)
            {
                Module1.DestroyViVtx3(pDelVtx);
                Module1.delete(pDelVtx);
                pVtx = (ViVtx3*)0;
            }
        }

        /// <summary>
        /// vPnt has no null check, so passing null throws when pPnt is read; a freed wrapper
        /// ignores the call and still returns 0.
        /// </summary>
        unsafe public int Add(VVL_DPOINT3 vPnt)
        {
            ViVtx3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                // Byte 168 is the point list, so each call raises the count that nCountVs reads at
                // 172 by one.
                Module1.Point3ArrayAdd((Point3Array*)(((uint)pLocalVtx)+168), vPnt.pPnt);
            }

            return 0;
        }
        /// <summary>
        /// Copies vertex nIdx of the array at byte 168 into vOut; -1 when there is no such vertex.
        /// </summary>
        unsafe public int Get(uint nIdx, VVL_DPOINT3 vOut)
        {
            ViVtx3* pLocalVtx = pVtx;

            // Rejects a freed block, a missing output and any index at or past the count; for
            // example, with 3 points, nIdx 3 returns -1 and nIdx 2 copies the last point.
            if (pLocalVtx == null || vOut == null || nIdx >= pLocalVtx->vs.nCount)
            {
                return -1;
            }
            *vOut.pPnt = pLocalVtx->vs.pData[nIdx];
            return 0;
        }
        /// <summary>
        /// Removes the point at nIdx from the list at byte 168 and returns 0 whether or not a block
        /// exists.
        /// </summary>
        unsafe public int DelVtx(uint nIdx)
        {
            ViVtx3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                Module1.Point3ArrayRemoveAt((Point3Array*)(((uint)pLocalVtx)+168), nIdx);
            }

            return 0;
        }
        /// <summary>
        /// Empties the point list and releases its buffer; afterwards nCountVs reads 0 and GetBox
        /// receives a count of 0 with a null data pointer.
        /// </summary>
        unsafe public int ClearVs()
        {
            ViVtx3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                *(int*)(((uint)pLocalVtx)+168) = 0;
                *(int*)(((uint)pLocalVtx)+168 + 4) = 0;
                // The data pointer at +8 is read after the first two words are zeroed; a nonzero
                // pointer is released with Module1.free before the whole record is zeroed.
                uint nVtxData = (uint)*(int*)(((uint)pLocalVtx)+168 + 8);
                if (nVtxData != 0 & nVtxData != 0)
                {
                    Module1.free(nVtxData);
                    *(int*)(((uint)pLocalVtx)+168 + 8) = 0;
                }
                *(int*)(((uint)pLocalVtx)+168 + 0) = 0;
                *(int*)(((uint)pLocalVtx)+168 + 4) = 0;
                *(int*)(((uint)pLocalVtx)+168 + 8) = 0;
            }

            return 0;
        }
        /// <summary>
        /// Same clearing as ClearVs, applied to the index list at byte 204, so nCountPlgVs reads 0
        /// afterwards.
        /// </summary>
        unsafe public int ClearPlgVs()
        {
            ViVtx3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                *(int*)(((uint)pLocalVtx)+204) = 0;
                *(int*)(((uint)pLocalVtx)+204 + 4) = 0;
                uint nVtxIdxData = (uint)*(int*)(((uint)pLocalVtx)+204 + 8);
                if (nVtxIdxData != 0 & nVtxIdxData != 0)
                {
                    Module1.free(nVtxIdxData);
                    *(int*)(((uint)pLocalVtx)+204 + 8) = 0;
                }
                *(int*)(((uint)pLocalVtx)+204 + 0) = 0;
                *(int*)(((uint)pLocalVtx)+204 + 4) = 0;
                *(int*)(((uint)pLocalVtx)+204 + 8) = 0;
            }

            return 0;
        }
        /// <summary>
        /// vBox must be non-null, because its pBox is passed straight on; with a freed block vBox
        /// is left untouched and 0 is still returned.
        /// </summary>
        unsafe public int GetBox(VVL_DBOX3 vBox)
        {
            ViVtx3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                // Passes the point count at 172 and the point data pointer at 176 (the +4 and +8
                // words of the list at 168), so the box covers exactly the stored points.
                VVL_GeometryData.GetBoundingBox(*(int*)(((uint)pLocalVtx)+172), (DPOINT3*)*(uint*)(((uint)pLocalVtx)+176), vBox.pBox);
            }

            return 0;
        }
        
        /// <summary>
        /// Point count read from the +4 word of the list at 168; 0 once the block is freed.
        /// </summary>
        unsafe public uint nCountVs
        {
            get
            {
                ViVtx3* pLocalVtx = pVtx;

                if (pLocalVtx != (ViVtx3*)0)
                {
                    return (uint)*(int*)(((uint)pLocalVtx)+172);
                }

                return 0;
            }
        }
        /// <summary>
        /// Count of the index list at 204, read from its +4 word at 208.
        /// </summary>
        unsafe public uint nCountPlgVs
        {
            get
            {
                ViVtx3* pLocalVtx = pVtx;

                if (pLocalVtx != (ViVtx3*)0)
                {
                    return (uint)*(int*)(((uint)pLocalVtx)+208);
                }

                return 0;
            }
        }
        /// <summary>
        /// Count of the texture-coordinate list at 192, read from its +4 word at 196.
        /// </summary>
        unsafe public uint nCountTs
        {
            get
            {
                ViVtx3* pLocalVtx = pVtx;

                if (pLocalVtx != (ViVtx3*)0)
                {
                    return (uint)*(int*)(((uint)pLocalVtx)+196);
                }

                return 0;
            }
        }
        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both paths run the same teardown, so either argument frees the native block exactly
            // once.
            if (disposing)
            {
                this.deletedA();
            }
            else
            {
                this.deletedB();
            }
        }
        /// <summary>
        /// Suppresses finalization after freeing, because no native memory is left for a finalizer
        /// to release.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Owns a native ViPolygon3 whose lists sit at the same byte offsets as in ViVtx3, which lets
    /// Add(VVL_ViVtx3) copy list by list at matching offsets; it also holds color, material and
    /// texture numbers as shorts at 272, 274 and 276.
    /// </summary>
    public class VVL_ViPolygon3 : System.IDisposable
    {
        // C++에서 사용할 포인터
        unsafe public ViPolygon3* pVtx;

        /// <summary>
        /// Allocates the native block with empty lists (freed by Dispose).
        /// </summary>
        unsafe public VVL_ViPolygon3()
        {
            // The block comes from the native allocator and is released only through Dispose.
            pVtx = (ViPolygon3*)Module1.@new((uint)sizeof(ViPolygon3));
        }

        /// <summary>
        /// Module1.DestroyViPolygon3 precedes Module1.delete, and the field is nulled so that every
        /// later call sees a freed block.
        /// </summary>
        unsafe private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
            ViPolygon3* pDelVtx = pVtx;

            if (pDelVtx != null)
            {
                Module1.DestroyViPolygon3(pDelVtx);
                Module1.delete(pDelVtx);
                pVtx = (ViPolygon3*)0;
            }
        }
        unsafe private void deletedB()
        {
            // 이 코드는 삭제하지 마십시오.
            ViPolygon3* pDelVtx = pVtx;

            if (pDelVtx != null)
            {
                Module1.DestroyViPolygon3(pDelVtx);
                Module1.delete(pDelVtx);
                pVtx = (ViPolygon3*)0;
            }
        }

        /// <summary>
        /// Appends copies of all four source lists onto this polygon's lists; nothing is copied if
        /// either block is missing, and 0 is returned in every case.
        /// </summary>
        unsafe public int Add(VVL_ViVtx3 vViVtx3)
        {
            if (pVtx != null && vViVtx3 != null)
            {
                ViVtx3* pLocalSrcVtx = vViVtx3.pVtx;
                if (pLocalSrcVtx != null)
                {
                    // 정점 데이터
                    int nVertexCnt = *(int*)(((uint)pLocalSrcVtx) + 172);
                    // A count of zero or less skips the list entirely.
                    if (nVertexCnt > 0)
                    {
                        uint ii;
                        int jj = 0;

                        // ii counts elements from 1 while jj is the byte offset of element ii-1 at
                        // 24 bytes per point; for ii=3, jj=48, so the third point is read from the
                        // data pointer plus 48.
                        for (ii=1; ii<= nVertexCnt; ii++, jj+=24)
                        {
                            // The source list record is looked up again on each pass, and its data
                            // pointer at +8 is re-read before each append.
                            Point3Array* pVtxBuffer = (Point3Array*)(((uint)vViVtx3.pVtx) + 168);
                            if (ii > (uint)*(int*)pVtxBuffer)
                            {
                                Module1.ReservePoint3Array(pVtxBuffer, ii);
                            }

                            // 데이터 추가
                            Module1.Point3ArrayAdd((Point3Array*)(((uint)pVtx) + 168), *(int*)(((uint)pVtxBuffer) + 8) + jj);
                        }
                    }
                    // 좌표별 인덱스
                    int nVertexIdxCnt = *(int*)(((uint)pLocalSrcVtx) + 208);
                    // Point indices are 4 bytes each, so jj advances by 4 through the source index
                    // buffer.
                    if (nVertexIdxCnt > 0)
                    {
                        uint ii;
                        int jj = 0;

                        // For ii=5, jj=16, which addresses the fifth index in the source buffer.
                        for (ii = 1; ii <= nVertexIdxCnt; ii++, jj += 4)
                        {
                            UIntArray* pVtxIdxBuffer = (UIntArray*)(((uint)vViVtx3.pVtx) + 204);
                            if (ii > (uint)*(int*)pVtxIdxBuffer)
                            {
                                Module1.ReserveUIntArray(pVtxIdxBuffer, ii);
                            }

                            // 데이터 추가
                            Module1.UIntArrayAdd((UIntArray*)(((uint)pVtx) + 204), *(int*)(((uint)pVtxIdxBuffer) + 8) + jj);
                        }
                    }
                    // Texcoord
                    int nTexcoordCnt = *(int*)(((uint)pLocalSrcVtx) + 196);
                    // Texture coordinates use a 16-byte stride and the record at byte 192; their
                    // count is at 196.
                    if (nTexcoordCnt > 0)
                    {
                        uint ii;
                        int jj = 0;

                        // For ii=2, jj=16, which addresses the second texture coordinate.
                        for (ii = 1; ii <= nTexcoordCnt; ii++, jj += 16)
                        {
                            Vect2Array* pTexcoordBuffer = (Vect2Array*)(((uint)vViVtx3.pVtx) + 192);
                            if (ii > (uint)*(int*)pTexcoordBuffer)
                            {
                                Module1.ReserveVect2Array(pTexcoordBuffer, ii);
                            }

                            // 데이터 추가
                            Module1.Vect2ArrayAdd((Vect2Array*)(((uint)pVtx) + 192), *(int*)(((uint)pTexcoordBuffer) + 8) + jj);
                        }
                    }
                    // TexcoordIndex
                    int nTexcoordIdxCnt = *(int*)(((uint)pLocalSrcVtx) + 232);
                    // The texture-coordinate index list is the record at 228, and its count sits
                    // at 232.
                    if (nTexcoordIdxCnt > 0)
                    {
                        uint ii;
                        int jj = 0;

                        // Same 4-byte stride as the point-index copy; for ii=4, jj=12.
                        for (ii = 1; ii <= nTexcoordIdxCnt; ii++, jj += 4)
                        {
                            UIntArray* pTexcoordIdxBuffer = (UIntArray*)(((uint)vViVtx3.pVtx) + 228);
                            if (ii > (uint)*(int*)pTexcoordIdxBuffer)
                            {
                                Module1.ReserveUIntArray(pTexcoordIdxBuffer, ii);
                            }

                            // 데이터 추가
                            Module1.UIntArrayAdd((UIntArray*)(((uint)pVtx) + 228), *(int*)(((uint)pTexcoordIdxBuffer) + 8) + jj);
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Adds one point to the list at byte 168; vPnt is not null-checked.
        /// </summary>
        unsafe public int Add(VVL_DPOINT3 vPnt)
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                Module1.Point3ArrayAdd((Point3Array*)(((uint)pLocalVtx) + 168), vPnt.pPnt);
            }

            return 0;
        }
        /// <summary>
        /// Appends the vector behind vPnt.pDir to the texture-coordinate list at byte 192, so
        /// nCountTs grows by one.
        /// </summary>
        unsafe public int AddTex(VVL_DVECT2 vPnt)
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                Module1.Vect2ArrayAdd((Vect2Array*)(((uint)pLocalVtx) + 192), vPnt.pDir);
            }

            return 0;
        }

        /* 설정된 색상 값을 알려줍니다. */
        unsafe public int GetColor()
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                // The 16-bit value is sign-extended to int, so a stored negative short comes back
                // negative.
                return *(short*)(((uint)pLocalVtx) + 272);
            }

            return 0;
        }
        /// <summary>
        /// Returns the material number stored as a short at byte 274, or 0 once the block is freed.
        /// </summary>
        unsafe public int GetMaterial()
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                // Material number stored as a short right after the color.
                return *(short*)(((uint)pLocalVtx) + 274);
            }

            return 0;
        }
        /// <summary>
        /// Unlike GetColor and GetMaterial, a freed block reports -1 here rather than 0.
        /// </summary>
        unsafe public int GetTexture()
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                // Texture number stored as a short at byte 276.
                return *(short*)(((uint)pLocalVtx) + 276);
            }

            return -1;
        }

        /// <summary>
        /// Removes the point at nIdx from the list at byte 168; the index lists are not adjusted.
        /// </summary>
        unsafe public int DelVtx(uint nIdx)
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                Module1.Point3ArrayRemoveAt((Point3Array*)(((uint)pLocalVtx) + 168), nIdx);
            }

            return 0;
        }

        /// <summary>
        /// Clears all four lists (168, 192, 204, 228) and frees their buffers with the same zero,
        /// free, zero steps as ClearVs; the color, material and texture shorts are left as they
        /// are.
        /// </summary>
        unsafe public int Clear()
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                *(int*)(((uint)pLocalVtx) + 168) = 0;
                *(int*)(((uint)pLocalVtx) + 168 + 4) = 0;
                // Buffers are freed only when their pointer is nonzero, and the record is zeroed
                // either way.
                uint nVtxData = (uint)*(int*)(((uint)pLocalVtx) + 168 + 8);
                if (nVtxData != 0 && nVtxData != 0)
                {
                    Module1.free(nVtxData);
                    *(int*)(((uint)pLocalVtx) + 168 + 8) = 0;
                }
                *(int*)(((uint)pLocalVtx) + 168) = 0;
                *(int*)(((uint)pLocalVtx) + 168 + 4) = 0;
                *(int*)(((uint)pLocalVtx) + 168 + 8) = 0;

                *(int*)(((uint)pVtx) + 192) = 0;
                *(int*)(((uint)pVtx) + 192 + 4) = 0;
                // Texture-coordinate buffer from the +8 word of the record at 192.
                uint nTexcoordData = (uint)*(int*)(((uint)pVtx) + 192 + 8);
                if (nTexcoordData != 0 && nTexcoordData != 0)
                {
                    Module1.free(nTexcoordData);
                    *(int*)(((uint)pVtx) + 192 + 8) = 0;
                }
                *(int*)(((uint)pVtx) + 192) = 0;
                *(int*)(((uint)pVtx) + 192 + 4) = 0;
                *(int*)(((uint)pVtx) + 192 + 8) = 0;

                *(int*)(((uint)pVtx) + 204) = 0;
                *(int*)(((uint)pVtx) + 204 + 4) = 0;
                // Point-index buffer from the record at 204; once it is cleared, nCountPlgVs reads
                // 0.
                uint nVtxIdxData = (uint)*(int*)(((uint)pVtx) + 204 + 8);
                if (nVtxIdxData != 0 && nVtxIdxData != 0)
                {
                    Module1.free(nVtxIdxData);
                    *(int*)(((uint)pVtx) + 204 + 8) = 0;
                }
                *(int*)(((uint)pVtx) + 204) = 0;
                *(int*)(((uint)pVtx) + 204 + 4) = 0;
                *(int*)(((uint)pVtx) + 204 + 8) = 0;

                *(int*)(((uint)pVtx) + 228) = 0;
                *(int*)(((uint)pVtx) + 228 + 4) = 0;
                // Texture-coordinate index buffer from the record at 228.
                uint nTexcoordIdxData = (uint)*(int*)(((uint)pVtx) + 228 + 8);
                if (nTexcoordIdxData != 0 && nTexcoordIdxData != 0)
                {
                    Module1.free(nTexcoordIdxData);
                    *(int*)(((uint)pVtx) + 228 + 8) = 0;
                }
                *(int*)(((uint)pVtx) + 228) = 0;
                *(int*)(((uint)pVtx) + 228 + 4) = 0;
                *(int*)(((uint)pVtx) + 228 + 8) = 0;
            }
            return 0;
        } 
        /// <summary>
        /// Clears only the point list at 168 and leaves the texture coordinates and both index
        /// lists in place.
        /// </summary>
        unsafe public int ClearVs()
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                *(int*)(((uint)pLocalVtx) + 168) = 0;
                *(int*)(((uint)pLocalVtx) + 168 + 4) = 0;
                uint nVtxData = (uint)*(int*)(((uint)pLocalVtx) + 168 + 8);
                if (nVtxData != 0 && nVtxData != 0)
                {
                    Module1.free(nVtxData);
                    *(int*)(((uint)pLocalVtx) + 168 + 8) = 0;
                }
                *(int*)(((uint)pLocalVtx) + 168) = 0;
                *(int*)(((uint)pLocalVtx) + 168 + 4) = 0;
                *(int*)(((uint)pLocalVtx) + 168 + 8) = 0;
            }

            return 0;
        }
        /// <summary>
        /// Passes the point count and data pointer of the list at 168 to
        /// VVL_GeometryData.GetBoundingBox; vBox must be non-null.
        /// </summary>
        unsafe public int GetBox(VVL_DBOX3 vBox)
        {
            ViPolygon3* pLocalVtx = pVtx;

            if (pLocalVtx != null)
            {
                VVL_GeometryData.GetBoundingBox(*(int*)(((uint)pLocalVtx) + 172), (DPOINT3*)*(uint*)(((uint)pLocalVtx) + 176), vBox.pBox);
            }

            return 0;
        }
        /// <summary>
        /// Point count from byte 172, or 0 once freed.
        /// </summary>
        unsafe public uint nCountVs
        {
            get
            {
                ViPolygon3* pLocalVtx = pVtx;

                if (pLocalVtx != (ViPolygon3*)0)
                {
                    return (uint)*(int*)(((uint)pLocalVtx) + 172);
                }

                return 0;
            }
        }
        /// <summary>
        /// Index count from byte 208, or 0 once freed.
        /// </summary>
        unsafe public uint nCountPlgVs
        {
            get
            {
                ViPolygon3* pLocalVtx = pVtx;

                if (pLocalVtx != (ViPolygon3*)0)
                {
                    return (uint)*(int*)(((uint)pLocalVtx) + 208);
                }

                return 0;
            }
        }
        /// <summary>
        /// Texture-coordinate count from byte 196, or 0 once freed.
        /// </summary>
        unsafe public uint nCountTs
        {
            get
            {
                ViPolygon3* pLocalVtx = pVtx;

                if (pLocalVtx != (ViPolygon3*)0)
                {
                    return (uint)*(int*)(((uint)pLocalVtx) + 196);
                }

                return 0;
            }
        }
        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Either branch performs the same release, so the outcome does not depend on
            // disposing.
            if (disposing)
            {
                this.deletedA();
            }
            else
            {
                this.deletedB();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Owns a native ViPartsMdl. Module1.DestroyViPartsMdl runs before the memory is freed, and the pointer is
    /// then set to null.
    /// </summary>
    public class VVL_ViPartsMdl : System.IDisposable
    {
        // C++에서 사용할 포인터
        unsafe public ViPartsMdl* pPartsMdl;

        /// <summary>
        /// Allocates the native block with empty lists (freed by Dispose).
        /// </summary>
        unsafe public VVL_ViPartsMdl()
        {
            // The native allocator provides the block; Dispose is the only release path.
            pPartsMdl = (ViPartsMdl*)Module1.@new((uint)sizeof(ViPartsMdl));
        }

        /// <summary>
        /// Reads the field once and releases only a non-null block, so a repeated Dispose is
        /// harmless.
        /// </summary>
        unsafe private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
            ViPartsMdl* pDelPartsMdl = pPartsMdl;
            if (pDelPartsMdl != null)
            {
                Module1.DestroyViPartsMdl(pDelPartsMdl);
                Module1.delete(pDelPartsMdl);
                pPartsMdl = (ViPartsMdl*)0;
            }
        }
        unsafe private void deletedB()
        {
            // 이 코드는 삭제하지 마십시오.
            ViPartsMdl* pDelPartsMdl = pPartsMdl;
            if (pDelPartsMdl != null)
            {
                Module1.DestroyViPartsMdl(pDelPartsMdl);
                Module1.delete(pDelPartsMdl);
                pPartsMdl = (ViPartsMdl*)0;
            }
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedA();
            }
            else
            {
                this.deletedB();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    /*****************************************************************************/
    /*                                     VV                                    */
    /*****************************************************************************/
    public class VVL_VV : System.IDisposable
    {
        /// <summary>
        /// VVL_VV holds no native state, so its teardown methods are empty and Dispose only
        /// suppresses finalization.
        /// </summary>
        private void deletedC()
        {
        }
        private void deletedD()
        {
        }

        /// <summary>
        /// Returns 1 when the two values differ by less than 1e-7, otherwise 0; for example,
        /// EQ(1.0, 1.00000005) gives a difference of 5e-8, which returns 1. If dA is NaN, both
        /// comparisons fail, so dMax and dMin both take dB, the difference is 0, and the result is
        /// 1.
        /// </summary>
        public static VVL_IS EQ(double dA, double dB)
        {
            double dMax;
            double dMin;
            // dMax and dMin are ordered so that dMax - dMin is never negative, which makes the
            // single threshold test an absolute-difference test.
            if (dA > dB)
            {
                dMax = dA;
            }
            else
            {
                dMax = dB;
            }
            if (dA < dB)
            {
                dMin = dA;
            }
            else
            {
                dMin = dB;
            }
            int nResult;
            // The bound is strict, so a difference of exactly 1e-7 counts as unequal.
            if (dMax - dMin < 0.0000001d)
            {
                nResult = 1;
            }
            else
            {
                nResult = 0;
            }
            return (VVL_IS)nResult;
        }
        /// <summary>
        /// Same test as EQ with a looser 1e-4 bound; EQ4(2.0, 2.00005) returns 1 where EQ returns
        /// 0.
        /// </summary>
        public static VVL_IS EQ4(double dA, double dB)
        {
            double dMax;
            double dMin;
            if (dA > dB)
            {
                dMax = dA;
            }
            else
            {
                dMax = dB;
            }
            if (dA < dB)
            {
                dMin = dA;
            }
            else
            {
                dMin = dB;
            }
            int nResult;
            if (dMax - dMin < 0.0001d)
            {
                nResult = 1;
            }
            else
            {
                nResult = 0;
            }
            return (VVL_IS)nResult;
        }
        /// <summary>
        /// Within-tolerance values count as equal and satisfy LE; for example, LE(1.00000005, 1.0)
        /// returns 1 even though dA is larger.
        /// </summary>
        public static VVL_IS LE(double dA, double dB)
        {
            int nResult;
            double dMax;
            double dMin;
            if (dA > dB)
            {
                dMax = dA;
            }
            else
            {
                dMax = dB;
            }
            if (dA < dB)
            {
                dMin = dA;
            }
            else
            {
                dMin = dB;
            }
            // The tolerance test comes first, so near-equal values pass before the strict
            // comparison is considered.
            if (dMax - dMin < 0.0000001d || dA < dB)
            {
                nResult = 1;
            }
            else
            {
                nResult = 0;
            }
            return (VVL_IS)nResult;
        }
        /// <summary>
        /// True only when dA is below dB by at least 1e-7; LT(1.0, 1.00000005) returns 0 because
        /// the values count as equal.
        /// </summary>
        public static VVL_IS LT(double dA, double dB)
        {
            int nResult;
            double dMax;
            double dMin;
            if (dA > dB)
            {
                dMax = dA;
            }
            else
            {
                dMax = dB;
            }
            if (dA < dB)
            {
                dMin = dA;
            }
            else
            {
                dMin = dB;
            }
            // Near-equal values, or dA not below dB, produce 0.
            if (dMax - dMin < 0.0000001d || !(dA < dB))
            {
                nResult = 0;
            }
            else
            {
                nResult = 1;
            }
            return (VVL_IS)nResult;
        }
        /// <summary>
        /// Mirror of LE: values within 1e-7 of each other, or dA above dB, give 1.
        /// </summary>
        public static VVL_IS GE(double dA, double dB)
        {
            int nResult;
            double dMax;
            double dMin;
            if (dA > dB)
            {
                dMax = dA;
            }
            else
            {
                dMax = dB;
            }
            if (dA < dB)
            {
                dMin = dA;
            }
            else
            {
                dMin = dB;
            }
            if (dMax - dMin < 0.0000001d || dA > dB)
            {
                nResult = 1;
            }
            else
            {
                nResult = 0;
            }
            return (VVL_IS)nResult;
        }
        /// <summary>
        /// Mirror of LT: GT(2.0, 1.0) returns 1, while GT(1.00000005, 1.0) returns 0.
        /// </summary>
        public static VVL_IS GT(double dA, double dB)
        {
            int nResult;
            double dMax;
            double dMin;
            if (dA > dB)
            {
                dMax = dA;
            }
            else
            {
                dMax = dB;
            }
            if (dA < dB)
            {
                dMin = dA;
            }
            else
            {
                dMin = dB;
            }
            if (dMax - dMin < 0.0000001d || !(dA > dB))
            {
                nResult = 0;
            }
            else
            {
                nResult = 1;
            }
            return (VVL_IS)nResult;
        }

        /*****************************************************************************/
        /*                                  Math                                     */
        /*****************************************************************************/
        public static int ABS(int nA)
        {
            // Math.Abs throws OverflowException for int.MinValue, because its positive value does
            // not fit in an int.
            return System.Math.Abs(nA);
        }
        /// <summary>
        /// 180 degrees becomes Math.PI; 90 becomes PI/2.
        /// </summary>
        public static double DEG_TO_RAD(double dDegree)
        {
            return dDegree * System.Math.PI / 180.0;
        }
        /// <summary>
        /// Inverse of DEG_TO_RAD: Math.PI becomes 180.
        /// </summary>
        public static double RAD_TO_DEG(double dRadian)
        {
            return dRadian * 180.0 / System.Math.PI;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedC();
            }
            else
            {
                this.deletedD();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    /*****************************************************************************/
    /*                                     VVL_CallBack                          */
    /*****************************************************************************/
    public class VVL_Basic_CallBack : System.IDisposable
    {
        /// <summary>
        /// Static, so one delegate is shared by every instance and every caller in the process; the
        /// last SetCallBack wins.
        /// </summary>
        private static VenusViewer.VVL_Delegate_CallBack_Basic vCallBack;

        private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
        }
        private void deletedB()
        {
            // 이 코드는 삭제하지 마십시오.
        }

        /// <summary>
        /// Replaces any earlier delegate; passing null turns CallBack into a no-op.
        /// </summary>
        public static int SetCallBack(VVL_Delegate_CallBack_Basic vInCallBack)
        {
            vCallBack = vInCallBack;

            return 0;
        }
        /// <summary>
        /// Returns 0 whether or not a delegate is set; an exception thrown by the delegate
        /// propagates to the caller.
        /// </summary>
        public static int CallBack()
        {
            if (vCallBack != null)
            {
                vCallBack();
            }
            return 0;
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedA();
            }
            else
            {
                this.deletedB();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public class VVL_Log_CallBack : System.IDisposable
    {
        /// <summary>
        /// One static log delegate for the whole process, replaced by each SetCallBack.
        /// </summary>
        private static VenusViewer.VVL_Delegate_CallBack_Log vCallBack;
        private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
        }
        private void deletedB()
        {
            // 이 코드는 삭제하지 마십시오.
        }

        public static int SetCallBack(VVL_Delegate_CallBack_Log vInCallBack)
        {
            vCallBack = vInCallBack;

            return 0;
        }
        /// <summary>
        /// Passes both pointers through unchanged, so their lifetime and contents are the caller's
        /// concern for the duration of the call.
        /// </summary>
        unsafe public static int CallBack(sbyte* pLog, int* pVal)
        {
            if (vCallBack != null)
            {
                vCallBack(pLog, pVal);
            }
            return 0;
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedA();
            }
            else
            {
                this.deletedB();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public class VVL_Movie_CallBack : System.IDisposable
    {
        /// <summary>
        /// One static movie delegate for the whole process; null means CallBack does nothing.
        /// </summary>
        private static VenusViewer.VVL_Delegate_CallBack_Movie vCallBack;
        private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
        }
        private void deletedB()
        {
            // 이 코드는 삭제하지 마십시오.
        }

        public static int SetCallBack(VVL_Delegate_CallBack_Movie vInCallBack)
        {
            vCallBack = vInCallBack;

            return 0;
        }
        /// <summary>
        /// Forwards nIndex and nCnt unchanged and always returns 0.
        /// </summary>
        public static int CallBack(int nIndex, int nCnt)
        {
            if (vCallBack != null)
            {
                vCallBack(nIndex, nCnt);
            }
            return 0;
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedA();
            }
            else
            {
                this.deletedB();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public class VVL_NoteStruct : System.IDisposable
    {
        /// <summary>
        /// Buffer owned by this object and released with Module1.VB_FreePrivMem, either by Term or
        /// by Dispose.
        /// </summary>
        unsafe public byte* pInfo;

        /// <summary>
        /// Returned as-is by nSize; it is a separate value from the buffer pointer.
        /// </summary>
        uint nNoteSize;

        /// <summary>
        /// Frees the buffer once and nulls the pointer so a later Term or Dispose skips it.
        /// </summary>
        unsafe private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
            byte* pDelInfo = pInfo;
            
            if (pDelInfo != null)
            {
                Module1.VB_FreePrivMem(pDelInfo);
                pInfo = (byte*)0;
            }
        }
        unsafe private void deletedB()
        {
            // 이 코드는 삭제하지 마십시오.
            byte* pDelInfo = pInfo;
            
            if (pDelInfo != null)
            {
                Module1.VB_FreePrivMem(pDelInfo);
                pInfo = (byte*)0;
            }
        }
        /// <summary>
        /// Same release as Dispose but without suppressing finalization; calling it before Dispose
        /// is harmless because the pointer is nulled.
        /// </summary>
        unsafe public int Term()
        {
            byte* pDelInfo = pInfo;

            if (pDelInfo != null)
            {
                Module1.VB_FreePrivMem(pDelInfo);
                pInfo = (byte*)0;
            }

            return 0;
        }

        /// <summary>
        /// Reads nNoteSize; releasing pInfo does not change it.
        /// </summary>
        public uint nSize
        {
            get
            {
                return nNoteSize;
            }
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedA();
            }
            else
            {
                this.deletedB();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public partial class VVL_AnimationMaterial : System.IDisposable
    {
        /// <summary>
        /// The constructor is private and calls Init_a, so instances are created only from inside
        /// the class.
        /// </summary>
        private VVL_AnimationMaterial()
        {
            this.Init_a();
        }
        private void deletedC()
        {
            // 이 코드는 삭제하지 마십시오.
        }
        private void deletedD()
        {
            // 이 코드는 삭제하지 마십시오.
        }
        private void Init()
        {
            this.Init_a();
        }
        private void Term_a()
        {
        }
        /// <summary>
        /// Writes a fixed material number through pMat, which must point to writable memory, and
        /// returns 0.
        /// </summary>
        unsafe public static int GetNo(int* pMat)
        {
            *pMat = 246;

            return 0;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedC();
            }
            else
            {
                this.deletedD();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public partial class VVL_Application : System.IDisposable
    {
        /// <summary>
        /// Private constructor; the members shown are static.
        /// </summary>
        private VVL_Application()
        {
            this.Init_a();
        }
        private void deletedC()
        {
            // 이 코드는 삭제하지 마십시오.
        }

        private void Init()
        {
            this.Init_a();
        }
        private void Term_a()
        {
        }

        /// <summary>
        /// Moves the cursor to (nX, nY), then sends two messages to hHandle with the same
        /// coordinates; SendMessageW waits for each to be handled before returning.
        /// </summary>
        unsafe public static int Click(HWND__* hHandle, int nX, int nY)
        {
            Module1.SetCursorPos(nX, nY);
            // Packs y into the high 16 bits and x into the low 16 bits; x=10, y=20 gives
            // (20<<16)|10 = 1310730, and x=-1 is masked to 65535.
            int nPos = ((nY & 0xffff) << 16) | (nX & 0xffff);

            // The two messages are sent back to back with wParam 0 and the packed position.
            Module1.SendMessageW(hHandle, 0x0201, 0, nPos);
            Module1.SendMessageW(hHandle, 0x0202, 0, nPos);

            return 0;
        }

        /// <summary>
        /// Same as the HWND__ overload, for callers holding an untyped handle; it is cast before
        /// sending.
        /// </summary>
        unsafe public static int Click(void* hHandle, int nX, int nY)
        {
            Module1.SetCursorPos(nX, nY);
            int nPos = ((nY & 0xffff) << 16) | (nX & 0xffff);

            Module1.SendMessageW((HWND__*)hHandle, 0x0201, 0, nPos);
            Module1.SendMessageW((HWND__*)hHandle, 0x0202, 0, nPos);

            return 0;
        }

        /// <summary>
        /// Only the disposing path does any work, and deletedC is empty.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedC();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public partial class VVL_ClearMaterial : System.IDisposable
    {
        /// <summary>
        /// Private constructor; the state that the statics change lives in Module1.
        /// </summary>
        private VVL_ClearMaterial()
        {
            this.Init_a();
        }
        private void deletedC()
        {
            // 이 코드는 삭제하지 마십시오.
        }
        private void Init()
        {
            this.Init_a();
        }
        private void Term_a()
        {
        }
        /// <summary>
        /// The material number is process-wide state in Module1.g_nClearMaterialNo, shared by every caller.
        /// </summary>
        unsafe public static int GetNo(int* pMat)
        {
            *pMat = Module1.g_nClearMaterialNo;

            return 0;
        }
        /// <summary>
        /// Overwrites the shared material number that every later GetNo call reads.
        /// </summary>
        public static int SetNo(int nMat)
        {
            Module1.g_nClearMaterialNo = nMat;

            return 0;
        }
        /// <summary>
        /// Copies the stored rate into *pSaveVal without applying it; SetSaveVal is the method that
        /// applies it.
        /// </summary>
        unsafe public static int GetSaveVal(double* pSaveVal)
        {
            *pSaveVal = Module1.g_dClearMaterialRate;

            return 0;
        }
        /// <summary>
        /// Applies the value saved in Module1.g_dClearMaterialRate again through SetValue.
        /// </summary>
        public static int SetSaveVal()
        {
            SetValue(Module1.g_dClearMaterialRate);

            return 0;
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedC();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public partial class VVL_Clipping : System.IDisposable
    {
        /// <summary>
        /// Private constructor; the methods shown are static forwards to the engine.
        /// </summary>
        private VVL_Clipping()
        {
            this.Init_a();
        }
        private void deletedC()
        {
            // 이 코드는 삭제하지 마십시오.
        }
        private void Init()
        {
            this.Init_a();
        }
        private void Term_a()
        {
        }

        /// <summary>
        /// Calls Module1.VI_SetClippingMode with -1 and 0 as its last two arguments for the given
        /// renderer and viewport.
        /// </summary>
        public static int Off(int nRendId, int nVport)
        {
            Module1.VI_SetClippingMode(nRendId, nVport, -1, 0);
            return 0;
        }
        /// <summary>
        /// Rejects a null direction or position with -1, then passes the vector and point by value
        /// to the overload that does the work.
        /// </summary>
        unsafe public static int Set(int nRendId, int nVport, int nClipNo, VVL_DVECT3 vDir, VVL_DPOINT3 vPos)
        {
            if (vDir == null) return -1;
            if (vPos == null) return -1;

            // Dereferencing pDir and pPnt copies the structures, so the called overload works on
            // copies rather than on the wrappers' memory.
            return Set(nRendId, nVport, nClipNo, *vDir.pDir, *vPos.pPnt);
        }
        /// <summary>
        /// Returns Module1.VI_GetClipping's result unchanged; pEqn must point to storage large
        /// enough for whatever it writes.
        /// </summary>
        unsafe public static int Get(int nRendId, int nVport, int nClipNo, double* pEqn)
        {
            return Module1.VI_GetClipping(nRendId, nVport, nClipNo, pEqn);
        }
        /// <summary>
        /// Same null checks as Set; the plane is written through pPlane by the value overload.
        /// </summary>
        unsafe public static int CalcPlane(VVL_DVECT3 vDir, VVL_DPOINT3 vPos, double* pPlane)
        {
            if (vDir == null) return -1;
            if (vPos == null) return -1;

            return CalcPlane(*vDir.pDir, *vPos.pPnt, pPlane);
        }
        /// <summary>
        /// A null id list returns -1; otherwise its native pList is passed straight through.
        /// </summary>
        unsafe public static int GetPolygonByClipPlane(int nRendId, int nVport, int nTargetSpaceId, int nTempSpaceId, int bLine, VVL_LONGs vPolygonIds)
        {
            if (vPolygonIds == null)
                return -1;

            return GetPolygonByClipPlane(nRendId, nVport, nTargetSpaceId, nTempSpaceId, bLine, vPolygonIds.pList);
        }

        // 클리핑 노트 설정
        unsafe public static int GetClipPolygonNote(int nEntyId, VVL_AnsiString vName, int* pOriginId, int* pParam1)
        {
            // vName must be non-null here, because its pString is read without a check.
            return GetClipPolygonNote(nEntyId, vName.pString, pOriginId, pParam1);
        }
        unsafe public static int ModClipPolygonNote(int nEntyId, VVL_AnsiString vName, int* pOriginId, int* pParam1)
        {
            // Unlike GetClipPolygonNote, a null vName is allowed and becomes a null AnsiString
            // pointer.
            AnsiString* pName = null;
            if (vName != null)
            {
                pName = vName.pString;
            }

            return ModClipPolygonNote(nEntyId, pName, pOriginId, pParam1);
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.deletedC();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
