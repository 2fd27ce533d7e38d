/*
 * Holds the settings of the PC bridge interference check: nine on/off flags, ten limit values, two
 * name lists, and per-frame type and limit lists for bars and PC steel. The constructor sets every
 * flag off, the girder and deck cover depths to 35.0 and 30.0, and the other eight scalar limits
 * to 2.0. It fills the bar lists with ten entries and the PC lists with three, each type -1 and
 * each limit 1.0. ValueEquals and Clone handle only the flags and the ten scalar limits; the
 * public lists take no part in either.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// けた橋用干渉チェック情報
    /// </summary>
    [Serializable]
    public class M3PcInterferenceData : System.ICloneable
    {


        /// <summary>
        /// Every field, private and public, gets its value here, so a list is never null unless a
        /// caller assigns null to a public list field.
        /// </summary>
        public M3PcInterferenceData()
        {
            //干渉チェックをするかどうか
            isCheckCoveringDepth = false;
            isCheckPCSteelHit = false;
            isCheckGirderGirder = false;
            isCheckGirderSlab = false;
            isCheckGirderCb = false;
            isCheckFreeAll = false;
            isCheckCbSlab = false;
            isCheckBarMain = false;
            isCheckBarFree = false;

            //制限値
            rCoveringDepth = 35.0;
            // Deck cover starts 5.0 below girder cover, 30.0 against 35.0, and ValueEquals
            // compares the two separately.
            rDeckCoveringDepth = 30.0;
            // The PC steel limit and the seven pair and bar limits all default to 2.0, a much
            // smaller scale than the cover depths.
            rPCSteelLimit = 2.0;
            rGirderGirder = 2.0;
            rGirderSlab = 2.0;
            rGirderCb = 2.0;
            rFreeAll = 2.0;
            rCbSlab = 2.0;
            rBarMain = 2.0;
            rBarFree = 2.0;

            //可視化情報用名称リスト
            htBar = new List<string>();
            // Both name lists start empty, and no member of this class reads or writes them after
            // this.
            htPc = new List<string>();

            //チェックフレーム
            iBarType1 = new List<int>();
            // The type lists are created empty and sized by the loops below, so a new instance has
            // indices 0 to 9 for bars and 0 to 2 for PC steel.
            iBarType2 = new List<int>();
            iPcType1 = new List<int>();
            iPcType2 = new List<int>();

            //制限値
            rBarLimit = new List<double>();
            rPcLimit = new List<double>();

            // The counter runs 1 to 10 inclusive, adding ten entries to each bar list.
            // iBarType1[i], iBarType2[i] and rBarLimit[i] line up by index, with -1 as the
            // starting type and 1.0 as the starting limit.
            for (int i = 1, count = 10; i <= count; i++)
            {
                iBarType1.Add(-1);
                iBarType2.Add(-1);
                rBarLimit.Add(1.0);
            }
            // Same pattern with count 3, so the three PC lists each hold three entries at indices
            // 0 to 2.
            for (int i = 1, count = 3; i <= count; i++)
            {
                iPcType1.Add(-1);
                iPcType2.Add(-1);
                rPcLimit.Add(1.0);
            }
        }

        #region フィールド

        //かぶり厚
        bool isCheckCoveringDepth;

        //PC緊張鋼材
        bool isCheckPCSteelHit;

        //桁⇔桁
        bool isCheckGirderGirder;

        //桁⇔壁式橋脚
        bool isCheckGirderSlab;

        //桁⇔壁式橋脚以外の心柱
        bool isCheckGirderCb;

        //その他すべて
        bool isCheckFreeAll;

        //壁式橋脚以外の心柱⇔壁式橋脚
        bool isCheckCbSlab;

        //主鉄筋
        bool isCheckBarMain;

        //下記以外の鉄筋
        bool isCheckBarFree;


        /// <summary>
        /// ㏋かぶり厚（桁）
        /// </summary>
        double rCoveringDepth;

        /// <summary>
        /// ㏋かぶり厚（床版）
        /// </summary>
        double rDeckCoveringDepth;
        /// <summary>
        /// PC緊張鋼材
        /// </summary>
        double rPCSteelLimit;

        // 制限値
        double rGirderGirder;
        /// <summary>
        /// Like rGirderGirder, each of these is reached through its R-prefixed property and
        /// compared with a 0.01 tolerance in ValueEquals.
        /// </summary>
        double rGirderSlab;
        double rGirderCb;
        double rFreeAll;
        double rCbSlab;
        double rBarMain;
        double rBarFree;

        //可視化情報用名称リスト
        public List<string> htBar;
        /// <summary>
        /// Unlike the private fields above, these public fields are serialized by XmlSerializer
        /// directly under their field names. Any caller can replace them, including with null.
        /// </summary>
        public List<string> htPc;

        //鉄筋のフレーム区分と制限値
        public List<int> iBarType1;
        /// <summary>
        /// Paired with iBarType1 by index; nothing in the class keeps the three bar lists the same
        /// length once callers add or remove entries.
        /// </summary>
        public List<int> iBarType2;
        public List<double> rBarLimit;

        //PC鋼材のフレーム区分と制限値
        public List<int> iPcType1;
        /// <summary>
        /// Paired with iPcType1 and rPcLimit by index, three entries each on construction.
        /// </summary>
        public List<int> iPcType2;
        public List<double> rPcLimit;
        #endregion

        #region プロパティ

        /// <summary>
        /// かぶり厚を行うかどうか
        /// </summary>
        public bool IsCheckCoveringDepth
        {
            get { return isCheckCoveringDepth; }
            set { isCheckCoveringDepth = value; }
        }

        /// <summary>
        /// PC緊張鋼材を行うかどうか
        /// </summary>
        public bool IsCheckPCSteelHit
        {
            get { return isCheckPCSteelHit; }
            set { isCheckPCSteelHit = value; }
        }

        /// <summary>
        /// 桁⇔桁を行うかどうか
        /// </summary>
        public bool IsCheckGirderGirder
        {
            get { return isCheckGirderGirder; }
            set { isCheckGirderGirder = value; }
        }

        /// <summary>
        /// 桁⇔壁式橋脚を行うかどうか
        /// </summary>
        public bool IsCheckGirderSlab
        {
            get { return isCheckGirderSlab; }
            set { isCheckGirderSlab = value; }
        }

        /// <summary>
        /// 桁⇔壁式橋脚以外の心柱を行うかどうか
        /// </summary>
        public bool IsCheckGirderCb
        {
            get { return isCheckGirderCb; }
            set { isCheckGirderCb = value; }
        }

        /// <summary>
        /// その他すべてを行うかどうか
        /// </summary>
        public bool IsCheckFreeAll
        {
            get { return isCheckFreeAll; }
            set { isCheckFreeAll = value; }
        }

        /// <summary>
        /// 壁式橋脚以外の心柱⇔壁式橋脚を行うかどうか
        /// </summary>
        public bool IsCheckCbSlab
        {
            get { return isCheckCbSlab; }
            set { isCheckCbSlab = value; }
        }

        /// <summary>
        /// 主鉄筋を行うかどうか
        /// </summary>
        public bool IsCheckBarMain
        {
            get { return isCheckBarMain; }
            set { isCheckBarMain = value; }
        }

        /// <summary>
        /// 下記以外の鉄筋を行うかどうか
        /// </summary>
        public bool IsCheckBarFree
        {
            get { return isCheckBarFree; }
            set { isCheckBarFree = value; }
        }


        /// <summary>
        /// ㏋かぶり厚
        /// </summary>
        public double CoveringDepth
        {
            get { return rCoveringDepth; }
            set { rCoveringDepth = value; }
        }

        /// <summary>
        /// ㏋かぶり厚
        /// </summary>
        public double DeckCoveringDepth
        {
            // Stored separately from CoveringDepth although both carry the same summary; deck
            // cover defaults to 30.0.
            get { return rDeckCoveringDepth; }
            set { rDeckCoveringDepth = value; }
        }

        /// <summary>
        /// PC緊張鋼材
        /// </summary>
        public double PCSteelLimit
        {
            get { return rPCSteelLimit; }
            set { rPCSteelLimit = value; }
        }

        /// <summary>
        /// 桁と桁
        /// </summary>
        public double RGirderGirder
        {
            get { return rGirderGirder; }
            set { rGirderGirder = value; }
        }

        /// <summary>
        /// 桁と壁式橋脚
        /// </summary>
        public double RGirderSlab
        {
            get { return rGirderSlab; }
            set { rGirderSlab = value; }
        }

        /// <summary>
        /// 桁と壁式橋脚以外の心柱
        /// </summary>
        public double RGirderCb
        {
            get { return rGirderCb; }
            set { rGirderCb = value; }
        }

        /// <summary>
        /// その他すべて
        /// </summary>
        public double RFreeAll
        {
            get { return rFreeAll; }
            set { rFreeAll = value; }
        }

        /// <summary>
        /// 壁式橋脚以外の心柱と壁式橋脚
        /// </summary>
        public double RCbSlab
        {
            get { return rCbSlab; }
            set { rCbSlab = value; }
        }

        /// <summary>
        /// 主鉄筋
        /// </summary>
        public double RBarMain
        {
            get { return rBarMain; }
            set { rBarMain = value; }
        }

        /// <summary>
        /// 下記以外の鉄筋
        /// </summary>
        public double RBarFree
        {
            get { return rBarFree; }
            set { rBarFree = value; }
        }

        #endregion

        #region メソッド
        /// <summary>
        /// 指定したIDの値と等しいか調べます
        /// </summary>
        /// <param name="data">比較対象となる別のオブジェクト</param>
        /// <returns>値が同じならtrue、違えばfalse</returns>
        public bool ValueEquals(M3PcInterferenceData data)
        {
            // Null compares unequal, so x.ValueEquals(null) is false even for a freshly built
            // instance.
            if (data == null)
                return false;

            // Flags must match exactly, and the first mismatch returns false without checking the
            // rest.
            if (!IsCheckCoveringDepth.Equals(data.IsCheckCoveringDepth))    //かぶり厚を行うかどうか
                return false;

            if (!IsCheckPCSteelHit.Equals(data.IsCheckPCSteelHit)) //PC緊張鋼材を行うかどうか
                return false;

            if (!IsCheckGirderGirder.Equals(data.IsCheckGirderGirder)) //桁⇔桁を行うかどうか
                return false;

            if (!IsCheckGirderSlab.Equals(data.IsCheckGirderSlab)) //桁⇔壁式橋脚を行うかどうか
                return false;

            if (!IsCheckGirderCb.Equals(data.IsCheckGirderCb)) // 桁⇔壁式橋脚以外の心柱を行うかどうか
                return false;

            if (!IsCheckFreeAll.Equals(data.IsCheckFreeAll)) //その他すべてを行うかどうか
                return false;

            if (!IsCheckCbSlab.Equals(data.IsCheckCbSlab))   //壁式橋脚以外の心柱⇔壁式橋脚を行うかどうか
                return false;

            if (!IsCheckBarMain.Equals(data.IsCheckBarMain)) // 主鉄筋を行うかどうか
                return false;

            if (!IsCheckBarFree.Equals(data.IsCheckBarFree)) //下記以外の鉄筋を行うかどうか
                return false;

            // Doubles match within 0.01: 35.0 against 35.005 counts as equal, and 35.0 against
            // 35.02 does not. Only differences strictly above 0.01 are rejected.
            if (Math.Abs(CoveringDepth - data.CoveringDepth) > 0.01) //㏋かぶり厚
                return false;
            if (Math.Abs(DeckCoveringDepth - data.DeckCoveringDepth) > 0.01) //㏋かぶり厚(床版)
                return false;

            if (Math.Abs(PCSteelLimit - data.PCSteelLimit) > 0.01) // PC緊張鋼材
                return false;

            if (Math.Abs(RGirderGirder - data.RGirderGirder) > 0.01) // 桁と桁
                return false;

            if (Math.Abs(RGirderSlab - data.RGirderSlab) > 0.01) // 桁と壁式橋脚
                return false;

            if (Math.Abs(RGirderCb - data.RGirderCb) > 0.01) // 桁と壁式橋脚以外の心柱
                return false;

            if (Math.Abs(RFreeAll - data.RFreeAll) > 0.01) // その他すべて
                return false;

            if (Math.Abs(RCbSlab - data.RCbSlab) > 0.01) // 壁式橋脚以外の心柱と壁式橋脚
                return false;

            if (Math.Abs(RBarMain - data.RBarMain) > 0.01) // 主鉄筋
                return false;

            if (Math.Abs(RBarFree - data.RBarFree) > 0.01) // 下記以外の鉄筋
                return false;

            // 全て一致した場合は
            return true;
        }

        #endregion

        #region <<< ICloneable メンバ >>>

        /// <summary>
        /// このインスタンスと等しい値を持つ新しいオブジェクトを生成します。
        /// </summary>
        /// <returns>このインスタンスと等しい値を持つ新しいオブジェクト</returns>
        public object Clone()
        {
            // Starting from a new instance means every field not copied below keeps its
            // constructor default. The clone's bar, PC and name lists therefore hold the starting
            // entries, not this instance's.
            M3PcInterferenceData newData = new M3PcInterferenceData();
            // チェックフラグのクローンを生成し
            newData.IsCheckCoveringDepth = IsCheckCoveringDepth;
            newData.IsCheckPCSteelHit = IsCheckPCSteelHit;
            // Limits are copied among the flags; the order does not matter, since each setter is a
            // plain assignment.
            newData.CoveringDepth = CoveringDepth;
            newData.DeckCoveringDepth = DeckCoveringDepth;
            newData.PCSteelLimit = PCSteelLimit;
            newData.IsCheckGirderGirder = IsCheckGirderGirder;
            newData.IsCheckGirderSlab = IsCheckGirderSlab;
            newData.IsCheckGirderCb = IsCheckGirderCb;
            newData.IsCheckFreeAll = IsCheckFreeAll;
            newData.IsCheckCbSlab = IsCheckCbSlab;
            newData.IsCheckBarMain = IsCheckBarMain;
            newData.IsCheckBarFree = IsCheckBarFree;

            // ★制限値のクローンを生成し
            newData.RGirderGirder = RGirderGirder;
            // The seven limits copied here and the three copied earlier cover all ten that
            // ValueEquals compares. All nine flags are copied too, so source.ValueEquals(clone) is
            // true.
            newData.RGirderSlab = RGirderSlab;
            newData.RGirderCb = RGirderCb;
            newData.RFreeAll = RFreeAll;
            newData.RCbSlab = RCbSlab;
            newData.RBarMain = RBarMain;
            newData.RBarFree = RBarFree;
            
            return newData;

        }


        #endregion

    }
}
