/*
 * Reads and writes any XmlSerializer-compatible model type to and from a file. Load deserializes
 * from a read-only stream. The two-argument Save builds indented output settings with a fixed
 * encoding and passes them to the three-argument Save, which serializes into a newly created file.
 * Both close the XML reader or writer before its file stream in a finally block, so the file is
 * released even when serialization throws.
 */
#pragma warning disable 1591

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;
using System.IO;


namespace OBDENOR.Common.Basic
{
    /// <summary>
    /// XMLの入出力を行います。
    /// <para>文字コードはシフトJISで出力を行います。</para>
    /// </summary>
    public class OBDENORXmlBasic
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private OBDENORXmlBasic()
        { 

        }

        #endregion

        #region メソッド

        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <typeparam name="T">XMLデータモデル</typeparam>
        /// <param name="fileName">XMLファイル名</param>
        /// <returns>XMLデータモデル</returns>
        public static T Load<T>(string fileName)
        {
            FileStream fStream = null;
            XmlReader xr = null;
            T rtnModel = default(T);

            try 
            {
                // Opening throws FileNotFoundException when the file is absent, and that error or
                // any deserialization error propagates after the finally block runs.
                fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                xr = XmlReader.Create(fStream);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // XmlSerializer throws InvalidOperationException when the XML does not match T.
                rtnModel = (T)serializer.Deserialize(xr);

                return rtnModel;
            }
            finally
            {
                if (xr != null) xr.Close();

                if (fStream != null) fStream.Close();

                xr = null;
                fStream = null;

                GC.Collect();
            }
        }

        /// <summary>
        /// XMLファイルの書き込みを行う。
        /// <para>XMLは整形して、文字コードはShift_JISで出力する。</para>
        /// </summary>
        /// <typeparam name="T">XMLデータモデル</typeparam>
        /// <param name="xmlModel">XMLデータモデル</param>
        /// <param name="fileName">保存するXMLファイル名</param>
        public static void Save<T>(T xmlModel, string fileName)
        {
            // XML出力設定生成。
            var enc = Encoding.GetEncoding(932);
            // Indent is set so that the saved file is laid out with one element per line.
            var xmlSetting = new XmlWriterSettings() 
            { 
                Encoding = enc, // コンフィグXMLの文字コードをShift_JISに設定する 
                Indent = true,
            };

            Save<T>(xmlModel, fileName, xmlSetting);
        }

        /// <summary>
        /// XMLファイルの書き込みを行う。
        /// </summary>
        /// <typeparam name="T">XMLデータモデル</typeparam>
        /// <param name="xmlModel">XMLデータモデル</param>
        /// <param name="fileName">保存するXMLファイル名</param>
        /// <param name="xmlSetting">XML出力設定</param>
        public static void Save<T>(T xmlModel, string fileName, XmlWriterSettings xmlSetting)
        {
            FileStream fStream = null;
            XmlWriter xw = null;
            try
            {
                // FileMode.Create replaces any existing file, so its old content is gone as soon
                // as the stream opens.
                fStream = new FileStream(fileName, FileMode.Create);

                xw = XmlWriter.Create(fStream, xmlSetting);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(xw, xmlModel);
            }
            finally
            {
                // Closing the writer flushes its buffered output to the stream before the stream
                // itself is closed.
                if (xw != null) xw.Close();

                if (fStream != null) fStream.Close();

                xw = null;
                fStream = null;

                GC.Collect();
            }
        }

        #endregion
    }
}
