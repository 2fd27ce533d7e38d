/*
 * Starts the application by checking licence key files in the startup folder, recording which
 * functions are permitted, and then opening either the editing window or the output viewer for a
 * .vns file. Main first sets the UI culture and the unhandled-exception handler, then branches on
 * whether the level number after the first key check is "0" (isBeCIMApp). That flag changes how
 * key files and command-line arguments are treated. Every failed check shows at most one message
 * and returns before any window opens, and any exception inside the sequence is shown in full and
 * ends startup. GetOSVerersion supplies the Windows major version, which is compared against a
 * limit taken from the third key.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using OBDENOR.Common.Basic;
using OBDENOR.Common.WinControl.Extra;

using OBDENOR.Common.Security.Control;
using OBDENOR.Common.Security.Entity;

using OBDENOR.MM3D.Boundary;
using OBDENOR.MM3D.Entity;

namespace OBDENOR.MM3D.Main
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // NumericUpDown対策
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            // アプリケーション内で発生した未処理例外をハンドルする
            Application.ThreadException += new ThreadExceptionEventHandler(OnApplicationThreadException);

            // Securityチェック
            try
            {
                // True only when the level number read just after the first key check is exactly
                // "0". It selects the argument-based start path and skips the MM3D3.key and OS
                // checks further down.
                bool isBeCIMApp = false;
                // The result of this first check may later be replaced by a check on MM3D2.key.
                // Whichever key was checked last determines the level number read when permissions
                // are decoded.
                string keyFile = Path.Combine(Application.StartupPath, "MM3D.key");
                SecurityCheckResultType result = SecurityManager.CheckSecurity(keyFile);
                M3SecurityInfo info = M3SecurityInfo.GetInstance();
                // Resets every FunctionTypes message to empty. An empty message is how later code
                // reads a function as permitted, as the version choice for the output viewer
                // shows.
                FunctionTypes[] list = (FunctionTypes[])Enum.GetValues(typeof(FunctionTypes));
                foreach (FunctionTypes function in list)
                {
                    info.SetSecurityMessage(function, string.Empty);
                }
                // Reads the level number as text right after the first key check, before any
                // fallback key is tried.
                string noStr = SecurityManager.GetAppLevelNo().ToString();
                if (noStr == "0")
                {
                    isBeCIMApp = true;
                }

                if (isBeCIMApp)
                {
                    int argsLength = args.Length;
                    // 送信キーからの起動場合
                    bool check = false;
                    // With exactly four arguments, startup continues only when args[1] is
                    // "obdenor" and args[3] is "BeCIM", compared case-sensitively. The key check
                    // result is not consulted on this branch.
                    if (argsLength == 4)
                    {
                        string obdenor = args[1];
                        string beCIM = args[3];
                        if (obdenor.Equals("obdenor") && beCIM.Equals("BeCIM"))
                        {
                            check = true;
                        }
                    }
                    else
                    {
                        // With any other argument count, a failed first key check falls back to
                        // MM3D2.key, and the second result replaces the first.
                        if (!result.Equals(SecurityCheckResultType.OK))
                        {
                            keyFile = Path.Combine(Application.StartupPath, "MM3D2.key");
                            result = SecurityManager.CheckSecurity(keyFile);
                        }

                        if (!result.Equals(SecurityCheckResultType.OK))
                        {
                            // Only three failure kinds get a message; any other non-OK result
                            // exits without one.
                            if (result.Equals(SecurityCheckResultType.UseLimitError))
                            {
                                MessageBox.Show("使用期限を過ぎています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (result.Equals(SecurityCheckResultType.UserEntryError))
                            {
                                MessageBox.Show("ユーザーが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (result.Equals(SecurityCheckResultType.UseVersionError))
                            {
                                MessageBox.Show("このバージョンを使用する権限がありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // No message loop is running yet, so the return that follows is what
                            // actually leaves Main.
                            Application.Exit();
                            return;
                        }
                        else
                        {
                            check = true;
                        }
                    }
                    // check stays false when four arguments do not match the expected words, so
                    // Main returns without any message.
                    if (!check)
                    {
                        return;
                    }
                }
                else
                {
                    // Outside the isBeCIMApp path the arguments play no part in this check. The
                    // same MM3D.key then MM3D2.key fallback and the same messages apply.
                    if (!result.Equals(SecurityCheckResultType.OK))
                    {
                        keyFile = Path.Combine(Application.StartupPath, "MM3D2.key");
                        result = SecurityManager.CheckSecurity(keyFile);
                    }

                    if (!result.Equals(SecurityCheckResultType.OK))
                    {
                        if (result.Equals(SecurityCheckResultType.UseLimitError))
                        {
                            MessageBox.Show("使用期限を過ぎています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (result.Equals(SecurityCheckResultType.UserEntryError))
                        {
                            MessageBox.Show("ユーザーが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (result.Equals(SecurityCheckResultType.UseVersionError))
                        {
                            MessageBox.Show("このバージョンを使用する権限がありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Application.Exit();
                        return;
                    }
                }

                // ステータスバー初期化
                M3SecurityInfo securityInfo = M3SecurityInfo.GetInstance();
                // The messages are cleared again and then filled from the level number of the key
                // that passed last.
                FunctionTypes[] typeList = (FunctionTypes[])Enum.GetValues(typeof(FunctionTypes));
                foreach (FunctionTypes function in typeList)
                {
                    securityInfo.SetSecurityMessage(function, string.Empty);
                }

                string policy = SecurityManager.GetAppLevelNo().ToString();
                // The level number's decimal text is parsed as binary digits; for example, level
                // 101 becomes byte 5, which is used as a FunctionTypes flag set. Text with digits
                // other than 0 and 1, or longer than eight digits, throws and ends startup through
                // the outer catch.
                byte b = Convert.ToByte(policy, 2);
                FunctionTypes functionType = (FunctionTypes)Enum.ToObject(typeof(FunctionTypes), b);

                foreach (FunctionTypes function in typeList)
                {
                    // A function whose flag bits are not all present in functionType gets a
                    // no-permission message. Functions left with an empty message count as
                    // enabled.
                    if ((functionType & function) != function)
                    {
                        securityInfo.SetSecurityMessage(function, "この機能の使用権限がありません。");
                    }
                }

                if (!isBeCIMApp)
                {
                    // Only on the non-isBeCIMApp path: MM3D3.key must exist and pass its own check
                    // before its level number is used as an OS limit.
                    keyFile = Path.Combine(Application.StartupPath, "MM3D3.key");
                    if (!File.Exists(keyFile))
                    {
                        MessageBox.Show("このバージョンのOSで使用する権限がありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return;
                    }

                    result = SecurityManager.CheckSecurity(keyFile);
                    if (!result.Equals(SecurityCheckResultType.OK))
                    {
                        // Only UserEntryError gets a message here; other failures exit silently.
                        if (result.Equals(SecurityCheckResultType.UserEntryError))
                        {
                            MessageBox.Show("MM3D3.keyのユーザーが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Application.Exit();
                        return;
                    }

                    // The third key's level number is zero-padded to eight digits, and its last
                    // two digits are the highest allowed OS major version. For example, 12345610
                    // gives "10", so a machine reporting 10 passes and one reporting 11 stops.
                    string txt = string.Format("{0:D8}", SecurityManager.GetAppLevelNo());
                    int noCheck = int.Parse(txt.Substring(txt.Length - 2, 2));
                    // Because GetOSVerersion returns 99 when it cannot read the version, startup
                    // stops in that case unless the limit is 99.
                    if (noCheck < GetOSVerersion())
                    {
                        MessageBox.Show("このバージョンのOSで使用する権限がありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return;
                    }
                }

                // Only args[0] is examined for a file. It must exist, and its lower-cased
                // extension picks the mode: .m3d opens the editing window, .vns opens the output
                // viewer, and anything else is ignored.
                string fileName = string.Empty;
                string fileName2 = string.Empty;
                string beCIMfileName = string.Empty;
                if (!args.Length.Equals(0))
                {
                    string str = args[0];
                    if (File.Exists(str))
                    {
                        string extStr = Path.GetExtension(str).ToLower();
                        if (extStr.Equals(".m3d"))
                        {
                            fileName = str;
                            // A second .m3d file from args[1] is taken only outside the isBeCIMApp
                            // path, where args[1] is not the marker word.
                            if (!isBeCIMApp && args.Length > 1)
                            {
                                string str2 = args[1];
                                if (File.Exists(str2) && Path.GetExtension(str2).ToLower().Equals(".m3d"))
                                {
                                    fileName2 = str2;
                                }
                            }
                        }
                        else if (extStr.Equals(".vns"))
                        {
                            beCIMfileName = str;
                        }
                    }
                }

                // Without a .vns file the editing window runs; fileName and fileName2 may both be
                // empty.
                if (beCIMfileName.Equals(string.Empty))
                {
                    // アプリケーションで VisualStyles クラスによるビジュアル スタイルを使用できるようにします。
                    Application.EnableVisualStyles();
                    // 新しいコントロールの既定のテキスト描画をGDI+ベースのプロセッサから互換性を必要とするアプリケーション向けのGDIベースのプロセッサに変更します。詳細については、次のWebアドレスを参照してください：http://www.microsoft.com/japan/msdn/library/ja/default.aspx?pull=/ja/library/system.windows.forms.application.setcompatibletextrenderingdefault.aspx
                    Application.SetCompatibleTextRenderingDefault(false);
                    // メイン ウィンドウを開始します。
                    M3ParentForm Form = new M3ParentForm(fileName, fileName2);
                    // Loads the icon from an embedded resource named App.ico, scoped to Program's
                    // namespace.
                    Form.Icon = new System.Drawing.Icon(typeof(Program), "App.ico");
                    Application.Run(Form);
                }
                else
                {
                    // 出力ビューアフォーム生成
                    string writeInfo05 = securityInfo.GetSecurityMessage(OBDENOR.MM3D.Entity.FunctionTypes.Measure);
                    // The output viewer's version label depends on permitted functions. Measure
                    // permitted gives Ver.1.1.0, Measure and InterferenceCheck together give
                    // Ver.1.2.0, and anything else gives Ver.1.0.0. InterferenceCheck alone is not
                    // enough.
                    string writeInfo06 = securityInfo.GetSecurityMessage(OBDENOR.MM3D.Entity.FunctionTypes.InterferenceCheck);

                    string version = "Ver.1.0.0";
                    if (writeInfo05.Equals(string.Empty))
                    {
                        version = "Ver.1.1.0";
                        if (writeInfo06.Equals(string.Empty))
                        {
                            version = "Ver.1.2.0";
                        }
                    }
                    // No message loop is started on this branch, so Main ends once the open call
                    // returns.
                    M3OutputForm outForm = new M3OutputForm(version);
                    if (isBeCIMApp) //"BeCIM",連携先F8例外
                    {
                        outForm.OpenVnsFileBeCIM(beCIMfileName);
                    }
                    else
                    {
                        outForm.OpenVnsFile(beCIMfileName);
                    }
                }
            }
            catch (Exception exc)
            {
                // Shows the full exception text, including the stack trace, for any failure during
                // startup, such as a level text that is not binary.
                MessageBox.Show(exc.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
        }

        /// <summary>
        /// Reads the Windows major version from the registry. It prefers CurrentMajorVersionNumber
        /// and otherwise uses the part of CurrentVersion before the first dot, so "6.1" gives 6. It
        /// returns 99 when parsing fails or an exception is caught.
        /// </summary>
        static private int GetOSVerersion()
        {
            int version = 99;
            try
            {
                Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false);
                if (reg == null)
                {
                    // If both keys are missing, reg stays null; the next call then throws, the
                    // catch below handles it, and the result stays 99.
                    reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion", false);
                }

                if (reg.GetValue("CurrentMajorVersionNumber") != null)
                {
                    // A registry DWORD value is returned as an int, so this direct cast holds for
                    // that value type.
                    version = (int)reg.GetValue("CurrentMajorVersionNumber");
                }
                else
                {
                    string str = (string)reg.GetValue("CurrentVersion");
                    string[] array = str.Split(new char[] { '.' });
                    if (!int.TryParse(array[0], out version))
                    {
                        version = 99;
                        MessageBox.Show("OSバージョンの取得に失敗しました。");
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

            return version;
        }

        /// <summary>
        /// アプリケーション内で発生した未処理例外をハンドルする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // 例外メッセージ
            string message = OBDENORBasic.GetExceptionMessage( e.Exception );
            // Both the short message and the debug detail text are passed to DetailMessageBox so
            // the detail can be shown on request.
            string detailMessage = OBDENORBasic.GetExceptionDebugMessage( e.Exception );

            // ツールチップが残像として残ってしまうため
            Cursor.Current = Cursors.Default;

            // メッセージ表示
            DetailMessageBox.Show( message, detailMessage, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
    }
}
