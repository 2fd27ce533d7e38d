/*
 * Static helpers shared across the project: they clean file names, locate a file by searching in
 * turn a work directory, a per-product folder under common application data and the executable's
 * folder, and build per-product data folder paths. They also flatten exception chains into text,
 * wrap an index around a cyclic range, and convert enums to and from display text through whatever
 * TypeConverter the enum type declares. Error messages for the file search come from a
 * ResourceManager keyed to this class and are loaded once, on first use, by SetStrings. The class
 * has a private constructor and only static members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;

namespace OBDENOR.Common.Basic
{
    /// <summary>
    /// プロジェクトで使う共通メソッド
    /// </summary>
    public class OBDENORBasic
    {
        /// <summary>
        /// JTSディレクトリ名
        /// </summary>
        private static string obdenorName = "OBDENOR";

        #region 文字列


        #region エラー

        /// <summary>
        /// リソースマネージャ。
        /// </summary>
        private static ResourceManager resources;

        /// <summary>
        /// ディレクトリ存在エラー
        /// </summary>
        private static string errDirExist;

        /// <summary>
        /// ファイル存在エラー
        /// </summary>
        private static string errFileExist;

        /// <summary>
        /// ワークディレクトリ未設定エラー
        /// </summary>
        private static string errWorkDir;

        #endregion

        /// <summary>
        /// リソースマネージャから、定数にメッセージを設定します。
        /// </summary>
        private static void SetStrings()
        {
            // This block runs only while no ResourceManager exists, so the three messages are read
            // once and reused by every later call. GetString returns null for a key that is
            // missing from the resources.
            if (resources == null)
            {
                // The manager is tied to this class's type, so it reads the resources embedded
                // under OBDENORBasic's full name in its assembly.
                resources = new ResourceManager(typeof(OBDENORBasic));

                errDirExist = resources.GetString("errDirExist");
                errFileExist = resources.GetString("errFileExist");
                errWorkDir = resources.GetString("errWorkDir");
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private OBDENORBasic() { }

        #endregion

        #region ファイル関連

        /// <summary>
        /// ファイル名文字に使えない文字列を空に置き換えます、もし、あった場合
        /// 
        /// 無効なファイル名の文字
        /// "#","%","&amp;","*","|","\",":",""","&lt;","&gt;","?","/"
        /// 
        /// 前後の空白も取り除きます。
        /// </summary>
        /// <param name="oldFileName">元のファイル名</param>
        /// <returns>変換された文字</returns>
        public static string ConvertFileName(string oldFileName)
        {
            // Each listed character is removed wherever it occurs, and oldFileName must not be
            // null because Replace is called on it. For example, " a:b?.txt " becomes " ab.txt "
            // after the removals and "ab.txt" after the trim.
            string[] noUseStrings = { 
                                     "#",
                                     "%",
                                     "&",
                                     "*",
                                     "|",
                                     @"\",
                                     ":",
                                     "\"",
                                     "<",
                                     ">",
                                     "?",
                                     "/"};
            // Only spaces are trimmed, and only at the ends after the removals, so tabs and inner
            // spaces stay.
            char[] trimChars = { ' ' };
            string newFileName = oldFileName;

            foreach (string noUseString in noUseStrings)
            {
                newFileName = newFileName.Replace(noUseString, "");
            }

            newFileName = newFileName.Trim(trimChars);
            return newFileName;
        }

        /// <summary>
        /// 引数の「ファイル名」が「ワークディレクトリ」に存在するかを調べます。
        /// <para>
        /// 存在しない場合、以下のディレクトリを順に探索します。
        /// <para>●COMMON_APPLICATION_DATA：　実行環境の「JTSディレクトリ配下」</para>
        /// <para>●アプリケーションのスタートアップパス</para>
        /// </para>
        /// <para>いずれかに、存在した時には、そのファイルのフルパスを返します。</para>
        /// <para>以下の場合には、例外を発生させます。</para>
        ///　<para>●ファイルが存在しない</para>
        ///　<para>●ディレクトリが存在しない</para>
        ///　<para>●ワークディレクトリが引数が与えられていない（NULLや空文字を含む）</para>
        /// </summary>
        /// <example>
        /// OBDENORBasic.GetFilePathOfFileExist(CONFIG_XML_FILE_NAME, workDirName);
        /// </example>
        /// <param name="fileName">探したいファイル名</param>
        /// <param name="workDirName">探しに行くディレクトリ名</param>
        /// <returns>探したいファイルのフルパス</returns>
        /// <exception cref="System.IO.FileNotFoundException">ファイルが適切なディレクトリ内で見つかりませんでした。</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">ワークディレクトリディレクトリが見つかりませんでした。</exception>
        public static string GetFilePathOfFileExist(string fileName, string workDirName)
        {
            // The error texts are loaded before any of the throws below needs them.
            SetStrings();

            //------ 引数チェックとワークディレクトリの存在チェック
            //ワークディレクトリ未指定
            if (workDirName == null || workDirName.Equals(String.Empty))
            {
                // A null or empty work directory is rejected before any search, even if the file
                // exists in one of the later locations.
                throw new DirectoryNotFoundException(errWorkDir);
            }

            //ディレクトリ未存在
            if (!Directory.Exists(workDirName))
            {
                // The message is the resource text followed by the missing directory on its own
                // line.
                StringBuilder message = new StringBuilder(errDirExist);
                message.Append(Environment.NewLine).Append(workDirName);
                throw new DirectoryNotFoundException(message.ToString());
            }


            //------ ワークディレクトリに指定ファイルがあればそのフルパスを返す。
            //ディレクトリセパレータ
            char separator = Path.DirectorySeparatorChar;

            // Each candidate path is built as directory, separator, fileName, and the first one
            // that File.Exists confirms is returned, so a copy in the work directory hides copies
            // in the later locations.
            StringBuilder fileOfFullPath = new StringBuilder(workDirName);
            fileOfFullPath.Append(separator).Append(fileName);

            string result = fileOfFullPath.ToString();

            //ワークディレクトリにない場合
            if (File.Exists(result) == false)
            {
                //------ 共通アプリケーションデータフォルダ配下の，JTS配下にあるかをチェックする
                //共通アプリケーションデータ取得                
                string commonApplicationData = GetCommonApplicationDataDirName();
              
                // The second location is the product folder under common application data. Its
                // existence is not checked first, and File.Exists simply reports false when it is
                // absent.
                fileOfFullPath = new StringBuilder(commonApplicationData);
                fileOfFullPath.Append(separator).Append(fileName);

                result = fileOfFullPath.ToString();

                //なかった場合
                if (File.Exists(result) == false)
                {

                    //------ 実行ディレクトリ（exeファイルのある場所にあるものも取得しておく
                    fileOfFullPath = new StringBuilder(Application.StartupPath);
                    // The last location is the folder that holds the running executable.
                    fileOfFullPath.Append(separator).Append(fileName);

                    result = fileOfFullPath.ToString();

                    //どこにもない場合は例外を発生させる
                    if (File.Exists(result) == false)
                    {
                        // The message does not include the file name or the locations searched.
                        throw new FileNotFoundException(errFileExist);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// 共通アプリケーションデータフォルダのフルパスを取得する
        /// </summary>
        /// <returns>共通アプリケーションデータフォルダ配下のJTS\プロダクト名のフルパス</returns>
        /// <example>
        /// OBDENORBasic.GetCommonApplicationDataDirName();
        /// </example>
        /// <see cref="GetFilePathOfFileExist"/>
        public static string GetCommonApplicationDataDirName()
        {
            //データディレクトリを取得
            Environment.SpecialFolder commonApplicationSpecialFolder = Environment.SpecialFolder.CommonApplicationData;

            // The result is CommonApplicationData\OBDENOR\<product>. Whether the folder exists is
            // not checked.
            string dataPath = Environment.GetFolderPath(commonApplicationSpecialFolder);

            //アプリケーションプロダクト名取得
            string productName = Application.ProductName;

            // When the product name is null or empty, the executable's file name without its
            // extension is used instead, for example Tool for Tool.exe.
            if (productName == null || productName.Equals(String.Empty))
            {
                //指定ファイル名から，ディレクトリ名を取得
                productName = System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            }

            //ディレクトリ区切り(windowsであれば「\」）
            char separator = System.IO.Path.DirectorySeparatorChar;

            
            //JTSディレクトリフォルダのフルパス
            StringBuilder commonApplicationDataDirName = new StringBuilder(dataPath);
            // For example, a data folder D and product Tool give D\OBDENOR\Tool on Windows.
            commonApplicationDataDirName.Append(separator).Append(obdenorName);
            commonApplicationDataDirName.Append(separator).Append(productName);

            return commonApplicationDataDirName.ToString();
        }

        /// <summary>
        /// ユーザアプリケーションデータフォルダのフルパスを取得する
        /// </summary>
        /// <returns>ユーザアプリケーションデータフォルダ配下のJTS\プロダクト名のフルパス</returns>
        /// <example>
        /// OBDENORBasic.GetUserApplicationDataDirName();
        /// </example>
        /// <see cref="GetFilePathOfFileExist"/>
        public static string GetUserApplicationDataDirName()
        {
            //データディレクトリを取得
            Environment.SpecialFolder userApplicationSpecialFolder = Environment.SpecialFolder.ApplicationData;

            // The path is built the same way as in GetCommonApplicationDataDirName but is rooted
            // at the current user's roaming application data folder, so each user gets a separate
            // product folder. Its existence is likewise not checked.
            string dataPath = Environment.GetFolderPath(userApplicationSpecialFolder);

            //アプリケーションプロダクト名取得
            string productName = Application.ProductName;

            if (productName == null || productName.Equals(String.Empty))
            {
                //指定ファイル名から，ディレクトリ名を取得
                productName = System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            }

            //ディレクトリ区切り(windowsであれば「\」）
            char separator = System.IO.Path.DirectorySeparatorChar;


            //JTSディレクトリフォルダのフルパス
            StringBuilder userApplicationDataDirName = new StringBuilder(dataPath);
            userApplicationDataDirName.Append(separator).Append(obdenorName);
            userApplicationDataDirName.Append(separator).Append(productName);

            return userApplicationDataDirName.ToString();
        }
        #endregion

        #region 例外に関する関数


        /// <summary>
        /// 例外メッセージをすべて結合して、返却する。
        /// </summary>
        public static string GetExceptionMessage(Exception e)
        {
            // The method recurses down the InnerException chain with the outermost message first
            // and one message per line, so for A wrapping B wrapping C the result is A, B and C on
            // three lines. e must not be null.
            StringBuilder sb = new StringBuilder(e.Message);

            if (e.InnerException != null)
            {
                sb.Append(Environment.NewLine);
                sb.Append(GetExceptionMessage(e.InnerException));
            }

            return sb.ToString();
        }


        /// <summary>
        /// 例外情報のスタックトレース情報と、InnerExceptionのスタックトレースをすべて結合して返却する。
        /// </summary>
        public static string GetExceptionStackTrace(Exception e)
        {

            // Unlike GetExceptionMessage, each inner trace is inserted in front, so the innermost
            // trace comes first and the outermost last; for A wrapping B the text is B's trace, a
            // newline, then A's trace. A null StackTrace, as on an exception that was never
            // thrown, contributes an empty string.
            StringBuilder sb = new StringBuilder(e.StackTrace);

            if (e.InnerException != null)
            {
                // The newline is inserted before the inner text is, so after both inserts it sits
                // between the inner trace and this one.
                sb.Insert(0, Environment.NewLine);
                sb.Insert(0, GetExceptionStackTrace(e.InnerException));
            }


            return sb.ToString();
        }

        /// <summary>
        /// 例外のデバッグメッセージをつくって返す
        /// </summary>
        /// <param name="e">Exception 例外オブジェクト</param>
        /// <returns>string デバッグメッセージ</returns>
        public static string GetExceptionDebugMessage(Exception e)
        {
            // The result is all the messages, a separator line, and then the combined traces from
            // innermost to outermost.
            string stackTrace = "     ----- StackTrace -----";
            StringBuilder sb = new StringBuilder(GetExceptionMessage(e));
            sb.Append(Environment.NewLine);
            sb.Append(stackTrace);
            sb.Append(Environment.NewLine);
            sb.Append(GetExceptionStackTrace(e));

            return sb.ToString();
        }

        #endregion

        #region 他関数

        /// <summary>
        /// ステップ数から、実際の引数のインデックスを取得します。
        /// </summary>
        /// <param name="count">幾つ回しているものか</param>
        /// <param name="baseIndex">基準となるインデックス</param>
        /// <param name="step">baseIndexに足すステップ数</param>
        /// <returns>実際のインデックス</returns>
        public static int GetStepIndex(int count, int baseIndex, int step)
        {
            // An empty range has no valid index, so -1 is returned.
            if (count.Equals(0))
                return -1;

            // The sum is wrapped into 0..count-1 by adding or subtracting count repeatedly, so any
            // step size works. With count 5, base 3 and step 4 give 7 and then 2, and base 0 and
            // step -7 give -7, -2 and then 3. The loops take one pass for each multiple of count
            // crossed.
            int index = baseIndex + step;
            while (index < 0)
            {
                index += count;
            }

            while (index >= count)
            {
                index -= count;
            }

            return index;
        }


        /// <summary>
        /// Enumで指定された型のDisplayName属性を返す
        /// </summary>
        /// <param name="enumType">DisplayName属性を持っているものが所属している列挙クラスの型</param>
        /// <returns>列挙クラスの表示文条群</returns>
        public static string[] GetEnumDisplayNames(Type enumType)
        {
            List<string> enumValues = new List<string>();

            // TypeDescriptor picks the converter declared on the enum type. An enum marked with
            // EnumDisplayNameConverter therefore yields its display texts, while one without it
            // yields member names, and members without the attribute also yield their names. The
            // order follows Enum.GetValues, which sorts by underlying value.
            foreach (object value in Enum.GetValues(enumType))
            {
                enumValues.Add(TypeDescriptor.GetConverter(value).ConvertToString(value));
            }

            return enumValues.ToArray();
        }


        /// <summary>
        /// Enumで指定された列挙クラスのDisplayName属性を返す
        /// </summary>
        /// <param name="enumObject">DisplayName属性を持ったインスタンス</param>
        /// <returns>列挙クラスの表示文</returns>
        public static string GetEnumDisplayName(object enumObject)
        {
            // This uses the same converter lookup, so the result is the display text only when the
            // enum type declares EnumDisplayNameConverter.
            return TypeDescriptor.GetConverter(enumObject).ConvertToString(enumObject);
        }


        /// <summary>
        /// Enumの表示文から、Enumを返す
        /// </summary>
        /// <param name="enumType">DisplayName属性を持っているものが所属している列挙クラスの型</param>
        /// <param name="enumDisplayName">DisplayName属性で付けた表示文</param>
        /// <returns>列挙値</returns>
        public static object GetEnum(Type enumType, string enumDisplayName)
        {
            // ※PropertyGridに書き込むためには時は、別なクラスに書いてそこに移さないと行けないので、この場ではオブジェクトとして返さないと行けない・・・・

            return TypeDescriptor.GetConverter(enumType).ConvertFromString(enumDisplayName);
        }

        /// <summary>
        /// Enumの表示文から、Enumを返す
        /// </summary>
        /// <typeparam name="T">DisplayName属性を持っているものが所属している列挙クラスの型</typeparam>
        /// <param name="enumDisplayName">DisplayName属性で付けた表示文</param>
        /// <returns>列挙値</returns>
        public static T GetEnum<T>(string enumDisplayName)
        {
            // This works like the non-generic GetEnum, with the result cast to T. Text that
            // matches no display text is parsed by the base enum converter as a member name, and
            // text that matches neither makes the converter throw.
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(enumDisplayName);
        }

        #endregion

    }
}
