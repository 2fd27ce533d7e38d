using System;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// 数学計算処理用、コモンクラスです。
	/// </summary>
	public class IxvaBex : IxvaBexBase
	{
		#region コンストラクタ

		/// <summary>
		/// このクラスのインスタンスを初期化します。
		/// </summary>
		private IxvaBex()
			:base()
		{
		}

		#endregion

		#region ２次元操作

		/// <summary>
		/// 指定した２次元座標２点から中間点を算出します。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">終了点</param>
		/// <returns>中間の座標</returns>
		public static OBDENORPoint2D GetCenterPoint(OBDENORPoint2D point1, OBDENORPoint2D point2)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetCenterCoord(point1.InnerCoord, point2.InnerCoord);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 指定した３次元座標２点から中間点を算出します。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">終了点</param>
		/// <returns>中間の座標</returns>
		public static OBDENORPoint3D GetCenterPoint(OBDENORPoint3D point1, OBDENORPoint3D point2)
		{
			// This method and its 2D twin only wrap and unwrap InnerCoord; the arithmetic is in
			// the base class.
			OBDENORCoord3D coord = IxvaBexBase.GetCenterCoord(point1.InnerCoord, point2.InnerCoord);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 指定した２次元座標２点を指定した分割数で分割した、座標配列を返します。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">終了点</param>
		/// <param name="sep">分割数</param>
		/// <returns>分割された座標配列（要素数：分割数+1）</returns>
		/// <remarks>指定した分割数は最低２以上が必要です。引数で指定した数値より１つ多い要素数を返します。</remarks>
		public static OBDENORPoint2D[] GetSeparatePoints(OBDENORPoint2D point1, OBDENORPoint2D point2, int sep)
		{
			// The base routine fixes how many points come back. According to the remarks, sep must
			// be at least 2 and the result holds sep + 1 points, with both end points included.
			OBDENORCoord2D[] cList = IxvaBexBase.GetSeparateCoords(point1.InnerCoord, point2.InnerCoord, sep);

			OBDENORPoint2DCollection pList = new OBDENORPoint2DCollection();

			foreach (OBDENORCoord2D c in cList)
			{
				pList.Add(new OBDENORPoint2D(c));
			}
			
			return pList.ToArray();
		}

		/// <summary>
		/// 指定した３次元座標２点を指定した分割数で分割した、座標配列を返します。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">終了点</param>
		/// <param name="sep">分割数</param>
		/// <returns>分割された座標配列（要素数：分割数+1）</returns>
		/// <remarks>指定した分割数は最低２以上が必要です。引数で指定した数値より１つ多い要素数を返します。</remarks>
		public static OBDENORPoint3D[] GetSeparatePoints(OBDENORPoint3D point1, OBDENORPoint3D point2, int sep)
		{
			// The same contract applies as in 2D: sep + 1 points for a sep of at least 2, with the
			// ends included.
			OBDENORCoord3D[] cList = IxvaBexBase.GetSeparateCoords(point1.InnerCoord, point2.InnerCoord, sep);

			OBDENORPoint3DCollection pList = new OBDENORPoint3DCollection();

			foreach (OBDENORCoord3D c in cList)
			{
				pList.Add(new OBDENORPoint3D(c));
			}

			return pList.ToArray();
		}

		/// <summary>
		/// 与えられた座標から指定長の座標を返します。
		/// </summary>
		/// <param name="point">開始点</param>
		/// <param name="lengthX">X差分</param>
		/// <param name="lengthY">Y差分</param>
		/// <returns>指定長Xオフセットした座標</returns>
		public static OBDENORPoint2D GetLengthPoint(OBDENORPoint2D point, double lengthX, double lengthY)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetLengthCoord(point.InnerCoord, lengthX, lengthY);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 与えられた３次元座標から指定長の座標を返します。
		/// </summary>
		/// <param name="point">開始点</param>
		/// <param name="lengthX">X差分</param>
		/// <param name="lengthY">Y差分</param>
		/// <param name="lengthZ">Z差分</param>
		/// <returns>指定長オフセットした座標</returns>
		public static OBDENORPoint3D GetLengthPoint(OBDENORPoint3D point, double lengthX, double lengthY, double lengthZ)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetLengthCoord(point.InnerCoord, lengthX, lengthY, lengthZ);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 与えられた座標から指定長の座標リストを返します。
		/// </summary>
		/// <param name="points">開始点リスト</param>
		/// <param name="lengthX">X差分</param>
		/// <param name="lengthY">Y差分</param>
		/// <returns></returns>
		public static OBDENORPoint2D[] GetLengthPoints(OBDENORPoint2D[] points, double lengthX, double lengthY)
		{
			// The result is index-aligned with the input and has the same offset applied to each
			// point. An empty input gives an empty array, and a null element throws inside
			// GetLengthPoint.
			OBDENORPoint2D[] pResults = new OBDENORPoint2D[points.Length];

			for (int i = 0; i < pResults.Length; i++)
			{
				pResults[i] = IxvaBex.GetLengthPoint(points[i], lengthX, lengthY);
			}

			return pResults;
		}

		/// <summary>
		/// 与えられた３次元座標から指定長の座標リストを返します。
		/// </summary>
		/// <param name="points">開始点リスト</param>
		/// <param name="lengthX">X差分</param>
		/// <param name="lengthY">Y差分</param>
		/// <param name="lengthZ">Z差分</param>
		/// <returns>指定長オフセットした座標リスト</returns>
		public static OBDENORPoint3D[] GetLengthPoints(OBDENORPoint3D[] points, double lengthX, double lengthY, double lengthZ)
		{
			// The offset is applied point by point, and the output has the same length and order
			// as the input.
			OBDENORPoint3D[] pResults = new OBDENORPoint3D[points.Length];

			for (int i = 0; i < pResults.Length; i++)
			{
				pResults[i] = IxvaBex.GetLengthPoint(points[i], lengthX, lengthY, lengthZ);
			}

			return pResults;
		}

		/// <summary>
		/// 直角座標系で直線の終点が座標軸と成す角度と、終点から垂直方向に直線を伸ばした座標とで成り立つ直角三角形を作った時に、直角三角形の直角を挟む座標を返します。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">終点</param>
		/// <param name="length1">始点と結ぶ線の長さ</param>
		/// <param name="length2">伸ばす線の長さ</param>
		/// <returns>算出された座標</returns>
		public static OBDENORPoint2D GetRightAnglePoint(OBDENORPoint2D point1, OBDENORPoint2D point2, double length1, double length2)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetRightAngleCoord(point1.InnerCoord, point2.InnerCoord, length1, length2);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 始点の座標と、角度と、２つの長さに基づいて、直角を挟む座標を返します。
		/// </summary>
		/// <param name="point">開始点</param>
		/// <param name="radian">終点の角度（ラジアン）</param>
		/// <param name="length1">始点と結ぶ線の長さ</param>
		/// <param name="length2">伸ばす線の長さ</param>
		/// <returns>算出された座標</returns>
		public static OBDENORPoint2D GetRightAnglePoint(OBDENORPoint2D point, double radian, double length1, double length2)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetRightAngleCoord(point.InnerCoord, radian, length1, length2);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 与えられた座標から、指定の直線へ垂線を引いた時の交点を返します。
		/// </summary>
		/// <param name="point">座標点</param>
		/// <param name="linePoint1">直線上の座標点１</param>
		/// <param name="linePoint2">直線上の座標点２</param>
		/// <returns>交点</returns>
		public static OBDENORPoint2D GetPerpendicularCrossPoint(OBDENORPoint2D point, OBDENORPoint2D linePoint1, OBDENORPoint2D linePoint2)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetPerpendicularCrossCoord(point.InnerCoord, linePoint1.InnerCoord, linePoint2.InnerCoord);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 指定した２次元座標を中心に、指定の角度分だけ回転した座標を返します。
		/// </summary>
		/// <param name="centerPoint">中心点</param>
		/// <param name="onArcPoint">中心点から回転する対象までの線の円弧上の座標</param>
		/// <param name="radian">回転量（ラジアン）</param>
		/// <returns>算出された座標</returns>
		public static OBDENORPoint2D GetRotateAnglePoint(OBDENORPoint2D centerPoint, OBDENORPoint2D onArcPoint, double radian)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetRotateAngleCoord(centerPoint.InnerCoord, onArcPoint.InnerCoord, radian);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 指定した２次元座標を中心に、指定の角度と、長さ分だけ回転した座標を返します。
		/// </summary>
		/// <param name="centerPoint">中心点</param>
		/// <param name="onArcPoint">中心点から回転する対象までの線の円弧上の座標</param>
		/// <param name="radian">回転量（ラジアン）</param>
		/// <param name="length">回転させた際の長さ（半径）</param>
		/// <returns>算出された座標</returns>
		public static OBDENORPoint2D GetRotateAnglePoint(OBDENORPoint2D centerPoint, OBDENORPoint2D onArcPoint, double radian, double length)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetRotateAngleCoord(centerPoint.InnerCoord, onArcPoint.InnerCoord, radian, length);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 指定した３次元座標を中心に、垂直ベクトルを軸として指定の角度分だけ回転した座標を返します。
		/// </summary>
		/// <param name="centerPoint">中心点</param>
		/// <param name="onArcPoint">中心点から回転する対象までの線の円弧上の座標</param>
		/// <param name="vectVertical">垂直ベクトル</param>
		/// <param name="radian">回転量（ラジアン）</param>
		/// <returns>算出された座標</returns>
		public static OBDENORPoint3D GetRotateAnglePoint(OBDENORPoint3D centerPoint, OBDENORPoint3D onArcPoint, OBDENORVector3D vectVertical, double radian)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetRotateAngleCoord(centerPoint.InnerCoord, onArcPoint.InnerCoord, vectVertical, radian);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 指定した３次元座標を中心に、垂直ベクトルを軸として指定の角度と、長さ分だけ回転した座標を返します。
		/// </summary>
		/// <param name="centerPoint">中心点</param>
		/// <param name="onArcPoint">中心点から回転する対象までの線の円弧上の座標</param>
		/// <param name="vectVertical">垂直ベクトル</param>
		/// <param name="radian">回転量（ラジアン）</param>
		/// <param name="length">回転させた際の長さ（半径）</param>
		/// <returns>算出された座標</returns>
		public static OBDENORPoint3D GetRotateAnglePoint(OBDENORPoint3D centerPoint, OBDENORPoint3D onArcPoint, OBDENORVector3D vectVertical, double radian, double length)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetRotateAngleCoord(centerPoint.InnerCoord, onArcPoint.InnerCoord, vectVertical, radian, length);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 与えられた座標から指定長、指定方向にある座標を返します。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">方向点</param>
		/// <param name="length">長さ</param>
		/// <returns>指定長、指定方向にある座標</returns>
		public static OBDENORPoint2D GetOnLinePoint(OBDENORPoint2D point1, OBDENORPoint2D point2, double length)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetOnLineCoord(point1.InnerCoord, point2.InnerCoord, length);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 与えられた３次元座標から指定長、指定方向にある座標を返します。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">方向点</param>
		/// <param name="length">長さ</param>
		/// <returns>指定長、指定方向にある座標</returns>
		public static OBDENORPoint3D GetOnLinePoint(OBDENORPoint3D point1, OBDENORPoint3D point2, double length)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetOnLineCoord(point1.InnerCoord, point2.InnerCoord, length);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 直線と直線の交点を算出します。
		/// </summary>
		/// <param name="startPoint1">直線1 始点</param>
		/// <param name="endPoint1">直線1 終点</param>
		/// <param name="startPoint2">直線2 始点</param>
		/// <param name="endPoint2">直線2 終点</param>
		/// <returns>２直線の交点</returns>
		/// <remarks>始点から終点までの線分から交点を算出しますので、交点が無い場合は null を返します。</remarks>
		public static OBDENORPoint2D GetCrossPointOfLineAndLine(OBDENORPoint2D startPoint1, OBDENORPoint2D endPoint1, OBDENORPoint2D startPoint2, OBDENORPoint2D endPoint2)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetCrossCoordOfLineAndLine(startPoint1.InnerCoord, endPoint1.InnerCoord, startPoint2.InnerCoord, endPoint2.InnerCoord);

			// The base routine reports a missing intersection with Empty instead of null. It is
			// turned into null here, which is the result the remarks promise for segments that do
			// not meet.
			if (coord.Equals(OBDENORCoord2D.Empty))
				return null;

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 直線と直線の交点を算出します。
		/// </summary>
		/// <param name="startPoint1">直線1 始点</param>
		/// <param name="endPoint1">直線1 終点</param>
		/// <param name="startPoint2">直線2 始点</param>
		/// <param name="endPoint2">直線2 終点</param>
		/// <param name="isEndless">終点より後の値を考慮するかどうか</param>
		/// <returns>２直線の交点</returns>
		public static OBDENORPoint2D GetCrossPointOfLineAndLine(OBDENORPoint2D startPoint1, OBDENORPoint2D endPoint1, OBDENORPoint2D startPoint2, OBDENORPoint2D endPoint2, bool isEndless)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetCrossCoordOfLineAndLine(startPoint1.InnerCoord, endPoint1.InnerCoord, startPoint2.InnerCoord, endPoint2.InnerCoord, isEndless);

			// As in the overload above, an Empty result from the base routine means the lines do
			// not cross, and it becomes null for the caller.
			if (coord.Equals(OBDENORCoord2D.Empty))
				return null;

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 直線と直線の交点を算出します。
		/// </summary>
		/// <param name="startPoint1">直線1 始点</param>
		/// <param name="endPoint1">直線1 終点</param>
		/// <param name="startPoint2">直線2 始点</param>
		/// <param name="endPoint2">直線2 終点</param>
		/// <param name="isEndless1">直線1の終点より後の値を考慮するかどうか</param>
		/// <param name="isEndless2">直線2の終点より後の値を考慮するかどうか</param>
		/// <returns>２直線の交点</returns>
		public static OBDENORPoint2D GetCrossPointOfLineAndLine(OBDENORPoint2D startPoint1, OBDENORPoint2D endPoint1, OBDENORPoint2D startPoint2, OBDENORPoint2D endPoint2, bool isEndless1, bool isEndless2)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetCrossCoordOfLineAndLine(startPoint1.InnerCoord, endPoint1.InnerCoord, startPoint2.InnerCoord, endPoint2.InnerCoord, isEndless1, isEndless2);
			
			// Here each line can be treated as extended on its own, but a missing intersection is
			// still reported as Empty and mapped to null.
			if (coord.Equals(OBDENORCoord2D.Empty))
				return null;

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 直線と円弧の交点を取得します。
		/// </summary>
		/// <param name="lineStartPoint">直線の始点</param>
		/// <param name="lineEndPoint">直線の終点</param>
		/// <param name="arcCenterPoint">円弧の中心点</param>
		/// <param name="arcStartPoint">円弧の始点</param>
		/// <param name="arcEndPoint">円弧の終点</param>
		/// <param name="rotationType">回転方向</param>
		/// <param name="deltaCircleEnd">交点と円の終点との誤差範囲</param>
		/// <param name="deltaSlope">回転方向による交点の終点可判定に対する誤差範囲</param>
		/// <param name="deltaContact">直線と円が接しているとみなす誤差範囲</param>
		/// <returns>交点の座標配列を返します。</returns>
		public static OBDENORPoint2D[] GetCrossPointsOfLineAndArcCircle(OBDENORPoint2D lineStartPoint, OBDENORPoint2D lineEndPoint, OBDENORPoint2D arcCenterPoint, OBDENORPoint2D arcStartPoint, OBDENORPoint2D arcEndPoint, RotationType rotationType, double deltaCircleEnd, double deltaSlope, double deltaContact)
		{
			// A null arc end falls back to the arc start, so start and end coincide; the base
			// routine then receives two equal points, which presumably marks a full circle rather
			// than an arc. Without this fallback, reading InnerCoord on a null end point would
			// throw.
			OBDENORPoint2D pt2D = arcEndPoint;

			if (arcEndPoint == null)
				pt2D = arcStartPoint;

			OBDENORCoord2D[] coords = IxvaBexBase.GetCrossCoordsOfLineAndArcCircle(lineStartPoint.InnerCoord, lineEndPoint.InnerCoord, arcCenterPoint.InnerCoord, arcStartPoint.InnerCoord, pt2D.InnerCoord, rotationType, deltaCircleEnd, deltaSlope, deltaContact);

			return IxvaBex.ConvertToOBDENORPoint2DArray(coords);
		}

		/// <summary>
		/// 円弧同士（片方が円でも可）の交点を取得します。
		/// </summary>
		/// <param name="center1">円弧1の中心座標</param>
		/// <param name="start1">円弧1の始点座標</param>
		/// <param name="end1">円弧1の終点座標</param>
		/// <param name="rotationType1">円弧1の回転方向</param>
		/// <param name="center2">円弧2の中心座標</param>
		/// <param name="start2">円弧2の始点座標</param>
		/// <param name="end2">円弧2の終点座標</param>
		/// <param name="rotationType2">円弧2の回転方向</param>
		/// <param name="delta">誤差</param>
		/// <returns>交点の座標配列を返します。</returns>
		public static OBDENORPoint2D[] GetCrossPointsOfArcAndCircle(OBDENORPoint2D center1, OBDENORPoint2D start1, OBDENORPoint2D end1, RotationType rotationType1, OBDENORPoint2D center2, OBDENORPoint2D start2, OBDENORPoint2D end2, RotationType rotationType2, double delta)
		{
			// Each arc end may be null and is replaced by its own start point, so either input can
			// stand for a whole circle. The two ends are resolved independently of each other.
			OBDENORPoint2D aftEnd1 = end1;

			if (end1 == null)
				aftEnd1 = start1;

			OBDENORPoint2D aftEnd2 = end2;

			if (end2 == null)
				aftEnd2 = start2;

			OBDENORCoord2D[] coords = IxvaBexBase.GetCrossCoordsOfArcAndCircle(
				center1.InnerCoord, start1.InnerCoord, aftEnd1.InnerCoord, rotationType1,
				center2.InnerCoord, start2.InnerCoord, aftEnd2.InnerCoord, rotationType2, delta);

			return IxvaBex.ConvertToOBDENORPoint2DArray(coords);
		}

		/// <summary>
		/// 指定した線分と指定した面の交点を返します。
		/// </summary>
		/// <param name="lineStartPoint">線分の始点</param>
		/// <param name="lineEndPoint">線分の終点</param>
		/// <param name="planeBasePoint">面の基準ポイント</param>
		/// <param name="planeDirPoint">面の方向ポイント</param>
		/// <param name="planePlanePoint">面上のポイント</param>
		/// <returns>線分と面の交点</returns>
		public static OBDENORPoint3D GetCrossPointOfLineAndPlane(OBDENORPoint3D lineStartPoint, OBDENORPoint3D lineEndPoint, OBDENORPoint3D planeBasePoint, OBDENORPoint3D planeDirPoint, OBDENORPoint3D planePlanePoint)
		{
			// The plain overload treats the line strictly as the segment between its two points,
			// so a plane beyond either end produces null.
			return GetCrossPointOfLineAndPlane(lineStartPoint, lineEndPoint, planeBasePoint, planeDirPoint, planePlanePoint, false);
		}

		/// <summary>
		/// 指定した線分と指定した面の交点を返します。延長線版。
		/// </summary>
		/// <param name="lineStartPoint">線分の始点</param>
		/// <param name="lineEndPoint">線分の終点</param>
		/// <param name="planeBasePoint">面の基準ポイント</param>
		/// <param name="planeDirPoint">面の方向ポイント</param>
		/// <param name="planePlanePoint">面上のポイント</param>
		/// <param name="isEndless">延長線扱いにするかどうか</param>
		/// <returns>線分と面の交点（交点が無い場合は null）</returns>
		public static OBDENORPoint3D GetCrossPointOfLineAndPlane(OBDENORPoint3D lineStartPoint, OBDENORPoint3D lineEndPoint, OBDENORPoint3D planeBasePoint, OBDENORPoint3D planeDirPoint, OBDENORPoint3D planePlanePoint, bool isEndless)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetCrossCoordOfLineAndPlane(
				lineStartPoint.X, lineStartPoint.Y, lineStartPoint.Z, 
				lineEndPoint.X, lineEndPoint.Y, lineEndPoint.Z, 
				planeBasePoint.X, planeBasePoint.Y, planeBasePoint.Z, 
				planeDirPoint.X, planeDirPoint.Y, planeDirPoint.Z, 
				planePlanePoint.X, planePlanePoint.Y, planePlanePoint.Z, isEndless);

			// A line parallel to the plane, or a segment that stops short of it when isEndless is
			// false, comes back as Empty and is returned as null. The point is passed as separate
			// X, Y and Z values, not as InnerCoord like the other wrappers.
			if (coord.Equals(OBDENORCoord3D.Empty))
				return null;

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 与えられた２次元座標を指定原点で、指定の方向に合わせて変換を行い、新たな２次元座標を返します。
		/// </summary>
		/// <param name="originPoint">原点</param>
		/// <param name="dirPoint">方向点</param>
		/// <param name="transPoint">変換対象点</param>
		/// <returns>変換を行った座標</returns>
		public static OBDENORPoint2D GetTransformedPoint(OBDENORPoint2D originPoint, OBDENORPoint2D dirPoint, OBDENORPoint2D transPoint)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetTransformedCoord(originPoint.InnerCoord, dirPoint.InnerCoord, transPoint.InnerCoord);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 与えられた２次元座標を指定原点で、指定の方向に合わせて変換を行い、更に、前後で異なる原点と方向を考慮して変換し、新たな２次元座標を返します。
		/// </summary>
		/// <param name="originPoint">前原点</param>
		/// <param name="dirPoint">前方向点</param>
		/// <param name="aftOriginPoint">後原点</param>
		/// <param name="aftDirPoint">後方向点</param>
		/// <param name="transPoint">変換対象点</param>
		/// <returns>変換を行った座標</returns>
		public static OBDENORPoint2D GetTransformedPoint(OBDENORPoint2D originPoint, OBDENORPoint2D dirPoint, OBDENORPoint2D aftOriginPoint, OBDENORPoint2D aftDirPoint, OBDENORPoint2D transPoint)
		{
			OBDENORCoord2D coord = IxvaBexBase.GetTransformedCoord(originPoint.InnerCoord, dirPoint.InnerCoord, 
				aftOriginPoint.InnerCoord, aftDirPoint.InnerCoord, transPoint.InnerCoord);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// 与えられた３次元座標を指定原点で方向ベクトルと垂直ベクトルに直角に交わるベクトルに合わせて変換を行い、新たな座標を返します。
		/// </summary>
		/// <param name="originPoint">原点</param>
		/// <param name="vectDir">方向ベクトル</param>
		/// <param name="vectVertical">垂直ベクトル</param>
		/// <param name="transPoint">変換対象座標</param>
		/// <returns>変換を行った座標</returns>
		public static OBDENORPoint3D GetTransformedPoint(OBDENORPoint3D originPoint, OBDENORVector3D vectDir, OBDENORVector3D vectVertical, OBDENORPoint3D transPoint)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetTransformedCoord(originPoint.InnerCoord, vectDir, vectVertical, transPoint.InnerCoord);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 与えられた３次元座標を指定原点で、指定の方向と、指定の平面点を交わるベクトルに合わせて変換を行い、新たな座標を返します。
		/// </summary>
		/// <param name="originPoint">原点</param>
		/// <param name="dirPoint">方向点</param>
		/// <param name="planePoint">方向ベクトル平面上の点（外積を求める際に使用する）</param>
		/// <param name="transPoint">変換対象座標</param>
		/// <returns>変換を行った座標</returns>
		public static OBDENORPoint3D GetTransformedPoint(OBDENORPoint3D originPoint, OBDENORPoint3D dirPoint, OBDENORPoint3D planePoint, OBDENORPoint3D transPoint)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetTransformedCoord(originPoint.InnerCoord, dirPoint.InnerCoord, planePoint.InnerCoord, transPoint.InnerCoord);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 与えられた３次元座標を指定原点で方向ベクトルと垂直ベクトルに直角に交わるベクトルに合わせて変換を行い、更に、前後で異なる原点と方向を考慮して変換し、新たな座標を返します
		/// </summary>
		/// <param name="originPoint">前原点</param>
		/// <param name="vectDir">前方向ベクトル</param>
		/// <param name="vectVertical">前垂直ベクトル</param>
		/// <param name="aftOriginPoint">後原点</param>
		/// <param name="aftVectDir">後方向ベクトル</param>
		/// <param name="aftVectVertical">後垂直ベクトル</param>
		/// <param name="transPoint">変換対象座標</param>
		/// <returns>変換を行った座標</returns>
		public static OBDENORPoint3D GetTransformedPoint(OBDENORPoint3D originPoint, OBDENORVector3D vectDir, OBDENORVector3D vectVertical,
			OBDENORPoint3D aftOriginPoint, OBDENORVector3D aftVectDir, OBDENORVector3D aftVectVertical, OBDENORPoint3D transPoint)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetTransformedCoord(originPoint.InnerCoord, vectDir, vectVertical,
				aftOriginPoint.InnerCoord, aftVectDir, aftVectVertical, transPoint.InnerCoord);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 与えられた３次元座標を指定原点で、指定の方向と、指定の平面点を交わるベクトルに合わせて変換を行い、更に、前後で異なる原点と方向を考慮して変換し、新たな座標を返します
		/// </summary>
		/// <param name="originPoint">前原点</param>
		/// <param name="dirPoint">前方向点</param>
		/// <param name="planePoint">前方向ベクトル平面上の点（外積を求める際に使用する）</param>
		/// <param name="aftOriginPoint">後原点</param>
		/// <param name="aftDirPoint">後方向点</param>
		/// <param name="aftPlanePoint">後垂直ベクトル平面上の点（外積を求める際に使用する）</param>
		/// <param name="transPoint">変換対象座標</param>
		/// <returns>変換を行った座標</returns>
		public static OBDENORPoint3D GetTransformedPoint(OBDENORPoint3D originPoint, OBDENORPoint3D dirPoint, OBDENORPoint3D planePoint,
			OBDENORPoint3D aftOriginPoint, OBDENORPoint3D aftDirPoint, OBDENORPoint3D aftPlanePoint, OBDENORPoint3D transPoint)
		{
			OBDENORCoord3D coord = IxvaBexBase.GetTransformedCoord(originPoint.InnerCoord, dirPoint.InnerCoord, planePoint.InnerCoord,
				aftOriginPoint.InnerCoord, aftDirPoint.InnerCoord, aftPlanePoint.InnerCoord, transPoint.InnerCoord);

			return new OBDENORPoint3D(coord);
		}

		/// <summary>
		/// 与えられた複数の２次元座標を指定原点で、指定の方向に合わせて変換を行い、新たな２次元座標配列を返します。
		/// </summary>
		/// <param name="originPoint">原点</param>
		/// <param name="dirPoint">方向点</param>
		/// <param name="transPoints">変換前座標配列</param>
		/// <returns>変換を行った後の２次元座標配列</returns>
		public static OBDENORPoint2D[] GetTransformedPoints(OBDENORPoint2D originPoint, OBDENORPoint2D dirPoint, OBDENORPoint2D[] transPoints)
		{
			// Each point is transformed on its own with the same origin and direction. The result
			// keeps the input order, and an empty array returns an empty result.
			int ptLen = transPoints.Length;

			OBDENORPoint2D[] result = new OBDENORPoint2D[ptLen];

			for (int i = 0; i < ptLen; i++)
			{
				result[i] = IxvaBex.GetTransformedPoint(originPoint, dirPoint, transPoints[i]);
			}

			return result;
		}

		/// <summary>
		/// 与えられた複数の２次元座標を指定原点で、指定の方向に合わせて変換を行い、更に、前後で異なる原点と方向を考慮して変換し、新たな２次元座標配列を返します。
		/// </summary>
		/// <param name="originPoint">前原点</param>
		/// <param name="dirPoint">前方向点</param>
		/// <param name="aftOriginPoint">後原点</param>
		/// <param name="aftDirPoint">後方向点</param>
		/// <param name="transPoints">変換前座標配列</param>
		/// <returns>変換を行った後の２次元座標配列</returns>
		public static OBDENORPoint2D[] GetTransformedPoints(OBDENORPoint2D originPoint, OBDENORPoint2D dirPoint, OBDENORPoint2D aftOriginPoint, OBDENORPoint2D aftDirPoint, OBDENORPoint2D[] transPoints)
		{
			// Every point is transformed with the same before and after frames, so this is a map
			// over the array with no state carried between points.
			int ptLen = transPoints.Length;

			OBDENORPoint2D[] result = new OBDENORPoint2D[ptLen];

			for (int i = 0; i < ptLen; i++)
			{
				result[i] = IxvaBex.GetTransformedPoint(originPoint, dirPoint, aftOriginPoint, aftDirPoint, transPoints[i]);
			}

			return result;
		}

		/// <summary>
		/// 与えられた３次元座標を指定原点で方向ベクトルと垂直ベクトルに直角に交わるベクトルに合わせて変換を行い、新たな座標配列を返します
		/// </summary>
		/// <param name="originPoint">原点</param>
		/// <param name="vectDir">方向ベクトル</param>
		/// <param name="vectVer">垂直ベクトル</param>
		/// <param name="transPoints">変換対象座標配列</param>
		/// <returns>変換を行った３次元座標配列</returns>
		public static OBDENORPoint3D[] GetTransformedPoints(OBDENORPoint3D originPoint, OBDENORVector3D vectDir, OBDENORVector3D vectVer, OBDENORPoint3D[] transPoints)
		{
			// The output is index-aligned with transPoints, and one origin and vector pair is
			// shared by all elements.
			int ptLen = transPoints.Length;

			OBDENORPoint3D[] result = new OBDENORPoint3D[ptLen];

			for (int i = 0; i < ptLen; i++)
			{
				result[i] = IxvaBex.GetTransformedPoint(originPoint, vectDir, vectVer, transPoints[i]);
			}

			return result;
		}

		/// <summary>
		/// 与えられた３次元座標を指定原点で方向ベクトルと垂直ベクトルに直角に交わるベクトルに合わせて変換を行い、更に、前後で異なる原点と方向を考慮して変換し、新たな座標配列を返します
		/// </summary>
		/// <param name="originPoint">前原点</param>
		/// <param name="vectDir">前方向ベクトル</param>
		/// <param name="vectVer">前垂直ベクトル</param>
		/// <param name="aftOriginPoint">後原点</param>
		/// <param name="aftVectDir">後方向ベクトル</param>
		/// <param name="aftVectVer">後垂直ベクトル</param>
		/// <param name="transPoints">変換対象座標配列</param>
		/// <returns>変換を行った３次元座標配列</returns>
		public static OBDENORPoint3D[] GetTransformedPoints(OBDENORPoint3D originPoint, OBDENORVector3D vectDir, OBDENORVector3D vectVer,
			OBDENORPoint3D aftOriginPoint, OBDENORVector3D aftVectDir, OBDENORVector3D aftVectVer, OBDENORPoint3D[] transPoints)
		{
			// The same before and after frames are applied to each element in turn, and the input
			// order is kept.
			int ptLen = transPoints.Length;

			OBDENORPoint3D[] result = new OBDENORPoint3D[ptLen];

			for (int i = 0; i < ptLen; i++)
			{
				result[i] = IxvaBex.GetTransformedPoint(originPoint, vectDir, vectVer, aftOriginPoint, aftVectDir, aftVectVer, transPoints[i]);
			}

			return result;
		}

		/// <summary>
		/// 与えられた３次元座標からＸ軸とＹ軸のみで２次元座標を返します。
		/// </summary>
		/// <param name="point">３次元座標</param>
		/// <returns>射影された２次元座標</returns>
		public static OBDENORPoint2D GetProjectionPoint(OBDENORPoint3D point)
		{
			// Z is dropped with no scaling or perspective, so points that differ only in Z project
			// to the same 2D point.
			return new OBDENORPoint2D(point.X, point.Y);
		}

		/// <summary>
		/// 与えられた複数の３次元座標からＸ軸とＹ軸のみで２次元の射影座標の配列を返します。
		/// </summary>
		/// <param name="points">３次元座標配列</param>
		/// <returns>射影された２次元座標配列</returns>
		public static OBDENORPoint2D[] GetProjectionPoints(OBDENORPoint3D[] points)
		{
			// The output keeps the order of the input, one projected point per input point.
			OBDENORPoint2D[] results = new OBDENORPoint2D[points.Length];

			for (int i = 0; i < points.Length; i++)
			{
				results[i] = IxvaBex.GetProjectionPoint(points[i]);
			}

			return results;
		}

		/// <summary>
		/// 与えられた３点の座標から、それらを通る円弧の中心を返します。
		/// </summary>
		/// <param name="point1">座標１</param>
		/// <param name="point2">座標２</param>
		/// <param name="point3">座標３</param>
		/// <returns>算出された中心座標</returns>
		public static OBDENORPoint2D GetArcCenterPointFromThreePoint(OBDENORPoint2D point1, OBDENORPoint2D point2, OBDENORPoint2D point3)
		{
			// Three collinear points have no circle through them, and the result in that case is
			// whatever the base routine returns; it is not checked here.
			OBDENORCoord2D coord = IxvaBexBase.GetArcCenterCoordFromThreePoint(point1.InnerCoord, point2.InnerCoord, point3.InnerCoord);

			return new OBDENORPoint2D(coord);
		}

		/// <summary>
		/// ２つの円の接線の座標配列を返します。
		/// </summary>
		/// <param name="center1">円１の中心点</param>
		/// <param name="radius1">円１の半径</param>
		/// <param name="center2">円２の中心点</param>
		/// <param name="radius2">円２の半径</param>
		/// <returns>接線２本分の始点・終点の配列（2×2）。接線が無い場合は null</returns>
		public static OBDENORPoint2D[][] GetTangentialLinesOfTwoCircle(OBDENORPoint2D center1, double radius1, OBDENORPoint2D center2, double radius2)
		{
			OBDENORCoord2D[][] coords = IxvaBexBase.GetTangentialLinesOfTwoCircle(center1.X, center1.Y, radius1, center2.X, center2.Y, radius2);

			// Only the first endpoint of the first line is checked for Empty; when it is Empty the
			// whole result is treated as having no tangents and null is returned, so callers must
			// test for null before indexing.
			if (coords[0][0].Equals(OBDENORCoord2D.Empty))
				return null;

			// The result is always two lines of two points each, start then end, taken in the same
			// order as the coordinate rows returned by the base routine.
			OBDENORPoint2D[] p1 = new OBDENORPoint2D[] { new OBDENORPoint2D(coords[0][0]), new OBDENORPoint2D(coords[0][1]) };
			OBDENORPoint2D[] p2 = new OBDENORPoint2D[] { new OBDENORPoint2D(coords[1][0]), new OBDENORPoint2D(coords[1][1]) };

			return new OBDENORPoint2D[][] { p1, p2 };
		}

		/// <summary>
		/// 指定した２座標同士が、頂点となす角を求めます。
		/// </summary>
		/// <param name="point1">座標１</param>
		/// <param name="point2">座標２</param>
		/// <returns>２座標同士の角度量</returns>
		public static double GetAngleOfTwoPoint(OBDENORPoint2D point1, OBDENORPoint2D point2)
		{
			// The angle is whatever the base routine defines for two bare coordinates, and the
			// argument order matters.
			return IxvaBexBase.GetAngleOfTwoPoint(point1.InnerCoord, point2.InnerCoord);
		}

		/// <summary>
		/// 指定した３座標の内、基準座標を中心にして何度回転した状態か返します。
		/// </summary>
		/// <param name="point1">座標１</param>
		/// <param name="point2">座標２</param>
		/// <param name="pointBase">基準座標</param>
		/// <returns>回転量</returns>
		/// <remarks>座標１と座標２は両方共基準座標と等距離にあることが前提となります。</remarks>
		public static double GetAngleOfTwoPoint(OBDENORPoint2D point1, OBDENORPoint2D point2, OBDENORPoint2D pointBase)
		{
			// Both points are expected to lie at the same distance from pointBase, as the remarks
			// state; the routine does not check this.
			return IxvaBexBase.GetAngleOfTwoPoint(point1.InnerCoord, point2.InnerCoord, pointBase.InnerCoord);
		}

		/// <summary>
		/// 与えらえた座標から、原点までの長さを返します。
		/// </summary>
		/// <param name="point">座標点</param>
		/// <returns>原点までの長さ</returns>
		public static double GetLengthFromOrigin(OBDENORPoint2D point)
		{
			return IxvaBexBase.GetLengthFromOrigin(point.InnerCoord);
		}

		/// <summary>
		/// 与えられた座標から、原点までの長さを返します。
		/// </summary>
		/// <param name="point">座標点</param>
		/// <returns>原点までの長さ</returns>
		public static double GetLengthFromOrigin(OBDENORPoint3D point)
		{
			return IxvaBexBase.GetLengthFromOrigin(point.InnerCoord);
		}

		/// <summary>
		/// 指定した２座標までの長さを求めます。
		/// </summary>
		/// <param name="point1">座標１</param>
		/// <param name="point2">座標２</param>
		/// <returns>２点間の長さ</returns>
		public static double GetLengthOfTwoPoint(OBDENORPoint2D point1, OBDENORPoint2D point2)
		{
			return IxvaBexBase.GetLengthOfTwoPoint(point1.InnerCoord, point2.InnerCoord);
		}

		/// <summary>
		/// 座標と直線の距離を求める
		/// </summary>
		/// <param name="point">指定座標</param>		
		/// <param name="linePoint1">座標１(線の始点)</param>
		/// <param name="linePoint2">座標２(線の終点)</param>
		/// <returns>座標と直線の長さ</returns>
		public static double GetLengthOfPointAndLine(OBDENORPoint2D point, OBDENORPoint2D linePoint1, OBDENORPoint2D linePoint2)
		{
			return IxvaBexBase.GetLengthOfPointAndLine(point.InnerCoord, linePoint1.InnerCoord, linePoint2.InnerCoord);
		}

		/// <summary>
		/// 指定した２座標までの長さを求めます。
		/// </summary>
		/// <param name="point1">座標１</param>
		/// <param name="point2">座標２</param>
		/// <returns>２点間の長さ</returns>
		public static double GetLengthOfTwoPoint(OBDENORPoint3D point1, OBDENORPoint3D point2)
		{
			return IxvaBexBase.GetLengthOfTwoPoint(point1.InnerCoord, point2.InnerCoord);
		}

		/// <summary>
		/// 円弧上の（始点、終点）の長さを求める
		/// </summary>
		/// <param name="startPoint">始点</param>
		/// <param name="endPoint">終点</param>
		/// <param name="centerPoint">中心点</param>
		/// <param name="isCounterclockwise">反時計回りの円弧の場合はTrue、時計回りの場合はFalse</param>
		/// <returns>求めた円弧上の距離</returns>
		public static double GetLengthOfCircle(OBDENORPoint2D startPoint, OBDENORPoint2D endPoint, OBDENORPoint2D centerPoint, bool isCounterclockwise)
		{
			// The direction flag picks which of the two arcs between start and end is measured, so
			// flipping it gives the complementary length.
			return IxvaBexBase.GetLengthOfCircle(startPoint.InnerCoord, endPoint.InnerCoord, centerPoint.InnerCoord, isCounterclockwise);
		}

		/// <summary>
		/// ２次元座標２点からベクトルを求めます。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">終了点</param>
		/// <returns>２点間のベクトル</returns>
		public static OBDENORVector2D GetVectorOfTwoPoint(OBDENORPoint2D point1, OBDENORPoint2D point2)
		{
			// This is the vector from point1 to point2, so swapping the arguments reverses its
			// sign. For example, (1,2) to (4,6) gives (3,4).
			return new OBDENORVector2D(point2.X - point1.X, point2.Y - point1.Y);
		}

		/// <summary>
		/// 3次元座標2点からベクトルを求めます。
		/// </summary>
		/// <param name="point1">開始点</param>
		/// <param name="point2">終了点</param>
		/// <returns>2点間のベクトル</returns>
		public static OBDENORVector3D GetVectorOfTwoPoint(OBDENORPoint3D point1, OBDENORPoint3D point2)
		{
			// The vector is end minus start per axis. For example, (0,0,1) to (2,3,1) gives
			// (2,3,0).
			return new OBDENORVector3D(point2.X - point1.X, point2.Y - point1.Y, point2.Z - point1.Z);
		}

		/// <summary>
		/// ３次元座標のポリゴンの垂直ベクトルを求めます。
		/// </summary>
		/// <param name="points">座標リスト</param>
		/// <returns>ポリゴンの垂直ベクトル</returns>
		public static OBDENORVector3D GetVerticalVectorOfPolygon(OBDENORPoint3D[] points)
		{
			// The points are unwrapped one by one in their original order. The order affects which
			// way the resulting normal points, because winding decides its sign.
			OBDENORCoord3D[] cords = new OBDENORCoord3D[points.Length];

			for (int i = 0; i < points.Length; i++)
			{
				cords[i] = points[i].InnerCoord;
			}
				
			return IxvaBexBase.GetVerticalVectorOfPolygon(cords);
		}

		/// <summary>
		/// 通る座標から、二次関数で算出できる値を求めます。
		/// </summary>
		/// <param name="point1">座標１</param>
		/// <param name="point2">座標２</param>
		/// <param name="point3">座標３</param>
		/// <returns>関数の係数</returns>
		public static double[] GetCoefficientOfFunction(OBDENORPoint2D point1, OBDENORPoint2D point2, OBDENORPoint2D point3)
		{
			// Three points determine a quadratic. Points that share an X value leave the system
			// without a unique solution.
			return IxvaBexBase.GetCoefficientOfFunction(point1.X, point1.Y, point2.X, point2.Y, point3.X, point3.Y);
		}

		/// <summary>
		/// 通る座標から、三次関数で算出できる値を求めます。
		/// </summary>
		/// <param name="point1">座標１</param>
		/// <param name="point2">座標２</param>
		/// <param name="point3">座標３</param>
		/// <param name="point4">座標４</param>
		/// <returns>関数の係数</returns>
		public static double[] GetCoefficientOfFunction(OBDENORPoint2D point1, OBDENORPoint2D point2, OBDENORPoint2D point3, OBDENORPoint2D point4)
		{
			// Four points determine a cubic, with the same need for distinct X values as the
			// quadratic overload.
			return IxvaBexBase.GetCoefficientOfFunction(point1.X, point1.Y, point2.X, point2.Y, point3.X, point3.Y, point4.X, point4.Y);
		}

		/// <summary>
		/// 座標配列が反時計回りになっているかどうか確認を行います。
		/// </summary>
		/// <param name="points">座標配列</param>
		/// <returns>反時計回りならTrue、時計回りならFalseを返します。</returns>
		public static bool IsCounterclockwise(OBDENORPoint2D[] points)
		{
			// Null points in the array are passed on as Empty coordinates. The orientation rule
			// itself lives in the base class.
			return IxvaBexBase.IsCounterclockwise(IxvaBex.ConvertToOBDENORCoord2DArray(points));
		}

		/// <summary>
		/// 指定の座標が、ポリゴンの中にあるかどうか確認を行います。
		/// </summary>
		/// <param name="point">指定座標</param>
		/// <param name="points">ポリゴン座標配列</param>
		/// <returns>内部ならTrue、外部ならFalseを返します。</returns>
		/// <remarks>始点と終点は同一である必要はありません。</remarks>
		public static bool IsInnerPolygon(OBDENORPoint2D point, OBDENORPoint2D[] points, double delta, double samaPointValue)
		{
			// The polygon does not need to repeat its first point at the end. A null vertex is
			// passed on as Empty by the conversion rather than raising an error here.
			return IxvaBexBase.IsInnerPolygon(point.InnerCoord, IxvaBex.ConvertToOBDENORCoord2DArray(points), delta, samaPointValue);
		}

		/// <summary>
		/// 指定の座標が、ポリゴンの中にあるかどうか確認を行います。
		/// </summary>
		/// <param name="point">指定座標</param>
		/// <param name="points">ポリゴン座標配列</param>
		/// <returns>内部ならTrue、外部ならFalseを返します。</returns>
		/// <remarks>始点と終点は同一である必要はありません。</remarks>
		public static bool IsInnerPolygon(OBDENORPoint2D point, OBDENORPoint2D[] points)
		{
			// The default tolerance and same-point value are both 0.0001. Points closer than this
			// to an edge may be judged either way, so pass explicit values when the drawing units
			// call for it.
			return IxvaBex.IsInnerPolygon(point, points, 0.0001, 0.0001);
		}

		/// <summary>
		/// 指定の座標が、線分上にあるかどうか確認を行います。
		/// </summary>
		/// <param name="point"></param>
		/// <param name="startPoint"></param>
		/// <param name="endPoint"></param>
		/// <param name="delta"></param>
		/// <returns></returns>
		public static bool IsOnLinePoint(OBDENORPoint2D point, OBDENORPoint2D startPoint, OBDENORPoint2D endPoint, double delta)
		{
			return IxvaBexBase.IsOnLinePoint(point.InnerCoord, startPoint.InnerCoord, endPoint.InnerCoord, delta);
		}

		/// <summary>
		/// ２座標から直線の傾きを求める
		/// </summary>
		/// <param name="point1">座標１</param>		
		/// <param name="point2">座標２</param>
		/// <returns>傾き</returns>
		/// <remarks>デルタ値は、誤差許容値です。</remarks>
		public static double GetLineSlope(OBDENORPoint2D point1, OBDENORPoint2D point2, double delta)
		{
			// The delta is handed on to the base routine as the tolerance, presumably used for
			// near-vertical lines where the slope would be unbounded.
			return IxvaBexBase.GetLineSlope(point1.InnerCoord, point2.InnerCoord, delta);
		}

		/// <summary>
		/// ポリゴンの面積を求める
		/// </summary>
		/// <param name="points">座標配列</param>
		/// <returns>面積</returns>
		public static double GetPolygonArea(OBDENORPoint2D[] points)
		{
			// Null vertices reach the area routine as Empty coordinates instead of being skipped.
			return IxvaBexBase.GetPolygonArea(IxvaBex.ConvertToOBDENORCoord2DArray(points));
		}

		/// <summary>
		/// OBDENORCoord2D から OBDENORPoint2D の配列にします。
		/// </summary>
		/// <param name="coords"></param>
		/// <returns></returns>
		public static OBDENORPoint2D[] ConvertToOBDENORPoint2DArray(OBDENORCoord2D[] coords)
		{
			OBDENORPoint2DCollection pList = new OBDENORPoint2DCollection();

			foreach (OBDENORCoord2D c in coords)
			{
				// An Empty coordinate becomes a null element rather than being dropped, so the
				// output array has the same length and order as the input, and callers must check
				// each element for null.
				if (c.Equals(OBDENORCoord2D.Empty))
					pList.Add(null);
				else
					pList.Add(new OBDENORPoint2D(c));
			}

			return pList.ToArray();
		}

		/// <summary>
		/// OBDENORPoint2D から OBDENORCoord2D の配列にします。
		/// </summary>
		/// <param name="points">座標配列</param>
		/// <returns>変更された結果　Empty も含む</returns>
		public static OBDENORCoord2D[] ConvertToOBDENORCoord2DArray(OBDENORPoint2D[] points)
		{
			OBDENORCoord2D[] cs = new OBDENORCoord2D[points.Length];

			for (int i = 0; i <  points.Length; i++)
			{
				OBDENORPoint2D p = points[i];

				// A null point becomes Empty, the reverse of ConvertToOBDENORPoint2DArray, so a
				// round trip keeps both the positions and the gaps.
				if (p == null)
					cs[i] = OBDENORCoord2D.Empty;
				else
					cs[i] = p.InnerCoord;
			}

			return cs;
		}

		/// <summary>
		/// OBDENORCoord3D から OBDENORPoint3D の配列にします。
		/// </summary>
		/// <param name="coords">座標配列</param>
		/// <returns>変更された結果　Empty は null になります</returns>
		public static OBDENORPoint3D[] ConvertToOBDENORPoint3DArray(OBDENORCoord3D[] coords)
		{
			OBDENORPoint3DCollection pList = new OBDENORPoint3DCollection();

			foreach (OBDENORCoord3D c in coords)
			{
				// Empty entries are kept as null placeholders so that index positions line up with
				// the source array.
				if (c.Equals(OBDENORCoord3D.Empty))
					pList.Add(null);
				else
					pList.Add(new OBDENORPoint3D(c));
			}

			return pList.ToArray();
		}

		/// <summary>
		/// OBDENORPoint3D から OBDENORCoord3D の配列にします。
		/// </summary>
		/// <param name="points">座標配列</param>
		/// <returns>変更された結果　Empty も含む</returns>
		public static OBDENORCoord3D[] ConvertToOBDENORCoord3DArray(OBDENORPoint3D[] points)
		{
			OBDENORCoord3D[] cs = new OBDENORCoord3D[points.Length];

			for (int i = 0; i < points.Length; i++)
			{
				OBDENORPoint3D p = points[i];

				// A null entry is stored as Empty so that the base routines, which work on
				// coordinates, still receive an array of the original length.
				if (p == null)
					cs[i] = OBDENORCoord3D.Empty;
				else
					cs[i] = p.InnerCoord;
			}

			return cs;
		}

		#endregion
	}
}
