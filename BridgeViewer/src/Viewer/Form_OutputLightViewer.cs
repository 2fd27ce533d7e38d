using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// LightViewer出力フォーム
	/// </summary>
	public partial class Form_OutputLightViewer : Form
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Form_OutputLightViewer()
		{
			// Designer controls must exist before the instance is registered and initialised.
			InitializeComponent();

			FormControl_OutputLightViewer.SetForm(this);

			FormControl_OutputLightViewer.Init();
		}

		#endregion コンストラクタ

		#region イベントの処理

		/// <summary>
		/// フォーム表示直後の処理
		/// </summary>
		/// <param name="sender">呼出し元</param>
		/// <param name="e">イベント引数</param>
		private void Form_OutputLightViewer_Shown( object sender, EventArgs e )
		{
			// Shown is raised only on first display of this instance, so this Init runs once more
			// after the one in the constructor.
			FormControl_OutputLightViewer.Init();
		}

		/// <summary>
		/// フォームを閉じる前の処理
		/// </summary>
		/// <param name="sender">呼出し元</param>
		/// <param name="e">イベント引数</param>
		private void Form_OutputLightViewer_FormClosing( object sender, FormClosingEventArgs e )
		{
			if( e.CloseReason != CloseReason.UserClosing )
			{
				return;
			}

			FormControl_OutputLightViewer.Hide();

			// A close request by the user is cancelled; the instance is only hidden,
			// so it stays reusable.
			e.Cancel = true;
		}

		/// <summary>
		/// 出力クリックイベントの処理
		/// </summary>
		/// <param name="sender">呼出し元</param>
		/// <param name="e">イベント引数</param>
		private void button_Output_Click( object sender, EventArgs e )
		{
			FormControl_OutputLightViewer.button_Output_Click();
		}

		#endregion イベントの処理
	}
}
