/*
 * Serves as the abstract base for several output settings classes. It holds a file path and three
 * settings of enum types: OutputType, BoltOutputType and RectHoleOutputType. Subclasses compare
 * their own fields and then call ValueEquals here. They must implement Clone themselves, copying
 * these four properties along with their own.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 出力情報クラス
    /// </summary>
    [Serializable]
    public abstract class M3OutputData : ICloneable
    {

        /// <summary>
        /// 出力ファイルパス・名前
        /// </summary>
        private string outputFilePathName;

        /// <summary>
        /// 出力対象
        /// </summary>
        private M3OutputType outputType;

        /// <summary>
        /// ボルト・リベット出力タイプ
        /// </summary>
        private M3BoltOutputType boltOutputType;

        /// <summary>
        /// 角孔出力タイプ
        /// </summary>
        private M3RectHoleOutputType rectHoleOutputType;


        #region ICloneable メンバ
        /// <summary>
        /// M3OutputDataのコピーを作成する
        /// </summary>
        /// <returns> コピー済のオブジェクト</returns>
        public abstract object Clone();
        #endregion

        /// <summary>
        /// M3OutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3OutputData()
        {
            outputFilePathName = string.Empty;
            // Each of the three types starts at its Empty member and the path starts at "". As a
            // result, two fresh instances of the same subclass compare equal in the base check.
            outputType = M3OutputType.Empty;
            boltOutputType = M3BoltOutputType.Empty;
            rectHoleOutputType = M3RectHoleOutputType.Empty;
        }
        #region プロパティ

        /// <summary>
        /// 出力ファイルパス・名前を取得・設定する
        /// </summary>
        public string OutputFilePathName
        {
            get
            {
                return outputFilePathName;
            }
            set
            {
                // Null is stored as "", so the path is never null and ValueEquals can call Equals
                // on it without a check.
                if (value == null) outputFilePathName = string.Empty;
                else outputFilePathName = value;
            }
        }

        /// <summary>
        /// 出力対象を取得・設定する
        /// </summary>
        public M3OutputType OutputType
        {
            get
            {
                return outputType;
            }
            set
            {
                // The enum setters accept any value of their type without checks, and ValueEquals
                // compares them exactly.
                outputType = value;
            }
        }

        /// <summary>
        /// ボルト・リベット出力タイプを取得・設定する
        /// </summary>
        public M3BoltOutputType BoltOutputType
        {
            get
            {
                return boltOutputType;
            }
            set
            {
                boltOutputType = value;
            }
        }

        /// <summary>
        /// 角孔出力タイプを取得・設定する
        /// </summary>
        public M3RectHoleOutputType RectHoleOutputType
        {
            get
            {
                return rectHoleOutputType;
            }
            set
            {
                rectHoleOutputType = value;
            }
        }
        #endregion
        /// <summary>
        /// 指定されたM3OutputDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3OutputData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3OutputData data)
        {
            // This method is not virtual, and subclasses declare ValueEquals overloads taking
            // their own type. A call made through an M3OutputData-typed reference therefore runs
            // only this base comparison. A null argument returns false.
            if (data == null) return false;

            //出力ファイルパス
            if (this.OutputFilePathName.Equals(data.OutputFilePathName) == false) return false;

            //出力対象
            if (this.OutputType.Equals(data.OutputType) == false) return false;

            //ボルト・リベット出力タイプ
            if (this.BoltOutputType.Equals(data.BoltOutputType) == false) return false;

            //角孔出力タイプ
            if (this.RectHoleOutputType.Equals(data.RectHoleOutputType) == false) return false;

            // Reached only when the path matches exactly (ordinal, case-sensitive) and all three
            // enum values are equal.
            return true;
        }
    }
}
