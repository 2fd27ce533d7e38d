/*
 * A name/value pair attached to a member, written as a Property element whose Name is an attribute
 * and whose value is the element text.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable]
	public class VnProperty
	{
		/// <summary>
		/// 説明文
		/// </summary>
		private string propertyName;

		/// <summary>
		/// 値
		/// </summary>
		private string propertyValue;

		public VnProperty() : this(string.Empty, string.Empty)
		{
		}

		public VnProperty(string propertyName, string propertyValue)
		{
			// A null name or value is stored as empty, as the setters also do, so neither getter
			// returns null.
			if (propertyName == null)
			{
				this.propertyName = string.Empty;
			}
			else
			{
				this.propertyName = propertyName;
			}

			if (propertyValue == null)
			{
				this.propertyValue = string.Empty;
			}
			else
			{
				this.propertyValue = propertyValue;
			}
		}

		/// <summary>
		/// 説明文
		/// </summary>
		[XmlAttribute()]
		public string Name
		{
			get { return propertyName; }
			set
			{
				if (value == null)
				{
					propertyName = string.Empty;
				}
				else
				{
					propertyName = value;
				}
			}
		}

		/// <summary>
		/// 値
		/// </summary>
		[XmlText()]
		public string Value
		{
			get { return propertyValue; }
			set
			{
				// An empty Property element leaves the value as the empty string set by the
				// parameterless constructor.
				if (value == null)
				{
					propertyValue = string.Empty;
				}
				else
				{
					propertyValue = value;
				}
			}
		}
	}
}
