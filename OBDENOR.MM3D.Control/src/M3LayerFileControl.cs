/*
 * Reads and writes a layer settings file as XML by running M3LayerData through XmlSerializer. Load
 * opens the file read-only and deserializes it. Save serializes a clone whose active group and set
 * names have been cleared. Each method closes its reader or writer in a finally block, whether or
 * not serialization succeeded.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using OBDENOR.MM3D.Entity;

namespace OBDENOR.MM3D.Control
{
	/// <summary>
	/// レイヤ設定ファイルの制御クラス
	/// </summary>
	public class M3LayerFileControl
	{
		#region コンストラクタ
		//==============================================================
		/// <summary>
		/// コンストラクタです
		/// </summary>
		//==============================================================
		public M3LayerFileControl()
		{
		}
		#endregion

		#region レイヤ設定ファイルの読込
		//==============================================================
		/// <summary>
		/// レイヤ設定ファイルを読み込み、結果をレイヤ設定データに格納します
		/// </summary>
		/// <param name="filePathName">ファイル名</param>
		/// <returns>		レイヤ設定ファイルの内容</returns>
		//==============================================================
		public M3LayerData Load(string filePathName)
		{
			M3LayerData result = null;
			XmlTextReader reader = null;
			try
			{
				System.IO.FileStream myFileStream = new System.IO.FileStream(filePathName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				reader = new XmlTextReader(myFileStream);
				// With no resolver, external resources that the document refers to, such as a DTD,
				// are not fetched.
				reader.XmlResolver = null;
				XmlSerializer serializer = new XmlSerializer(typeof(M3LayerData));
				result = (M3LayerData)serializer.Deserialize(reader);
			}
			catch(Exception e)
			{
				result = null;
				throw e;
			}
			finally
			{
				if(reader != null)
				{
					// The reader is closed only if it is still open, and the reference is then
					// dropped.
					if(reader.ReadState.Equals(System.Xml.ReadState.Closed) == false)
					{
						reader.Close();
						reader = null;
						System.GC.Collect();
					}
				}
			}
			return result;
		}
		#endregion

		#region レイヤ設定ファイルの書込
		//==============================================================
		/// <summary>
		/// レイヤ設定ファイルを書き込みます
		/// </summary>
		/// <param name="data">レイヤ設定ファイルの内容</param>
		/// <param name="filePathName">ファイル名</param>
		//==============================================================
		public void Save(M3LayerData data, string filePathName)
		{
			// Save works on the clone, so the active names are cleared there rather than on the
			// object passed in.
			data = (M3LayerData)(data.Clone());

			data.ActiveLayerGroupName = null;
			foreach(M3LayerGroup lg in data.LayerGroups)
			{
				lg.ActiveLayerSetName = null;
			}

			XmlTextWriter writer = null;
			try
			{
				// FileMode.Create makes a new file or empties an existing one before writing.
				System.IO.FileStream myFileStream = new System.IO.FileStream(filePathName, System.IO.FileMode.Create);
				// The text is encoded with code page 932, and the XML declaration names that
				// encoding.
				writer = new XmlTextWriter(myFileStream, System.Text.Encoding.GetEncoding(932));
				writer.Formatting = System.Xml.Formatting.Indented;

				XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
				// Mapping the empty prefix to the empty namespace stops the serializer from adding
				// its default xsi and xsd declarations to the root element.
				ns.Add(string.Empty, string.Empty);
				XmlSerializer serializer = new XmlSerializer(typeof(M3LayerData));
				serializer.Serialize(writer, data, ns);
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if(writer != null)
				{
					if(writer.WriteState.Equals(System.Xml.WriteState.Closed) == false)
					{
						writer.Close();
						writer = null;
						System.GC.Collect();
					}
				}
			}
		}
		#endregion
	}
}
