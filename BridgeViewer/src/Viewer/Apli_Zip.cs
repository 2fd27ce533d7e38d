/*
 * Wraps the Ionic.Zip library to create, update, shrink, list and extract ZIP archives. Entry
 * names use the Shift_JIS encoding both when writing and when reading (code page 932), so Japanese
 * file names round-trip. The public Zip and UnZip overloads funnel into one Zip method and one
 * private UnZip method, which chooses its work by an UNZIP_TYPE value. Each operation catches any
 * exception, shows its message in a message box and returns VVL_RC.ERROR; otherwise it returns
 * VVL_RC.OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VenusViewer;
using Ionic.Zip;

namespace Viewer
{
    class Apli_Zip
    {
        /// <summary>
        /// ZIPチェック
        /// </summary>
        /// <param name="sPath">圧縮ファイルのパス</param>
        /// <returns></returns>
        public static bool IsZip(string sPath)
        {
            // Checks the file's contents, not its extension.
            return ZipFile.IsZipFile(sPath);
        }
        
        /// <summary>
        /// 圧縮ファイル作成
        /// </summary>
        /// <param name="sSavePath">作成する圧縮ファイルのパス</param>
        /// <param name="sPath">目標対象</param>
        /// <returns></returns>
        public static VVL_RC Zip(string sSavePath, string sPath)
        {
            string[] sPathes = new string[1];

            sPathes[0] = sPath;

            // Passes an empty password so the archive is written without one, and a null folder
            // list so the file goes at the archive root.
            return Zip(sSavePath, "", null, sPathes);            
        }

        /// <summary>
        /// 圧縮ファイル作成
        /// </summary>
        /// <param name="sSavePath">作成する圧縮ファイルのパス</param>
        /// <param name="sPathes">目標対象</param>
        /// <returns></returns>
        public static VVL_RC Zip(string sSavePath, string[] sPathes)
        {
            return Zip(sSavePath, "", null, sPathes);
        }

        /// <summary>
        /// 圧縮ファイル作成
        /// </summary>
        /// <param name="sSavePath">作成する圧縮ファイルのパス</param>
        /// <param name="sFolders">圧縮フォルダのパス</param>
        /// <param name="sPathes">圧縮目標対象</param>
        /// <returns></returns>
        public static VVL_RC Zip(string sSavePath, string sPassword, string[] sFolders, string[] sPathes)
        {
            try
            {
                // A new archive is built in memory and written only by Save, which replaces any
                // file at sSavePath.
                using (ZipFile zip = new ZipFile(Encoding.GetEncoding("shift_jis")))
                {
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.Default;

                    // An empty string means no password; any other value is applied to the entries
                    // added after it.
                    if (sPassword != "")
                        zip.Password = sPassword;

                    // With a null path list, Save still writes an archive with no entries.
                    if(sPathes != null)
                    {
                        if (sFolders != null)
                        {
                            // Folders and paths are parallel arrays, so a length mismatch is
                            // rejected; the thrown exception reaches the catch and yields ERROR.
                            if (sFolders.Length != sPathes.Length)
                                throw new Exception();

                            for (int i = 0; i < sFolders.Length; i++)
                            {
                                // The file is stored under the folder sFolders[i] inside the
                                // archive, keeping only its own file name.
                                zip.AddFile(sPathes[i], sFolders[i]);
                            }
                        }
                        else
                        {
                            foreach (string sTempPath in sPathes)
                            {
                                // An empty directory name puts every file at the archive root.
                                zip.AddFile(sTempPath, "");
                            }
                        }
                    }

                    zip.Save(sSavePath);
                }
            }
            catch (Exception e)
            {
                // Every failure, including a missing source file or an unwritable target, is
                // reported to the user here.
                MessageBox.Show(e.Message, "ZIP作成失敗");

                return VVL_RC.ERROR;
            }

            return VVL_RC.OK;
        }

        /// <summary>
        /// 圧縮ファイルの更新
        /// </summary>
        /// <param name="sZipPath">圧縮ファイルのパス</param>
        /// <param name="sPath">更新用ファイル</param>
        /// <returns></returns>
        public static VVL_RC AddZip(string sZipPath, string sPath)
        {
            try
            {
                using (ZipFile zip = new ZipFile(sZipPath, Encoding.GetEncoding("shift_jis")))
                {
                    // Adds the file at the archive root, or replaces an entry of the same name
                    // already there.
                    zip.UpdateFile(sPath, "");
                    zip.Save(sZipPath);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ZIP追加失敗");

                return VVL_RC.ERROR;
            }

            return VVL_RC.OK;
        }

        /// <summary>
        /// 圧縮ファイルの削除
        /// </summary>
        /// <param name="sZipPath">圧縮ファイルのパス</param>
        /// <param name="sPath">削除用ファイル</param>
        /// <returns></returns>
        public static VVL_RC DelZip(string sZipPath, string sPath)
        {
            try
            {
                using (ZipFile zip = new ZipFile(sZipPath, Encoding.GetEncoding("shift_jis")))
                {
                    // Removes the entry whose name inside the archive equals sPath, then rewrites
                    // the archive in place.
                    zip.RemoveEntry(sPath);
                    zip.Save(sZipPath);                
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ZIP削除失敗");
                
                return VVL_RC.ERROR;
            }

            return VVL_RC.OK;
        }

        /// <summary>
        /// 圧縮ファイルを解凍する
        /// </summary>
        /// <param name="sZipPath">圧縮ファイルのパス</param>
        /// <param name="sLoadPath">解凍先フォルダのパス</param>
        /// <returns></returns>
        public static VVL_RC UnZip(string sZipPath, string sLoadPath)
        {
            // Extracts every entry into sLoadPath, silently overwriting existing files.
            return UnZip(UNZIP_TYPE.ExtractAll, sZipPath, "", sLoadPath, null);
        }

        /// <summary>
        /// 圧縮ファイルを解凍する
        /// </summary>
        /// <param name="sZipPath">圧縮ファイルのパス</param>
        /// <param name="sTargetPath">対象となるファイル名（フォルダ</param>
        /// <param name="sLoadPath">解凍先のフォルダパス</param>
        /// <returns></returns>
        public static VVL_RC UnZip(string sZipPath, string sTargetPath, string sLoadPath)
        {
            // Extracts only entries whose name matches sTargetPath, using a Ionic.Zip selection
            // expression.
            return UnZip(UNZIP_TYPE.ExtractSelected, sZipPath, sTargetPath, sLoadPath, null);
        }

        public static VVL_RC UnZipOne(string sZipPath, string sLoadPath)
        {
            // Extracts only the first entry in archive order.
            return UnZip(UNZIP_TYPE.ExtractOne, sZipPath, "", sLoadPath, null);
        }

        /// <summary>
        /// 圧縮ファイルを解凍する
        /// </summary>
        /// <param name="sZipPath">圧縮ファイルのパス</param>
        /// <param name="clList">中身のエントリー一覧</param>
        /// <returns></returns>
        public static VVL_RC UnZip(string sZipPath, ref System.Collections.ArrayList clList)
        {
            // Fills clList with entry names without extracting anything; the path arguments are
            // unused for this type.
            return UnZip(UNZIP_TYPE.EntryList, sZipPath, "", "", clList);
        }

        private static VVL_RC UnZip(UNZIP_TYPE eType, string sZipPath, string sTargetPath, string sLoadPath, System.Collections.ArrayList clList)
        {
            try
            {
                // Progress messages are written to the console, and entry names are decoded with
                // code page 932 to match the shift_jis encoding used when writing.
                ReadOptions intro_options = new ReadOptions
                {
                    StatusMessageWriter = System.Console.Out,
                    Encoding = Encoding.GetEncoding(932)
                };

                using (ZipFile zip = ZipFile.Read(sZipPath, intro_options))
                {
                    // Applies to every extraction below, so existing files are replaced without
                    // prompting.
                    zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

                    switch (eType)
                    {
                        case UNZIP_TYPE.EntryList:
                            // Entry names are added in archive order; a null list leaves nothing
                            // recorded and still returns OK.
                            foreach (ZipEntry e in zip)
                            {
                                if (clList != null)
                                    clList.Add(e.FileName);
                            }
                            break;

                        case UNZIP_TYPE.ExtractOne:
                            // The break inside the loop stops after the first entry; an empty
                            // archive extracts nothing and still returns OK.
                            foreach (ZipEntry e in zip)
                            {
                                e.Extract(sLoadPath);
                                break;
                            }
                            break;

                        case UNZIP_TYPE.ExtractAll:
                            zip.ExtractAll(sLoadPath);                            
                            break;

                        case UNZIP_TYPE.ExtractSelected:
                            // The name is inserted inside single quotes, so the ZIP path form of
                            // the name must be passed.
                            zip.ExtractSelectedEntries(String.Format("name='{0}'", sTargetPath), "", sLoadPath, ExtractExistingFileAction.OverwriteSilently);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ZIP解凍失敗");

                return VVL_RC.ERROR;
            }

            return VVL_RC.OK;
        }

        /// <summary>
        /// Selects the branch taken in the private UnZip; a value with no matching case opens the
        /// archive and does nothing.
        /// </summary>
        private enum UNZIP_TYPE
        {
            ExtractAll,
            ExtractOne,
            ExtractSelected,
            EntryList,
            None,
        }
    }
}
