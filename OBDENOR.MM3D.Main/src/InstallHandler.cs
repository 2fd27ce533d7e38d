/*
 * During the Commit phase of an installation, copies optional files from the setup source folder
 * into the application folder, taking both folders from the "appDir" and "sourceDir" context
 * parameters. If the first key file is missing, a message box is shown, but the remaining copies
 * still run.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;

using OBDENOR.MM3D.Entity;

#endregion

namespace OBDENOR.MM3D.Main
{
	/// <summary>
	/// RunInstaller(true) lets installer tooling find this class and run it as a custom action.
	/// </summary>
	[RunInstaller(true)]
	public class InstallHandler : Installer
	{
		/// <summary>
		/// Created in InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容は、
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region コンストラクタ
		public InstallHandler()
		{
			InitializeComponent();
		}
		#endregion

		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);

			// Program Filesのパスを取得
			string destFolderPath = this.Context.Parameters["appDir"];
			// Neither parameter is checked, so a null sourceDir throws at the StartsWith test
			// below.
			string sourceFolderPath = this.Context.Parameters["sourceDir"];

			// Restores a UNC prefix that arrives with only one backslash: "\server\share" becomes
			// "\\server\share", while "\\server\share" and "C:\setup" stay unchanged.
			if (sourceFolderPath.StartsWith(@"\") && !sourceFolderPath.StartsWith(@"\\"))
			{
				sourceFolderPath = @"\" + sourceFolderPath;
			}

            #region for MM3D.key

            string keySourcePath 
                = Path.Combine(sourceFolderPath, "MM3D.key");

            if (File.Exists(keySourcePath))
            {
                string keyDestPath 
                    = Path.Combine(destFolderPath, "MM3D.key");

                // Overwrite is true, so a reinstall replaces an existing key file.
                File.Copy(keySourcePath, keyDestPath, true);
            }
            else
            {
                string message
                    = "AXEL3Dを使用するためには、MM3D.key"
                    + Environment.NewLine
                    + "およびMM3D3.keyファイルを取得して、"
                    + Environment.NewLine
                    + "インストールディレクトリにコピーする必要があります。"
                    + Environment.NewLine
                    + "詳しくは、サンプルソフト社までお問い合わせください。";
                MessageBox.Show(message);
            }

            #endregion

            #region for MM3D2.key

            // Unlike the first key, a missing copy of this file or of the help PDF below produces
            // no message.
            string keySourcePath2 = Path.Combine(sourceFolderPath, "MM3D2.key");
            if (File.Exists(keySourcePath2))
            {
                string keyDestPath2 = Path.Combine(destFolderPath, "MM3D2.key");
                File.Copy(keySourcePath2, keyDestPath2, true);
            }

            #endregion

            #region for MM3DHelp.pdf

            string pdfSourcePath = Path.Combine(sourceFolderPath, "MM3DHelp.pdf");
            if (File.Exists(pdfSourcePath))
            {
                string pdfDestPath = Path.Combine(destFolderPath, "MM3DHelp.pdf");
                File.Copy(pdfSourcePath, pdfDestPath, true);
            }

            #endregion
        }
	}
}
