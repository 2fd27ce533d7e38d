/*
 * Base class for child forms. It adds a helper that merges the property names of several members
 * into one list with duplicates removed.
 */
using System;
using System.Collections.Generic;

using OBDENOR.Common.Boundary.Extra;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Boundary
{
	/// <summary>
	/// MM3Dの子フォームの基底クラス
	/// </summary>
	public class M3ChildForm : OBDENORChildForm
	{
		/// <summary>
		/// 子フォームを生成します。
		/// </summary>
		protected M3ChildForm()
			: base()
		{
		}

		/// <summary>
		/// 部材が持つプロパティ名を重複なしで、最初に現れた順に取得します。
		/// </summary>
		/// <param name="members">部材</param>
		/// <returns>プロパティ名</returns>
		protected string[] GetMemberPropertyNames(MdMemberBase[] members)
		{
			List<string> propertyNames = new List<string>();
			foreach (MdMemberBase member in members)
			{
				foreach (MdProperty property in member.Properties)
				{
					// The check is case-sensitive. For example, members with [A, B] and [B, C]
					// give [A, B, C], and an empty array gives an empty result.
					if (!propertyNames.Contains(property.Name))
					{
						propertyNames.Add(property.Name);
					}
				}
			}
			return propertyNames.ToArray();
		}
	}
}
