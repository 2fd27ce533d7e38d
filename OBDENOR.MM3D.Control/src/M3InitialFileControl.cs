/*
 * Keeps startup settings as XML in a file under the per-user application data directory. Load
 * first seeds that file from the copy beside the executable when the user copy is missing, then
 * deserializes it, returning a default-constructed settings object if opening or reading fails.
 * Save overwrites the same file with indented UTF-8 XML and ignores any error. Both get the path
 * from the same private helper, so they read and write one file.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;

using OBDENOR.Common.Basic;
 
using OBDENOR.MM3D.Entity;
namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// Initial.configにより起動時の情報をLoad、保存を行います。
    /// </summary>
    public class M3InitialFileControl
    {
        /// <summary>
        /// コンフィグファイル名
        /// </summary>
        private const String configFileName = "Initial.config";

        // < Method >
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public M3InitialFileControl()
        {
        }

        /// <summary>
        /// ファイルを読み込んでデータを返します。<br />
        /// ファイルに存在しない場合には、ユーザーアプリケーションデータディレクトリにコピーします。
        /// </summary>
        public M3InitialData Load()
        {
            String srcPath = GetFilePathNameOfUserApplicationDataDir(configFileName);
            // If neither the user copy nor the copy beside the executable exists, nothing is
            // copied and the open below throws, which the catch turns into default settings.
            if( !File.Exists( srcPath ) )
            {
                // 起動パスから取得
                String fromPath = System.IO.Path.Combine( Application.StartupPath, configFileName );
                if( File.Exists( fromPath ) )
                {
                    // ファイルをコピー
                    File.Copy( fromPath, srcPath );
                }
            }

            M3InitialData data = null;
            XmlTextReader xtrReader = null;
            try
            {
                FileStream fstStream = new FileStream( srcPath, FileMode.Open );
                xtrReader = new XmlTextReader( fstStream );
                // With no resolver, external resources that the XML refers to are not fetched
                // while it is read.
                xtrReader.XmlResolver = null;
                XmlSerializer xsr = new XmlSerializer( typeof( M3InitialData ) );
                data = (M3InitialData)xsr.Deserialize( xtrReader );
            }
            catch( Exception )
            {
                // Any error while opening, parsing or mapping the XML gives a default instance, so
                // Load never returns null from this path.
                data = new M3InitialData();
            }
            finally
            {
                if( xtrReader != null )
                {
                    if( xtrReader.ReadState != ReadState.Closed )
                    {
                        xtrReader.Close();
                        xtrReader = null;
                        System.GC.Collect();
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// ファイルに保存をします。
        /// </summary>
        public void Save( M3InitialData data )
        {
            String path = GetFilePathNameOfUserApplicationDataDir( configFileName );
            XmlTextWriter xtwrWrite = null;
            try
            {
                // Create replaces an existing file with an empty one before the XML is written.
                FileStream fstStream = new FileStream( path, FileMode.Create );
                xtwrWrite = new XmlTextWriter( fstStream, Encoding.UTF8 );
                xtwrWrite.Formatting = System.Xml.Formatting.Indented;
                XmlSerializer xsr = new XmlSerializer( typeof( M3InitialData ) );
                xsr.Serialize( xtwrWrite, data );
            }
            catch( Exception )
            {
            }
            finally
            {
                if( xtwrWrite != null )
                {
                    if( xtwrWrite.WriteState != WriteState.Closed )
                    {
                        xtwrWrite.Close();
                        xtwrWrite = null;
                        System.GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// パラメータのファイルネームのパスを返す
        /// </summary>
        private String GetFilePathNameOfUserApplicationDataDir( String fileName )
        {
            // The directory name and the file name are joined with the platform separator, for
            // example a directory "D" gives "D\Initial.config" on Windows.
            StringBuilder sbPath = new StringBuilder( OBDENORBasic.GetUserApplicationDataDirName() );
            sbPath.Append( Path.DirectorySeparatorChar ).Append( fileName );
            return sbPath.ToString();
        }
    }
}
