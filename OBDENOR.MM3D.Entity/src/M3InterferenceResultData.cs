/*
 * Collects the outcome of one interference check: the full names of members that failed, the error
 * messages raised, and fourteen result lists. Each result list holds M3InterferenceResult entries
 * for one pairing of member categories, such as main bar against main bar or PC steel against PC
 * steel. The constructor creates every list and no member ever replaces one, so each property
 * always returns the same non-null list. Checking code fills the lists through Add on these
 * properties and readers take entries from the same lists; nothing here clears them, so reusing an
 * instance keeps earlier entries.
 */
using System.Collections.Generic;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 干渉チェック結果情報クラス
    /// </summary>
    public class M3InterferenceResultData
    {
        #region フィールド

        /// <summary>
        /// List&lt;string&gt; accepts duplicates, so the same full name can appear more than once
        /// unless callers check before adding.
        /// </summary>
        private List<string> errorMemberNameList;

        /// <summary>
        /// Backs InterferenceCheckErrorMessages; nothing ties an index here to an index in
        /// errorMemberNameList, so the two lists may differ in length.
        /// </summary>
        private List<string> interferenceCheckErrorMessageList;

        /// <summary>
        /// All fourteen result lists share the element type M3InterferenceResult, so one pairing is
        /// told apart from another only by which list an entry sits in.
        /// </summary>
        private List<M3InterferenceResult> mainAndMainInterferenceList;

        private List<M3InterferenceResult> drainAndMainInterferenceList;

        private List<M3InterferenceResult> wayAndMainInterferenceList;

        private List<M3InterferenceResult> freeShapeAndMainInterferenceList;

        private List<M3InterferenceResult> drainAndWayInterferenceList;

        private List<M3InterferenceResult> drainAndFreeShapeInterferenceList;

        private List<M3InterferenceResult> wayAndFreeShapeInterferenceList;

        /// <summary>
        /// Bar against bar for the general case; the PC bridge pairings mainAndBar, mainAndPc,
        /// freeAndBar and pcAndPc are held in their own lists further down.
        /// </summary>
        private List<M3InterferenceResult> barAndBarInterferenceList;

        private List<M3InterferenceResult> concAndBarInterferenceList;

        private List<M3InterferenceResult> pcAndBarInterferenceList;

        private List<M3InterferenceResult> pcAndPcInterferenceList;	// PC鋼材同士」の干渉結果リスト  〔PC橋用〕

        /// <summary>
        /// Many bar kinds share this one list, as its property summary lists, so the list alone
        /// does not say which kind of bar an entry came from.
        /// </summary>
        private List<M3InterferenceResult> mainAndBarInterferenceList;	//  〔PC橋用〕

        private List<M3InterferenceResult> mainAndPcInterferenceList;	//  〔PC橋用〕

        private List<M3InterferenceResult> freeAndBarInterferenceList;	//  〔PC橋用〕

        #endregion


        #region コンストラクタ

        /// <summary>
        /// Every list is created here and none has a setter, so callers never see null; an unused
        /// instance reports fourteen empty result lists and two empty string lists.
        /// </summary>
        public M3InterferenceResultData()
        {
            // 各リストの生成
            errorMemberNameList = new List<string>();
            interferenceCheckErrorMessageList = new List<string>();
            mainAndMainInterferenceList = new List<M3InterferenceResult>();
            drainAndMainInterferenceList = new List<M3InterferenceResult>();
            wayAndMainInterferenceList = new List<M3InterferenceResult>();
            freeShapeAndMainInterferenceList = new List<M3InterferenceResult>();
            drainAndWayInterferenceList = new List<M3InterferenceResult>();
            drainAndFreeShapeInterferenceList = new List<M3InterferenceResult>();
            wayAndFreeShapeInterferenceList = new List<M3InterferenceResult>();
            barAndBarInterferenceList = new List<M3InterferenceResult>();
            concAndBarInterferenceList = new List<M3InterferenceResult>();
            pcAndBarInterferenceList = new List<M3InterferenceResult>();
            pcAndPcInterferenceList = new List<M3InterferenceResult>();
            mainAndBarInterferenceList = new List<M3InterferenceResult>();	//  〔PC橋用〕
            mainAndPcInterferenceList = new List<M3InterferenceResult>();	//  〔PC橋用〕
            freeAndBarInterferenceList = new List<M3InterferenceResult>(); //  〔PC橋用〕
        }

        #endregion


        #region プロパティ


        /// <summary>
        /// 干渉チェックエラー部材のフルネーム群
        /// </summary>
        public List<string> ErrorMemberFullNames { get { return errorMemberNameList; } }


        /// <summary>
        /// Returns the live list, not a copy, so adding to or clearing it changes this object
        /// directly; the same holds for every property in this class.
        /// </summary>
        public List<string> InterferenceCheckErrorMessages { get { return interferenceCheckErrorMessageList; } }


        /// <summary>
        /// 主鉄筋と主鉄筋の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> MainAndMainInterferences { get { return mainAndMainInterferenceList; } }

        /// <summary> 
        /// 鉄筋ブロック間材データ、橋軸方向鉄筋、ハンチ部主鉄筋間隔調整材、壁式橋脚主鉄筋
        /// 壁式橋脚区画拘束筋、壁式橋脚水平方向鉄筋、床版主鉄筋、
        /// 床版配力鉄筋、床版制作時配力鉄筋、床版止筋、床版鉄筋定着部スラブ補強筋、
        /// 床版鉄筋定着部スパイラル鉄筋、格点補強鉄筋、支承アンカー部補強筋。
        /// 下、格点補強鉄筋は床版下側の鉄筋と判断する。
        ///
        /// 鉄筋たちと主鉄筋の干渉チェックのため、鉄筋たちは主鉄筋の干渉隔離距離チェックを同じ干渉結果リストに格納する。 
        /// 〔PC橋用〕
        /// </summary>
        public List<M3InterferenceResult> MainAndBarInterferences { get { return mainAndBarInterferenceList; } }

        /// <summary>
        /// 鉄たちと主鉄筋の干渉チェックのため、鉄たちは主鉄筋の干渉隔離距離チェックを同じ干渉結果リストに格納する。
        /// 下記以外の鉄筋、橋軸方向鉄筋、ハンチ部主鉄筋間隔調整材、壁式橋脚主鉄筋、壁式橋脚区画拘束筋、
        /// 壁式橋脚水平方向鉄筋、床版主鉄筋、床版配力鉄筋、床版制作時配力鉄筋、床版止筋、
        /// 床版鉄筋定着部スラブ補強筋、床版鉄筋定着部スパイラル鉄筋、格点補強鉄筋
        /// 下、格点補強鉄筋は床版下側の鉄筋と判断する。
        /// 〔PC橋用〕
        /// </summary>
        public List<M3InterferenceResult> FreeAndBarInterferences { get { return freeAndBarInterferenceList; } }

        /// <summary>
        /// PC緊張鋼材と主鉄筋の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> MainAndPcInterferences { get { return mainAndPcInterferenceList; } }

        /// <summary>
        /// 排水装置と主鉄筋の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> DrainAndMainInterferences { get { return drainAndMainInterferenceList; } }

        /// <summary>
        /// 舗装と主鉄筋の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> WayAndMainInterferences { get { return wayAndMainInterferenceList; } }

        /// <summary>
        /// 線形形状部材と主鉄筋の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> FreeShapeAndMainInterferences { get { return freeShapeAndMainInterferenceList; } }

        /// <summary>
        /// 排水施設と舗装の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> DrainAndWayInterferences { get { return drainAndWayInterferenceList; } }

        /// <summary>
        /// 排水施設と線形形状部材の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> DrainAndFreeShapeInterferences { get { return drainAndFreeShapeInterferenceList; } }

        /// <summary>
        /// 舗装と線形形状部材の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> WayAndFreeShapeInterferences { get { return wayAndFreeShapeInterferenceList; } }

        /// <summary>
        /// 鉄筋と鉄筋の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> BarAndBarInterferences { get { return barAndBarInterferenceList; } }

        /// <summary> 
        /// PC鋼材たちとPC鋼材たちの干渉チェックのため、PC鋼材たちは同じ干渉結果リストに格納する。 
        /// 主ケーブル、主ケーブル定着モデル、２次ケーブル、２次ケーブル定着モデル。
        /// 〔PC橋用〕
        /// </summary>
        public List<M3InterferenceResult> PcAndPcInterferences { get { return pcAndPcInterferenceList; } }

        /// <summary>
        /// コンクリートブロックと鉄筋の干渉結果リスト
        /// </summary>
        public List<M3InterferenceResult> ConcAndBarInterferences { get { return concAndBarInterferenceList; } }

        /// <summary>
        /// PC鋼材たちとコンクリートたちならびに鉄筋たちとの干渉チェックのため、PC鋼材たちとコンクリートたちならびに鉄筋たちの境界隔離距離チェックを同じ干渉結果リストに格納する。
        /// 主ケーブル、主ケーブル定着モデル、２次ケーブル、２次ケーブル定着モデル、
        /// 架設中移動用かけ員エレメント、横締めPC鋼材、
        /// 橋座面PC鋼材、変位制限PC鋼材。
        /// 〔PC橋用〕
        /// </summary>
        public List<M3InterferenceResult> PcAndBarInterferences { get { return pcAndBarInterferenceList; } }

        #endregion

    }
}
