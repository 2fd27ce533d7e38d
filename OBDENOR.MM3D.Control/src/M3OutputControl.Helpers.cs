/*
 * Builds display geometry and bookkeeping data for 3D member output, as helpers of the partial
 * M3OutputControl class. Pipe and polygonal members become meshes in two parts. The lengthwise
 * faces run between consecutive section rings, and the two end caps close the ends; both step
 * around each ring with GetAftIndex, so the last point joins back to the first. Bolt holes are
 * grouped per bolt group by their rectangular-hole number. Arc and circle crossings with a segment
 * are solved in a local 2D frame and mapped back into model space. CheckSecurity fills the
 * per-function messages of the M3SecurityInfo instance from key-file checks and a bit mask of the
 * application level, and the rest are stateless index, geometry and sorting utilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Entity;
using OBDENOR.Common.MeshCreator;
using OBDENOR.MM3D.Model.Entity;
using System.IO;
using System.Collections;
using OBDENOR.Common.Security.Control;
using OBDENOR.Common.Security.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// アウトプットコントロールの抽象クラスのソース
    /// </summary>
    public abstract partial class M3OutputControl
    {
        #region プライベートメソッド//
        /// <summary>
        /// 円柱鋼管と多角形鋼管のフェースメッシュを生成する。
        /// </summary>
        /// <param name="secCrdsArray">点情報（インデックス０は始断面）</param>
        /// <returns>生成されたハトメッシュの配列</returns>
        private McMesh3D[] CreateFaceMeshesOfPipeMember(OBDENORCoord3D[][] secCrdsArray)
        {
            // Each pair of consecutive rings in secCrdsArray yields one quad per ring point, with
            // corners start[i], start[i+1], end[i+1], end[i], where i+1 wraps to 0. Three rings of
            // 16 points give 2 × 16 = 32 meshes, and fewer than two rings give an empty array.
            MeshCreator meshCreator = new MeshCreator();
            int sepCount = 0;
            // GetLength(0) on a jagged array is simply the number of rings.
            int secMax = secCrdsArray.GetLength(0);
            List<McMesh3D> meshList = new List<McMesh3D>();
            for (int sectionIndex = 0; sectionIndex < secMax - 1; sectionIndex++)
            {
                OBDENORCoord3D[] startCrds = secCrdsArray[sectionIndex];
                OBDENORCoord3D[] endCrds = secCrdsArray[sectionIndex + 1];
                // The point count is taken from the first ring and then kept, so every later ring
                // needs at least that many points or the indexing below throws
                // IndexOutOfRangeException.
                if (sepCount.Equals(0)) { sepCount = startCrds.Length; }
                for (int coordIndex = 0; coordIndex < sepCount; coordIndex++)
                {
                    OBDENORCoord3D[] coords = new OBDENORCoord3D[4];
                    coords[0] = startCrds[coordIndex];
                    coords[1] = startCrds[GetAftIndex(coordIndex, sepCount)];
                    coords[2] = endCrds[GetAftIndex(coordIndex, sepCount)];
                    coords[3] = endCrds[coordIndex];
                    List<McLine3D> lineList4 = new List<McLine3D>();
                    // Edge 0 lies on the start ring, edge 2 on the end ring, and edges 1 and 3 run
                    // lengthwise. lineIndex keeps this meaning even when an earlier edge was
                    // skipped, which is what the Empty marking below relies on.
                    for (int lineIndex = 0; lineIndex < 4; lineIndex++)
                    {
                        OBDENORCoord3D crdS = coords[lineIndex];
                        OBDENORCoord3D crdE = coords[GetAftIndex(lineIndex, 4)];
                        double lineLength = IxvaBexBase.GetLengthOfTwoPoint(crdS, crdE);
                        // Edges shorter than 0.01 are dropped where two corners coincide, so a
                        // quad with one collapsed edge becomes a three-edge mesh.
                        if (lineLength < 0.01) { continue; }
                        McLine3D mcLine2 = new McLine3D(new McPoint3D(crdS), new McPoint3D(crdE));
                        // Every surviving edge starts as an outward face line; only the ring edges
                        // named below are reset afterwards.
                        meshCreator.SetLineType(mcLine2, McLineTypes.FaceOutwardLine);
                        // The start edge of inner sections and the end edge are marked
                        // Empty. These are edges shared with the neighbouring ring of
                        // quads.
                        if ((!sectionIndex.Equals(0) && lineIndex.Equals(0)) ||
                            (!sectionIndex.Equals(secMax - 1) && lineIndex.Equals(2))) { meshCreator.SetLineType(mcLine2, McLineTypes.Empty); }
                        lineList4.Add(mcLine2);
                    }
                    // A quad that loses two or more edges has too few lines left to close a face
                    // and is discarded rather than turned into a mesh.
                    if (lineList4.Count > 2)
                    {
                        McMesh3D mcMesh2 = new McMesh3D(lineList4.ToArray());
                        meshList.Add(mcMesh2);
                    }
                }
            }
            // Meshes come out ring pair by ring pair, and within a pair in ring point order.
            return meshList.ToArray();
        }
        /// <summary>
        /// 円柱部材と多角形部材のサイドメッシュを生成する。
        /// </summary>
        /// <param name="startOutCrds">開始端の角点配列</param>
        /// <param name="startInCrds">開始側の内角点配列</param>
        /// <param name="startBaseCrd">開始側の部材基点</param>
        /// <param name="endOutCrds">終了側の角点配列</param>
        /// <param name="endInCrds">終了側の内角点配列</param>
        /// <param name="endBaseCrd">終了側の部材基点</param>
        /// <param name="isBar">棒状か</param>
        /// <returns>生成されたサイドメッシュの配列</returns>
        private McMesh3D[] CreateSideMeshesOfPipeMember(
           OBDENORCoord3D[] startOutCrds, OBDENORCoord3D[] startInCrds, OBDENORCoord3D startBaseCrd,
           OBDENORCoord3D[] endOutCrds, OBDENORCoord3D[] endInCrds, OBDENORCoord3D endBaseCrd,
           bool isBar)
        {
            // Builds the two end caps. The loop runs once for the start section and once for the
            // end section, giving startOutCrds.Length + endOutCrds.Length meshes in total.
            MeshCreator meshCreator = new MeshCreator();
            List<McMesh3D> meshList = new List<McMesh3D>();
            McLineTypes mcType = McLineTypes.FaceOutwardLine;

            //メッシュの設定
            for (int sectionIndex = 0; sectionIndex < 2; sectionIndex++)
            {
                // The start-side arrays are the default; the second pass swaps in all three
                // end-side values together.
                OBDENORCoord3D[] outCrds = startOutCrds;
                OBDENORCoord3D[] inCrds = startInCrds;
                OBDENORCoord3D baseCrd = startBaseCrd;
                if (sectionIndex.Equals(1))
                {
                    outCrds = endOutCrds; inCrds = endInCrds; baseCrd = endBaseCrd;
                }
                // count is fixed from the outer ring, and the inner ring is read at the same
                // indices, so a hollow member needs inCrds to have at least as many points as
                // outCrds.
                for (int count = outCrds.Length, coordIndex = 0; coordIndex < count; coordIndex++)
                {
                    McLine3D[] lines = null;
                    OBDENORCoord3D crdOut1 = outCrds[coordIndex];
                    int aftIndex = GetAftIndex(coordIndex, count);
                    OBDENORCoord3D crdOut2 = outCrds[aftIndex];
                    // A solid bar's cap is a fan of triangles meeting at the base point; for
                    // example, 8 outer points give 8 triangles. inCrds is never read on this path.
                    if (isBar)
                    {
                        lines = new McLine3D[3];
                        lines[0] = new McLine3D(new McPoint3D(crdOut1), new McPoint3D(crdOut2));
                        lines[1] = new McLine3D(new McPoint3D(crdOut2), new McPoint3D(baseCrd));
                        lines[2] = new McLine3D(new McPoint3D(baseCrd), new McPoint3D(crdOut1));
                        // Only the outer edge keeps the FaceOutwardLine type on a bar. A hollow pipe
                        // also marks the inner edge.
                        meshCreator.SetLineType(lines[0], mcType);
                    }
                    else
                    {
                        // A hollow cap is a ring of quads between outer edge i→i+1 and the
                        // matching inner edge, taken in reverse so the four lines form a closed
                        // loop.
                        OBDENORCoord3D crdIn2 = inCrds[aftIndex];
                        OBDENORCoord3D crdIn1 = inCrds[coordIndex];
                        lines = new McLine3D[4];
                        lines[0] = new McLine3D(new McPoint3D(crdOut1), new McPoint3D(crdOut2));
                        lines[1] = new McLine3D(new McPoint3D(crdOut2), new McPoint3D(crdIn2));
                        lines[2] = new McLine3D(new McPoint3D(crdIn2), new McPoint3D(crdIn1));
                        lines[3] = new McLine3D(new McPoint3D(crdIn1), new McPoint3D(crdOut1));
                        // The radial edges 1 and 3 keep their default type; only the edges lying
                        // on the outer and inner rings are marked.
                        meshCreator.SetLineType(lines[0], mcType);
                        meshCreator.SetLineType(lines[2], mcType);
                    }
                    // Each mesh holds three lines for a bar or four for a pipe, and no short-edge
                    // filtering is applied here, unlike the lengthwise faces.
                    McMesh3D mesh = new McMesh3D(lines);
                    meshList.Add(mesh);
                }
            }
            return meshList.ToArray();
        }

        #endregion

        /// <summary>
        /// アウトプットタイプによって三面図を描くかどうかを判定する。
        /// </summary>
        /// <param name="outputType">アウトプットタイプ</param>
        /// <returns>描けるか（True)・描けないか（False)</returns>
        private bool IsMoldDraw(M3OutputType outputType)
        {
            // Every output type other than the four listed returns false.
            bool result = false;
            // Output types AllLine, AllFace, MoldLine and MoldFace draw the three views.
            if (outputType.Equals(M3OutputType.AllLine) ||
                outputType.Equals(M3OutputType.AllFace)     ||
                outputType.Equals(M3OutputType.MoldLine)     ||
                outputType.Equals(M3OutputType.MoldFace)) { result = true; }
            return result;
        }
        /// <summary>
        /// アウトプットタイプによって正面図と平面図を描くかどうかを判定する。
        /// </summary>
        /// <param name="outputType">アウトプットタイプ</param>
        /// <returns>描けるか（True)・描けないか（False)</returns>
        private bool IsFrontBackDraw(M3OutputType outputType)
        {
            bool result = false;
            // This set differs from the three-view set: FrontBackLine and FrontBackFace are included here,
            // while MoldLine and MoldFace are not.
            if (outputType.Equals(M3OutputType.AllLine) ||
                outputType.Equals(M3OutputType.AllFace)    ||
                outputType.Equals(M3OutputType.FrontBackLine) ||
                outputType.Equals(M3OutputType.FrontBackFace)) { result = true; }
            return result;
        }

        #region protected

        #region 変換系

        /// <summary>
        /// 穴データの配列を作成する。
        /// </summary>
        /// <param name="member">穴データを取得するメンバー</param>
        /// <returns>穴が格納された配列の配列</returns>
        protected MdBoltHole[][] GetDivideBoltHoles(MdMember member)
        {
            // Concatenates the per-group results in the order the member lists its bolt groups; a
            // member with no bolt groups gives an empty array.
            List<MdBoltHole[]> bhArrayList = new List<MdBoltHole[]>();

            //ボルト穴群別に分割
            foreach (MdBoltGroup bg in member.BoltGroups)
            {
                //ボルトの穴群単位に分割して配列化
                bhArrayList.AddRange(GetDivideBoltHoles(bg));
            }

            return bhArrayList.ToArray();
        }

        /// <summary>
        /// 穴群から長穴で分割された穴の配列を作成する。
        /// </summary>
        /// <param name="group">穴群</param>
        /// <returns>穴が格納された配列の配列</returns>
        protected MdBoltHole[][] GetDivideBoltHoles(MdBoltGroup group)
        {
            // Every array in the result holds one or two holes. Round holes are added during the
            // first loop, so they come before every rectangular-hole array.
            List<MdBoltHole[]> arrayList = new List<MdBoltHole[]>();

            //穴格納テーブルに穴を分けて格納する
            //穴格納テーブルのキーは四角穴の番号
            Dictionary<int, List<MdBoltHole>> holeTable = new Dictionary<int, List<MdBoltHole>>();
            foreach (MdBoltHole bh in group.BoltHoles)
            {
                int rhNumber = bh.RectHoleNumber;

                // int.MinValue marks a hole that belongs to no rectangular hole, and each such
                // hole becomes an array of its own.
                if (rhNumber.Equals(int.MinValue))
                {
                    //通常の丸穴の場合は丸穴配列に格納
                    MdBoltHole[] holeArray = new MdBoltHole[1];
                    holeArray[0] = bh;
                    //引数にそのまま渡すと「params」つきでもエラーになる
                    arrayList.Add(holeArray);
                }
                else
                {
                    List<MdBoltHole> holeList = null;
                    // Holes sharing a RectHoleNumber are gathered into one list per number, in
                    // input order.
                    if (holeTable.ContainsKey(bh.RectHoleNumber))
                    {
                        holeList = holeTable[bh.RectHoleNumber];
                    }
                    else
                    {
                        holeList = new List<MdBoltHole>();
                        holeTable.Add(bh.RectHoleNumber, holeList);
                    }
                    holeList.Add(bh);
                }
            }

            //長穴で分割して配列化
            foreach (KeyValuePair<int, List<MdBoltHole>> keyValue in holeTable)
            {
                List<MdBoltHole> holeList = keyValue.Value;
                // A number with more than two holes keeps only its first two together and emits
                // the rest singly, so holes A, B, C, D under number 5 give [A, B], [C], [D]. A
                // number with one or two holes is emitted as one array.
                if (holeList.Count > 2)
                {
                    MdBoltHole[] holeArray = new MdBoltHole[2];
                    holeArray[0] = holeList[0];
                    holeArray[1] = holeList[1];
                    //引数にそのまま渡すと「params」つきでもエラーになる
                    arrayList.Add(holeArray);

                    for (int index = 2; index < holeList.Count; index++)
                    {
                        MdBoltHole[] holeArray2 = new MdBoltHole[1];
                        holeArray2[0] = holeList[index];
                        //引数にそのまま渡すと「params」つきでもエラーになる
                        arrayList.Add(holeArray2);
                    }
                }
                else if (!holeList.Count.Equals(0)) { arrayList.Add(holeList.ToArray()); }
            }

            return arrayList.ToArray();
        }
        #endregion

        #region セキュリティ系
        /// <summary>
        /// セキュリティ（ユーザー情報等）をチェックしてそれぞれの機能の有効チェック
        /// </summary>
        public static void CheckSecurity()
        {
            // The steps run in order. All messages are cleared, and a level of "0" bypasses the
            // key checks; otherwise the key files are checked and a general message is chosen.
            // That message is written to every function, and then functions whose bits are missing
            // from the level are flagged.
            bool unLimited = false;
            // The key file is looked up in the folder the executable started from.
            string keyFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "MM3D.key");
            SecurityCheckResultType checkResult = SecurityManager.CheckSecurity(keyFile);

            M3SecurityInfo secInfo = M3SecurityInfo.GetInstance();

            // Every FunctionTypes value first gets an empty message, so no message from an earlier
            // call carries over.
            Array typeEnums = Enum.GetValues(typeof(FunctionTypes));
            foreach (FunctionTypes type in typeEnums)
            {
                secInfo.SetSecurityMessage(type, string.Empty);
            }

            //管理者モードであるか判定する
            var adminMode = SecurityManager.GetAppLevelNo();
            string adminModeStr = adminMode.ToString();
            string secMsg = string.Empty;
            // A level whose text is "0" skips both key-file checks, leaving secMsg empty.
            if (adminModeStr.Equals("0"))
            {
                unLimited = true;
            }

            if (!unLimited)
            {
                // MM3D2.key is tried only when MM3D.key did not check as OK. The result of the
                // second file replaces the first.
                if (!checkResult.Equals(SecurityCheckResultType.OK))
                {
                    keyFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "MM3D2.key");
                    checkResult = SecurityManager.CheckSecurity(keyFile);
                }
                // Any result other than OK, UseLimitError, UserEntryError or UseVersionError leaves
                // secMsg empty here, so no general message is set.
                if (!checkResult.Equals(SecurityCheckResultType.OK))
                {
                    // The three messages say, in turn, that the usage period has expired, that the
                    // user is not registered, and that there is no permission to use this version.
                    if (checkResult.Equals(SecurityCheckResultType.UseLimitError)){ secMsg = "使用期限を過ぎています。"; }
                    else if (checkResult.Equals(SecurityCheckResultType.UserEntryError)) { secMsg = "ユーザーが登録されていません。"; }
                    else if (checkResult.Equals(SecurityCheckResultType.UseVersionError)) { secMsg = "このバージョンを使用する権限がありません。"; }
                }
            }
            secInfo = M3SecurityInfo.GetInstance();
            typeEnums = Enum.GetValues(typeof(FunctionTypes));
            // The same general message is written to every function, so a failed key check marks
            // all of them alike.
            foreach (FunctionTypes type in typeEnums)
            {
                secInfo.SetSecurityMessage(type, secMsg);
            }

            //文字列型でなくバイト型で取った方が、後でビットをチェックするとき楽なのでする
            string appLevel = SecurityManager.GetAppLevelNo().ToString();
            // The level text is read as a base-2 number, so "101" becomes 5. Convert.ToByte throws
            // if the text has a digit other than 0 or 1, or if it needs more than eight bits.
            byte appLevelNumber = Convert.ToByte(appLevel, 2);
            FunctionTypes appLeve = (FunctionTypes)Enum.ToObject(typeof(FunctionTypes), appLevelNumber);
            foreach (FunctionTypes type in typeEnums)
            {
                // A function is flagged when any of its bits is missing from the level mask, and
                // only while no general message was set. With level 5 (binary 101), a type with
                // value 4 passes since 5 & 4 = 4, while a type with value 2 gets the message since
                // 5 & 2 = 0. Only the low eight bits take part.
                if (((byte)(((byte)(appLeve)) & ((byte)type))) != ((byte)type) && secMsg.Equals(string.Empty))
                {
                    secInfo.SetSecurityMessage(type, "この機能の使用権限がありません。");
                }
            }
        }
        #endregion

        #region 基本ユーティリティ

        /// <summary>
        /// 前インデックスを取得する。
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="count">総数</param>
        /// <returns>前のインデックス</returns>
        protected int GetPreIndex(int index, int count)
        {
            // Wraps backwards: with count 4, index 0 gives 3 and index 2 gives 1.
            if (index.Equals(0)) { return count - 1; }
            return index - 1;
        }

        /// <summary>
        /// 後ろインデックスを取得する。
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="count">総数</param>
        /// <returns>後ろのインデックス</returns>
        protected int GetAftIndex(int index, int count)
        {
            // Wraps forwards so a closed ring joins its last point to the first: with count 4,
            // index 3 gives 0. The result is in range only when index is within 0 to count − 1.
            if (index.Equals(count - 1)) { return 0; }
            return index + 1;
        }

        /// <summary>
        /// 円形を作成する為の分割数を半径から特定する。
        /// </summary>
        /// <param name="radius">半径</param>
        /// <returns>分割数</returns>
        /// <remarks>円の円周長を基本として、分割数を決定する。</remarks>
        private int GetSepCountFromRadius(double radius)
        {
            // Aims for one segment per 25 units of circumference, with at least 8 segments. The
            // count is then rounded to a multiple of 4 and capped in steps.
            double len = 2 * Math.PI * radius;
            int sepCount = (int)(len / 25);
            if (sepCount < 8) { sepCount = 8; }
            const int siki = 4;

            //上側をチェック
            int upSep = sepCount;
            int count1 = 0;
            // upSep steps down and downSep steps up to the nearest multiple of 4. The nearer one
            // wins, and a tie (remainder 2) goes to the larger, so 10 becomes 12.
            for (; upSep % siki != 0; upSep--) { count1++; }

            //下側をチェック
            int downSep = sepCount;
            int count2 = 0;
            for (; downSep % siki != 0; downSep++) { count2++; }

            if (count1 < count2) { sepCount = upSep; }
            else { sepCount = downSep; }

            // The possible results are 8, 12, 16, 20, 24, 36 and 48. Radius 100 gives 628.3 / 25 =
            // 25, which rounds to 24 and is kept. Radius 500 gives 3141.6 / 25 = 125, which rounds
            // to 124, exceeds 120 and becomes 48. Counts from 28 to 72 all become 24.
            if (sepCount > 120) { sepCount = 48; }
            else if (sepCount > 72) { sepCount = 36; }
            else if (sepCount > 24) { sepCount = 24; }
            return sepCount;
        }

        /// <summary>
        /// 円弧と線分線の交点座標郡を取得する。
        /// </summary>
        /// <param name="arcStartCoord">円弧開始座標</param>
        /// <param name="arcMidCoord">円弧中間点座標</param>
        /// <param name="arcEndCoord">円弧終了座標</param>
        /// <param name="lineStartCoord">線分開始座標</param>
        /// <param name="lineEndCoord">線分終了座標</param>
        /// <returns>交点座標郡</returns>
        private OBDENORCoord3D[] GetCrossCoordsArcAndLine(
            OBDENORCoord3D arcStartCoord, OBDENORCoord3D arcMidCoord, OBDENORCoord3D arcEndCoord,
            OBDENORCoord3D lineStartCoord, OBDENORCoord3D lineEndCoord)
        {
            // The three arc points and the two segment points are moved together into a frame
            // whose origin is the arc start, whose X axis points to the arc end and whose Z axis
            // is the normal of the arc's three points. The projected coordinates are then used to
            // solve the crossing in 2D.
            OBDENORCoord3D originCoord = new OBDENORCoord3D(0, 0, 0);
            OBDENORVector3D xAxisVect = new OBDENORVector3D(1.0, 0.0, 0.0);
            OBDENORVector3D zAxisVect = new OBDENORVector3D(0.0, 0.0, 1.0);

            //円弧入力値使用値の整理
            OBDENORCoord3D[] originalCoords = new OBDENORCoord3D[3]
			{arcStartCoord,arcMidCoord,arcEndCoord,};
            OBDENORCoord3D[] coords = new OBDENORCoord3D[5]
			{
				arcStartCoord,arcMidCoord,arcEndCoord,
				lineStartCoord,lineEndCoord,
			};

            //座標操作
            OBDENORCoord3D tmpOriginCoord = arcStartCoord;
            OBDENORVector3D tmpVectX = IxvaBexBase.GetVectorOfTwoPoint(arcStartCoord, arcEndCoord);
            OBDENORVector3D tmpVectZ = IxvaBexBase.GetVerticalVectorOfPolygon(originalCoords);
            OBDENORCoord3D[] analyzedCoords = IxvaBexBase.GetTransformedCoords(
                tmpOriginCoord, tmpVectX, tmpVectZ, originCoord, xAxisVect, zAxisVect, coords);
            OBDENORCoord2D[] coordZRemoveds = IxvaBexBase.GetProjectionCoords(analyzedCoords);
            OBDENORCoord2D cicCrd1 = coordZRemoveds[0], cicCrd2 = coordZRemoveds[1],
                cicCrd3 = coordZRemoveds[2], lineCrd1 = coordZRemoveds[3], lineCrd2 = coordZRemoveds[4];
            // The circumcentre of the three projected arc points gives the centre. The turning
            // sense of start, middle and end then tells which way the arc runs from start to end.
            OBDENORCoord2D ciCenter = IxvaBexBase.GetTriangleCircumcenter(
                cicCrd1, cicCrd2, cicCrd3);

            bool isCCW = IxvaBexBase.IsCounterclockwise(new OBDENORCoord2D[3]
			{cicCrd1, cicCrd2, cicCrd3});
            RotationType rotType = RotationType.Clockwise;
            if (isCCW) { rotType = RotationType.Counterclockwise; }

            OBDENORCoord2D[] resultCoord2Ds =
                IxvaBexBase.GetCrossCoordsOfLineAndArcCircle(
                lineCrd1, lineCrd2, ciCenter, cicCrd1, cicCrd3, rotType, 0.1, 0.001, 0.1);
            // Entries equal to OBDENORCoord2D.Empty are removed, so the result holds only actual
            // crossing points and may be empty.
            List<OBDENORCoord2D> exEmptyCoords = new List<OBDENORCoord2D>();
            foreach (OBDENORCoord2D crd2D in resultCoord2Ds)
            {
                if (!crd2D.Equals(OBDENORCoord2D.Empty)) { exEmptyCoords.Add(crd2D); }
            }
            resultCoord2Ds = exEmptyCoords.ToArray();
            OBDENORCoord3D[] resultCoords = IxvaBexBase.ConvertToOBDENORCoord3DArray(resultCoord2Ds);
            List<OBDENORCoord3D> transformedCrdList = new List<OBDENORCoord3D>();
            foreach (OBDENORCoord3D resultCoord in resultCoords)
            {
                // The same frame pair, with source and target swapped, maps each 2D result back
                // into model space.
                OBDENORCoord3D transformedCoord = IxvaBexBase.GetTransformedCoord(
                    originCoord, xAxisVect, zAxisVect, tmpOriginCoord, tmpVectX, tmpVectZ, resultCoord);
                transformedCrdList.Add(transformedCoord);
            }
            return transformedCrdList.ToArray();
        }

        /// <summary>
        /// 円と線分線の交点座標郡を取得する。
        /// </summary>
        /// <param name="circleCoord1">円座標1</param>
        /// <param name="circleCoord2">円座標2</param>
        /// <param name="circleCoord3">円座標3</param>
        /// <param name="lineStartCoord">線分開始座標</param>
        /// <param name="lineEndCoord">線分終了座標</param>
        /// <returns>交点座標郡</returns>
        private OBDENORCoord3D[] GetCrossCoordsCircleAndLine(
            OBDENORCoord3D circleCoord1, OBDENORCoord3D circleCoord2, OBDENORCoord3D circleCoord3,
            OBDENORCoord3D lineStartCoord, OBDENORCoord3D lineEndCoord)
        {
            OBDENORCoord3D originCoord = new OBDENORCoord3D(0, 0, 0);
            OBDENORVector3D xAxisVect = new OBDENORVector3D(1.0, 0.0, 0.0);
            OBDENORVector3D zAxisVect = new OBDENORVector3D(0.0, 0.0, 1.0);

            //円弧入力値使用値の整理
            OBDENORCoord3D[] originalCoords = new OBDENORCoord3D[3]
			{circleCoord1, circleCoord2, circleCoord3,};
            OBDENORCoord3D[] coords = new OBDENORCoord3D[5]
			{
				circleCoord1, circleCoord2, circleCoord3,
				lineStartCoord, lineEndCoord,
			};

            //座標操作
            OBDENORCoord3D tmpOriginCoord = circleCoord1;
            // The frame is set up as in GetCrossCoordsArcAndLine, with X running from the first to
            // the third circle point.
            OBDENORVector3D tmpVectX = IxvaBexBase.GetVectorOfTwoPoint(circleCoord1, circleCoord3);
            OBDENORVector3D tmpVectZ = IxvaBexBase.GetVerticalVectorOfPolygon(originalCoords);
            OBDENORCoord3D[] analyzedCoords = IxvaBexBase.GetTransformedCoords(
                tmpOriginCoord, tmpVectX, tmpVectZ, originCoord, xAxisVect, zAxisVect, coords);
            OBDENORCoord2D[] coordZRemoveds = IxvaBexBase.GetProjectionCoords(analyzedCoords);
            OBDENORCoord2D cicCrd1 = coordZRemoveds[0], cicCrd2 = coordZRemoveds[1],
                cicCrd3 = coordZRemoveds[2], lineCrd1 = coordZRemoveds[3], lineCrd2 = coordZRemoveds[4];
            OBDENORCoord2D ciCenter = IxvaBexBase.GetTriangleCircumcenter(cicCrd1, cicCrd2, cicCrd3);
            // Passes Empty as the arc end and a fixed counterclockwise sense, where the arc
            // version passes its end point and a measured direction.
            OBDENORCoord2D[] resultCoord2Ds =
                IxvaBexBase.GetCrossCoordsOfLineAndArcCircle(
                lineCrd1, lineCrd2, ciCenter, cicCrd1, OBDENORCoord2D.Empty, RotationType.Counterclockwise, 0.1, 0.001, 0.1);
            List<OBDENORCoord2D> exEmptyCoords = new List<OBDENORCoord2D>();
            foreach (OBDENORCoord2D crd2D in resultCoord2Ds)
            {
                if (!crd2D.Equals(OBDENORCoord2D.Empty)) { exEmptyCoords.Add(crd2D); }
            }
            resultCoord2Ds = exEmptyCoords.ToArray();
            OBDENORCoord3D[] resultCoords = IxvaBexBase.ConvertToOBDENORCoord3DArray(resultCoord2Ds);
            List<OBDENORCoord3D> transformedCrdList = new List<OBDENORCoord3D>();
            foreach (OBDENORCoord3D resultCoord in resultCoords)
            {
                OBDENORCoord3D transformedCoord = IxvaBexBase.GetTransformedCoord(
                    originCoord, xAxisVect, zAxisVect, tmpOriginCoord, tmpVectX, tmpVectZ, resultCoord);
                transformedCrdList.Add(transformedCoord);
            }
            return transformedCrdList.ToArray();
        }

        /// <summary>
        /// 新規点ＩＤ番号を取得する。
        /// </summary>
        /// <param name="pointTable">ハッシュテーブル</param>
        /// <returns>新規ID番号</returns>
        private int GetNewPointID(Dictionary<int, MdPoint> pointTable)
        {
            // Searches downward from -1 for the first key absent from the table, so with -1 and -2
            // taken it returns -3. New IDs are therefore negative; 0 comes back only if every
            // value from -1 down to int.MinValue + 1 is taken.
            int newPointID = 0;
            for (int pointID = -1; pointID > int.MinValue; pointID--)
            {
                if (!pointTable.ContainsKey(pointID))
                {
                    newPointID = pointID; break;
                }
            }
            return newPointID;
        }


        #endregion

        #region CADシリーズ系
        /// <summary>
        /// 円弧座標の中間点座標を取得する。
        /// </summary>
        /// <param name="startCoord">開始座標</param>
        /// <param name="endCoord">終了座標</param>
        /// <param name="centerCoord">中心座標</param>
        /// <param name="vectV">垂直ベクトル</param>
        /// <returns>中間点座標</returns>
        protected OBDENORCoord3D GetMidCoordOfArc(
           OBDENORCoord3D startCoord, OBDENORCoord3D endCoord, OBDENORCoord3D centerCoord, OBDENORVector3D vectV)
        {
            // Measures the angle from start to end around vectV in the 0 to 2π range and rotates
            // the start point by 0.45 of it. The result lies on the arc slightly nearer the start
            // than the exact midpoint; a 90° arc gives a point 40.5° from the start.
            OBDENORVector3D vectorS = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, startCoord);
            OBDENORVector3D vectorE = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, endCoord);
            double angle = IxvaBexBase.GetAngleOfTwoVector(vectorS, vectorE, vectV, AngleRangeType.ZeroTo2PI);
            OBDENORCoord3D result = IxvaBexBase.
                GetRotateAngleCoord(centerCoord, startCoord, vectV, angle * 0.45);
            return result;
        }
        /// <summary>
        /// 点が線分上にあるかを判定する。
        /// </summary>
        /// <param name="crdTarget">点</param>
        /// <param name="lineCrdS">開始座標</param>
        /// <param name="lineCrdE">終了座標</param>
        /// <returns>判定（線分の上にある)</returns>
        protected bool IsOnLineCoord(OBDENORCoord3D crdTarget, OBDENORCoord3D lineCrdS, OBDENORCoord3D lineCrdE)
        {
            // Uses the triangle inequality: the distances to both ends add up to the segment
            // length only on the segment, and a difference under 1 length unit counts as on it.
            // For a segment from 0 to 100 on X, a point at (50, 5) gives 100.50 and passes, and so
            // does (100.4, 0) just past the end, with 100.8.
            double a = IxvaBexBase.GetLengthOfTwoPoint(crdTarget, lineCrdS);
            double b = IxvaBexBase.GetLengthOfTwoPoint(crdTarget, lineCrdE);
            double t = a + b;
            double c = IxvaBexBase.GetLengthOfTwoPoint(lineCrdS, lineCrdE);
            bool result = false;
            if (Math.Abs(t - c) < 1) { result = true; }
            return result;
        }
        /// <summary>
        /// ボルト穴の表示を生成する為に必要な座標情報を管理するクラス
        /// </summary>
        protected class BoltHoleInfo
        {
            #region フィールド
            /// <summary>穴の中心座標</summary>
            private OBDENORCoord3D centerCoord;
            /// <summary>外周角点</summary>
            private List<OBDENORCoord3D> outwardCoordList;
            /// <summary>切り開き線の上座標</summary>
            private List<OBDENORCoord3D> crossLineList1;
            /// <summary>切り開き線の下座標</summary>
            private List<OBDENORCoord3D> crossLineList2;
            #endregion
            #region コンストラクタ
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public BoltHoleInfo()
            {
                // The lists start empty and are exposed by reference through getter-only
                // properties, so callers fill them in place. The centre stays OBDENORCoord3D.Empty
                // until it is set.
                this.centerCoord = OBDENORCoord3D.Empty;
                this.outwardCoordList = new List<OBDENORCoord3D>();
                this.crossLineList1 = new List<OBDENORCoord3D>();
                this.crossLineList2 = new List<OBDENORCoord3D>();
            }
            #endregion
            #region パブリック
            /// <summary>
            /// 中心座標
            /// </summary>
            public OBDENORCoord3D CenterCoord
            {
                get { return centerCoord; }
                set { centerCoord = value; }
            }
            /// <summary>
            /// 外周角点座標
            /// </summary>
            public List<OBDENORCoord3D> OutwardCoords { get { return outwardCoordList; } }
            /// <summary>
            /// 穴の切り開き線上部座標
            /// </summary>
            public List<OBDENORCoord3D> CrossLine1Coords { get { return crossLineList1; } }
            /// <summary>
            /// 穴の切り開き線下部座標
            /// </summary>
            public List<OBDENORCoord3D> CrossLine2Coords { get { return crossLineList2; } }
            #endregion
        }
        #region 回転比較クラス
        /// <summary>
        /// 回転としてX軸に座標を仮定し、比較するクラス
        /// </summary>
        private class RotateCoordComparer : IComparer<OBDENORCoord3D>
        {
            #region フィールド
            /// <summary>
            /// 円弧の中心
            /// </summary>
            private OBDENORCoord3D centerCoord;
            /// <summary>
            /// 開始座標
            /// </summary>
            private OBDENORCoord3D startCoord;
            /// <summary>
            /// 円弧平面の垂直ベクトル
            /// </summary>
            private OBDENORVector3D vectV;
            /// <summary>
            /// 中心から開始座標を示すベクトル
            /// </summary>
            private OBDENORVector3D vect0;
            #endregion
            #region コンストラクタ
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="coord1">開始座標</param>
            /// <param name="coord2">中間点座標</param>
            /// <param name="coord3">終了座標</param>
            public RotateCoordComparer(OBDENORCoord3D coord1, OBDENORCoord3D coord2, OBDENORCoord3D coord3)
            {
                // The centre is the circumcentre of the three points and the normal comes from
                // their plane, so collinear points leave no circle to measure angles on.
                this.startCoord = coord1;
                this.centerCoord = IxvaBexBase.GetTriangleCircumcenter(coord1, coord2, coord3);
                this.vectV = IxvaBexBase.
                    GetVerticalVectorOfPolygon(new OBDENORCoord3D[3] { coord1, coord2, coord3 });
                this.vect0 = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, startCoord);
            }
            #endregion
            /// <summary>
            /// 比較
            /// </summary>
            /// <param name="x">Ｘ側比較値</param>
            /// <param name="y">Ｙ側比較値</param>
            /// <returns>比較結果</returns>
            public int Compare(OBDENORCoord3D x, OBDENORCoord3D y)
            {
                // Orders points by their angle, in the 0 to 2π range, from the start direction
                // around vectV, so the start point itself sorts first at angle 0.
                if (x.Equals(y)) { return 0; }

                OBDENORVector3D vectXV = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, x);
                OBDENORVector3D vectYV = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, y);

                double angleX = IxvaBexBase.
                    GetAngleOfTwoVector(this.vect0, vectXV, vectV, AngleRangeType.ZeroTo2PI);
                double angleY = IxvaBexBase.
                    GetAngleOfTwoVector(this.vect0, vectYV, vectV, AngleRangeType.ZeroTo2PI);
                // Distinct points with equal angles return -1 whichever order they are passed in.
                if (angleX <= angleY) { return -1; }
                return 1;
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
