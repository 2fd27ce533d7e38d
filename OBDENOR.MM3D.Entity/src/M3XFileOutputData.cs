using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// X・Microstation出力情報クラス
    /// </summary>
    [Serializable]
    public class M3XFileOutputData : M3OutputData, ICloneable
    {
        /// <summary>
        /// X形式であるか(True:普通のX,Flase:双方向X)
        /// </summary>
        private Boolean isXFileType;

        /// <summary>
        /// M3XFileOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3XFileOutputData()
        {
            // False is the two-way form; true is the plain form.
            isXFileType = false;
        }

        /// <summary>
        /// X形式であるかを取得・設定する
        /// </summary>
        public Boolean IsXFileType
        {
            get
            {
                return isXFileType;
            }
            set
            {
                isXFileType = value;
            }
        }

        /// <summary>
        /// 指定されたM3XFileOutputDataと値が等しいかどうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3XFileOutputData</param>
        /// <returns>同じ値であればtrue、そうでなければfalse</returns>
        public bool ValueEquals(M3XFileOutputData data)
        {
            // Only base fields are compared; IsXFileType does not affect equality here.
            return base.ValueEquals(data);
        }


        #region ICloneable メンバ

        public override object Clone()
        {
            // The copy carries the path, IsXFileType and the other base fields.
            M3XFileOutputData cloneData = (M3XFileOutputData)this.MemberwiseClone();

            cloneData.OutputFilePathName = this.OutputFilePathName;
            cloneData.isXFileType = isXFileType;

            return cloneData;
        }

        #endregion

    }

}
