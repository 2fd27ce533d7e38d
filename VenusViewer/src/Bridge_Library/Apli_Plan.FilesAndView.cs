/*
 * Resolves the application's folders and support files from the executable's base directory and
 * keeps two pieces of static state: the path of the open or saved plan, and the initial folder for
 * file dialogs. Init must run first so that the dialog folder starts at the executable folder.
 * FileOpen and SavePlan replace the plan path only when the native read or save returns 0, and
 * GetFilePath copies it out. The global-namespace Apli_Plan and Apli_View derive from the
 * Bridge_Library classes, so the same static members can also be reached through those names.
 */
using System;
using System.IO;

using VenusViewer;

namespace Bridge_Library
{
    partial class Apli_Plan
    {
        #region 定数

        /// <summary> 計画のフォルダ種類 </summary>
        public enum PATH_TYPE
        {
            /// <summary>
            /// The names of members 2 to 5 become folder names under SystemEnv\Temp, because
            /// GetPlanPath uses eType.ToString(). Renaming one of these members therefore moves its
            /// folder.
            /// </summary>
            Exe          = 0,   /// 実行ファイルのフォルダ（末尾に区切り文字）
            SystemEnv    = 1,   /// システム環境フォルダ
            MovieTemp    = 2,   /// ムービー作成用テンポラリ
            Cur2DView    = 3,   /// 2Dビュー画像（テンポラリ）
            CurRouteLine = 4,   /// ルート線の画像（テンポラリ）
            CurBookMark  = 5    /// ブックマークのサムネイル（テンポラリ）
        }

        /// <summary> 計画のファイル種類 </summary>
        public enum FILE_TYPE
        {
            Help        = 0,    /// ヘルプ
            VersionInfo = 1,    /// バージョン補足情報
            EffectImage = 2,    /// エフェクト画像
            ErrorImage  = 3     /// 画像なしの代替画像
        }

        #endregion


        #region 変数

        /// <summary>
        /// Empty after Init and until a FileOpen or SavePlan succeeds.
        /// </summary>
        private static string sx_sFilePath = "";       // 開いている（保存した）計画・データのパス
        /// <summary>
        /// May hold a file or a folder, because SetCurDialogPath accepts either; GetCurDialogPath
        /// reduces it to a folder.
        /// </summary>
        private static string sx_sCurDialogPath = "";  // ダイアログの初期フォルダ

        #endregion


        #region 静的なメソッド

        /// <summary> 各種情報の設定（パスの初期化） </summary>
        public static int Init()
        {
            sx_sFilePath = "";
            sx_sCurDialogPath = GetPlanPath(PATH_TYPE.Exe);
            return 0;
        }

        /// <summary> フォルダの取得（テンポラリは無ければ作る） </summary>
        public static string GetPlanPath(PATH_TYPE eType)
        {
            // BaseDirectory may or may not end in a separator, so one is appended to give every
            // returned Exe path the same trailing separator.
            string sExe = AppDomain.CurrentDomain.BaseDirectory;
            if (!sExe.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                sExe += Path.DirectorySeparatorChar;
            }
            if (eType == PATH_TYPE.Exe)
            {
                return sExe;
            }
            string sSystemEnv = Path.Combine(sExe, "SystemEnv");
            if (eType == PATH_TYPE.SystemEnv)
            {
                return sSystemEnv;
            }
            // For CurBookMark this yields <exe>\SystemEnv\Temp\CurBookMark. CreateDirectory does
            // nothing for an existing folder, so every call for a temporary kind makes sure the
            // folder exists; Exe and SystemEnv are returned above without being created.
            string sTemp = Path.Combine(sSystemEnv, "Temp", eType.ToString());
            Directory.CreateDirectory(sTemp);
            return sTemp;
        }

        /// <summary> ファイルの取得 </summary>
        public static string GetPlanFile(FILE_TYPE eType)
        {
            string sSystemEnv = GetPlanPath(PATH_TYPE.SystemEnv);
            // Any value other than the first three, including an undefined cast value, falls
            // through to the ErrorImage path.
            switch (eType)
            {
                case FILE_TYPE.Help:        return Path.Combine(sSystemEnv, "Help", "Help.pdf");
                case FILE_TYPE.VersionInfo: return Path.Combine(sSystemEnv, "DefaultTable", "VersionInfo.txt");
                case FILE_TYPE.EffectImage: return Path.Combine(sSystemEnv, "Texture", "その他", "EffectImage.png");
                default:                    return Path.Combine(sSystemEnv, "Texture", "その他", "ErrorImage.jpg");
            }
        }

