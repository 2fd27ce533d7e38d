/*
 * Lets the user choose which interference and proximity checks to run between the main structure
 * and the drain, way and free-shape accessories, enter proximity ranges in mm, and start the
 * check. The constructor asks the security info about this function and sets isCheckAcc, which
 * both SetInputDataToWindow and UpdateInputDataFromWindow consult. SetInputDataToWindow keeps a
 * reference to the input data and copies its interference settings into the controls, or copies
 * defaults when there are none. UpdateInputDataFromWindow copies the settings back, forcing
 * dependent flags and replacing unparsable ranges with defaults. SetControlsVisible derives what
 * is shown from the checkboxes, and isOtherStart suppresses that refresh while code sets several
 * boxes at once. The execute button writes the screen into the inputData stored by
 * SetInputDataToWindow, runs M3InterferenceControl on it, and shows the result in a dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Control;

namespace OBDENOR.MM3D.Boundary
{
	/// <summary>
	/// 干渉チェックフォーム
	/// </summary>
	public class M3InterferenceForm : M3ChildForm
	{
		#region 定数

		/// <summary>
		/// Used both as the window title and as the prefix of every status message this form sets,
		/// for example executeName + "実行 完了".
		/// </summary>
		private const string executeName = "干渉チェック";

		/// <summary>
		/// These are the default proximity ranges in mm. They are used to fill the textboxes when
		/// no saved data exists, and as the fallback when the entered text does not parse.
		/// </summary>
		private const double defMainAllArea = 20.0;

		/// <summary>
		/// The drain defaults fill textDrainPipe and textDrainMetalParts and back DrainPipeNearArea
		/// and DrainMetalPartsNearArea.
		/// </summary>
		private const double defDrainPipeArea = 50.0;
		private const double defDrainMetalPartsArea = 20.0;

		/// <summary>
		/// The three way defaults pair with textWayHandrail, textWayRoad and textWayMetalParts, in
		/// that order.
		/// </summary>
		private const double defWayHandrailArea = 50.0;
		private const double defWayRoadArea = 50.0;
		private const double defWayMetalPartsArea = 20.0;

		/// <summary>
		/// Free shape has a single range, which is shown in textFreeShapeAll.
		/// </summary>
		private const double defFreeShapeAllArea = 50.0;

		#endregion

		#region インスタンス変数

		/// <summary>
		/// 入力データ
		/// </summary>
		private M3InputData inputData;

		/// <summary>
		/// 付属物の干渉チェックを行えるかどうか
		/// </summary>
		private bool isCheckAcc;

		/// <summary>
		/// 他の画面からイベントを起動中かどうか
		/// </summary>
		private bool isOtherStart;

		#endregion

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// The constructor hides groupCheckPosAcc and groupNearCheckAcc when the security message
		/// is not empty. SetControlsVisible later shows or hides groupNearCheckAcc again on every
		/// refresh.
		/// </summary>
		private System.Windows.Forms.GroupBox groupCheckPosAcc;
		private System.Windows.Forms.GroupBox groupNearCheckAcc;
		private System.Windows.Forms.GroupBox groupAccAndMain;
		private System.Windows.Forms.CheckBox checkWayAndMain;
		private System.Windows.Forms.CheckBox checkDrainAndMain;
		private System.Windows.Forms.CheckBox checkFreeShapeAndMain;
		private System.Windows.Forms.GroupBox groupAccAndAcc;
		private System.Windows.Forms.CheckBox checkWayAndFreeShape;
		private System.Windows.Forms.CheckBox checkDrainAndFreeShape;
		private System.Windows.Forms.CheckBox checkDrainAndWay;
		private System.Windows.Forms.Button buttonAllOff;
		private System.Windows.Forms.Button buttonAllOn;
		private System.Windows.Forms.GroupBox groupFreeShape;
		private System.Windows.Forms.GroupBox groupWay;
		private System.Windows.Forms.GroupBox groupDrain;
		private System.Windows.Forms.TextBox textDrainPipe;
		private System.Windows.Forms.Label labelDrainPipe;
		private System.Windows.Forms.Label labelDrainMetalParts;
		private System.Windows.Forms.TextBox textDrainMetalParts;
		private System.Windows.Forms.Label labelWayHandrail;
		private System.Windows.Forms.Label labelUnit;
		private System.Windows.Forms.CheckBox checkNearCheckAcc;
		private System.Windows.Forms.TextBox textWayHandrail;
		private System.Windows.Forms.Label labelWayRoad;
		private System.Windows.Forms.TextBox textFreeShapeAll;
		private System.Windows.Forms.Label labelFreeShapeAll;
		private System.Windows.Forms.TextBox textWayMetalParts;
		private System.Windows.Forms.Label labelWayMetalParts;
		private System.Windows.Forms.TextBox textWayRoad;
		private System.Windows.Forms.Button buttonExecute;
		private System.Windows.Forms.GroupBox groupCheckMain;
		private System.Windows.Forms.CheckBox checkNearCheckMain;
		private System.Windows.Forms.CheckBox checkMainAndMain;
		private System.Windows.Forms.Label labelMainAll;
		private System.Windows.Forms.Label labelMainMM;
		private System.Windows.Forms.TextBox textMainAll;
		/// <summary>
		/// panelCheckMain is docked to the top of groupCheckMain and panelNearCheckMain fills the
		/// rest. When the constructor hides panelCheckMain, the proximity panel takes up its space.
		/// </summary>
		private System.Windows.Forms.Panel panelCheckMain;
		private System.Windows.Forms.Panel panelNearCheckMain;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components = null;

		#endregion

		#region 構築/破棄

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public M3InterferenceForm() : base()
		{
			// このメソッドは Windows フォーム デザイナで必要です。
			InitializeComponent();

			// データを初期化する
			this.inputData = null;
			// Starting false means that checkbox events caused by the user refresh the layout at
			// once. Only the bulk setters in this class raise the flag.
			this.isOtherStart = false;

			// セキュリティを取得する
			M3SecurityInfo securityInfo = M3SecurityInfo.GetInstance();
			// Only an empty message enables the main-to-main and accessory options. Any other text
			// hides them without showing the message.
			string errorString = securityInfo.GetSecurityMessage( FunctionTypes.InterferenceCheck );

			// 主構造どうしのエラーがあるか
			if ( errorString.Equals( string.Empty ) )
			{
				// エラーがない

				// 主構造と主構造の干渉チェックを有効にする
				this.groupCheckMain.Text = "主構造" + this.groupCheckMain.Text;
				// The "主構造" prefix is added to the group title and the proximity checkbox only in
				// this branch. The designer text is used unchanged in the restricted case.
				this.panelCheckMain.Visible = true;
				this.groupCheckPosAcc.Visible = true;
				this.groupNearCheckAcc.Visible = true;
				this.checkNearCheckMain.Text = "主構造" + this.checkNearCheckMain.Text;
				// isCheckAcc must be set here, before SetInputDataToWindow runs, because that
				// method uses it to choose the accessory checkbox values.
				this.isCheckAcc = true;
			}
			else
			{
				// エラーがあるがエラーメッセージの設定は行なわない

				// 主構造と主構造の干渉チェックを無効にする
				this.panelCheckMain.Visible = false;
				// The hidden checkboxes still exist and are still read. Once SetInputDataToWindow
				// has run in this mode, every accessory box is false, so UpdateInputDataFromWindow
				// stores false for each pair and for accessory proximity.
				this.groupCheckPosAcc.Visible = false;
				this.groupNearCheckAcc.Visible = false;
				this.isCheckAcc = false;
			}
		}

		/// <summary>
		/// 破棄
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is freed only on an explicit Dispose and not on finalization.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			// 基本クラスの処理を呼び出す
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.groupCheckPosAcc = new System.Windows.Forms.GroupBox();
            this.buttonAllOff = new System.Windows.Forms.Button();
            this.buttonAllOn = new System.Windows.Forms.Button();
            this.groupAccAndAcc = new System.Windows.Forms.GroupBox();
            this.checkWayAndFreeShape = new System.Windows.Forms.CheckBox();
            this.checkDrainAndFreeShape = new System.Windows.Forms.CheckBox();
            this.checkDrainAndWay = new System.Windows.Forms.CheckBox();
            this.groupAccAndMain = new System.Windows.Forms.GroupBox();
            this.checkFreeShapeAndMain = new System.Windows.Forms.CheckBox();
            this.checkWayAndMain = new System.Windows.Forms.CheckBox();
            this.checkDrainAndMain = new System.Windows.Forms.CheckBox();
            this.groupNearCheckAcc = new System.Windows.Forms.GroupBox();
            this.labelUnit = new System.Windows.Forms.Label();
            this.checkNearCheckAcc = new System.Windows.Forms.CheckBox();
            this.groupFreeShape = new System.Windows.Forms.GroupBox();
            this.textFreeShapeAll = new System.Windows.Forms.TextBox();
            this.labelFreeShapeAll = new System.Windows.Forms.Label();
            this.groupWay = new System.Windows.Forms.GroupBox();
            this.textWayMetalParts = new System.Windows.Forms.TextBox();
            this.labelWayMetalParts = new System.Windows.Forms.Label();
            this.textWayRoad = new System.Windows.Forms.TextBox();
            this.labelWayRoad = new System.Windows.Forms.Label();
            this.textWayHandrail = new System.Windows.Forms.TextBox();
            this.labelWayHandrail = new System.Windows.Forms.Label();
            this.groupDrain = new System.Windows.Forms.GroupBox();
            this.textDrainMetalParts = new System.Windows.Forms.TextBox();
            this.labelDrainMetalParts = new System.Windows.Forms.Label();
            this.textDrainPipe = new System.Windows.Forms.TextBox();
            this.labelDrainPipe = new System.Windows.Forms.Label();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.groupCheckMain = new System.Windows.Forms.GroupBox();
            this.panelNearCheckMain = new System.Windows.Forms.Panel();
            this.labelMainMM = new System.Windows.Forms.Label();
            this.checkNearCheckMain = new System.Windows.Forms.CheckBox();
            this.labelMainAll = new System.Windows.Forms.Label();
            this.textMainAll = new System.Windows.Forms.TextBox();
            this.panelCheckMain = new System.Windows.Forms.Panel();
            this.checkMainAndMain = new System.Windows.Forms.CheckBox();
            this.groupCheckPosAcc.SuspendLayout();
            this.groupAccAndAcc.SuspendLayout();
            this.groupAccAndMain.SuspendLayout();
            this.groupNearCheckAcc.SuspendLayout();
            this.groupFreeShape.SuspendLayout();
            this.groupWay.SuspendLayout();
            this.groupDrain.SuspendLayout();
            this.groupCheckMain.SuspendLayout();
            this.panelNearCheckMain.SuspendLayout();
            this.panelCheckMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupCheckPosAcc
            // 
            this.groupCheckPosAcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCheckPosAcc.Controls.Add(this.buttonAllOff);
            this.groupCheckPosAcc.Controls.Add(this.buttonAllOn);
            this.groupCheckPosAcc.Controls.Add(this.groupAccAndAcc);
            this.groupCheckPosAcc.Controls.Add(this.groupAccAndMain);
            this.groupCheckPosAcc.Location = new System.Drawing.Point(8, 100);
            this.groupCheckPosAcc.Name = "groupCheckPosAcc";
            this.groupCheckPosAcc.Size = new System.Drawing.Size(540, 140);
            this.groupCheckPosAcc.TabIndex = 1;
            this.groupCheckPosAcc.TabStop = false;
            this.groupCheckPosAcc.Text = "付属物干渉チェック箇所設定";
            // 
            // buttonAllOff
            // 
            this.buttonAllOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAllOff.Location = new System.Drawing.Point(96, 112);
            this.buttonAllOff.Name = "buttonAllOff";
            this.buttonAllOff.Size = new System.Drawing.Size(75, 23);
            this.buttonAllOff.TabIndex = 3;
            this.buttonAllOff.Text = "全てOFF";
            this.buttonAllOff.UseVisualStyleBackColor = true;
            this.buttonAllOff.Click += new System.EventHandler( this.OnButtonAllOffClick );
            // 
            // buttonAllOn
            // 
            this.buttonAllOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAllOn.Location = new System.Drawing.Point(16, 112);
            this.buttonAllOn.Name = "buttonAllOn";
            this.buttonAllOn.Size = new System.Drawing.Size(75, 23);
            this.buttonAllOn.TabIndex = 2;
            this.buttonAllOn.Text = "全てON";
            this.buttonAllOn.UseVisualStyleBackColor = true;
            this.buttonAllOn.Click += new System.EventHandler( this.OnButtonAllOnClick );
            // 
            // groupAccAndAcc
            // 
            this.groupAccAndAcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupAccAndAcc.Controls.Add(this.checkWayAndFreeShape);
            this.groupAccAndAcc.Controls.Add(this.checkDrainAndFreeShape);
            this.groupAccAndAcc.Controls.Add(this.checkDrainAndWay);
            this.groupAccAndAcc.Location = new System.Drawing.Point(192, 20);
            this.groupAccAndAcc.Name = "groupAccAndAcc";
            this.groupAccAndAcc.Size = new System.Drawing.Size(172, 88);
            this.groupAccAndAcc.TabIndex = 1;
            this.groupAccAndAcc.TabStop = false;
            this.groupAccAndAcc.Text = "付属物と付属物";
            // 
            // checkWayAndFreeShape
            // 
            this.checkWayAndFreeShape.AutoSize = true;
            this.checkWayAndFreeShape.Location = new System.Drawing.Point(12, 60);
            this.checkWayAndFreeShape.Name = "checkWayAndFreeShape";
            this.checkWayAndFreeShape.Size = new System.Drawing.Size(116, 16);
            this.checkWayAndFreeShape.TabIndex = 2;
            this.checkWayAndFreeShape.Text = "検査路と任意形状";
            this.checkWayAndFreeShape.UseVisualStyleBackColor = true;
            this.checkWayAndFreeShape.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // checkDrainAndFreeShape
            // 
            this.checkDrainAndFreeShape.AutoSize = true;
            this.checkDrainAndFreeShape.Location = new System.Drawing.Point(12, 40);
            this.checkDrainAndFreeShape.Name = "checkDrainAndFreeShape";
            this.checkDrainAndFreeShape.Size = new System.Drawing.Size(128, 16);
            this.checkDrainAndFreeShape.TabIndex = 1;
            this.checkDrainAndFreeShape.Text = "排水装置と任意形状";
            this.checkDrainAndFreeShape.UseVisualStyleBackColor = true;
            this.checkDrainAndFreeShape.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // checkDrainAndWay
            // 
            this.checkDrainAndWay.AutoSize = true;
            this.checkDrainAndWay.Location = new System.Drawing.Point(12, 20);
            this.checkDrainAndWay.Name = "checkDrainAndWay";
            this.checkDrainAndWay.Size = new System.Drawing.Size(116, 16);
            this.checkDrainAndWay.TabIndex = 0;
            this.checkDrainAndWay.Text = "排水装置と検査路";
            this.checkDrainAndWay.UseVisualStyleBackColor = true;
            this.checkDrainAndWay.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // groupAccAndMain
            // 
            this.groupAccAndMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupAccAndMain.Controls.Add(this.checkFreeShapeAndMain);
            this.groupAccAndMain.Controls.Add(this.checkWayAndMain);
            this.groupAccAndMain.Controls.Add(this.checkDrainAndMain);
            this.groupAccAndMain.Location = new System.Drawing.Point(12, 20);
            this.groupAccAndMain.Name = "groupAccAndMain";
            this.groupAccAndMain.Size = new System.Drawing.Size(172, 88);
            this.groupAccAndMain.TabIndex = 0;
            this.groupAccAndMain.TabStop = false;
            this.groupAccAndMain.Text = "付属物と主構造";
            // 
            // checkFreeShapeAndMain
            // 
            this.checkFreeShapeAndMain.AutoSize = true;
            this.checkFreeShapeAndMain.Location = new System.Drawing.Point(12, 64);
            this.checkFreeShapeAndMain.Name = "checkFreeShapeAndMain";
            this.checkFreeShapeAndMain.Size = new System.Drawing.Size(116, 16);
            this.checkFreeShapeAndMain.TabIndex = 2;
            this.checkFreeShapeAndMain.Text = "任意形状と主構造";
            this.checkFreeShapeAndMain.UseVisualStyleBackColor = true;
            this.checkFreeShapeAndMain.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // checkWayAndMain
            // 
            this.checkWayAndMain.AutoSize = true;
            this.checkWayAndMain.Location = new System.Drawing.Point(12, 44);
            this.checkWayAndMain.Name = "checkWayAndMain";
            this.checkWayAndMain.Size = new System.Drawing.Size(104, 16);
            this.checkWayAndMain.TabIndex = 1;
            this.checkWayAndMain.Text = "検査路と主構造";
            this.checkWayAndMain.UseVisualStyleBackColor = true;
            this.checkWayAndMain.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // checkDrainAndMain
            // 
            this.checkDrainAndMain.AutoSize = true;
            this.checkDrainAndMain.Location = new System.Drawing.Point(12, 24);
            this.checkDrainAndMain.Name = "checkDrainAndMain";
            this.checkDrainAndMain.Size = new System.Drawing.Size(116, 16);
            this.checkDrainAndMain.TabIndex = 0;
            this.checkDrainAndMain.Text = "排水装置と主構造";
            this.checkDrainAndMain.UseVisualStyleBackColor = true;
            this.checkDrainAndMain.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // groupNearCheckAcc
            // 
            this.groupNearCheckAcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupNearCheckAcc.Controls.Add(this.labelUnit);
            this.groupNearCheckAcc.Controls.Add(this.checkNearCheckAcc);
            this.groupNearCheckAcc.Controls.Add(this.groupFreeShape);
            this.groupNearCheckAcc.Controls.Add(this.groupWay);
            this.groupNearCheckAcc.Controls.Add(this.groupDrain);
            this.groupNearCheckAcc.Location = new System.Drawing.Point(8, 248);
            this.groupNearCheckAcc.Name = "groupNearCheckAcc";
            this.groupNearCheckAcc.Size = new System.Drawing.Size(540, 140);
            this.groupNearCheckAcc.TabIndex = 2;
            this.groupNearCheckAcc.TabStop = false;
            this.groupNearCheckAcc.Text = "付属物近傍チェック設定";
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(476, 20);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(53, 12);
            this.labelUnit.TabIndex = 4;
            this.labelUnit.Text = "単位：mm";
            // 
            // checkNearCheckAcc
            // 
            this.checkNearCheckAcc.AutoSize = true;
            this.checkNearCheckAcc.Location = new System.Drawing.Point(12, 20);
            this.checkNearCheckAcc.Name = "checkNearCheckAcc";
            this.checkNearCheckAcc.Size = new System.Drawing.Size(176, 16);
            this.checkNearCheckAcc.TabIndex = 1;
            this.checkNearCheckAcc.Text = "付属物近傍チェックを有効にする";
            this.checkNearCheckAcc.UseVisualStyleBackColor = true;
            this.checkNearCheckAcc.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // groupFreeShape
            // 
            this.groupFreeShape.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupFreeShape.Controls.Add(this.textFreeShapeAll);
            this.groupFreeShape.Controls.Add(this.labelFreeShapeAll);
            this.groupFreeShape.Location = new System.Drawing.Point(364, 40);
            this.groupFreeShape.Name = "groupFreeShape";
            this.groupFreeShape.Size = new System.Drawing.Size(168, 92);
            this.groupFreeShape.TabIndex = 3;
            this.groupFreeShape.TabStop = false;
            this.groupFreeShape.Text = "任意形状";
            // 
            // textFreeShapeAll
            // 
            this.textFreeShapeAll.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textFreeShapeAll.Location = new System.Drawing.Point(80, 16);
            this.textFreeShapeAll.Name = "textFreeShapeAll";
            this.textFreeShapeAll.Size = new System.Drawing.Size(80, 19);
            this.textFreeShapeAll.TabIndex = 2;
            this.textFreeShapeAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFreeShapeAll
            // 
            this.labelFreeShapeAll.AutoSize = true;
            this.labelFreeShapeAll.Location = new System.Drawing.Point(12, 20);
            this.labelFreeShapeAll.Name = "labelFreeShapeAll";
            this.labelFreeShapeAll.Size = new System.Drawing.Size(53, 12);
            this.labelFreeShapeAll.TabIndex = 1;
            this.labelFreeShapeAll.Text = "全体周囲";
            // 
            // groupWay
            // 
            this.groupWay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupWay.Controls.Add(this.textWayMetalParts);
            this.groupWay.Controls.Add(this.labelWayMetalParts);
            this.groupWay.Controls.Add(this.textWayRoad);
            this.groupWay.Controls.Add(this.labelWayRoad);
            this.groupWay.Controls.Add(this.textWayHandrail);
            this.groupWay.Controls.Add(this.labelWayHandrail);
            this.groupWay.Location = new System.Drawing.Point(188, 40);
            this.groupWay.Name = "groupWay";
            this.groupWay.Size = new System.Drawing.Size(168, 92);
            this.groupWay.TabIndex = 2;
            this.groupWay.TabStop = false;
            this.groupWay.Text = "検査路";
            // 
            // textWayMetalParts
            // 
            this.textWayMetalParts.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textWayMetalParts.Location = new System.Drawing.Point(80, 64);
            this.textWayMetalParts.Name = "textWayMetalParts";
            this.textWayMetalParts.Size = new System.Drawing.Size(80, 19);
            this.textWayMetalParts.TabIndex = 5;
            this.textWayMetalParts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelWayMetalParts
            // 
            this.labelWayMetalParts.AutoSize = true;
            this.labelWayMetalParts.Location = new System.Drawing.Point(12, 68);
            this.labelWayMetalParts.Name = "labelWayMetalParts";
            this.labelWayMetalParts.Size = new System.Drawing.Size(65, 12);
            this.labelWayMetalParts.TabIndex = 4;
            this.labelWayMetalParts.Text = "本体付金具";
            // 
            // textWayRoad
            // 
            this.textWayRoad.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textWayRoad.Location = new System.Drawing.Point(80, 40);
            this.textWayRoad.Name = "textWayRoad";
            this.textWayRoad.Size = new System.Drawing.Size(80, 19);
            this.textWayRoad.TabIndex = 3;
            this.textWayRoad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelWayRoad
            // 
            this.labelWayRoad.AutoSize = true;
            this.labelWayRoad.Location = new System.Drawing.Point(12, 44);
            this.labelWayRoad.Name = "labelWayRoad";
            this.labelWayRoad.Size = new System.Drawing.Size(53, 12);
            this.labelWayRoad.TabIndex = 2;
            this.labelWayRoad.Text = "歩廊周囲";
            // 
            // textWayHandrail
            // 
            this.textWayHandrail.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textWayHandrail.Location = new System.Drawing.Point(80, 16);
            this.textWayHandrail.Name = "textWayHandrail";
            this.textWayHandrail.Size = new System.Drawing.Size(80, 19);
            this.textWayHandrail.TabIndex = 1;
            this.textWayHandrail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelWayHandrail
            // 
            this.labelWayHandrail.AutoSize = true;
            this.labelWayHandrail.Location = new System.Drawing.Point(12, 20);
            this.labelWayHandrail.Name = "labelWayHandrail";
            this.labelWayHandrail.Size = new System.Drawing.Size(53, 12);
            this.labelWayHandrail.TabIndex = 0;
            this.labelWayHandrail.Text = "手摺周囲";
            // 
            // groupDrain
            // 
            this.groupDrain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupDrain.Controls.Add(this.textDrainMetalParts);
            this.groupDrain.Controls.Add(this.labelDrainMetalParts);
            this.groupDrain.Controls.Add(this.textDrainPipe);
            this.groupDrain.Controls.Add(this.labelDrainPipe);
            this.groupDrain.Location = new System.Drawing.Point(12, 40);
            this.groupDrain.Name = "groupDrain";
            this.groupDrain.Size = new System.Drawing.Size(168, 92);
            this.groupDrain.TabIndex = 1;
            this.groupDrain.TabStop = false;
            this.groupDrain.Text = "排水装置";
            // 
            // textDrainMetalParts
            // 
            this.textDrainMetalParts.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textDrainMetalParts.Location = new System.Drawing.Point(80, 40);
            this.textDrainMetalParts.Name = "textDrainMetalParts";
            this.textDrainMetalParts.Size = new System.Drawing.Size(80, 19);
            this.textDrainMetalParts.TabIndex = 3;
            this.textDrainMetalParts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelDrainMetalParts
            // 
            this.labelDrainMetalParts.AutoSize = true;
            this.labelDrainMetalParts.Location = new System.Drawing.Point(11, 44);
            this.labelDrainMetalParts.Name = "labelDrainMetalParts";
            this.labelDrainMetalParts.Size = new System.Drawing.Size(65, 12);
            this.labelDrainMetalParts.TabIndex = 2;
            this.labelDrainMetalParts.Text = "本体付金具";
            // 
            // textDrainPipe
            // 
            this.textDrainPipe.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textDrainPipe.Location = new System.Drawing.Point(80, 16);
            this.textDrainPipe.Name = "textDrainPipe";
            this.textDrainPipe.Size = new System.Drawing.Size(80, 19);
            this.textDrainPipe.TabIndex = 1;
            this.textDrainPipe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelDrainPipe
            // 
            this.labelDrainPipe.AutoSize = true;
            this.labelDrainPipe.Location = new System.Drawing.Point(12, 20);
            this.labelDrainPipe.Name = "labelDrainPipe";
            this.labelDrainPipe.Size = new System.Drawing.Size(65, 12);
            this.labelDrainPipe.TabIndex = 0;
            this.labelDrainPipe.Text = "排水管周囲";
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExecute.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonExecute.Location = new System.Drawing.Point(404, 416);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(147, 31);
            this.buttonExecute.TabIndex = 3;
            this.buttonExecute.Text = "干渉チェック実行";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler( this.OnButtonExecuteClick );
            // 
            // groupCheckMain
            // 
            this.groupCheckMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCheckMain.Controls.Add(this.panelNearCheckMain);
            this.groupCheckMain.Controls.Add(this.panelCheckMain);
            this.groupCheckMain.Location = new System.Drawing.Point(8, 8);
            this.groupCheckMain.Name = "groupCheckMain";
            this.groupCheckMain.Size = new System.Drawing.Size(540, 84);
            this.groupCheckMain.TabIndex = 0;
            this.groupCheckMain.TabStop = false;
            this.groupCheckMain.Text = "干渉チェック設定";
            // 
            // panelNearCheckMain
            // 
            this.panelNearCheckMain.Controls.Add(this.labelMainMM);
            this.panelNearCheckMain.Controls.Add(this.checkNearCheckMain);
            this.panelNearCheckMain.Controls.Add(this.labelMainAll);
            this.panelNearCheckMain.Controls.Add(this.textMainAll);
            this.panelNearCheckMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNearCheckMain.Location = new System.Drawing.Point(3, 36);
            this.panelNearCheckMain.Name = "panelNearCheckMain";
            this.panelNearCheckMain.Size = new System.Drawing.Size(534, 45);
            this.panelNearCheckMain.TabIndex = 1;
            // 
            // labelMainMM
            // 
            this.labelMainMM.AutoSize = true;
            this.labelMainMM.Location = new System.Drawing.Point(216, 24);
            this.labelMainMM.Name = "labelMainMM";
            this.labelMainMM.Size = new System.Drawing.Size(23, 12);
            this.labelMainMM.TabIndex = 4;
            this.labelMainMM.Text = "mm";
            // 
            // checkNearCheckMain
            // 
            this.checkNearCheckMain.AutoSize = true;
            this.checkNearCheckMain.Location = new System.Drawing.Point(9, 4);
            this.checkNearCheckMain.Name = "checkNearCheckMain";
            this.checkNearCheckMain.Size = new System.Drawing.Size(140, 16);
            this.checkNearCheckMain.TabIndex = 1;
            this.checkNearCheckMain.Text = "近傍チェックを有効にする";
            this.checkNearCheckMain.UseVisualStyleBackColor = true;
            this.checkNearCheckMain.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // labelMainAll
            // 
            this.labelMainAll.AutoSize = true;
            this.labelMainAll.Location = new System.Drawing.Point(37, 24);
            this.labelMainAll.Name = "labelMainAll";
            this.labelMainAll.Size = new System.Drawing.Size(92, 12);
            this.labelMainAll.TabIndex = 2;
            this.labelMainAll.Text = "近傍とみなす範囲";
            // 
            // textMainAll
            // 
            this.textMainAll.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textMainAll.Location = new System.Drawing.Point(133, 20);
            this.textMainAll.Name = "textMainAll";
            this.textMainAll.Size = new System.Drawing.Size(80, 19);
            this.textMainAll.TabIndex = 3;
            this.textMainAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panelCheckMain
            // 
            this.panelCheckMain.Controls.Add(this.checkMainAndMain);
            this.panelCheckMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckMain.Location = new System.Drawing.Point(3, 15);
            this.panelCheckMain.Name = "panelCheckMain";
            this.panelCheckMain.Size = new System.Drawing.Size(534, 21);
            this.panelCheckMain.TabIndex = 0;
            // 
            // checkMainAndMain
            // 
            this.checkMainAndMain.AutoSize = true;
            this.checkMainAndMain.Location = new System.Drawing.Point(9, 4);
            this.checkMainAndMain.Name = "checkMainAndMain";
            this.checkMainAndMain.Size = new System.Drawing.Size(143, 16);
            this.checkMainAndMain.TabIndex = 0;
            this.checkMainAndMain.Text = "主構造干渉チェックを行う";
            this.checkMainAndMain.UseVisualStyleBackColor = true;
            this.checkMainAndMain.CheckedChanged += new System.EventHandler( this.OnCheckAnyCheckedChanged );
            // 
            // M3InterferenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 455);
            this.Controls.Add(this.groupCheckMain);
            this.Controls.Add(this.buttonExecute);
            this.Controls.Add(this.groupNearCheckAcc);
            this.Controls.Add(this.groupCheckPosAcc);
            this.Name = "M3InterferenceForm";
            this.Text = executeName;
            this.groupCheckPosAcc.ResumeLayout(false);
            this.groupAccAndAcc.ResumeLayout(false);
            this.groupAccAndAcc.PerformLayout();
            this.groupAccAndMain.ResumeLayout(false);
            this.groupAccAndMain.PerformLayout();
            this.groupNearCheckAcc.ResumeLayout(false);
            this.groupNearCheckAcc.PerformLayout();
            this.groupFreeShape.ResumeLayout(false);
            this.groupFreeShape.PerformLayout();
            this.groupWay.ResumeLayout(false);
            this.groupWay.PerformLayout();
            this.groupDrain.ResumeLayout(false);
            this.groupDrain.PerformLayout();
            this.groupCheckMain.ResumeLayout(false);
            this.panelNearCheckMain.ResumeLayout(false);
            this.panelNearCheckMain.PerformLayout();
            this.panelCheckMain.ResumeLayout(false);
            this.panelCheckMain.PerformLayout();
            this.ResumeLayout( false );

		}

		#endregion

		#region イベント

		/// <summary>
		/// いずれかのチェックが変更した時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベント引数</param>
		private void OnCheckAnyCheckedChanged( object sender, EventArgs e )
		{
			// 他の画面を起動中なら抜ける
			if ( this.isOtherStart )
			{
				// This early return only skips the layout refresh. The code that set isOtherStart
				// is responsible for calling SetControlsVisible once it has finished.
				return;
			}

			// Every checkbox on the form shares this handler, so one user toggle recomputes the
			// visibility of all dependent panels and groups.
			SetControlsVisible();
		}

		/// <summary>
		/// 全てを有効にするボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベント引数</param>
		private void OnButtonAllOnClick( object sender, EventArgs e )
		{
			// 他の画面から起動中
			this.isOtherStart = true;

			// isOtherStart is raised while the six boxes are set, so each CheckedChanged event
			// returns early. The layout is then recomputed once at the end. The flag must be
			// cleared before SetControlsVisible is called.
			bool isChecked = true;

			this.checkDrainAndMain.Checked = isChecked;
			this.checkWayAndMain.Checked = isChecked;
			this.checkFreeShapeAndMain.Checked = isChecked;
			this.checkDrainAndWay.Checked = isChecked;
			this.checkDrainAndFreeShape.Checked = isChecked;
			this.checkWayAndFreeShape.Checked = isChecked;

			// 完了
			this.isOtherStart = false;

			// A single refresh runs after the flag is cleared. Without it the layout would still
			// reflect the state before the click, because each per-box event returned early.
			SetControlsVisible();
		}

		/// <summary>
		/// 全て無効にするボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベント引数</param>
		private void OnButtonAllOffClick( object sender, EventArgs e )
		{
			// 他の画面から起動中
			this.isOtherStart = true;

			// This mirrors the all-on handler with false. After it runs, no pair is checked, so
			// SetControlsVisible hides groupNearCheckAcc completely.
			bool isChecked = false;

			this.checkDrainAndMain.Checked = isChecked;
			this.checkWayAndMain.Checked = isChecked;
			this.checkFreeShapeAndMain.Checked = isChecked;
			this.checkDrainAndWay.Checked = isChecked;
			this.checkDrainAndFreeShape.Checked = isChecked;
			this.checkWayAndFreeShape.Checked = isChecked;

			// 完了
			this.isOtherStart = false;

			SetControlsVisible();
		}

		/// <summary>
		/// 実行ボタンをクリックした時に呼ばれます。
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベント引数</param>
		private void OnButtonExecuteClick( object sender, EventArgs e )
		{
			// 画面の値を入力データにセットする
			UpdateInputDataFromWindow( this.inputData );

			// Reading the screen into the input data happens outside this try block, so an
			// exception there is not caught by this handler.
			try
			{
				// メッセージループ内でユーザーが 
				// コントロールを操作できないようにします 
				this.Enabled = false;
				// The form and its MDI parent stay disabled while the check runs. Both are
				// re-enabled on the success path and in the catch block, so the window is usable
				// again either way.
				this.MdiParent.Enabled = false;

				// カーソルを砂時計にする
				Cursor.Current = Cursors.WaitCursor;

				// 制御クラスを作成する
				// 制御クラスに進捗管理をバインドする
				M3InterferenceControl control = new M3InterferenceControl();
				// The progress handler is attached before Execute runs, so that status updates
				// raised during the run reach this form.
				control.ProcessProgressed += new ProcessProgressEventHandler( this.OnExecuteProcessProgressed );

				// 制御クラスを実行する
				// 出力データを取得する
				M3InterferenceResultData resultData = control.Execute( this.inputData );

				// カーソルを元に戻す
				Cursor.Current = Cursors.Default;

				// コントロールを操作できるように戻します 
				this.Enabled = true;
				// The MDI parent is re-enabled before the result dialog opens, so the dialog is
				// shown over a form that is usable again.
				this.MdiParent.Enabled = true;

				// ステータス表示
				SetStatusMessage( executeName + "実行 完了" );

				// ダイアログ表示用に結果ファイルパスを作る
				string dirPath = Path.GetDirectoryName( this.inputData.FilePathName );
				// For example, an input file data\bridge.dat gives data\bridge_干渉.txt. The name is
				// offered to the dialog as a suggestion only.
				string outputFileName =
					Path.GetFileNameWithoutExtension( this.inputData.FilePathName ) + "_干渉.txt";
				string defaultFileName = Path.Combine( dirPath, outputFileName );

				// 結果ダイアログ表示
				M3InterferenceResultDialog resultDialog = new M3InterferenceResultDialog();
				// The dialog receives the result data and the suggested path before ShowDialog,
				// and ShowDialog blocks this handler until the dialog is closed.
				resultDialog.SetInterferenceResult( resultData );
				resultDialog.SetDefaultOutputFilePath( defaultFileName );
				resultDialog.ShowDialog( this );
			}
			catch ( Exception se )
			{
				// カーソルを元に戻す
				Cursor.Current = Cursors.Default;

				// コントロールを操作できるように戻します 
				this.Enabled = true;
				// Exceptions from after the success-path re-enable, such as those from building
				// the paths or the dialog, also arrive here. Repeating the enable steps is
				// harmless.
				this.MdiParent.Enabled = true;

				// エラーメッセージと結果表示
				ShowErrorMessageBox( se.Message, "実行 エラー" );
				SetStatusMessage( executeName + "実行 エラー", true );
			}
		}

		/// <summary>
		/// 実行中の進捗イベント
		/// </summary>
		/// <param name="sender">イベントの発生元</param>
		/// <param name="e">イベント引数</param>
		private void OnExecuteProcessProgressed( object sender, ProcessProgressEventArgs e )
		{
			// SimpleMessage events are dropped, so only the other progress types update the status.
			if ( e.ProcessProgressType.Equals( ProcessProgressType.SimpleMessage ) )
			{
				// 作業中は何もしない
				return;
			}

			// 作業中のステータスメッセージ
			string statusString = executeName + " 実行中．．．";

			// An End event replaces the running message with the completion text.
			if ( e.ProcessProgressType.Equals( ProcessProgressType.End ) )
			{
				statusString = executeName + "実行 完了";
			}

			// 進捗
			SetProcessProgress( string.Empty, statusString, e.ProcessNo, e.ProcessCount, e.ProcessProgressType );
		}

		#endregion

		#region メソッド

		/// <summary>
		/// フォーム中コントロールから入力データにデータを更新します。
		/// </summary>
		/// <param name="inputDataBase">入力データ</param>
		public override void UpdateInputDataFromWindow( InputData inputDataBase )
		{
			// 入力データを取得できないなら抜ける
			if ( inputDataBase == null || !( inputDataBase is M3InputData ) )
			{
				// A null argument, or one of another InputData type, writes nothing and gives the
				// caller no sign that nothing was written.
				return;
			}

			// The type test above guarantees this cast succeeds.
			M3InputData tmpInputData = (M3InputData)inputDataBase;

			// 干渉データがないなら作る
			if ( tmpInputData.InterferenceData == null )
			{
				// Interference data is created on first save, so the assignments below never run
				// against a null object.
				tmpInputData.InterferenceData = new M3InterferenceData();
			}

			M3InterferenceData data = tmpInputData.InterferenceData;

			// 主構造
			if ( this.isCheckAcc )
			{
				// 主構造を変更できるなら入力されたまま
				data.IsCheckMainAndMain = this.checkMainAndMain.Checked;
			}
			else
			{
				// 主構造を変更できないなら強制的に有効の設定
				data.IsCheckMainAndMain = true;
			}

			// Proximity checking of the main structure depends on the main-to-main check. When
			// that check is off, the stored proximity flag is forced false, even if the hidden
			// checkbox is still ticked.
			if ( data.IsCheckMainAndMain )
			{
				// 主構造どうしが有効な時は入力されたまま
				data.IsCheckNearMain = this.checkNearCheckMain.Checked;
			}
			else
			{
				// 主構造どうしが無効な時は近傍チェックも無効
				data.IsCheckNearMain = false;
			}

			// 付属物
			data.IsCheckDrainAndMain = this.checkDrainAndMain.Checked;
			data.IsCheckWayAndMain = this.checkWayAndMain.Checked;
			data.IsCheckFreeShapeAndMain = this.checkFreeShapeAndMain.Checked;
			data.IsCheckDrainAndWay = this.checkDrainAndWay.Checked;
			data.IsCheckDrainAndFreeShape = this.checkDrainAndFreeShape.Checked;
			data.IsCheckWayAndFreeShape = this.checkWayAndFreeShape.Checked;

			// The accessory proximity flag is kept only when at least one accessory pair is
			// checked. With every pair off it is stored as false whatever the checkbox shows,
			// which matches the proximity group being hidden in that case.
			if ( data.IsCheckDrainAndMain || data.IsCheckWayAndMain || data.IsCheckFreeShapeAndMain ||
				data.IsCheckDrainAndWay || data.IsCheckDrainAndFreeShape || data.IsCheckWayAndFreeShape )
			{
				// 付属物干渉チェックが有効な時は設定どおり
				data.IsCheckNearAcc = this.checkNearCheckAcc.Checked;
			}
			else
			{
				// 付属物干渉チェックが無効な時は強制的に無効を設定
				data.IsCheckNearAcc = false;
			}

			// 主構造の近傍範囲
			double mainAllNearArea = 0.0;
			// Only text that fails to parse falls back to the default. Any number that parses is
			// stored as it is, including zero or a negative value. For example, "abc" stores 20.0,
			// and "-5" stores -5.
			bool isCorrect = double.TryParse( this.textMainAll.Text, out mainAllNearArea );

			if ( !isCorrect )
			{
				mainAllNearArea = defMainAllArea;
			}

			data.MainAllNearArea = mainAllNearArea;

			// 付属物の近傍範囲
			double drainPipeArea = 0.0;
			// Each range below follows the same parse-or-default pattern with its own default. For
			// example, an empty drain pipe box fails to parse and stores 50.0.
			isCorrect = double.TryParse( this.textDrainPipe.Text, out drainPipeArea );

			if ( !isCorrect )
			{
				drainPipeArea = defDrainPipeArea;
			}

			data.DrainPipeNearArea = drainPipeArea;

			double drainMetalPartsArea = 0.0;
			// Metal parts on the drain fall back to 20.0, unlike the drain pipe's 50.0.
			isCorrect = double.TryParse( this.textDrainMetalParts.Text, out drainMetalPartsArea );

			if ( !isCorrect )
			{
				drainMetalPartsArea = defDrainMetalPartsArea;
			}

			data.DrainMetalPartsNearArea = drainMetalPartsArea;

			double wayHandrailArea = 0.0;
			// The handrail and road ranges fall back to 50.0, and the metal parts of the way fall
			// back to 20.0.
			isCorrect = double.TryParse( this.textWayHandrail.Text, out wayHandrailArea );

			if ( !isCorrect )
			{
				wayHandrailArea = defWayHandrailArea;
			}

			data.WayHandrailNearArea = wayHandrailArea;

			double wayRoadArea = 0.0;
			isCorrect = double.TryParse( this.textWayRoad.Text, out wayRoadArea );

			if ( !isCorrect )
			{
				wayRoadArea = defWayRoadArea;
			}

			data.WayRoadNearArea = wayRoadArea;

			double wayMetalPartsArea = 0.0;
			isCorrect = double.TryParse( this.textWayMetalParts.Text, out wayMetalPartsArea );

			if ( !isCorrect )
			{
				wayMetalPartsArea = defWayMetalPartsArea;
			}

			data.WayMetalPartsArea = wayMetalPartsArea;

			double freeShapeAllArea = 0.0;
			// The free-shape range falls back to 50.0. This is the last value read from the
			// screen.
			isCorrect = double.TryParse( this.textFreeShapeAll.Text, out freeShapeAllArea );

			if ( !isCorrect )
			{
				freeShapeAllArea = defFreeShapeAllArea;
			}

			data.FreeShapeAllNearArea = freeShapeAllArea;
		}

		/// <summary>
		/// 入力データからフォーム中コントロールにデータをセットします。
		/// </summary>
		/// <param name="inputDataBase">入力データ</param>
		/// <param name="causeForm">このフォームを起動したフォーム</param>
		public override void SetInputDataToWindow( InputData inputDataBase, Form causeForm )
		{
			// 入力データを取得できないなら抜ける
			if ( inputDataBase == null || !( inputDataBase is M3InputData ) )
			{
				// Returning here leaves any earlier inputData in place and does not raise
				// isOtherStart, so the controls keep their current values.
				return;
			}

			// 入力データを取得する
			this.inputData = (M3InputData)inputDataBase;

			// 他の画面から起動中
			this.isOtherStart = true;

			// With isOtherStart raised, each of the up to seven checkbox changes below skips its
			// own layout refresh. SetControlsVisible runs once at the end instead.
			M3InterferenceData data = this.inputData.InterferenceData;

			// 干渉データがないなら規定値をセットする
			if ( data == null )
			{
				// 主構造
				this.checkMainAndMain.Checked = true;
				// With no saved data, both main-structure checks start on, so the range textbox is
				// visible after the refresh.
				this.checkNearCheckMain.Checked = true;
				// F1 gives one decimal place, so 20.0 is shown as "20.0". The format follows the
				// current culture, the same culture that double.TryParse uses when the text is
				// read back.
				this.textMainAll.Text = defMainAllArea.ToString( "F1" );

				// 付属物
				// 主構造の設定により
				this.checkDrainAndMain.Checked = this.isCheckAcc;
				// With isCheckAcc true, all six pairs and accessory proximity start on, so after
				// the refresh all three range groups and the unit label are shown. With isCheckAcc
				// false they all start off.
				this.checkWayAndMain.Checked = this.isCheckAcc;
				this.checkFreeShapeAndMain.Checked = this.isCheckAcc;
				this.checkDrainAndWay.Checked = this.isCheckAcc;
				this.checkDrainAndFreeShape.Checked = this.isCheckAcc;
				this.checkWayAndFreeShape.Checked = this.isCheckAcc;
				this.checkNearCheckAcc.Checked = this.isCheckAcc;

				// 付属物の近傍範囲
				this.textDrainPipe.Text = defDrainPipeArea.ToString( "F1" );
				this.textDrainMetalParts.Text = defDrainMetalPartsArea.ToString( "F1" );
				this.textWayHandrail.Text = defWayHandrailArea.ToString( "F1" );
				this.textWayRoad.Text = defWayRoadArea.ToString( "F1" );
				this.textWayMetalParts.Text = defWayMetalPartsArea.ToString( "F1" );
				this.textFreeShapeAll.Text = defFreeShapeAllArea.ToString( "F1" );
			}
			else
			{
				// 主構造
				if ( this.isCheckAcc )
				{
					// Unlike the accessory flags below, the saved main-to-main flag is used only
					// when the option is available.
					this.checkMainAndMain.Checked = data.IsCheckMainAndMain;
				}
				else
				{
					// The main-to-main checkbox is forced on when it is hidden, which matches the
					// value UpdateInputDataFromWindow stores in that case.
					this.checkMainAndMain.Checked = true;
				}

				// The saved proximity flag is loaded even when main-to-main is off.
				// SetControlsVisible then hides it by hiding its parent panel, and
				// UpdateInputDataFromWindow stores it as false.
				this.checkNearCheckMain.Checked = data.IsCheckNearMain;
				// F1 rounds to one decimal place, so a stored 12.34 is shown as "12.3". Saving
				// again without editing then stores 12.3.
				this.textMainAll.Text = data.MainAllNearArea.ToString( "F1" );

				// 付属物
				if ( this.isCheckAcc )
				{
					this.checkDrainAndMain.Checked = data.IsCheckDrainAndMain;
					this.checkWayAndMain.Checked = data.IsCheckWayAndMain;
					this.checkFreeShapeAndMain.Checked = data.IsCheckFreeShapeAndMain;
					this.checkDrainAndWay.Checked = data.IsCheckDrainAndWay;
					this.checkDrainAndFreeShape.Checked = data.IsCheckDrainAndFreeShape;
					this.checkWayAndFreeShape.Checked = data.IsCheckWayAndFreeShape;
					this.checkNearCheckAcc.Checked = data.IsCheckNearAcc;
				}
				else
				{
					// When accessory checking is unavailable, any saved accessory flags are
					// ignored and all the boxes are cleared.
					this.checkDrainAndMain.Checked = false;
					this.checkWayAndMain.Checked = false;
					this.checkFreeShapeAndMain.Checked = false;
					this.checkDrainAndWay.Checked = false;
					this.checkDrainAndFreeShape.Checked = false;
					this.checkWayAndFreeShape.Checked = false;
					this.checkNearCheckAcc.Checked = false;
				}

				// 付属物の近傍範囲
				this.textDrainPipe.Text = data.DrainPipeNearArea.ToString( "F1" );
				this.textDrainMetalParts.Text = data.DrainMetalPartsNearArea.ToString( "F1" );
				this.textWayHandrail.Text = data.WayHandrailNearArea.ToString( "F1" );
				this.textWayRoad.Text = data.WayRoadNearArea.ToString( "F1" );
				this.textWayMetalParts.Text = data.WayMetalPartsArea.ToString( "F1" );
				this.textFreeShapeAll.Text = data.FreeShapeAllNearArea.ToString( "F1" );
			}

			// 完了
			this.isOtherStart = false;

			// This single refresh brings visibility in line with all the values just loaded.
			SetControlsVisible();
		}

		/// <summary>
		/// コントロールの表示を設定します。
		/// </summary>
		private void SetControlsVisible()
		{
			// 主構造
			this.panelNearCheckMain.Visible = this.checkMainAndMain.Checked;
			// The range label, textbox and unit are shown only while main-structure proximity
			// checking is on. Their parent panel is also hidden whenever main-to-main checking is
			// off.
			this.labelMainAll.Visible = this.checkNearCheckMain.Checked;
			this.textMainAll.Visible = this.checkNearCheckMain.Checked;
			this.labelMainMM.Visible = this.checkNearCheckMain.Checked;

			// 付属物の排水装置
			bool drainVisible = false;
			// An accessory's range group is relevant whenever any checked pair includes that
			// accessory. For example, drain-and-way alone makes both the drain group and the way
			// group relevant.
			if ( this.checkDrainAndMain.Checked ||
				this.checkDrainAndWay.Checked ||
				this.checkDrainAndFreeShape.Checked )
			{
				drainVisible = true;
			}

			// 付属物の検査路
			bool wayVisible = false;
			// The way is involved in way-main, drain-way and way-free-shape, so any one of these
			// makes its group relevant.
			if ( this.checkWayAndMain.Checked ||
				this.checkDrainAndWay.Checked ||
				this.checkWayAndFreeShape.Checked )
			{
				wayVisible = true;
			}

			// 付属物の任意形状
			bool freeShapeVisible = false;
			// Free shape is involved in free-shape-main, drain-free-shape and way-free-shape.
			if ( this.checkFreeShapeAndMain.Checked ||
				this.checkDrainAndFreeShape.Checked ||
				this.checkWayAndFreeShape.Checked )
			{
				freeShapeVisible = true;
			}

			// 付属物
			// １つも有効に設定されてなければ抜ける
			if ( !drainVisible && !wayVisible && !freeShapeVisible )
			{
				// With no accessory pair checked, the entire proximity group is hidden, which
				// matches the stored proximity flag being forced false.
				this.groupNearCheckAcc.Visible = false;
			}
			else
			{
				// １つでも有効に設定されてたら表示する
				this.groupNearCheckAcc.Visible = true;

				// 付属物の近傍チェック
				if ( this.checkNearCheckAcc.Checked )
				{
					// Each range group is shown only when proximity checking is on and its
					// accessory appears in a checked pair.
					this.groupDrain.Visible = drainVisible;
					this.groupWay.Visible = wayVisible;
					this.groupFreeShape.Visible = freeShapeVisible;
				}
				else
				{
					// When accessory proximity is off, all three range groups are hidden, but the
					// group itself stays visible so that the proximity checkbox can be turned on
					// again.
					this.groupDrain.Visible = false;
					this.groupWay.Visible = false;
					this.groupFreeShape.Visible = false;
				}

				// ラベル
				this.labelUnit.Visible = this.checkNearCheckAcc.Checked;
			}
		}

		#endregion
	}
}
