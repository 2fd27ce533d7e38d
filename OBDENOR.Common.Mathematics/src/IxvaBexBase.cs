namespace OBDENOR.Common.Mathematics {
	using System;
	using System.Collections;

	using GALDALIA.Lanrorex.fig23;
	using OBDENOR.Common.Basic;

	/// <summary>
	/// 座標計算の基本機能を提供します。
	/// </summary>
	public class IxvaBexBase	{
		/// <summary>
		/// コンストラクター
		/// </summary>
		protected IxvaBexBase() {
		}

		#region " 中中点の取得 "
		/// <summary>
		/// 指定座標の中中点の座標の取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <returns>中中点座標</returns>
		public static OBDENORCoord2D GetCenterCoord(double coord1X, double coord1Y, double coord2X, double coord2Y)	{
			// (0,0) and (4,2) give (2,1).
			double coordX = (coord1X + coord2X) / 2;
			double coordY = (coord1Y + coord2Y) / 2;

			return new OBDENORCoord2D(coordX, coordY);
		}
		/// <summary>
		/// 指定座標の中中点の座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <returns>中中点座標</returns>
		public static OBDENORCoord2D GetCenterCoord(OBDENORCoord2D coord1, OBDENORCoord2D coord2)	{
			return GetCenterCoord(
				coord1.X, coord1.Y,
				coord2.X, coord2.Y);
		}
		/// <summary>
		/// 指定座標の中中点の座標の取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord1Z">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="coord2Z">指定座標</param>
		/// <returns>中中点座標</returns>
		public static OBDENORCoord3D GetCenterCoord(
			double coord1X, double coord1Y, double coord1Z,
			double coord2X, double coord2Y, double coord2Z)	{
			double coordX = (coord1X + coord2X) / 2;
			double coordY = (coord1Y + coord2Y) / 2;
			double coordZ = (coord1Z + coord2Z) / 2;

			return new OBDENORCoord3D(
				coordX,
				coordY,
				coordZ);
		}
		/// <summary>
		/// 指定座標の中中点の座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <returns>中中点座標</returns>
		public static OBDENORCoord3D GetCenterCoord(OBDENORCoord3D coord1, OBDENORCoord3D coord2)	{
			return GetCenterCoord(
				coord1.X, coord1.Y, coord1.Z,
				coord2.X, coord2.Y, coord2.Z);
		}
		#endregion

		#region " 指定座標間の分割座標の取得 "
		/// <summary>
		/// 指定座標間の分割座標の取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="sep">分割数</param>
		/// <returns>分割座標</returns>
		public static OBDENORCoord2D[] GetSeparateCoords(
			double coord1X, double coord1Y,
			double coord2X, double coord2Y,
			int sep)	{
			// 指定座標間のX, Y方向の長さの取得
			double lenX = (coord2X - coord1X) / sep;
			// The step is computed before sep is checked. sep = 0 divides a double by zero, which
			// yields infinity or NaN and does not throw, and the guard below then returns an empty
			// array.
			double lenY = (coord2Y - coord1Y) / sep;

			// 分割数が「1」以下の場合
			if (sep <= 1)	{
				// 空の配列を返します
				return new OBDENORCoord2D[0];
			}

			// 分割配列の指定
			int sepCount = sep - 1;
			OBDENORCoord2D[] sepCoords = new OBDENORCoord2D[sepCount];

			// 分割座標の取得
			for (int s = 0; s < sepCount; s++)	{
				// 分割座標の取得
				double sepX = coord1X + lenX * (s + 1);
				double sepY = coord1Y + lenY * (s + 1);

				// 分割座標の指定
				sepCoords[s] = new OBDENORCoord2D(sepX, sepY); 
			}

			// 分割座標の返却
			return sepCoords;
		}
		/// <summary>
		/// 指定座標間の分割座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="sep">分割数</param>
		/// <returns>分割座標</returns>
		public static OBDENORCoord2D[] GetSeparateCoords(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2, int sep)	{
			return GetSeparateCoords(
				coord1.X, coord1.Y,
				coord2.X, coord2.Y, sep);
		}
		/// <summary>
		/// 指定座標間の分割座標の取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord1Z">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="coord2Z">指定座標</param>
		/// <param name="sep">分割数</param>
		/// <returns>分割座標</returns>
		public static OBDENORCoord3D[] GetSeparateCoords(
			double coord1X, double coord1Y, double coord1Z,
			double coord2X, double coord2Y, double coord2Z,
			int sep)	{
			// 指定座標間のX, Y方向の長さの取得
			double lenX = (coord2X - coord1X) / sep;
			double lenY = (coord2Y - coord1Y) / sep;
			double lenZ = (coord2Z - coord1Z) / sep;

			// 分割数が「1」以下の場合
			if (sep <= 1)	{
				// 空の配列を返します
				return new OBDENORCoord3D[0];
			}

			// 分割配列の指定
			int sepCount = sep - 1;
			OBDENORCoord3D[] sepCoords = new OBDENORCoord3D[sepCount];

			// 分割座標の取得
			for (int s = 0; s < sepCount; s++)	{
				// 分割座標の取得
				double sepX = coord1X + lenX * (s + 1);
				double sepY = coord1Y + lenY * (s + 1);
				double sepZ = coord1Z + lenZ * (s + 1);

				// 分割座標の指定
				sepCoords[s] = new OBDENORCoord3D(sepX, sepY, sepZ); 
			}

			// 分割座標の返却
			return sepCoords;
		}
		/// <summary>
		/// 指定座標間の分割座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="sep">分割数</param>
		/// <returns>分割座標</returns>
		public static OBDENORCoord3D[] GetSeparateCoords(
			OBDENORCoord3D coord1, OBDENORCoord3D coord2, int sep)	{
			return GetSeparateCoords(
				coord1.X, coord1.Y, coord1.Z,
				coord2.X, coord2.Y, coord2.Z, sep);
		}
		#endregion

		#region " 指定された長さ移動した座標の取得 "
		/// <summary>
		/// 指定された長さ移動した座標の取得
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="lengthX">X方向の移動長さ</param>
		/// <param name="lengthY">Y方向の移動長さ</param>
		/// <returns>移動した座標</returns>
		public static OBDENORCoord2D GetLengthCoord(
			double coordX, double coordY,
			double lengthX, double lengthY)	{
			// 移動した座標の返却
			return new OBDENORCoord2D(coordX + lengthX, coordY + lengthY);
		}
		/// <summary>
		/// 指定された長さ移動した座標の取得
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="lengthX">X方向の移動長さ</param>
		/// <param name="lengthY">Y方向の移動長さ</param>
		/// <returns>移動した座標</returns>
		public static OBDENORCoord2D GetLengthCoord(
			OBDENORCoord2D coord,
			double lengthX, double lengthY)	{
			// 移動した座標の返却
			return GetLengthCoord(coord.X, coord.Y, lengthX, lengthY);
		}
		/// <summary>
		/// 指定された長さ移動した座標の取得
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="coordZ">指定座標</param>
		/// <param name="lengthX">X方向の移動長さ</param>
		/// <param name="lengthY">Y方向の移動長さ</param>
		/// <param name="lengthZ">Z方向の移動長さ</param>
		/// <returns>移動した座標</returns>
		public static OBDENORCoord3D GetLengthCoord(
			double coordX, double coordY, double coordZ,
			double lengthX, double lengthY, double lengthZ)	{
			// 移動した座標の返却
			return new OBDENORCoord3D(
				coordX + lengthX,
				coordY + lengthY,
				coordZ + lengthZ);
		}
		/// <summary>
		/// 指定された長さ移動した座標の取得
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="lengthX">X方向の移動長さ</param>
		/// <param name="lengthY">Y方向の移動長さ</param>
		/// <param name="lengthZ">Z方向の移動長さ</param>
		/// <returns>移動した座標</returns>
		public static OBDENORCoord3D GetLengthCoord(
			OBDENORCoord3D coord,
			double lengthX, double lengthY, double lengthZ)	{
			// 移動した座標の返却
			return GetLengthCoord(
				coord.X, coord.Y, coord.Z,
				lengthX, lengthY, lengthZ);
		}

		/// <summary>
		/// 指定された長さ移動した座標の取得
		/// </summary>
		/// <param name="coords">指定座標</param>
		/// <param name="lengthX">X方向の移動長さ</param>
		/// <param name="lengthY">Y方向の移動長さ</param>
		/// <returns>移動した座標</returns>
		public static OBDENORCoord2D[] GetLengthCoords(
			OBDENORCoord2D[] coords,
			double lengthX, double lengthY)	{
			// 座標数の取得
			int coordCount = coords.Length;

			// 座標配列の指定
			OBDENORCoord2D[] lenCoords = new OBDENORCoord2D[coordCount];

			// 各座標の移動
			for (int c = 0; c < coordCount; c++)	{
				// 移動した座標の取得
				lenCoords[c] = GetLengthCoord(coords[c], lengthX, lengthY);
			}

			// 座標配列の返却
			return lenCoords;
		}
		/// <summary>
		/// 指定された長さ移動した座標の取得
		/// </summary>
		/// <param name="coords">指定座標</param>
		/// <param name="lengthX">X方向の移動長さ</param>
		/// <param name="lengthY">Y方向の移動長さ</param>
		/// <param name="lengthZ">Z方向の移動長さ</param>
		/// <returns>移動した座標</returns>
		public static OBDENORCoord3D[] GetLengthCoords(
			OBDENORCoord3D[] coords,
			double lengthX, double lengthY, double lengthZ)	{
			// 座標数の取得
			int coordCount = coords.Length;

			// 座標配列の指定
			OBDENORCoord3D[] lenCoords = new OBDENORCoord3D[coordCount];

			// 各座標の移動
			for (int c = 0; c < coordCount; c++)	{
				// 移動した座標の取得
				lenCoords[c] = GetLengthCoord(coords[c], lengthX, lengthY, lengthZ);
			}

			// 座標配列の返却
			return lenCoords;
		}
		#endregion

		#region " 直交する座標の取得 "
		/// <summary>
		/// 直交する座標の取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="length1">直交方向の長さ 1</param>
		/// <param name="length2">直交方向の長さ 2</param>
		/// <returns>直交する座標</returns>
		public static OBDENORCoord2D GetRightAngleCoord(
			double coord1X, double coord1Y,
			double coord2X, double coord2Y,
			double length1, double length2)	{
			C2zahyo coord1 = new C2zahyo(coord1X, coord1Y);
			C2zahyo coord2 = new C2zahyo(coord2X, coord2Y);
			C2zahyo angCoord = coord1.Rctp2(coord2, length1, length2);

			// 値の返却
			return ConvertToOBDENORCoord2D(angCoord);
		}
		/// <summary>
		/// 直交する座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="length1">直交方向の長さ 1</param>
		/// <param name="length2">直交方向の長さ 2</param>
		/// <returns>直交する座標</returns>
		public static OBDENORCoord2D GetRightAngleCoord(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2,
			double length1, double length2)	{
			return GetRightAngleCoord(
				coord1.X, coord1.Y,
				coord2.X, coord2.Y, length1, length2);
		}
		/// <summary>
		/// 直交する座標の取得
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="radian">ラジアン</param>
		/// <param name="length1">直交方向の長さ 1</param>
		/// <param name="length2">直交方向の長さ 2</param>
		/// <returns>直交する座標</returns>
		public static OBDENORCoord2D GetRightAngleCoord(
			double coordX, double coordY,
			double radian, double length1, double length2)	{
			C2zahyo coord = new C2zahyo(coordX, coordY);
			C2zahyo angCoord = coord.Rctp1(radian, length1, length2);

			// 値の返却
			return ConvertToOBDENORCoord2D(angCoord);
		}
		/// <summary>
		/// 直交する座標の取得
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="radian">ラジアン</param>
		/// <param name="length1">直交方向の長さ 1</param>
		/// <param name="length2">直交方向の長さ 2</param>
		/// <returns>直交する座標</returns>
		public static OBDENORCoord2D GetRightAngleCoord(
			OBDENORCoord2D coord, double radian, double length1, double length2)	{
			return GetRightAngleCoord(
				coord.X, coord.Y,
				radian, length1, length2);
		}
		#endregion

		#region " 平行交差の取得 "
		/// <summary>
		/// 平行交差の取得
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="lineCoord1X">直線指定座標 1</param>
		/// <param name="lineCoord1Y">直線指定座標 1</param>
		/// <param name="lineCoord2X">直線指定座標 2</param>
		/// <param name="lineCoord2Y">直線指定座標 2</param>
		/// <returns>平行交差座標</returns>
		public static OBDENORCoord2D GetPerpendicularCrossCoord(
			double coordX, double coordY,
			double lineCoord1X, double lineCoord1Y,
			double lineCoord2X, double lineCoord2Y)	{
			C2zahyo coord = new C2zahyo(coordX, coordY);
			C2line line = new C2line(
				lineCoord1X, lineCoord1Y,
				lineCoord2X, lineCoord2Y);
			C2zahyo crssCoord = coord.TcVasi(line);

			// 値の返却
			return ConvertToOBDENORCoord2D(crssCoord);
		}
		/// <summary>
		/// 平行交差の取得
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="lineCoord1">直線指定座標 1</param>
		/// <param name="lineCoord2">直線指定座標 2</param>
		/// <returns>平行交差座標</returns>
		public static OBDENORCoord2D GetPerpendicularCrossCoord(
			OBDENORCoord2D coord,
			OBDENORCoord2D lineCoord1, OBDENORCoord2D lineCoord2)	{
			return GetPerpendicularCrossCoord(
				coord.X, coord.Y,
				lineCoord1.X, lineCoord1.Y,
				lineCoord2.X, lineCoord2.Y);
		}
		#endregion

		#region " 中心を基準とした回転座標の取得 "
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerX">指定座標</param>
		/// <param name="centerY">指定座標</param>
		/// <param name="onArcX">円弧座標</param>
		/// <param name="onArcY">円弧座標</param>
		/// <param name="radian">ラジアン角度</param>
		/// <returns>中心を基準とした回転座標</returns>
		public static OBDENORCoord2D GetRotateAngleCoord(
			double centerX, double centerY, double onArcX, double onArcY, double radian)	{
			double length = GetLengthOfTwoPoint(centerX, centerY, onArcX, onArcY);
			return GetRotateAngleCoord(centerX, centerY, onArcX, onArcY, radian, length);
		}
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerCoord">指定座標</param>
		/// <param name="onArcCoord">円弧座標</param>
		/// <param name="radian">ラジアン角度</param>
		/// <returns>中心を基準とした回転座標</returns>
		public static OBDENORCoord2D GetRotateAngleCoord(
			OBDENORCoord2D centerCoord,
			OBDENORCoord2D onArcCoord,	double radian)	{
			return GetRotateAngleCoord(
				centerCoord.X, centerCoord.Y,
				onArcCoord.X, onArcCoord.Y,
				radian);
		}
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerX">指定座標</param>
		/// <param name="centerY">指定座標</param>
		/// <param name="onArcX">円弧座標</param>
		/// <param name="onArcY">円弧座標</param>
		/// <param name="radian">ラジアン角度</param>
		/// <param name="length">直交方向の長さ</param>
		/// <returns>中心を基準とした回転座標</returns>
		public static OBDENORCoord2D GetRotateAngleCoord(
			double centerX, double centerY,
			double onArcX, double onArcY,
			double radian, double length)	{
			C2zahyo centerCoord = new C2zahyo(centerX, centerY);
			C2zahyo onArcCoord = new C2zahyo(onArcX, onArcY);
			C2zahyo rctpCoord = centerCoord.AnglPnt(onArcCoord, radian, length);

			// 値の返却
			return ConvertToOBDENORCoord2D(rctpCoord);
		}
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerCoord">指定座標</param>
		/// <param name="onArcCoord">円弧座標</param>
		/// <param name="radian">ラジアン角度</param>
		/// <param name="length">直交方向の長さ</param>
		/// <returns>中心を基準とした回転座標</returns>
		public static OBDENORCoord2D GetRotateAngleCoord(
			OBDENORCoord2D centerCoord,
			OBDENORCoord2D onArcCoord,
			double radian, double length)	{
			return GetRotateAngleCoord(
				centerCoord.X, centerCoord.Y, onArcCoord.X, onArcCoord.Y,
				radian, length);
		}
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerX">指定座標</param>
		/// <param name="centerY">指定座標</param>
		/// <param name="centerZ">指定座標</param>
		/// <param name="onArcX">円弧座標</param>
		/// <param name="onArcY">円弧座標</param>
		/// <param name="onArcZ">円弧座標</param>
		/// <param name="vectVertical">垂直ベクトル</param>
		/// <param name="radian">ラジアン角度</param>
		/// <returns>中心を基準とした直交座標</returns>
		public static OBDENORCoord3D GetRotateAngleCoord(
			double centerX, double centerY, double centerZ,
			double onArcX, double onArcY, double onArcZ,
			OBDENORVector3D vectVertical, double radian)	{
			double length = GetLengthOfTwoPoint(centerX, centerY, centerZ, onArcX, onArcY, onArcZ);
			return GetRotateAngleCoord(centerX, centerY, centerZ, onArcX, onArcY, onArcZ, vectVertical, radian, length);
		}
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerCoord">指定座標</param>
		/// <param name="onArcCoord">円弧座標</param>
		/// <param name="vectVertical">垂直ベクトル</param>
		/// <param name="radian">ラジアン角度</param>
		/// <returns>中心を基準とした回転座標</returns>
		public static OBDENORCoord3D GetRotateAngleCoord(
			OBDENORCoord3D centerCoord,
			OBDENORCoord3D onArcCoord,
			OBDENORVector3D vectVertical, double radian)	{
			double length = GetLengthOfTwoPoint(centerCoord, onArcCoord);
			return GetRotateAngleCoord(centerCoord.X, centerCoord.Y, centerCoord.Z, onArcCoord.X, onArcCoord.Y, onArcCoord.Z, vectVertical, radian, length);
		}
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerX">指定座標</param>
		/// <param name="centerY">指定座標</param>
		/// <param name="centerZ">指定座標</param>
		/// <param name="onArcX">円弧座標</param>
		/// <param name="onArcY">円弧座標</param>
		/// <param name="onArcZ">円弧座標</param>
		/// <param name="vectVertical">垂直ベクトル</param>
		/// <param name="radian">ラジアン角度</param>
		/// <param name="length">直交方向の長さ</param>
		/// <returns>中心を基準とした回転座標</returns>
		public static OBDENORCoord3D GetRotateAngleCoord(
			double centerX, double centerY, double centerZ,
			double onArcX, double onArcY, double onArcZ,
			OBDENORVector3D vectVertical, double radian, double length)	{
			// A point closer than 0.01 to the centre cannot define a direction, so it is returned
			// unchanged.
			double length3D = GetLengthOfTwoPoint(centerX, centerY, centerZ, onArcX, onArcY, onArcZ);
			if (length3D < 0.01)	{
				return new OBDENORCoord3D(onArcX, onArcY, onArcZ);
			}

			// ベクトルの取得
			OBDENORVector3D vectDir = GetVectorOfTwoPoint(
				new OBDENORCoord3D(centerX, centerY, centerZ),
				new OBDENORCoord3D(onArcX, onArcY, onArcZ));

			// 二次元座標の回転座標情報の取得
			OBDENORCoord2D angCoord = GetRotateAngleCoord(0, 0, length3D, 0, radian, length);

			// 二次元座標の回転座標の取得
			OBDENORCoord3D transCoord = GetTransformedCoord(
				0, 0, 0,
				new OBDENORVector3D(1, 0, 0), new OBDENORVector3D(0, 0, 1),
				centerX, centerY, centerZ,
				vectDir, vectVertical, angCoord.X, angCoord.Y, 0.0);

			return transCoord;
		}
		/// <summary>
		/// 中心を基準とした回転座標の取得
		/// </summary>
		/// <param name="centerCoord">指定座標</param>
		/// <param name="onArcCoord">円弧座標</param>
		/// <param name="vectVertical">垂直ベクトル</param>
		/// <param name="radian">ラジアン角度</param>
		/// <param name="length">直交方向の長さ</param>
		/// <returns>中心を基準とした回転座標</returns>
		public static OBDENORCoord3D GetRotateAngleCoord(
			OBDENORCoord3D centerCoord, OBDENORCoord3D onArcCoord,
			OBDENORVector3D vectVertical, double radian, double length)	{
			return GetRotateAngleCoord(
				centerCoord.X, centerCoord.Y, centerCoord.Z,
				onArcCoord.X, onArcCoord.Y, onArcCoord.Z,
				vectVertical, radian, length);
		}
		#endregion

		#region " 直線上の座標の取得 "
		/// <summary>
		/// 直線上の座標の取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="length">直線上の長さ</param>
		/// <returns>直線上の座標</returns>
		public static OBDENORCoord2D GetOnLineCoord(
			double coord1X, double coord1Y,
			double coord2X, double coord2Y, 
			double length)	{
			C2zahyo coord1 = new C2zahyo(coord1X, coord1Y);
			C2zahyo coord2 = new C2zahyo(coord2X, coord2Y);
			C2zahyo returnCoord = coord1.Tclng(coord2, length);

			// 値の返却
			return ConvertToOBDENORCoord2D(returnCoord);
		}
		/// <summary>
		/// 直線上の座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="length">直線上の長さ</param>
		/// <returns>直線上の座標</returns>
		public static OBDENORCoord2D GetOnLineCoord(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2,
			double length)	{
			return GetOnLineCoord(
				coord1.X, coord1.Y,
				coord2.X, coord2.Y, length);
		}
		/// <summary>
		/// 直線上の座標の取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord1Z">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="coord2Z">指定座標</param>
		/// <param name="length">直線上の長さ</param>
		/// <returns>直線上の座標</returns>
		public static OBDENORCoord3D GetOnLineCoord(
			double coord1X, double coord1Y, double coord1Z,
			double coord2X, double coord2Y, double coord2Z,
			double length)	{
			C3zahyo coord1 = new C3zahyo(coord1X, coord1Y, coord1Z);
			C3zahyo coord2 = new C3zahyo(coord2X, coord2Y, coord2Z);
			C3zahyo returnCoord = coord1.TcLngs(coord2, length);

			// 値の返却
			return ConvertToOBDENORCoord3D(returnCoord);
		}
		/// <summary>
		/// 直線上の座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="length">直線上の長さ</param>
		/// <returns>直線上の座標</returns>
		public static OBDENORCoord3D GetOnLineCoord(
			OBDENORCoord3D coord1, OBDENORCoord3D coord2,
			double length)	{
			return GetOnLineCoord(
				coord1.X, coord1.Y, coord1.Z,
				coord2.X, coord2.Y, coord2.Z, length);
		}
		#endregion

		#region " 直線と直線の交点の取得 "
		/// <summary>
		/// 直線と直線の交点の取得
		/// </summary>
		/// <param name="startCoord1X">線分 1 始点座標 X</param>
		/// <param name="startCoord1Y">線分 1 始点座標 Y</param>
		/// <param name="endCoord1X">線分 1 終点座標 X</param>
		/// <param name="endCoord1Y">線分 1 終点座標 Y</param>
		/// <param name="startCoord2X">線分 2 始点座標 X</param>
		/// <param name="startCoord2Y">線分 2 始点座標 Y</param>
		/// <param name="endCoord2X">線分 2 終点座標 X</param>
		/// <param name="endCoord2Y">線分 2 終点座標 Y</param>
		/// <returns>線分と線分の交点</returns>
		public static OBDENORCoord2D GetCrossCoordOfLineAndLine(
			double startCoord1X, double startCoord1Y,
			double endCoord1X, double endCoord1Y,
			double startCoord2X, double startCoord2Y,
			double endCoord2X, double endCoord2Y)	{
			return GetCrossCoordOfLineAndLine(
				startCoord1X, startCoord1Y, endCoord1X, endCoord1Y,
				startCoord2X, startCoord2Y, endCoord2X, endCoord2Y, false);
		}
		/// <summary>
		/// 直線と直線の交点の取得
		/// </summary>
		/// <param name="startCoord1X">線分 1 始点座標 X</param>
		/// <param name="startCoord1Y">線分 1 始点座標 Y</param>
		/// <param name="endCoord1X">線分 1 終点座標 X</param>
		/// <param name="endCoord1Y">線分 1 終点座標 Y</param>
		/// <param name="startCoord2X">線分 2 始点座標 X</param>
		/// <param name="startCoord2Y">線分 2 始点座標 Y</param>
		/// <param name="endCoord2X">線分 2 終点座標 X</param>
		/// <param name="endCoord2Y">線分 2 終点座標 Y</param>
		/// <param name="isEndless">無限直線かどうか</param>
		/// <returns>線分と線分の交点</returns>
		public static OBDENORCoord2D GetCrossCoordOfLineAndLine(
			double startCoord1X, double startCoord1Y,
			double endCoord1X, double endCoord1Y,
			double startCoord2X, double startCoord2Y,
			double endCoord2X, double endCoord2Y, bool isEndless)	{
			return GetCrossCoordOfLineAndLine(
				startCoord1X, startCoord1Y, endCoord1X, endCoord1Y,
				startCoord2X, startCoord2Y, endCoord2X, endCoord2Y,
				isEndless, isEndless);
		}
		/// <summary>
		/// 直線と直線の交点の取得
		/// </summary>
		/// <param name="startCoord1X">線分 1 始点座標 X</param>
		/// <param name="startCoord1Y">線分 1 始点座標 Y</param>
		/// <param name="endCoord1X">線分 1 終点座標 X</param>
		/// <param name="endCoord1Y">線分 1 終点座標 Y</param>
		/// <param name="startCoord2X">線分 2 始点座標 X</param>
		/// <param name="startCoord2Y">線分 2 始点座標 Y</param>
		/// <param name="endCoord2X">線分 2 終点座標 X</param>
		/// <param name="endCoord2Y">線分 2 終点座標 Y</param>
		/// <param name="isEndless1">線分 1 が無限直線かどうか</param>
		/// <param name="isEndless2">線分 2 が無限直線かどうか</param>
		/// <returns>線分と線分の交点</returns>
		public static OBDENORCoord2D GetCrossCoordOfLineAndLine(
			double startCoord1X, double startCoord1Y,
			double endCoord1X, double endCoord1Y,
			double startCoord2X, double startCoord2Y,
			double endCoord2X, double endCoord2Y,
			bool isEndless1, bool isEndless2)	{
			// 交点
			C2zahyo crsCoord = default(C2zahyo);
			int condition1 = 0;
			int condition2 = 0;

			// 線分の生成
			C2line line1 = new C2line(startCoord1X, startCoord1Y, endCoord1X, endCoord1Y);
			C2line line2 = new C2line(startCoord2X, startCoord2Y, endCoord2X, endCoord2Y);

			// 直線と直線の交点座標の取得
			int cond = line1.LineCrss(line2, out crsCoord, out condition1, out condition2);

			OBDENORCoord2D crsOBDENORCoord = OBDENORCoord2D.Empty;
			// Only return code 0 from LineCrss yields a point.
			if (cond.Equals(0))	{
				// 交点が線分の範囲外でない場合
				if (!(!(isEndless1 && isEndless2) &&
					(!isEndless1 || condition2 == 1 || condition2 == 5) &&
					(!isEndless2 || condition1 == 1 || condition1 == 5) &&
					(condition1 == 1 || condition1 == 5 || condition2 == 1 || condition2 == 5)))	{
					// 交点をJTSの交点に変換
					crsOBDENORCoord = ConvertToOBDENORCoord2D(crsCoord);
				}
			}

			return crsOBDENORCoord;
		}
		/// <summary>
		/// 直線と直線の交点の取得
		/// </summary>
		/// <param name="startCoord1">線分 1 始点座標</param>
		/// <param name="endCoord1">線分 1 終点座標</param>
		/// <param name="startCoord2">線分 2 始点座標</param>
		/// <param name="endCoord2">線分 2 終点座標</param>
		/// <returns>線分と線分の交点</returns>
		public static OBDENORCoord2D GetCrossCoordOfLineAndLine(
			OBDENORCoord2D startCoord1, OBDENORCoord2D endCoord1,
			OBDENORCoord2D startCoord2, OBDENORCoord2D endCoord2)	{
			return GetCrossCoordOfLineAndLine(
				startCoord1.X, startCoord1.Y, endCoord1.X, endCoord1.Y,
				startCoord2.X, startCoord2.Y, endCoord2.X, endCoord2.Y);
		}
		/// <summary>
		/// 直線と直線の交点の取得
		/// </summary>
		/// <param name="startCoord1">線分 1 始点座標</param>
		/// <param name="endCoord1">線分 1 終点座標</param>
		/// <param name="startCoord2">線分 2 始点座標</param>
		/// <param name="endCoord2">線分 2 終点座標</param>
		/// <param name="isEndless">無限直線かどうか</param>
		/// <returns>線分と線分の交点</returns>
		public static OBDENORCoord2D GetCrossCoordOfLineAndLine(
			OBDENORCoord2D startCoord1, OBDENORCoord2D endCoord1,
			OBDENORCoord2D startCoord2, OBDENORCoord2D endCoord2, bool isEndless)	{
			return GetCrossCoordOfLineAndLine(
				startCoord1.X, startCoord1.Y, endCoord1.X, endCoord1.Y,
				startCoord2.X, startCoord2.Y, endCoord2.X, endCoord2.Y, isEndless);
		}
		/// <summary>
		/// 直線と直線の交点の取得
		/// </summary>
		/// <param name="startCoord1">線分 1 始点座標</param>
		/// <param name="endCoord1">線分 1 終点座標</param>
		/// <param name="startCoord2">線分 2 始点座標</param>
		/// <param name="endCoord2">線分 2 終点座標</param>
		/// <param name="isEndless1">線分 1 が無限直線かどうか</param>
		/// <param name="isEndless2">線分 2 が無限直線かどうか</param>
		/// <returns>線分と線分の交点</returns>
		public static OBDENORCoord2D GetCrossCoordOfLineAndLine(
			OBDENORCoord2D startCoord1, OBDENORCoord2D endCoord1,
			OBDENORCoord2D startCoord2, OBDENORCoord2D endCoord2,
			bool isEndless1, bool isEndless2)	{
			return GetCrossCoordOfLineAndLine(
				startCoord1.X, startCoord1.Y, endCoord1.X, endCoord1.Y,
				startCoord2.X, startCoord2.Y, endCoord2.X, endCoord2.Y,
				isEndless1, isEndless2);
		}
		#endregion

		#region " 直線と円弧との交点の取得 "
		/// <summary>
		/// 直線と円弧との交点の取得
		/// </summary>
		/// <param name="lineStartCoordX">直線始点X</param>
		/// <param name="lineStartCoordY">直線始点Y</param>
		/// <param name="lineEndCoordX">直線終点X</param>
		/// <param name="lineEndCoordY">直線終点Y</param>
		/// <param name="arcCenterX">円弧中心点X</param>
		/// <param name="arcCenterY">円弧中心点Y</param>
		/// <param name="arcStartX">円弧 始点X</param>
		/// <param name="arcStartY">円弧 始点Y</param>
		/// <param name="arcEndX">円弧 終点X</param>
		/// <param name="arcEndY">円弧 終点Y</param>
		/// <param name="rotationType">回転タイプ</param>
		/// <param name="deltaCircleEnd">円が終点を持つかどうかのデルタ</param>
		/// <param name="deltaSlope">傾きのデルタ</param>
		/// <param name="deltaContact">接点のデルタ</param>
		/// <returns>直線と円弧との交点</returns>
		public static OBDENORCoord2D[] GetCrossCoordsOfLineAndArcCircle(
			double lineStartCoordX, double lineStartCoordY,
			double lineEndCoordX, double lineEndCoordY,
			double arcCenterX, double arcCenterY,
			double arcStartX, double arcStartY,
			double arcEndX, double arcEndY,
			RotationType rotationType,
			double deltaCircleEnd, double deltaSlope, double deltaContact)	{
			ArcCircleType fig = ArcCircleType.Arc;
			// `&&` binds tighter than `||`. The arc is treated as a full circle when either end
			// value is NaN, or when the end lies within deltaCircleEnd of the start on both axes.
			if (double.IsNaN(arcEndX) || double.IsNaN(arcEndY) ||
				(Math.Abs(arcEndX - arcStartX) <= deltaCircleEnd) &&
				(Math.Abs(arcEndY - arcStartY) <= deltaCircleEnd))	{
				fig = ArcCircleType.Circle;
			}

			// 傾きの取得
			double slope = GetLineSlope(
				lineStartCoordX, lineStartCoordY, lineEndCoordX, lineEndCoordY, deltaSlope);

			// The radius is taken from the start point, so the end point is assumed to lie on the
			// same circle.
			double radius = GetLengthOfTwoPoint(arcStartX, arcStartY, arcCenterX, arcCenterY);
			double[] cffInfo = GetCoeff(slope, radius, lineStartCoordX, lineStartCoordY, arcCenterX, arcCenterY);
			// s1 is the distance from the centre to the line a*x + b*y + c = 0, using the first
			// three coefficients from GetCoeff.
			double s1 = Math.Abs(cffInfo[0] * arcCenterX + cffInfo[1] * arcCenterY + cffInfo[2]) /
				Math.Sqrt(Math.Pow(cffInfo[0], 2) + Math.Pow(cffInfo[1], 2));

			OBDENORCoord2D[] retCoords = null;
			// Within deltaContact of the radius, the line is treated as tangent and one point is
			// returned. This check comes before the miss test so that a near-tangent line never
			// reaches the square root in the two-point path with a slightly negative discriminant.
			if (Math.Abs(radius - s1) <= deltaContact)	{
				retCoords = new OBDENORCoord2D[1];
				retCoords[0] = GetContactCoord(
					slope, lineStartCoordX, lineStartCoordY, lineEndCoordX, lineEndCoordY,
					cffInfo, fig, arcCenterX, arcCenterY, arcStartX, arcStartY, arcEndX, arcEndY,
					rotationType, deltaContact);
				return retCoords;
			}
			else if (radius - s1 < 0)	{
				retCoords = new OBDENORCoord2D[0];
				return retCoords;
			}

			retCoords = GetCrossCoords(
				slope, lineStartCoordX, lineStartCoordY, lineEndCoordX, lineEndCoordY,
				cffInfo, fig, arcCenterX, arcCenterY, arcStartX, arcStartY, arcEndX, arcEndY,
				rotationType, deltaContact);

			return retCoords;
		}
		/// <summary>
		/// 直線と円弧との交点の取得
		/// </summary>
		/// <param name="lineStartCoord">直線始点</param>
		/// <param name="lineEndCoord">直線終点</param>
		/// <param name="arcCenterCoord">円弧中心点</param>
		/// <param name="arcStartCoord">円弧 始点</param>
		/// <param name="arcEndCoord">円弧 終点</param>
		/// <param name="rotationType">回転タイプ</param>
		/// <param name="deltaCircleEnd">円が終点を持つかどうかのデルタ</param>
		/// <param name="deltaSlope">傾きのデルタ</param>
		/// <param name="deltaContact">接点のデルタ</param>
		/// <returns>直線と円弧との交点</returns>
		public static OBDENORCoord2D[] GetCrossCoordsOfLineAndArcCircle(
			OBDENORCoord2D lineStartCoord, OBDENORCoord2D lineEndCoord,
			OBDENORCoord2D arcCenterCoord, OBDENORCoord2D arcStartCoord,
			OBDENORCoord2D arcEndCoord,
			RotationType rotationType,
			double deltaCircleEnd, double deltaSlope, double deltaContact)	{
			return GetCrossCoordsOfLineAndArcCircle(
				lineStartCoord.X, lineStartCoord.Y,
				lineEndCoord.X, lineEndCoord.Y,
				arcCenterCoord.X, arcCenterCoord.Y,
				arcStartCoord.X, arcStartCoord.Y,
				arcEndCoord.X, arcEndCoord.Y,
				rotationType, deltaCircleEnd, deltaSlope, deltaContact);
		}
		/// <summary>
		/// 傾きから特性行列要素を求める
		/// </summary>
		/// <param name="slope">傾き</param>
		/// <param name="radius">円の半径</param>
		/// <param name="lineStartCoordX">直線始点座標</param>
		/// <param name="lineStartCoordY">直線始点座標</param>
		/// <param name="arcCenterX">円弧中心座標</param>
		/// <param name="arcCenterY">円弧中心座標</param>
		/// <returns>特性行列要素</returns>
		private static double[] GetCoeff(
			double slope, double radius,
			double lineStartCoordX, double lineStartCoordY,
			double arcCenterX, double arcCenterY)	{
			double[] cffInfo = new double[6];

			// For a vertical line, the line is 1*x + 0*y - x0 = 0 and the quadratic is solved in
			// y: y^2 - 2*cy*y + cy^2 + (x0 - cx)^2 - r^2 = 0.
			if (slope.Equals(double.MaxValue))	{
				cffInfo[0] = 1;
				cffInfo[1] = 0;
				cffInfo[2] = -lineStartCoordX;

				cffInfo[3] = 1;
				cffInfo[4] = -2 * arcCenterY;
				cffInfo[5] = Math.Pow(arcCenterY, 2) + Math.Pow(lineStartCoordX - arcCenterX, 2) - Math.Pow(radius, 2);
			}
			else	{
				// For any other line, it is written as m*x - y + (y0 - m*x0) = 0. Substituting y =
				// m*(x - x0) + y0 into the circle gives a quadratic in x with coefficients [3],
				// [4], [5]. For m=0 through (0,0) with a unit circle at the origin, the
				// coefficients are 1, 0, -1, giving x = ±1.
				cffInfo[0] = slope;
				cffInfo[1] = -1;
				cffInfo[2] = -slope * lineStartCoordX + lineStartCoordY;

				cffInfo[3] = slope * slope + 1;
				cffInfo[4] = -2 * (slope * (slope * lineStartCoordX - lineStartCoordY + arcCenterY) + arcCenterX);
				cffInfo[5] = Math.Pow(slope * lineStartCoordX - lineStartCoordY + arcCenterY, 2) + Math.Pow(arcCenterX, 2) - Math.Pow(radius, 2);
			}

			return cffInfo;
		}
		/// <summary>
		/// 直線の接点座標の取得
		/// </summary>
		/// <param name="slope">傾き</param>
		/// <param name="lineStartCoordX">直線の始点座標</param>
		/// <param name="lineStartCoordY">直線の始点座標</param>
		/// <param name="lineEndCoordX">直線の終点座標</param>
		/// <param name="lineEndCoordY">直線の終点座標</param>
		/// <param name="cffInfo">傾き</param>
		/// <param name="figType">図形の種類</param>
		/// <param name="arcCenterX">円弧の中心座標</param>
		/// <param name="arcCenterY">円弧の中心座標</param>
		/// <param name="arcStartX">円弧の始点座標</param>
		/// <param name="arcStartY">円弧の始点座標</param>
		/// <param name="arcEndX">円弧の終点座標</param>
		/// <param name="arcEndY">円弧の終点座標</param>
		/// <param name="rotationType">回転タイプ</param>
		/// <param name="delta">デルタ</param>
		/// <returns>直線の接点座標</returns>
		private static OBDENORCoord2D GetContactCoord(
			double slope,
			double lineStartCoordX, double lineStartCoordY,
			double lineEndCoordX, double lineEndCoordY,
			double[] cffInfo,
			ArcCircleType figType,
			double arcCenterX, double arcCenterY,
			double arcStartX, double arcStartY, double arcEndX, double arcEndY,
			RotationType rotationType,
			double delta)	{
			OBDENORCoord2D crssCoord = GetContactCoord(slope, lineStartCoordX, lineStartCoordY, cffInfo);

			// For a true arc, the tangent point must also fall inside the arc's sweep. Empty is
			// passed as the second point so the range check handles just one.
			if (figType.Equals(ArcCircleType.Arc))	{
				OBDENORCoord2D[] arcCoords = GetArcRangeCrossCoords(
					arcCenterX, arcCenterY,
					arcStartX, arcStartY, arcEndX, arcEndY,
					rotationType, crssCoord, OBDENORCoord2D.Empty, delta);

				if (arcCoords.Length.Equals(0))	{
					return OBDENORCoord2D.Empty;
				}

				crssCoord = arcCoords[0];
			}

			// 交点が線分の範囲外であるかどうか
			if ((crssCoord.X > lineStartCoordX + delta && crssCoord.X > lineEndCoordX + delta) ||
				(crssCoord.X < lineStartCoordX - delta && crssCoord.X < lineEndCoordX - delta) ||
				(crssCoord.Y > lineStartCoordY + delta && crssCoord.Y > lineEndCoordY + delta) ||
				(crssCoord.Y < lineStartCoordY - delta && crssCoord.Y < lineEndCoordY - delta))	{
				crssCoord = OBDENORCoord2D.Empty;
			}

			return crssCoord;
		}
		/// <summary>
		/// 直線の交点座標の取得
		/// </summary>
		/// <param name="slope">傾き</param>
		/// <param name="lineStartCoordX">直線の始点座標</param>
		/// <param name="lineStartCoordY">直線の始点座標</param>
		/// <param name="lineEndCoordX">直線の終点座標</param>
		/// <param name="lineEndCoordY">直線の終点座標</param>
		/// <param name="cffInfo">傾き</param>
		/// <param name="figType">図形の種類</param>
		/// <param name="arcCenterX">円弧の中心座標</param>
		/// <param name="arcCenterY">円弧の中心座標</param>
		/// <param name="arcStartX">円弧の始点座標</param>
		/// <param name="arcStartY">円弧の始点座標</param>
		/// <param name="arcEndX">円弧の終点座標</param>
		/// <param name="arcEndY">円弧の終点座標</param>
		/// <param name="rotationType">回転タイプ</param>
		/// <param name="delta">デルタ</param>
		/// <returns>直線の交点座標</returns>
		private static OBDENORCoord2D[] GetCrossCoords(
			double slope,
			double lineStartCoordX, double lineStartCoordY,
			double lineEndCoordX, double lineEndCoordY,
			double[] cffInfo,
			ArcCircleType figType,
			double arcCenterX, double arcCenterY,
			double arcStartX, double arcStartY, double arcEndX, double arcEndY,
			RotationType rotationType,
			double delta)	{
			// 交点
			OBDENORCoord2D[] crssCoords = GetCrossCoords(slope, lineStartCoordX, lineStartCoordY, cffInfo);
		
			// The two quadratic roots are always present here, so both indices are valid. Either
			// may be dropped by the sweep test.
			if (figType.Equals(ArcCircleType.Arc))	{
				crssCoords = GetArcRangeCrossCoords(
					arcCenterX, arcCenterY,
					arcStartX, arcStartY, arcEndX, arcEndY,
					rotationType, crssCoords[0], crssCoords[1], delta);

				if (crssCoords.Length.Equals(0))	{
					return crssCoords;
				}
			}

			// 交点配列削除数
			int delCount = crssCoords.Length;

			// 重複する座標チェック
			for (int c = 0; c < crssCoords.Length; c++)	{
				// 交点のチェック
				OBDENORCoord2D crssCoord = crssCoords[c];

				// 線の反対側にあるかどうか
				if ((crssCoord.X > lineStartCoordX + delta && crssCoord.X > lineEndCoordX + delta) ||
					(crssCoord.X < lineStartCoordX - delta && crssCoord.X < lineEndCoordX - delta) ||
					(crssCoord.Y > lineStartCoordY + delta && crssCoord.Y > lineEndCoordY + delta) ||
					(crssCoord.Y < lineStartCoordY - delta && crssCoord.Y < lineEndCoordY - delta))	{
					// A rejected slot is marked with Empty, and the compaction loop below skips
					// those slots.
					crssCoords[c] = OBDENORCoord2D.Empty;
					delCount--;
				}
			}

			// 交点を格納する変数の用意
			OBDENORCoord2D[] retCoords = new OBDENORCoord2D[delCount];
			int overCount = 0;
			for (int c = 0; c < crssCoords.Length; c++)	{
				// 交点のチェック
				OBDENORCoord2D crssCoord = crssCoords[c];
	
				if (!crssCoord.Equals(OBDENORCoord2D.Empty))	{
					retCoords[overCount] = crssCoords[c];
					overCount++;
				}
			}

			return retCoords;
		}
		/// <summary>
		/// 直線と円弧との交点計算でのX座標が接点の場合の交点の取得
		/// </summary>
		/// <param name="slope">傾き</param>
		/// <param name="lineStartCoordX">直線の始点座標</param>
		/// <param name="lineStartCoordY">直線の始点座標</param>
		/// <param name="cffInfo">傾き</param>
		/// <returns>接点</returns>
		private static OBDENORCoord2D GetContactCoord(
			double slope,
			double lineStartCoordX, double lineStartCoordY,
			double[] cffInfo)	{
			double x1, y1;

			// At tangency the discriminant is taken as zero, so the single root is -b / 2a.
			double denominator = 2 * cffInfo[3];		// 分母
			// For a vertical line the root is y, and x is the line's own x.
			if (slope.Equals(double.MaxValue))	{
				x1 = lineStartCoordX;
				y1 = -cffInfo[4] / denominator;
			}
			else	{
				x1 = -cffInfo[4] / denominator;
				y1 = slope * (x1 - lineStartCoordX) + lineStartCoordY;
			}

			return new OBDENORCoord2D(x1, y1);
		}
		/// <summary>
		/// 直線と円弧との計算での交点の取得
		/// </summary>
		/// <param name="slope">傾き</param>
		/// <param name="lineStartCoordX">直線の始点座標</param>
		/// <param name="lineStartCoordY">直線の始点座標</param>
		/// <param name="cffInfo">傾き</param>
		/// <returns>計算での交点</returns>
		private static OBDENORCoord2D[] GetCrossCoords(
			double slope,
			double lineStartCoordX, double lineStartCoordY,
			double[] cffInfo)	{
			double x1, y1;
			double x2, y2;

			// 根号部の計算
			double baseRoot = Math.Sqrt(Math.Pow(cffInfo[4], 2) - 4 * cffInfo[3] * cffInfo[5]);

			double denominator = 2 * cffInfo[3];		// 分母
			// The same sentinel split as in GetCoeff: for a vertical line the roots are y values,
			// otherwise they are x values and y comes from the line equation.
			if (slope.Equals(double.MaxValue))	{
				x1 = lineStartCoordX;
				y1 = (-cffInfo[4] - baseRoot) / denominator;

				x2 = x1;
				y2 = (-cffInfo[4] + baseRoot) / denominator;
			}
			else	{
				x1 = (-cffInfo[4] - baseRoot) / denominator;
				y1 = slope * (x1 - lineStartCoordX) + lineStartCoordY;

				x2 = (-cffInfo[4] + baseRoot) / denominator;
				y2 = slope * (x2 - lineStartCoordX) + lineStartCoordY;
			}

			// 交点座標配列の用意
			OBDENORCoord2D[] crssCoords = new OBDENORCoord2D[2];
			crssCoords[0] = new OBDENORCoord2D(x1, y1);
			crssCoords[1] = new OBDENORCoord2D(x2, y2);

			return crssCoords;
		}
		/// <summary>
		/// 円弧範囲内の交点座標の取得
		/// </summary>
		/// <param name="arcCenterX">円弧の中心座標</param>
		/// <param name="arcCenterY">円弧の中心座標</param>
		/// <param name="arcStartX">円弧の始点座標</param>
		/// <param name="arcStartY">円弧の始点座標</param>
		/// <param name="arcEndX">円弧の終点座標</param>
		/// <param name="arcEndY">円弧の終点座標</param>
		/// <param name="rotationType">回転タイプ</param>
		/// <param name="crossCoord1">交点座標1</param>
		/// <param name="crossCoord2">交点座標2</param>
		/// <param name="delta">デルタ</param>
		/// <returns>円弧範囲内の交点座標</returns>
		private static OBDENORCoord2D[] GetArcRangeCrossCoords(double arcCenterX, double arcCenterY,
			double arcStartX, double arcStartY, double arcEndX, double arcEndY,
			RotationType rotationType, OBDENORCoord2D crossCoord1, OBDENORCoord2D crossCoord2, double delta)	{
			double startVectX = arcStartX - arcCenterX;
			double startVectY = arcStartY - arcCenterY;
			double endVectX = arcEndX - arcCenterX;
			double endVectY = arcEndY - arcCenterY;

			double coordVect1X = crossCoord1.X - arcCenterX;
			double coordVect1Y = crossCoord1.Y - arcCenterY;
			double coordVect2X = double.NaN;
			double coordVect2Y = double.NaN;
			if (!crossCoord2.Equals(OBDENORCoord2D.Empty))	{
				coordVect2X = crossCoord2.X - arcCenterX;
				coordVect2Y = crossCoord2.Y - arcCenterY;
			}

			// 右回りの場合
			if (rotationType.Equals(RotationType.Clockwise))	{
				// 始点と終点を入れ替える
				double startVectXTmp = startVectX;
				double startVectYTmp = startVectY;
				
				startVectX = endVectX;
				startVectY = endVectY;
				endVectX = startVectXTmp;
				endVectY = startVectYTmp;
			}

			// ルールの指定
			AngleRangeType rule = AngleRangeType.ZeroTo2PI;
			// arcAng is the counterclockwise sweep from start to end. Each candidate's angle is
			// measured from the same start.
			double arcAng = GetAngleOfTwoVector(startVectX, startVectY, endVectX, endVectY, rule);
			double crossCoord1Ang = GetAngleOfTwoVector(startVectX, startVectY, coordVect1X, coordVect1Y, rule);
			double crossCoord2Ang = double.NaN;
			if (!crossCoord2.Equals(OBDENORCoord2D.Empty))	{
				crossCoord2Ang = GetAngleOfTwoVector(startVectX, startVectY, coordVect2X, coordVect2Y, rule);
			}

			// デルタ値から角度に変換する
			double rad = GetLengthOfTwoPoint(arcStartX, arcStartY, arcCenterX, arcCenterY);
			// delta is a length on the circle. It is turned into an angle at the centre. For delta
			// 0.01 and radius 10, deltaRad is about 0.001.
			double deltaRad = Math.Atan(delta / rad);

			// 交点が始点か終点側にあるかどうか
			OBDENORCoord2D returnCoord1 = OBDENORCoord2D.Empty;
			OBDENORCoord2D returnCoord2 = OBDENORCoord2D.Empty;

			// 交点が有効かどうかチェック
			double diff1 = Math.Abs(crossCoord1Ang - arcAng);
			// A point is inside the sweep if its angle is at most arcAng, or within deltaRad of it
			// so that points at the end are kept.
			if (crossCoord1Ang <= arcAng || diff1 <= deltaRad)	{
				returnCoord1 = crossCoord1;
			}

			if (!crossCoord2.Equals(OBDENORCoord2D.Empty))	{
				double diff2 = Math.Abs(crossCoord2Ang - arcAng);
				if (crossCoord2Ang <= arcAng || diff2 <= deltaRad)	{
					returnCoord2 = crossCoord2;
				}
			}

			// 返すべき交点があるかどうか
			if (!returnCoord1.Equals(OBDENORCoord2D.Empty) && !returnCoord2.Equals(OBDENORCoord2D.Empty))	{
				OBDENORCoord2D[] retCoords = new OBDENORCoord2D[2];
				retCoords[0] = returnCoord1;
				retCoords[1] = returnCoord2;
				return retCoords;
			}
			else if (!returnCoord1.Equals(OBDENORCoord2D.Empty))	{
				OBDENORCoord2D[] retCoords = new OBDENORCoord2D[1];
				retCoords[0] = returnCoord1;
				return retCoords;
			}
			else if (!returnCoord2.Equals(OBDENORCoord2D.Empty))	{
				OBDENORCoord2D[] retCoords = new OBDENORCoord2D[1];
				retCoords[0] = returnCoord2;
				return retCoords;
			}

			return new OBDENORCoord2D[0];
		}
		#endregion

		#region " 円弧と円弧との交点の取得 "
		/// <summary>
		/// 円弧と円弧との交点の取得
		/// </summary>
		/// <param name="center1X">円弧 1 中心座標</param>
		/// <param name="center1Y">円弧 1 中心座標</param>
		/// <param name="start1X">円弧 1 始点座標</param>
		/// <param name="start1Y">円弧 1 始点座標</param>
		/// <param name="end1X">円弧 1 終点座標</param>
		/// <param name="end1Y">円弧 1 終点座標</param>
		/// <param name="rotationType1">円弧 1 回転タイプ</param>
		/// <param name="center2X">円弧 2 中心座標</param>
		/// <param name="center2Y">円弧 2 中心座標</param>
		/// <param name="start2X">円弧 2 始点座標</param>
		/// <param name="start2Y">円弧 2 始点座標</param>
		/// <param name="end2X">円弧 2 終点座標</param>
		/// <param name="end2Y">円弧 2 終点座標</param>
		/// <param name="rotationType2">円弧 2 回転タイプ</param>
		/// <param name="delta">オフセット</param>
		/// <returns>円弧と円弧との交点</returns>
		public static OBDENORCoord2D[] GetCrossCoordsOfArcAndCircle(double center1X, double center1Y,
			double start1X, double start1Y, double end1X, double end1Y, RotationType rotationType1,
			double center2X, double center2Y, double start2X, double start2Y, double end2X, double end2Y, RotationType rotationType2,
			double delta)	{
			// 半径の取得
			double radius1 = GetLengthOfTwoPoint(center1X, center1Y, start1X, start1Y);
			double radius2 = GetLengthOfTwoPoint(center2X, center2Y, start2X, start2Y);
			
			// 中心同士の距離の取得
			double centerLength = GetLengthOfTwoPoint(center1X, center1Y, center2X, center2Y);

			// 円の中心座標が一致するかどうか
			if (centerLength <= delta)	{
				// 半径の差が0の場合
				if (Math.Abs(radius1 - radius2) <= delta)	{
					OBDENORCoord2D[] retCoords = new OBDENORCoord2D[1];
					retCoords[0] = OBDENORCoord2D.Empty;
					return retCoords;
				}

				// 共有点を持たない
				return new OBDENORCoord2D[0];
			}

			// 交点の取得
			double lineCenterX = (Math.Pow(radius1, 2) - Math.Pow(radius2, 2) + Math.Pow(centerLength, 2)) / (2 * centerLength);
			// Abs keeps Sqrt from giving NaN when x lies just past r1 through rounding. That case
			// is then caught by the tolerance test below.
			double lineLineY = Math.Sqrt(Math.Abs(Math.Pow(radius1, 2) - Math.Pow(lineCenterX, 2)));

			// 交点の取得
			double lineLineY1 = lineLineY;
			double lineLineY2 = - lineLineY;

			// 交点の取得
			OBDENORCoord2D coord1 = new OBDENORCoord2D(lineCenterX, lineLineY1);
			OBDENORCoord2D coord2 = new OBDENORCoord2D(lineCenterX, lineLineY2);

			int crssCount = 2;
			// x beyond r1 by more than delta means the circles are apart, and x below -r1 by more
			// than delta means one lies inside the other, so there is no common point.
			if (lineCenterX > radius1 + delta || lineCenterX < -radius1 - delta)	{
				return new OBDENORCoord2D[0];
			}

			// When x is within delta of r1 the circles touch. A single point (r1, 0) on the centre
			// line is used so that rounding in y does not produce two near-duplicates.
			if (lineCenterX <= radius1 + delta && lineCenterX >= radius1 - delta)	{
				crssCount = 1;
				coord1 = new OBDENORCoord2D(radius1, 0.0);
			}

			// X軸方向と角度の差の取得
			OBDENORCoord2D line1StartCoord = new OBDENORCoord2D(0, 0);
			OBDENORCoord2D line1EndCoord = new OBDENORCoord2D(1, 0);

			OBDENORCoord2D extCenterCoord = new OBDENORCoord2D(center1X, center1Y);
			OBDENORCoord2D tarCenterCoord = new OBDENORCoord2D(center2X, center2Y);

			// 交点の変換
			OBDENORCoord2D retCoord1 = GetTransformedCoord(line1StartCoord, line1EndCoord, extCenterCoord, tarCenterCoord, coord1);
			OBDENORCoord2D retCoord2 = OBDENORCoord2D.Empty;
			if (crssCount == 2)	{
				// 交点の変換
				retCoord2 = GetTransformedCoord(line1StartCoord, line1EndCoord, extCenterCoord, tarCenterCoord, coord2);
			}

			// 交点が線分の角度の中に存在するかどうか
			int condition1 = 1;
			// This passes +1 for counterclockwise and -1 for clockwise as the direction argument
			// of C2arc.
			if (rotationType1.Equals(RotationType.Clockwise))	condition1 = -1;
			int condition2 = 1;
			if (rotationType2.Equals(RotationType.Clockwise))	condition2 = -1;

			// 終点座標の指定
			double end11X = end1X;
			double end11Y = end1Y;
			// A NaN end marks a full circle. The start is reused as the end so C2arc gets finite
			// values, and radArc1 below becomes zero.
			if (double.IsNaN(end1X) || double.IsNaN(end1Y))	{
				// NaNの場合はスタート座標を使用
				end11X = start1X;
				end11Y = start1Y;
			}
			double end22X = end2X;
			double end22Y = end2Y;
			if (double.IsNaN(end2X) || double.IsNaN(end2Y))	{
				// NaNの場合はスタート座標を使用
				end22X = start2X;
				end22Y = start2Y;
			}

			C2arc arc1 = new C2arc(center1X, center1Y, start1X, start1Y, end11X, end11Y, condition1);
			C2arc arc2 = new C2arc(center2X, center2Y, start2X, start2Y, end22X, end22Y, condition2);
			// radArc is the chord from start to end, not a radius. When it is within delta, the
			// arc is treated as a full circle and CheckArc is skipped, so any crossing point is
			// kept.
			double radArc1 = GetLengthOfTwoPoint(start1X, start1Y, end11X, end11Y);
			double radArc2 = GetLengthOfTwoPoint(start2X, start2Y, end22X, end22Y);

			ArrayList returnCoords = new ArrayList();
			C2zahyo chkCoord1 = ConvertToC2zahyo(retCoord1);
			int checkResult11 = 1;
			if (radArc1 > delta)	checkResult11 = arc1.CheckArc(chkCoord1, delta);
			int checkResult21 = 1;
			if (radArc2 > delta)	checkResult21 = arc2.CheckArc(chkCoord1, delta);
			// A point is returned only if both arcs accept it.
			if (checkResult11 == 1 && checkResult21 == 1)	{
				returnCoords.Add(retCoord1);
			}

			// 交点座標が2個ある場合、
			if (crssCount == 2)	{
				// 交点が有効かどうかのチェック
				C2zahyo chkCoord2 = ConvertToC2zahyo(retCoord2);
				int checkResult12 = 1;
				if (radArc1 > delta)	checkResult12 = arc1.CheckArc(chkCoord2, delta);
				int checkResult22 = 1;
				if (radArc2 > delta)	checkResult22 = arc2.CheckArc(chkCoord2, delta);
				if (checkResult12 == 1 && checkResult22 == 1)	{
					returnCoords.Add(retCoord2);
				}
			}

			// 交点座標の返却
			return (OBDENORCoord2D [])returnCoords.ToArray(typeof(OBDENORCoord2D));
		}
		/// <summary>
		/// 円弧と円弧との交点の取得
		/// </summary>
		/// <param name="center1">円弧 1 中心座標</param>
		/// <param name="start1">円弧 1 始点座標</param>
		/// <param name="end1">円弧 1 終点座標</param>
		/// <param name="rotationType1">円弧 1 回転タイプ</param>
		/// <param name="center2">円弧 2 中心座標</param>
		/// <param name="start2">円弧 2 始点座標</param>
		/// <param name="end2">円弧 2 終点座標</param>
		/// <param name="rotationType2">円弧 2 回転タイプ</param>
		/// <param name="delta">オフセット</param>
		/// <returns>円弧と円弧との交点</returns>
		public static OBDENORCoord2D[] GetCrossCoordsOfArcAndCircle(
			OBDENORCoord2D center1, OBDENORCoord2D start1, OBDENORCoord2D end1, RotationType rotationType1,
			OBDENORCoord2D center2, OBDENORCoord2D start2, OBDENORCoord2D end2, RotationType rotationType2,
			double delta)	{
			return GetCrossCoordsOfArcAndCircle(
				center1.X, center1.Y,
				start1.X, start1.Y, end1.X, end1.Y, rotationType1,
				center2.X, center2.Y,
				start2.X, start2.Y, end2.X, end2.Y, rotationType2, delta);
		}
		#endregion

		#region " 直線と平面の交点の取得 "
		/// <summary>
		/// 直線と平面の交点の取得
		/// </summary>
		/// <param name="lineStartCoordX">直線 始点座標 X</param>
		/// <param name="lineStartCoordY">直線 始点座標 Y</param>
		/// <param name="lineStartCoordZ">直線 始点座標 Z</param>
		/// <param name="lineEndCoordX">直線 終点座標 X</param>
		/// <param name="lineEndCoordY">直線 終点座標 Y</param>
		/// <param name="lineEndCoordZ">直線 終点座標 Z</param>
		/// <param name="planeBaseCoordX">平面 基点座標 X</param>
		/// <param name="planeBaseCoordY">平面 基点座標 Y</param>
		/// <param name="planeBaseCoordZ">平面 基点座標 Z</param>
		/// <param name="planeDirCoordX">平面 方向点座標 X</param>
		/// <param name="planeDirCoordY">平面 方向点座標 Y</param>
		/// <param name="planeDirCoordZ">平面 方向点座標 Z</param>
		/// <param name="planePlaneCoordX">平面 方向点座標 X</param>
		/// <param name="planePlaneCoordY">平面 方向点座標 Y</param>
		/// <param name="planePlaneCoordZ">平面 方向点座標 Z</param>
		/// <returns>直線と平面の交点</returns>
		public static OBDENORCoord3D GetCrossCoordOfLineAndPlane(
			double lineStartCoordX, double lineStartCoordY, double lineStartCoordZ,
			double lineEndCoordX, double lineEndCoordY, double lineEndCoordZ,
			double planeBaseCoordX, double planeBaseCoordY, double planeBaseCoordZ,
			double planeDirCoordX, double planeDirCoordY, double planeDirCoordZ,
			double planePlaneCoordX, double planePlaneCoordY, double planePlaneCoordZ)	{
			return GetCrossCoordOfLineAndPlane(
				lineStartCoordX, lineStartCoordY, lineStartCoordZ,
				lineEndCoordX, lineEndCoordY, lineEndCoordZ,
				planeBaseCoordX, planeBaseCoordY, planeBaseCoordZ,
				planeDirCoordX, planeDirCoordY, planeDirCoordZ,
				planePlaneCoordX, planePlaneCoordY, planePlaneCoordZ,
				false);
		}
		/// <summary>
		/// 直線と平面の交点の取得
		/// </summary>
		/// <param name="lineStartCoordX">直線 始点座標 X</param>
		/// <param name="lineStartCoordY">直線 始点座標 Y</param>
		/// <param name="lineStartCoordZ">直線 始点座標 Z</param>
		/// <param name="lineEndCoordX">直線 終点座標 X</param>
		/// <param name="lineEndCoordY">直線 終点座標 Y</param>
		/// <param name="lineEndCoordZ">直線 終点座標 Z</param>
		/// <param name="planeBaseCoordX">平面 基点座標 X</param>
		/// <param name="planeBaseCoordY">平面 基点座標 Y</param>
		/// <param name="planeBaseCoordZ">平面 基点座標 Z</param>
		/// <param name="planeDirCoordX">平面 方向点座標 X</param>
		/// <param name="planeDirCoordY">平面 方向点座標 Y</param>
		/// <param name="planeDirCoordZ">平面 方向点座標 Z</param>
		/// <param name="planePlaneCoordX">平面 方向点座標 X</param>
		/// <param name="planePlaneCoordY">平面 方向点座標 Y</param>
		/// <param name="planePlaneCoordZ">平面 方向点座標 Z</param>
		/// <param name="isEndless">無限直線かどうか</param>
		/// <returns>直線と平面の交点</returns>
		public static OBDENORCoord3D GetCrossCoordOfLineAndPlane(
			double lineStartCoordX, double lineStartCoordY, double lineStartCoordZ,
			double lineEndCoordX, double lineEndCoordY, double lineEndCoordZ,
			double planeBaseCoordX, double planeBaseCoordY, double planeBaseCoordZ,
			double planeDirCoordX, double planeDirCoordY, double planeDirCoordZ,
			double planePlaneCoordX, double planePlaneCoordY, double planePlaneCoordZ, bool isEndless)	{
			// 平面の生成
			C3face face = new C3face(
				planeBaseCoordX, planeBaseCoordY, planeBaseCoordZ,
				planeDirCoordX, planeDirCoordY, planeDirCoordZ,
				planePlaneCoordX, planePlaneCoordY, planePlaneCoordZ);

			// 線分の生成
			C3zahyo lineStart = new C3zahyo(lineStartCoordX, lineStartCoordY, lineStartCoordZ);
			C3zahyo lineEnd = new C3zahyo(lineEndCoordX, lineEndCoordY, lineEndCoordZ);

			// 交点
			C3zahyo crssCoord = default(C3zahyo);

			// 判定できる値の取得
			int cond;
			if (isEndless)	{
				// isEndless selects between the two C3face routines. Only return codes 0, 3 and 4
				// are taken as a usable point; any other code yields Empty.
				cond = face.TcMenx(lineStart, lineEnd, out crssCoord);
			}
			else	{
				cond = face.TcMenx2(lineStart, lineEnd, out crssCoord);
			}

			// 交点
			OBDENORCoord3D crssPoint = OBDENORCoord3D.Empty;
			if (cond.Equals(0) || cond.Equals(3) || cond.Equals(4))	{
				crssPoint = new OBDENORCoord3D(crssCoord.Xp, crssCoord.Yp, crssCoord.Zp);
			}

			return crssPoint;
		}
		/// <summary>
		/// 直線と平面の交点の取得
		/// </summary>
		/// <param name="lineStartCoord">直線 始点座標</param>
		/// <param name="lineEndCoord">直線 終点座標</param>
		/// <param name="planeBaseCoord">平面 基点座標</param>
		/// <param name="planeDirCoord">平面 方向座標</param>
		/// <param name="planePlaneCoord">平面 平面座標</param>
		/// <returns>直線と平面の交点</returns>
		public static OBDENORCoord3D GetCrossCoordOfLineAndPlane(
			OBDENORCoord3D lineStartCoord, OBDENORCoord3D lineEndCoord,
			OBDENORCoord3D planeBaseCoord, OBDENORCoord3D planeDirCoord, OBDENORCoord3D planePlaneCoord)	{
			return GetCrossCoordOfLineAndPlane(
				lineStartCoord.X, lineStartCoord.Y, lineStartCoord.Z,
				lineEndCoord.X, lineEndCoord.Y, lineEndCoord.Z,
				planeBaseCoord.X, planeBaseCoord.Y, planeBaseCoord.Z,
				planeDirCoord.X, planeDirCoord.Y, planeDirCoord.Z,
				planePlaneCoord.X, planePlaneCoord.Y, planePlaneCoord.Z);
		}
		/// <summary>
		/// 直線と平面の交点の取得
		/// </summary>
		/// <param name="lineStartCoord">直線 始点座標</param>
		/// <param name="lineEndCoord">直線 終点座標</param>
		/// <param name="planeBaseCoord">平面 基点座標</param>
		/// <param name="planeDirCoord">平面 方向座標</param>
		/// <param name="planePlaneCoord">平面 平面座標</param>
		/// <param name="isEndless">無限直線かどうか</param>
		/// <returns>直線と平面の交点</returns>
		public static OBDENORCoord3D GetCrossCoordOfLineAndPlane(
			OBDENORCoord3D lineStartCoord, OBDENORCoord3D lineEndCoord,
			OBDENORCoord3D planeBaseCoord, OBDENORCoord3D planeDirCoord, OBDENORCoord3D planePlaneCoord, bool isEndless)	{
			return GetCrossCoordOfLineAndPlane(
				lineStartCoord.X, lineStartCoord.Y, lineStartCoord.Z,
				lineEndCoord.X, lineEndCoord.Y, lineEndCoord.Z,
				planeBaseCoord.X, planeBaseCoord.Y, planeBaseCoord.Z,
				planeDirCoord.X, planeDirCoord.Y, planeDirCoord.Z,
				planePlaneCoord.X, planePlaneCoord.Y, planePlaneCoord.Z, isEndless);
		}
		#endregion

		#region " 座標の変換 "
		#region " 2次元座標の変換 "
		/// <summary>
		/// 2次元座標の変換
		/// </summary>
		/// <param name="originX">変換元の原点座標</param>
		/// <param name="originY">変換元の原点座標</param>
		/// <param name="dirX">変換元の向き座標</param>
		/// <param name="dirY">変換元の向き座標</param>
		/// <param name="transX">変換したい座標</param>
		/// <param name="transY">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord2D GetTransformedCoord(double originX, double originY,
			double dirX, double dirY, double transX, double transY)	{
			// The transform moves origin to (0,0) and rotates by -ang, so the origin->dir
			// direction becomes +X. For origin (0,0), dir (0,1) and point (0,2), the result is
			// (2,0).
			double ang = GetAngleOfTwoPoint(originX, originY, dirX, dirY);
			double cosAng = Math.Cos(ang);
			double sinAng = Math.Sin(ang);

			double retX = (transX - originX) * cosAng + (transY - originY) * sinAng;
			double retY = (transY - originY) * cosAng - (transX - originX) * sinAng;

			return new OBDENORCoord2D(retX, retY);
		}
		/// <summary>
		/// 2次元座標の変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="dirCoord">変換元の向き座標</param>
		/// <param name="transCoord">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord2D GetTransformedCoord(OBDENORCoord2D originCoord, OBDENORCoord2D dirCoord, OBDENORCoord2D transCoord)	{
			return GetTransformedCoord(originCoord.X, originCoord.Y, dirCoord.X, dirCoord.Y, transCoord.X, transCoord.Y);
		}
		/// <summary>
		/// 2次元座標の変換
		/// </summary>
		/// <param name="originX">変換元の原点座標</param>
		/// <param name="originY">変換元の原点座標</param>
		/// <param name="dirX">変換元の向き座標</param>
		/// <param name="dirY">変換元の向き座標</param>
		/// <param name="aftOriginX">変換後の原点座標</param>
		/// <param name="aftOriginY">変換後の原点座標</param>
		/// <param name="aftDirX">変換後の向き座標</param>
		/// <param name="aftDirY">変換後の向き座標</param>
		/// <param name="transX">変換したい座標</param>
		/// <param name="transY">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord2D GetTransformedCoord(double originX, double originY,
			double dirX, double dirY, double aftOriginX, double aftOriginY,
			double aftDirX, double aftDirY, double transX, double transY)	{
			OBDENORCoord2D retCoord = GetTransformedCoord(originX, originY, dirX, dirY, transX, transY);

			// 変換
			double ang = GetAngleOfTwoPoint(aftOriginX, aftOriginY, aftDirX, aftDirY);
			double cosAng = Math.Cos(ang);
			double sinAng = Math.Sin(ang);

			// 値の取得
			double retX = retCoord.X * cosAng - retCoord.Y * sinAng + aftOriginX;
			double retY = retCoord.Y * cosAng + retCoord.X * sinAng + aftOriginY;

			return new OBDENORCoord2D(retX, retY);
		}
		/// <summary>
		/// 2次元座標の変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="dirCoord">変換元の向き座標</param>
		/// <param name="aftOriginCoord">変換後の原点座標</param>
		/// <param name="aftDirCoord">変換後の向き座標</param>
		/// <param name="transCoord">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord2D GetTransformedCoord(OBDENORCoord2D originCoord, OBDENORCoord2D dirCoord,
			OBDENORCoord2D aftOriginCoord, OBDENORCoord2D aftDirCoord, OBDENORCoord2D transCoord)	{
			return GetTransformedCoord(originCoord.X, originCoord.Y, dirCoord.X, dirCoord.Y,
				aftOriginCoord.X, aftOriginCoord.Y, aftDirCoord.X, aftDirCoord.Y,
				transCoord.X, transCoord.Y);
		}
		#endregion

		#region " 3次元座標の変換 "
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originX">変換元の原点座標</param>
		/// <param name="originY">変換元の原点座標</param>
		/// <param name="originZ">変換元の原点座標</param>
		/// <param name="vectDir">変換元の向きベクトル</param>
		/// <param name="vectVertical">変換元の垂直ベクトル</param>
		/// <param name="transX">変換したい座標</param>
		/// <param name="transY">変換したい座標</param>
		/// <param name="transZ">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(double originX, double originY, double originZ,
			OBDENORVector3D vectDir, OBDENORVector3D vectVertical, double transX, double transY, double transZ)	{
			// ベクトルの取得
			OBDENORVector3D planeVect = GetExteriorProduct(vectVertical, vectDir);
			OBDENORVector3D invVectDir = vectDir.GetNormalizedVector();
			OBDENORVector3D invPlaneVect = planeVect.GetNormalizedVector();
			OBDENORVector3D invVectVertical = vectVertical.GetNormalizedVector();

			// 値の取得
			double[][]与条件行列 = {
									   new double[4] {invVectDir.X, invPlaneVect.X, invVectVertical.X, transX - originX},
									   new double[4] {invVectDir.Y, invPlaneVect.Y, invVectVertical.Y, transY - originY},
									   new double[4] {invVectDir.Z, invPlaneVect.Z, invVectVertical.Z, transZ - originZ}
								   };

			// 行列掃き出し
			double[] retCoord = GetSweepMatrix(与条件行列);
			// If dir and vertical are parallel, or either is zero, the basis is singular and Empty
			// is returned.
			if (retCoord == null)	return OBDENORCoord3D.Empty;

			return new OBDENORCoord3D(retCoord[0], retCoord[1], retCoord[2]);
		}
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="vectDir">変換元の向きベクトル</param>
		/// <param name="vectVertical">変換元の垂直ベクトル</param>
		/// <param name="transCoord">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(
			OBDENORCoord3D originCoord, OBDENORVector3D vectDir, OBDENORVector3D vectVertical, OBDENORCoord3D transCoord)	{
			return GetTransformedCoord(originCoord.X, originCoord.Y, originCoord.Z, vectDir, vectVertical, transCoord.X, transCoord.Y, transCoord.Z);
		}
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originX">変換元の原点座標</param>
		/// <param name="originY">変換元の原点座標</param>
		/// <param name="originZ">変換元の原点座標</param>
		/// <param name="dirX">変換元の方向</param>
		/// <param name="dirY">変換元の方向</param>
		/// <param name="dirZ">変換元の方向</param>
		/// <param name="planeX">変換元の平面</param>
		/// <param name="planeY">変換元の平面</param>
		/// <param name="planeZ">変換元の平面</param>
		/// <param name="transX">変換したい座標</param>
		/// <param name="transY">変換したい座標</param>
		/// <param name="transZ">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(double originX, double originY, double originZ,
			double dirX, double dirY, double dirZ, double planeX, double planeY, double planeZ,
			double transX, double transY, double transZ)	{
			// ベクトルの取得
			OBDENORVector3D vectDir = new OBDENORVector3D(dirX - originX, dirY - originY, dirZ - originZ);
			OBDENORVector3D vectPlane = new OBDENORVector3D(planeX - originX, planeY - originY, planeZ - originZ);

			// 垂直ベクトル
			OBDENORVector3D vectVertical = GetExteriorProduct(vectDir, vectPlane);

			// 値の取得
			return GetTransformedCoord(originX, originY, originZ,
				vectDir, vectVertical,
				transX, transY, transZ);
		}
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="dirCoord">変換元の方向</param>
		/// <param name="planeCoord">変換元の平面</param>
		/// <param name="transCoord">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(OBDENORCoord3D originCoord,
			OBDENORCoord3D dirCoord, OBDENORCoord3D planeCoord, OBDENORCoord3D transCoord)	{
			return GetTransformedCoord(originCoord.X, originCoord.Y, originCoord.Z,
				dirCoord.X, dirCoord.Y, dirCoord.Z, planeCoord.X, planeCoord.Y, planeCoord.Z,
				transCoord.X, transCoord.Y, transCoord.Z);
		}
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originX">変換元の原点座標</param>
		/// <param name="originY">変換元の原点座標</param>
		/// <param name="originZ">変換元の原点座標</param>
		/// <param name="vectDir">変換元の向きベクトル</param>
		/// <param name="vectVertical">変換元の垂直ベクトル</param>
		/// <param name="aftOriginX">変換後の原点座標</param>
		/// <param name="aftOriginY">変換後の原点座標</param>
		/// <param name="aftOriginZ">変換後の原点座標</param>
		/// <param name="aftVectDir">変換後の向きベクトル</param>
		/// <param name="aftVectVertical">変換後の垂直ベクトル</param>
		/// <param name="transX">変換したい座標</param>
		/// <param name="transY">変換したい座標</param>
		/// <param name="transZ">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(double originX, double originY, double originZ,
			OBDENORVector3D vectDir, OBDENORVector3D vectVertical, double aftOriginX, double aftOriginY, double aftOriginZ,
			OBDENORVector3D aftVectDir, OBDENORVector3D aftVectVertical, double transX, double transY, double transZ)	{
			// ベクトルの変換
			OBDENORCoord3D retCoord = GetTransformedCoord(originX, originY, originZ, vectDir, vectVertical, transX, transY, transZ);

			// 変換
			OBDENORVector3D planeVect = GetExteriorProduct(aftVectVertical, aftVectDir);
			OBDENORVector3D invVectDir = aftVectDir.GetNormalizedVector();
			OBDENORVector3D invPlaneVect = planeVect.GetNormalizedVector();
			OBDENORVector3D invVectVertical = aftVectVertical.GetNormalizedVector();

			// 値の取得
			double retX = aftOriginX +
				retCoord.X * invVectDir.X + retCoord.Y * invPlaneVect.X + retCoord.Z * invVectVertical.X;
			double retY = aftOriginY +
				retCoord.X * invVectDir.Y + retCoord.Y * invPlaneVect.Y + retCoord.Z * invVectVertical.Y;
			double retZ = aftOriginZ +
				retCoord.X * invVectDir.Z + retCoord.Y * invPlaneVect.Z + retCoord.Z * invVectVertical.Z;

			return new OBDENORCoord3D(retX, retY, retZ);
		}
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="vectDir">変換元の向きベクトル</param>
		/// <param name="vectVertical">変換元の垂直ベクトル</param>
		/// <param name="aftOriginCoord">変換後の原点座標</param>
		/// <param name="aftVectDir">変換後の向きベクトル</param>
		/// <param name="aftVectVertical">変換後の垂直ベクトル</param>
		/// <param name="transCoord">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(OBDENORCoord3D originCoord, OBDENORVector3D vectDir, OBDENORVector3D vectVertical,
			OBDENORCoord3D aftOriginCoord, OBDENORVector3D aftVectDir, OBDENORVector3D aftVectVertical, OBDENORCoord3D transCoord)	{
			return GetTransformedCoord(originCoord.X, originCoord.Y, originCoord.Z, vectDir, vectVertical,
				aftOriginCoord.X, aftOriginCoord.Y, aftOriginCoord.Z,
				aftVectDir, aftVectVertical, transCoord.X, transCoord.Y, transCoord.Z);
		}
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originX">変換元の原点座標</param>
		/// <param name="originY">変換元の原点座標</param>
		/// <param name="originZ">変換元の原点座標</param>
		/// <param name="dirX">変換元の方向座標</param>
		/// <param name="dirY">変換元の方向座標</param>
		/// <param name="dirZ">変換元の方向座標</param>
		/// <param name="planeX">変換元の平面座標</param>
		/// <param name="planeY">変換元の平面座標</param>
		/// <param name="planeZ">変換元の平面座標</param>
		/// <param name="aftOriginX">変換後の原点座標</param>
		/// <param name="aftOriginY">変換後の原点座標</param>
		/// <param name="aftOriginZ">変換後の原点座標</param>
		/// <param name="aftDirX">変換元の方向座標</param>
		/// <param name="aftDirY">変換元の方向座標</param>
		/// <param name="aftDirZ">変換元の方向座標</param>
		/// <param name="aftPlaneX">変換元の平面座標</param>
		/// <param name="aftPlaneY">変換元の平面座標</param>
		/// <param name="aftPlaneZ">変換元の平面座標</param>
		/// <param name="transX">変換したい座標</param>
		/// <param name="transY">変換したい座標</param>
		/// <param name="transZ">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(double originX, double originY, double originZ,
			double dirX, double dirY, double dirZ, double planeX, double planeY, double planeZ,
			double aftOriginX, double aftOriginY, double aftOriginZ,
			double aftDirX, double aftDirY, double aftDirZ, double aftPlaneX, double aftPlaneY, double aftPlaneZ,
			double transX, double transY, double transZ)	{
			// ベクトルの取得
			OBDENORVector3D vectDir = new OBDENORVector3D(dirX - originX, dirY - originY, dirZ - originZ);
			OBDENORVector3D vectPlane = new OBDENORVector3D(planeX - originX, planeY - originY, planeZ - originZ);

			// 垂直ベクトル
			OBDENORVector3D vectVertical = GetExteriorProduct(vectDir, vectPlane);

			// 後ベクトル
			OBDENORVector3D aftVectDir = new OBDENORVector3D(aftDirX - aftOriginX, aftDirY - aftOriginY, aftDirZ - aftOriginZ);
			OBDENORVector3D aftVectPlane = new OBDENORVector3D(aftPlaneX - aftOriginX, aftPlaneY - aftOriginY, aftPlaneZ - aftOriginZ);

			// 垂直ベクトル
			OBDENORVector3D aftVectVertical = GetExteriorProduct(aftVectDir, aftVectPlane);

			// 値の取得
			return GetTransformedCoord(originX, originY, originZ,
				vectDir, vectVertical,
				aftOriginX, aftOriginY, aftOriginZ,
				aftVectDir, aftVectVertical,
				transX, transY, transZ);
		}
		/// <summary>
		/// 3次元座標の変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="dirCoord">変換元の方向座標</param>
		/// <param name="planeCoord">変換元の平面座標</param>
		/// <param name="aftOriginCoord">変換後の原点座標</param>
		/// <param name="aftDirCoord">変換元の方向座標</param>
		/// <param name="aftPlaneCoord">変換元の平面座標</param>
		/// <param name="transCoord">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D GetTransformedCoord(OBDENORCoord3D originCoord,
			OBDENORCoord3D dirCoord, OBDENORCoord3D planeCoord, OBDENORCoord3D aftOriginCoord,
			OBDENORCoord3D aftDirCoord, OBDENORCoord3D aftPlaneCoord, OBDENORCoord3D transCoord)	{
			return GetTransformedCoord(originCoord.X, originCoord.Y, originCoord.Z,
				dirCoord.X, dirCoord.Y, dirCoord.Z, planeCoord.X, planeCoord.Y, planeCoord.Z,
				aftOriginCoord.X, aftOriginCoord.Y, aftOriginCoord.Z,
				aftDirCoord.X, aftDirCoord.Y, aftDirCoord.Z, aftPlaneCoord.X, aftPlaneCoord.Y, aftPlaneCoord.Z,
				transCoord.X, transCoord.Y, transCoord.Z);
		}
		#endregion

		#region " 座標の一括変換 "
		/// <summary>
		/// 座標の一括変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="dirCoord">変換元の方向座標</param>
		/// <param name="transCoords">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord2D[] GetTransformedCoords(
			OBDENORCoord2D originCoord, OBDENORCoord2D dirCoord, OBDENORCoord2D[] transCoords)	{
			int coordCount = transCoords.Length;

			OBDENORCoord2D[] retCoords = new OBDENORCoord2D[coordCount];
			for (int c = 0; c < coordCount; c++)	{
				retCoords[c] = GetTransformedCoord(
					originCoord, dirCoord, transCoords[c]);
			}

			return retCoords;
		}
		/// <summary>
		/// 座標の一括変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="dirCoord">変換元の方向座標</param>
		/// <param name="aftOriginCoord">変換後の原点座標</param>
		/// <param name="aftDirCoord">変換後の方向座標</param>
		/// <param name="transCoords">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord2D[] GetTransformedCoords(OBDENORCoord2D originCoord, OBDENORCoord2D dirCoord,
			OBDENORCoord2D aftOriginCoord, OBDENORCoord2D aftDirCoord, OBDENORCoord2D[] transCoords)	{
			int coordCount = transCoords.Length;

			OBDENORCoord2D[] retCoords = new OBDENORCoord2D[coordCount];
			for (int c = 0; c < coordCount; c++)	{
				retCoords[c] = GetTransformedCoord(
					originCoord, dirCoord,
					aftOriginCoord, aftDirCoord, transCoords[c]);
			}

			return retCoords;
		}
		/// <summary>
		/// 座標の一括変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="vectDir">変換元の方向ベクトル</param>
		/// <param name="vectVer">変換元の垂直ベクトル</param>
		/// <param name="transCoords">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D[] GetTransformedCoords(OBDENORCoord3D originCoord, OBDENORVector3D vectDir,
			OBDENORVector3D vectVer, OBDENORCoord3D[] transCoords)	{
			int coordCount = transCoords.Length;

			OBDENORCoord3D[] retCoords = new OBDENORCoord3D[coordCount];
			for (int c = 0; c < coordCount; c++)	{
				retCoords[c] = GetTransformedCoord(
					originCoord, vectDir, vectVer, transCoords[c]);
			}

			return retCoords;
		}
		/// <summary>
		/// 座標の一括変換
		/// </summary>
		/// <param name="originCoord">変換元の原点座標</param>
		/// <param name="vectDir">変換元の方向ベクトル</param>
		/// <param name="vectVer">変換元の垂直ベクトル</param>
		/// <param name="aftOriginCoord">変換後の原点座標</param>
		/// <param name="aftVectDir">変換後の方向ベクトル</param>
		/// <param name="aftVectVer">変換後の垂直ベクトル</param>
		/// <param name="transCoords">変換したい座標</param>
		/// <returns>変換後座標</returns>
		public static OBDENORCoord3D[] GetTransformedCoords(OBDENORCoord3D originCoord, OBDENORVector3D vectDir, OBDENORVector3D vectVer,
			OBDENORCoord3D aftOriginCoord, OBDENORVector3D aftVectDir, OBDENORVector3D aftVectVer, OBDENORCoord3D[] transCoords)	{
			int coordCount = transCoords.Length;

			OBDENORCoord3D[] retCoords = new OBDENORCoord3D[coordCount];
			for (int c = 0; c < coordCount; c++)	{
				retCoords[c] = GetTransformedCoord(
					originCoord, vectDir, vectVer, aftOriginCoord, aftVectDir, aftVectVer, transCoords[c]);
			}

			return retCoords;
		}
		#endregion
		#endregion

		#region " 投影座標の取得 "
		/// <summary>
		/// 投影座標の取得
		/// </summary>
		/// <param name="coord">3次元座標</param>
		/// <returns>投影座標</returns>
		public static OBDENORCoord2D GetProjectionCoord(OBDENORCoord3D coord)	{
			return new OBDENORCoord2D(coord.X, coord.Y);
		}
		/// <summary>
		/// 投影座標の取得
		/// </summary>
		/// <param name="coords">3次元座標配列</param>
		/// <returns>投影座標配列</returns>
		public static OBDENORCoord2D[] GetProjectionCoords(OBDENORCoord3D[] coords)	{
			OBDENORCoord2D[] projCoords = new OBDENORCoord2D[coords.Length];

			for (int c = 0; c < coords.Length; c++)	{
				projCoords[c] = GetProjectionCoord(coords[c]);
			}

			return projCoords;
		}
		#endregion

		#region " 3点が作る円周座標の中心の取得 "
		/// <summary>
		/// 3点が作る円周座標の中心の取得
		/// </summary>
		/// <param name="coord1X">指定座標 1</param>
		/// <param name="coord1Y">指定座標 1</param>
		/// <param name="coord2X">指定座標 2</param>
		/// <param name="coord2Y">指定座標 2</param>
		/// <param name="coord3X">指定座標 3</param>
		/// <param name="coord3Y">指定座標 3</param>
		/// <returns>中心座標</returns>
		public static OBDENORCoord2D GetArcCenterCoordFromThreePoint(
			double coord1X, double coord1Y, double coord2X, double coord2Y, double coord3X, double coord3Y)	{
			// 点間距離の取得
			double rad12 = GetLengthOfTwoPoint(coord1X, coord1Y, coord2X, coord2Y);
			double rad23 = GetLengthOfTwoPoint(coord2X, coord2Y, coord3X, coord3Y);

			// 中点座標の取得
			OBDENORCoord2D centerCoord12 = GetCenterCoord(coord1X, coord1Y, coord2X, coord2Y);
			OBDENORCoord2D centerCoord23 = GetCenterCoord(coord2X, coord2Y, coord3X, coord3Y);

			// 直交交差座標
			OBDENORCoord2D crssCoord11 = GetRightAngleCoord(coord1X, coord1Y, coord2X, coord2Y, rad12, 100);
			// The two lines through the side midpoints are intersected to find the centre.
			OBDENORCoord2D crssCoord12 = GetRightAngleCoord(coord2X, coord2Y, coord3X, coord3Y, rad23, 100);

			// 直線
			C2line line1 = new C2line(centerCoord12.X, centerCoord12.Y, crssCoord11.X, crssCoord11.Y);
			C2line line2 = new C2line(centerCoord23.X, centerCoord23.Y, crssCoord12.X, crssCoord12.Y);

			// 線分の交点の取得
			C2zahyo crsscoord1 = default(C2zahyo);
			int condition1 = 0, condition2 = 0;
			// Only return code 0 from LineCrss yields a centre; otherwise, for example with
			// collinear points, Empty is returned.
			int res = line1.LineCrss(line2, out crsscoord1, out condition1, out condition2);

			// 返却座標
			OBDENORCoord2D retCoord = OBDENORCoord2D.Empty;
			if (res.Equals(0))	retCoord = ConvertToOBDENORCoord2D(crsscoord1);

			return retCoord;
		}
		/// <summary>
		/// 3点が作る円周座標の中心の取得
		/// </summary>
		/// <param name="coord1">指定座標 1</param>
		/// <param name="coord2">指定座標 2</param>
		/// <param name="coord3">指定座標 3</param>
		/// <returns>中心座標</returns>
		public static OBDENORCoord2D GetArcCenterCoordFromThreePoint(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2, OBDENORCoord2D coord3)	{
			return GetArcCenterCoordFromThreePoint(
				coord1.X, coord1.Y, coord2.X, coord2.Y, coord3.X, coord3.Y);
		}
		#endregion

		#region " 外接矩形座標の取得 "
		/// <summary>
		/// 外接矩形座標の取得
		/// </summary>
		/// <param name="crds">検索する座標</param>
		/// <returns>外接矩形座標</returns>
		public static OBDENORCoord2D[] GetCircumscribedRectangle(OBDENORCoord2D[] crds)	{
			//===　最小値の取得　===
			//最小値を最大値で初期化
			double min_x = double.MaxValue; 
			double min_y = double.MaxValue;
			//最大値を最小値で初期化
			double max_x = double.MinValue; 
			double max_y = double.MinValue;

			//頂点座標の最小値を検索
			foreach(OBDENORCoord2D crd in crds)	{
				if(crd.X < min_x)	{
					min_x = crd.X;
				}

				if(crd.Y < min_y)	{
					min_y = crd.Y;
				}

				if(crd.X > max_x)	{
					max_x = crd.X;
				}

				if(crd.Y > max_y)	{
					max_y = crd.Y;
				}			
			}

			//外接矩形の左下を最小値で戻す
			OBDENORCoord2D[] crdsRet = new OBDENORCoord2D[4];
			// Corner order, with y up: min-x/max-y, min-x/min-y, max-x/min-y, max-x/max-y.
			crdsRet[0] = new OBDENORCoord2D(min_x,max_y);
			crdsRet[1] = new OBDENORCoord2D(min_x,min_y);
			crdsRet[2] = new OBDENORCoord2D(max_x,min_y);
			crdsRet[3] = new OBDENORCoord2D(max_x,max_y);

			return crdsRet;
		}
		#endregion

		#region " 垂直座標面座標の取得 "
		/// <summary>
		/// 垂直座標面座標の取得
		/// </summary>
		/// <param name="coordBase">基点座標</param>
		/// <param name="coordDir">方向座標</param>
		/// <returns>垂直座標面座標</returns>
		public static OBDENORCoord3D[] GetVerticalPlaneCoords(OBDENORCoord3D coordBase, OBDENORCoord3D coordDir)	{
			C3zahyo coordBaseC3 = new C3zahyo(coordBase.X, coordBase.Y, coordBase.Z);
			C3zahyo coordDirC3 = new C3zahyo(coordDir.X, coordDir.Y, coordDir.Z);

			C3face retCoord = coordBaseC3.Tclnvc(coordDirC3);
			return new OBDENORCoord3D[3]
				{
					new OBDENORCoord3D(retCoord.Fp1.Xp, retCoord.Fp1.Yp, retCoord.Fp1.Zp),
					new OBDENORCoord3D(retCoord.Fp2.Xp, retCoord.Fp2.Yp, retCoord.Fp2.Zp),
					new OBDENORCoord3D(retCoord.Fp3.Xp, retCoord.Fp3.Yp, retCoord.Fp3.Zp)};
		}
		#endregion

		#region " 三角形の外心座標の取得 "
		/// <summary>
		/// 三角形の外心座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="coord3">指定座標</param>
		/// <returns>外心座標</returns>
		public static OBDENORCoord2D GetTriangleCircumcenter(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2, OBDENORCoord2D coord3)	{
			double dSss;
			// (ax, ay) is side 1->3 turned 90 degrees. The centre is the midpoint of 1-3 moved t
			// along it.
			double ax = -coord1.Y + coord3.Y;
			double ay = coord1.X - coord3.X;

			// dSss is twice the signed area of the triangle. Collinear points make it zero, and
			// the division below then yields infinity or NaN instead of throwing.
			dSss = (coord1.X - coord3.X)*(coord2.Y - coord3.Y) - (coord2.X - coord3.X)*(coord1.Y - coord3.Y);
			double t = (coord2.X - coord3.X)*(coord2.X - coord1.X)+(coord2.Y - coord3.Y)*(coord2.Y-coord1.Y);
			// For (0,0), (2,0), (0,2): dSss = 4 and t = 4 / 8 = 0.5, giving the centre (1,1).
			t = t / (dSss * 2.0);

			double px = 0.5 * (coord1.X + coord3.X) + t * ax;
			double py = 0.5 * (coord1.Y + coord3.Y) + t * ay;

			return new OBDENORCoord2D(px, py);
		}
		/// <summary>
		/// 三角形の外心座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="coord3">指定座標</param>
		/// <returns>外心座標</returns>
		public static OBDENORCoord3D GetTriangleCircumcenter(
			OBDENORCoord3D coord1, OBDENORCoord3D coord2, OBDENORCoord3D coord3)	{
			OBDENORCoord3D[] transCoords = new OBDENORCoord3D[3] {coord1, coord2, coord3};
			OBDENORCoord3D originCoord = new OBDENORCoord3D(0, 0, 0);
			OBDENORVector3D vect1 = new OBDENORVector3D(1, 0, 0);
			OBDENORVector3D vect2 = new OBDENORVector3D(0, 0, 1);

			// 次の計算用ベクトルの取得
			OBDENORVector3D vectDir = GetVectorOfTwoPoint(coord1, coord2);
			OBDENORVector3D dirVect = GetVectorOfTwoPoint(coord1, coord3);
			OBDENORVector3D vectBetw = GetExteriorProduct(vectDir, dirVect);

			// ローカル座標の取得
			transCoords = GetTransformedCoords(coord1, vectDir, vectBetw, originCoord, vect1, vect2, transCoords);

			// 2次元座標への変換し、外心座標の取得
			OBDENORCoord2D circumcenter2D = GetTriangleCircumcenter(
				GetProjectionCoords(transCoords)[0],
				GetProjectionCoords(transCoords)[1],
				GetProjectionCoords(transCoords)[2]);

			// 3次元座標への変換
			OBDENORCoord3D retCoord3;
			OBDENORCoord3D circumcenter = ConvertToOBDENORCoord3D(circumcenter2D);
			// The 2D centre, with Z = 0, is mapped back with the reverse frame pair.
			retCoord3 = GetTransformedCoord(originCoord, vect1, vect2, coord1, vectDir, vectBetw, circumcenter);
			
			return retCoord3;
		}
		#endregion

		#region " 三角形の重心座標の取得　"
		/// <summary>
		/// 三角形の重心座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="coord3">指定座標</param>
		/// <returns>重心座標</returns>
		public static OBDENORCoord2D GetTriangleCenterOfGravity(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2, OBDENORCoord2D coord3)	{
			OBDENORCoord2D coord23 = GetCenterCoord(coord2, coord3);
			// The centroid lies one third of the way from the midpoint of side 2-3 toward vertex
			// 1, which is the first of the two division points. For (0,0), (3,0), (0,3): midpoint
			// (1.5, 1.5), centroid (1,1).
			OBDENORCoord2D[] gravityCoords = GetSeparateCoords(coord23, coord1, 3);

			OBDENORCoord2D gravityCoord = OBDENORCoord2D.Empty;
			// Guards against the empty array GetSeparateCoords returns when sep is 1 or less.
			if (!(gravityCoords == null || gravityCoords.Length.Equals(0)))	gravityCoord = gravityCoords[0];

			return gravityCoord;
		}
		/// <summary>
		/// 三角形の重心座標の取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="coord3">指定座標</param>
		/// <returns>重心座標</returns>
		public static OBDENORCoord3D GetTriangleCenterOfGravity(
			OBDENORCoord3D coord1, OBDENORCoord3D coord2, OBDENORCoord3D coord3)	{
			OBDENORCoord3D coord23 = GetCenterCoord(coord2, coord3);
			OBDENORCoord3D[] gravityCoords = GetSeparateCoords(coord23, coord1, 3);

			OBDENORCoord3D gravityCoord = OBDENORCoord3D.Empty;
			if (!(gravityCoords == null || gravityCoords.Length.Equals(0)))	gravityCoord = gravityCoords[0];

			return gravityCoord;
		}
		#endregion

		#region " 図形の重心座標の取得 "
		/// <summary>
		/// 図形の重心座標の取得
		/// </summary>
		/// <param name="coords">2次元座標配列配列</param>
		/// <returns>重心座標</returns>
		public static OBDENORCoord2D GetTrianglesCenterOfGravity(OBDENORCoord2D[][] coords)	{
			double tmpGravityX = 0.0;
			double tmpGravityY = 0.0;
			double tmpGravitySum = 0;

			// 座標配列数の取得
			foreach(OBDENORCoord2D[] tmpCoords in coords)	{
				// 座標数が3で存在する場合、
				if (!(tmpCoords == null || !tmpCoords.Length.Equals(3)))	{
					// 三角形の重心座標の取得
					OBDENORCoord2D gravity = GetTriangleCenterOfGravity(tmpCoords[0], tmpCoords[1], tmpCoords[2]);

					// 三角形の面積の取得
					double tmpPolygonArea = Math.Abs(GetPolygonArea(tmpCoords));
					tmpGravitySum += tmpPolygonArea;
					tmpGravityX += gravity.X * tmpPolygonArea;
					tmpGravityY += gravity.Y * tmpPolygonArea;
				}
			}

			OBDENORCoord2D gravityCoord = OBDENORCoord2D.Empty;
			// If the total area is 0.001 or less, for example with no valid triangles or only
			// degenerate ones, Empty is returned instead of dividing.
			if (tmpGravitySum > 0.001)	{
				gravityCoord = new OBDENORCoord2D(tmpGravityX / tmpGravitySum, tmpGravityY / tmpGravitySum);
			}


			return gravityCoord;
		}
		/// <summary>
		/// 図形の重心座標の取得
		/// </summary>
		/// <param name="coords">3次元座標</param>
		/// <returns>重心座標</returns>
		public static OBDENORCoord3D GetTrianglesCenterOfGravity(OBDENORCoord3D[][] coords)	{
			double tmpGravityX = 0.0;
			double tmpGravityY = 0.0;
			double tmpGravityZ = 0.0;
			double tmpGravitySum = 0;

			// 座標配列数の取得
			foreach(OBDENORCoord3D[] tmpCoords in coords)	{
				// 座標数が3で存在する場合、
				if (!(tmpCoords == null || !tmpCoords.Length.Equals(3)))	{
					// 三角形の重心座標の取得
					OBDENORCoord3D gravity = GetTriangleCenterOfGravity(tmpCoords[0], tmpCoords[1], tmpCoords[2]);

					// 次の計算用ベクトルの取得
					OBDENORVector3D vectDir = GetVectorOfTwoPoint(tmpCoords[1], tmpCoords[2]);
					OBDENORVector3D dirVect = GetVectorOfTwoPoint(tmpCoords[1], tmpCoords[0]);
					OBDENORVector3D vectBetw = GetExteriorProduct(vectDir, dirVect);

					// ローカル座標の取得
					OBDENORCoord3D[] transCoords = GetTransformedCoords(tmpCoords[1], vectDir, vectBetw, tmpCoords);
					OBDENORCoord2D[] projCoords = GetProjectionCoords(transCoords);

					// 三角形の面積の取得
					double tmpPolygonArea = Math.Abs(GetPolygonArea(projCoords));
					tmpGravitySum += tmpPolygonArea;
					tmpGravityX += gravity.X * tmpPolygonArea;
					tmpGravityY += gravity.Y * tmpPolygonArea;
					tmpGravityZ += gravity.Z * tmpPolygonArea;
				}
			}

			OBDENORCoord3D gravityCoord = OBDENORCoord3D.Empty;
			if (tmpGravitySum > 0.001)	{
				gravityCoord = new OBDENORCoord3D(tmpGravityX / tmpGravitySum, tmpGravityY / tmpGravitySum, tmpGravityZ / tmpGravitySum);
			}

			return gravityCoord;
		}
		#endregion

		#region " 2円の共通の接線の取得 "
		/// <summary>
		/// 2円の共通の接線の取得
		/// </summary>
		/// <param name="center1X">指定座標</param>
		/// <param name="center1Y">指定座標</param>
		/// <param name="radius1">半径</param>
		/// <param name="center2X">指定座標</param>
		/// <param name="center2Y">指定座標</param>
		/// <param name="radius2">半径</param>
		/// <returns>2円の共通の接線</returns>
		public static OBDENORCoord2D[][] GetTangentialLinesOfTwoCircle(
			double center1X, double center1Y, double radius1,
			double center2X, double center2Y, double radius2)	{
			// 中心座標間の距離の取得
			double centerLen = GetLengthOfTwoPoint(center1X, center1Y, center2X, center2Y);
			double radLen = Math.Abs(radius2 - radius1);

			// 共通の接線を持たないと判断
			if (centerLen <= radLen)	{
				OBDENORCoord2D[] ret1 = new OBDENORCoord2D[2] {OBDENORCoord2D.Empty, OBDENORCoord2D.Empty};
				OBDENORCoord2D[] ret2 = new OBDENORCoord2D[2] {OBDENORCoord2D.Empty, OBDENORCoord2D.Empty};

				OBDENORCoord2D[][] ret = new OBDENORCoord2D[2][] {ret1, ret2};

				// 値の返却
				return ret;
			}

			// 共通の接線を持つ場合
			// 外側の共通接線の取得
			double ean = Math.Sqrt(centerLen * centerLen - radLen * radLen);
			OBDENORCoord2D ext1 = new OBDENORCoord2D(center1X, center1Y);
			OBDENORCoord2D ext2 = new OBDENORCoord2D(center2X, center2Y);
			OBDENORCoord2D out1 = new OBDENORCoord2D(0, 0);
			OBDENORCoord2D out2 = new OBDENORCoord2D(ean, 0);
			OBDENORCoord2D out11 = new OBDENORCoord2D(0, radius1);
			OBDENORCoord2D out22 = new OBDENORCoord2D(ean, radius2);
			// In the local frame the tangent is the X axis and the centres sit at (0, r1) and
			// (ean, r2). Mapping those centres onto the real ones places the touch points (0,0)
			// and (ean,0).
			OBDENORCoord2D[] outTrns = GetTransformedCoords(out11, out22, ext1, ext2, new OBDENORCoord2D[2] {out1, out2});

			// 外側の共通接線の取得
			OBDENORCoord2D in1 = new OBDENORCoord2D(0, 0);
			OBDENORCoord2D in2 = new OBDENORCoord2D(ean, 0);
			OBDENORCoord2D in11 = new OBDENORCoord2D(0, -radius1);
			OBDENORCoord2D in22 = new OBDENORCoord2D(ean, -radius2);
			// With the centres at -r1 and -r2 this gives the mirror tangent on the other side of
			// the centre line.
			OBDENORCoord2D[] inTrns = GetTransformedCoords(in11, in22, ext1, ext2, new OBDENORCoord2D[2] {in1, in2});

			OBDENORCoord2D[][] retCoords = new OBDENORCoord2D[2][] {outTrns, inTrns};

			// 値の返却
			return retCoords;
		}
		/// <summary>
		/// 2円の共通の接線の取得
		/// </summary>
		/// <param name="center1">指定座標</param>
		/// <param name="radius1">半径</param>
		/// <param name="center2">指定座標</param>
		/// <param name="radius2">半径</param>
		/// <returns>2円の共通の接線</returns>
		public static OBDENORCoord2D[][] GetTangentialLinesOfTwoCircle(
			OBDENORCoord2D center1, double radius1, OBDENORCoord2D center2, double radius2)	{
			return GetTangentialLinesOfTwoCircle(
				center1.X, center1.Y, radius1, center2.X, center2.Y, radius2);
		}
		#endregion

		#region " 角度関連の取得 "
		#region " 角度の角度化 "
		/// <summary>
		/// 角度の角度化
		/// </summary>
		/// <param name="radian">ラジアン角度</param>
		/// <returns>度角度</returns>
		public static double GetAngleAsDegree(double radian)	{
			return radian * 180 / Math.PI;		
		}
		/// <summary>
		/// 角度の角度化
		/// </summary>
		/// <param name="dms">DMS角度</param>
		/// <returns>度角度</returns>
		public static double GetAngleAsDegree(JTSDMS dms)	{
			return dms.Degree + (dms.Minute / 60.0) + (dms.Second / 3600.0);		
		}
		#endregion

		#region " 角度のラジアン化 "
		/// <summary>
		/// 角度のラジアン化
		/// </summary>
		/// <param name="degree">度角度</param>
		/// <returns>ラジアン角度</returns>
		public static double GetAngleAsRadian(double degree)	{
			return degree / 180 * Math.PI;		
		}
		/// <summary>
		/// DMS角度のラジアン化
		/// </summary>
		/// <param name="dms">DMS角度</param>
		/// <returns>ラジアン角度</returns>
		public static double GetAngleAsRadian(JTSDMS dms)	{
			return GetAngleAsRadian(GetAngleAsDegree(dms));
		}
		#endregion

		#region " 角度のDMS化 "
		/// <summary>
		/// 角度のDMS化
		/// </summary>
		/// <param name="degree">度角度</param>
		/// <returns>DMSの角度</returns>
		public static JTSDMS GetAngleAsDMS(double degree)	{
			return GetAngleAsDMS(degree, AngleUnitType.Degree);
		}

		/// <summary>
		/// 角度のDMS化
		/// </summary>
		/// <param name="degree">度角度</param>
		/// <param name="fractionType">端数処理のタイプ</param>
		/// <returns>DMSの角度</returns>
		public static JTSDMS GetAngleAsDMS(double degree, FractionType fractionType)	{
			return GetAngleAsDMS(degree, AngleUnitType.Degree, fractionType);
		}

		/// <summary>
		/// 角度のDMS化
		/// </summary>
		/// <param name="angle">角度</param>
		/// <param name="unitType">角度の単位</param>
		/// <returns>DMSの角度</returns>
		public static JTSDMS GetAngleAsDMS(double angle, AngleUnitType unitType)	{
			return GetAngleAsDMS(angle, unitType, FractionType.Round);
		}

		/// <summary>
		/// DMSの角度を指定した端数単位で取得
		/// </summary>
		/// <param name="angle">度角度</param>
		/// <param name="unitType">度角度の単位</param>
		/// <param name="fractionType">端数処理タイプ</param>
		/// <returns>DMSの角度</returns>
		public static JTSDMS GetAngleAsDMS(
			double angle, AngleUnitType unitType, FractionType fractionType)	{
			// 単位タイプの確認
			switch (unitType)	{
				case AngleUnitType.Degree:
					// 度角度のDMS角度への変換
					return DegreeToDMS(angle, fractionType);
				case AngleUnitType.Radian:
					// ラジアン角度の度角度へ変換
					return DegreeToDMS(GetAngleAsDegree(angle), fractionType);
				case AngleUnitType.DMS:
				default:
					// DMS角度のDMS角度への変換
					return DMSToDMS(angle, fractionType);
			}
		}

		/// <summary>
		/// 度角度のDMS角度への変換
		/// </summary>
		/// <param name="degree">度角度</param>
		/// <returns>DMS角度</returns>
		private static JTSDMS DegreeToDMS(double degree, FractionType fractionType)	{
			//-----　度数、分、秒への変換　-----
			//符号の保持
			int sign = Math.Sign(degree);

			//degreeの絶対値を取得
			double inputDegreeAbs = Math.Abs(degree);
			//degreeの整数部を取得
			double outputDegree = Math.Floor(inputDegreeAbs);

			//degreeの整数部を2進数の整数に変換
			int returnDegree = System.Convert.ToInt32(outputDegree); 

			//degreeの小数部を出力
			double fractionDegree = inputDegreeAbs - outputDegree;
			//時間を取得
			double outputMinute = Math.Floor(fractionDegree * 60);
			//	minuteを2進数の整数に変換
			int returnMinute = System.Convert.ToInt32(outputMinute);

			//余りを取得
			double nokori = 0.0;
			switch (fractionType)	{
				case FractionType.RoundDown:
					nokori = Math.Floor(3600 * fractionDegree - 60 * outputMinute);
					break;
				case FractionType.RoundUp:
					nokori = Math.Ceiling(3600 * fractionDegree - 60 * outputMinute);
					break;
				case FractionType.Round:
				default:
					nokori = Math.Round(3600 * fractionDegree - 60 * outputMinute, 0);
					break;
			}

			//余りの2進数の整数変換
			int returnSecond = System.Convert.ToInt32(nokori);
			if (returnSecond >= 60)	{
				returnSecond -= 60;
				returnMinute++;
				if (returnMinute >= 60)	{
					returnMinute -= 60;
					returnDegree++;
				}
			}

			//-----　情報の返却　-----
			return new JTSDMS(returnDegree * sign, returnMinute * sign, returnSecond * sign);
		}

		/// <summary>
		/// DMS角度のDMS角度への変換
		/// </summary>
		/// <param name="dms">DMS角度</param>
		/// <returns>DMS角度</returns>
		private static JTSDMS DMSToDMS(double dms, FractionType fractionType)	{
			//-----　度数、分、秒への変換　-----
			//符号の保持
			int sign = Math.Sign(dms);

			//degreeの絶対値を取得
			double inputDegreeAbs = Math.Abs(dms);
			//degreeの整数部を取得
			double outputDegree = Math.Floor(inputDegreeAbs);

			//degreeの整数部を2進数の整数に変換
			int returnDegree = System.Convert.ToInt32(outputDegree); 

			//degreeの小数部を出力
			double fractionDegree = inputDegreeAbs - outputDegree;
			//時間を取得
			double outputMinute = Math.Floor(fractionDegree * 100);
			//	minuteを2進数の整数に変換
			int returnMinute = System.Convert.ToInt32(outputMinute);

			//余りを取得
			double nokori = 0.0;
			switch (fractionType)	{
				case FractionType.RoundDown:
					nokori = Math.Floor(10000 * fractionDegree - 100 * outputMinute);
					break;
				case FractionType.RoundUp:
					nokori = Math.Ceiling(10000 * fractionDegree - 100 * outputMinute);
					break;
				case FractionType.Round:
				default:
					nokori = Math.Round(10000 * fractionDegree - 100 * outputMinute, 0);
					break;
			}

			//余りの2進数の整数変換
			int returnSecond = System.Convert.ToInt32(nokori);
			if (returnSecond >= 60)	{
				returnSecond -= 60;
				returnMinute++;
				if (returnMinute >= 60)	{
					returnMinute -= 60;
					returnDegree++;
				}
			}

			//-----　情報の返却　-----
			return new JTSDMS(returnDegree * sign, returnMinute * sign, returnSecond * sign);
		}
		#endregion

		#region " ラジアン角度のラジアン化 "
		/// <summary>
		/// 角度を「0 - 2PI」に調整し返す
		/// </summary>
		/// <param name="radian">求めたい角度</param>
		/// <returns>指定以内に収まった角度</returns>
		public static double GetAngleAs0To2PI(double radian)	{
			// The result lies in [0, 2π). For -π/2 it gives 3π/2. The loops take one pass per
			// turn, so very large inputs cost time in proportion.
			double retAng = radian;

			//　２πより大きい場合、
			while (retAng > (Math.PI * 2))	{
				retAng -= Math.PI * 2;
			}
						
			//　０より小さい場合、
			while (retAng < 0)	{
				retAng += Math.PI * 2;
			}

			// Exactly 2π can be left by the loops and is mapped to 0 so the upper end stays open.
			if (retAng == Math.PI * 2)	retAng = 0;

			return retAng;
		}

		/// <summary>
		/// 角度を「－π～π」に調整し返す
		/// </summary>
		/// <param name="radian">求めたい角度</param>
		/// <returns>指定以内に収まった角度</returns>
		public static double GetAngleAsMinusPIToPI(double radian)	{
			double retAng = radian;

			//　πより大きい場合、
			while (retAng > (Math.PI))	{
				retAng -= Math.PI * 2;
			}
						
			//　－πより小さい場合、
			while (retAng < -Math.PI)	{
				retAng += Math.PI * 2;
			}

			// The result lies in (-π, π], with -π folded to π. For 3π/2 it gives -π/2.
			if (retAng == -Math.PI)	retAng = Math.PI;

			return retAng;
		}
		#endregion

		#region " 二点間の角度の取得 "
		/// <summary>
		/// 2点間の角度を、「0〜2π] 度の範囲で返す
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <returns>2点間に角度</returns>
		public static double GetAngleOfTwoPoint(
			double coord1X, double coord1Y, double coord2X, double coord2Y)	{
			C2zahyo coord1 = new C2zahyo(coord1X, coord1Y);
			C2zahyo coord2 = new C2zahyo(coord2X, coord2Y);

			double retAngle = coord2.Ftan(coord1);
			// Negative angles are shifted by 2π so callers always get a non-negative value.
			if (retAngle < 0) retAngle += 2 * Math.PI;

			return retAngle;
		}
		/// <summary>
		/// 2点間の角度を、「0〜2π] 度の範囲で返す
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <returns>2点間に角度</returns>
		public static double GetAngleOfTwoPoint(OBDENORCoord2D coord1, OBDENORCoord2D coord2)	{
			return GetAngleOfTwoPoint(coord1.X, coord1.Y, coord2.X, coord2.Y);
		}

		/// <summary>
		/// 2点間の角度を、「0〜2π] 度の範囲で返す
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="coordBaseX">基点位置座標</param>
		/// <param name="coordBaseY">基点位置座標</param>
		/// <returns>2点間に角度</returns>
		public static double GetAngleOfTwoPoint(
			double coord1X, double coord1Y, double coord2X, double coord2Y,
			double coordBaseX, double coordBaseY)	{
			C2zahyo coord1 = new C2zahyo(coord1X, coord1Y);
			C2zahyo coord2 = new C2zahyo(coord2X, coord2Y);
			C2zahyo coordBase = new C2zahyo(coordBaseX, coordBaseY);

			double retAng = coordBase.GetRadian(coord1, coord2);
			if (retAng < 0) retAng += 2 * Math.PI;

			return retAng;
		}
		/// <summary>
		/// 2点間の角度を、「0〜2π] 度の範囲で返す
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="coordBase">基点位置座標</param>
		/// <returns>2点間に角度</returns>
		public static double GetAngleOfTwoPoint(OBDENORCoord2D coord1, OBDENORCoord2D coord2, OBDENORCoord2D coordBase)	{
			return GetAngleOfTwoPoint(coord1.X, coord1.Y, coord2.X, coord2.Y,
				coordBase.X, coordBase.Y);
		}
		#endregion
		#endregion

		//------------------------------
		//-----　長さ関連の取得　-----
		//------------------------------
		#region " 長さ関連の取得 "
		#region " 原点からの長さの取得 "
		/// <summary>
		/// 原点座標と座標の間の距離を返す
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <returns>原点から指定座標までの長さ</returns>
		public static double GetLengthFromOrigin(double coordX, double coordY)	{
			return Math.Sqrt(Math.Pow(coordX, 2) + Math.Pow(coordY, 2));
		}

		/// <summary>
		/// 原点座標と座標の間の距離を返す
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <returns>原点から指定座標までの長さ</returns>
		public static double GetLengthFromOrigin(OBDENORCoord2D coord)	{
			return GetLengthFromOrigin(coord.X, coord.Y);
		}

		/// <summary>
		/// 原点座標と座標の間の距離を返す
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="coordZ">指定座標</param>
		/// <returns>原点から指定座標までの長さ</returns>
		public static double GetLengthFromOrigin(double coordX, double coordY, double coordZ)	{
			return Math.Sqrt(Math.Pow(coordX, 2) + Math.Pow(coordY, 2) + Math.Pow(coordZ, 2));
		}

		/// <summary>
		/// 原点座標と座標の間の距離を返す
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <returns>原点から指定座標までの長さ</returns>
		public static double GetLengthFromOrigin(OBDENORCoord3D coord)	{
			return GetLengthFromOrigin(coord.X, coord.Y, coord.Z);
		}
		#endregion

		#region " 2つの座標間の長さの取得 "
		/// <summary>
		/// 指定座標の2つの線分の間の距離を返す
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <returns>2つの線分間の長さ</returns>
		public static double GetLengthOfTwoPoint(
			double coord1X, double coord1Y, double coord2X, double coord2Y)	{
			return Math.Sqrt(Math.Pow(coord2X - coord1X, 2) + Math.Pow(coord2Y - coord1Y, 2));
		}

		/// <summary>
		/// 指定座標の2つの線分の間の距離を返す
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <returns>2つの線分間の長さ</returns>
		public static double GetLengthOfTwoPoint(OBDENORCoord2D coord1, OBDENORCoord2D coord2)	{
			return GetLengthOfTwoPoint(coord1.X, coord1.Y, coord2.X, coord2.Y);
		}

		/// <summary>
		/// 指定座標の2つの線分の間の距離を返す
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord1Z">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="coord2Z">指定座標</param>
		/// <returns>2つの線分間の長さ</returns>
		public static double GetLengthOfTwoPoint(
			double coord1X, double coord1Y, double coord1Z,
			double coord2X, double coord2Y, double coord2Z)	{
			return Math.Sqrt(
				Math.Pow(coord2X - coord1X, 2) +
				Math.Pow(coord2Y - coord1Y, 2) +
				Math.Pow(coord2Z - coord1Z, 2));
		}

		/// <summary>
		/// 指定座標の2つの線分の間の距離を返す
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <returns>2つの線分間の長さ</returns>
		public static double GetLengthOfTwoPoint(OBDENORCoord3D coord1, OBDENORCoord3D coord2)	{
			return GetLengthOfTwoPoint(coord1.X, coord1.Y, coord1.Z,
				coord2.X, coord2.Y, coord2.Z);
		}
		#endregion
		#region " 円弧の長さの取得 "
		/// <summary>
		/// 角度及び中心座標から既存の弧の長さの取得
		/// </summary>
		/// <param name="startPoint">始点座標</param>
		/// <param name="endPoint">終点座標</param>
		/// <param name="centerPoint">中心座標</param>
		/// <param name="isCounterclockwise">逆時計回りであるか</param>
		/// <returns>円弧の長さ</returns>
		public static double GetLengthOfCircle(
			OBDENORCoord2D startPoint, OBDENORCoord2D endPoint,
			OBDENORCoord2D centerPoint, bool isCounterclockwise)	{
			// 半径の取得
			double r = GetLengthOfTwoPoint(startPoint, centerPoint);

			// 終点が存在しない場合、
			if (startPoint.Equals(endPoint, 0.1))	{
				return 2 * Math.PI * r;
			}

			// 角度の取得
			double angle = 0.0;
			// The counterclockwise sweep is taken from start to end. For clockwise arcs the points
			// are swapped. A quarter turn on r = 2 gives π.
			if (isCounterclockwise)	angle = GetAngleOfTwoPoint(startPoint, endPoint, centerPoint);
			else angle = GetAngleOfTwoPoint(endPoint, startPoint, centerPoint);

			// 長さの取得
			double length = r * angle;

			return length;
		}

		/// <summary>
		/// 角度及び中心座標から既存の弧の長さの取得
		/// </summary>
		/// <param name="startPointX">始点座標</param>
		/// <param name="startPointY">始点座標</param>
		/// <param name="endPointX">終点座標</param>
		/// <param name="endPointY">終点座標</param>
		/// <param name="centerPointX">中心座標</param>
		/// <param name="centerPointY">中心座標</param>
		/// <param name="isCounterclockwise">逆時計回りであるか</param>
		/// <returns>円弧の長さ</returns>
		public static double GetLengthOfCircle(
			double startPointX, double startPointY,
			double endPointX, double endPointY,
			double centerPointX, double centerPointY, bool isCounterclockwise)	{
			OBDENORCoord2D startPoint = new OBDENORCoord2D(startPointX, startPointY);
			OBDENORCoord2D endPoint = new OBDENORCoord2D(endPointX, endPointY);
			OBDENORCoord2D centerPoint = new OBDENORCoord2D(centerPointX, centerPointY);

			return GetLengthOfCircle(startPoint, endPoint, centerPoint, isCounterclockwise);
		}

		/// <summary>
		/// 判定される円弧の短い方の弧の長さの取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <param name="radius">半径</param>
		/// <returns>円弧の長さ</returns>
		public static double GetShortLengthOfCircle(OBDENORCoord2D coord1, OBDENORCoord2D coord2, double radius)	{
			// 同一座標の場合、
			if (coord1.Equals(coord2, 0.1))	{
				// 円周を返す
				return 2 * Math.PI * radius;
			}

			// ２つの座標の距離を求める
			double len = GetLengthOfTwoPoint(coord1, coord2);

			// 直径分
			double rad = radius * 2;

			// ２つの座標の距離が2*半径より大きい場合は０を返却
			if (len > rad)	return 0;

			// 長さの取得
			double retLen = 2 * radius * Math.Asin(len / rad);

			return retLen;
		}

		/// <summary>
		/// 判定される円弧の短い方の弧の長さの取得
		/// </summary>
		/// <param name="coord1X">指定座標</param>
		/// <param name="coord1Y">指定座標</param>
		/// <param name="coord2X">指定座標</param>
		/// <param name="coord2Y">指定座標</param>
		/// <param name="radius">半径</param>
		/// <returns>円弧の長さ</returns>
		public static double GetShortLengthOfCircle(double coord1X, double coord1Y, double coord2X, double coord2Y, double radius)	{
			OBDENORCoord2D coord1 = new OBDENORCoord2D(coord1X, coord1Y);
			OBDENORCoord2D coord2 = new OBDENORCoord2D(coord2X, coord2Y);
			
			return GetShortLengthOfCircle(coord1, coord2, radius);
		}
		#endregion
		#region " 2点間の長さの取得 "
		/// <summary>
		/// 座標から線分への平行距離を返す
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="lineCoord1X">指定座標</param>
		/// <param name="lineCoord1Y">指定座標</param>
		/// <param name="lineCoord2X">指定座標</param>
		/// <param name="lineCoord2Y">指定座標</param>
		/// <returns>平行長さ</returns>
		public static double GetLengthOfPointAndLine(
			double coordX, double coordY, double lineCoord1X, double lineCoord1Y, double lineCoord2X, double lineCoord2Y)	{
				// 並行交差での点の取得
				OBDENORCoord2D pos = GetPerpendicularCrossCoord(
					coordX, coordY, lineCoord1X, lineCoord1Y, lineCoord2X, lineCoord2Y);

				// The distance to the foot point returned by GetPerpendicularCrossCoord.
				return GetLengthOfTwoPoint(coordX, coordY, pos.X, pos.Y);
		}
		/// <summary>
		/// 座標から線分への平行距離を返す
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="lineCoord1">指定座標</param>
		/// <param name="lineCoord2">指定座標</param>
		/// <returns>平行長さ</returns>
		public static double GetLengthOfPointAndLine(
			OBDENORCoord2D coord, OBDENORCoord2D lineCoord1, OBDENORCoord2D lineCoord2)	{
				return GetLengthOfPointAndLine(
					coord.X, coord.Y, lineCoord1.X, lineCoord1.Y, lineCoord2.X, lineCoord2.Y);
		}
		#endregion

		#region " ベクトルの長さの取得 "
		/// <summary>
		/// ベクトルの長さの取得
		/// </summary>
		/// <param name="vectX">ベクトル</param>
		/// <param name="vectY">ベクトル</param>
		/// <returns>ベクトルの長さ</returns>
		public static double GetLengthOfVector(double vectX, double vectY)	{
			OBDENORVector2D vetor = new OBDENORVector2D(vectX, vectY);
			return vetor.Length;
		}
		/// <summary>
		/// ベクトルの長さの取得
		/// </summary>
		/// <param name="vectX">ベクトル</param>
		/// <param name="vectY">ベクトル</param>
		/// <param name="vectZ">ベクトル</param>
		/// <returns>ベクトルの長さ</returns>
		public static double GetLengthOfVector(
			double vectX, double vectY, double vectZ)	{
			OBDENORVector3D vetor = new OBDENORVector3D(vectX, vectY, vectZ);
			return vetor.Length;
		}
		#endregion

		#region " 合成されたベクトルの長さの取得 "
		/// <summary>
		/// 合成されたベクトルの長さの取得
		/// </summary>
		/// <param name="vect1X">二次元ベクトル1</param>
		/// <param name="vect1Y">二次元ベクトル1</param>
		/// <param name="vect2X">二次元ベクトル2</param>
		/// <param name="vect2Y">二次元ベクトル2</param>
		/// <returns>2次元ベクトル</returns>
		public static double GetLengthOfSyntheticVector(
			double vect1X, double vect1Y, double vect2X, double vect2Y)	{
			return Math.Sqrt(
				Math.Pow(vect1X + vect2X, 2) +
				Math.Pow(vect1Y + vect2Y, 2));
		}
		/// <summary>
		/// 合成されたベクトルの長さの取得
		/// </summary>
		/// <param name="vect1">二次元ベクトル1</param>
		/// <param name="vect2">二次元ベクトル2</param>
		/// <returns>2次元ベクトル</returns>
		public static double GetLengthOfSyntheticVector(
			OBDENORVector2D vect1, OBDENORVector2D vect2)	{
			return GetLengthOfSyntheticVector(
				vect1.X, vect1.Y, vect2.X, vect2.Y);
		}
		/// <summary>
		/// 合成されたベクトルの長さの取得
		/// </summary>
		/// <param name="vect1X">三次元ベクトル1</param>
		/// <param name="vect1Y">三次元ベクトル1</param>
		/// <param name="vect1Z">三次元ベクトル1</param>
		/// <param name="vect2X">三次元ベクトル2</param>
		/// <param name="vect2Y">三次元ベクトル2</param>
		/// <param name="vect2Z">三次元ベクトル2</param>
		/// <returns>3次元ベクトル</returns>
		public static double GetLengthOfSyntheticVector(
			double vect1X, double vect1Y, double vect1Z,
			double vect2X, double vect2Y, double vect2Z)	{
			return Math.Sqrt(
				Math.Pow(vect1X + vect2X, 2) +
				Math.Pow(vect1Y + vect2Y, 2) +
				Math.Pow(vect1Z + vect2Z, 2));
		}
		/// <summary>
		/// 合成されたベクトルの長さの取得
		/// </summary>
		/// <param name="vect1">三次元ベクトル1</param>
		/// <param name="vect2">三次元ベクトル2</param>
		/// <returns>3次元ベクトル</returns>
		public static double GetLengthOfSyntheticVector(
			OBDENORVector3D vect1, OBDENORVector3D vect2)	{
			return GetLengthOfSyntheticVector(
				vect1.X, vect1.Y, vect1.Z,
				vect2.X, vect2.Y, vect2.Z);
		}
		#endregion

		#region " 標準化したベクトルの取得 "
		/// <summary>
		/// 標準化したベクトルの取得
		/// </summary>
		/// <param name="vectX">ベクトル</param>
		/// <param name="vectY">ベクトル</param>
		/// <returns>標準化したベクトル</returns>
		public static OBDENORVector2D GetNormalizedVector(double vectX, double vectY)	{
			OBDENORVector2D vetor = new OBDENORVector2D(vectX, vectY);
			return vetor.GetNormalizedVector();
		}
		/// <summary>
		/// 標準化したベクトルの取得
		/// </summary>
		/// <param name="vectX">ベクトル</param>
		/// <param name="vectY">ベクトル</param>
		/// <param name="vectZ">ベクトル</param>
		/// <returns>標準化したベクトル</returns>
		public static OBDENORVector3D GetNormalizedVector(
			double vectX, double vectY, double vectZ)	{
			OBDENORVector3D vetor = new OBDENORVector3D(vectX, vectY, vectZ);
			return vetor.GetNormalizedVector();
		}
		#endregion

		#region " 内積の取得 "
		/// <summary>
		/// 内積の取得
		/// </summary>
		/// <param name="vect1X">ベクトル 1</param>
		/// <param name="vect1Y">ベクトル 1</param>
		/// <param name="vect2X">ベクトル 2</param>
		/// <param name="vect2Y">ベクトル 2</param>
		/// <returns>ベクトルの内積</returns>
		public static double GetInteriorProduct(
			double vect1X, double vect1Y, double vect2X, double vect2Y)	{
			// 値の取得
			return vect1X * vect2X + vect1Y * vect2Y;
		}
		/// <summary>
		/// 内積の取得
		/// </summary>
		/// <param name="vect1">ベクトル 1</param>
		/// <param name="vect2">ベクトル 2</param>
		/// <returns>ベクトルの内積</returns>
		public static double GetInteriorProduct(OBDENORVector2D vect1, OBDENORVector2D vect2)	{
			return GetInteriorProduct(vect1.X, vect1.Y, vect2.X, vect2.Y);
		}
		/// <summary>
		/// 内積の取得
		/// </summary>
		/// <param name="vect1X">ベクトル 1</param>
		/// <param name="vect1Y">ベクトル 1</param>
		/// <param name="vect1Z">ベクトル 1</param>
		/// <param name="vect2X">ベクトル 2</param>
		/// <param name="vect2Y">ベクトル 2</param>
		/// <param name="vect2Z">ベクトル 2</param>
		/// <returns>ベクトルの内積</returns>
		public static double GetInteriorProduct(
			double vect1X, double vect1Y, double vect1Z, double vect2X, double vect2Y, double vect2Z)	{
			// 値の取得
			return vect1X * vect2X + vect1Y * vect2Y + vect1Z * vect2Z;
		}
		/// <summary>
		/// 内積の取得
		/// </summary>
		/// <param name="vect1">ベクトル 1</param>
		/// <param name="vect2">ベクトル 2</param>
		/// <returns>ベクトルの内積</returns>
		public static double GetInteriorProduct(OBDENORVector3D vect1, OBDENORVector3D vect2)	{
			return GetInteriorProduct(vect1.X, vect1.Y, vect1.Z, vect2.X, vect2.Y, vect2.Z);
		}
		#endregion

		#region " 外積の取得 "
		/// <summary>
		/// 外積の取得
		/// </summary>
		/// <param name="vect1X">二次元ベクトル 1</param>
		/// <param name="vect1Y">二次元ベクトル 1</param>
		/// <param name="vect2X">二次元ベクトル 2</param>
		/// <param name="vect2Y">二次元ベクトル 2</param>
		/// <returns>３次元ベクトル</returns>
		public static OBDENORVector3D GetExteriorProduct(
			double vect1X, double vect1Y, double vect2X, double vect2Y)	{
			double x = 0;
			double y = 0;
			double z = vect1X * vect2Y - vect1Y * vect2X;

			return new OBDENORVector3D(x, y, z);
		}
		/// <summary>
		/// 外積の取得
		/// </summary>
		/// <param name="vect1">二次元ベクトル 1</param>
		/// <param name="vect2">二次元ベクトル 2</param>
		/// <returns>３次元ベクトル</returns>
		public static OBDENORVector3D GetExteriorProduct(OBDENORVector2D vect1, OBDENORVector2D vect2)	{
			return GetExteriorProduct(vect1.X, vect1.Y, vect2.X, vect2.Y);
		}
		/// <summary>
		/// 外積の取得
		/// </summary>
		/// <param name="vect1X">三次元ベクトル 1</param>
		/// <param name="vect1Y">三次元ベクトル 1</param>
		/// <param name="vect1Z">三次元ベクトル 1</param>
		/// <param name="vect2X">三次元ベクトル 2</param>
		/// <param name="vect2Y">三次元ベクトル 2</param>
		/// <param name="vect2Z">三次元ベクトル 2</param>
		/// <returns>３次元ベクトル</returns>
		public static OBDENORVector3D GetExteriorProduct(
			double vect1X, double vect1Y, double vect1Z, double vect2X, double vect2Y, double vect2Z)	{
			double x = vect1Y * vect2Z - vect1Z * vect2Y;
			double y = vect1Z * vect2X - vect1X * vect2Z;
			double z = vect1X * vect2Y - vect1Y * vect2X;

			return new OBDENORVector3D(x, y, z);
		}
		/// <summary>
		/// 外積の取得
		/// </summary>
		/// <param name="vect1">三次元ベクトル 1</param>
		/// <param name="vect2">三次元ベクトル 2</param>
		/// <returns>３次元ベクトル</returns>
		public static OBDENORVector3D GetExteriorProduct(OBDENORVector3D vect1, OBDENORVector3D vect2)	{
			return GetExteriorProduct(vect1.X, vect1.Y, vect1.Z, vect2.X, vect2.Y, vect2.Z);
		}
		#endregion

		#region " 2点間のベクトルの取得 "
		/// <summary>
		/// 2点間のベクトルの取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <returns>2点間の２次元ベクトル</returns>
		public static OBDENORVector2D GetVectorOfTwoPoint(OBDENORCoord2D coord1, OBDENORCoord2D coord2)	{
			return new OBDENORVector2D(coord2.X - coord1.X, coord2.Y - coord1.Y);
		}
		/// <summary>
		/// 2点間のベクトルの取得
		/// </summary>
		/// <param name="coord1">指定座標</param>
		/// <param name="coord2">指定座標</param>
		/// <returns>2点間の３ベクトル</returns>
		public static OBDENORVector3D GetVectorOfTwoPoint(OBDENORCoord3D coord1, OBDENORCoord3D coord2)	{
			return new OBDENORVector3D(coord2.X - coord1.X, coord2.Y - coord1.Y, coord2.Z - coord1.Z);
		}
		#endregion

		#region " 2次元ベクトルの角度の取得 "
		/// <summary>
		/// 2次元ベクトルの角度の取得
		/// </summary>
		/// <param name="vect1X">ベクトル 1</param>
		/// <param name="vect1Y">ベクトル 1</param>
		/// <param name="vect2X">ベクトル 2</param>
		/// <param name="vect2Y">ベクトル 2</param>
		/// <returns>2点のベクトル間の角度「0.0 - PAI」</returns>
		public static double GetAngleOfTwoVector(
			double vect1X, double vect1Y, double vect2X, double vect2Y)	{
			// ベクトル 1 の長さ
			double lenVect1 = GetLengthOfVector(vect1X, vect1Y);
			// A zero-length vector has no direction, so the angle is reported as 0.
			if (lenVect1.Equals(OBDENORVector2D.Empty) || lenVect1.Equals(0.0))	return 0.0;

			// ベクトル 2 の長さ
			double lenVect2 = GetLengthOfVector(vect2X, vect2Y);
			if (lenVect2.Equals(OBDENORVector2D.Empty) || lenVect2.Equals(0.0))	return 0.0;

			// 内積の取得
			double vectInner = GetInteriorProduct(vect1X, vect1Y, vect2X, vect2Y);

			// 計算
			double rad = vectInner / (lenVect1 * lenVect2);

			// 結果の値の変換
			if (rad >= 1.0)	return 0.0;
			if (rad <= -1.0)	return Math.PI;
			if (rad == 0.0)	return Math.PI / 2.0;

			// 値の返却
			return Math.Acos(rad);
		}

		/// <summary>
		/// 2次元ベクトルの角度の取得
		/// </summary>
		/// <param name="vect1">ベクトル 1</param>
		/// <param name="vect2">ベクトル 2</param>
		/// <returns>2点のベクトル間の角度「0.0 - PAI」</returns>
		public static double GetAngleOfTwoVector(OBDENORVector2D vect1, OBDENORVector2D vect2)	{
			return GetAngleOfTwoVector(vect1.X, vect1.Y, vect2.X, vect2.Y);
		}
		#endregion

		#region " 3次元ベクトルの角度の取得 "
		/// <summary>
		/// 3次元ベクトルの角度の取得
		/// </summary>
		/// <param name="vect1X">ベクトル 1</param>
		/// <param name="vect1Y">ベクトル 1</param>
		/// <param name="vect1Z">ベクトル 1</param>
		/// <param name="vect2X">ベクトル 2</param>
		/// <param name="vect2Y">ベクトル 2</param>
		/// <param name="vect2Z">ベクトル 2</param>
		/// <returns>2点のベクトル間の角度「0.0 - PAI」</returns>
		public static double GetAngleOfTwoVector(
			double vect1X, double vect1Y, double vect1Z, double vect2X, double vect2Y, double vect2Z)	{
			// ベクトル 1 の長さ
			double lenVect1 = GetLengthOfVector(vect1X, vect1Y, vect1Z);
			if (lenVect1.Equals(OBDENORVector3D.Empty) || lenVect1.Equals(0.0))	return 0.0;

			// ベクトル 2 の長さ
			double lenVect2 = GetLengthOfVector(vect2X, vect2Y, vect2Z);
			if (lenVect2.Equals(OBDENORVector3D.Empty) || lenVect2.Equals(0.0))	return 0.0;

			// 内積の取得
			double vectInner = GetInteriorProduct(vect1X, vect1Y, vect1Z, vect2X, vect2Y, vect2Z);

			// 計算
			double rad = vectInner / (lenVect1 * lenVect2);

			// 結果の値の変換
			if (rad >= 1.0)	return 0.0;
			if (rad <= -1.0)	return Math.PI;
			if (rad == 0.0)	return Math.PI / 2.0;

			// 値の返却
			return Math.Acos(rad);
		}

		/// <summary>
		/// 3次元ベクトルの角度の取得
		/// </summary>
		/// <param name="vect1">ベクトル 1</param>
		/// <param name="vect2">ベクトル 2</param>
		/// <returns>2点のベクトル間の角度「0.0 - PAI」</returns>
		public static double GetAngleOfTwoVector(OBDENORVector3D vect1, OBDENORVector3D vect2)	{
			return GetAngleOfTwoVector(vect1.X, vect1.Y, vect1.Z, vect2.X, vect2.Y, vect2.Z);
		}
		#endregion

		#region " 2次元ベクトルの回転方向を含めた角度の取得 "
		/// <summary>
		/// 2次元ベクトルの回転方向を含めた角度の取得
		/// </summary>
		/// <param name="vect1X">ベクトル 1</param>
		/// <param name="vect1Y">ベクトル 1</param>
		/// <param name="vect2X">ベクトル 2</param>
		/// <param name="vect2Y">ベクトル 2</param>
		/// <param name="rangeType">角度のタイプ</param>
		/// <returns>回転方向を含めた角度</returns>
		public static double GetAngleOfTwoVector(
			double vect1X, double vect1Y, double vect2X, double vect2Y, AngleRangeType rangeType)	{
			// ２ベクトルの角度の取得
			double ang = GetAngleOfTwoVector(vect1X, vect1Y, vect2X, vect2Y);

			// 角度のタイプ
			if (rangeType.Equals(AngleRangeType.ZeroToPI))	{
				return ang;
			}

			//　ベクトルが回転方向を取得
			RotationType rotaType = GetVectorPosition(vect1X, vect1Y, vect2X, vect2Y);

			//　ベクトルが反時計回りのかどうか
			if (rotaType.Equals(RotationType.Counterclockwise))	{
				return ang;
			}

			// ルールによる返却値の変更
			if (rangeType.Equals(AngleRangeType.ZeroTo2PI))	{
				return (2 * Math.PI) - ang;
			}

			return - ang;
		}
		/// <summary>
		/// 2次元ベクトルの回転方向を含めた角度の取得
		/// </summary>
		/// <param name="vect1">ベクトル 1</param>
		/// <param name="vect2">ベクトル 2</param>
		/// <param name="rangeType">角度のタイプ</param>
		/// <returns>回転方向を含めた角度</returns>
		public static double GetAngleOfTwoVector(OBDENORVector2D vect1, OBDENORVector2D vect2, AngleRangeType rangeType)	{
			return GetAngleOfTwoVector(vect1.X, vect1.Y, vect2.X, vect2.Y, rangeType);
		}
		#endregion

		#region " 3次元ベクトルの回転方向を含めた角度の取得 "
		/// <summary>
		/// 3次元ベクトルの回転方向を含めた角度の取得
		/// </summary>
		/// <param name="vect1X">変換元のベクトル</param>
		/// <param name="vect1Y">変換元のベクトル</param>
		/// <param name="vect1Z">変換元のベクトル</param>
		/// <param name="vect2X">変換後のベクトル</param>
		/// <param name="vect2Y">変換後のベクトル</param>
		/// <param name="vect2Z">変換後のベクトル</param>
		/// <param name="vectX">回転方向を判定するベクトル</param>
		/// <param name="vectY">回転方向を判定するベクトル</param>
		/// <param name="vectZ">回転方向を判定するベクトル</param>
		/// <param name="rangeType">角度のタイプ</param>
		/// <returns>回転方向を含めた角度</returns>
		public static double GetAngleOfTwoVector(
			double vect1X, double vect1Y, double vect1Z,
			double vect2X, double vect2Y, double vect2Z,
			double vectX, double vectY, double vectZ, AngleRangeType rangeType)	{
			// ベクトルからベクトルの角度の取得
			double ang = GetAngleOfTwoVector(vect1X, vect1Y, vect1Z, vect2X, vect2Y, vect2Z);

			// 角度のタイプ
			if (rangeType.Equals(AngleRangeType.ZeroToPI))	{
				return ang;
			}

			//　ベクトルが回転方向を取得
			RotationType rotaType = GetVectorPosition(
				vect1X, vect1Y, vect1Z, vect2X, vect2Y, vect2Z, vectX, vectY, vectZ);

			//　ベクトルが反時計回りのかどうか
			if (rotaType.Equals(RotationType.Counterclockwise))	{
				return ang;
			}

			// ルールによる返却値の変更
			if (rangeType.Equals(AngleRangeType.ZeroTo2PI))	{
				return (2 * Math.PI) - ang;
			}

			return - ang;
		}
		/// <summary>
		/// 3次元ベクトルの回転方向を含めた角度の取得
		/// </summary>
		/// <param name="vect1">変換元のベクトル</param>
		/// <param name="vect2">変換後のベクトル</param>
		/// <param name="vect">回転方向を判定するベクトル</param>
		/// <param name="rangeType">角度のタイプ</param>
		/// <returns>回転方向を含めた角度</returns>
		public static double GetAngleOfTwoVector(OBDENORVector3D vect1, OBDENORVector3D vect2, OBDENORVector3D vect, AngleRangeType rangeType)	{
			return GetAngleOfTwoVector(vect1.X, vect1.Y, vect1.Z, vect2.X, vect2.Y, vect2.Z, vect.X, vect.Y, vect.Z, rangeType);
		}
		#endregion

		#region " ベクトルの向いている方向の取得 "
		/// <summary>
		/// ベクトルの向いている方向の取得
		/// </summary>
		/// <param name="vect1X">回転させるベクトル</param>
		/// <param name="vect1Y">回転させるベクトル</param>
		/// <param name="vect2X">判定するベクトル</param>
		/// <param name="vect2Y">判定するベクトル</param>
		/// <returns>回転方向</returns>
		public static RotationType GetVectorPosition(double vect1X, double vect1Y, double vect2X, double vect2Y)	{
			// ベクトルの外積の取得
			OBDENORVector3D vectOut = GetExteriorProduct(vect1X, vect1Y, vect2X, vect2Y);

			// ベクトルから判定される座標が右回り、左回りの座標を作る場合、
			if (vectOut.Z >= 0)	{
				//左回り
				return RotationType.Counterclockwise;
			}
			//右回り
			return RotationType.Clockwise;
		}

		/// <summary>
		/// ベクトルの向いている方向の取得
		/// </summary>
		/// <param name="vect1">回転させるベクトル</param>
		/// <param name="vect2">判定するベクトル</param>
		/// <returns>回転方向</returns>
		public static RotationType GetVectorPosition(OBDENORVector2D vect1, OBDENORVector2D vect2)	{
			return GetVectorPosition(vect1.X, vect1.Y, vect2.X, vect2.Y);
		}

		/// <summary>
		/// ベクトルの向いている方向の取得
		/// </summary>
		/// <param name="vect1X">回転させるベクトル</param>
		/// <param name="vect1Y">回転させるベクトル</param>
		/// <param name="vect1Z">回転させるベクトル</param>
		/// <param name="vect2X">判定するベクトル</param>
		/// <param name="vect2Y">判定するベクトル</param>
		/// <param name="vect2Z">判定するベクトル</param>
		/// <param name="vectX">回転方向を判定するベクトル</param>
		/// <param name="vectY">回転方向を判定するベクトル</param>
		/// <param name="vectZ">回転方向を判定するベクトル</param>
		/// <returns>回転方向</returns>
		public static RotationType GetVectorPosition(
			double vect1X, double vect1Y, double vect1Z, double vect2X, double vect2Y, double vect2Z,
			double vectX, double vectY, double vectZ)	{
			// ベクトルの外積の取得
			OBDENORVector3D vectOut = GetExteriorProduct(vect1X, vect1Y, vect1Z, vect2X, vect2Y, vect2Z);

			// 外積ベクトルと垂直ベクトルの内積の取得
			double innerProduct = GetInteriorProduct(vectOut.X, vectOut.Y, vectOut.Z, vectX, vectY, vectZ);

			// ベクトルから判定される座標が右回り、左回りの座標を作る場合、
			if (innerProduct >= 0)	{
				//左回り
				return RotationType.Counterclockwise;
			}
			//右回り
			return RotationType.Clockwise;
		}

		/// <summary>
		/// ベクトルの向いている方向の取得
		/// </summary>
		/// <param name="vect1">回転させるベクトル</param>
		/// <param name="vect2">判定するベクトル</param>
		/// <param name="vect">回転方向を判定するベクトル</param>
		/// <returns>回転方向</returns>
		public static RotationType GetVectorPosition(OBDENORVector3D vect1, OBDENORVector3D vect2, OBDENORVector3D vect)	{
			return GetVectorPosition(vect1.X, vect1.Y, vect1.Z, vect2.X, vect2.Y, vect2.Z, vect.X, vect.Y, vect.Z);
		}
		#endregion

		#region " 垂直ベクトルの取得 "
		/// <summary>
		/// 垂直ベクトルの取得
		/// </summary>
		/// <param name="coords">多角形の座標</param>
		/// <returns>垂直ベクトル</returns>
		public static OBDENORVector3D GetVerticalVectorOfPolygon(OBDENORCoord3D[] coords)	{
			// 座標数の取得
			int coordCount = coords.Length;

			double normalX = 0.0;
			double normalY = 0.0;
			double normalZ = 0.0;

			//多角形の法線を求める
			for (int c = 0; c < coordCount; c++)	{
				int nextC = OBDENORBasic.GetStepIndex(coordCount, c, 1);

				OBDENORCoord3D current_p = coords[c];
				OBDENORCoord3D next_p = coords[nextC];

				// Newell's method. The sum is a normal that is not normalized, with length twice
				// the polygon area. It follows the right-hand rule for the vertex order.
				normalX += (current_p.Y - next_p.Y) * (current_p.Z + next_p.Z);
				normalY += (current_p.Z - next_p.Z) * (current_p.X + next_p.X);
				normalZ += (current_p.X - next_p.X) * (current_p.Y + next_p.Y);
			}

			return new OBDENORVector3D(normalX, normalY, normalZ);
		}
		#endregion
		#endregion

		//------------------------------
		//-----　面積関連の取得　-----
		//------------------------------
		#region " 面積関連の取得 "
		#region " 線分が作る放物線の長さの取得 "
		/// <summary>
		/// 線分が作る放物線の長さの取得
		/// </summary>
		/// <param name="length">長さ</param>
		/// <param name="height">高さ</param>
		/// <returns>放物線の長さ</returns>
		public static double GetLengthOfParabola(double length, double height)	{
			// Series approximation for the length of a parabola with span `length` and rise
			// `height`: L * (1 + 8/3 k^2 - 32/5 k^4 + 256/7 k^6), where k = h/L and 6.4 is 32/5.
			// For L=100 and h=10, k=0.1 and the result is about 102.61. Accuracy falls off as h/L
			// grows.
			double coeff = height / length;
			double pow2 = Math.Pow(coeff, 2);
			double pow4 = Math.Pow(coeff, 4);
			double pow6 = Math.Pow(coeff, 6);

			// 値の返却
			return length * (1 + 8.0 / 3.0 * pow2 - 6.4 * pow4 + 256.0 / 7.0 * pow6);
		}
		#endregion

		#region " 関数の長さの取得 "
		/// <summary>
		/// 関数の長さの取得
		/// </summary>
		/// <param name="coeffA">関数の係数 A</param>
		/// <param name="coeffB">関数の係数 B</param>
		/// <param name="coeffC">関数の係数 C</param>
		/// <param name="coeffD">関数の係数 D</param>
		/// <param name="coordXS">関数の始点</param>
		/// <param name="coordXE">関数の終点</param>
		/// <returns>関数の長さ</returns>
		public static double GetLengthOfFunction(
			double coeffA, double coeffB, double coeffC, double coeffD, double coordXS, double coordXE)	{
			// A span shorter than 0.0001 counts as zero length, so no subdivision is attempted.
			if (Math.Abs(coordXE - coordXS) < 0.0001)	{
				return 0.0;
			}
			
			// These arrays act as a stack of pending x positions and their y values. Slot 1 holds
			// the end point and slot 2 the midpoint. Deeper subdivisions are pushed above them.
			double[] coordXPara = new double[300];
			double[] coordYPara = new double[300];

			// 始点の処理
			double xs = coordXS;
			double sy = GetFunctionY(coeffA, coeffB, coeffC, coeffD, xs);

			// 終点の処理
			coordXPara[1] = coordXE;
			coordYPara[1] = GetFunctionY(coeffA, coeffB, coeffC, coeffD, coordXPara[1]);

			// 中間点の処理
			double xm = (coordXS + coordXE) * 0.5;
			double my = GetFunctionY(coeffA, coeffB, coeffC, coeffD, xm);
			coordXPara[2] = xm;
			coordYPara[2] = my;

			// 値の初期化
			double zl = 0.0;

			// ベジエ 3 点変換座標数の処理
			int p3CoordCount = 2;
			// The loop is capped at 300 passes. If a curve still needs subdivision after that, the
			// length gathered so far is returned.
			int forCount = 1;
			while (forCount <= 300)	{
				p3CoordCount++;
				// The midpoint of the current left half [xs, xm] is pushed. Its height off the
				// chord decides whether this half is fine enough.
				double xc = (xs + xm) * 0.5;
				coordXPara[p3CoordCount] = xc;
				coordYPara[p3CoordCount] = GetFunctionY(coeffA, coeffB, coeffC, coeffD, coordXPara[p3CoordCount]);

				// zs is the chord length of the current interval from (xs, sy) to (xm, my).
				double zs = GetLengthOfTwoPoint(xs, sy, xm, my);

				// 区間を分割するかどうか
				bool isDivide = false;
				// A chord shorter than 0.00001 is neither split nor added. The interval is simply
				// popped.
				if (zs >= 0.00001)	{
					// zt is the parabolic arc correction 8/3 * d^2 / chord, where d is how far the
					// curve's midpoint lies off the chord. For d = 0.01 and a chord of 1, zt is
					// about 0.000267, so the interval is split further.
					double zt = 2.6666666666 * Math.Pow((sy + my) * 0.5 - coordYPara[p3CoordCount], 2) / zs;

					// ベジエ 3 点の制御の指定
					if (zt >= 0.0001)	{
						isDivide = true;
					}
					else	{
						// Once the correction is below 0.0001, the interval is accepted and its
						// chord plus the correction is added to the total.
						zl += zt + zs;
					}
				}

				// 次の区間へ進む
				if (!isDivide)	{
					// The accepted right end becomes the new left end. Popping two entries brings
					// the next pending right end and the midpoint below it back into play.
					xs = xm;
					sy = my;
					p3CoordCount -= 2;

					// An empty stack means the whole span from coordXS to coordXE has been
					// accepted.
					if (p3CoordCount < 1)	{
						break;
					}
				}

				xm = coordXPara[p3CoordCount];
				my = coordYPara[p3CoordCount];
				forCount++;
			}
		
			return zl;
		}

		/// <summary>
		/// 関数の y 座標の取得
		/// </summary>
		/// <param name="coeffA">係数</param>
		/// <param name="coeffB">係数</param>
		/// <param name="coeffC">係数</param>
		/// <param name="coeffD">係数</param>
		/// <param name="coordX">x 座標</param>
		/// <returns>関数の y 座標</returns>
		private static double GetFunctionY(
			double coeffA, double coeffB, double coeffC, double coeffD, double coordX)	{
			// Horner form of A*x^3 + B*x^2 + C*x + D. For A=1, B=0, C=0, D=1 and x=2 it gives 1 +
			// 2*(0 + 2*(0 + 2)) = 9.
			return coeffD + coordX * (coeffC + coordX * (coeffB + coeffA * coordX));
		}
		#endregion

		#region " 関数係数の取得 "
		/// <summary>
		/// 関数係数の取得
		/// </summary>
		/// <param name="coord1">2 次元座標</param>
		/// <param name="coord2">2 次元座標</param>
		/// <param name="coord3">2 次元座標</param>
		/// <returns>関数係数</returns>
		public static double[] GetCoefficientOfFunction(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2, OBDENORCoord2D coord3)	{
			return GetCoefficientOfFunction(
				coord1.X, coord1.Y, coord2.X, coord2.Y, coord3.X, coord3.Y);
		}
		/// <summary>
		/// 関数係数の取得
		/// </summary>
		/// <param name="coord1">2 次元座標</param>
		/// <param name="coord2">2 次元座標</param>
		/// <param name="coord3">2 次元座標</param>
		/// <param name="coord4">2 次元座標</param>
		/// <returns>関数係数</returns>
		public static double[] GetCoefficientOfFunction(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2, OBDENORCoord2D coord3, OBDENORCoord2D coord4)	{
			return GetCoefficientOfFunction(
				coord1.X, coord1.Y, coord2.X, coord2.Y, coord3.X, coord3.Y, coord4.X, coord4.Y);
		}
		/// <summary>
		/// 関数係数の取得
		/// </summary>
		/// <param name="coord1X">２次元座標</param>
		/// <param name="coord1Y">２次元座標</param>
		/// <param name="coord2X">２次元座標</param>
		/// <param name="coord2Y">２次元座標</param>
		/// <param name="coord3X">２次元座標</param>
		/// <param name="coord3Y">２次元座標</param>
		/// <returns>関数係数</returns>
		public static double[] GetCoefficientOfFunction(
			double coord1X, double coord1Y, double coord2X, double coord2Y, double coord3X, double coord3Y)	{
			double[][] 与条件行列 = {					
										new double[] {1, coord1X, Math.Pow(coord1X, 2), coord1Y},
										new double[] {1, coord2X, Math.Pow(coord2X, 2), coord2Y},
										new double[] {1, coord3X, Math.Pow(coord3X, 2), coord3Y}
									};
		
			double[] 関数係数 = GetSweepMatrix(与条件行列);
			// Points that share an x value make the matrix singular. In that case the coefficients
			// come back as all zeros, not as null.
			if (関数係数 == null)	{
				関数係数 = new double[3];
			}
			関数係数 = new double[3] {関数係数[2], 関数係数[1], 関数係数[0]};
			return 関数係数;
		}
		/// <summary>
		/// 関数係数の取得
		/// </summary>
		/// <param name="coord1X">２次元座標</param>
		/// <param name="coord1Y">２次元座標</param>
		/// <param name="coord2X">２次元座標</param>
		/// <param name="coord2Y">２次元座標</param>
		/// <param name="coord3X">２次元座標</param>
		/// <param name="coord3Y">２次元座標</param>
		/// <param name="coord4X">２次元座標</param>
		/// <param name="coord4Y">２次元座標</param>
		/// <returns>関数係数</returns>
		public static double[] GetCoefficientOfFunction(
			double coord1X, double coord1Y, double coord2X, double coord2Y, double coord3X, double coord3Y,
			double coord4X, double coord4Y)	{
			// This is the cubic version: each row is c0 + c1*x + c2*x^2 + c3*x^3 = y, fitted
			// through four points.
			double[][] 与条件行列 = {					
										new double[] {1, coord1X, Math.Pow(coord1X, 2), Math.Pow(coord1X, 3), coord1Y},
										new double[] {1, coord2X, Math.Pow(coord2X, 2), Math.Pow(coord2X, 3), coord2Y},
										new double[] {1, coord3X, Math.Pow(coord3X, 2), Math.Pow(coord3X, 3), coord3Y},
										new double[] {1, coord4X, Math.Pow(coord4X, 2), Math.Pow(coord4X, 3), coord4Y}
									};
		
			double[] 関数係数 = GetSweepMatrix(与条件行列);
			if (関数係数 == null)	{
				関数係数 = new double[4];
			}
			// Reversed to {A, B, C, D} for A*x^3 + B*x^2 + C*x + D, the same order GetFunctionY
			// and GetLengthOfFunction take.
			関数係数 = new double[4] {関数係数[3], 関数係数[2], 関数係数[1], 関数係数[0]};
			return 関数係数;
		}
		#endregion

		#region " 多角形の周上座標の存在判定 "
		/// <summary>
		/// 座標が反時計回りであるかどうかの判定
		/// </summary>
		/// <param name="coords">多角形の座標配列</param>
		/// <returns>反時計回りかどうか</returns>
		public static bool IsCounterclockwise(OBDENORCoord2D[] coords)	{
			// A zero area, whether from a degenerate polygon or fewer than three distinct points,
			// counts as clockwise.
			return GetPolygonArea(coords) > 0;
		}

		/// <summary>
		/// 座標が多角形内部かどうか
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="coords">多角形の座標配列</param>
		/// <param name="delta">計算精度</param>
		/// <param name="samaPointValue">同一座標判定値</param>
		/// <returns>指定された座標が多角形内部かどうか</returns>
		public static bool IsInnerPolygon(
			double coordX, double coordY, OBDENORCoord2D[] coords, double delta, double samaPointValue)	{
			// ２次元座標へ変換
			ArrayList innerCoords = new ArrayList();

			// 座標の記憶
			OBDENORCoord2D befCoord = coords[0];
			// Points are kept in the C2zahyo form that C2Exform takes.
			innerCoords.Add(ConvertToC2zahyo(befCoord));

			// 座標数の取得
			foreach(OBDENORCoord2D coord in coords)	{
				// 前の座標と、現在確認を行っている座標が同一であるかどうか
				if (!coord.Equals(befCoord, samaPointValue))	{
					innerCoords.Add(ConvertToC2zahyo(coord));
					befCoord = coord;
				}
			}

			// 座標が時計回りであるかどうか
			if (!IsCounterclockwise(coords))	{
				// A clockwise outline is reversed but keeps its first vertex first, so C2Exform
				// always gets counterclockwise input from the same start.
				C2zahyo headCoord = (C2zahyo)innerCoords[0];

				innerCoords.Remove(headCoord);
				innerCoords.Reverse();
				innerCoords.Insert(0, headCoord);
			}

			// 外部の座標であるか
			C2Exform exForm = new C2Exform(innerCoords);
			exForm = exForm.ExpanForm(delta);

			// 値の返却
			return exForm.IsInnerPoint(new C2zahyo(coordX, coordY));
		}
		/// <summary>
		/// 座標が多角形内部かどうか
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="coords">多角形の座標配列</param>
		/// <returns>指定された座標が多角形内部かどうか</returns>
		public static bool IsInnerPolygon(double coordX, double coordY, OBDENORCoord2D[] coords)	{
			return IsInnerPolygon(coordX, coordY, coords, 0.0001, 0.0001);
		}
		/// <summary>
		/// 座標が多角形内部かどうか
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="coords">多角形の座標配列</param>
		/// <param name="delta">計算精度</param>
		/// <param name="samaPointValue">同一座標判定値</param>
		/// <returns>指定された座標が多角形内部かどうか</returns>
		public static bool IsInnerPolygon(OBDENORCoord2D coord, OBDENORCoord2D[] coords, double delta, double samaPointValue)	{
			return IsInnerPolygon(coord.X, coord.Y, coords, delta, samaPointValue);
		}
		/// <summary>
		/// 座標が多角形内部かどうか
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="coords">多角形の座標配列</param>
		/// <returns>指定された座標が多角形内部かどうか</returns>
		public static bool IsInnerPolygon(OBDENORCoord2D coord, OBDENORCoord2D[] coords)	{
			return IsInnerPolygon(coord.X, coord.Y, coords, 0.0001, 0.0001);
		}
		#endregion

		#region " 二次元座標が直線上にあるかどうかの取得 "
		/// <summary>
		/// 二次元座標が直線上にあるかどうかの取得
		/// </summary>
		/// <param name="coordX">指定座標</param>
		/// <param name="coordY">指定座標</param>
		/// <param name="startCoordX">線分 始点座標</param>
		/// <param name="startCoordY">線分 始点座標</param>
		/// <param name="endCoordX">線分 終点座標</param>
		/// <param name="endCoordY">線分 終点座標</param>
		/// <param name="delta">デルタ</param>
		/// <returns>二次元座標が直線上の座標かどうか</returns>
		public static bool IsOnLinePoint(
			double coordX, double coordY,
			double startCoordX, double startCoordY, double endCoordX, double endCoordY, double delta)	{
			double lenStart = GetLengthOfTwoPoint(coordX, coordY, startCoordX, startCoordY);

			// A point within delta of either end counts as on the segment without further tests.
			if (lenStart <= delta)	{
				return true;
			}

			double lenEnd = GetLengthOfTwoPoint(coordX, coordY, endCoordX, endCoordY);

			if (lenEnd <= delta)	{
				return true;
			}

			double crssLength = GetLengthOfPointAndLine(coordX, coordY, startCoordX, startCoordY, endCoordX, endCoordY);

			if (crssLength <= delta)	{
				// 始点ベクトルの算出
				OBDENORVector2D startCoord = new OBDENORVector2D(
					endCoordX - startCoordX, endCoordY - startCoordY);

				// 終点ベクトルの算出
				OBDENORVector2D endCoord = new OBDENORVector2D(
					startCoordX - endCoordX, startCoordY - endCoordY);

				// ２点のベクトルの算出
				OBDENORVector2D startOneCoord = new OBDENORVector2D(
					coordX - startCoordX, coordY - startCoordY);

				// ２点のベクトルの算出
				OBDENORVector2D endOneCoord = new OBDENORVector2D(
					coordX - endCoordX, coordY - endCoordY);

				// 始点ベクトルと終点ベクトルの角度の取得
				double StartAngle = GetAngleOfTwoVector(startCoord, startOneCoord);

				// 終点ベクトルと終点ベクトルの角度の取得
				double EndAngle = GetAngleOfTwoVector(endCoord, endOneCoord);

				// Both end angles at or under 90° (plus 0.001) place the foot of the perpendicular
				// between the ends. Points near the infinite line beyond either end are rejected.
				if (StartAngle <= (Math.PI / 2 + 0.001) && EndAngle <= (Math.PI / 2 + 0.001))	{
					// 値の返却
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 二次元座標が直線上にあるかどうかの取得
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <param name="startCoord">線分 始点座標</param>
		/// <param name="endCoord">線分 終点座標</param>
		/// <param name="delta">デルタ</param>
		/// <returns>二次元座標が直線上の座標かどうか</returns>
		public static bool IsOnLinePoint(
			OBDENORCoord2D coord, OBDENORCoord2D startCoord, OBDENORCoord2D endCoord, double delta)	{
			return IsOnLinePoint(
				coord.X, coord.Y, startCoord.X, startCoord.Y, endCoord.X, endCoord.Y, delta);
		}
		#endregion

		#region " 線分の傾きの取得 "
		/// <summary>
		/// 線分の傾きの取得
		/// </summary>
		/// <param name="coord1X">線分 始点座標</param>
		/// <param name="coord1Y">線分 始点座標</param>
		/// <param name="coord2X">線分 終点座標</param>
		/// <param name="coord2Y">線分 終点座標</param>
		/// <param name="delta">デルタ</param>
		/// <returns>線分の傾き</returns>
		public static double GetLineSlope(
			double coord1X, double coord1Y, double coord2X, double coord2Y, double delta)	{
			double diffX = coord2X - coord1X;
			double diffY = coord2Y - coord1Y;

			// X 座標に同一性があるかどうか
			if (Math.Abs(diffX) <= delta)	{
				// A vertical line returns the double.MaxValue sentinel. This is checked first, so
				// a segment that is degenerate on both axes also counts as vertical.
				return double.MaxValue;
			}

			// Y 座標に同一性があるかどうか
			if (Math.Abs(diffY) <= delta)	{
				return 0.0;
			}

			return diffY / diffX;
		}
		/// <summary>
		/// 線分の傾きの取得
		/// </summary>
		/// <param name="coord1">線分 始点座標</param>
		/// <param name="coord2">線分 終点座標</param>
		/// <param name="delta">デルタ</param>
		/// <returns>線分の傾き</returns>
		public static double GetLineSlope(
			OBDENORCoord2D coord1, OBDENORCoord2D coord2, double delta)	{
			return GetLineSlope(
				coord1.X, coord1.Y, coord2.X, coord2.Y, delta);
		}
		#endregion

		#region " 面積の取得 "
		/// <summary>
		/// 指定された多角形の面積の取得
		/// </summary>
		/// <param name="coords">多角形の座標配列</param>
		/// <returns>多角形の面積</returns>
		public static double GetPolygonArea(OBDENORCoord2D[] coords)	{
			//頂点要素数を取得 
		    int m = coords.Length; 

		    //多角形の面積を初期化 
		    double ans = 0;
 
		    for(int j=0; j<m; j++)	{
				int add = OBDENORBasic.GetStepIndex(m, j, 1);
				double sumy = (coords[add].Y + coords[j].Y) * 0.5;
				double stepx = coords[add].X - coords[j].X;

				ans += sumy * stepx;
			}

			// Shoelace sum with the sign flipped, so counterclockwise order is positive. The unit
			// square (0,0), (1,0), (1,1), (0,1), closing back to the first point, gives 1.
			return - ans;
		}
			#endregion

		#region " 行列計算での掃き出し法の計算結果の取得 "
		/// <summary>
		/// 行列計算での掃き出し法の計算結果の取得
		/// </summary>
		/// <param name="matrix0">座標行列</param>
		/// <returns>座標行列の掃き出し結果</returns>
		public static double[] GetSweepMatrix(double[][] matrix0)	{
			// 列数の保持
			int columns = matrix0[0].Length;

			// The row lengths are checked before any elimination. If any row is shorter or longer
			// than the first, the method returns null, and callers treat null as "no solution".
			for (int c = 1; c < matrix0.Length; c++)	{
				if (matrix0[c].Length.Equals(columns) == false)	{
					return null;
				}
			}

			// コピー配列の作成
			double[][] matrix1 = (double[][])matrix0.Clone();

			// This is Gauss-Jordan elimination with partial pivoting. For each column r, the row
			// at or below r with the largest absolute value in that column becomes the pivot. This
			// keeps the division by the pivot away from tiny values.
			for (int r = 0; r < matrix1.Length; r++)	{
				// 変換に使用する値の指定
				double now = matrix1[r][r];
				int swapIndex = r;

				// 掃き出し処理
				int columnIndex = r + 1;
				for (int c = columnIndex; c < matrix1.Length; c++)	{
					if (Math.Abs(now) >= Math.Abs(matrix1[c][r])) continue;
					swapIndex = c;
					now = matrix1[c][r];
				}

				// 掃き出し不可能専有の確認
				if (now == 0)	return null;

				// 交換を行う必要があるかどうか
				if (swapIndex != r)	{
					// The swap starts at column r because every column to the left is already zero
					// in both rows.
					for (int s = r; s < matrix1[0].Length; s++)	{
						double tmp = matrix1[swapIndex][s];
						matrix1[swapIndex][s] = matrix1[r][s];
						matrix1[r][s] = tmp;
					}
				}

				// 正規化
				for (int c = columnIndex; c < matrix1[0].Length; c++)	{
					matrix1[r][c] = matrix1[r][c] / now;
				}

				double weight;
				// Column r is eliminated from every other row, above as well as below. This leaves
				// the system fully reduced, so the last column holds the solution directly and no
				// back-substitution is needed.
				for (int c = 0; c < matrix1.Length; c++)	{
					if (c == r)	continue;

					weight = matrix1[c][r];
					for (int s = columnIndex; s < matrix1[0].Length; s++)	{
						matrix1[c][s] = matrix1[c][s] - weight * matrix1[r][s];
					}
				}
			}

			// 結果を配列に渡す
			double[] retCoord = new double[matrix1.Length];
			// After elimination, row c's last column is unknown c. For a 3x4 augmented matrix the
			// result has 3 values.
			for (int c = 0; c < matrix1.Length; c++)	{
				retCoord[c] = matrix1[c][matrix1[0].Length - 1];
			}

			return retCoord;
		}
		#endregion
		#endregion

		//------------------------------
		//-----　型変換関連の取得　-----
		//------------------------------
		#region " 型変換関連の取得 "
		/// <summary>
		/// 図形ライブラリの2次元座標から座標への変換
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <returns>２次元座標</returns>
		private static OBDENORCoord2D ConvertToOBDENORCoord2D(C2zahyo coord)	{
			return new OBDENORCoord2D(coord.Xp, coord.Yp);
		}
		/// <summary>
		/// 図形ライブラリの3次元座標から座標への変換
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <returns>３次元座標</returns>
		private static OBDENORCoord3D ConvertToOBDENORCoord3D(C3zahyo coord)	{
			return new OBDENORCoord3D(coord.Xp, coord.Yp, coord.Zp);
		}
		/// <summary>
		/// 座標から図形ライブラリの2次元座標への変換
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <returns>図形ライブラリの２次元座標</returns>
		private static C2zahyo ConvertToC2zahyo(OBDENORCoord2D coord)	{
			return new C2zahyo(coord.X, coord.Y);
		}
		/// <summary>
		/// 座標から3次元座標への変換
		/// </summary>
		/// <param name="coord">指定座標</param>
		/// <returns>３次元座標</returns>
		public static OBDENORCoord3D ConvertToOBDENORCoord3D(OBDENORCoord2D coord)	{
			// Z is set to 0.
			return new OBDENORCoord3D(coord.X, coord.Y, 0);
		}
		/// <summary>
		/// 座標配列から3次元座標配列への変換
		/// </summary>
		/// <param name="coords">指定座標配列</param>
		/// <returns>３次元座標配列</returns>
		public static OBDENORCoord3D[] ConvertToOBDENORCoord3DArray(OBDENORCoord2D[] coords)	{
			int coordCount = coords.Length;

			OBDENORCoord3D[] ret = new OBDENORCoord3D[coordCount];
			for (int c = 0; c < coordCount; c++)	{
				OBDENORCoord2D coord = coords[c];
				ret[c] = ConvertToOBDENORCoord3D(coord);
			}

			return ret;
		}
		#endregion
	}
}
