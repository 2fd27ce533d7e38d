using System;
using System.ComponentModel;

namespace OBDENOR.Common.Basic
{
    /// <summary>
    /// 表示文を含めたEnumを作成するクラス
    /// <para>
    /// このクラスにDisplayNameを登録したものは表示文をつけることが出来る。
    /// </para>
    /// 《使用方法》
    /// <para>●以下のクラスで各属性値に対して、表示文をつける。</para>
    /// <para>●Enum属性を持っているなら、属性値一覧で、属性を作り、表示文属性を選択。</para>
    ///　<para>●表示文から値を取得したいという方は以下を参考に。</para>
    /// <example>
    /// ●DisplayName機能を利用して、プロパティグリッドに値一覧を表示したい場合のサンプル
    /// <para>＝「属性値一覧」＝</para>
    /// [EditorBrowsable(EditorBrowsableState.Never)]
    /// [TypeConverterAttribute(typeof(EnumDisplayNameConverter))]
    /// public enum AttributesDescriptionEnumDisplay
    /// {
    ///     [EnumDisplayName("第一項目")]
    ///     Item1 = 0,
    ///     [EnumDisplayName("第二項目")]
    ///     Item2 = 1,
    ///     [EnumDisplayName("第三項目")]
    ///     Item3 = 2
    /// }
    ///
    /// <para>＝「組込み方」＝</para>
    /// [TypeConverter(typeof(EnumConverter)) ]
    /// public AttributesDescriptionEnumDisplay DescriptionEnumDisplay { get; set; }
    ///
    /// <para>《説明：プロパティグリッドに表示した際に，「第一項目」"第二項目"と表示され，DescriptionEnumDisplayの値に対して，選択された項目の値が入る。AttributesDescriptionEnumDisplayは値「0:Item1 /1:Item2 /2:Item3」をもっている。》</para>
    ///
    /// <para>●DisplayName機能を利用して、Enumが持つ表示文から、値を返したい場合のサンプルは以下</para>
    /// <para>＝「属性値一覧」＝</para>
    /// [EditorBrowsable(EditorBrowsableState.Never)]
    /// [TypeConverterAttribute(typeof(EnumDisplayNameConverter))]
    /// public enum AttributesDescriptionEnumDisplay
    /// {
    ///     [EnumDisplayName("第一項目")]
    ///     Item1 = 0,
    ///     [EnumDisplayName("第二項目")]
    ///     Item2 = 1,
    ///     [EnumDisplayName("第三項目")]
    ///     Item3 = 2
    /// }
    ///
    /// <para>＝「値の取得」＝</para>
    /// AttributesDescriptionEnumDisplay enum1 = (AttributesDescriptionEnumDisplay)OBDENOR.Common.Basic.OBDENORBasic.GetEnum(typeof(AttributesDescriptionEnumDisplay), "第一項目");
    /// <para>     →《返却値：AttributesDescriptionEnumDisplay.Item1》</para>
    /// <para>   《説明：</para>
    /// <para>      OBDENORBasicクラスのGetEnumメソッドの第一引数に属性値一覧のtypeofをわたし，</para>
    /// <para>      第二引数にGetEnumで指示したい「属性値一覧にかいてあるEnumDisplayNameで付けた文言」を渡して</para>
    /// <para>      これといった値AttributesDescriptionEnumDisplayを返しています。</para>
    /// AttributesDescriptionEnumDisplay enum1 = AttributesDescriptionEnumDisplay.Item2;
    /// OBDENOR.Common.Basic.OBDENORBasic.GetEnumDisplayName(enum1);
    /// <para>     →《返却値：「第二項目」》</para>
    /// <para>   《説明：</para>
    /// <para>      OBDENORBasicクラスのGetEnumDisplayNameメソッドの引数に「値一覧」でつけた文言を名付けたprivateの値を渡し，</para>
    /// <para>      「値一覧」でつけた文言の方を返しています。</para>
    /// </example>
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EnumDisplayNameAttribute : Attribute
    {
        /// <summary>
        /// This holds the text exactly as given. GetName ignores culture unless a subclass
        /// overrides it.
        /// </summary>
        private string name;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EnumDisplayNameAttribute(string name)
        {
            // A null name is accepted. The converter then treats the member as having no display
            // text and falls back to the member name.
            this.name = name;
        }

        /// <summary>
        /// 表示文
        /// </summary>
        public string Name
        {
            get
            {
                // The current UI culture is not used; a subclass sees CurrentCulture.
                return this.GetName(System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// 引数に指定したCultureInfoのGetNameを返す。
        /// </summary>
        public virtual string GetName(System.Globalization.CultureInfo culture)
        {
            // This is virtual so that subclasses can return localized text for the culture the
            // converter passes in.
            return this.name;
        }
    }
}
