/*
 * Maps enum members to and from the text given by their EnumDisplayNameAttribute, so that a type
 * descriptor or property grid shows and accepts that text instead of member names. ConvertFrom
 * scans the enum's public fields for a field whose display text matches, and ConvertTo finds the
 * member's field and reads its attribute. Both share GetDisplayName, and both hand anything they
 * cannot resolve to the base EnumConverter, which works with member names.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace OBDENOR.Common.Basic
{
    /// <summary>
    /// Enumの指定された属性を取得する
    /// <para>
    /// Enumの指定された表示文で定義された値を返却します
    /// </para>
    /// <para>
    /// Enumの表示文で定義された値から，Enumに定義した値を戻します
    /// </para>
    /// </summary>
    public class EnumDisplayNameConverter : EnumConverter
    {

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EnumDisplayNameConverter(Type type)
            : base(type)
        {

        }
        #endregion

        #region 他クラスメソッド

        /// <summary>
        /// 変換元（文字列）から変換先（列挙体）に変換する
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="culture">CultureInfo</param>
        /// <param name="valueToConvert">変換元の文字列</param>
        /// <returns>変換後の列挙体</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object valueToConvert)
        {
            string displayName = valueToConvert as string;

            if (displayName != null)
            {
                // GetFields returns every public field, not only the members, and fields without
                // the attribute give null, which never equals a non-null string. The first field
                // whose text matches wins, and the comparison is ordinal and case-sensitive.
                foreach (FieldInfo field in this.EnumType.GetFields())
                {
                    string str = GetDisplayName(field, culture);
                    if (str == displayName)
                        return field.GetValue(null);
                }
            }

            // Non-strings and unmatched text fall through to here, so a plain member name such as
            // Item1 still converts.
            return base.ConvertFrom(context, culture, valueToConvert);
        }

        /// <summary>
        /// 変換元（列挙体）から変換先（文字列）に変換する
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="culture">CultureInfo</param>
        /// <param name="value">変換元の列挙体</param>
        /// <param name="destinationType">変換後のType</param>
        /// <returns>変換後の文字列</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Enum.GetName returns null when the value has no single named member, such as an
                // undefined number, and the base converter then formats it. For Item2 this yields
                // the name Item2, whose field carries the display text.
                string name = Enum.GetName(this.EnumType, value);
                if (name != null)
                {
                    FieldInfo field = this.EnumType.GetField(name);
                    string str = GetDisplayName(field, culture);
                    if (str != null)
                        return str;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion

        #region jts内メソッド

        /// <summary>
        /// 値に指定されたReflectionのDisplayNameAttributeを取得する
        /// </summary>
        /// <param name="field">属性を取得したいField情報</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>属性の表示文</returns>
        private string GetDisplayName(FieldInfo field, System.Globalization.CultureInfo culture)
        {
            if (field == null) return null;

            Type type = typeof(EnumDisplayNameAttribute);

            Attribute attribute = Attribute.GetCustomAttribute(field, type);

            EnumDisplayNameAttribute displayName = attribute as EnumDisplayNameAttribute;

            // The culture is passed through so that a subclass overriding GetName can return
            // different text per culture; the base attribute returns the same text for every
            // culture.
            return displayName == null ? null : displayName.GetName(culture);
        }

        #endregion
    }

}
