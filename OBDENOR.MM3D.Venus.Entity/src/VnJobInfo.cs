/*
 * Holds the job header of a model: project name, fab name and drawing mark, each written as an XML
 * element. Every string is normalized so that null becomes empty, both in the constructor and in
 * each setter, so the getters never return null.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable]
	public class VnJobInfo
	{
		/// <summary>
		/// プロジェクト名
		/// </summary>
		private string jobName;

		/// <summary>
		/// 工場名
		/// </summary>
		private string fabName;

		/// <summary>
		/// 図番
		/// </summary>
		private string jobMark;

		public VnJobInfo() : this(string.Empty, string.Empty, string.Empty)
		{
		}

		public VnJobInfo(string jobName, string fabName, string jobMark)
		{
			// Each argument is checked separately, so a null in one leaves the others as given.
			// For example, (null, "F1", null) stores "", "F1" and "".
			if (jobName == null)
			{
				this.jobName = string.Empty;
			}
			else
			{
				this.jobName = jobName;
			}

			if (fabName == null)
			{
				this.fabName = string.Empty;
			}
			else
			{
				this.fabName = fabName;
			}

			if (jobMark == null)
			{
				this.jobMark = string.Empty;
			}
			else
			{
				this.jobMark = jobMark;
			}
		}

		/// <summary>
		/// プロジェクト名
		/// </summary>
		[XmlElement()]
		public string JobName
		{
			get { return jobName; }
			set
			{
				// An absent element in XML never reaches this setter and leaves the empty string
				// set by the parameterless constructor.
				if (value == null)
				{
					jobName = string.Empty;
				}
				else
				{
					jobName = value;
				}
			}
		}

		/// <summary>
		/// 工場名
		/// </summary>
		[XmlElement()]
		public string FabName
		{
			get { return fabName; }
			set
			{
				if (value == null)
				{
					fabName = string.Empty;
				}
				else
				{
					fabName = value;
				}
			}
		}

		/// <summary>
		/// 図番
		/// </summary>
		[XmlElement()]
		public string JobMark
		{
			get { return jobMark; }
			set
			{
				if (value == null)
				{
					jobMark = string.Empty;
				}
				else
				{
					jobMark = value;
				}
			}
		}
	}
}
