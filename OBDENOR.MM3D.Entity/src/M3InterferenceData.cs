/*
 * Holds the options for an interference check. Nine flags say which pairs of member groups to test
 * for position clashes or closest approach, and seven double values are kept alongside them. The
 * constructor sets every field to false or zero, and the properties read and write the fields with
 * no checks. ValueEquals compares each flag exactly and each double within 0.01. Clone copies all
 * sixteen values into a new instance.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 干渉判定情報クラス
    /// </summary>
    [Serializable]
    public class M3InterferenceData : ICloneable
    {
        /// <summary>
        /// 主桁同士位置干渉判定をするか
        /// </summary>
        private Boolean isCheckMainAndMain;

        /// <summary>
        /// 主桁同士最接近判定をするか
        /// </summary>
        private Boolean isCheckNearMain;

        /// <summary>
        /// 主桁最接近判定結果
        /// </summary>
        private double mainAllNearArea;

        /// <summary>
        /// 主桁と排水管系位置干渉判定をするか
        /// </summary>
        private Boolean isCheckDrainAndMain;

        /// <summary>
        /// 主桁と歩廊手摺位置干渉判定をするか
        /// </summary>
        private Boolean isCheckWayAndMain;

        /// <summary>
        /// 主桁とフリー形状位置干渉判定をするか
        /// </summary>
        private Boolean isCheckFreeShapeAndMain;

        /// <summary>
        /// 排水管系と歩廊手摺位置干渉判定をするか
        /// </summary>
        private Boolean isCheckDrainAndWay;

        /// <summary>
        /// 排水管系とフリー形状位置干渉判定をするか
        /// </summary>
        private Boolean isCheckDrainAndFreeShape;

        /// <summary>
        /// 歩廊手摺とフリー形状位置干渉判定をするか
        /// </summary>
        private Boolean isCheckWayAndFreeShape;

        /// <summary>
        /// 排水管・歩廊手摺とフリー形状を最接近判定をするか
        /// </summary>
        private Boolean isCheckNearAcc;

        /// <summary>
        /// 排水管の最接近判定結果
        /// </summary>
        private double drainPipeNearArea;

        /// <summary>
        /// 排水管付属物の数
        /// </summary>
        private double drainMetalPartsNearArea;

        /// <summary>
        /// 歩廊手摺の最接近判定結果
        /// </summary>
        private double wayHandrailNearArea;

        /// <summary>
        /// 踏み板の最接近判定結果
        /// </summary>
        private double wayRoadNearArea;

        /// <summary>
        /// 歩廊金物類の数
        /// </summary>
        private double wayMetalPartsArea;

        /// <summary>
        /// フリー形状の最接近判定結果
        /// </summary>
        private double freeShapeAllNearArea;

        /// <summary>
        /// M3InterferenceDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3InterferenceData()
        {
            // These assignments give the same values the fields would get by default. As a result,
            // two freshly built instances always compare equal under ValueEquals.
            isCheckMainAndMain = false;         // 主桁同士位置干渉判定
            isCheckNearMain = false;            // 主桁最接近判定
            // The main result value starts at zero independently of IsCheckNearMain; nothing here
            // clears or sets it when that flag changes.
            mainAllNearArea = 0d;               // 主桁最接近判定結果
            isCheckDrainAndMain = false;        // 主桁と排水管系位置干渉判定
            isCheckWayAndMain = false;          // 主桁と歩廊手摺位置干渉判定
            isCheckFreeShapeAndMain = false;    // 主桁とフリー形状位置干渉判定
            isCheckDrainAndWay = false;         // 排水管系と歩廊手摺位置干渉判定
            isCheckDrainAndFreeShape = false;   // 排水管系とフリー形状位置干渉判定
            isCheckWayAndFreeShape = false;     // 歩廊手摺とフリー形状位置干渉判定
            isCheckNearAcc = false;             // 排水管・歩廊手摺とフリー形状を最接近判定
            // The six remaining double values all start at 0.0, including the two described as
            // counts.
            drainPipeNearArea = 0d;             // 排水管の最接近判定結果
            drainMetalPartsNearArea = 0d;       // 排水管付属物の数
            wayHandrailNearArea = 0d;           // 歩廊手摺の最接近判定結果
            wayRoadNearArea = 0d;               // 踏み板の最接近判定結果
            wayMetalPartsArea = 0d;             // 歩廊金物類の数
            freeShapeAllNearArea = 0d;          // フリー形状の最接近判定結果
        }

        /// <summary>
        /// 主桁同士位置干渉判定をするかを取得
        /// </summary>
        public bool IsCheckMainAndMain
        {
            // Each flag property is a plain read and write of its field. Setting one flag never
            // changes another, so any combination of the nine checks can be stored.
            get { return isCheckMainAndMain; }
            set { isCheckMainAndMain = value; }
        }

        /// <summary>
        /// 主桁同士最接近判定をするかを取得
        /// </summary>
        public bool IsCheckNearMain
        {
            get { return isCheckNearMain; }
            // IsCheckNearMain and MainAllNearArea are stored separately. Turning the flag off
            // leaves the stored result value in place, and ValueEquals still compares it.
            set { isCheckNearMain = value; }
        }

        /// <summary>
        /// 主桁最接近判定結果を取得
        /// </summary>
        public double MainAllNearArea
        {
            get { return mainAllNearArea; }
            // No range check is made here: negative values and NaN are stored as given.
            set { mainAllNearArea = value; }
        }

        /// <summary>
        /// 主桁と排水管系位置干渉判定をするかを取得
        /// </summary>
        public bool IsCheckDrainAndMain
        {
            get { return isCheckDrainAndMain; }
            set { isCheckDrainAndMain = value; }
        }

        /// <summary>
        /// 主桁と歩廊手摺位置干渉判定をするかを取得
        /// </summary>
        public bool IsCheckWayAndMain
        {
            get { return isCheckWayAndMain; }
            set { isCheckWayAndMain = value; }
        }

        /// <summary>
        /// 主桁とフリー形状位置干渉判定をするかを取得
        /// </summary>
        public bool IsCheckFreeShapeAndMain
        {
            get { return isCheckFreeShapeAndMain; }
            set { isCheckFreeShapeAndMain = value; }
        }

        /// <summary>
        /// 排水管系と歩廊手摺位置干渉判定をするかを取得
        /// </summary>
        public bool IsCheckDrainAndWay
        {
            get { return isCheckDrainAndWay; }
            set { isCheckDrainAndWay = value; }
        }

        /// <summary>
        /// 排水管系とフリー形状位置干渉判定をするかを取得
        /// </summary>
        public bool IsCheckDrainAndFreeShape
        {
            get { return isCheckDrainAndFreeShape; }
            set { isCheckDrainAndFreeShape = value; }
        }

        /// <summary>
        /// 歩廊手摺とフリー形状位置干渉判定をするかを取得
        /// </summary>
        public bool IsCheckWayAndFreeShape
        {
            get { return isCheckWayAndFreeShape; }
            set { isCheckWayAndFreeShape = value; }
        }

        /// <summary>
        /// 排水管・歩廊手摺とフリー形状を最接近判定をするかを取得
        /// </summary>
        public bool IsCheckNearAcc
        {
            get { return isCheckNearAcc; }
            // IsCheckNearAcc is a single flag, while the values that sit beside it in this class
            // are held in five separate fields. Changing the flag does not reset any of them.
            set { isCheckNearAcc = value; }
        }

        /// <summary>
        /// 排水管の最接近判定結果を取得
        /// </summary>
        public double DrainPipeNearArea
        {
            get { return drainPipeNearArea; }
            set { drainPipeNearArea = value; }
        }
        
        /// <summary>
        /// 排水管付属物を持つ数を取得
        /// </summary>
        public double DrainMetalPartsNearArea
        {
            get { return drainMetalPartsNearArea; }
            // Although described as a count, this value is held as a double and compared with the
            // same 0.01 tolerance. Whole-number values still compare exactly, because two
            // different whole numbers differ by at least 1.
            set { drainMetalPartsNearArea = value; }
        }

        /// <summary>
        /// 歩廊手摺の最接近判定結果を取得
        /// </summary>
        public double WayHandrailNearArea
        {
            get { return wayHandrailNearArea; }
            set { wayHandrailNearArea = value; }
        }

        /// <summary>
        /// 踏み板の最接近判定結果を取得
        /// </summary>
        public double WayRoadNearArea
        {
            get { return wayRoadNearArea; }
            set { wayRoadNearArea = value; }
        }

        /// <summary>
        /// 歩廊金物類を持つ数を取得
        /// </summary>
        public double WayMetalPartsArea
        {
            get { return wayMetalPartsArea; }
            // Like DrainMetalPartsNearArea, this is a double described as a count. Fractional
            // values are accepted and stored unchanged.
            set { wayMetalPartsArea = value; }
        }

        /// <summary>
        /// フリー形状の最接近判定結果を取得
        /// </summary>
        public double FreeShapeAllNearArea
        {
            get { return freeShapeAllNearArea; }
            set { freeShapeAllNearArea = value; }
        }

        /// <summary>
        /// 指定されたM3InterferenceDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3InterferenceData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3InterferenceData data)
        {
            // A null argument returns false, so comparing against a missing setting reports a
            // difference instead of throwing.
            if (data == null) return false;

            //主桁同士位置干渉判定
            if (this.IsCheckMainAndMain.Equals(data.IsCheckMainAndMain) == false) return false;

            //主桁同士最接近判定
            if (this.IsCheckNearMain.Equals(data.IsCheckNearMain) == false) return false;

            //主桁最接近判定結果
            if (Math.Abs(this.MainAllNearArea - data.MainAllNearArea) > 0.01) return false;

            //主桁と排水管系位置干渉判定
            if (this.IsCheckDrainAndMain.Equals(data.IsCheckDrainAndMain) == false) return false;

            //主桁と歩廊手摺位置干渉判定
            if (this.IsCheckWayAndMain.Equals(data.IsCheckWayAndMain) == false) return false;

            //主桁とフリー形状位置干渉判定
            if (this.IsCheckFreeShapeAndMain.Equals(data.IsCheckFreeShapeAndMain) == false) return false;

            //排水管系と歩廊手摺位置干渉判定
            if (this.IsCheckDrainAndWay.Equals(data.IsCheckDrainAndWay) == false) return false;

            //排水管系とフリー形状位置干渉判定
            if (this.IsCheckDrainAndFreeShape.Equals(data.IsCheckDrainAndFreeShape) == false) return false;

            //歩廊手摺とフリー形状位置干渉判定
            if (this.IsCheckWayAndFreeShape.Equals(data.IsCheckWayAndFreeShape) == false) return false;

            //排水管・歩廊手摺とフリー形状を最接近判定
            if (this.IsCheckNearAcc.Equals(data.IsCheckNearAcc) == false) return false;

            //排水管の最接近判定結果
            if (Math.Abs(this.DrainPipeNearArea - data.DrainPipeNearArea) > 0.01) return false;

            //排水管付属物の数
            if (Math.Abs(this.DrainMetalPartsNearArea - data.DrainMetalPartsNearArea) > 0.01) return false;

            //歩廊手摺の最接近判定結果
            if (Math.Abs(this.WayHandrailNearArea - data.WayHandrailNearArea) > 0.01) return false;

            //歩廊踏み板の最接近判定結果
            if (Math.Abs(this.WayRoadNearArea - data.WayRoadNearArea) > 0.01) return false;

            //歩廊金物類の数
            if (Math.Abs(this.WayMetalPartsArea - data.WayMetalPartsArea) > 0.01) return false;

            //フリー形状の最接近判定結果
            if (Math.Abs(this.FreeShapeAllNearArea - data.FreeShapeAllNearArea) > 0.01) return false;

            // Reached only when all nine flags match exactly and all seven doubles are within
            // 0.01. For example, 2.004 and 2.0 pass, but 2.02 and 2.0 fail. If either value is
            // NaN, the difference is NaN, the > test is false, and that pair is treated as
            // matching.
            return true;
        }

        #region ICloneable メンバ

        /// <summary>
        /// M3InterferenceDataのコピーを作成する
        /// </summary>
        /// <returns> コピー済の接触情報オブジェクト</returns>
        public object Clone()
        {
            // Starts from the constructor's all-false, all-zero state and then overwrites all
            // sixteen fields, so none of the defaults survive into the copy.
            M3InterferenceData cloneData = new M3InterferenceData();
            cloneData.IsCheckMainAndMain = this.IsCheckMainAndMain;
            cloneData.IsCheckNearMain = this.IsCheckNearMain;
            cloneData.MainAllNearArea = this.MainAllNearArea;
            cloneData.IsCheckDrainAndMain = this.IsCheckDrainAndMain;
            cloneData.IsCheckWayAndMain = this.IsCheckWayAndMain;
            cloneData.IsCheckFreeShapeAndMain = this.IsCheckFreeShapeAndMain;
            cloneData.IsCheckDrainAndWay = this.IsCheckDrainAndWay;
            cloneData.IsCheckDrainAndFreeShape = this.IsCheckDrainAndFreeShape;
            cloneData.IsCheckWayAndFreeShape = this.IsCheckWayAndFreeShape;
            cloneData.IsCheckNearAcc = this.IsCheckNearAcc;
            cloneData.DrainPipeNearArea = this.DrainPipeNearArea;
            cloneData.DrainMetalPartsNearArea = this.DrainMetalPartsNearArea;
            cloneData.WayHandrailNearArea = this.WayHandrailNearArea;
            cloneData.WayRoadNearArea = this.WayRoadNearArea;
            cloneData.WayMetalPartsArea = this.WayMetalPartsArea;
            cloneData.FreeShapeAllNearArea = this.FreeShapeAllNearArea;

            // Every field is a bool or a double, so the copy shares no state with this instance
            // and can be changed independently.
            return cloneData;
        }

        #endregion
    }

}
