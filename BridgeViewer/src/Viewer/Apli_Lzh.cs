using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using VenusViewer;

namespace Viewer
{
    /// <summary>
    /// Lzh処理アプリケーション部品
    /// </summary>
    class Apli_Lzh
    {
        //ロック用
        static readonly object m_oLockObject = new object();

        /// <summary>
        /// UNLHA32's entry point: runs one command line and returns 0 on success; its messages go
        /// into szOutput.
        /// </summary>
        static int Unlha(IntPtr hwnd, string szCmdLine, StringBuilder szOutput, int dwSize) { return global::Unlha32.Unlha(hwnd, szCmdLine, szOutput, dwSize); }

        /// <summary>
        /// LZH圧縮を行う関数[指定パス配下に存在するファイルを圧縮]
        /// </summary>
        /// <param name="sLzhFilePath">出力LZHファイルフルパス名</param>
        /// <param name="sPathes">入力パス</param>
        /// <returns>「VV_SUCCESS」を返却する場合、正常にファイルが書き込まれる。</returns>
        public static VVL_RC CompressFiles(string sLzhFilePath, string[] sPathes)
        {
            // All calls into UNLHA32.DLL share one lock, so compress and extract jobs never run in
            // parallel, even across threads.
            lock (m_oLockObject)
            {
                //変数宣言
                StringBuilder sbUnlhaInputString = new StringBuilder(1024);
                StringBuilder sbLzhOutputString = new StringBuilder(1024);

                
                //LZH圧縮コマンド生成
                //↓参照サイト
                //http://cmdref.net/file/lha.html
                //-jso1       レスポンスファイルから１行目を読み飛ばします
                //-n1         進行状況を表示しません
                //a           圧縮 (追加)
                //-jh0        旧headerのときは level0、新headerのときは level0-acg を作成
                //-jso1       レスポンスファイルから１行目を読み飛ばします
                //-n1         進行状況を表示しません
                //-x          解凍
                //-jf0        解凍時のファイル名大文字小文字
                sbUnlhaInputString.AppendFormat(@"a -jso1 -n1 ""{0}""", sLzhFilePath);    //LZH出力ファイル
                // Each input path is quoted so paths containing spaces stay one argument; an empty
                // array yields a command with only the archive name.
                foreach (string sPath in sPathes)
                {
                    //入力ファイル：ダブルクォーテーションで囲む。
                    sbUnlhaInputString.AppendFormat(@" ""{0}""", sPath);
                }


                //LZH書庫作成
                string sCmd = sbUnlhaInputString.ToString();    //LZH圧縮コマンド
                // The library writes its messages into this buffer and is told its capacity, so
                // output longer than 1024 characters is cut off rather than overrunning it.
                int iRes = Unlha(IntPtr.Zero, sCmd, sbLzhOutputString, sbLzhOutputString.Capacity);
                CheckLzhProc(iRes, sbLzhOutputString);
            }
            // Reaching this line means CheckLzhProc returned, which only happens when the library
            // returned 0; every other result throws instead.
            return VVL_RC.VV_SUCCESS;
        }

        /// <summary>
        /// LZH圧縮を行う関数[フォルダー単位外部提供用]
        /// </summary>
        /// <param name="sFolderPath">入力フォルダフルパス名</param>
        /// <param name="sLzhFilePath">出力LZHファイルフルパス名</param>
        public static void CompressFolder(string sFolderPath, string sLzhFilePath)
        {
            lock (m_oLockObject)
            {
                //変数宣言
                StringBuilder sbLzhOutputString = new StringBuilder(1024);

                
                //LZH圧縮コマンド生成
                string sCmd = string.Format(@"a -d1 -jso1 ""{0}"" ""{1}""\ ""{2}\*""", sLzhFilePath, Directory.GetParent(sFolderPath).FullName, sFolderPath);    //LZH圧縮コマンド


                //LZH書庫作成
                int iRes = Unlha(IntPtr.Zero, sCmd, sbLzhOutputString, sbLzhOutputString.Capacity);
                CheckLzhProc(iRes, sbLzhOutputString);
            }
        }

        /// <summary>
        /// LZH解凍を行う
        /// </summary>
        /// <param name="sLzhFilePath">入力LZHファイルフルパス名</param>
        /// <param name="sDustFolder">出力フォルダ</param>
        public static VVL_RC Extract(string sLzhFilePath, string sDustFolder)
        {
            // Uses the same lock as compression, so an archive cannot be extracted while it is
            // being written.
            lock (m_oLockObject)
            {
                //変数宣言
                StringBuilder sbLzhOutputString = new StringBuilder(1024);

                
                //LZH解凍コマンド生成
                //↓参照サイト
                //http://cmdref.net/file/lha.html
                //-jso1       レスポンスファイルから１行目を読み飛ばします
                //-n1         進行状況を表示しません
                //a           圧縮 (追加)
                //-jh0        旧headerのときは level0、新headerのときは level0-acg を作成
                //-jso1       レスポンスファイルから１行目を読み飛ばします
                //-n1         進行状況を表示しません
                //-x          解凍
                //-jf0        解凍時のファイル名大文字小文字
                string sCmd = string.Format(@"x -r2 -jf0 -jso1 -n1 ""{0}"" ""{1}\""", sLzhFilePath, sDustFolder);    //LZH解凍コマンド
                
                
                //LZH書庫解凍
                int iRes = Unlha(IntPtr.Zero, sCmd, sbLzhOutputString, sbLzhOutputString.Capacity);
                CheckLzhProc(iRes, sbLzhOutputString);
            }
            return VVL_RC.VV_SUCCESS;
        }

        /// <summary>
        /// Lzh処理チェック
        /// </summary>
        /// <param name="iUnlhaRtn">戻り値[0：正常]</param>
        /// <param name="sbLzhOutputString">標準出力</param>
        static void CheckLzhProc(int iUnlhaRtn, StringBuilder sbLzhOutputString)
        {
            // Any non-zero return is treated as failure; the code and the library's message text
            // both go into the exception.
            if (iUnlhaRtn == 0)
            {
                //0の場合、正常終了
                return;
            }
            //"FileCompletionException"等考えられるが、ソースを変更しなければならないのと、エラーメッセージの判定がめんどくさいのでこの仕様とする。
            string strErrMsg;
            strErrMsg = string.Format("LZH圧縮/解凍処理に失敗:\nエラーコード={0}:\n{1}", iUnlhaRtn, sbLzhOutputString);
            // Callers must catch ApplicationException, since failures are never reported through
            // the VVL_RC return value.
            throw new ApplicationException(strErrMsg);
        }
    }
}
