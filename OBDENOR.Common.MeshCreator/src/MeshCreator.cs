/*
 * Builds polygon meshes for flat faces and for plates made of a front face, a back face and the
 * wall between them. SetLineTypes has to run first: it marks outline and hole lines and adds the
 * PlateSide flag to outline edges that no other member covers. Face meshing and side meshing both
 * read those flags. Each member is flattened to 2D, triangulated by inserting its ring vertices
 * one at a time into an enclosing triangle, filtered, optionally merged into quads, and mapped
 * back to its 3D points by name. Side walls stitch matching front and back point runs, and the
 * threaded variants run the front, back and side work concurrently.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using OBDENOR.Common.Mathematics;

namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// TriangleNet DLL의 MeshCreator.cs파일에 있던 코드를 클래스로 캡슐화하고 3차원으로 확장한다.
    /// A richer interface for creating, refining and optimizing constrained delaunay triangulations.
    /// (Derived from Mesh)
    /// </summary>
    public class MeshCreator
    {
        /// <summary>
        /// MeshCreator declares no fields, so an instance carries no state between calls. Each
        /// method works only on its arguments, though several of them change the line, point and
        /// mesh objects they are given.
        /// </summary>
        public MeshCreator() { }

        /// <summary>
        /// 면(Face)에 대해 메쉬를 만든다.
        /// </summary>
        /// <returns>3차원 메쉬의 배열</returns>
        public McMesh3D[] CreateMeshes(McFace3D face, bool isTriangleOnly, bool isPointAdjust)
        {
            //선의 형태를 정한다.
            this.SetLineTypes(face);
            //메쉬를 생성한다.
            return this.CreateFaceMeshes(face, isTriangleOnly, isPointAdjust);
        }

        /// <summary>
        /// 판(앞면, 뒷면, 두께)에 대한 메쉬.
        /// </summary>
        /// <returns>3차원 메쉬의 배열</returns>
        public McMesh3D[] CreatePlateMeshes(McFace3D frontFace, McFace3D backFace, bool isTriangleOnly,
            bool isPointAdjust)
        {
            // The result is flat and ordered: front face meshes, then back face meshes, then side
            // meshes. CreatePlateMeshes2 keeps the three groups as separate arrays instead.
            List<McMesh3D> meshList = new List<McMesh3D>();

            #region PlateMain

            //선의 형태를 정한다.
            this.SetLineTypes(frontFace);
            // Both faces are typed before any meshing because CreatePlateSideMeshes reads the
            // PlateSide bit on the outline lines of both faces. CreateFaceMeshes also reads the
            // outline bit when it moves points between members.
            this.SetLineTypes(backFace);

            meshList.AddRange(this.CreateFaceMeshes(frontFace, isTriangleOnly, isPointAdjust));
            meshList.AddRange(this.CreateFaceMeshes(backFace, isTriangleOnly, isPointAdjust));
            // Side meshes pair front and back members by list position; if the two faces hold
            // different member counts this adds nothing.
            meshList.AddRange(this.CreatePlateSideMeshes(frontFace, backFace, isTriangleOnly));

            #endregion

            return meshList.ToArray();
        }
        
        /// <summary>
        /// 판(앞면, 뒷면, 두께)에 대한 메쉬.
        /// </summary>
        /// <returns>3차원 메쉬의 배열의 배열</returns>
        public McMesh3D[][] CreatePlateMeshes2(McFace3D frontFace, McFace3D backFace, bool isTriangleOnly,
            bool isPointAdjust)
        {
            List<McMesh3D[]> meshArrayList = new List<McMesh3D[]>();

            #region PlateMain

            //선의 형태를 정한다.
            this.SetLineTypes(frontFace);
            this.SetLineTypes(backFace);

            meshArrayList.Add(this.CreateFaceMeshes(frontFace, isTriangleOnly, isPointAdjust));
            meshArrayList.Add(this.CreateFaceMeshes(backFace, isTriangleOnly, isPointAdjust));
            meshArrayList.Add(this.CreatePlateSideMeshes(frontFace, backFace, isTriangleOnly));

            #endregion

            // Index 0 holds the front face meshes, index 1 the back face meshes and index 2 the
            // side meshes; any of them may be empty.
            return meshArrayList.ToArray();
        }
        
        /// <summary>
        /// 중심 좌표와 시작 좌를 이용해 공간에 원 또는 호 모양의 선을 만들 때, 중심 좌표를 두점으로
        /// 보간해 나눠진 선을 구한다.
        /// </summary>
        /// <param name="centerCoord">중심점</param>
        /// <param name="startCoord">시작점</param>
        /// <param name="endCoord">끝점(비워주거나 시작점과 같은 곳을 주면 원이된다)</param>
        /// <param name="vectV">공간상의 R^2가 된다.</param>
        /// <param name="sepCount">나눌 개수</param>
        /// <returns>선의 배열</returns>
        public McLine3D[] SeparateArcAndCircleToLines(OBDENORCoord3D centerCoord, OBDENORCoord3D startCoord,
            OBDENORCoord3D endCoord, OBDENORVector3D vectV, int sepCount)
        {
            // baseAngle starts as the step for a full circle, so sepCount must be positive: a
            // sepCount of 12 gives π/6, a 30 degree step.
            double baseAngle = Math.PI * 2 / sepCount;

            // The curve is treated as a full circle when endCoord is OBDENORCoord3D.Empty or lies
            // within 0.01 of startCoord. In that case sepCount and baseAngle stay as computed, and
            // the last rotation reaches 2π, back at the start.
            bool isZero = endCoord.Equals(OBDENORCoord3D.Empty) || startCoord.Equals(endCoord, 0.01);

            if (!isZero)
            {
                // 1. 결국 0 ~ 360 사이의 각도가 되기 때문에 resultAngle은 [0, PI] 사이에 결정된다.
                OBDENORVector3D vect1 = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, startCoord);
                OBDENORVector3D vect2 = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, endCoord);
                // The sweep is measured from the start vector to the end vector about vectV and
                // comes back between 0 and 2π under AngleRangeType.ZeroTo2PI. The same vectV
                // drives the rotation below, so both use one orientation.
                double resultAngle = IxvaBexBase.GetAngleOfTwoVector(vect1, vect2, vectV,
                    AngleRangeType.ZeroTo2PI);

                // The arc gets the number of full-circle steps that best fits its sweep, and the
                // step is then spread evenly over it. Example: sepCount 12 and a 100 degree sweep
                // give (1.745 + 0.001) / 0.5236 ≈ 3.33, which rounds to 3, so baseAngle becomes
                // 33.3 degrees.
                sepCount = (int)Math.Round((resultAngle + 0.001) / baseAngle);
                // At least two pieces are kept, so even a short arc gets a middle vertex. A 20
                // degree sweep with 12 rounds to 1, is raised to 2 and ends up as two 10 degree
                // pieces.
                if (sepCount < 2) sepCount = 2;

                baseAngle = resultAngle / sepCount;
            }

            #region SeparateToCoords

            // 2. 나눈각도로 시작점부터 회전시키며 좌표 구하기
            List<OBDENORCoord3D> coords = new List<OBDENORCoord3D>();

            // 시작 DESGN_CRD
            coords.Add(startCoord);

            // coords ends up with sepCount + 1 entries, the start plus one rotated point per step,
            // so sepCount lines come out below.
            for (int i = 0; i < sepCount; i++)
            {
                double angleAdd = baseAngle * (i + 1);
                // Every point is rotated from startCoord by the accumulated angle rather than from
                // the previous point, so rounding error does not build up along the curve.
                OBDENORCoord3D rotatedCoord = IxvaBexBase.GetRotateAngleCoord(centerCoord, startCoord, vectV, angleAdd);

                coords.Add(rotatedCoord);
            }

            #endregion

            #region individualLines

            // 3. 좌표로 라인 배열 구하기
            List<McLine3D> resultLineList = new List<McLine3D>();

            // Each line gets its own new McPoint3D objects, so neighbouring lines share positions
            // but not point objects.
            for (int i = 0; i < coords.Count - 1; i++)
            {
                McPoint3D point1 = new McPoint3D(coords[i]);
                McPoint3D point2 = new McPoint3D(coords[i + 1]);
                McLine3D line1 = new McLine3D(point1, point2);

                resultLineList.Add(line1);
            }

            #endregion

            return resultLineList.ToArray();
        }

        #region Can't override..

        public void SetLineType(McLine3D line, McLineTypes lineTypes)
        {
            line.SetLineType(lineTypes);
        }

        /// <summary>
        /// Runs two passes over face.Members. The first sets the outline and hole line types and
        /// records each member's outline; the second adds PlateSide to outline edges that no other
        /// member covers.
        /// </summary>
        public void SetLineTypes(McFace3D face)
        {
            #region automatically setting Line's LineType

            // lineListList[k] holds the outline lines of face.Members[k]. The second pass looks it
            // up with the same k, so the two lists must stay in step.
            List<List<McLine3D>> lineListList = new List<List<McLine3D>>();

            foreach (McFaceMember3D member1 in face.Members)
            {
                // 외곽선의 타입 지정.
                List<McLine3D> lineList = new List<McLine3D>();
                lineListList.Add(lineList);

                foreach (McLine3D line1 in member1.OutwardLines)
                {
                    // Outline lines get FaceMemberOutwardLine here, and the second pass ORs
                    // PlateSide onto whatever type this leaves.
                    line1.SetLineType(McLineTypes.FaceMemberOutwardLine);

                    lineList.Add(line1);
                }

                foreach (McHole3D hole1 in member1.Holes)
                {
                    foreach (McLine3D line1 in hole1.Lines)
                    {
                        // Hole lines are typed but never added to lineListList, so they never
                        // count as shared edges and never receive PlateSide here.
                        // CreatePlateSideMeshes builds hole walls from every hole line regardless
                        // of type.
                        line1.SetLineType(McLineTypes.HoleLine);
                    }
                }
            }

            // Second pass: an outline edge is shared with another member only when both its end
            // points and its midpoint lie on edges of that member. Each point is on the segment when
            // the two distances to its ends sum to the segment length within 0.5.
            foreach (McFaceMember3D member1 in face.Members)
            {
                foreach (McLine3D line1 in member1.OutwardLines)
                {
                    bool isStartThere = false;
                    bool isEndThere = false;
                    bool isMidThere = false;

                    OBDENORCoord3D startCrd1 = line1.StartPoint.ToOBDENORCoord3D();
                    OBDENORCoord3D endCrd1 = line1.EndPoint.ToOBDENORCoord3D();
                    OBDENORCoord3D midCrd1 = IxvaBexBase.GetCenterCoord(startCrd1, endCrd1);

                    // 자신의 멤버가 아닌..
                    for (int k = 0; k < face.Members.Count; k++)
                    {
                        McFaceMember3D otherMember = face.Members[k];

                        if (otherMember.Equals(member1)) // 자신의 멤버는 계산하지 않는다.
                        {
                            continue;
                        }

                        List<McLine3D> otherLineList = lineListList[k];
                        // The flags reset for every member, so both ends must lie on edges of the
                        // same member. The ends may lie on two different edges of that member; the
                        // midpoint check keeps an edge that spans a gap of that member unshared.
                        isStartThere = false;
                        isEndThere = false;
                        isMidThere = false;

                        foreach (McLine3D line2 in otherLineList)
                        {
                            OBDENORCoord3D startCrd2 = line2.StartPoint.ToOBDENORCoord3D();
                            OBDENORCoord3D endCrd2 = line2.EndPoint.ToOBDENORCoord3D();

                            // Worked example: the other edge (0,0,0)-(10,0,0) has lengthWhole 10.
                            // A point at (5,0.1,0) sums to about 10.002, within 0.5, while (5,3,0)
                            // sums to about 11.66 and fails. At the middle of an edge a point up
                            // to about 1.6 off the line still passes.
                            double lengthWhole = IxvaBexBase.GetLengthOfTwoPoint(startCrd2, endCrd2);
                            double lengthStart = IxvaBexBase.GetLengthOfTwoPoint(startCrd2, startCrd1) +
                                                 IxvaBexBase.GetLengthOfTwoPoint(endCrd2, startCrd1);
                            double lengthEnd = IxvaBexBase.GetLengthOfTwoPoint(startCrd2, endCrd1) +
                                               IxvaBexBase.GetLengthOfTwoPoint(endCrd2, endCrd1);
                            double lengthMid = IxvaBexBase.GetLengthOfTwoPoint(startCrd2, midCrd1) +
                                               IxvaBexBase.GetLengthOfTwoPoint(endCrd2, midCrd1);

                            // 오차 0.5mm 이내로 모양의 두 점이 겹치는지 체크한다.
                            if (Math.Abs(lengthWhole - lengthStart) < 0.5) isStartThere = true;
                            if (Math.Abs(lengthWhole - lengthEnd) < 0.5) isEndThere = true;
                            if (Math.Abs(lengthWhole - lengthMid) < 0.5) isMidThere = true;

                            if (isStartThere && isEndThere && isMidThere) break; // 시간 절약을 위해 바로 Break.
                        }

                        if (isStartThere && isEndThere && isMidThere) break; // 시간 절약을 위해 바로 Break.
                    }

                    // With a single member the loop above skips every k and the flags stay false,
                    // so every outline line gets PlateSide. The same happens to an outline edge
                    // that only partly overlaps another member.
                    if (!(isStartThere && isEndThere && isMidThere))
                    {
                        // 다른 멤버의 외곽선과 겹치지 않는 선은 판의 두께 방향 선으로 설정한다.
                        McLineTypes settingLineType = (McLineTypes)((byte)line1.LineType | (byte)McLineTypes.PlateSide);
                        line1.SetLineType(settingLineType);
                    }
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// 판(앞면, 뒷면, 두께)에 대한 메쉬. - Thread 사용.
        /// </summary>
        /// <returns>3차원 메쉬</returns>
        public McMesh3D[] CreatePlateMeshesMulti(McFace3D frontFace, McFace3D backFace, bool isTriangleOnly,
            bool isPointAdjust)
        {
            //선의 형태를 정한다.
            this.SetLineTypes(frontFace);
            // Typing is finished on the calling thread before any worker starts, so all three
            // workers read the final line types.
            this.SetLineTypes(backFace);

            // All three delegates point at the same worker method. The Pos value in each argument
            // object decides whether that thread meshes the front face, the back face or the side.
            ParameterizedThreadStart frontThreadParams =
                new ParameterizedThreadStart(this.CreateFaceOrPlateSideMeshesMulti);
            ParameterizedThreadStart backThreadParams =
                new ParameterizedThreadStart(this.CreateFaceOrPlateSideMeshesMulti);
            ParameterizedThreadStart sideThreadParams =
                new ParameterizedThreadStart(this.CreateFaceOrPlateSideMeshesMulti);

            Thread thread1 = new Thread(frontThreadParams);
            Thread thread2 = new Thread(backThreadParams);
            Thread thread3 = new Thread(sideThreadParams);

            // Pos 1 selects the front face, -1 the back face and 0 the side meshes. Each thread
            // gets its own argument object, so results and exceptions are never written to a list
            // that another thread uses.
            CreateMeshesArgsData args1 = new CreateMeshesArgsData(frontFace, backFace, isTriangleOnly,
                isPointAdjust, 1);
            CreateMeshesArgsData args2 = new CreateMeshesArgsData(frontFace, backFace, isTriangleOnly,
                isPointAdjust, -1);
            CreateMeshesArgsData args3 = new CreateMeshesArgsData(frontFace, backFace, isTriangleOnly,
                isPointAdjust, 0);

            thread1.Start(args1);
            thread2.Start(args2);
            thread3.Start(args3);


            // All three Joins finish before any result is read, so by then every worker has
            // stopped writing its Meshes list and Exception.
            thread1.Join();
            thread2.Join();
            thread3.Join();

            // Stored exceptions are checked in front, back, side order, so when several workers
            // failed only the first stored one is thrown.
            if (args1.Exception != null) throw args1.Exception;
            if (args2.Exception != null) throw args2.Exception;
            if (args3.Exception != null) throw args3.Exception;

            // The combined order matches CreatePlateMeshes: front, then back, then side.
            List<McMesh3D> meshList = new List<McMesh3D>();
            meshList.AddRange(args1.Meshes.ToArray());
            meshList.AddRange(args2.Meshes.ToArray());
            meshList.AddRange(args3.Meshes.ToArray());

            return meshList.ToArray();
        }

        /// <summary>
        /// 판(앞면, 뒷면, 두께)에 대한 메쉬. - Thread 사용.
        /// </summary>
        /// <returns>3차원 메쉬 배열의 배열</returns>
        public McMesh3D[][] CreatePlateMeshesMulti2(McFace3D frontFace, McFace3D backFace, bool isTriangleOnly,
            bool isPointAdjust)
        {
            //선의 형태를 정한다.
            this.SetLineTypes(frontFace);
            this.SetLineTypes(backFace);

            ParameterizedThreadStart frontThreadParams =
                new ParameterizedThreadStart(this.CreateFaceOrPlateSideMeshesMulti);
            ParameterizedThreadStart backThreadParams =
                new ParameterizedThreadStart(this.CreateFaceOrPlateSideMeshesMulti);
            ParameterizedThreadStart sideThreadParams =
                new ParameterizedThreadStart(this.CreateFaceOrPlateSideMeshesMulti);

            Thread thread1 = new Thread(frontThreadParams);
            Thread thread2 = new Thread(backThreadParams);
            Thread thread3 = new Thread(sideThreadParams);

            CreateMeshesArgsData args1 = new CreateMeshesArgsData(frontFace, backFace, isTriangleOnly,
                isPointAdjust, 1);
            CreateMeshesArgsData args2 = new CreateMeshesArgsData(frontFace, backFace, isTriangleOnly,
                isPointAdjust, -1);
            CreateMeshesArgsData args3 = new CreateMeshesArgsData(frontFace, backFace, isTriangleOnly,
                isPointAdjust, 0);

            thread1.Start(args1);
            thread2.Start(args2);
            thread3.Start(args3);

            thread1.Join();
            thread2.Join();
            thread3.Join();

            if (args1.Exception != null) throw args1.Exception;
            if (args2.Exception != null) throw args2.Exception;
            if (args3.Exception != null) throw args3.Exception;

            // Like CreatePlateMeshes2, the result keeps the three groups apart at index 0 (front),
            // 1 (back) and 2 (side).
            List<McMesh3D[]> meshArrayList = new List<McMesh3D[]>();
            meshArrayList.Add(args1.Meshes.ToArray());
            meshArrayList.Add(args2.Meshes.ToArray());
            meshArrayList.Add(args3.Meshes.ToArray());

            return meshArrayList.ToArray();
        }

        /// <summary>
        /// 판(앞면, 뒷면, 두께)에 대한 메쉬. - Thread 사용.
        /// </summary>
        /// <returns>3차원 메쉬 배열의 배열</returns>
        public McMesh3D[][] CreatePlateMeshesMulti3(McFace3D frontFace, McFace3D backFace, bool isTriangleOnly,
            bool isPointAdjust)
        {
            //선의 형태를 정한다.
            this.SetLineTypes(frontFace);
            // Both faces are still typed, so the back face lines get their flags even though only
            // the front face is meshed below.
            this.SetLineTypes(backFace);

            ParameterizedThreadStart threadParams =
                new ParameterizedThreadStart(this.CreateFaceOrPlateSideMeshesMulti);

            Thread thread = new Thread(threadParams);

            // Only one worker runs, with Pos 1, so the returned outer array has a single entry
            // holding the front face meshes. The caller blocks on Join right after Start.
            CreateMeshesArgsData args = new CreateMeshesArgsData(frontFace, backFace, isTriangleOnly,
                isPointAdjust, 1);

            thread.Start(args);

            thread.Join();

            if (args.Exception != null) throw args.Exception;

            List<McMesh3D[]> meshArrayList = new List<McMesh3D[]>();
            meshArrayList.Add(args.Meshes.ToArray());

            return meshArrayList.ToArray();
        }

        /// <summary>
        /// 판(앞면, 뒷면, 두께)에 대한 메쉬 생성 쓰레드 생성자. 각 개체를 멀티쓰레딩으로 처리.
        /// - CreateFaceOrPlateSideMeshesMulti
        /// </summary>
        /// <param name="baseData">CreateMeshArgsData 객체를 캡슐화한 오브젝트</param>
        private void CreateFaceOrPlateSideMeshesMulti(object baseData)
        {
            // The cast requires a CreateMeshesArgsData object, and the Start calls in this class
            // always pass one.
            CreateMeshesArgsData args = (CreateMeshesArgsData)baseData;

            McFace3D frontFace = args.FrontFace;
            McFace3D backFace = args.BackFace;
            bool isTriangleOnly = args.IsTriangleOnly;
            bool isPointAdjust = args.IsPointAdjust;
            int pos = args.Pos;

            McMesh3D[] meshes = null;

            try
            {
                // A Pos other than 1, -1 or 0 leaves meshes null, and nothing is added to the
                // result list.
                if (pos.Equals(1)) // 0이라면 두께 메쉬를 만든다.
                {
                    meshes = this.CreateFaceMeshes(frontFace, isTriangleOnly, isPointAdjust);
                }
                else if (pos.Equals(-1))
                {
                    meshes = this.CreateFaceMeshes(backFace, isTriangleOnly, isPointAdjust);
                }
                else if (pos.Equals(0))
                {
                    meshes = this.CreatePlateSideMeshes(frontFace, backFace, isTriangleOnly);
                }

                // Results go into this thread's own argument object, and the starting thread reads
                // them only after Join.
                if (meshes != null) args.Meshes.AddRange(meshes);
            }
            catch (Exception ex)
            {
                // An exception left unhandled on a Thread ends the whole process in .NET, so it is
                // stored here for the caller to rethrow after Join.
                args.Exception = ex;
            }
        }

        /// <summary>
        /// 면(Face)에 대해 메쉬를 만든다.
        /// </summary>
        /// <returns>3차원 메쉬</returns>
        private McMesh3D[] CreateFaceMeshes(McFace3D face, bool isTriangleOnly, bool isPointAdjust)
        {
            List<McMesh3D> meshList = new List<McMesh3D>();
            // Meshes stay grouped one array per member because SeparateMeshesByOnLinePoints has to
            // know which member each mesh belongs to.
            List<McMesh3D[]> meshArrayList = new List<McMesh3D[]>();

            #region MemberMeshes

            foreach (McFaceMember3D member in face.Members)
            {
                // A member with fewer than three outline lines adds no array at all, so
                // meshArrayList can be shorter than face.Members.
                if (member.OutwardLines.Count < 3) continue; // 도형이 만들어지지 않음.

                // A hole-free member with exactly three outline lines is already a triangle. Its
                // own 3D lines are reused as one mesh, skipping projection and triangulation, and
                // isTriangleOnly has no effect on it.
                if (member.OutwardLines.Count.Equals(3) && member.Holes.Count.Equals(0))
                {
                    McLine3D[] lines = new McLine3D[3];
                    lines[0] = member.OutwardLines[0];
                    lines[1] = member.OutwardLines[1];
                    lines[2] = member.OutwardLines[2];

                    McMesh3D mesh1 = new McMesh3D(lines);
                    meshArrayList.Add(new McMesh3D[] { mesh1 });
                    continue;
                }

                meshArrayList.Add(this.CreateFaceMemberMeshes(member, isTriangleOnly));
            }

            // 여러개의 Member가 있을 경우 두 멤버가 겹치는 부분 하나의 MemberLine 좌표로 변경.
            if (face.Members.Count > 1 && isPointAdjust)
            {
                // Point adjustment runs only when several members exist and isPointAdjust is set;
                // a lone member has no other member to share edges with.
                McMesh3D[][] newMeshesArray = this.SeparateMeshesByOnLinePoints(meshArrayList.ToArray());

                meshArrayList = new List<McMesh3D[]>();
                foreach (McMesh3D[] newMeshes in newMeshesArray)
                {
                    meshArrayList.Add(newMeshes);
                }
            }

            #endregion

            // Flattening keeps member order. Within a member, the mesh order is whatever the
            // triangulation or the point adjustment produced.
            foreach (McMesh3D[] arr in meshArrayList)
            {
                meshList.AddRange(arr);
            }

            return meshList.ToArray();
        }

        /// <summary>
        /// face Member에 대해 mesh생성
        /// </summary>
        /// <returns></returns>
        private McMesh3D[] CreateFaceMemberMeshes(McFaceMember3D member, bool isTriangleOnly)
        {
            // dictionary maps each 2D point name back to the 3D point it came from: "G" plus i for
            // outline vertex i, and "H" plus i, a dash and j for vertex j of hole i. The 2D points
            // below carry the same names, and the conversion at the end depends on this. The
            // enclosing-triangle points TRI0 to TRI2 have no entry, so no kept mesh may touch
            // them.
            Dictionary<string, McPoint3D> dictionary = new Dictionary<string, McPoint3D>();

            #region 외곽 라인 좌표 입력

            // 각 좌표들 할당
            List<OBDENORCoord3D> memberOutwardCrdList = new List<OBDENORCoord3D>();

            // Outline vertex i is the start point of outline line i, so the outline lines must
            // come in order, each starting where the previous one ends.
            for (int i = 0; i < member.OutwardLines.Count; i++)
            {
                McLine3D line1 = member.OutwardLines[i];
                string s = "G" + i.ToString();
                dictionary.Add(s, line1.StartPoint);

                memberOutwardCrdList.Add(line1.StartPoint.ToOBDENORCoord3D());
            }

            // 폴리곤의 대표 법선 벡터 (반시계 방향)
            OBDENORCoord3D[] outward3D = memberOutwardCrdList.ToArray();
            // The polygon normal and, below, the longest edge define the plane frame used to
            // flatten the outline and every hole.
            OBDENORVector3D verticalVect = IxvaBexBase.GetVerticalVectorOfPolygon(outward3D);

            #endregion

            #region 외곽 라인 좌표계, 가장 긴 선, 시작 좌표 구함

            // 외곽선 최대 길이 선, 시작, 끝 좌표 구함.
            double longestLineLength = double.MinValue;
            OBDENORCoord3D longestLineCrd1 = OBDENORCoord3D.Empty;
            OBDENORCoord3D longestLineCrd2 = OBDENORCoord3D.Empty;
            // Finds the longest outline edge. The strict greater-than keeps the first of several
            // equal lengths: edges 3, 5 and 5 long pick the first 5 long edge. Its start point
            // becomes the frame origin and its direction the reference axis.
            foreach (McLine3D line1 in member.OutwardLines)
            {
                OBDENORCoord3D crd1 = line1.StartPoint.ToOBDENORCoord3D();
                OBDENORCoord3D crd2 = line1.EndPoint.ToOBDENORCoord3D();

                double lineLength = IxvaBexBase.GetLengthOfTwoPoint(crd1, crd2);
                if (lineLength > longestLineLength)
                {
                    longestLineLength = lineLength;
                    longestLineCrd1 = crd1;
                    longestLineCrd2 = crd2;
                }
            }

            // The same origin, reference vector and normal are passed for the outline, the hole
            // lines and the hole vertices, so all 2D coordinates share one frame.
            OBDENORVector3D refVector3D = IxvaBexBase.GetVectorOfTwoPoint(longestLineCrd1, longestLineCrd2);

            // 실제 폴리곤의 대표 법선 벡터를 XY평면상에 내리기 - 시계 또는 반시계 방향은 상관 없다. - immuable..
            OBDENORCoord3D[] outward2D =
                IxvaBexBase.GetTransformedCoords(longestLineCrd1, refVector3D, verticalVect, outward3D);

            // 외곽면 좌표.
            List<OBDENORCoord2D> outwardCrds = new List<OBDENORCoord2D>();
            foreach (OBDENORCoord3D crd in outward2D)
            {
                outwardCrds.Add(IxvaBexBase.GetProjectionCoord(crd));
            }

            #endregion

            #region 홀 라인 좌표 입력

            // 각 홀들의 좌표들 할당
            List<List<OBDENORCoord2D>> holeCrdsList = new List<List<OBDENORCoord2D>>();
            // actualHoleList collects the holes rebuilt with their long lines split. Its index i
            // stays aligned with holeCrdsList and with member.Holes, while member.Holes itself is
            // left unchanged.
            List<McHole3D> actualHoleList = new List<McHole3D>();

            for (int i = 0; i < member.Holes.Count; i++)
            {
                McHole3D holeClass = member.Holes[i];
                List<McLine3D> holeLine = new List<McLine3D>();

                foreach (McLine3D line1 in holeClass.Lines)
                {
                    OBDENORCoord3D crd1 = line1.StartPoint.ToOBDENORCoord3D();
                    OBDENORCoord3D crd2 = line1.EndPoint.ToOBDENORCoord3D();

                    // 라인 길이 체크
                    double lineLength = IxvaBexBase.GetLengthOfTwoPoint(crd1, crd2);
                    // Only hole lines longer than 500 are candidates for splitting; shorter ones
                    // are kept as they are.
                    if (lineLength > 500)
                    {
                        // 각 라인의 좌표를 X, Y평면에 시킴.
                        // 폴리곤의 대표 법선 벡터, 그리고 외곽면에서 가장 긴 선의 벡터를 통해.
                        OBDENORCoord3D[] crdsOfLine = IxvaBexBase.GetTransformedCoords(longestLineCrd1, refVector3D
                            , verticalVect, new OBDENORCoord3D[] { crd1, crd2 });

                        OBDENORCoord2D secCrd1 = IxvaBexBase.GetProjectionCoord(crdsOfLine[0]);
                        OBDENORCoord2D secCrd2 = IxvaBexBase.GetProjectionCoord(crdsOfLine[1]);

                        bool isFormSeparated = false;
                        // 반드시 홀로 입력된 선의 좌표들이 기존의 메쉬들의 꼭지점과
                        // 일치하여야 함.
                        foreach (OBDENORCoord2D crd in outwardCrds)
                        {
                            // An outline vertex qualifies when its distance to this hole line, in
                            // the flattened plane, is under 200.
                            double length1 = IxvaBexBase.GetLengthOfPointAndLine(crd, secCrd1, secCrd2);
                            if (length1 < 200)
                            {
                                OBDENORCoord2D newCrd = IxvaBexBase.GetTransformedCoord(secCrd1, secCrd2, crd);

                                if (newCrd.X < -200 || newCrd.X > lineLength + 200) continue;

                                // 홀의 선을 500mm 단위로 나누기
                                int sepCount = (int)(lineLength / 500d) + 1;

                                // sepCount is the whole number of 500 steps in the length plus
                                // one, so a 1200 line gives 2 + 1 = 3 pieces. The loop reads
                                // sepCrds only at indexes 0 to sepCount - 2 and closes the last
                                // piece on crd2 itself.
                                OBDENORCoord3D[] sepCrds = IxvaBexBase.GetSeparateCoords(crd1, crd2, sepCount);
                                OBDENORCoord3D tempCrd = crd1;
                                for (int j = 0; j < sepCount; j++)
                                {
                                    if (j.Equals(sepCount - 1)) // 마지막이면..
                                    {
                                        McLine3D line2 = new McLine3D(new McPoint3D(tempCrd), new McPoint3D(crd2), line1.LineType);
                                        holeLine.Add(line2);
                                    }
                                    else
                                    {
                                        OBDENORCoord3D newTempCrd = sepCrds[j];
                                        // Split pieces keep the original line type but are built
                                        // from new McPoint3D objects, including the first piece's
                                        // start at crd1. These new points are what the dictionary
                                        // later maps the hole vertices to.
                                        McLine3D line2 = new McLine3D(new McPoint3D(tempCrd), new McPoint3D(newTempCrd), line1.LineType);
                                        holeLine.Add(line2);
                                        tempCrd = newTempCrd;
                                    }
                                }

                                isFormSeparated = true;
                                // Only the first qualifying outline vertex matters, so a hole line
                                // is split at most once.
                                break;
                            }
                        }

                        // A long line with no outline vertex nearby is kept whole.
                        if (!isFormSeparated) holeLine.Add(line1);
                    }
                    else holeLine.Add(line1);
                }

                // 원본에 끊어진 선 제외
                holeClass = new McHole3D(holeLine.ToArray());
                // The rebuilt hole is used only inside this method. Its lines, split or not,
                // supply the hole vertices named below.
                actualHoleList.Add(holeClass);

                // 좌표 할당
                List<OBDENORCoord3D> holeCrdList = new List<OBDENORCoord3D>();
                for (int j = 0; j < holeClass.Lines.Count; j++)
                {
                    McLine3D line1 = holeClass.Lines[j];
                    string s = "H" + i.ToString() + "-" + j.ToString();
                    dictionary.Add(s, line1.StartPoint);

                    holeCrdList.Add(line1.StartPoint.ToOBDENORCoord3D());
                }

                // Hole vertices are flattened with the same frame as the outline, so the hole
                // rings and the outline share 2D coordinates.
                OBDENORCoord3D[] hole3D = IxvaBexBase.GetTransformedCoords(longestLineCrd1, refVector3D, verticalVect,
                    holeCrdList.ToArray());
                List<OBDENORCoord2D> holeCrds = new List<OBDENORCoord2D>();
                foreach (OBDENORCoord3D crd in hole3D)
                {
                    holeCrds.Add(IxvaBexBase.GetProjectionCoord(crd));
                }

                holeCrdsList.Add(holeCrds);
            }

            #endregion

            //2d 라인 생성
            List<McLine2D> outwardLineList = new List<McLine2D>();

            // The first point object is reused to close the ring, so the last line ends on the
            // very object the first line starts from. The names follow the dictionary keys.
            McPoint2D firstPoint = new McPoint2D("G0", outwardCrds[0]);
            McPoint2D secondPoint = null;
            for (int i = 0; i < outwardCrds.Count; i++)
            {
                McPoint2D fromPoint = null;
                if (i.Equals(0)) fromPoint = firstPoint;
                else fromPoint = secondPoint;

                if (i.Equals(outwardCrds.Count - 1)) secondPoint = firstPoint;
                else
                {
                    int newIndex = i + 1;
                    string s = "G" + newIndex.ToString();
                    secondPoint = new McPoint2D(s, outwardCrds[newIndex]);
                }
                // Line i takes the type of outline line i. This lines up because outwardCrds holds
                // one start point per outline line, in the same order.
                outwardLineList.Add(new McLine2D(fromPoint, secondPoint, member.OutwardLines[i].LineType));
            }

            // GetNeedLines drops near-zero-length lines, so the ring passed to triangulation can
            // have fewer vertices than the outline.
            outwardLineList = new List<McLine2D>(this.GetNeedLines(outwardLineList.ToArray()));

            List<McHole2D> holeLineList = new List<McHole2D>();

            for (int i = 0; i < holeCrdsList.Count; i++)
            {
                List<OBDENORCoord2D> crdList = holeCrdsList[i];
                List<McLine2D> tempLineList = new List<McLine2D>();

                McPoint2D point1 = new McPoint2D("H" + i.ToString() + "-0",
                    crdList[0]);
                McPoint2D point2 = null;

                for (int j = 0; j < crdList.Count; j++)
                {
                    McPoint2D fromPoint = null;
                    if (j.Equals(0)) fromPoint = point1;
                    else fromPoint = point2;

                    if (j.Equals(crdList.Count - 1)) point2 = point1;
                    else
                    {
                        int newIndex = j + 1;
                        string s = "H" + i.ToString() + "-" + newIndex.ToString();
                        point2 = new McPoint2D(s, crdList[newIndex]);
                    }

                    // Types come from the rebuilt hole, whose line count matches crdList because
                    // each of its lines contributed one start point.
                    tempLineList.Add(new McLine2D(fromPoint, point2, actualHoleList[i].Lines[j].LineType));
                }

                tempLineList = new List<McLine2D>(this.GetNeedLines(tempLineList.ToArray()));
                holeLineList.Add(new McHole2D(tempLineList.ToArray()));
            }

            #region CreateClosedFiguresMeshes

            // Triangulation runs in the flattened frame. The line types carried on the 2D lines
            // tell it which edges act as ring boundaries.
            McMesh2D[] meshes = this.CreateCloseFiguresMeshes(
                outwardLineList.ToArray(),
                holeLineList.ToArray()
                );

            if (!isTriangleOnly)
            {
                // CombineMeshes3And3 merges adjacent triangle pairs into quads where both corners
                // at the shared edge stay under 179 degrees; unmerged triangles stay as they are.
                meshes = this.CombineMeshes3And3(meshes);
            }

            #endregion

            #region CreateYZMeshes

            List<McMesh3D> returnMeshList = new List<McMesh3D>();

            foreach (McMesh2D mesh2 in meshes)
            {
                List<McLine3D> lineList = new List<McLine3D>();
                foreach (McLine2D line in mesh2.Lines)
                {
                    // Each 2D end point is looked up by name, so the 3D mesh reuses the original
                    // member or hole point objects rather than the flattened coordinates.
                    lineList.Add(new McLine3D(dictionary[line.StartPoint.PointName],
                        dictionary[line.EndPoint.PointName], line.LineType));
                }
                McMesh3D mesh1 = new McMesh3D(lineList.ToArray());

                returnMeshList.Add(mesh1);
            }

            #endregion

            return returnMeshList.ToArray();
        }

        /// <summary>
        /// Triangle Wrap을 사용해 평면상에 도형의 메쉬를 그린다.
        /// </summary>
        /// <param name="outwardLines"></param>
        /// <param name="holes"></param>
        /// <returns></returns>
        private McMesh2D[] CreateCloseFiguresMeshes(McLine2D[] outwardLines, McHole2D[] holes)
        {
            // Outline lines are first split at every hole vertex lying on them. Such a vertex
            // becomes an outline vertex too, and the two rings meet at shared point objects.
            outwardLines = this.SeparateOutwardLinesByHolePoints(outwardLines, holes);
            McMesh2D initialMesh = this.CreateInitialMesh(outwardLines);

            #region createMesh

            // Triangulation starts from one triangle that encloses the whole outline, and every
            // ring vertex is then inserted into it one at a time.
            McMesh2D[] resultMeshes = new McMesh2D[] { initialMesh };
            List<McLine2D[]> outwardArrayList = new List<McLine2D[]>();
            outwardArrayList.Add(outwardLines);
            foreach (McHole2D hole1 in holes)
            {
                outwardArrayList.Add(hole1.Lines.ToArray());
            }

            foreach (McLine2D[] lines in outwardArrayList)
            {
                // For vertex i, the edge from the previous vertex carries preLine's type and the
                // edge to the next vertex carries targetLine's type, so ring edges get their types
                // once both ends exist. isLastAddPoint is set only for the last vertex of each
                // ring, which also checks the closing edge back to that ring's first vertex.
                for (int i = 0; i < lines.Length; i++)
                {
                    bool isLastAddPoint = false;
                    if (i.Equals(lines.Length - 1)) isLastAddPoint = true;

                    McLine2D targetLine = lines[i];
                    McLine2D preLine = lines[GetPreIndex(i, lines.Length)];
                    McLine2D aftLine = lines[GetAftIndex(i, lines.Length)];

                    resultMeshes = this.CreateMeshesByAddPoint(resultMeshes, targetLine.StartPoint,
                        preLine.StartPoint, aftLine.StartPoint, preLine.LineType, targetLine.LineType, isLastAddPoint);
                }
            }

            // 초기 삼각형의 점을 가지거나 홀 안 또는 외곽 밖에 있는 메쉬는 제외한다.
            List<McMesh2D> resultMeshList = new List<McMesh2D>();

            // outwardPoints holds the three vertices of the enclosing start triangle. Any triangle
            // touching one of them lies partly outside the shape and is dropped.
            List<McPoint2D> outwardPoints = new List<McPoint2D>();
            foreach (McLine2D line in initialMesh.Lines)
            {
                outwardPoints.Add(line.StartPoint);
            }

            List<OBDENORCoord2D> outward2Ds = new List<OBDENORCoord2D>();
            foreach (McLine2D line in outwardLines)
            {
                outward2Ds.Add(line.StartPoint.ToOBDENORCoord2D());
            }
            OBDENORCoord2D[] outwardCrds = outward2Ds.ToArray();

            List<OBDENORCoord2D[]> holeArrayList = new List<OBDENORCoord2D[]>();
            foreach (McHole2D hole1 in holes)
            {
                List<OBDENORCoord2D> holePointList = new List<OBDENORCoord2D>();
                foreach (McLine2D line in hole1.Lines)
                {
                    holePointList.Add(line.StartPoint.ToOBDENORCoord2D());
                }
                holeArrayList.Add(holePointList.ToArray());
            }

            // ※ 관건 = 중심점이 해당 메쉬의 내점인지 판단하는 방법.
            foreach (McMesh2D mesh in resultMeshes)
            {
                bool isAnyPoint = false;
                foreach (McLine2D line in mesh.Lines)
                {
                    if (outwardPoints.Contains(line.StartPoint))
                    {
                        isAnyPoint = true;
                        break;
                    }
                }

                if (isAnyPoint)
                {
                    // ClearNeighborReference is called on every dropped mesh, while kept meshes
                    // are returned as they are.
                    mesh.ClearNeighborReference();
                    continue;
                }

                #region UsingCenterOfBalance.

                OBDENORCoord2D masterCrd1 = mesh.Lines[0].StartPoint.ToOBDENORCoord2D();
                OBDENORCoord2D masterCrd2 = mesh.Lines[1].StartPoint.ToOBDENORCoord2D();
                OBDENORCoord2D masterCrd3 = mesh.Lines[2].StartPoint.ToOBDENORCoord2D();
                // A triangle's centroid always lies strictly inside it, so it stands for the
                // triangle in the ring tests below without sitting on an edge. Example: (0,0),
                // (3,0) and (0,3) give (1,1).
                OBDENORCoord2D masterCrd = this.GetCenterOfBalance(masterCrd1, masterCrd2, masterCrd3);

                // Hole에 대해 체크.
                bool isNearHole = false;
                foreach (OBDENORCoord2D[] holeCrds in holeArrayList)
                {
                    // A triangle inside any hole is dropped; the outline test runs only for
                    // triangles outside all holes.
                    bool isHoleInner = this.IsInnerPoint(masterCrd, holeCrds);
                    if (isHoleInner)
                    {
                        isNearHole = true;
                        break;
                    }
                }

                if (isNearHole)
                {
                    mesh.ClearNeighborReference();
                    continue;
                }
                // OutwardLines에 대해 체크.
                bool isOutwardInner = this.IsInnerPoint(masterCrd, outwardCrds);
                if (isOutwardInner) resultMeshList.Add(mesh);
                else mesh.ClearNeighborReference();

                #endregion
            }

            #endregion

            return resultMeshList.ToArray();
        }

        /// <summary>
        /// Merges away each line whose end lies within 0.5 of the previous kept line's end, by
        /// moving that kept line's end to the merged line's end. Example: with A (0,0)-(10,0), B
        /// (10,0)-(10.3,0) and C (10.3,0)-(10.3,5), B's end is 0.3 from A's end, so A now ends at
        /// B's end point and C, which starts there, stays joined. The kept lines are changed in
        /// place.
        /// </summary>
        private McLine2D[] GetNeedLines(McLine2D[] lines)
        {
            List<McLine2D> newLines = new List<McLine2D>();

            #region createNewLines

            McLine2D template = null;
            foreach (McLine2D line in lines)
            {
                if (template == null)
                {
                    newLines.Add(line);
                    template = line;
                }
                else
                {
                    if (template.EndPoint.ValueEquals(line.EndPoint, 0.5))
                    {
                        template.EndPoint = line.EndPoint;
                    }
                    else
                    {
                        newLines.Add(line);
                        template = line;
                    }
                }
            }

            // The loop never compares the last kept line with the first, although the ring wraps
            // around. If the last kept line ends within 0.5 of where the first one ends, the first
            // line is the short one: the last line is stretched to its end point and the first
            // line is removed.
            if (newLines.Count > 1)
            {
                // post보다 pre에 포인트 더 많게되는 문제 해결.
                McLine2D preLine = newLines[newLines.Count - 1];
                McLine2D postLine = newLines[0];

                if (preLine.EndPoint.ValueEquals(postLine.EndPoint, 0.5))
                {
                    preLine.EndPoint = postLine.EndPoint;
                    newLines.Remove(postLine);
                }
            }

            #endregion

            return newLines.ToArray();
        }

        /// <summary>
        /// 외곽선 + 홀 중에 외각선을 끊어줘야하는 좌표 포인트(mesh의 밀도를 위해)가 있을 경우
        /// 홀의 좌표를 참고해 외곽의 선을 잘라준다.
        /// </summary>
        private McLine2D[] SeparateOutwardLinesByHolePoints(McLine2D[] outwardLines, McHole2D[] holes)
        {
            // Each outline line is checked against the hole vertices within 0.01. The passed
            // outline lines are changed in place where a hole vertex coincides with an outline
            // vertex.
            List<McLine2D> newOutwardLineList = new List<McLine2D>();
            // lastLine starts as the closing line of the ring, so for the first outline line the
            // previous line is the last one.
            McLine2D lastLine = outwardLines[outwardLines.Length - 1];
            foreach (McLine2D outwardLine in outwardLines)
            {
                OBDENORCoord2D lineFromCrd = outwardLine.StartPoint.ToOBDENORCoord2D();
                OBDENORCoord2D lineToCrd = outwardLine.EndPoint.ToOBDENORCoord2D();
                

                List<McPoint2D> pointList = new List<McPoint2D>();
                foreach (McHole2D hole in holes)
                {
                    foreach (McLine2D holeLine in hole.Lines)
                    {
                        McPoint2D holePoint = holeLine.StartPoint;

                        // 시작점으로 들어가는 또 다른 선에 대해서는 끊을 필요가 없다.
                        if (holePoint.ValueEquals(outwardLine.StartPoint, 0.01))
                        {
                            // A hole vertex that coincides with this line's start replaces that
                            // start point and the previous line's end point, so both rings then
                            // refer to one point object.
                            outwardLine.StartPoint = holePoint;
                            lastLine.EndPoint = holePoint;
                            continue;
                        }
                        // A hole vertex at this line's end is left for the next line, whose start
                        // point it is.
                        if (holePoint.ValueEquals(outwardLine.EndPoint, 0.01)) continue;

                        bool isOnLine = IxvaBexBase.IsOnLinePoint(holePoint.ToOBDENORCoord2D(), lineFromCrd, lineToCrd, 0.01);
                        if (isOnLine) pointList.Add(holePoint);
                    }
                }

                if (!pointList.Count.Equals(0))
                {
                    // Points are ordered by distance from the line's start, nearest first, and
                    // then framed by the line's own end points. Example: a line from (0,0) to
                    // (10,0) with hole vertices at (7,0) and (3,0) becomes three pieces ending at
                    // 3, 7 and 10.
                    PointComparer comparer = new PointComparer(lineFromCrd, true);
                    pointList.Sort(comparer);

                    pointList.Insert(0, outwardLine.StartPoint);
                    pointList.Add(outwardLine.EndPoint);

                    for (int i = 0; i < pointList.Count - 1; i++)
                    {
                        McPoint2D point1 = pointList[i];
                        McPoint2D point2 = pointList[i + 1];

                        McLine2D resultLine = new McLine2D(point1, point2, outwardLine.LineType);
                        newOutwardLineList.Add(resultLine);
                    }
                }
                else newOutwardLineList.Add(outwardLine);

                lastLine = outwardLine;
            }

            return newOutwardLineList.ToArray();
        }

        /// <summary>
        /// 초기 자(알파벳) 모양의 좌표를 받아 메쉬를 만든다.
        /// </summary>
        private McMesh2D CreateInitialMesh(McLine2D[] outwardLines)
        {
            #region Line Translate

            // 원점에 그려질 수 있도록 메쉬(리스트들)을 평행이동 시킨다.
            double minX = Double.MaxValue;
            // The bounds are taken over the outline start points alone.
            double minY = Double.MaxValue;
            double maxX = Double.MinValue;
            double maxY = Double.MinValue;

            foreach (McLine2D line in outwardLines)
            {
                McPoint2D point = line.StartPoint;
                if (point.X < minX) minX = point.X;
                if (point.Y < minY) minY = point.Y;
                if (point.X > maxX) maxX = point.X;
                if (point.Y > maxY) maxY = point.Y;
            }

            double lengthX = maxX - minX;
            double lengthY = maxY - minY;

            double sectionLength = lengthX * 0.5;
            if (lengthY > lengthX) sectionLength = lengthY * 0.5;

            // triDistance is 3·√2 times half the longer box side. The three vertices form an
            // equilateral triangle around the box centre, with an inscribed circle of radius
            // triDistance and a circumscribed circle of 2·triDistance. The box's half-diagonal is
            // at most √2 times half its longer side, so the box lies well inside. Example: a 100
            // by 40 box gives sectionLength 50 and triDistance ≈ 212.1, against a half-diagonal of
            // 53.9.
            double triDistance = sectionLength * Math.Sqrt(2);
            triDistance *= 3;

            OBDENORCoord2D centerCrd2D = new OBDENORCoord2D((minX + maxX) * 0.5, (minY + maxY) * 0.5);

            // The order top, lower left, lower right runs counterclockwise. The names TRI0 to TRI2
            // are not dictionary keys.
            McPoint2D[] initTriAreaPoints = new McPoint2D[] {
                new McPoint2D("TRI0", centerCrd2D.X, centerCrd2D.Y + (2 * triDistance)),
                new McPoint2D("TRI1", centerCrd2D.X - Math.Sqrt(3) * triDistance, centerCrd2D.Y -
                    triDistance),
                new McPoint2D("TRI2", centerCrd2D.X + Math.Sqrt(3) * triDistance, centerCrd2D.Y -
                    triDistance)
            };

            #endregion

            #region createInitialMesh

            McLine2D[] initialLines = new McLine2D[3];
            int pointCount = 3; // Const - 변동 없음.
            for (int i = 0; i < pointCount; i++)
            {
                // The lines are typed Empty, so the cavity search may cross them freely. Line i
                // runs from point i to point i + 1, wrapping to 0.
                initialLines[i] = new McLine2D(initTriAreaPoints[i],
                    initTriAreaPoints[GetAftIndex(i, pointCount)],
                    McLineTypes.Empty);
            }

            McMesh2D returnMesh = new McMesh2D(initialLines);
            #endregion

            return returnMesh;
        }

        /// <summary>
        /// Inserts one ring vertex in three steps: find a triangle containing it, collect the
        /// triangles to remove around it, and replace them with a fan around the new vertex. It
        /// returns the updated list.
        /// </summary>
        private McMesh2D[] CreateMeshesByAddPoint(McMesh2D[] oldMeshes, McPoint2D addPoint, McPoint2D prePoint,
            McPoint2D aftPoint, McLineTypes preLineType, McLineTypes aftLineType, bool isLastAddPoint)
        {
            List<McMesh2D> meshList = new List<McMesh2D>(oldMeshes);

            #region FindStartMesh

            McMesh2D fMeshByAddPoint = null;

            // The search runs from the end because new fan triangles are appended last, so the
            // most recently made triangles are checked first.
            for (int i = oldMeshes.Length - 1; i >= 0; i--)
            {
                McMesh2D mesh1 = oldMeshes[i];

                if (this.IsInnerPointOfMesh(addPoint, mesh1))
                {
                    fMeshByAddPoint = mesh1;
                    break;
                }
            }

            if (fMeshByAddPoint == null)
            {
                // 검색이 실패했을 경우 확실히 내점에 있는 메쉬를 검색되도록 비교식을 좀 더 허술하게
                // 바꿔 찾는다.
                for (int i = oldMeshes.Length - 1; i >= 0; i--)
                {
                    McMesh2D mesh1 = oldMeshes[i];

                    if (this.IsInnerPointOfMesh2(addPoint, mesh1))
                    {
                        fMeshByAddPoint = mesh1;
                        break;
                    }
                }
            }

            #region SetNeighbor

            // isFirstAdd is true for this call, so the containing triangle is always removed, even
            // when the new vertex lies outside its circumcircle.
            McMesh2D[] tempMeshes1 = this.GetDeleteMeshesByAddPoint(oldMeshes, fMeshByAddPoint, null, addPoint,
                prePoint, aftPoint, new McMesh2D[] { }, true, isLastAddPoint);

            McMesh2D[] newMeshes1 = this.CreateMeshesByInnerPoint(tempMeshes1, addPoint, prePoint, aftPoint,
                preLineType, aftLineType);

            // Removed triangles go out before the fan is appended, so meshList ends with the
            // newest triangles.
            foreach (McMesh2D mesh1 in tempMeshes1)
            {
                meshList.Remove(mesh1);
            }

            meshList.AddRange(newMeshes1);

            #endregion

            #endregion

            return meshList.ToArray();
        }

        /// <summary>
        /// 체크하고자 하는 점이 해당 메쉬의 내점인지 확인한다.
        /// 테스트 알고리즘을 신뢰할 수 없음..
        /// </summary>
        /// <param name="point"></param>
        /// <param name="mesh"></param>
        /// <returns></returns>
        private bool IsInnerPointOfMesh(McPoint2D point, McMesh2D mesh)
        {
            OBDENORCoord2D pCrd = point.ToOBDENORCoord2D();

            List<OBDENORCoord2D> crdList = new List<OBDENORCoord2D>();
            foreach (McLine2D line1 in mesh.Lines)
            {
                crdList.Add(line1.StartPoint.ToOBDENORCoord2D());
            }

            // 선을 체크는 0.01mm 까지 허용 모든 점(선에 끼어들어가는것도 포함)
            bool isOnLine = false;
            // A point within 0.01 of any edge counts as inside at once, so a vertex on a shared
            // edge is assigned to whichever of the two triangles is tested first.
            for (int i = 0; i < crdList.Count; i++)
            {
                OBDENORCoord2D start = crdList[i];
                OBDENORCoord2D end = crdList[this.GetAftIndex(i, crdList.Count)];
                isOnLine = IxvaBexBase.IsOnLinePoint(pCrd, start, end, 0.01);
                if (isOnLine) return isOnLine;
            }

            bool hasYPosValue = false;
            bool hasYNegValue = false;

            // Each edge's frame gives the point a Y value. If every Y has the same sign, the point
            // is on the same side of all edges and so inside. A Y of 0 counts with the positive
            // side.
            for (int i = 0; i < crdList.Count; i++)
            {
                OBDENORCoord2D start = crdList[i];
                OBDENORCoord2D end = crdList[this.GetAftIndex(i, crdList.Count)];

                OBDENORCoord2D transPCrd = IxvaBexBase.GetTransformedCoord(start, end, pCrd);

                if (transPCrd.Y >= 0) hasYPosValue = true;
                else hasYNegValue = true;
            }

            // isOnLine becomes true only when exactly one of the two sides appeared.
            if (!hasYPosValue.Equals(hasYNegValue)) isOnLine = true;

            return isOnLine;
        }

        private bool IsInnerPointOfMesh2(McPoint2D point, McMesh2D mesh)
        {
            List<OBDENORCoord2D> crdList = new List<OBDENORCoord2D>();
            foreach (McLine2D line1 in mesh.Lines)
            {
                crdList.Add(line1.StartPoint.ToOBDENORCoord2D());
            }
            // This fallback applies IsInnerPolygon to the triangle's corners with 0.01 tolerances.
            // CreateMeshesByAddPoint calls it only after IsInnerPointOfMesh matched no triangle.
            return IxvaBexBase.IsInnerPolygon(point.ToOBDENORCoord2D(), crdList.ToArray(), 0.01, 0.01);
        }

        /// <summary>
        /// fMeshByAddPoint를 가지고 제하기될 메쉬를 구한다.
        /// </summary>
        private McMesh2D[] GetDeleteMeshesByAddPoint(McMesh2D[] meshes, McMesh2D startMesh, McLine2D notSearchLine,
            McPoint2D addPoint, McPoint2D prePoint, McPoint2D aftPoint,
            McMesh2D[] deleteMeshes, bool isFirstAdd, bool isLastAddPoint)
        {
            // Works as a recursive flood over neighbour links. deleteMeshes carries the triangles
            // already collected, so each call returns that collection plus whatever it adds.
            List<McMesh2D> deleteMeshList = new List<McMesh2D>(deleteMeshes);

            // A triangle that is already collected returns an empty array, which the caller's
            // merge loop treats as adding nothing.
            if (deleteMeshList.Contains(startMesh)) return new McMesh2D[] { };

            #region FindDeleteMeshes

            // 1) 외접원 구하여 표시하기
            OBDENORCoord2D addCrd = addPoint.ToOBDENORCoord2D();

            OBDENORCoord2D dCrd1 = startMesh.Lines[0].StartPoint.ToOBDENORCoord2D();
            OBDENORCoord2D dCrd2 = startMesh.Lines[1].StartPoint.ToOBDENORCoord2D();
            OBDENORCoord2D dCrd3 = startMesh.Lines[2].StartPoint.ToOBDENORCoord2D();
            // The circumcircle radius is the distance from the circumcenter to the first corner,
            // and len2 is the new vertex's distance from the same centre.
            OBDENORCoord2D circumCenter = IxvaBexBase.GetTriangleCircumcenter(dCrd1, dCrd2, dCrd3);

            double len1 = IxvaBexBase.GetLengthOfTwoPoint(circumCenter, dCrd1);
            double len2 = IxvaBexBase.GetLengthOfTwoPoint(circumCenter, addCrd);

            // The triangle can survive only if the new vertex is none of its corners and lies more
            // than 0.01 outside its circumcircle. Example: triangle (0,0), (4,0), (0,4) has
            // circumcenter (2,2) and radius 2.83. A vertex at (5,5) is 4.24 away and may survive;
            // one at (3,3) is 1.41 away and is removed.
            if (!dCrd1.Equals(addCrd, 0.01) && !dCrd2.Equals(addCrd, 0.01) &&
                !dCrd3.Equals(addCrd, 0.01) && (len2 > (len1 + 0.01)))
            {
                // 더해진 좌표가 메쉬를 구성하는 점이 아니며 외접원 밖에 있는 경우.
                // 함수 실행을 멈추고 함수로 넘어온 deleteMeshes만 반환. - 사실상 새로 생긴
                // 메쉬는 반환되지 않고 이 메쉬는 특별한 영향을 받지 않는 것과 다를바 없다.

                bool isInprePointLine = false;
                bool isInaftPointLine = false;
                // The start triangle always counts as crossed, which forces its removal.
                if (isFirstAdd) isInprePointLine = true;
                else
                {
                    OBDENORCoord2D preCrd = prePoint.ToOBDENORCoord2D();
                    // Even outside the circumcircle, a triangle is removed when the segment from
                    // the new vertex to the previous ring vertex crosses one of its edges.
                    // Crossings at an edge's end points are discarded, and any result other than
                    // OBDENORCoord2D.Empty counts as a crossing. Removing the triangle clears room
                    // for that ring edge in the new fan.
                    OBDENORCoord2D crossCrd = IxvaBexBase.GetCrossCoordOfLineAndLine(addCrd, preCrd, dCrd1,
                        dCrd2);
                    if ((crossCrd.Equals(dCrd1, 0.01) || crossCrd.Equals(dCrd2, 0.01))) crossCrd = OBDENORCoord2D.Empty;

                    if (crossCrd.Equals(OBDENORCoord2D.Empty))
                    {
                        crossCrd = IxvaBexBase.GetCrossCoordOfLineAndLine(addCrd, preCrd, dCrd2,
                            dCrd3);
                        if ((crossCrd.Equals(dCrd2, 0.01) || crossCrd.Equals(dCrd3, 0.01))) crossCrd = OBDENORCoord2D.Empty;
                    }

                    if (crossCrd.Equals(OBDENORCoord2D.Empty))
                    {
                        crossCrd = IxvaBexBase.GetCrossCoordOfLineAndLine(addCrd, preCrd, dCrd3,
                            dCrd1);
                        if ((crossCrd.Equals(dCrd3, 0.01) || crossCrd.Equals(dCrd1, 0.01))) crossCrd = OBDENORCoord2D.Empty;
                    }

                    if (!crossCrd.Equals(OBDENORCoord2D.Empty)) isInprePointLine = true;
                }

                // For a ring's last vertex, the segment to the next vertex (the ring's first) is
                // checked the same way, so the closing ring edge also gets room.
                if (isLastAddPoint && !isInprePointLine)
                {
                    OBDENORCoord2D aftCrd = aftPoint.ToOBDENORCoord2D();
                    OBDENORCoord2D crossCrd = IxvaBexBase.GetCrossCoordOfLineAndLine(addCrd, aftCrd, dCrd1,
                        dCrd2);
                    if ((crossCrd.Equals(dCrd1, 0.01) || crossCrd.Equals(dCrd2, 0.01))) crossCrd = OBDENORCoord2D.Empty;

                    if (crossCrd.Equals(OBDENORCoord2D.Empty))
                    {
                        crossCrd = IxvaBexBase.GetCrossCoordOfLineAndLine(addCrd, aftCrd, dCrd2,
                            dCrd3);
                        if ((crossCrd.Equals(dCrd2, 0.01) || crossCrd.Equals(dCrd3, 0.01))) crossCrd = OBDENORCoord2D.Empty;
                    }

                    if (crossCrd.Equals(OBDENORCoord2D.Empty))
                    {
                        crossCrd = IxvaBexBase.GetCrossCoordOfLineAndLine(addCrd, aftCrd, dCrd3,
                            dCrd1);
                        if ((crossCrd.Equals(dCrd3, 0.01) || crossCrd.Equals(dCrd1, 0.01))) crossCrd = OBDENORCoord2D.Empty;
                    }

                    if (!crossCrd.Equals(OBDENORCoord2D.Empty)) isInaftPointLine = true;
                }
                else isInaftPointLine = false;

                // The triangle is outside the circumcircle and crossed by neither segment, so it
                // bounds the cavity and the collected list comes back unchanged.
                if (!(isInprePointLine || isInaftPointLine))
                    return deleteMeshList.ToArray();
            }

            deleteMeshList.Add(startMesh);

            #region search around

            foreach (McLine2D line in startMesh.Lines)
            {
                // notSearchLine is the edge this call was entered through, so the search does not
                // walk straight back across it.
                if (line.Equals(notSearchLine)) continue;

                // 경계에 있는 선을 넘어간다.
                McMesh2D mesh1 = startMesh.GetNeighborMesh(line);
                // A null neighbour means an outer edge, and triangles already collected are not
                // revisited.
                if (mesh1 == null || deleteMeshList.Contains(mesh1)) continue;

                // An edge whose type holds all bits of FaceMemberOutwardLine_OnlyFace, or all bits
                // of HoleLine, acts as a barrier. The search crosses it only when the new vertex
                // lies on that edge within 0.01, and then both triangles along the edge join the
                // cavity.
                if ((((byte)line.LineType & (byte)McLineTypes.FaceMemberOutwardLine_OnlyFace) ==
                     (byte)McLineTypes.FaceMemberOutwardLine_OnlyFace)
                    || (((byte)line.LineType & (byte)McLineTypes.HoleLine) ==
                        (byte)McLineTypes.HoleLine))
                {
                    bool isOnLine = IxvaBexBase.IsOnLinePoint(addCrd,
                        line.StartPoint.ToOBDENORCoord2D(), line.EndPoint.ToOBDENORCoord2D(), 0.01);

                    if (!isOnLine) continue;
                }

                McLine2D neighborLine = startMesh.GetNeighborLine(line);

                // The neighbour is entered through neighborLine, its own copy of the shared edge.
                // It receives the current collection so it can skip triangles already taken.
                McMesh2D[] deleteArray = this.GetDeleteMeshesByAddPoint(meshes, mesh1, neighborLine, addPoint,
                     prePoint, aftPoint, deleteMeshList.ToArray(), false, isLastAddPoint);

                foreach (McMesh2D mesh2 in deleteArray)
                {
                    if (!deleteMeshList.Contains(mesh2)) deleteMeshList.Add(mesh2);
                }
            }

            #endregion

            #endregion

            return deleteMeshList.ToArray();
        }

        private McMesh2D[] CreateMeshesByInnerPoint(McMesh2D[] oldMeshes, McPoint2D addPoint, McPoint2D prePoint,
            McPoint2D aftPoint, McLineTypes preLineType, McLineTypes aftLineType)
        {
            List<McPoint2D> pointList = new List<McPoint2D>();

            #region CreateLinesByAddPoint

            // Gathers every distinct corner of the cavity triangles except the new vertex. A
            // corner within 0.01 of addPoint is left out, so no fan triangle is built from two
            // coinciding points.
            foreach (McMesh2D mesh in oldMeshes)
            {
                foreach (McLine2D deleteLine in mesh.Lines)
                {
                    if (!deleteLine.StartPoint.ValueEquals(addPoint, 0.01)
                        && !pointList.Contains(deleteLine.StartPoint))
                        pointList.Add(deleteLine.StartPoint);
                }
            }

            // Corners are sorted by angle around addPoint, starting from the first corner found,
            // and consecutive corners then form the fan.
            RotatePointComparer comparer = new RotatePointComparer(addPoint, pointList[0]);

            pointList.Sort(comparer);

            List<McMesh2D> newMesheList = new List<McMesh2D>();

            // Fan example: sorted corners A, B, C, D give triangles (P,A,B), (P,B,C), (P,C,D) and
            // (P,D,A), one per corner. Each has lines P→corner, corner→next and next→P.
            for (int i = 0; i < pointList.Count; i++)
            {
                McPoint2D point1 = pointList[i];
                McPoint2D point2 = pointList[this.GetAftIndex(i, pointList.Count)];

                McPoint2D[] newPoints = new McPoint2D[] {
                    addPoint,
                    point1,
                    point2
                };

                McLine2D[] newLines = new McLine2D[3];

                // oldMeshes의 Lines에서 Points의 순서 대로 발견된 선이 있는지 찾아본다.
                for (int j = 0; j < 3; j++)
                {
                    McPoint2D fPoint = newPoints[j];
                    McPoint2D tPoint = newPoints[this.GetAftIndex(j, 3)];

                    foreach (McMesh2D mesh in oldMeshes)
                    {
                        foreach (McLine2D line in mesh.Lines)
                        {
                            // An existing line is reused when a cavity triangle has one whose
                            // Equals matches both fPoint and tPoint in this direction. Cavity
                            // boundary edges are found this way, which keeps their type and lets
                            // the neighbour links below reach them.
                            if (line.StartPoint.Equals(fPoint) && line.EndPoint.Equals(tPoint))
                            {
                                newLines[j] = line;
                                break;
                            }
                        }
                    }

                    if (newLines[j] == null)
                    {
                        // 존재하지 않으면 임시적으로 InnerLine을 생성한다.(임시적이므로 추후 반드시 바꾸어 줄 것.)
                        // || aftLineType || Empty
                        McLineTypes setLineType = McLineTypes.Empty;

                        // A new edge to the previous ring vertex takes preLineType and a new edge
                        // to the next ring vertex takes aftLineType, in either direction. Every
                        // other new edge is Empty.
                        if ((fPoint.Equals(addPoint) && tPoint.Equals(prePoint)) ||
                            (fPoint.Equals(prePoint) && tPoint.Equals(addPoint))) setLineType = preLineType;
                        else
                            if ((fPoint.Equals(addPoint) && tPoint.Equals(aftPoint)) ||
                                (fPoint.Equals(aftPoint) && tPoint.Equals(addPoint))) setLineType = aftLineType;

                        newLines[j] = new McLine2D(fPoint, tPoint, setLineType);
                    }
                }
                McMesh2D newMesh = new McMesh2D(newLines);

                newMesheList.Add(newMesh);
            }

            #endregion

            #region setNeighbor

            for (int i = 0; i < newMesheList.Count; i++)
            {
                McMesh2D newMesh1 = newMesheList[i];

                McLine2D addedLine1 = newMesh1.Lines[0];
                McLine2D addedLine2 = newMesh1.Lines[1];
                McLine2D addedLine3 = newMesh1.Lines[2];

                McMesh2D preMesh = newMesheList[GetPreIndex(i, newMesheList.Count)];
                McMesh2D aftMesh = newMesheList[GetAftIndex(i, newMesheList.Count)];

                newMesh1.SetNeighborMeshAndLine(addedLine1, preMesh, preMesh.Lines[2]);
                newMesh1.SetNeighborMeshAndLine(addedLine3, aftMesh, aftMesh.Lines[0]);

                bool isFindedAnyMesh = false;
                foreach (McMesh2D mesh1 in oldMeshes)
                {
                    foreach (McLine2D line1 in mesh1.Lines)
                    {
                        if (line1.Equals(addedLine2))
                        {
                            McMesh2D otherMesh = mesh1.GetNeighborMesh(line1);
                            McLine2D otherLine = mesh1.GetNeighborLine(line1);

                            if (otherMesh != null) // 경계면의 중점에서는 다른 메쉬가 없기도 하다.
                            {
                                otherMesh.SetNeighborMeshAndLine(otherLine, newMesh1, line1);
                                newMesh1.SetNeighborMeshAndLine(line1, otherMesh, otherLine);
                            }

                            isFindedAnyMesh = true;
                            break;
                        }
                    }

                    if (isFindedAnyMesh) break;
                }
            }

            #endregion

            return newMesheList.ToArray();
        }

        #region MeshSeparating

        /// <summary>
        /// 반으로 나눠진 메쉬 배열을 선이 일치하는 곳에서 묶어 하나의 메쉬로 묶는다.
        /// </summary>
        private McMesh3D[][] SeparateMeshesByOnLinePoints(McMesh3D[][] meshesArray)
        {
            // pointsList and meshesArray share indexes, one entry per member array, so
            // pointsList[j] belongs to meshesArray[j] below.
            List<List<McPoint3D>> pointsList = new List<List<McPoint3D>>();

            // 외곽선에 닿는 선의 시작점으로 점들을 구한다. 
            foreach (McMesh3D[] meshArray in meshesArray)
            {
                List<McPoint3D> points = new List<McPoint3D>();
                pointsList.Add(points);

                foreach (McMesh3D mesh1 in meshArray)
                {
                    // preLine starts at the last line, so the first edge's predecessor is the
                    // closing edge.
                    McLine3D preLine = mesh1.Lines[mesh1.Lines.Count - 1]; // Last Line...
                    foreach (McLine3D line1 in mesh1.Lines)
                    {
                        // The FaceMemberOutwardLine bit is tested on LineType. Edge start points
                        // where either the edge or the edge before it carries that bit are the
                        // member's boundary vertices, and these are the candidates for insertion
                        // into other members.
                        if ((((byte)line1.LineType & (byte)McLineTypes.FaceMemberOutwardLine) ==
                             (byte)McLineTypes.FaceMemberOutwardLine)
                            || (((byte)preLine.LineType & (byte)McLineTypes.FaceMemberOutwardLine) ==
                                (byte)McLineTypes.FaceMemberOutwardLine))
                        {
                            points.Add(line1.StartPoint);
                        }
                        preLine = line1;
                    }
                }
            }

            List<McMesh3D[]> newMeshesArrayList = new List<McMesh3D[]>();

            foreach (McMesh3D[] meshArray in meshesArray)
            {
                List<McMesh3D> addedMeshList = new List<McMesh3D>();
                foreach (McMesh3D mesh1 in meshArray)
                {
                    bool isIgnoreMesh = false;

                    foreach (McLine3D line1 in mesh1.Lines)
                    {
                        // Only meshes with at least one outline edge can take new points; all
                        // other meshes pass through unchanged.
                        if (((byte)line1.LineType & (byte)McLineTypes.FaceMemberOutwardLine) ==
                            (byte)McLineTypes.FaceMemberOutwardLine)
                        {
                            isIgnoreMesh = true;
                            break;
                        }
                    }

                    if (!isIgnoreMesh)
                    {
                        addedMeshList.Add(mesh1);
                        continue;
                    }

                    List<McPoint3D> allPoints = new List<McPoint3D>();
                    List<List<McPoint3D>> tempPointsList = new List<List<McPoint3D>>();
                    // tempPointsList[j] collects the points found on mesh1.Lines[j], so it stays
                    // in step with the line order. Every line of the mesh is tested, not just the
                    // outline ones.
                    foreach (McLine3D line1 in mesh1.Lines)
                    {
                        List<McPoint3D> tempPoints = new List<McPoint3D>();
                        tempPointsList.Add(tempPoints);

                        OBDENORCoord3D startCrd1 = line1.StartPoint.ToOBDENORCoord3D();
                        OBDENORCoord3D endCrd1 = line1.EndPoint.ToOBDENORCoord3D();
                        double lengthWhole = IxvaBexBase.GetLengthOfTwoPoint(startCrd1, endCrd1);

                        for (int j = 0; j < pointsList.Count; j++)
                        {
                            McMesh3D[] otherMeshArray = meshesArray[j];

                            // Arrays compare by reference here, so only the mesh's own member
                            // array is skipped.
                            if (otherMeshArray.Equals(meshArray)) continue;

                            foreach (McPoint3D point in pointsList[j])
                            {
                                OBDENORCoord3D crd1 = point.ToOBDENORCoord3D();

                                bool isInStart = crd1.Equals(startCrd1, 0.3);
                                bool isInEnd = crd1.Equals(endCrd1, 0.3);

                                // A point within 0.3 of either end is already a vertex of this
                                // line and is skipped.
                                if (isInStart || isInEnd) continue;

                                double lengthPoints = IxvaBexBase.GetLengthOfTwoPoint(startCrd1, crd1) +
                                    IxvaBexBase.GetLengthOfTwoPoint(endCrd1, crd1);

                                if (Math.Abs(lengthWhole - lengthPoints) < 0.3)
                                {
                                    allPoints.Add(point);
                                    tempPoints.Add(point);
                                }
                            }
                        }
                    }

                    #region 초기 점의 리스트에 시계,반시계 방향에 따라 정렬 바깥의 선자른다.

                    if (allPoints.Count.Equals(0)) addedMeshList.Add(mesh1);
                    else
                    {
                        List<McPoint3D> fillPoints = null;
                        List<McPoint3D> lastPoints = null;
                        McLine3D fillLine = null;
                        McLine3D lastLine = null;
                        // Only the first two lines that received points are used, in line order:
                        // fillLine and then lastLine. Points found on any further line are not
                        // inserted. Each list is sorted by distance from its line's start.
                        for (int j = 0; j < tempPointsList.Count; j++)
                        {
                            List<McPoint3D> tempPoints = tempPointsList[j];

                            if (!tempPoints.Count.Equals(0))
                            {
                                McLine3D line1 = mesh1.Lines[j];

                                PointComparer3D comparer = new PointComparer3D(
                                    line1.StartPoint.ToOBDENORCoord3D(), true);

                                tempPoints.Sort(comparer);

                                if (fillPoints == null)
                                {
                                    fillPoints = tempPoints;
                                    fillLine = line1;
                                }
                                else
                                {
                                    lastPoints = tempPoints;
                                    lastLine = line1;
                                    break;
                                }
                            }
                        }

                        McMesh3D refMesh = mesh1;

                        if (mesh1.Lines.Count.Equals(4))
                        {
                            int count = mesh1.Lines.IndexOf(fillLine);
                            int count1 = this.GetAftIndex(count, 4);

                            if (lastLine != null)
                            {
                                int index1 = mesh1.Lines.IndexOf(lastLine);
                                if (!index1.Equals(count1))
                                {
                                    count = this.GetPreIndex(count, 4);
                                    count1 = this.GetAftIndex(count, 4);
                                }
                            }
                            // 멤버끼리 겹쳐지는 선 찾기... mesh1은 선이 4개(1, 2, | - :)
                            McLine3D line2 = mesh1.Lines[count];
                            McLine3D line3 = mesh1.Lines[count1];
                            McLine3D line4 = mesh1.Lines[this.GetAftIndex(count1, 4)];
                            McLine3D line5 = mesh1.Lines[this.GetPreIndex(count, 4)];

                            // refMesh = 3 : 3개의 선.. wall1, wall2, atom1, atom2으로 된 사각형을 폴리곤 분리하여 만든 메쉬
                            refMesh = new McMesh3D(
                                new McLine3D[]{
                                    line2,
                                    line3,
                                    new McLine3D(line3.EndPoint, line2.StartPoint, McLineTypes.Empty)
                                });

                            // tempMesh1 holds the other two lines plus the same diagonal in the
                            // opposite direction, so the two triangles meet along it.
                            McMesh3D tempMesh1 = new McMesh3D(
                                new McLine3D[]{
                                    line4,
                                    line5,
                                    new McLine3D(line2.StartPoint, line3.EndPoint, McLineTypes.Empty)
                                });

                            addedMeshList.Add(tempMesh1);
                        }

                        int index = refMesh.Lines.IndexOf(fillLine);

                        // after..
                        McLine3D aftLine1 = refMesh.Lines[this.GetAftIndex(index, refMesh.Lines.Count)];

                        // pre..
                        McLine3D preLine1 = refMesh.Lines[this.GetPreIndex(index, refMesh.Lines.Count)];

                        // 감싸지는 3각형들을 만들자.. - 실제 갯수보다 1개 더 많음.
                        McMesh3D[] fillMeshes = new McMesh3D[fillPoints.Count + 1];

                        // Fan example: fillLine A→B, apex C (the end of aftLine1) and sorted
                        // points P1, P2 give (A,P1,C), (P1,P2,C) and (P2,B,C). Every base piece
                        // keeps fillLine's type. The first triangle's C→A edge keeps the type of
                        // the line before fillLine, the last triangle's B→C edge keeps aftLine1's
                        // type, and the inner edges are Empty.
                        McLineTypes fillTypes = fillLine.LineType; // FrontType
                        McLineTypes aftLineTypes = aftLine1.LineType; // aftType
                        McLineTypes preLineTypes = preLine1.LineType; // preType

                        for (int j = 0; j < fillPoints.Count + 1; j++)
                        {
                            McPoint3D startPoint = fillLine.StartPoint;
                            McPoint3D endPoint = fillLine.EndPoint;
                            McLineTypes curAftTypes = aftLineTypes;

                            if (!j.Equals(0))
                            {
                                startPoint = fillPoints[j - 1];
                                // preLineTypes is overwritten on the second pass and stays Empty
                                // for the rest of the loop, because only the first triangle
                                // touches the original preceding edge.
                                preLineTypes = McLineTypes.Empty; // InnerLine
                            }
                            if (!j.Equals(fillPoints.Count))
                            {
                                endPoint = fillPoints[j];
                                curAftTypes = McLineTypes.Empty; // InnerLine
                            }

                            McLine3D[] newLines1 = new McLine3D[3];
                            newLines1[0] = new McLine3D(startPoint, endPoint, fillTypes);
                            newLines1[1] = new McLine3D(endPoint, aftLine1.EndPoint, curAftTypes);
                            newLines1[2] = new McLine3D(aftLine1.EndPoint, startPoint, preLineTypes);

                            fillMeshes[j] = new McMesh3D(newLines1);
                        }

                        addedMeshList.AddRange(fillMeshes);

                        // LastLine에 대해 한번 더해준다.
                        if (lastLine != null)
                        {
                            // lastLine is looked up in the last fan triangle when it equals the
                            // line after fillLine, and in the first fan triangle otherwise. The
                            // same fan construction then runs along lastLine toward the vertex
                            // opposite it, which is preLine2.EndPoint.
                            McMesh3D refMesh1 = fillMeshes[0];
                            if (lastLine.Equals(aftLine1)) refMesh1 = fillMeshes[fillMeshes.Length - 1];

                            int index1 = refMesh1.Lines.IndexOf(lastLine);
                            // after..
                            McLine3D aftLine2 = refMesh1.Lines[this.GetPreIndex(index1,
                                refMesh1.Lines.Count)];

                            // pre..
                            McLine3D preLine2 = refMesh1.Lines[this.GetAftIndex(index1,
                                refMesh1.Lines.Count)];

                            // 감싸지는 3각형들을 만들자.. - 실제 갯수보다 1개 더 많음.
                            McMesh3D[] fillMeshes1 = new McMesh3D[lastPoints.Count + 1];

                            McLineTypes fillTypes1 = lastLine.LineType; // FrontType
                            McLineTypes aftLineTypes1 = preLine2.LineType; // aftType
                            McLineTypes preLineTypes1 = aftLine2.LineType; // preType

                            for (int j = 0; j < lastPoints.Count + 1; j++)
                            {
                                McPoint3D startPoint = lastLine.StartPoint;
                                McPoint3D endPoint = lastLine.EndPoint;
                                McLineTypes curAftTypes1 = aftLineTypes1;

                                if (!j.Equals(0))
                                {
                                    startPoint = lastPoints[j - 1];
                                    preLineTypes1 = McLineTypes.Empty; // InnerLine
                                }
                                if (!j.Equals(lastPoints.Count))
                                {
                                    endPoint = lastPoints[j];
                                    curAftTypes1 = McLineTypes.Empty; // InnerLine
                                }

                                McLine3D[] newLines1 = new McLine3D[3];
                                newLines1[0] = new McLine3D(startPoint, endPoint, fillTypes1);
                                newLines1[1] = new McLine3D(endPoint, preLine2.EndPoint, curAftTypes1);
                                newLines1[2] = new McLine3D(preLine2.EndPoint, startPoint, preLineTypes1);

                                fillMeshes1[j] = new McMesh3D(newLines1);
                            }

                            addedMeshList.AddRange(fillMeshes1);
                        }
                    }

                    #endregion
                }

                newMeshesArrayList.Add(addedMeshList.ToArray());
            }

            return newMeshesArrayList.ToArray();
        }

        /// <summary>
        /// 임의의 3각형이 이미 존재하다면 1개의 사각형으로 녹이고, 개개인으로 메쉬를
        /// 생성했다면 각각의 반환값으로 (3, 3)배열로 메쉬를 반환하여준다.(Lines[0] 은 최초 설정된
        /// 외곽면은 아니므로 조심해 사용할 필요가 있다.)
        /// </summary>
        /// <returns>(3, 3)배열</returns>
        private McMesh2D[] CombineMeshes3And3(McMesh2D[] meshes)
        {
            // newMeshes collects the output, and originalMeshes records every input triangle
            // already merged or passed through, so each triangle is used once.
            List<McMesh2D> newMeshes = new List<McMesh2D>();
            List<McMesh2D> originalMeshes = new List<McMesh2D>();

            MeshComparer mComparer = new MeshComparer(false);
            List<McMesh2D> mList = new List<McMesh2D>(meshes);
            // Triangles are visited largest area first because MeshComparer(false) sorts in
            // descending order. List.Sort is not stable, so triangles whose areas are within 0.001
            // of each other may come in any order.
            mList.Sort(mComparer);

            foreach (McMesh2D oldMesh in mList)
            {
                if (originalMeshes.Contains(oldMesh)) continue;

                List<McMesh2D> neighborList = new List<McMesh2D>();
                Dictionary<McMesh2D, McLine2D> refLineDic = new Dictionary<McMesh2D, McLine2D>();

                // 인접한 메쉬 찾기.
                foreach (McLine2D line in oldMesh.Lines)
                {
                    McMesh2D neighborMesh = oldMesh.GetNeighborMesh(line);
                    McLine2D refLine = oldMesh.GetNeighborLine(line);

                    // A missing neighbour, or one that is already used, is not a merge candidate.
                    if (neighborMesh == null || originalMeshes.Contains(neighborMesh)) continue;

                    neighborList.Add(neighborMesh);
                    refLineDic.Add(neighborMesh, refLine);
                }

                neighborList.Sort(mComparer);
                bool isEffected = false;

                foreach (McMesh2D fillingMesh in neighborList)
                {
                    // 사각형 조건 파악 
                    McLine2D fillingRefLine = refLineDic[fillingMesh];
                    // fillingRefLine is the shared edge as stored in the neighbour, and
                    // neighborLine3 is the same edge as stored in oldMesh. The lines before and
                    // after it in each triangle become the four quad edges.
                    int number2 = fillingMesh.Lines.IndexOf(fillingRefLine);

                    McLine2D neighborLine1 = fillingMesh.Lines[this.GetPreIndex(number2, 3)];
                    McLine2D neighborLine2 = fillingMesh.Lines[this.GetAftIndex(number2, 3)];
                    McLine2D neighborLine3 = fillingMesh.GetNeighborLine(fillingRefLine);

                    int number1 = oldMesh.Lines.IndexOf(neighborLine3);
                    McLine2D oldLine1 = oldMesh.Lines[this.GetPreIndex(number1, 3)];
                    McLine2D oldLine2 = oldMesh.Lines[this.GetAftIndex(number1, 3)];

                    // 중간에 껴있는 선
                    OBDENORCoord2D connectCrd1 = neighborLine3.EndPoint.ToOBDENORCoord2D();
                    OBDENORCoord2D connectCrd2 = oldLine2.EndPoint.ToOBDENORCoord2D();
                    OBDENORCoord2D sideConAtCrd1 = neighborLine1.StartPoint.ToOBDENORCoord2D();
                    OBDENORCoord2D sideNormCrd1 = neighborLine3.StartPoint.ToOBDENORCoord2D();
                    OBDENORCoord2D sideConAftCrd2 = neighborLine2.EndPoint.ToOBDENORCoord2D();
                    OBDENORCoord2D sideNormCrd2 = oldLine1.StartPoint.ToOBDENORCoord2D();

                    //각도 조건 파악
                    double angle1 = IxvaBexBase.GetAngleOfTwoPoint(connectCrd2, sideConAtCrd1,
                        connectCrd1);
                    // angle1 is the quad corner at the shared edge's end (connectCrd1), and angle2
                    // is the corner at its start (sideNormCrd1), both in degrees. Only these two
                    // corners change when the diagonal is removed.
                    angle1 = IxvaBexBase.GetAngleAsDegree(angle1);

                    double angle2 = IxvaBexBase.GetAngleOfTwoPoint(sideConAftCrd2, sideNormCrd2,
                        sideNormCrd1);
                    angle2 = IxvaBexBase.GetAngleAsDegree(angle2);

                    // 두 각도가 모두 고려의 대상이 되었을 경우 메쉬의 생성..
                    if (angle1 < 179 && angle2 < 179)
                    {
                        // A merge happens only when both corners are under 179 degrees, which
                        // keeps the quad convex and not flat at those corners. The four lines
                        // chain around: the neighbour's line before the shared edge, oldMesh's
                        // line after it, oldMesh's line before it, then the neighbour's line after
                        // it. Example: two right triangles forming a square give 90 and 90 and
                        // merge.
                        McLine2D[] newLines = new McLine2D[4];
                        newLines[0] = neighborLine1;
                        newLines[1] = oldLine2;
                        newLines[2] = oldLine1;
                        newLines[3] = neighborLine2;

                        McMesh2D newMesh = new McMesh2D(newLines);
                        newMeshes.Add(newMesh);

                        originalMeshes.Add(oldMesh);
                        originalMeshes.Add(fillingMesh);

                        isEffected = true;
                        break;
                    }
                }

                // A triangle that found no suitable neighbour is kept on its own.
                if (!isEffected)
                {
                    newMeshes.Add(oldMesh);
                    originalMeshes.Add(oldMesh);
                }
            }

            return newMeshes.ToArray();
        }

        #endregion

        /// <summary>
        /// 판의 Face와 Back Face가 주어졌을 때 두께에 대한 메쉬 생성
        /// </summary>
        /// <returns>3차원 메쉬의 배열</returns>
        private McMesh3D[] CreatePlateSideMeshes(McFace3D frontFace, McFace3D backFace, bool isTriangleOnly)
        {
            // Front and back members are paired by position; if the member counts differ, no side
            // meshes are made at all.
            List<McMesh3D> meshList = new List<McMesh3D>();

            int memCount1 = frontFace.Members.Count;
            if (!memCount1.Equals(backFace.Members.Count)) return meshList.ToArray();
            for (int i = 0; i < memCount1; i++)
            {

                McFaceMember3D frontMember = frontFace.Members[i];
                McFaceMember3D backMember = backFace.Members[i];

                #region individualMesh

                List<List<McPoint3D>> frontOutwardMeshPoints = new List<List<McPoint3D>>();
                bool isNewList = true;
                // Consecutive outline lines that carry PlateSide form one run of points, and a
                // line without it ends the run. Points are cloned, and a point within 0.01 of the
                // previous one is skipped. Example: L0 and L1 with PlateSide, L2 without and L3
                // with give the runs [L0 start, L1 start, L1 end] and [L3 start, L3 end].
                foreach (McLine3D line in frontMember.OutwardLines)
                {
                    if (!((byte)line.LineType & (byte)McLineTypes.PlateSide).Equals((byte)McLineTypes.PlateSide))
                    {
                        isNewList = true;
                        continue;
                    }

                    if (isNewList) frontOutwardMeshPoints.Add(new List<McPoint3D>());
                    List<McPoint3D> points = frontOutwardMeshPoints[frontOutwardMeshPoints.Count - 1];

                    int count = points.Count;
                    if (count.Equals(0))
                    {
                        points.Add((McPoint3D)line.StartPoint.Clone());
                        if (!line.StartPoint.ValueEquals(line.EndPoint, 0.01))
                            points.Add((McPoint3D)line.EndPoint.Clone());
                    }
                    else // 포인트가 1개라도 있다면....
                    {
                        McPoint3D lastPoint = points[points.Count - 1];

                        if (!line.StartPoint.ValueEquals(lastPoint, 0.01))
                            points.Add((McPoint3D)line.StartPoint.Clone());

                        lastPoint = points[points.Count - 1];
                        if (!line.EndPoint.ValueEquals(lastPoint, 0.01))
                            points.Add((McPoint3D)line.EndPoint.Clone());
                    }

                    isNewList = false;
                }

                int count1 = frontOutwardMeshPoints.Count;
                // The line list wraps around, so a run that ends where the next run (cyclically)
                // starts is joined into that next run, and the emptied earlier run is removed. In
                // the example, L3's end is L0's start, which gives one run [L3 start, L0 start, L1
                // start, L1 end].
                if (count1 > 1)
                {
                    List<int> removeReferenceList = new List<int>();
                    for (int j = 0; j < count1; j++)
                    {
                        List<McPoint3D> preList = frontOutwardMeshPoints[j];
                        List<McPoint3D> aftList = frontOutwardMeshPoints[this.GetAftIndex(j, count1)];

                        if (aftList.Count.Equals(0)) continue;

                        McPoint3D endListPoint = preList[preList.Count - 1];
                        McPoint3D startListPoint = aftList[0];

                        if (endListPoint.ValueEquals(startListPoint, 0.01))
                        {
                            List<McPoint3D> tempPointList = new List<McPoint3D>();
                            tempPointList.AddRange(preList.ToArray());
                            aftList.RemoveAt(0);
                            tempPointList.AddRange(aftList.ToArray());

                            preList.Clear();
                            aftList.Clear();

                            aftList.AddRange(tempPointList.ToArray());

                            removeReferenceList.Add(j);
                        }
                    }

                    // Indexes are removed from highest to lowest, so each removal leaves the
                    // pending indexes unshifted.
                    removeReferenceList.Reverse();
                    foreach (int number1 in removeReferenceList)
                    {
                        frontOutwardMeshPoints.RemoveAt(number1);
                    }
                }

                List<List<McPoint3D>> backOutwardMeshPoints = new List<List<McPoint3D>>();
                isNewList = true;
                // The back face gets the same grouping as the front face.
                foreach (McLine3D line in backMember.OutwardLines)
                {
                    if (!((byte)line.LineType & (byte)McLineTypes.PlateSide).Equals((byte)McLineTypes.PlateSide))
                    {
                        isNewList = true;
                        continue;
                    }

                    if (isNewList) backOutwardMeshPoints.Add(new List<McPoint3D>());
                    List<McPoint3D> points = backOutwardMeshPoints[backOutwardMeshPoints.Count - 1];

                    int count = points.Count;
                    if (count.Equals(0))
                    {
                        points.Add((McPoint3D)line.StartPoint.Clone());
                        if (!line.StartPoint.ValueEquals(line.EndPoint, 0.01))
                            points.Add((McPoint3D)line.EndPoint.Clone());
                    }
                    else // 포인트가 1개라도 있다면....
                    {
                        McPoint3D lastPoint = points[points.Count - 1];

                        if (!line.StartPoint.ValueEquals(lastPoint, 0.01))
                            points.Add((McPoint3D)line.StartPoint.Clone());

                        lastPoint = points[points.Count - 1];
                        if (!line.EndPoint.ValueEquals(lastPoint, 0.01))
                            points.Add((McPoint3D)line.EndPoint.Clone());
                    }

                    isNewList = false;
                }

                count1 = backOutwardMeshPoints.Count;
                if (count1 > 1)
                {
                    List<int> removeReferenceList = new List<int>();
                    for (int j = 0; j < count1; j++)
                    {
                        List<McPoint3D> preList = backOutwardMeshPoints[j];
                        List<McPoint3D> aftList = backOutwardMeshPoints[this.GetAftIndex(j, count1)];

                        if (aftList.Count.Equals(0)) continue;

                        McPoint3D endListPoint = preList[preList.Count - 1];
                        McPoint3D startListPoint = aftList[0];

                        if (endListPoint.ValueEquals(startListPoint, 0.01))
                        {
                            List<McPoint3D> tempPointList = new List<McPoint3D>();
                            tempPointList.AddRange(preList.ToArray());
                            aftList.RemoveAt(0);
                            tempPointList.AddRange(aftList.ToArray());

                            preList.Clear();
                            aftList.Clear();

                            aftList.AddRange(tempPointList.ToArray());

                            removeReferenceList.Add(j);
                        }
                    }

                    removeReferenceList.Reverse();
                    foreach (int number1 in removeReferenceList)
                    {
                        backOutwardMeshPoints.RemoveAt(number1);
                    }
                }

                #region OutwardMeshes

                // MeshList의 Count는 같다.
                if (frontOutwardMeshPoints.Count.Equals(backOutwardMeshPoints.Count))
                {
                    // Runs are paired by index, and only when both faces have the same number of
                    // runs; otherwise this member gets no outline wall.
                    int meshGroupListCount = frontOutwardMeshPoints.Count;
                    for (int j = 0; j < meshGroupListCount; j++)
                    {
                        List<McPoint3D> frontMeshPoints = frontOutwardMeshPoints[j];
                        List<McPoint3D> backMeshPoints = backOutwardMeshPoints[j];

                        McMesh3D[] newMeshes1 = this.CreateLineGroupMeshes(frontMeshPoints.ToArray(), backMeshPoints.ToArray(),
                            isTriangleOnly);

                        meshList.AddRange(newMeshes1);
                    }
                }

                #endregion

                #region HoleMeshes

                // HoleList의 Count는 같다.
                if (frontMember.Holes.Count.Equals(backMember.Holes.Count))
                {
                    // Hole walls use every hole line, whatever its type, as one run per hole.
                    // Front and back holes are paired by index when their counts match.
                    List<List<McPoint3D>> frontHoleMeshPoints = new List<List<McPoint3D>>();
                    foreach (McHole3D hole1 in frontMember.Holes)
                    {
                        List<McPoint3D> points = new List<McPoint3D>();
                        frontHoleMeshPoints.Add(points);
                        foreach (McLine3D line in hole1.Lines)
                        {
                            int count = points.Count;
                            if (count.Equals(0))
                            {
                                points.Add((McPoint3D)line.StartPoint.Clone());
                                if (!line.StartPoint.ValueEquals(line.EndPoint, 0.01))
                                    points.Add((McPoint3D)line.EndPoint.Clone());
                            }
                            else // 포인트가 1개라도 있다면....
                            {
                                McPoint3D lastPoint = points[points.Count - 1];

                                if (!line.StartPoint.ValueEquals(lastPoint, 0.01))
                                    points.Add((McPoint3D)line.StartPoint.Clone());

                                lastPoint = points[points.Count - 1];
                                if (!line.EndPoint.ValueEquals(lastPoint, 0.01))
                                    points.Add((McPoint3D)line.EndPoint.Clone());
                            }
                        }
                    }

                    List<List<McPoint3D>> backHoleMeshPoints = new List<List<McPoint3D>>();
                    foreach (McHole3D hole1 in backMember.Holes)
                    {
                        List<McPoint3D> points = new List<McPoint3D>();
                        backHoleMeshPoints.Add(points);
                        foreach (McLine3D line in hole1.Lines)
                        {
                            int count = points.Count;
                            if (count.Equals(0))
                            {
                                points.Add((McPoint3D)line.StartPoint.Clone());
                                if (!line.StartPoint.ValueEquals(line.EndPoint, 0.01))
                                    points.Add((McPoint3D)line.EndPoint.Clone());
                            }
                            else // 포인트가 1개라도 있다면....
                            {
                                McPoint3D lastPoint = points[points.Count - 1];

                                if (!line.StartPoint.ValueEquals(lastPoint, 0.01))
                                    points.Add((McPoint3D)line.StartPoint.Clone());

                                lastPoint = points[points.Count - 1];
                                if (!line.EndPoint.ValueEquals(lastPoint, 0.01))
                                    points.Add((McPoint3D)line.EndPoint.Clone());
                            }
                        }
                    }

                    int meshGroupListCount = frontHoleMeshPoints.Count;
                    for (int j = 0; j < meshGroupListCount; j++)
                    {
                        List<McPoint3D> frontMeshPoints = frontHoleMeshPoints[j];
                        List<McPoint3D> backMeshPoints = backHoleMeshPoints[j];

                        McMesh3D[] newMeshes1 = this.CreateLineGroupMeshes(frontMeshPoints.ToArray(), backMeshPoints.ToArray(),
                            isTriangleOnly);

                        meshList.AddRange(newMeshes1);
                    }
                }

                #endregion

                #endregion
            }

            #region DeleteOverLength

            // 0.01mm 이하의 선이 있으면 체크해 보자.
            if (!isTriangleOnly)
            {
                // For quads only, lines shorter than 0.01 are removed, which turns a quad with a
                // collapsed edge into a triangle. Iterating backwards keeps the remaining indexes
                // valid during removal. Such quads arise in CreateLineGroupMeshes when p3 and p4
                // are the same back point.
                foreach (McMesh3D mesh1 in meshList)
                {
                    // 삼각형이 아닌 사각형(외곽선이 4개인 경우)인 경우만.
                    int count = mesh1.Lines.Count;
                    if (!count.Equals(4)) continue;
                    for (int i = (count - 1); i >= 0; i--)
                    {
                        McLine3D line1 = mesh1.Lines[i];

                        if (line1.StartPoint.ValueEquals(line1.EndPoint, 0.01)) mesh1.Lines.Remove(line1);
                    }
                }
            }

            #endregion

            return meshList.ToArray();
        }

        /// <summary>
        /// Meshes를 만든다.
        /// </summary>
        /// <param name="frontPoints">Mesh들의 좌표들을 가진 LINE 리스트</param>
        /// <param name="backPoints">Mesh들의 좌표들을 가진 LINE 리스트</param>
        /// <returns></returns>
        private McMesh3D[] CreateLineGroupMeshes(McPoint3D[] frontPoints, McPoint3D[] backPoints, bool isTriangleOnly)
        {
            #region find opposite point & cleanup

            // Stitches a front point run to a back point run. Each front point gets a list of back
            // points, kept in back-run order, and triangles or quads are then built between
            // consecutive front points.
            Dictionary<McPoint3D, List<McPoint3D>> refDictionary = new Dictionary<McPoint3D, List<McPoint3D>>();

            List<McPoint3D> backPointsList = new List<McPoint3D>(backPoints);

            McPoint3D backPoint1 = backPoints[0];
            McPoint3D backPoint2 = backPoints[backPoints.Length - 1];

            // When the back run closes on itself, the pool of unassigned back points loses one
            // entry for the repeated closing point, so that point is not attached twice.
            if (backPoint2.ValueEquals(backPoint1, 0.01)) backPointsList.Remove(backPoint2);

            // 정면 좌표를 기반으로 가장 가까운 후면 좌표를 입력한다.
            foreach (McPoint3D point in frontPoints)
            {
                // The first front point always takes the first back point, so the two runs must
                // start at matching ends.
                if (refDictionary.Count.Equals(0))
                {
                    List<McPoint3D> tempPointsList = new List<McPoint3D>();
                    tempPointsList.Add(backPoints[0]);
                    refDictionary.Add(point, tempPointsList);

                    backPointsList.Remove(backPoints[0]);
                }
                else
                {
                    double length1 = Double.MaxValue;
                    McPoint3D tempBackPoint = null;
                    // Every other front point takes its nearest back point. With a strict
                    // less-than, the first of several equal distances wins, and two front points
                    // can end up with the same back point.
                    foreach (McPoint3D point1 in backPoints)
                    {
                        double length2 = IxvaBexBase.GetLengthOfTwoPoint(point.ToOBDENORCoord3D(), point1.ToOBDENORCoord3D());
                        if (length2 < length1)
                        {
                            length1 = length2;
                            tempBackPoint = point1;
                        }
                    }

                    List<McPoint3D> tempPointsList = new List<McPoint3D>();
                    tempPointsList.Add(tempBackPoint);

                    refDictionary.Add(point, tempPointsList);

                    if (backPointsList.Contains(tempBackPoint)) backPointsList.Remove(tempBackPoint);
                }
            }

            // Back points that no front point chose are attached to their nearest front point.
            // Each front point has to be a distinct dictionary key.
            foreach (McPoint3D point in backPointsList)
            {
                double length1 = Double.MaxValue;
                McPoint3D tempFrontPoint = null;
                foreach (McPoint3D point1 in frontPoints)
                {
                    double length2 = IxvaBexBase.GetLengthOfTwoPoint(point1.ToOBDENORCoord3D(), point.ToOBDENORCoord3D());
                    if (length2 < length1)
                    {
                        length1 = length2;
                        tempFrontPoint = point1;
                    }
                }

                List<McPoint3D> tempPointsList = refDictionary[tempFrontPoint];
                tempPointsList.Add(point);
            }

            // 중복된 항목을 지워준다.(한번 언급된 것은 X)
            foreach (KeyValuePair<McPoint3D, List<McPoint3D>> pair in refDictionary)
            {
                // Each list is rebuilt in back-run order, which both sorts it and drops repeats:
                // [b3, b2, b3] becomes [b2, b3].
                List<McPoint3D> newPointsList = new List<McPoint3D>();
                foreach (McPoint3D point in backPoints)
                {
                    if (pair.Value.Contains(point)) newPointsList.Add(point);
                }

                pair.Value.Clear();
                pair.Value.AddRange(newPointsList.ToArray());
            }
            #endregion

            #region Create MeshList

            List<McMesh3D> meshList = new List<McMesh3D>();

            // Worked example: front [f0, f1] and back [b0, b1, b2], with f1 nearest b1 and the
            // leftover b2 nearest f1. Then f0 has [b0] and f1 has [b1, b2]. For f0, its last back
            // point b0 bridges to f1 and f1's first back point b1, giving the quad f0-b0-b1-f1 or
            // two triangles. For f1, the fan gives (f1, b1, b2), and as the last front point f1
            // has no bridge.
            for (int i = 0; i < frontPoints.Length; i++)
            {
                McPoint3D p1 = frontPoints[i];
                McPoint3D p2 = null;

                if (!i.Equals(frontPoints.Length - 1)) p2 = frontPoints[i + 1];

                List<McPoint3D> points1 = refDictionary[p1];
                for (int j = 0; j < points1.Count; j++)
                {
                    if (j.Equals(points1.Count - 1))
                    {
                        if (p2 != null)
                        {
                            McPoint3D p3 = points1[j];

                            List<McPoint3D> points2 = refDictionary[p2];
                            McPoint3D p4 = points2[0];

                            // isTriangleOnly splits the bridge into (p1,p3,p2) and (p2,p3,p4).
                            // Otherwise one quad p1→p3→p4→p2 is built, which has a zero-length
                            // edge when p3 and p4 are the same point.
                            if (isTriangleOnly)
                            {
                                McLine3D[] newLines1 = new McLine3D[3];
                                newLines1[0] = new McLine3D(p1, p3, McLineTypes.Empty);
                                newLines1[1] = new McLine3D(p3, p2, McLineTypes.Empty);
                                // Edges along the front or back run are PlateSide, and the rungs
                                // between front and back are Empty.
                                newLines1[2] = new McLine3D(p2, p1, McLineTypes.PlateSide);
                                McMesh3D mesh1 = new McMesh3D(newLines1);
                                meshList.Add(mesh1);

                                McLine3D[] newLines2 = new McLine3D[3];
                                newLines2[0] = new McLine3D(p2, p3, McLineTypes.Empty);
                                newLines2[1] = new McLine3D(p3, p4, McLineTypes.PlateSide);
                                newLines2[2] = new McLine3D(p4, p2, McLineTypes.Empty);
                                McMesh3D mesh2 = new McMesh3D(newLines2);
                                meshList.Add(mesh2);
                            }
                            else
                            {
                                McLine3D[] lines = new McLine3D[4];
                                lines[0] = new McLine3D(p1, p3, McLineTypes.Empty);
                                lines[1] = new McLine3D(p3, p4, McLineTypes.PlateSide);
                                lines[2] = new McLine3D(p4, p2, McLineTypes.Empty);
                                lines[3] = new McLine3D(p2, p1, McLineTypes.PlateSide);

                                McMesh3D mesh3 = new McMesh3D(lines);
                                meshList.Add(mesh3);
                            }
                        }
                    }
                    else
                    {
                        McPoint3D point1 = points1[j];
                        McPoint3D point2 = points1[j + 1];

                        McLine3D[] newLines2 = new McLine3D[3];
                        newLines2[0] = new McLine3D(p1, point1, McLineTypes.Empty);
                        newLines2[1] = new McLine3D(point1, point2, McLineTypes.PlateSide);
                        newLines2[2] = new McLine3D(point2, p1, McLineTypes.Empty);
                        McMesh3D mesh2 = new McMesh3D(newLines2);
                        meshList.Add(mesh2);
                    }
                }
            }

            #endregion

            return meshList.ToArray();
        }
        #region Utility

        #region Index Manage

        /// <summary>
        /// Returns the cyclic neighbours of an index: with count 4, GetPreIndex(0) is 3 and
        /// GetAftIndex(3) is 0. count must be positive.
        /// </summary>
        private int GetPreIndex(int index, int count)
        {
            if (index.Equals(0)) return count - 1;
            else return index - 1;
        }

        private int GetAftIndex(int index, int count)
        {
            if (index.Equals(count - 1)) return 0;
            else return index + 1;
        }


        #endregion

        #region MathBase...

        #region IsInnerPoint

        /// <summary>
        /// 주어진(폐 곡선 | ) 안에 타겟 좌표가 있는지 체크한다. - 신뢰성 있음.
        /// </summary>
        private bool IsInnerPoint(OBDENORCoord2D targetCrd, OBDENORCoord2D[] closedCrds)
        {
            // Sums the angle each edge subtends at targetCrd: a total of about ±2π, within 0.01,
            // means inside, and about 0 means outside. Example: the square (0,0), (2,0), (2,2),
            // (0,2) with target (1,1) gives four quarter turns, 2π; a target at (3,1) sums to 0.
            // The Abs lets either ring orientation work.
            double doublePI = Math.PI * 2;
            double angleAdd = 0;

            // TargetCrd => 꼭지점, CenterCrd2 => 시작각.

            // 마지막 좌표를 시작 좌표로 지정한다.
            OBDENORCoord2D tempCrd2 = closedCrds[closedCrds.Length - 1];

            foreach (OBDENORCoord2D tempCrd1 in closedCrds)
            {
                double resultAngle = IxvaBexBase.GetAngleOfTwoPoint(tempCrd2, tempCrd1, targetCrd);

                // An angle above π is taken as the same turn in the other direction by subtracting
                // 2π, so edges that turn back cancel each other out.
                if (resultAngle > Math.PI) resultAngle = resultAngle - doublePI;

                angleAdd += resultAngle;
                tempCrd2 = tempCrd1;
            }

            bool isInner = false;
            if ((Math.Abs(Math.Abs(angleAdd) - doublePI) < 0.01)) isInner = true;

            return isInner;
        }

        private OBDENORCoord2D GetCenterOfBalance(OBDENORCoord2D coord1, OBDENORCoord2D coord2, OBDENORCoord2D coord3)
        {
            // Returns the centroid as the mean of the three corners: (0,0), (3,0) and (0,6) give
            // (1,2).
            double centerX = (coord1.X + coord2.X + coord3.X) / 3;
            double centerY = (coord1.Y + coord2.Y + coord3.Y) / 3;

            return new OBDENORCoord2D(centerX, centerY);
        }
        #endregion

        #endregion

        #endregion

        #region SubClass

        #region BaseData(MultiTreading)
        /// <summary>
        /// One instance exists per worker thread. The first five values are fixed at construction,
        /// and only the worker writes Meshes and Exception, which the starting thread reads after
        /// Join.
        /// </summary>
        private class CreateMeshesArgsData
        {
            private McFace3D frontFace;
            private McFace3D backFace;
            private bool isTriangleOnly;
            private bool isPointAdjust;
            private int pos;
            private Exception exception;
            private List<McMesh3D> meshList;

            public CreateMeshesArgsData(McFace3D frontFace, McFace3D backFace, bool isTriangleOnly, bool isPointAdjust, int pos)
            {
                this.frontFace = frontFace;
                this.backFace = backFace;
                this.isTriangleOnly = isTriangleOnly;
                this.isPointAdjust = isPointAdjust;
                this.pos = pos;

                this.exception = null;
                // The list is created here, so the worker can add to it directly and the caller
                // always gets a list: an empty one when the worker failed or matched no Pos
                // branch.
                this.meshList = new List<McMesh3D>();
            }

            // Readonly
            public McFace3D FrontFace
            {
                get { return this.frontFace; }
            }

            public McFace3D BackFace
            {
                get { return this.backFace; }
            }

            public bool IsTriangleOnly
            {
                get { return this.isTriangleOnly; }
            }

            public bool IsPointAdjust
            {
                get { return this.isPointAdjust; }
            }

            public int Pos
            {
                get { return this.pos; }
            }

            public Exception Exception
            {
                get { return this.exception; }
                set { this.exception = value; }
            }

            public List<McMesh3D> Meshes
            {
                get { return this.meshList; }
            }
        }
        #endregion

        #region MeshComparer...
        private class MeshComparer : IComparer<McMesh2D>
        {
            private bool isAscend;

            /// <param name="isAscend">true = Ascend, false = Descend</param>
            public MeshComparer(bool isAscend)
            {
                this.isAscend = isAscend;
            }

            public int Compare(McMesh2D x, McMesh2D y)
            {
                // Null arguments and the same object compare equal, and so do areas within 0.001
                // of each other.
                if (x == null || y == null) return 0;
                if (x == y) return 0;

                List<OBDENORCoord2D> crdList = new List<OBDENORCoord2D>();
                foreach (McLine2D line1 in x.Lines)
                {
                    crdList.Add(line1.StartPoint.ToOBDENORCoord2D());
                }

                // The area comes from GetPolygonArea over the mesh's line start points.
                double area1 = IxvaBexBase.GetPolygonArea(crdList.ToArray());

                crdList = new List<OBDENORCoord2D>();
                foreach (McLine2D line1 in y.Lines)
                {
                    crdList.Add(line1.StartPoint.ToOBDENORCoord2D());
                }

                double area2 = IxvaBexBase.GetPolygonArea(crdList.ToArray());

                if (Math.Abs(area1 - area2) < 0.001) return 0;

                // With isAscend false, the larger area sorts first; CombineMeshes3And3 uses this
                // to try big triangles before small ones.
                if (this.isAscend)
                {
                    if (area1 < area2) return -1;
                    else return 1;
                }
                else
                {
                    if (area1 > area2) return -1;
                    else return 1;
                }
            }
        }
        #endregion

        #region PointComparer...
        private class PointComparer : IComparer<McPoint2D>
        {
            private OBDENORCoord2D baseCoord;
            private bool isAscend;

            /// <param name="isAscend">true = Ascend, false = Descend</param>
            public PointComparer(OBDENORCoord2D baseCoord, bool isAscend)
            {
                this.baseCoord = baseCoord;
                this.isAscend = isAscend;
            }

            public int Compare(McPoint2D x, McPoint2D y)
            {
                if (x == null || y == null) return 0;
                if (x == y) return 0;

                // Points are ordered by distance from baseCoord. Distances within 0.001 of each
                // other compare equal, so such points keep no defined order.
                double len1 = IxvaBexBase.GetLengthOfTwoPoint(this.baseCoord, x.ToOBDENORCoord2D());
                double len2 = IxvaBexBase.GetLengthOfTwoPoint(this.baseCoord, y.ToOBDENORCoord2D());

                if (Math.Abs(len1 - len2) < 0.001) return 0;

                if (this.isAscend)
                {
                    if (len1 < len2) return -1;
                    else return 1;
                }
                else
                {
                    if (len1 > len2) return -1;
                    else return 1;
                }
            }
        }
        #endregion

        #region PointComparer3D...
        private class PointComparer3D : IComparer<McPoint3D>
        {
            private OBDENORCoord3D baseCoord;
            private bool isAscend;

            /// <param name="isAscend">true = Ascend, false = Descend</param>
            public PointComparer3D(OBDENORCoord3D baseCoord, bool isAscend)
            {
                this.baseCoord = baseCoord;
                this.isAscend = isAscend;
            }

            public int Compare(McPoint3D x, McPoint3D y)
            {
                if (x == null || y == null) return 0;
                if (x == y) return 0;

                // The same ordering in 3D; SeparateMeshesByOnLinePoints uses it to order the found
                // points from a line's start point.
                double len1 = IxvaBexBase.GetLengthOfTwoPoint(this.baseCoord, x.ToOBDENORCoord3D());
                double len2 = IxvaBexBase.GetLengthOfTwoPoint(this.baseCoord, y.ToOBDENORCoord3D());

                if (Math.Abs(len1 - len2) < 0.001) return 0;

                if (this.isAscend)
                {
                    if (len1 < len2) return -1;
                    else return 1;
                }
                else
                {
                    if (len1 > len2) return -1;
                    else return 1;
                }
            }
        }
        #endregion

        #region RotatePointComparer...
        /// <summary>
        /// 센터 포인트를 기준으로 기준 포인트에 가장 가까운 반시계 포인트부터
        /// 점점 먼 시계 방향 포인트의 순서로 정렬한다.
        /// </summary>
        private class RotatePointComparer : IComparer<McPoint2D>
        {
            private OBDENORCoord2D centerCoord;
            private OBDENORCoord2D startCoord;

            public RotatePointComparer(OBDENORCoord2D centerCoord, OBDENORCoord2D startCoord)
            {
                this.centerCoord = centerCoord;
                this.startCoord = startCoord;
            }

            /// <summary>
            /// This overload takes point objects. CreateMeshesByInnerPoint uses it with the new
            /// vertex as the centre and the first cavity corner as the start.
            /// </summary>
            public RotatePointComparer(McPoint2D centerPoint, McPoint2D startPoint)
                : this(centerPoint.ToOBDENORCoord2D(), startPoint.ToOBDENORCoord2D())
            { }


            public int Compare(McPoint2D x, McPoint2D y)
            {
                if (x == null || y == null) return 0;
                // Equals decides identity here, unlike the reference test in the other comparers.
                if (x.Equals(y)) return 0;

                // Both angles are measured at centerCoord from startCoord. For two different
                // points with equal angles the result is -1, never 0.
                double angle1 = IxvaBexBase.GetAngleOfTwoPoint(this.startCoord, x.ToOBDENORCoord2D(),
                        this.centerCoord);
                double angle2 = IxvaBexBase.GetAngleOfTwoPoint(this.startCoord, y.ToOBDENORCoord2D(),
                        this.centerCoord);

                // 반시계 방향..
                if (angle1 <= angle2)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        #endregion

        #endregion
    }
}