        /// <summary> スプラッシュ画像のパス </summary>
        public static string GetSplashPath()
        {
            return Path.Combine(GetPlanPath(PATH_TYPE.SystemEnv), "Texture", "その他", "Splash.png");
        }

        /// <summary> テンポラリフォルダを空にする </summary>
        public static int ClearPlanPath(PATH_TYPE eType)
        {
            // Exe and SystemEnv return -1 here, so neither the executable folder nor the
            // environment folder is ever emptied.
            if (eType == PATH_TYPE.Exe || eType == PATH_TYPE.SystemEnv)
            {
                return -1;
            }
            // Only files directly in the folder are deleted, and subfolders stay. Because
            // GetPlanPath creates the folder first, GetFiles always has a folder to list.
            foreach (string sFile in Directory.GetFiles(GetPlanPath(eType)))
            {
                File.Delete(sFile);
            }
            return 0;
        }

        /// <summary> ダイアログの初期フォルダ </summary>
        public static string GetCurDialogPath()
        {
            // An empty value is returned as is and an existing folder is returned directly.
            // Anything else is treated as a file path and its parent is returned, so C:\a\b.vnp
            // gives C:\a.
            if (sx_sCurDialogPath.Length == 0 || Directory.Exists(sx_sCurDialogPath))
            {
                return sx_sCurDialogPath;
            }
            return Path.GetDirectoryName(sx_sCurDialogPath);
        }

        /// <summary> ダイアログの初期フォルダの設定（選んだファイルまたはフォルダ） </summary>
        public static int SetCurDialogPath(string sPath)
        {
            // Null is stored as empty, so GetCurDialogPath can read Length without a null check.
            sx_sCurDialogPath = sPath ?? "";
            return 0;
        }

        /// <summary> 開いている計画・データのパス </summary>
        public static int GetFilePath(VVL_AnsiString vPath)
        {
            // Returns -1 without writing anything when no output string is given.
            if (vPath == null) return -1;
            vPath.sString = sx_sFilePath;
            return 0;
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        /// <param name="nMode">(I)VVL_FILEOPEN（1：データ(.vns/.dxf)新規読込み、3：計画(.vnp、展開済みの.pln)）</param>
        /// <param name="vPath">(I)ファイルのパス</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int FileOpen(int nMode, VVL_AnsiString vPath)
        {
            if (vPath == null) return -1;

            // The pre- and post-processing calls always surround the native read, whatever its
            // result.
            VVL_FileRead.NewData_PreProc();
            // nMode is forwarded unchanged, and the path goes to the native reader as an ANSI C
            // string built from vPath.pString.
            int nResult = Module1.VI_ReadFile(nMode, (sbyte*)Module1.AnsiCString(vPath.pString));
            VVL_FileRead.NewData_PostProc();

            // 読めたときだけ計画のパスを替える
            if (nResult == 0)
            {
                sx_sFilePath = vPath.sString;
            }
            return nResult;
        }

        /// <summary>
        /// 計画の保存（.vdh と .pln をパスの隣に書く）
        /// </summary>
        /// <param name="vPath">(I)計画(.vnp)のパス</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SavePlan(VVL_AnsiString vPath)
        {
            if (vPath == null) return -1;

            // After a successful save, the saved path becomes the open plan path that GetFilePath
            // reports.
            int nResult = Module1.VI_SavePlan((sbyte*)Module1.AnsiCString(vPath.pString));
            if (nResult == 0)
            {
                sx_sFilePath = vPath.sString;
            }
            return nResult;
        }

        #endregion
    }



    /// <summary>   ビュー(ブリッジ・ライブラリ)　   </summary>
    public class Apli_View
    {
        /// <summary>
        /// The protected constructor prevents direct creation but still lets the global Apli_View
        /// derive from this class.
        /// </summary>
        protected Apli_View() { }

        /// <summary> ビューの再描画 </summary>
        public static int Redraw()
        {
            // Redraws the render target identified by Module1.g_nRendId and passes its result
            // through.
            return VVL_Rendering.Redraw(Module1.g_nRendId);
        }
    }
}



/// <summary>
/// ビューワの Bridge_Library を取り込まないファイルからも届く名前（同じクラス）
/// </summary>
public class Apli_Plan : Bridge_Library.Apli_Plan
{
    protected Apli_Plan() { }
}

public class Apli_View : Bridge_Library.Apli_View
{
    protected Apli_View() { }
}
