using System;


namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 接触判定結果クラス
    /// </summary>
    public class M3InterferenceResult
    {
        /// <summary>
        /// 部材メンバタイプ1
        /// </summary>
        private String memberTypeName1;

        /// <summary>
        /// 部材メンバフルネーム1
        /// </summary>
        private String memberFullName1;

        /// <summary>
        /// 部材メンバタイプ2
        /// </summary>
        private String memberTypeName2;

        /// <summary>
        /// 部材メンバフルネーム2
        /// </summary>
        private String memberFullName2;

        /// <summary>
        /// 最接近判定かどうか
        /// </summary>
        private Boolean isNear;

        /// <summary>
        /// 距離
        /// </summary>
        private double length;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public M3InterferenceResult()
            : this(String.Empty, String.Empty, String.Empty, String.Empty, false, 0.0)
        {
        }

        /// <summary>
        /// 指定した値で、M3InterferenceResultクラスの新しいインスタンスを初期化する
        /// </summary>
        /// <param name="memberTypeName1"> 部材メンバタイプ1</param>
        /// <param name="memberFullName1"> 部材メンバフルネーム1</param>
        /// <param name="memberTypeName2"> 部材メンバタイプ2</param>
        /// <param name="memberFullName2"> 部材メンバフルネーム2</param>
        /// <param name="isNear"> 最接近判定かどうか</param>
        /// <param name="length"> 距離</param>
        public M3InterferenceResult(String memberTypeName1, String memberFullName1, String memberTypeName2, String memberFullName2, Boolean isNear, Double length)
        {
            // Unlike the other classes, null names are stored as they are; nothing here converts
            // them to empty.
            this.memberTypeName1 = memberTypeName1;
            this.memberFullName1 = memberFullName1;
            this.memberTypeName2 = memberTypeName2;
            this.memberFullName2 = memberFullName2;
            this.isNear = isNear;
            // Length holds the distance for this pair; isNear tells which kind of check produced
            // it.
            this.length = length;
        }

        /// <summary>
        /// MemberTypeName1を取得・設定する
        /// </summary>
        public String MemberTypeName1
        {
            // Setters accept null as well, so readers of these properties must allow null.
            get { return memberTypeName1; }
            set { memberTypeName1 = value; }
        }

        /// <summary>
        /// MemberFullName1を取得・設定する
        /// </summary>
        public String MemberFullName1
        {
            get { return memberFullName1; }
            set { memberFullName1 = value; }
        }

        /// <summary>
        /// MemberTypeName2を取得・設定する
        /// </summary>
        public String MemberTypeName2
        {
            get { return memberTypeName2; }
            set { memberTypeName2 = value; }
        }

        /// <summary>
        /// MemberFullName2を取得・設定する
        /// </summary>
        public String MemberFullName2
        {
            get { return memberFullName2; }
            set { memberFullName2 = value; }
        }

        /// <summary>
        /// 最接近判定かどうかを取得・設定する
        /// </summary>
        public Boolean IsNear
        {
            get { return isNear; }
            set { isNear = value; }
        }

        /// <summary>
        /// 距離を取得・設定する
        /// </summary>
        public Double Length
        {
            get { return length; }
            set { length = value; }
        }
    }
}
