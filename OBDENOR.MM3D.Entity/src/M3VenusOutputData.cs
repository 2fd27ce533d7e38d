/*
 * Extends the shared output settings with two flags, IsInterferenceCheck and
 * IsPcInterferenceCheck, both starting false. ValueEquals compares the two flags first and then
 * defers to M3OutputData.ValueEquals for the path and the three output types. Clone copies all six
 * values into a new instance.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// Venus出力情報クラス
    /// </summary>
    [Serializable]
    public class M3VenusOutputData : M3OutputData, ICloneable
    {
        /// <summary>
        /// 位置干渉判定結果出力を行うか
        /// </summary>
        private Boolean isInterferenceCheck;

        /// <summary>
        /// 位置干渉判定結果出力を行うか
        /// </summary>
        private Boolean isPcInterferenceCheck;



        /// <summary>
        /// M3VenusOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3VenusOutputData()
        {
            isInterferenceCheck = false;
            // Both flags start false, matching their field defaults, so a fresh instance compares
            // equal to another fresh instance.
            isPcInterferenceCheck = false;
        }

        /// <summary>
        /// 位置干渉判定結果出力を行うかを取得・設定する
        /// </summary>
        public Boolean IsInterferenceCheck
        {
            get
            {
                return isInterferenceCheck;
            }
            set
            {
                isInterferenceCheck = value;
            }
        }
        /// <summary>
        /// TankEditor結果出力を行うかを取得・設定する
        /// </summary>
        public Boolean IsPcInterferenceCheck
        {
            get
            {
                return isPcInterferenceCheck;
            }
            set
            {
                isPcInterferenceCheck = value;
            }
        }

        /// <summary>
        /// 指定されたM3VenusOutputDataと値が等しいかどうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3VenusOutputData</param>
        /// <returns>同じ値であればtrue、そうでなければfalse</returns>
        public bool ValueEquals(M3VenusOutputData data)
        {
            // 干渉判定をおこなうかのチェック
            Boolean result = this.IsInterferenceCheck;
            if (result.Equals(data.IsInterferenceCheck) == false) return false;
            // The local is reused for the second flag. Each flag must match exactly before the
            // base fields are checked.
            result = this.IsPcInterferenceCheck;
            if (result.Equals(data.IsPcInterferenceCheck) == false) return false;

            // 基本データのチェック
            return base.ValueEquals(data);
        }


        #region ICloneable メンバ

        /// <summary>
        /// Overrides the abstract base Clone by copying all four base properties and both flags
        /// through their setters. A field added to this class or the base must also be copied here.
        /// </summary>
        public override object Clone()
        {
            M3VenusOutputData cloneData = new M3VenusOutputData();

            cloneData.OutputFilePathName = this.OutputFilePathName;
            cloneData.OutputType = this.OutputType;
            cloneData.BoltOutputType = this.BoltOutputType;
            cloneData.RectHoleOutputType = this.RectHoleOutputType;
            cloneData.IsInterferenceCheck = this.IsInterferenceCheck;
            cloneData.IsPcInterferenceCheck = this.IsPcInterferenceCheck;

            return cloneData;
        }

        #endregion

    }

}
