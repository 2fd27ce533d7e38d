/*
 * Builds IFC (STEP) entity lines and stores each one, with setData, in a node or tree slot keyed
 * by an integer id; other entities point to that slot through "#" plus the id. The methods produce
 * the following: local placements; aggregation and spatial-containment relationships; swept-curve
 * paths for bars and pipes built from line and arc elements; bolt bodies, either as a swept path
 * or as an extruded hexagon; and faceted B-rep shells from triangle or quad meshes. The geometry
 * methods share a running id counter passed by ref. Each one reserves consecutive ids from it
 * before writing entities that reference one another, so the counter must reach each call already
 * past every id in use. The bar and pipe methods leave the counter at the next free id, while the
 * bolt methods leave it at the last id they wrote.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.Common.Mathematics;
using System.Runtime.InteropServices;

namespace OBDENOR.MM3D.Control
{
    public partial class M3IfcControls : M3OutputControl
    {
        #region メソッド

        #region setLocalAxis
        /// <summary>
        /// Writes five consecutive entities starting at iLocalSeq. For example, iLocalSeq = 10
        /// gives: slot 10, the local placement pointing at #11; slot 11, an axis placement using
        /// #12, #13 and #14; slot 12, the origin point; slot 13, the Z direction; slot 14, the X
        /// direction. iLocalSeq is passed by value, so the caller must skip those five ids itself.
        /// </summary>
        private void setLocalAxis(tnode node, int iTopLocalSeq, int iLocalSeq)
        {
            string[] axis = new string[5];
            int iSeq;
            int i;


            // A positive parent id links to the slot after it (iTopLocalSeq = 4 gives "#5"); zero
            // or a negative value writes "$", the STEP null, so the placement has no parent.
            if (iTopLocalSeq > 0)
            {
                axis[0] = "#" + (iTopLocalSeq + 1); ;
            }
            else
            {
                axis[0] = "$";
            }

            // The post-increment keeps the placement's own id in iSeq while iLocalSeq moves on to
            // the first id the loop hands out.
            iSeq = iLocalSeq++;
            for (i = 1; i < 5; i++)
            {
                axis[i] = "#" + iLocalSeq;
                iLocalSeq++;
            }

            node.setData(iSeq, "IFCLOCALPLACEMENT(" + axis[0] + "," + axis[1] + ");");
            node.setData(iSeq + 1, "IFCAXIS2PLACEMENT3D(" + axis[2] + "," + axis[3] + "," + axis[4] + ");");
            node.setData(iSeq + 2, "IFCCARTESIANPOINT((0., 0., 0.));");
            node.setData(iSeq + 3, "IFCDIRECTION((0., 0., 1.));");
            node.setData(iSeq + 4, "IFCDIRECTION((1., 0., 0.));");

        }
        #endregion

        /// <summary>
        /// Writes one aggregation relationship that ties the entity at iTopSeq to every id in
        /// childSeq. gid is converted by sJisToUnicode and written in the first (GlobalId)
        /// position.
        /// </summary>
        private void setRelag(tnode node, int iRelagSeq, string cOwner, string gid, string cv1, string cv2, string cv3,
                                int iTopSeq, List<int> childSeq)
        {
            string name = sJisToUnicode(gid);
            string description = sJisToUnicode(cv2);
            string comment = sJisToUnicode(cv3);
            string parent = "#" + iTopSeq;
            string children = getChildList(childSeq);
            // Name and Description are written as "$" here, so only the GlobalId, owner history,
            // parent and children carry data.
            node.setData(iRelagSeq, "IFCRELAGGREGATES('" + name + "'," + cOwner + ",$,$," + parent + ",(" + children + "));");
        }

        /// <summary>
        /// Same inputs as setRelag, but writes a spatial-containment relationship, which places the
        /// elements in childSeq inside the structure at iTopSeq.
        /// </summary>
        private void setRelStructures(tnode node, int iRelagSeq, string cOwner, string gid, string cv1, string cv2, string cv3,
                                        int iTopSeq, List<int> childSeq)
        {
            string name = sJisToUnicode(gid);
            string description = sJisToUnicode(cv2);
            string comment = sJisToUnicode(cv3);
            string parent = "#" + iTopSeq;
            string children = getChildList(childSeq);
            // IFC orders this entity's attributes as elements first and structure second, which is
            // why the child list comes before the parent here, unlike the aggregation lines.
            node.setData(iRelagSeq, "IFCRELCONTAINEDINSPATIALSTRUCTURE('" + name + "'," + cOwner + ",$,$,(" + children +
                            ")," + parent + ");");
        }

        /// <summary>
        /// Tree version of the aggregation writer for a single child: iChildSeq is wrapped in a
        /// one-item list so the same child-list formatting applies.
        /// </summary>
        private void setRelagTree(tTree tree, int iRelagSeq, string cOwner, ref int ic, string cv1, string cv2, string cv3,
                                    int iTopSeq, int iChildSeq)
        {
            string name;
            string description;
            string comment;
            string parent;
            List<int> childSeq;
            string children;
            Guid gd = Guid.NewGuid();
            // "N" formats the Guid as 32 hex digits without hyphens; keeping the first 22 fills
            // the 22-character GlobalId field, and each call gets a new value.
            name = gd.ToString("N").Substring(0, 22);
            name = sJisToUnicode(name);
            description = sJisToUnicode(cv2);
            comment = sJisToUnicode(cv3);
            parent = "#" + iTopSeq;
            childSeq = new List<int>();
            childSeq.Add(iChildSeq);
            children = getChildList(childSeq);
            // Unlike setRelag, cv2 and cv3 are written quoted as the Name and Description, after
            // sJisToUnicode conversion.
            tree.setData(iRelagSeq, "IFCRELAGGREGATES('" + name + "'," + cOwner + ",'" + description + "','" + comment +
                            "'," + parent + ",(" + children + "));");

        }

        /// <summary>
        /// Overload that takes an existing list of child ids; apart from that it builds the same
        /// line as the single-child version, with a new GlobalId each time.
        /// </summary>
        private void setRelagTree(tTree tree, int iRelagSeq, string cOwner, ref int ic, string cv1, string cv2, string cv3,
                                    int iTopSeq, List<int> childSeq)
        {
            string name;
            string description;
            string comment;
            string parent;
            string children;
            Guid gd = Guid.NewGuid();
            name = gd.ToString("N").Substring(0, 22);
            name = sJisToUnicode(name);
            description = sJisToUnicode(cv2);
            comment = sJisToUnicode(cv3);
            parent = "#" + iTopSeq;
            children = getChildList(childSeq);
            tree.setData(iRelagSeq, "IFCRELAGGREGATES('" + name + "'," + cOwner + ",'" + description + "','" + comment +
                            "'," + parent + ",(" + children + "));");
        }

        /// <summary>
        /// Tree version of setRelStructures: same random 22-character GlobalId and quoted cv2/cv3
        /// as setRelagTree, writing a containment line that relates the childSeq elements to
        /// iTopSeq.
        /// </summary>
        private void setRelStructure(tTree tree, int iRelagSeq, string cOwner, ref int ic, string cv1, string cv2, string cv3,
                                        int iTopSeq, List<int> childSeq)
        {
            string name;
            string description;
            string comment;
            string parent;
            string children;
            Guid gd = Guid.NewGuid();
            name = gd.ToString("N").Substring(0, 22);
            name = sJisToUnicode(name);
            description = sJisToUnicode(cv2);
            comment = sJisToUnicode(cv3);
            parent = "#" + iTopSeq;
            children = getChildList(childSeq);
            // Children come before the parent to match this entity's attribute order.
            tree.setData(iRelagSeq, "IFCRELCONTAINEDINSPATIALSTRUCTURE('" + name + "'," + cOwner + ",'" + description + "','" + comment +
                            "',(" + children + ")," + parent + ");");

        }

        /// <summary>
        /// Joins, with "/", the values of properties named with any of the three listed labels, in
        /// the order they appear in Properties rather than the order the labels are tested. Values
        /// A, B and C give "A/B/C"; no match gives an empty string.
        /// </summary>
        private string getBarComent(VnMemberBase memberBase)
        {
            StringBuilder sbComent = new StringBuilder();
            foreach (VnProperty prop in memberBase.Properties)
            {
                if (prop.Name == "部材種類" || prop.Name == "呼び径" || prop.Name == "材質")
                {
                    // The separator goes only between values, so the result never starts or ends
                    // with "/".
                    if (sbComent.Length > 0)
                        sbComent.Append("/");
                    sbComent.Append(prop.Value);
                }
            }
            return sbComent.ToString();
        }

        /// <summary>
        /// Returns the value of the first property named 部材形状, or "$" (the STEP null) when there is
        /// none, so the result can be placed directly into an entity line.
        /// </summary>
        private string getBarGrade(VnMemberBase memberBase)
        {
            string cGrade = "$";
            foreach (VnProperty prop in memberBase.Properties)
            {
                if (prop.Name == "部材形状")
                {
                    cGrade = prop.Value;
                    break;
                }
            }
            return cGrade;
        }

        /// <summary>
        /// Returns the first value of the property named シース管内径; if it is missing the result is an
        /// empty string, not "$" as in getBarGrade.
        /// </summary>
        private string getPcInsideKei(VnMemberBase memberBase)
        {
            string cInsideKei = "";
            foreach (VnProperty prop in memberBase.Properties)
            {
                if (prop.Name == "シース管内径")
                {
                    cInsideKei = prop.Value;
                    break;
                }
            }
            return cInsideKei;
        }

        /// <summary>
        /// Turns each line or arc element of the bar's base figure into a curve segment, collects
        /// the segment ids in element order, and writes them as one swept curve at iCurveSeq. The
        /// return value is the summed length of the kept elements. An element list that is empty,
        /// or made only of too-short elements, writes a swept curve with no segments and returns 0.
        /// </summary>
        private double setBarModelData(tTree tree, int id,
                                        ref int iCount,
                                        int iCurveSeq, VnWireMember member)
        {
            double rLengthTotal = 0.0;
            OBDENORPoint3D start, end, start2, end2;
            OBDENORPoint3D p1, p2, q1, q2, q3, q4, q, axisP, uvecY, uvecX, ptmp;
            double len, slen;
            string chentyouFlag;
            List<int> curveList = new List<int>();
            List<int> chenList = new List<int>();
            int iChoryo, iAgle, iCircle, iPos, iRefDirX, iRefDirY, iSegSeq;
            double rLength, angle;

            for (int no = 0; no < member.BaseFigure.Elements.Count; no++)
            {
                VnElement element = member.BaseFigure.Elements[no];
                if (element is VnLine)
                {
                    VnLine line = (VnLine)element;
                    // Point IDs are turned into list indexes by subtracting 1, so this method
                    // expects BasePoints to be ordered with ID n at position n-1; setPipeModelData
                    // searches by PointID instead.
                    int startID = line.StartPointID - 1;
                    int endID = line.EndPointID - 1;
                    start = new OBDENORPoint3D(member.BaseFigure.BasePoints[startID].X,
                                    member.BaseFigure.BasePoints[startID].Y,
                                    member.BaseFigure.BasePoints[startID].Z);
                    end = new OBDENORPoint3D(member.BaseFigure.BasePoints[endID].X,
                                member.BaseFigure.BasePoints[endID].Y,
                                member.BaseFigure.BasePoints[endID].Z);
                    len = M3Basic.slg3d(start, end);
                    // Lines shorter than 0.001 write nothing and add nothing to the length.
                    if (len < 0.001)
                        continue;

                    rLengthTotal += M3Basic.slg3d(start, end);
                    start2 = start;
                    end2 = end;
                    // When the neighbouring element is an arc, the shared end is replaced by the
                    // point sxyz gives for that end, toward the other end, with 1.0. Only the
                    // written polyline uses the replaced point; the length added above uses the
                    // original points.
                    if (no > 0 && member.BaseFigure.Elements[no - 1] is VnArc)
                        start2 = M3Basic.sxyz(start, end, 1.0);
                    if (no < member.BaseFigure.Elements.Count - 1 && member.BaseFigure.Elements[no + 1] is VnArc)
                        end2 = M3Basic.sxyz(end, start, 1.0);


                    // Each line takes four ids in order: the segment, its polyline, then its two
                    // points. Starting from iCount = 100, that gives 100, 101, 102 and 103, and
                    // iCount is left at 104.
                    iSegSeq = iCount++; curveList.Add(iSegSeq);
                    int iCurveSeqLine = iCount++;
                    chenList.Clear();
                    tree.setData(iCount, getPointData(start2));
                    chenList.Add(iCount++);
                    tree.setData(iCount, getPointData(end2));
                    chenList.Add(iCount++);
                    setCurveSegment(tree, -1, iSegSeq, iCurveSeqLine);
                    setPolyLine(tree, iCurveSeqLine, chenList);
                }
                else
                {
                    // 円に沿った太い管
                    // 法線ベクトルが定まれば，3次元上であっても座標変換が容易
                    VnArc arc = (VnArc)element;
                    int startID = arc.StartPointID - 1;  // 最初の点のID
                    int middleID = arc.MidPointID - 1;   // 途中の点のID
                    int endID = arc.EndPointID - 1;      // 最後の点のID

                    // 円を定義する3点
                    start = new OBDENORPoint3D(member.BaseFigure.BasePoints[startID].X,
                        member.BaseFigure.BasePoints[startID].Y,
                        member.BaseFigure.BasePoints[startID].Z);
                    end = new OBDENORPoint3D(member.BaseFigure.BasePoints[middleID].X,
                        member.BaseFigure.BasePoints[middleID].Y,
                        member.BaseFigure.BasePoints[middleID].Z);
                    end2 = new OBDENORPoint3D(member.BaseFigure.BasePoints[endID].X,
                        member.BaseFigure.BasePoints[endID].Y,
                        member.BaseFigure.BasePoints[endID].Z);

                    // 縮尺用長さの取得
                    double lenSE = M3Basic.slg3d(start, end);
                    double lenEE2 = M3Basic.slg3d(end, end2);
                    double lenSE2 = M3Basic.slg3d(start, end2);
                    // 最小ラインより短い場合カット
                    if (lenSE < 0.001 || lenEE2 < 0.001 || lenSE2 < 0.001) continue;

                    // 3点を通る3次元ベクトルを検出
                    start2 = M3Basic.shozhx(start, end2, end, 1, start);
                    OBDENORPoint3D end3 = M3Basic.shozhx(start, end2, end, 1, end);
                    OBDENORPoint3D end4 = M3Basic.shozhx(start, end2, end, 1, end2);

                    // 3点を通る平面ベクトルを作成
                    double len1 = M3Basic.slg2d(start2, end3), trans1X, trans1Y;
                    double len2 = M3Basic.slg2d(end3, end4), trans2X, trans2Y;
                    double rad1 = M3Basic.azm(start2, end3), rad2 = M3Basic.azm(end3, end4);
                    // For each chord, q1p/q3p is the chord midpoint and q2p/q4p a point offset
                    // sideways from it by the chord length. Each pair therefore defines a
                    // perpendicular bisector, and sip1 intersects the two bisectors to give the
                    // circle centre.
                    OBDENORPoint3D q1p = M3Basic.sxy(start2, rad1, len1 * 0.5);
                    OBDENORPoint3D q2p = M3Basic.trans(0.0, len1, 0.0, q1p, rad1);
                    OBDENORPoint3D q3p = M3Basic.sxy(end3, rad2, len2 * 0.5);
                    OBDENORPoint3D q4p = M3Basic.trans(0.0, len2, 0.0, q3p, rad2);

                    // 垂線の交点を中心とする
                    OBDENORPoint3D axisC = M3Basic.sip1(q1p, q2p, q3p, q4p);
                    // The radius is the planar distance from the centre to the start point; since
                    // all three points lie on the circle, any of them would give it.
                    double rCirRadius = M3Basic.slg2d(start2, axisC);

                    // 中心の真上の点
                    OBDENORPoint3D tg = new OBDENORPoint3D(axisC.X, axisC.Y, axisC.Z + rCirRadius);

                    // 中心点 (3次元)
                    axisP = M3Basic.daizhx(start, end2, end, 1, axisC);
                    // 中心の真上の点 (3次元)
                    uvecY = M3Basic.daizhx(start, end2, end, 1, tg);

                    // uvecZ (法線ベクトル)
                    OBDENORPoint3D uvecZ = M3Basic.vectorUnit(axisP, uvecY);
                    // uvecX
                    uvecX = M3Basic.vectorUnit(axisP, start);

                    // angle
                    double angleY = M3Basic.azm(axisC, start2);
                    // 残り部分の座標変換
                    ptmp = M3Basic.rtrans(end4.X, end4.Y, end4.Z, axisC, angleY);
                    // angleY is the azimuth of the start point seen from the centre, and the end
                    // point is rotated by it about the centre. The end's azimuth after that
                    // rotation is the sweep from start to end in radians, and angle2 converts it
                    // to degrees for the trimmed curve.
                    angle = M3Basic.azm(0.0, 0.0, ptmp.X, ptmp.Y);
                    double angle2 = angle / 3.141592654 * 180.0;

                    // The sign of the middle point's plane Y picks the direction. With radius 100
                    // and angle 1.5708 (a quarter turn), the .T. branch adds 100 × 1.5708 =
                    // 157.08, while the .F. branch adds the rest of the circle, 100 × (6.28318508
                    // − 1.5708) ≈ 471.24.
                    chentyouFlag = ".T.";
                    if (end3.Y > 0.0)
                    {
                        chentyouFlag = ".F.";
                        rLengthTotal += rCirRadius * (6.28318508 - angle);
                    }
                    else
                    {
                        rLengthTotal += rCirRadius * angle;
                    }


                    // Each arc takes seven consecutive ids: segment, trimmed curve, circle, axis
                    // placement, centre point, and two directions.
                    iSegSeq = iCount++;
                    iChoryo = iCount++;
                    iAgle = iCount++;
                    iCircle = iCount++;

                    iPos = iCount++;
                    iRefDirX = iCount++;
                    iRefDirY = iCount++;
                    curveList.Add(iSegSeq);

                    // The ids form a chain, each handed to one call together with the next id
                    // down. The plane normal uvecZ goes to the first direction slot given to
                    // setBarAxis and the start direction uvecX to the second, whatever their names
                    // suggest.
                    setCurveSegment(tree, -1, iSegSeq, iChoryo);
                    setBarTrimmedCurve(tree, -1, iChoryo, iAgle, 0.0, angle2, chentyouFlag);
                    setBarCircle(tree, -1, iAgle, iCircle, rCirRadius);
                    setBarAxis(tree, -1, iCircle, iPos, iRefDirX, iRefDirY);
                    setPoint(tree, -1, iPos, axisP);
                    setDirection(tree, -1, iRefDirX, uvecZ);
                    setDirection(tree, -1, iRefDirY, uvecX);
                }
            }
            // Segments appear in the swept curve in the same order as the elements, so the order
            // of the base figure decides the path direction.
            setSweptCurve(tree, -1, iCurveSeq, curveList);
            return rLengthTotal;
        }

        /// <summary>
        /// Writes a bolt as a swept entity at iSweptSeq of size rKei whose directrix is a
        /// one-segment curve: a two-point polyline between points derived from the two given ends.
        /// </summary>
        private void setBoltModelData(tTree tree, ref int ic, ref int iCount,
                                        int iSweptSeq,
                                        double rKei,
                                        double x1, double y1, double z1,
                                        double x2, double y2, double z2)
        {
            OBDENORPoint3D p1, p2;
            List<int> iC = new List<int>();

            int iC1, iC2, iC3;
            // Ids here are pre-incremented. With iCount = 50 on entry, iC1 = 51, iC2 = 52, iC3 =
            // 53, the points take 54 and 55, and iCount returns as 55, the last id used, not the
            // next free one.
            iC1 = iCount = iCount + 1;
            iC2 = iCount = iCount + 1;
            iC3 = iCount = iCount + 1;
            iC.Add(iC2);

            setBoltSwept(tree, iSweptSeq, iC1, rKei);
            setSweptCurve(tree, -1, iC1,  iC);
            setCurveSegment(tree, -1, iC2, iC3);

            List<int> iD = new List<int>();
            p1 = new OBDENORPoint3D(x1, y1, z1);
            p2 = new OBDENORPoint3D(x2, y2, z2);
            OBDENORPoint3D p3, p4;
            // Each end is replaced by the point sxyz gives from it toward the other end with −0.1;
            // these two points, not (x1,y1,z1) and (x2,y2,z2), are what the polyline stores.
            p3 = M3Basic.sxyz(p1, p2, -0.1);
            p4 = M3Basic.sxyz(p2, p1, -0.1);
            tree.setData(iCount = iCount + 1, getPointData(p3));
            iD.Add(iCount);
            tree.setData(iCount = iCount + 1, getPointData(p4));
            iD.Add(iCount);

            setPolyLine(tree, iC3, iD);
        }

        /// <summary>
        /// Writes a bolt as a hexagonal profile extruded from one derived end point to the other.
        /// The placement's axis is the bolt direction and the extrusion depth is the distance
        /// between the two points, as in setBoltModelData. It uses 13 ids after iCount, and iCount
        /// returns as the last one used.
        /// </summary>
        private void setBoltModelDataHex(tTree tree, ref int ic, ref int iCount,
                                         int iSolidSeq,
                                         double rKei,
                                         double x1, double y1, double z1,
                                         double x2, double y2, double z2)
        {
            OBDENORPoint3D p1, p2, p3, p4, uvecX, uvecY, uvecZ;
            int iC1, iC2;
            iC1 = iCount = iCount + 1;
            iC2 = iCount = iCount + 1;
            double d1 = 3.141592654 * 60.0 / 180.0, d2 = 0.0;
            double rHexRad = rKei / 2.0;
            List<int> iD = new List<int>();
            int i;
            // The six vertices lie on a circle of radius rKei/2, every 60 degrees starting on the
            // X axis; for rKei = 20 the first two are (10, 0) and (5, 8.66). They are written as
            // 2D points because the profile lives in the placement's plane.
            for (i = 0; i < 6; i++)
            {
                p4 = new OBDENORPoint3D(rHexRad * Math.Cos(d2), rHexRad * Math.Sin(d2), 0.0);
                tree.setData(iCount = iCount + 1, getPointData2D(p4));
                iD.Add(iCount);
                d2 = d2 + d1;
            }

            p1 = new OBDENORPoint3D(x1, y1, z1);
            p2 = new OBDENORPoint3D(x2, y2, z2);
            p3 = M3Basic.sxyz(p1, p2, -0.1);
            p4 = M3Basic.sxyz(p2, p1, -0.1);

            // l1 is the extrusion depth. ux, uy, uz is the unit direction from p3 to p4, which
            // becomes the placement's axis.
            double l1 = M3Basic.slg3d(p3, p4), x, y, z, l2;
            x = p4.X - p3.X;
            y = p4.Y - p3.Y;
            z = p4.Z - p3.Z;
            l2 = Math.Sqrt(x * x + y * y + z * z);
            double ux = x / l2, uy = y / l2, uz = z / l2;
            double ux2 = ux * ux, uy2 = uy * uy, uz2 = uz * uz;
            // Each branch below builds a unit vector perpendicular to u by zeroing one component
            // and swapping and negating the other two, so the dot product is zero. The branch
            // choice keeps the two components it uses from both being zero for a non-zero u, so
            // the normalising square root never divides by zero.
            double r1x, r1y, r1z;

            // 法線ベクトルに使わない比較的大きい値を見つけて，対応する2次元平面に垂直な平面ベクトルを取る
            if (ux2 <= uz2)
            {
                r1x = 0.0; r1y = uz / Math.Sqrt(uy * uy + uz * uz); r1z = -uy / Math.Sqrt(uy * uy + uz * uz);
            }
            else if (uy2 <= ux2 && uy2 <= uz2)
            {
                r1x = -uz / Math.Sqrt(uz * uz + ux * ux); r1y = 0.0; r1z = ux / Math.Sqrt(uz * uz + ux * ux);
            }
            else
            {
                r1x = uy / Math.Sqrt(ux * ux + uy * uy); r1y = -ux / Math.Sqrt(ux * ux + uy * uy); r1z = 0.0;
            }

            // With iCount = 200 on entry: iC1 = 201, iC2 = 202, vertices 203–208, iC3 = 209,
            // centre point 210, directions 211–213.
            int iC3 = iCount = iCount + 1;
            tree.setData(iCount = iCount + 1, getPointData(p3));
            int iP1 = iCount;// 六角材中心点
            uvecX = new OBDENORPoint3D(ux, uy, uz);
            tree.setData(iCount = iCount + 1, getDirectionData(uvecX));
            int iD1 = iCount;//uvecX
            uvecY = new OBDENORPoint3D(r1x, r1y, r1z);
            tree.setData(iCount = iCount + 1, getDirectionData(uvecY));
            int iD2 = iCount;//uvecY

            // (0,0,1) is given relative to the placement at iC3, whose axis is u, so it points
            // along the bolt rather than along model Z.
            uvecZ = new OBDENORPoint3D(0.0, 0.0, 1.0);
            tree.setData(iCount = iCount + 1, getDirectionData(uvecZ));
            int iD3 = iCount;//uvecZ

            setAxis2Place(tree, iC3, iP1, iD1, iD2);

            // Repeating the first vertex id closes the polyline into a loop of seven references
            // over six points, as a closed profile requires.
            iD.Add(iD[0]);
            setPolyLine(tree, iC2, iD);

            setClosedProfile(tree, iC1, iC2);
            // The solid at iSolidSeq uses profile iC1, position iC3, direction iD3 and depth l1;
            // every id it refers to has been written before this call.
            setAreaSolid(tree, iSolidSeq, iC1, iC3, iD3, l1);
        }
        /// <summary>
        /// Same path construction, arc geometry, length rule and id use as setBarModelData; the
        /// difference is that point IDs are resolved by searching BasePoints for a matching PointID
        /// rather than by index.
        /// </summary>
        private double setPipeModelData(tTree tree, int id,
                                        ref int iCount,
                                        int iCurveSeq, VnPipeMember member)
        {
            double rLength = 0.0;
            OBDENORPoint3D start, end, start2, end2;
            OBDENORPoint3D p1, p2, q1, q2, q3, q4, q, axisP, uvecY, uvecX, ptmp;
            double len, slen;
            string chentyouFlag;
            List<int> curveList = new List<int>();
            List<int> chenList = new List<int>();
            int iChoryo, iAgle, iCircle, iPos, iRefDirX, iRefDirY, iSegSeq;
            double rCirRadius, angle;

            for (int no = 0; no < member.BaseFigure.Elements.Count; no++)
            {
                VnElement element = member.BaseFigure.Elements[no];
                if (element is VnLine)
                {
                    VnLine line = (VnLine)element;
                    int startID = line.StartPointID;
                    int endID = line.EndPointID;
                    int startNo = 0, endNo = 0;
                    // If no base point has the ID, the index stays 0 and the first base point is
                    // used without any error.
                    for (int i = 0; i < member.BaseFigure.BasePoints.Count; i++)
                    {
                        if (member.BaseFigure.BasePoints[i].PointID == startID)
                        {
                            startNo = i;
                            break;
                        }
                    }
                    for (int i = 0; i < member.BaseFigure.BasePoints.Count; i++)
                    {
                        if (member.BaseFigure.BasePoints[i].PointID == endID)
                        {
                            endNo = i;
                            break;
                        }
                    }

                    start = new OBDENORPoint3D(member.BaseFigure.BasePoints[startNo].X,
                                            member.BaseFigure.BasePoints[startNo].Y,
                                            member.BaseFigure.BasePoints[startNo].Z);
                    end = new OBDENORPoint3D(member.BaseFigure.BasePoints[endNo].X,
                                         member.BaseFigure.BasePoints[endNo].Y,
                                         member.BaseFigure.BasePoints[endNo].Z);
                    len = M3Basic.slg3d(start, end);
                    if (len < 0.001)
                        continue;

                    rLength += M3Basic.slg3d(start, end);
                    start2 = start;
                    end2 = end;
                    if (no > 0 && member.BaseFigure.Elements[no - 1] is VnArc)
                        start2 = M3Basic.sxyz(start, end, 1.0);
                    if (no < member.BaseFigure.Elements.Count - 1 && member.BaseFigure.Elements[no + 1] is VnArc)
                        end2 = M3Basic.sxyz(end, start, 1.0);

                    iSegSeq = iCount++; curveList.Add(iSegSeq);
                    int iCurveSeqLine = iCount++;
                    chenList.Clear();
                    tree.setData(iCount, getPointData(start2));
                    chenList.Add(iCount++);
                    tree.setData(iCount, getPointData(end2));
                    chenList.Add(iCount++);
                    setCurveSegment(tree, -1, iSegSeq, iCurveSeqLine);
                    setPolyLine(tree, iCurveSeqLine, chenList);
                }
                else
                {
                    // 円に沿った管
                    // 法線ベクトルが定まれば，3次元上であっても座標変換が容易
                    VnArc arc = (VnArc)element;
                    int startID = arc.StartPointID;  // 最初の点のID
                    int middleID = arc.MidPointID;   // 途中の点のID
                    int endID = arc.EndPointID;      // 最後の点のID
                    // Each of the three arc IDs is looked up separately, with the same fallback to
                    // index 0 when an ID is not found.
                    int startNo = 0, middleNo = 0, endNo = 0;
                    for (int i = 0; i < member.BaseFigure.BasePoints.Count; i++)
                    {
                        if (member.BaseFigure.BasePoints[i].PointID == startID)
                        {
                            startNo = i;
                            break;
                        }
                    }
                    for (int i = 0; i < member.BaseFigure.BasePoints.Count; i++)
                    {
                        if (member.BaseFigure.BasePoints[i].PointID == middleID)
                        {
                            middleNo = i;
                            break;
                        }
                    }
                    for (int i = 0; i < member.BaseFigure.BasePoints.Count; i++)
                    {
                        if (member.BaseFigure.BasePoints[i].PointID == endID)
                        {
                            endNo = i;
                            break;
                        }
                    }
                    // 円を定義する3点
                    start = new OBDENORPoint3D(member.BaseFigure.BasePoints[startNo].X,
                        member.BaseFigure.BasePoints[startNo].Y,
                        member.BaseFigure.BasePoints[startNo].Z);
                    end = new OBDENORPoint3D(member.BaseFigure.BasePoints[middleNo].X,
                        member.BaseFigure.BasePoints[middleNo].Y,
                        member.BaseFigure.BasePoints[middleNo].Z);
                    end2 = new OBDENORPoint3D(member.BaseFigure.BasePoints[endNo].X,
                        member.BaseFigure.BasePoints[endNo].Y,
                        member.BaseFigure.BasePoints[endNo].Z);

                    // 縮尺用長さの取得
                    double lenSE = M3Basic.slg3d(start, end);
                    double lenEE2 = M3Basic.slg3d(end, end2);
                    double lenSE2 = M3Basic.slg3d(start, end2);
                    // 最小ラインより短い場合カット
                    if (lenSE < 0.001 || lenEE2 < 0.001 || lenSE2 < 0.001) continue;

                    // 3点を通る3次元ベクトルを検出
                    start2 = M3Basic.shozhx(start, end2, end, 1, start);
                    OBDENORPoint3D end3 = M3Basic.shozhx(start, end2, end, 1, end);
                    OBDENORPoint3D end4 = M3Basic.shozhx(start, end2, end, 1, end2);

                    // 3点を通る平面ベクトルを作成
                    double len1 = M3Basic.slg2d(start2, end3), trans1X, trans1Y;
                    double len2 = M3Basic.slg2d(end3, end4), trans2X, trans2Y;
                    double rad1 = M3Basic.azm(start2, end3), rad2 = M3Basic.azm(end3, end4);
                    OBDENORPoint3D q1p = M3Basic.sxy(start2, rad1, len1 * 0.5);
                    OBDENORPoint3D q2p = M3Basic.trans(0.0, len1, 0.0, q1p, rad1);
                    OBDENORPoint3D q3p = M3Basic.sxy(end3, rad2, len2 * 0.5);
                    OBDENORPoint3D q4p = M3Basic.trans(0.0, len2, 0.0, q3p, rad2);

                    // 垂線の交点を中心とする
                    OBDENORPoint3D axisC = M3Basic.sip1(q1p, q2p, q3p, q4p);
                    rCirRadius = M3Basic.slg2d(start2, axisC);

                    // 中心の真上の点
                    OBDENORPoint3D tg = new OBDENORPoint3D(axisC.X, axisC.Y, axisC.Z + rCirRadius);

                    // 中心点 (3次元)
                    axisP = M3Basic.daizhx(start, end2, end, 1, axisC);
                    // 中心の真上の点 (3次元)
                    uvecY = M3Basic.daizhx(start, end2, end, 1, tg);

                    // uvecZ (法線ベクトル)
                    OBDENORPoint3D uvecZ = M3Basic.vectorUnit(axisP, uvecY);
                    // uvecX
                    uvecX = M3Basic.vectorUnit(axisP, start);

                    // angle
                    double angleY = M3Basic.azm(axisC, start2);
                    // 残り部分の座標変換
                    ptmp = M3Basic.rtrans(end4.X, end4.Y, end4.Z, axisC, angleY);
                    angle = M3Basic.azm(0.0, 0.0, ptmp.X, ptmp.Y);
                    double angle2 = angle / 3.141592654 * 180.0;

                    chentyouFlag = ".T.";
                    // As in the bar version, a positive middle-point Y writes .F. and counts the
                    // complementary arc 2π − angle toward the length.
                    if (end3.Y > 0.0)
                    {
                        chentyouFlag = ".F.";
                        rLength += rCirRadius * (6.28318508 - angle);
                    }
                    else
                    {
                        rLength += rCirRadius * angle;
                    }


                    iSegSeq = iCount++;
                    iChoryo = iCount++;
                    iAgle = iCount++;
                    iCircle = iCount++;

                    iPos = iCount++;
                    iRefDirX = iCount++;
                    iRefDirY = iCount++;
                    curveList.Add(iSegSeq);

                    setCurveSegment(tree, -1, iSegSeq, iChoryo);
                    setBarTrimmedCurve(tree, -1, iChoryo, iAgle, 0.0, angle2, chentyouFlag);
                    setBarCircle(tree, -1, iAgle, iCircle, rCirRadius);
                    setBarAxis(tree, -1, iCircle, iPos, iRefDirX, iRefDirY);
                    setPoint(tree, -1, iPos, axisP);
                    setDirection(tree, -1, iRefDirX, uvecZ);
                    setDirection(tree, -1, iRefDirY, uvecX);
                }
            }
            // The whole pipe path becomes one swept curve at iCurveSeq; the caller decides how the
            // pipe section is applied to it.
            setSweptCurve(tree, -1, iCurveSeq, curveList);
            return rLength;
        }

        // 部材の形状をメッシュから面データに変換して記録する
        private int setMeshData(tTree tree, int id, ref int iCount, string cGeometricSeq,
                                        VnMember member, ref int iMeshSeq)
        {
            // Writes a shape representation whose single item is a faceted B-rep over one closed
            // shell of triangles, and returns the id of the representation. iMeshSeq receives the
            // B-rep id so the caller can refer to it directly.
            int iMeshCount = member.Meshes.Count;
            int iMeshs,i,j;
            OBDENORPoint3D[] points;
            OBDENORPoint3D touhan;
            int k;

            // これから記録されていくデータの記録用ポインタを振る
            int shapeRepresentation, repItem, faceSet;
            // These three ids are reserved before any face so that the representation, B-rep and
            // shell always take the first three ids. With iCount = 300 they are 300, 301 and 302.
            shapeRepresentation = iCount++;
            repItem = iCount++;
            faceSet = iCount++;

            // IFCCLOSEDSHELLはIFCFACETEDBREPが保持するものであるため
            tree.setData(shapeRepresentation, "IFCSHAPEREPRESENTATION(" + cGeometricSeq + ", 'Body', 'Brep', (" + getSeq(repItem) + "));");
            tree.setData(repItem, "IFCFACETEDBREP(" + getSeq(faceSet) + ");");
            // The shell at faceSet is written only at the end, once every face id is known; until
            // then its slot is referenced but empty.
            iMeshSeq = repItem;

            List<int> iMeshChild = new List<int>();

            for (iMeshs = 0; iMeshs < iMeshCount; iMeshs++)
            {
                int iPointCount = member.Meshes[iMeshs].Points.Count;
                // The array always has six slots; only the first three or four points are ever
                // used for faces.
                points = new OBDENORPoint3D[6];

                for (i = 0; i < iPointCount; i++)
                {
                    points[i] = new OBDENORPoint3D(member.Meshes[iMeshs].Points[i].X,
                                               member.Meshes[iMeshs].Points[i].Y,
                                               member.Meshes[iMeshs].Points[i].Z);
                }

                // 面として適切かの検査 //再列点が重複していないか
                touhan = M3Basic.shozhx(points[0], points[2], points[1], -1, points[1]);
                // A triangle whose middle point lies within 0.1 of the line through the other two,
                // in the plane frame, is treated as degenerate. It is skipped with no face and no
                // ids used.
                if (Math.Abs(touhan.Y) < 0.1) continue;
                
                List<int> iPolyChild = new List<int>();
                int iFace, iBound, iPoly;
                // Each face takes six ids: face, outer bound, poly loop, and three new point
                // entities. Continuing the example, the first triangle uses 303–308. Points are
                // written again for every face rather than shared.
                iFace = iCount++;
                iMeshChild.Add(iFace);
                iBound = iCount++;
                iPoly = iCount++;
                tree.setData(iFace, "IFCFACE((" + getSeq(iBound) + "));");
                tree.setData(iBound, "IFCFACEOUTERBOUND(" + getSeq(iPoly) + ",.T.);");


                // The loop repeats the three points in mesh order, so face orientation follows the
                // mesh winding.
                for (i = 0; i < 3; i++)
                {
                    tree.setData(iCount, getPointData(points[i]));
                    iPolyChild.Add(iCount++);
                }
                tree.setData(iPoly, "IFCPOLYLOOP((" + getChildList(iPolyChild) + "));");

                // Only meshes of exactly four points get a second triangle; any other count yields
                // just the triangle from the first three points.
                if (iPointCount == 4)
                {
                    // 4点目が面として適切な位置にあるかの検査
                    touhan = M3Basic.shozhx(points[0], points[2], points[1], -1, points[3]);
                    // Unlike the first test, this one is signed. The fourth point must be more
                    // than 0.1 on the positive side in the plane frame, otherwise only the first
                    // triangle of the quad is kept.
                    if (touhan.Y <= 0.1) continue;
                    iFace = iCount++;
                    iMeshChild.Add(iFace);
                    iBound = iCount++;
                    iPoly = iCount++;
                    tree.setData(iFace, "IFCFACE((" + getSeq(iBound) + "));");
                    tree.setData(iBound, "IFCFACEOUTERBOUND(" + getSeq(iPoly) + ",.T.);");

                    iPolyChild.Clear();
                    // k runs 0, 2, 3, so the second triangle is points 0, 2 and 3, which shares
                    // the 0–2 diagonal with the first.
                    for (i = 0; i < 3; i++)
                    {
                        k = i + 1;
                        if (i == 0) k = 0;
                        tree.setData(iCount, getPointData(points[k]));
                        iPolyChild.Add(iCount++);
                    }
                    tree.setData(iPoly, "IFCPOLYLOOP((" + getChildList(iPolyChild) + "));");
                }
            }
            // The shell lists every face that was kept, in the order written. If every triangle is
            // skipped, it is written with an empty list.
            tree.setData(faceSet, "IFCCLOSEDSHELL((" + getChildList(iMeshChild) + "));");

            // Returns the representation id rather than the B-rep id.
            return shapeRepresentation;
        }
        #endregion
    }
}
