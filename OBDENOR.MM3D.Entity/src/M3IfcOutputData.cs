/*
 * Holds one set of output settings: a file path, the Sequence and Location integers, the Trans and
 * Bolt flags, five coordinate values and the strings Ido and Keido. ValueEquals compares the path,
 * the two integers, Trans, the coordinates within 0.01 and then the two strings, and stops at the
 * first difference. Clone copies every field, Bolt included, into a new instance.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 出力情報クラス
    /// </summary>
    [Serializable]
    public class M3IfcOutputData : ICloneable
    {

        /// <summary>
        /// 出力ファイルパス・名前
        /// </summary>
        private string outputFilePathName;

        /// <summary>
        /// 出力順
        /// </summary>
        private int iSequence;

        /// <summary>
        /// 座標基準位置
        /// </summary>
        private int iLocation;

        /// <summary>
        /// 接続情報を出力するか
        /// </summary>
        private bool bTrans;

        /// <summary>
        /// ボルト、リベット部材を出力するか
        /// </summary>
        private bool bBolt;

        /// <summary>
        /// 座標
        /// </summary>
        private double localX1;
        /// <summary>
        /// Only five coordinates are held, X1, Y1, Z1, X2 and Y2; there is no Z2. None of them are
        /// set in the constructor, so they start at 0.0.
        /// </summary>
        private double localY1;
        private double localZ1;
        private double localX2;
        private double localY2;

        /// <summary>
        /// Ido and Keido are not touched by the constructor and their setters do not normalise
        /// null, so unlike the path they start as null and can stay null.
        /// </summary>
        private string sIdo;
        private string sKeido;


        /// <summary>
        /// M3IfcOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3IfcOutputData()
        {
            // Sequence, Bolt and the coordinates are left at their defaults of 0, false and 0.0,
            // which match the values written explicitly here.
            outputFilePathName = string.Empty; // 出力ファイルパス・名前
            bTrans = false;                    // 接続情報出力有無
            iLocation = 0;                     // 座標基準位置
        }

        /// <summary>
        /// 出力ファイルパス・名前を取得・設定する
        /// </summary>
        public string OutputFilePathName
        {
            get { return outputFilePathName; }
            set
            {
                // The path is kept non-null so ValueEquals can call Equals on it directly. For
                // example, assigning null stores "".
                if (value == null) outputFilePathName = string.Empty;
                else outputFilePathName = value;
            }
        }

        /// <summary>
        /// 出力順を取得
        /// </summary>
        public int Sequence
        {
            get { return iSequence; }
            // Any int is accepted with no range check, and ValueEquals compares it exactly.
            set { iSequence = value; }
        }

        /// <summary>
        /// 座標基準位置を取得
        /// </summary>
        public int Location
        {
            get { return iLocation; }
            set { iLocation = value; }
        }

        /// <summary>
        /// 接続情報を出力するかを取得
        /// </summary>
        public bool Trans
        {
            get { return bTrans; }
            set { bTrans = value; }
        }

        /// <summary>
        /// ボルト、リベット部材を出力するかを取得
        /// </summary>
        public bool Bolt
        {
            // Bolt is not compared in ValueEquals.
            get { return bBolt; }
            // Bolt is still carried over by Clone, so a cloned instance keeps its setting.
            set { bBolt = value; }
        }

        /// <summary>
        /// 座標
        /// </summary>
        public double LocalX1
        {
            get { return localX1; }
            // The coordinate setters store any double without checks. Only ValueEquals applies a
            // tolerance, and that tolerance is 0.01 per axis.
            set { localX1 = value; }
        }
        public double LocalY1
        {
            get { return localY1; }
            set { localY1 = value; }
        }
        public double LocalZ1
        {
            get { return localZ1; }
            set { localZ1 = value; }
        }
        public double LocalX2
        {
            get { return localX2; }
            set { localX2 = value; }
        }
        public double LocalY2
        {
            get { return localY2; }
            set { localY2 = value; }
        }

        public string Ido
        {
            get { return sIdo; }
            set { sIdo = value; }
        }
        public string Keido
        {
            get { return sKeido; }
            set { sKeido = value; }
        }

        /// <summary>
        /// 指定されたM3IfcOutputDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3IfcOutputData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3IfcOutputData data)
        {
            // A null argument returns false before any property of it is read.
            if (data == null) return false;

            //出力ファイルパス
            if (this.OutputFilePathName.Equals(data.OutputFilePathName) == false) return false;

            //出力順
            if (this.Sequence != data.Sequence) return false;

            //座標基準位置
            if (this.Location != data.Location) return false;

            //接続情報出力有無フラグ
            if (this.Trans != data.Trans) return false;

            //座標
            if (Math.Abs(this.LocalX1 - data.LocalX1) > 0.01) return false;
            // Each coordinate matches within 0.01: 10.005 and 10.0 compare equal, while 10.02 and
            // 10.0 do not. The checks run one axis at a time, and the first axis outside the
            // tolerance ends the comparison.
            if (Math.Abs(this.LocalY1 - data.LocalY1) > 0.01) return false;
            if (Math.Abs(this.LocalZ1 - data.LocalZ1) > 0.01) return false;
            if (Math.Abs(this.LocalX2 - data.LocalX2) > 0.01) return false;
            if (Math.Abs(this.LocalY2 - data.LocalY2) > 0.01) return false;

            // String != compares by value and treats two nulls as equal, so an unset Keido on both
            // sides matches. Null against "" does not match.
            if (this.Keido != data.Keido) return false;
            if (this.Ido != data.Ido) return false;

            // Reached only when the path, the integers, Trans, all five coordinates and both
            // strings agree.
            return true;
        }

        #region ICloneable メンバ
        /// <summary>
        /// M3IfcOutputDataのコピーを作成する
        /// </summary>
        /// <returns> コピー済のオブジェクト</returns>
        public object Clone()
        {
            // Starts from a fresh instance whose path is "" and whose other fields are defaults,
            // then overwrites each field below.
            M3IfcOutputData cloneData = new M3IfcOutputData();

            cloneData.OutputFilePathName = this.OutputFilePathName;
            cloneData.Sequence = this.Sequence;
            cloneData.Location = this.Location;
            cloneData.Trans = this.Trans;
            // Bolt is copied even though it takes no part in equality, so a clone differing only
            // in Bolt cannot occur.
            cloneData.Bolt = this.Bolt;

            cloneData.LocalX1 = this.LocalX1;
            cloneData.LocalY1 = this.LocalY1;
            cloneData.LocalZ1 = this.LocalZ1;
            cloneData.LocalX2 = this.LocalX2;
            cloneData.LocalY2 = this.LocalY2;

            // Ido and Keido are copied by reference, which is enough because strings are
            // immutable. A null value stays null in the copy.
            cloneData.Ido = this.Ido;
            cloneData.Keido = this.Keido;

            return cloneData;
        }
        #endregion


    }
}
