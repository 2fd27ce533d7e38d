/*
 * Collects the settings for six outputs: centre of gravity, quantity, STL, attribute, X file and
 * IFC. It keeps them in the shared M3InputData and runs a matching controller for each.
 * SetInputDataToWindow stores the data reference and, when no cause form is given, fills the boxes
 * from saved conditions or from defaults built from the model file path. UpdateInputDataFromWindow
 * copies the boxes back into the conditions. Each output button first calls
 * UpdateInputDataFromWindow, then resolves and checks an absolute path, asks before overwriting,
 * and calls CheckError and then Output on a new controller while the form and its MDI parent are
 * disabled. Progress is routed through OnOutputProcessProgressed. The browse buttons resolve the
 * typed name against a default path and open a save dialog. Because inputData starts as null,
 * SetInputDataToWindow must run before any output button is used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Boundary;

namespace OBDENOR.MM3D.Boundary
{
    /// <summary>
    /// その他出力
    /// </summary>
    public class M3OtherOutputForm : M3ChildForm
    {
        
        #region フィールド
        /// <summary>
        /// STL初期出力スケール
        /// </summary>
        private const double defStlScale = 1.0;

        /// <summary>
        /// STL初期出力最小板厚
        /// </summary>
        private const double defStlThick = 0.5;

        /// <summary>
        /// STL初期出力タイプ
        /// </summary>
        private const int defStlType = 0;

        /// <summary>
        /// 鉄筋初期出力タイプ
        /// </summary>
        private const int defBarOutputType = 1;

        /// <summary>
        /// Xファイル初期出力タイプ
        /// </summary>
        private const bool defCheckXfileType = false;

        /// <summary>
        /// IFC初期出力開始シーケンス
        /// </summary>
        private const int defIfcSeq = 1;

        /// <summary>
        /// 入力データ
        /// </summary>
        private M3InputData inputData;

        /// <summary>
        /// 重心デフォルトファイル名
        /// </summary>
        private string defCenterFilePath;

        /// <summary>
        /// IFCデフォルトファイル名
        /// </summary>
        private string defIfcFilePath;

        /// <summary>
        /// 数量デフォルトファイル名
        /// </summary>
        private string defSizeFilePath;

        /// <summary>
        /// STLデフォルトファイル名
        /// </summary>
        private string defStlFilePath;

        /// <summary>
        /// 属性デフォルトファイル名
        /// </summary>
        private string defPropertyFilePath;

        /// <summary>
        /// Xファイルデフォルトファイル名
        /// </summary>
        private string defXFilePath;

        /// <summary>
        /// PC橋機能の権限メッセージ
        /// </summary>
        private string mesPcBridge;

        #endregion
        
        #region コンポーネント デザイナ生成
        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// リソースを破棄します。
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only disposed on an explicit dispose; during finalisation
            // (disposing false) managed components are not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in both cases, so the form and its child controls are released
            // even when the designer created no container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupCenter = new System.Windows.Forms.GroupBox();
            this.buttonOutputCenter = new System.Windows.Forms.Button();
            this.buttonRefCenter = new System.Windows.Forms.Button();
            this.textCenterFile = new System.Windows.Forms.TextBox();
            this.labelCenterFile = new System.Windows.Forms.Label();
            this.dialogOutputCenter = new System.Windows.Forms.SaveFileDialog();
            this.groupSize = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioSizeBarType3 = new System.Windows.Forms.RadioButton();
            this.radioSizeBarType2 = new System.Windows.Forms.RadioButton();
            this.radioSizeBarType1 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOutputSize = new System.Windows.Forms.Button();
            this.buttonRefSize = new System.Windows.Forms.Button();
            this.textSizeFile = new System.Windows.Forms.TextBox();
            this.groupStl = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textStlType = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textStlThick = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonOutputStl = new System.Windows.Forms.Button();
            this.textStlScale = new System.Windows.Forms.TextBox();
            this.buttonRefStl = new System.Windows.Forms.Button();
            this.textStlFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupProperty = new System.Windows.Forms.GroupBox();
            this.buttonOutputProperty = new System.Windows.Forms.Button();
            this.buttonProperty = new System.Windows.Forms.Button();
            this.textPropertyFile = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonOutputXFile = new System.Windows.Forms.Button();
            this.checkXFileType = new System.Windows.Forms.CheckBox();
            this.buttonRefXFile = new System.Windows.Forms.Button();
            this.textXFile = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dialogOutputXFile = new System.Windows.Forms.SaveFileDialog();
            this.dialogOutputStlFile = new System.Windows.Forms.SaveFileDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.ifc_keido = new System.Windows.Forms.TextBox();
            this.ifc_ido = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.ifc_y2 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.ifc_x2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ifc_z1 = new System.Windows.Forms.TextBox();
            this.ifc_y1 = new System.Windows.Forms.TextBox();
            this.ifc_x1 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label_locate = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.comboLocationID = new System.Windows.Forms.ComboBox();
            this.checkLocate = new System.Windows.Forms.CheckBox();
            this.checkBoltOut = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textIfcSeq = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonRefIfc = new System.Windows.Forms.Button();
            this.ifcText = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dialogOutputIfcFile = new System.Windows.Forms.SaveFileDialog();
            this.groupCenter.SuspendLayout();
            this.groupSize.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupStl.SuspendLayout();
            this.groupProperty.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupCenter
            // 
            this.groupCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCenter.Controls.Add(this.buttonOutputCenter);
            this.groupCenter.Controls.Add(this.buttonRefCenter);
            this.groupCenter.Controls.Add(this.textCenterFile);
            this.groupCenter.Controls.Add(this.labelCenterFile);
            this.groupCenter.Location = new System.Drawing.Point(8, 8);
            this.groupCenter.Name = "groupCenter";
            this.groupCenter.Size = new System.Drawing.Size(535, 65);
            this.groupCenter.TabIndex = 0;
            this.groupCenter.TabStop = false;
            this.groupCenter.Text = "■重心ファイル出力";
            // 
            // buttonOutputCenter
            // 
            this.buttonOutputCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOutputCenter.Location = new System.Drawing.Point(450, 38);
            this.buttonOutputCenter.Name = "buttonOutputCenter";
            this.buttonOutputCenter.Size = new System.Drawing.Size(75, 23);
            this.buttonOutputCenter.TabIndex = 3;
            this.buttonOutputCenter.Text = "出力";
            this.buttonOutputCenter.UseVisualStyleBackColor = true;
            this.buttonOutputCenter.Click += new System.EventHandler(this.OnButtonOutputCenterClick);
            // 
            // buttonRefCenter
            // 
            this.buttonRefCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefCenter.Location = new System.Drawing.Point(481, 16);
            this.buttonRefCenter.Name = "buttonRefCenter";
            this.buttonRefCenter.Size = new System.Drawing.Size(44, 20);
            this.buttonRefCenter.TabIndex = 2;
            this.buttonRefCenter.Text = "参照...";
            this.buttonRefCenter.UseVisualStyleBackColor = true;
            this.buttonRefCenter.Click += new System.EventHandler(this.OnButtonRefAnyClick);
            // 
            // textCenterFile
            // 
            this.textCenterFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCenterFile.Location = new System.Drawing.Point(78, 16);
            this.textCenterFile.Name = "textCenterFile";
            this.textCenterFile.Size = new System.Drawing.Size(399, 19);
            this.textCenterFile.TabIndex = 1;
            // 
            // labelCenterFile
            // 
            this.labelCenterFile.AutoSize = true;
            this.labelCenterFile.Location = new System.Drawing.Point(10, 20);
            this.labelCenterFile.Name = "labelCenterFile";
            this.labelCenterFile.Size = new System.Drawing.Size(63, 12);
            this.labelCenterFile.TabIndex = 0;
            this.labelCenterFile.Text = "出力ファイル";
            // 
            // dialogOutputCenter
            // 
            this.dialogOutputCenter.DefaultExt = "csv";
            this.dialogOutputCenter.Filter = "重心ファイル (*.csv)|*.csv";
            this.dialogOutputCenter.OverwritePrompt = false;
            this.dialogOutputCenter.RestoreDirectory = true;
            this.dialogOutputCenter.Title = "出力ファイルの指定";
            // 
            // groupSize
            // 
            this.groupSize.Controls.Add(this.groupBox2);
            this.groupSize.Controls.Add(this.label2);
            this.groupSize.Controls.Add(this.buttonOutputSize);
            this.groupSize.Controls.Add(this.buttonRefSize);
            this.groupSize.Controls.Add(this.textSizeFile);
            this.groupSize.Location = new System.Drawing.Point(8, 355);
            this.groupSize.Name = "groupSize";
            this.groupSize.Size = new System.Drawing.Size(538, 108);
            this.groupSize.TabIndex = 1;
            this.groupSize.TabStop = false;
            this.groupSize.Text = "■PC橋数量計算";
            this.groupSize.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioSizeBarType3);
            this.groupBox2.Controls.Add(this.radioSizeBarType2);
            this.groupBox2.Controls.Add(this.radioSizeBarType1);
            this.groupBox2.Location = new System.Drawing.Point(111, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(411, 40);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "鉄筋出力タイプ";
            // 
            // radioSizeBarType3
            // 
            this.radioSizeBarType3.AutoSize = true;
            this.radioSizeBarType3.Location = new System.Drawing.Point(97, 17);
            this.radioSizeBarType3.Name = "radioSizeBarType3";
            this.radioSizeBarType3.Size = new System.Drawing.Size(103, 16);
            this.radioSizeBarType3.TabIndex = 2;
            this.radioSizeBarType3.TabStop = true;
            this.radioSizeBarType3.Text = "位置、部材名毎";
            this.radioSizeBarType3.UseVisualStyleBackColor = true;
            // 
            // radioSizeBarType2
            // 
            this.radioSizeBarType2.AutoSize = true;
            this.radioSizeBarType2.Location = new System.Drawing.Point(20, 17);
            this.radioSizeBarType2.Name = "radioSizeBarType2";
            this.radioSizeBarType2.Size = new System.Drawing.Size(71, 16);
            this.radioSizeBarType2.TabIndex = 1;
            this.radioSizeBarType2.TabStop = true;
            this.radioSizeBarType2.Text = "部材名毎";
            this.radioSizeBarType2.UseVisualStyleBackColor = true;
            // 
            // radioSizeBarType1
            // 
            this.radioSizeBarType1.AutoSize = true;
            this.radioSizeBarType1.Location = new System.Drawing.Point(217, 17);
            this.radioSizeBarType1.Name = "radioSizeBarType1";
            this.radioSizeBarType1.Size = new System.Drawing.Size(67, 16);
            this.radioSizeBarType1.TabIndex = 0;
            this.radioSizeBarType1.TabStop = true;
            this.radioSizeBarType1.Text = "１部材毎";
            this.radioSizeBarType1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "出力ファイル";
            // 
            // buttonOutputSize
            // 
            this.buttonOutputSize.Location = new System.Drawing.Point(451, 81);
            this.buttonOutputSize.Name = "buttonOutputSize";
            this.buttonOutputSize.Size = new System.Drawing.Size(72, 23);
            this.buttonOutputSize.TabIndex = 2;
            this.buttonOutputSize.Text = "出力";
            this.buttonOutputSize.UseVisualStyleBackColor = true;
            this.buttonOutputSize.Click += new System.EventHandler(this.buttonOutputSize_Click);
            // 
            // buttonRefSize
            // 
            this.buttonRefSize.Location = new System.Drawing.Point(480, 56);
            this.buttonRefSize.Name = "buttonRefSize";
            this.buttonRefSize.Size = new System.Drawing.Size(47, 19);
            this.buttonRefSize.TabIndex = 1;
            this.buttonRefSize.Text = "参照...";
            this.buttonRefSize.UseVisualStyleBackColor = true;
            this.buttonRefSize.Click += new System.EventHandler(this.buttonRefSize_Click);
            // 
            // textSizeFile
            // 
            this.textSizeFile.Location = new System.Drawing.Point(74, 56);
            this.textSizeFile.Name = "textSizeFile";
            this.textSizeFile.Size = new System.Drawing.Size(401, 19);
            this.textSizeFile.TabIndex = 0;
            // 
            // groupStl
            // 
            this.groupStl.Controls.Add(this.label7);
            this.groupStl.Controls.Add(this.label6);
            this.groupStl.Controls.Add(this.textStlType);
            this.groupStl.Controls.Add(this.label5);
            this.groupStl.Controls.Add(this.textStlThick);
            this.groupStl.Controls.Add(this.label4);
            this.groupStl.Controls.Add(this.buttonOutputStl);
            this.groupStl.Controls.Add(this.textStlScale);
            this.groupStl.Controls.Add(this.buttonRefStl);
            this.groupStl.Controls.Add(this.textStlFile);
            this.groupStl.Controls.Add(this.label3);
            this.groupStl.Controls.Add(this.label1);
            this.groupStl.Location = new System.Drawing.Point(7, 553);
            this.groupStl.Name = "groupStl";
            this.groupStl.Size = new System.Drawing.Size(536, 120);
            this.groupStl.TabIndex = 2;
            this.groupStl.TabStop = false;
            this.groupStl.Text = "■STLフォーマット出力（３Dプリンタ）";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(74, 98);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(232, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "出力タイプ\u3000１\u3000１メッシュ１部材\u3000最小板厚考慮";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(71, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "出力タイプ\u3000０\u3000完全縮尺";
            // 
            // textStlType
            // 
            this.textStlType.Location = new System.Drawing.Point(417, 18);
            this.textStlType.Name = "textStlType";
            this.textStlType.Size = new System.Drawing.Size(95, 19);
            this.textStlType.TabIndex = 8;
            this.textStlType.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(356, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "出力タイプ";
            // 
            // textStlThick
            // 
            this.textStlThick.Location = new System.Drawing.Point(239, 21);
            this.textStlThick.Name = "textStlThick";
            this.textStlThick.Size = new System.Drawing.Size(95, 19);
            this.textStlThick.TabIndex = 6;
            this.textStlThick.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(192, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "最小厚";
            // 
            // buttonOutputStl
            // 
            this.buttonOutputStl.Location = new System.Drawing.Point(449, 91);
            this.buttonOutputStl.Name = "buttonOutputStl";
            this.buttonOutputStl.Size = new System.Drawing.Size(72, 23);
            this.buttonOutputStl.TabIndex = 5;
            this.buttonOutputStl.Text = "出力";
            this.buttonOutputStl.UseVisualStyleBackColor = true;
            this.buttonOutputStl.Click += new System.EventHandler(this.buttonOutputStl_Click);
            // 
            // textStlScale
            // 
            this.textStlScale.Location = new System.Drawing.Point(79, 24);
            this.textStlScale.Name = "textStlScale";
            this.textStlScale.Size = new System.Drawing.Size(95, 19);
            this.textStlScale.TabIndex = 5;
            this.textStlScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonRefStl
            // 
            this.buttonRefStl.Location = new System.Drawing.Point(476, 52);
            this.buttonRefStl.Name = "buttonRefStl";
            this.buttonRefStl.Size = new System.Drawing.Size(47, 19);
            this.buttonRefStl.TabIndex = 4;
            this.buttonRefStl.Text = "参照...";
            this.buttonRefStl.UseVisualStyleBackColor = true;
            this.buttonRefStl.Click += new System.EventHandler(this.buttonRefStl_Click);
            // 
            // textStlFile
            // 
            this.textStlFile.Location = new System.Drawing.Point(73, 52);
            this.textStlFile.Name = "textStlFile";
            this.textStlFile.Size = new System.Drawing.Size(401, 19);
            this.textStlFile.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "出力ファイル";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "出力スケール";
            // 
            // groupProperty
            // 
            this.groupProperty.Controls.Add(this.buttonOutputProperty);
            this.groupProperty.Controls.Add(this.buttonProperty);
            this.groupProperty.Controls.Add(this.textPropertyFile);
            this.groupProperty.Controls.Add(this.label8);
            this.groupProperty.Location = new System.Drawing.Point(8, 79);
            this.groupProperty.Name = "groupProperty";
            this.groupProperty.Size = new System.Drawing.Size(536, 67);
            this.groupProperty.TabIndex = 3;
            this.groupProperty.TabStop = false;
            this.groupProperty.Text = "■属性ファイル出力";
            // 
            // buttonOutputProperty
            // 
            this.buttonOutputProperty.Location = new System.Drawing.Point(453, 44);
            this.buttonOutputProperty.Name = "buttonOutputProperty";
            this.buttonOutputProperty.Size = new System.Drawing.Size(67, 19);
            this.buttonOutputProperty.TabIndex = 3;
            this.buttonOutputProperty.Text = "出力";
            this.buttonOutputProperty.UseVisualStyleBackColor = true;
            this.buttonOutputProperty.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonOutputProperty_MouseClick);
            // 
            // buttonProperty
            // 
            this.buttonProperty.Location = new System.Drawing.Point(481, 18);
            this.buttonProperty.Name = "buttonProperty";
            this.buttonProperty.Size = new System.Drawing.Size(41, 19);
            this.buttonProperty.TabIndex = 2;
            this.buttonProperty.Text = "参照";
            this.buttonProperty.UseVisualStyleBackColor = true;
            this.buttonProperty.Click += new System.EventHandler(this.buttonProperty_Click);
            // 
            // textPropertyFile
            // 
            this.textPropertyFile.Location = new System.Drawing.Point(80, 19);
            this.textPropertyFile.Name = "textPropertyFile";
            this.textPropertyFile.Size = new System.Drawing.Size(393, 19);
            this.textPropertyFile.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "出力ファイル";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonOutputXFile);
            this.groupBox1.Controls.Add(this.checkXFileType);
            this.groupBox1.Controls.Add(this.buttonRefXFile);
            this.groupBox1.Controls.Add(this.textXFile);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(8, 471);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(538, 76);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "■Xファイル出力";
            // 
            // buttonOutputXFile
            // 
            this.buttonOutputXFile.Location = new System.Drawing.Point(455, 50);
            this.buttonOutputXFile.Name = "buttonOutputXFile";
            this.buttonOutputXFile.Size = new System.Drawing.Size(68, 23);
            this.buttonOutputXFile.TabIndex = 5;
            this.buttonOutputXFile.Text = "出力";
            this.buttonOutputXFile.UseVisualStyleBackColor = true;
            this.buttonOutputXFile.Click += new System.EventHandler(this.buttonOutputXFile_Click);
            // 
            // checkXFileType
            // 
            this.checkXFileType.AutoSize = true;
            this.checkXFileType.Location = new System.Drawing.Point(85, 48);
            this.checkXFileType.Name = "checkXFileType";
            this.checkXFileType.Size = new System.Drawing.Size(98, 16);
            this.checkXFileType.TabIndex = 4;
            this.checkXFileType.Text = "XFile一括出力";
            this.checkXFileType.UseVisualStyleBackColor = true;
            // 
            // buttonRefXFile
            // 
            this.buttonRefXFile.Location = new System.Drawing.Point(481, 22);
            this.buttonRefXFile.Name = "buttonRefXFile";
            this.buttonRefXFile.Size = new System.Drawing.Size(43, 21);
            this.buttonRefXFile.TabIndex = 3;
            this.buttonRefXFile.Text = "参照";
            this.buttonRefXFile.UseVisualStyleBackColor = true;
            this.buttonRefXFile.Click += new System.EventHandler(this.buttonRefXFile_Click_1);
            // 
            // textXFile
            // 
            this.textXFile.Location = new System.Drawing.Point(87, 24);
            this.textXFile.Name = "textXFile";
            this.textXFile.Size = new System.Drawing.Size(390, 19);
            this.textXFile.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "出力ファイル";
            // 
            // dialogOutputXFile
            // 
            this.dialogOutputXFile.Filter = "Xファイル (*.x)|*.x";
            // 
            // dialogOutputStlFile
            // 
            this.dialogOutputStlFile.Filter = "STLファイル (*.stl)|*.stl";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.checkBoltOut);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textIfcSeq);
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.buttonRefIfc);
            this.groupBox3.Controls.Add(this.ifcText);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(6, 152);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(538, 199);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "■IFCファイル出力";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.ifc_keido);
            this.groupBox4.Controls.Add(this.ifc_ido);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.ifc_y2);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.ifc_x2);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.ifc_z1);
            this.groupBox4.Controls.Add(this.ifc_y1);
            this.groupBox4.Controls.Add(this.ifc_x1);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label_locate);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.comboLocationID);
            this.groupBox4.Controls.Add(this.checkLocate);
            this.groupBox4.Location = new System.Drawing.Point(6, 77);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(526, 121);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "大座標出力";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(506, 43);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(22, 12);
            this.label25.TabIndex = 23;
            this.label25.Text = "[m]";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(505, 19);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(22, 12);
            this.label24.TabIndex = 22;
            this.label24.Text = "[m]";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(297, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(22, 12);
            this.label23.TabIndex = 21;
            this.label23.Text = "[m]";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(298, 47);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(22, 12);
            this.label22.TabIndex = 20;
            this.label22.Text = "[m]";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(298, 72);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(22, 12);
            this.label21.TabIndex = 19;
            this.label21.Text = "[m]";
            // 
            // ifc_keido
            // 
            this.ifc_keido.Location = new System.Drawing.Point(39, 101);
            this.ifc_keido.Name = "ifc_keido";
            this.ifc_keido.Size = new System.Drawing.Size(92, 19);
            this.ifc_keido.TabIndex = 18;
            // 
            // ifc_ido
            // 
            this.ifc_ido.Location = new System.Drawing.Point(40, 80);
            this.ifc_ido.Name = "ifc_ido";
            this.ifc_ido.Size = new System.Drawing.Size(91, 19);
            this.ifc_ido.TabIndex = 17;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(29, 12);
            this.label20.TabIndex = 16;
            this.label20.Text = "経度";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 83);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(29, 12);
            this.label19.TabIndex = 15;
            this.label19.Text = "緯度";
            // 
            // ifc_y2
            // 
            this.ifc_y2.Location = new System.Drawing.Point(407, 40);
            this.ifc_y2.Name = "ifc_y2";
            this.ifc_y2.Size = new System.Drawing.Size(98, 19);
            this.ifc_y2.TabIndex = 14;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(319, 42);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(85, 12);
            this.label18.TabIndex = 13;
            this.label18.Text = "小座標方位点Ｙ";
            // 
            // ifc_x2
            // 
            this.ifc_x2.Location = new System.Drawing.Point(406, 16);
            this.ifc_x2.Name = "ifc_x2";
            this.ifc_x2.Size = new System.Drawing.Size(100, 19);
            this.ifc_x2.TabIndex = 12;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(319, 19);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(84, 12);
            this.label17.TabIndex = 11;
            this.label17.Text = "小座標方位点X";
            // 
            // ifc_z1
            // 
            this.ifc_z1.Location = new System.Drawing.Point(206, 69);
            this.ifc_z1.Name = "ifc_z1";
            this.ifc_z1.Size = new System.Drawing.Size(93, 19);
            this.ifc_z1.TabIndex = 10;
            // 
            // ifc_y1
            // 
            this.ifc_y1.Location = new System.Drawing.Point(206, 42);
            this.ifc_y1.Name = "ifc_y1";
            this.ifc_y1.Size = new System.Drawing.Size(93, 19);
            this.ifc_y1.TabIndex = 9;
            // 
            // ifc_x1
            // 
            this.ifc_x1.Location = new System.Drawing.Point(206, 19);
            this.ifc_x1.Name = "ifc_x1";
            this.ifc_x1.Size = new System.Drawing.Size(92, 19);
            this.ifc_x1.TabIndex = 8;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(129, 70);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(73, 12);
            this.label16.TabIndex = 7;
            this.label16.Text = "小座標原点Ｚ";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(129, 46);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "小座標原点Ｙ";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(130, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 12);
            this.label14.TabIndex = 5;
            this.label14.Text = "小座標原点Ｘ";
            // 
            // label_locate
            // 
            this.label_locate.AutoSize = true;
            this.label_locate.Location = new System.Drawing.Point(133, 106);
            this.label_locate.Name = "label_locate";
            this.label_locate.Size = new System.Drawing.Size(41, 12);
            this.label_locate.TabIndex = 4;
            this.label_locate.Text = "label14";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(134, 89);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "地域";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 39);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 2;
            this.label12.Text = "平面直角座標系";
            // 
            // comboLocationID
            // 
            this.comboLocationID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLocationID.FormattingEnabled = true;
            this.comboLocationID.Location = new System.Drawing.Point(11, 55);
            this.comboLocationID.Name = "comboLocationID";
            this.comboLocationID.Size = new System.Drawing.Size(76, 20);
            this.comboLocationID.TabIndex = 1;
            this.comboLocationID.SelectedIndexChanged += new System.EventHandler(this.comboLocationID_SelectedIndexChanged);
            // 
            // checkLocate
            // 
            this.checkLocate.AutoSize = true;
            this.checkLocate.Location = new System.Drawing.Point(13, 18);
            this.checkLocate.Name = "checkLocate";
            this.checkLocate.Size = new System.Drawing.Size(103, 16);
            this.checkLocate.TabIndex = 0;
            this.checkLocate.Text = "大座標出力する";
            this.checkLocate.UseVisualStyleBackColor = true;
            this.checkLocate.CheckedChanged += new System.EventHandler(this.checkLocate_CheckedChanged);
            // 
            // checkBoltOut
            // 
            this.checkBoltOut.AutoSize = true;
            this.checkBoltOut.Location = new System.Drawing.Point(14, 52);
            this.checkBoltOut.Name = "checkBoltOut";
            this.checkBoltOut.Size = new System.Drawing.Size(88, 16);
            this.checkBoltOut.TabIndex = 8;
            this.checkBoltOut.Text = "ボルト孔出力";
            this.checkBoltOut.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(254, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 12);
            this.label11.TabIndex = 7;
            this.label11.Text = "開始シーケンス";
            this.label11.Visible = false;
            // 
            // textIfcSeq
            // 
            this.textIfcSeq.Location = new System.Drawing.Point(343, 50);
            this.textIfcSeq.Name = "textIfcSeq";
            this.textIfcSeq.Size = new System.Drawing.Size(87, 19);
            this.textIfcSeq.TabIndex = 6;
            this.textIfcSeq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textIfcSeq.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(454, 45);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(68, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "出力";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonRefIfc
            // 
            this.buttonRefIfc.Location = new System.Drawing.Point(480, 18);
            this.buttonRefIfc.Name = "buttonRefIfc";
            this.buttonRefIfc.Size = new System.Drawing.Size(43, 21);
            this.buttonRefIfc.TabIndex = 2;
            this.buttonRefIfc.Text = "参照";
            this.buttonRefIfc.UseVisualStyleBackColor = true;
            this.buttonRefIfc.Click += new System.EventHandler(this.OnButtonRefIfcClick);
            // 
            // ifcText
            // 
            this.ifcText.Location = new System.Drawing.Point(87, 24);
            this.ifcText.Name = "ifcText";
            this.ifcText.Size = new System.Drawing.Size(385, 19);
            this.ifcText.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "出力ファイル";
            // 
            // M3OtherOutputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 553);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupProperty);
            this.Controls.Add(this.groupStl);
            this.Controls.Add(this.groupSize);
            this.Controls.Add(this.groupCenter);
            this.Name = "M3OtherOutputForm";
            this.Text = "その他出力";
            this.groupCenter.ResumeLayout(false);
            this.groupCenter.PerformLayout();
            this.groupSize.ResumeLayout(false);
            this.groupSize.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupStl.ResumeLayout(false);
            this.groupStl.PerformLayout();
            this.groupProperty.ResumeLayout(false);
            this.groupProperty.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Group for the centre-of-gravity file; the constructor hides it when the security flag
        /// from GetBecimFlag is set, and the attribute group then moves up into its place.
        /// </summary>
        private System.Windows.Forms.GroupBox groupCenter;
        private System.Windows.Forms.Button buttonOutputCenter;
        private System.Windows.Forms.Button buttonRefCenter;
        private System.Windows.Forms.TextBox textCenterFile;
        private System.Windows.Forms.Label labelCenterFile;
        /// <summary>
        /// This csv dialog is shared by the centre-of-gravity, quantity and attribute browse
        /// buttons. FileName and InitialDirectory set by one handler stay on the dialog until the
        /// next handler sets them again. OverwritePrompt is off because each output handler asks
        /// about overwriting on its own.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog dialogOutputCenter;
        /// <summary>
        /// Created hidden by InitializeComponent; only the constructor branch with no security flag
        /// and an empty PC-bridge message makes it visible.
        /// </summary>
        private System.Windows.Forms.GroupBox groupSize;
        private System.Windows.Forms.TextBox textSizeFile;
        private System.Windows.Forms.Button buttonOutputSize;
        private System.Windows.Forms.Button buttonRefSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupStl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonRefStl;
        private System.Windows.Forms.TextBox textStlFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textStlScale;
        private System.Windows.Forms.Button buttonOutputStl;
        /// <summary>
        /// The text is parsed with Int32.TryParse in UpdateInputDataFromWindow; the labels beside
        /// it describe types 0 and 1.
        /// </summary>
        private System.Windows.Forms.TextBox textStlType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textStlThick;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Holds the three bar-type radio buttons, so checking one unchecks the others;
        /// UpdateInputDataFromWindow turns the checked one into BarOutputType 0, 1 or 2.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioSizeBarType2;
        private System.Windows.Forms.RadioButton radioSizeBarType1;
        private System.Windows.Forms.GroupBox groupProperty;
        private System.Windows.Forms.Button buttonOutputProperty;
        private System.Windows.Forms.Button buttonProperty;
        private System.Windows.Forms.TextBox textPropertyFile;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton radioSizeBarType3;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Its Checked state is copied into IsXFileType on every update and restored from the saved
        /// X file condition when the window is filled.
        /// </summary>
        private System.Windows.Forms.CheckBox checkXFileType;
        private System.Windows.Forms.Button buttonRefXFile;
        private System.Windows.Forms.TextBox textXFile;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonOutputXFile;
        /// <summary>
        /// Only a filter is set here; the STL dialog is set up the same way, with no title or
        /// default extension.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog dialogOutputXFile;
        private System.Windows.Forms.SaveFileDialog dialogOutputStlFile;
        #endregion
        /// <summary>
        /// IFC group; when the security flag is set, the constructor moves it to 10 pixels below
        /// the attribute group.
        /// </summary>
        private GroupBox groupBox3;
        private TextBox ifcText;
        private Label label10;
        private Button button2;
        private Button buttonRefIfc;
        /// <summary>
        /// This dialog is used by OnButtonRefIfcClick; InitializeComponent sets none of its
        /// properties, so it opens with the system defaults apart from the FileName and
        /// InitialDirectory set by that handler.
        /// </summary>
        private SaveFileDialog dialogOutputIfcFile;
        private Label label11;
        /// <summary>
        /// Hidden together with its label, so the user cannot edit it; the value only passes from
        /// SetInputDataToWindow back into Sequence.
        /// </summary>
        private TextBox textIfcSeq;
        private CheckBox checkBoltOut;
        /// <summary>
        /// Large-coordinate group; every control in it except the check box is enabled or disabled
        /// together by setTrans.
        /// </summary>
        private GroupBox groupBox4;
        private Label label12;
        /// <summary>
        /// DropDownList style allows only the 20 items added in the constructor, so SelectedIndex
        /// is always -1 or between 0 and 19.
        /// </summary>
        private ComboBox comboLocationID;
        private CheckBox checkLocate;
        private Label label15;
        private Label label14;
        /// <summary>
        /// Shows the region names from the clocate table in SetLocate; its designer text is
        /// replaced as soon as SetLocate runs.
        /// </summary>
        private Label label_locate;
        private Label label13;
        private Label label17;
        /// <summary>
        /// ifc_x1, ifc_y1 and ifc_z1 hold the local origin; UpdateInputDataFromWindow parses them
        /// into LocalX1, LocalY1 and LocalZ1.
        /// </summary>
        private TextBox ifc_z1;
        private TextBox ifc_y1;
        private TextBox ifc_x1;
        private Label label16;
        /// <summary>
        /// ifc_x2 and ifc_y2 hold the direction point; only X and Y exist for it, matching LocalX2
        /// and LocalY2.
        /// </summary>
        private TextBox ifc_y2;
        private Label label18;
        private TextBox ifc_x2;
        /// <summary>
        /// ifc_keido receives the xi table entries and ifc_ido the yi entries in SetLocate. Both
        /// are saved as plain text rather than numbers.
        /// </summary>
        private TextBox ifc_keido;
        private TextBox ifc_ido;
        private Label label20;
        private Label label19;
        private Label label21;
        private Label label25;
        private Label label24;
        private Label label23;
        private Label label22;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public M3OtherOutputForm()
        {
            //Win デザイナ生成コード
            InitializeComponent();


            // 権限情報
            M3SecurityInfo si = M3SecurityInfo.GetInstance();

            // Stays null until SetInputDataToWindow gives the form a M3InputData; every output
            // handler dereferences it right after updating, so the form must be filled before a
            // button is pressed.
            inputData = null;
            // The default paths start empty and are built from the model file path in
            // SetInputDataToWindow; the browse and output handlers take their folder from these
            // values.
            defCenterFilePath = string.Empty;
            defSizeFilePath = string.Empty;
            defStlFilePath = string.Empty;
            defPropertyFilePath = string.Empty;
            defXFilePath = string.Empty;
            defIfcFilePath = string.Empty;

            // An empty message from the security info is the only case that treats the PC-bridge
            // feature as available; any non-empty text hides the quantity, STL and X file groups
            // in the branch below.
            mesPcBridge = si.GetSecurityMessage(FunctionTypes.PcBridge);

            // When this flag is true, the PC-bridge message is not consulted at all, and only the
            // attribute and IFC groups remain visible.
            bool b = si.GetBecimFlag();
            if (b == true) {
                // The top of the centre group is read before it is hidden, so the attribute group
                // can take exactly the position the first group had.
                int iBaseTop = groupCenter.Top;
                groupCenter.Visible = false;
                groupSize.Visible = false;
                groupStl.Visible = false;
                groupBox1.Visible = false;
                // With the designer values, the attribute group moves from top 79 to top 8; its
                // height of 67 then gives a bottom of 75.
                groupProperty.Top = iBaseTop;
                int iBottom = groupProperty.Bottom;
                // Continuing the example, the IFC group lands at 75 + 10 = 85, which closes the
                // gap left by the hidden centre group.
                groupBox3.Top = iBottom + 10;
            }
            else {

                // The three groups are set both ways here, because the quantity group is created
                // hidden while the STL and X file groups are created visible.
                if (mesPcBridge.Equals(string.Empty)) {
                    groupSize.Visible = true;
                    groupStl.Visible = true;
                    groupBox1.Visible = true;
                }
                else {
                    groupSize.Visible = false;
                    groupStl.Visible = false;
                    groupBox1.Visible = false;
                }
            }

            // The list is cleared first, so the item positions below are fixed. Item 0 is a single
            // space, and items 1 to 19 follow.
            comboLocationID.Items.Clear();
            comboLocationID.Items.Add(" ");

            // The loop runs from 1 to 19 inclusive, so each item's index equals its system number.
            // For example, iIndex 7 adds "7系" at index 7, which UpdateInputDataFromWindow later
            // stores as Location 7.
            for (int iIndex = 1; iIndex <= 19; iIndex++) {
                string sID = iIndex.ToString() + "系";
                comboLocationID.Items.Add(sID);
            }
        }

        /// <summary>
        /// 「重心ファイル参照」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void OnButtonRefAnyClick(object sender, EventArgs e)
        {
            // The dialog, text box and default path are chosen by sender, yet InitializeComponent
            // wires only buttonRefCenter to this handler.
            SaveFileDialog dialog = null;
            TextBox textFile = null;
            string defaultFilePath = string.Empty;

            // Only the centre-of-gravity browse button is handled here; any other sender returns
            // without opening a dialog.
            if (sender.Equals(buttonRefCenter))
            {
                // The centre dialog has DefaultExt csv and a csv filter, so a name typed in the
                // dialog without an extension gets .csv added.
                dialog = dialogOutputCenter;
                textFile = textCenterFile;
                defaultFilePath = defCenterFilePath;
            }
            else
            {
                return;
            }

            // 出力ファイル（絶対パス）取得
            string filePath = defaultFilePath;
            // Trimming makes a box of spaces count as empty, and in that case the default path is
            // used unchanged.
            string fileNameOrRelativePath = textFile.Text.Trim();
            // For example, with defCenterFilePath D:\m\bridge.csv and "g.csv" in the box, filePath
            // becomes D:\m\g.csv.
            if (!fileNameOrRelativePath.Equals(string.Empty))
            {
                // A relative name in the text box is resolved against the folder of the default
                // file. Path.Combine returns the second part unchanged when it is rooted. For
                // example, a default of C:\work\model.csv with "out\a.csv" gives
                // C:\work\out\a.csv, while "D:\b.csv" stays D:\b.csv.
                filePath = Path.Combine(Path.GetDirectoryName(filePath), fileNameOrRelativePath);
            }

            // フルパスにしてみる
            try
            {
                // DirectoryInfo is used only to check and normalise the path into an absolute one.
                // If the path contains invalid characters or has a bad format, the dialog falls
                // back to the default file.
                DirectoryInfo info = new DirectoryInfo(filePath);
                // If filePath is still relative at this point, FullName resolves it against the
                // process's current directory, not the model folder.
                filePath = info.FullName;
            }
            catch
            {
                // 失敗したらだめー
                filePath = defaultFilePath;
            }

            // フォーカス設定
            dialog.FileName = Path.GetFileName(filePath);
            // The dialog opens in the folder of the resolved path, with its file name already
            // filled in.
            dialog.InitialDirectory = Path.GetDirectoryName(filePath);

            // ダイアログ表示
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // OK

                // 出力ファイルのセット
                textFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Browse handler for the quantity file. It follows the same steps as the centre-of-gravity
        /// browse button, using the quantity text box and the quantity default path.
        /// </summary>
        private void buttonRefSize_Click(object sender, EventArgs e)
        {
            // Same structure as the centre handler; only the dialog, text box and default path
            // differ.
            SaveFileDialog dialog = null;
            TextBox textFile = null;
            string defaultFilePath = string.Empty;

            // InitializeComponent wires only buttonRefSize to this handler, so the else branch
            // returns only when the method is called with some other sender.
            if (sender.Equals(buttonRefSize))
            {
                // The csv dialog of the centre-of-gravity output is reused here. Its filter fits
                // because the quantity default path is the same .csv path as the centre default.
                dialog = dialogOutputCenter;
                textFile = textSizeFile;
                // defSizeFilePath is assigned from defCenterFilePath in SetInputDataToWindow, so
                // both browse buttons start in the same folder with the same file name.
                defaultFilePath = defSizeFilePath;
            }
            else
            {
                return;
            }

            // 出力ファイル（絶対パス）取得
            string filePath = defaultFilePath;
            // The quantity box holds the full default path after SetInputDataToWindow, and
            // Path.Combine then returns that rooted path as it is.
            string fileNameOrRelativePath = textFile.Text.Trim();
            if (!fileNameOrRelativePath.Equals(string.Empty))
            {
                // A rooted entry replaces the default folder; a relative entry is placed under it.
                filePath = Path.Combine(Path.GetDirectoryName(filePath), fileNameOrRelativePath);
            }

            // フルパスにしてみる
            try
            {
                // On failure the dialog opens at defSizeFilePath instead, so an invalid entry in
                // the box does not stop the dialog from opening.
                DirectoryInfo info = new DirectoryInfo(filePath);
                filePath = info.FullName;
            }
            catch
            {
                // 失敗したらだめー
                filePath = defaultFilePath;
            }

            // フォーカス設定
            dialog.FileName = Path.GetFileName(filePath);
            // InitialDirectory is taken from the resolved path, so a relative entry such as
            // "sub\q.csv" opens the dialog in the sub folder of the model folder.
            dialog.InitialDirectory = Path.GetDirectoryName(filePath);

            // ダイアログ表示
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // OK

                // 出力ファイルのセット
                textFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Browse handler for the STL file. It follows the same resolve, normalise and fall-back
        /// steps, using the STL dialog and default path.
        /// </summary>
        private void buttonRefStl_Click(object sender, EventArgs e)
        {
            // STL browse; the dialog used here has a filter only, so no default extension is set
            // for names typed without .stl.
            SaveFileDialog dialog = null;
            TextBox textFile = null;
            string defaultFilePath = string.Empty;

            if (sender.Equals(buttonRefStl))
            {
                // The STL dialog is used only by this handler, so the values set on it below do
                // not affect any other browse button.
                dialog = dialogOutputStlFile;
                textFile = textStlFile;
                defaultFilePath = defStlFilePath;
            }
            else
            {
                return;
            }

            // 出力ファイル（絶対パス）取得
            string filePath = defaultFilePath;
            string fileNameOrRelativePath = textFile.Text.Trim();
            if (!fileNameOrRelativePath.Equals(string.Empty))
            {
                // For example, with defStlFilePath C:\w\beam.stl and "print\b.stl" in the box, the
                // dialog starts in C:\w\print with b.stl as the file name.
                filePath = Path.Combine(Path.GetDirectoryName(filePath), fileNameOrRelativePath);
            }

            // フルパスにしてみる
            try
            {
                DirectoryInfo info = new DirectoryInfo(filePath);
                // Normalising removes segments such as "..". For example, C:\w\a\..\b.stl becomes
                // C:\w\b.stl before the name and folder are split.
                filePath = info.FullName;
            }
            catch
            {
                // 失敗したらだめー
                filePath = defaultFilePath;
            }

            // フォーカス設定
            dialog.FileName = Path.GetFileName(filePath);
            // If the dialog is cancelled, the text box keeps what the user typed, because only an
            // OK result writes back.
            dialog.InitialDirectory = Path.GetDirectoryName(filePath);

            // ダイアログ表示
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // OK

                // 出力ファイルのセット
                textFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Browse handler for the attribute file. It follows the same resolve, normalise and
        /// fall-back steps, using the attribute text box and default path.
        /// </summary>
        private void buttonProperty_Click(object sender, EventArgs e)
        {
            // Attribute browse, started by Click; the attribute output button is wired to
            // MouseClick instead.
            SaveFileDialog dialog = null;
            TextBox textFile = null;
            string defaultFilePath = string.Empty;

            if (sender.Equals(buttonProperty))
            {
                // The centre csv dialog is used again. The attribute default is built with the
                // same .csv extension, so the filter matches the default name.
                dialog = dialogOutputCenter;
                textFile = textPropertyFile;
                defaultFilePath = defPropertyFilePath;
            }
            else
            {
                return;
            }

            // 出力ファイル（絶対パス）取得
            string filePath = defaultFilePath;
            string fileNameOrRelativePath = textFile.Text.Trim();
            if (!fileNameOrRelativePath.Equals(string.Empty))
            {
                // The attribute box is set to defPropertyFilePath on each manual refresh, so by
                // default the combined path equals that default.
                filePath = Path.Combine(Path.GetDirectoryName(filePath), fileNameOrRelativePath);
            }

            // フルパスにしてみる
            try
            {
                DirectoryInfo info = new DirectoryInfo(filePath);
                // A catch without a type catches every exception from the DirectoryInfo
                // constructor and falls back to the attribute default.
                filePath = info.FullName;
            }
            catch
            {
                // 失敗したらだめー
                filePath = defaultFilePath;
            }

            // フォーカス設定
            dialog.FileName = Path.GetFileName(filePath);
            // The folder comes from the resolved path, not from where the dialog was last opened,
            // because RestoreDirectory on this shared dialog only resets the working directory
            // after it closes.
            dialog.InitialDirectory = Path.GetDirectoryName(filePath);

            // ダイアログ表示
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // OK

                // 出力ファイルのセット
                textFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Browse handler for the X file. It follows the same resolve, normalise and fall-back
        /// steps, using the X file dialog and default path.
        /// </summary>
        private void buttonRefXFile_Click_1(object sender, EventArgs e)
        {
            // X file browse; the trailing _1 in the name is only the handler wired to
            // buttonRefXFile, while buttonRefXfile_Click further down is not wired to any control.
            SaveFileDialog dialog = null;
            TextBox textFile = null;
            string defaultFilePath = string.Empty;

            if (sender.Equals(buttonRefXFile))
            {
                // The X file dialog has an *.x filter, and the default name built in
                // SetInputDataToWindow ends in .x, so the default file is listed under that
                // filter.
                dialog = dialogOutputXFile;
                textFile = textXFile;
                defaultFilePath = defXFilePath;
            }
            else
            {
                return;
            }

            // 出力ファイル（絶対パス）取得
            string filePath = defaultFilePath;
            string fileNameOrRelativePath = textFile.Text.Trim();
            if (!fileNameOrRelativePath.Equals(string.Empty))
            {
                // With IsXFileType saved, the same box still holds a single file path; this
                // handler does not change it based on the batch check box.
                filePath = Path.Combine(Path.GetDirectoryName(filePath), fileNameOrRelativePath);
            }

            // フルパスにしてみる
            try
            {
                DirectoryInfo info = new DirectoryInfo(filePath);
                // The fallback is defXFilePath, which is the model folder and base name with .x
                // appended.
                filePath = info.FullName;
            }
            catch
            {
                // 失敗したらだめー
                filePath = defaultFilePath;
            }

            // フォーカス設定
            dialog.FileName = Path.GetFileName(filePath);
            // If filePath ends up with no folder part, GetDirectoryName gives an empty string and
            // the dialog uses its own starting folder.
            dialog.InitialDirectory = Path.GetDirectoryName(filePath);

            // ダイアログ表示
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // OK

                // 出力ファイルのセット
                textFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Browse handler for the IFC file. It follows the same resolve, normalise and fall-back
        /// steps, using the IFC dialog and default path.
        /// </summary>
        private void OnButtonRefIfcClick(object sender, EventArgs e)
        {
            // IFC browse; the brace style differs from the other handlers, but the steps are the
            // same.
            SaveFileDialog dialog = null;
            TextBox textFile = null;
            string defaultFilePath = string.Empty;

            if (sender.Equals(buttonRefIfc)) {
                // dialogOutputIfcFile has no filter, so the dialog lists all files in the folder.
                dialog = dialogOutputIfcFile;
                textFile = ifcText;
                defaultFilePath = defIfcFilePath;
            }
            else {
                return;
            }

            // 出力ファイル（絶対パス）取得
            string filePath = defaultFilePath;
            string fileNameOrRelativePath = textFile.Text.Trim();
            if (!fileNameOrRelativePath.Equals(string.Empty)) {
                // ifcText is filled with the saved OutputFilePathName or defIfcFilePath, so a
                // rooted value here replaces the default folder.
                filePath = Path.Combine(Path.GetDirectoryName(filePath), fileNameOrRelativePath);
            }

            // フルパスにしてみる
            try {
                DirectoryInfo info = new DirectoryInfo(filePath);
                // Normalisation uses DirectoryInfo even though the path names a file; only the
                // string is used, and nothing is created on disk.
                filePath = info.FullName;
            }
            catch {
                // 失敗したらだめー
                filePath = defaultFilePath;
            }

            // フォーカス設定
            dialog.FileName = Path.GetFileName(filePath);
            // After OK the full path chosen in the dialog replaces the box text, so later
            // combining with the default folder leaves it unchanged.
            dialog.InitialDirectory = Path.GetDirectoryName(filePath);

            // ダイアログ表示
            if (dialog.ShowDialog(this).Equals(DialogResult.OK)) {
                // OK

                // 出力ファイルのセット
                textFile.Text = dialog.FileName;
            }
        }
        #endregion


        #region メソッド

        /// <summary>
        /// 「Xファイル参照」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonRefXfile_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 「重心ファイル出力」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void OnButtonOutputCenterClick(object sender, EventArgs e)
        {
            // The window values are copied into the input data first, so the member check and the
            // path below see what is currently on screen.
            UpdateInputDataFromWindow(inputData);

            // Output is refused when no members are selected; nothing is written and the status
            // line is left as it was.
            if (inputData.OutputAreaData.OutputMemberFullNames.Count.Equals(M3Const.IntZero))
            {
                // This check runs on the member list in OutputAreaData, which is filled outside
                // this form. No status message is set before the early return.
                ShowErrorMessageBox("出力する部材がありません。", "エラー");
                return;
            }

            // The condition read here was just refreshed from textCenterFile by
            // UpdateInputDataFromWindow.
            M3CenterOfGravityOutputData condition = inputData.CenterOfGravityOutputData;
            // The default path only supplies the folder for relative names. For example,
            // D:\m\bridge.csv with "out\g.csv" gives D:\m\out\g.csv, while a rooted name is used
            // as it is.
            string defaultFilePath = defCenterFilePath;
            // This name is put in front of each status text, for example "重心ファイル出力 完了".
            string showName = "重心";

            // 出力用コントローラ
            M3CenterOfGravityControl control = new M3CenterOfGravityControl();

            // 重心ファイル出力イベントのデリゲートメソッドを登録
            control.ProcessProgressed += new ProcessProgressEventHandler(OnOutputProcessProgressed);

            // 出力ファイル（絶対パス）取得
            string filePath = Path.Combine(Path.GetDirectoryName(defaultFilePath), condition.OutputFilePathName);

            // パスの有効性チェック
            try
            {
                // The DirectoryInfo constructor throws for invalid characters, paths that are too
                // long or unknown formats. That turns a bad path into an error message here
                // instead of a failure during output.
                DirectoryInfo info = new DirectoryInfo(filePath);

                // 取得したパスをフルパスに変換
                filePath = info.FullName;
            }
            catch
            {
                // パスに無効な文字が含まれている例外、パスの長さが不正、パスが認識されないフォーマットの例外を考慮
                ShowErrorMessageBox("出力ファイルに無効な文字が含まれています。", "エラー");
                // Every error path from here on sets the status with the second argument true,
                // while the cancel and complete paths call it without that argument.
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 絶対パスを取得できている場合はドライブの存在チェック
            string driveLetter = Path.GetPathRoot(filePath);
            // The existence of the path root is checked before anything is created, so an unknown
            // drive letter is reported clearly.
            if (!Directory.Exists(driveLetter))
            {
                // ドライブが無効である場合
                string message = "指定のドライブ \"" + driveLetter + "\" は存在しません。";
                // For example, if filePath is Q:\out\g.csv and the root Q:\ does not exist, the
                // message names "Q:\" and no folder is created.
                ShowErrorMessageBox(message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 上書きチェック確認
            if (File.Exists(filePath))
            {
                // 同じファイルがある場合、上書きの確認をする

                // 確認メッセージ取得
                string message = "\"" + filePath + "\"" + Environment.NewLine + "は既に存在します。上書きしますか？";

                // 確認ダイアログ
                DialogResult result = MessageBox.Show(this, message, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // The confirmation has only Yes and No, so anything other than No goes on to
                // overwrite.
                if (result.Equals(DialogResult.No)) {
                    // Cancelling returns before the folder is created and before the controller is
                    // run.
                    SetStatusMessage(showName + "ファイル出力 キャンセル");
                    return;
                }
            }

            // 出力ディレクトリがない場合は作成
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            // Only the steps from here on are inside this try. The folder above is already created
            // even when CheckError then reports an error.
            try
            {
                // エラーをチェック
                string[] ret = control.CheckError(inputData);
                // CheckError returns a pair: element 0 is the short message and element 1 is the
                // detail text. An empty short message means the check passed.
                string showMessage = ret[0];
                // Both elements are compared with string.Empty, so the controller is expected to
                // return empty strings rather than null when there is nothing to report.
                string detailMessage = ret[1];

                // When the check fails, Output is never called, so no file is written even though
                // the folder may now exist.
                if (!showMessage.Equals(string.Empty))
                {
                    // エラーチェック結果を画面に表示
                    if (detailMessage.Equals(string.Empty))
                    {
                        // A plain error box is used when there is no detail text, because the
                        // detail box would have nothing to show behind its button.
                        ShowErrorMessageBox(showMessage, "エラー");
                    }
                    else
                    {
                        // When detail text is present, it goes into the box with a details button
                        // instead of a plain error box.
                        OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(this, showMessage, detailMessage, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // This return is inside the try, so the finally block still runs and calls
                    // GC.Collect even though nothing was disabled.
                    SetStatusMessage(showName + "ファイル出力 エラー", true);
                    return;
                }

                // The form and the MDI parent are disabled while output runs, so the model cannot
                // be edited or a second output started meanwhile. The finally block always
                // re-enables both, including after the early return above and after an exception.
                this.Enabled = false;
                // MdiParent is dereferenced without a check, so this form is expected to be shown
                // as an MDI child; otherwise this line throws and the catch reports the exception
                // message.
                this.MdiParent.Enabled = false;
                // Cursor.Current is set directly, so the wait cursor only lasts while this handler
                // keeps the UI thread busy during Output.
                Cursor.Current = Cursors.WaitCursor;

                // 重心ファイル出力
                ret = control.Output(inputData);
                // After output, only the detail text decides the result. Any detail text means the
                // file was written but some members reported errors.
                detailMessage = ret[1];

                // The cursor is reset before any message box, so the box does not appear with the
                // wait cursor.
                Cursor.Current = Cursors.Default;

                // 処理終了
                if (detailMessage.Equals(string.Empty))
                {
                    // The short message returned by Output is not used; only its detail text
                    // decides which box is shown.
                    ShowInformationMessageBox("出力が完了しました。", "出力完了");
                }
                else
                {
                    // The warning box keeps the detail text behind a button, and the status still
                    // reads complete because the file was written.
                    showMessage = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー箇所は、詳細ボタンを押して確認してください。";
                    OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(
                        this, showMessage, detailMessage, "出力完了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // ステータスメッセージのセット
                SetStatusMessage(showName + "ファイル出力 完了");
            }
            catch (Exception ex)
            {
                // Exceptions from CheckError or Output end up here, so any exception while writing
                // is shown as a message box instead of closing the program.
                Cursor.Current = Cursors.Default;
                ShowErrorMessageBox(ex.Message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
            }
            finally
            {
                // The form and the MDI parent are re-enabled in finally, so neither stays disabled
                // after an exception from Output.
                this.Enabled = true;
                // The same MdiParent reference is needed here too, so an exception on the earlier
                // disabling line will also occur again on this line.
                this.MdiParent.Enabled = true;

                // メモリの解放
                control = null;
                // A collection is forced after each output, once the controller reference has been
                // dropped.
                GC.Collect();
            }
        }

        /// <summary>
        /// 「数量ファイル出力」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonOutputSize_Click(object sender, EventArgs e)
        {
            // Quantity output follows the same order as the centre-of-gravity output: update from
            // the window, check members, validate the path, check the drive, confirm overwrite,
            // create the folder, check errors, then write.
            UpdateInputDataFromWindow(inputData);

            // The quantity output repeats the member check because each button is handled on its
            // own and does not share a validation method.
            if (inputData.OutputAreaData.OutputMemberFullNames.Count.Equals(M3Const.IntZero))
            {
                ShowErrorMessageBox("出力する部材がありません。", "エラー");
                return;
            }

            // SizeOutputData holds the file path and the BarOutputType set from the radio buttons
            // during the update just done.
            M3SizeOutputData condition = inputData.SizeOutputData;
            // The quantity default path is the same .csv path as the centre default, so with
            // unchanged boxes both outputs write to the same file, after the overwrite prompt.
            string defaultFilePath = defSizeFilePath;
            // Progress text from the quantity controller does not use this name;
            // OnOutputProcessProgressed names only the centre controller.
            string showName = "数量";

            // 出力用コントローラ
            M3PcSizeControl control = new M3PcSizeControl();

            // 数量ファイル出力イベントのデリゲートメソッドを登録
            control.ProcessProgressed += new ProcessProgressEventHandler(OnOutputProcessProgressed);

            // 出力ファイル（絶対パス）取得
            string filePath = Path.Combine(Path.GetDirectoryName(defaultFilePath), condition.OutputFilePathName);

            // パスの有効性チェック
            try
            {
                DirectoryInfo info = new DirectoryInfo(filePath);

                // 取得したパスをフルパスに変換
                filePath = info.FullName;
            }
            catch
            {
                // パスに無効な文字が含まれている例外、パスの長さが不正、パスが認識されないフォーマットの例外を考慮
                ShowErrorMessageBox("出力ファイルに無効な文字が含まれています。", "エラー");
                // The same status text pattern is used as in the other outputs, with 数量 as the
                // prefix.
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 絶対パスを取得できている場合はドライブの存在チェック
            string driveLetter = Path.GetPathRoot(filePath);
            // Path.GetPathRoot of a UNC path gives the share root, so for a network path this
            // checks that the share itself can be reached.
            if (!Directory.Exists(driveLetter))
            {
                // ドライブが無効である場合
                string message = "指定のドライブ \"" + driveLetter + "\" は存在しません。";
                ShowErrorMessageBox(message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 上書きチェック確認
            if (File.Exists(filePath))
            {
                // 同じファイルがある場合、上書きの確認をする

                // 確認メッセージ取得
                string message = "\"" + filePath + "\"" + Environment.NewLine + "は既に存在します。上書きしますか？";

                // 確認ダイアログ
                DialogResult result = MessageBox.Show(this, message, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Choosing Yes simply continues; the existing file is replaced only when the
                // controller writes to it.
                if (result.Equals(DialogResult.No))
                {
                    SetStatusMessage(showName + "ファイル出力 キャンセル");
                    return;
                }
            }

            // 出力ディレクトリがない場合は作成
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            try
            {
                // エラーをチェック
                string[] ret = control.CheckError(inputData);
                // The error check is delegated to M3PcSizeControl; this form only shows what the
                // controller returns.
                string showMessage = ret[0];
                string detailMessage = ret[1];

                if (!showMessage.Equals(string.Empty))
                {
                    // エラーチェック結果を画面に表示
                    if (detailMessage.Equals(string.Empty))
                    {
                        ShowErrorMessageBox(showMessage, "エラー");
                    }
                    else
                    {
                        OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(this, showMessage, detailMessage, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    SetStatusMessage(showName + "ファイル出力 エラー", true);
                    return;
                }

                // Disabling comes after the error check, so the user can still interact with the
                // window while error boxes are shown.
                this.Enabled = false;
                this.MdiParent.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                // 数量ファイル出力
                ret = control.Output(inputData);
                // The controller receives the whole input data and reads the quantity condition
                // from it.
                detailMessage = ret[1];

                Cursor.Current = Cursors.Default;

                // 処理終了
                if (detailMessage.Equals(string.Empty))
                {
                    // The information box blocks until it is closed; the status line is updated
                    // afterwards.
                    ShowInformationMessageBox("出力が完了しました。", "出力完了");
                }
                else
                {
                    showMessage = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー箇所は、詳細ボタンを押して確認してください。";
                    OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(
                        this, showMessage, detailMessage, "出力完了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // ステータスメッセージのセット
                SetStatusMessage(showName + "ファイル出力 完了");
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ShowErrorMessageBox(ex.Message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;

                // メモリの解放
                control = null;
                // GC.Collect runs after both success and failure, because it is in the finally
                // block.
                GC.Collect();
            }
        }

        /// <summary>
        /// 「STLファイル出力」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonOutputStl_Click(object sender, EventArgs e)
        {
            // STL output follows the same order as the other outputs. The scale, minimum thickness
            // and type have already been parsed from the window by UpdateInputDataFromWindow.
            UpdateInputDataFromWindow(inputData);

            // For STL, the values checked later come from textStlScale, textStlThick and
            // textStlType, with defaults for any text that cannot be parsed.
            if (inputData.OutputAreaData.OutputMemberFullNames.Count.Equals(M3Const.IntZero))
            {
                ShowErrorMessageBox("出力する部材がありません。", "エラー");
                return;
            }

            // StlOutputData now holds StlScale, StlThick, StlType and the path taken from the
            // window.
            M3StlOutputData condition = inputData.StlOutputData;
            // defStlFilePath ends in .stl and gives the folder used for a relative STL name.
            string defaultFilePath = defStlFilePath;
            // The STL status texts read, for example, "STLファイル出力 キャンセル" after the overwrite prompt
            // is declined.
            string showName = "STL";

            // 出力用コントローラ
            M3StlControls control = new M3StlControls();

            // STLファイル出力イベントのデリゲートメソッドを登録
            control.ProcessProgressed += new ProcessProgressEventHandler(OnOutputProcessProgressed);

            // 出力ファイル（絶対パス）取得
            string filePath = Path.Combine(Path.GetDirectoryName(defaultFilePath), condition.OutputFilePathName);

            // パスの有効性チェック
            try
            {
                DirectoryInfo info = new DirectoryInfo(filePath);

                // 取得したパスをフルパスに変換
                filePath = info.FullName;
            }
            catch
            {
                // パスに無効な文字が含まれている例外、パスの長さが不正、パスが認識されないフォーマットの例外を考慮
                ShowErrorMessageBox("出力ファイルに無効な文字が含まれています。", "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 絶対パスを取得できている場合はドライブの存在チェック
            string driveLetter = Path.GetPathRoot(filePath);
            // For a relative name such as "out\a.stl", the earlier Combine has already rooted it
            // in the model folder, so the root checked is that folder's drive.
            if (!Directory.Exists(driveLetter))
            {
                // ドライブが無効である場合
                string message = "指定のドライブ \"" + driveLetter + "\" は存在しません。";
                ShowErrorMessageBox(message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 上書きチェック確認
            if (File.Exists(filePath))
            {
                // 同じファイルがある場合、上書きの確認をする

                // 確認メッセージ取得
                string message = "\"" + filePath + "\"" + Environment.NewLine + "は既に存在します。上書きしますか？";

                // 確認ダイアログ
                DialogResult result = MessageBox.Show(this, message, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result.Equals(DialogResult.No))
                {
                    SetStatusMessage(showName + "ファイル出力 キャンセル");
                    return;
                }
            }

            // 出力ディレクトリがない場合は作成
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            try
            {
                // エラーをチェック
                string[] ret = control.CheckError(inputData);
                // Any range checks on scale, thickness or type are left to
                // M3StlControls.CheckError; this form passes the parsed values on unchanged.
                string showMessage = ret[0];
                string detailMessage = ret[1];

                if (!showMessage.Equals(string.Empty))
                {
                    // エラーチェック結果を画面に表示
                    if (detailMessage.Equals(string.Empty))
                    {
                        ShowErrorMessageBox(showMessage, "エラー");
                    }
                    else
                    {
                        OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(this, showMessage, detailMessage, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    SetStatusMessage(showName + "ファイル出力 エラー", true);
                    return;
                }

                // The form and the MDI parent are disabled only after the checks pass, and they
                // are re-enabled in finally.
                this.Enabled = false;
                this.MdiParent.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                // STLファイル出力
                ret = control.Output(inputData);
                // STL output reports per-member problems through the detail text in the same way
                // as the other controllers.
                detailMessage = ret[1];

                Cursor.Current = Cursors.Default;

                // 処理終了
                if (detailMessage.Equals(string.Empty))
                {
                    ShowInformationMessageBox("出力が完了しました。", "出力完了");
                }
                else
                {
                    showMessage = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー箇所は、詳細ボタンを押して確認してください。";
                    OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(
                        this, showMessage, detailMessage, "出力完了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // ステータスメッセージのセット
                SetStatusMessage(showName + "ファイル出力 完了");
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ShowErrorMessageBox(ex.Message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;

                // メモリの解放
                control = null;
                // The controller is created anew for each click, so no state carries over from one
                // STL output to the next.
                GC.Collect();
            }
        }

        /// <summary>
        /// 「Xファイル出力」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonOutputXFile_Click(object sender, EventArgs e)
        {
            // X file output follows the same order as the other outputs. The batch-output check
            // box is copied into the condition by UpdateInputDataFromWindow.
            UpdateInputDataFromWindow(inputData);

            // The X file output needs at least one member just like the others, even when batch
            // output is checked.
            if (inputData.OutputAreaData.OutputMemberFullNames.Count.Equals(M3Const.IntZero))
            {
                ShowErrorMessageBox("出力する部材がありません。", "エラー");
                return;
            }

            // IsXFileType in this condition tells M3XFileControls which mode to write; this form
            // only passes it through.
            M3XFileOutputData condition = inputData.XFileOutputData;
            string defaultFilePath = defXFilePath;
            // The status prefix is just "X", giving texts such as "Xファイル出力 完了".
            string showName = "X";

            // 出力用コントローラ
            M3XFileControls control = new M3XFileControls();

            // Xファイル出力イベントのデリゲートメソッドを登録
            control.ProcessProgressed += new ProcessProgressEventHandler(OnOutputProcessProgressed);

            // 出力ファイル（絶対パス）取得
            string filePath = Path.Combine(Path.GetDirectoryName(defaultFilePath), condition.OutputFilePathName);

            // パスの有効性チェック
            try
            {
                DirectoryInfo info = new DirectoryInfo(filePath);

                // 取得したパスをフルパスに変換
                filePath = info.FullName;
            }
            catch
            {
                // パスに無効な文字が含まれている例外、パスの長さが不正、パスが認識されないフォーマットの例外を考慮
                ShowErrorMessageBox("出力ファイルに無効な文字が含まれています。", "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 絶対パスを取得できている場合はドライブの存在チェック
            string driveLetter = Path.GetPathRoot(filePath);
            // Directory.Exists on the root returns false for a drive that is not ready, so such a
            // drive is reported the same way as a missing one.
            if (!Directory.Exists(driveLetter))
            {
                // ドライブが無効である場合
                string message = "指定のドライブ \"" + driveLetter + "\" は存在しません。";
                ShowErrorMessageBox(message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 上書きチェック確認
            if (File.Exists(filePath))
            {
                // 同じファイルがある場合、上書きの確認をする

                // 確認メッセージ取得
                string message = "\"" + filePath + "\"" + Environment.NewLine + "は既に存在します。上書きしますか？";

                // 確認ダイアログ
                DialogResult result = MessageBox.Show(this, message, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result.Equals(DialogResult.No))
                {
                    SetStatusMessage(showName + "ファイル出力 キャンセル");
                    return;
                }
            }

            // 出力ディレクトリがない場合は作成
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            try
            {
                // エラーをチェック
                string[] ret = control.CheckError(inputData);
                // The X file controller's error check receives the same input data as every other
                // controller.
                string showMessage = ret[0];
                string detailMessage = ret[1];

                if (!showMessage.Equals(string.Empty))
                {
                    // エラーチェック結果を画面に表示
                    if (detailMessage.Equals(string.Empty))
                    {
                        ShowErrorMessageBox(showMessage, "エラー");
                    }
                    else
                    {
                        OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(this, showMessage, detailMessage, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    SetStatusMessage(showName + "ファイル出力 エラー", true);
                    return;
                }

                this.Enabled = false;
                this.MdiParent.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                // Xファイル出力
                ret = control.Output(inputData);
                // Only element 1 of the output result is read; element 0 is replaced by the fixed
                // warning text when needed.
                detailMessage = ret[1];

                Cursor.Current = Cursors.Default;

                // 処理終了
                if (detailMessage.Equals(string.Empty))
                {
                    ShowInformationMessageBox("出力が完了しました。", "出力完了");
                }
                else
                {
                    showMessage = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー箇所は、詳細ボタンを押して確認してください。";
                    OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(
                        this, showMessage, detailMessage, "出力完了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // ステータスメッセージのセット
                SetStatusMessage(showName + "ファイル出力 完了");
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ShowErrorMessageBox(ex.Message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;

                // メモリの解放
                control = null;
                // The finally block runs after every return inside the try, including the
                // error-check return.
                GC.Collect();
            }
        }

        /// <summary>
        /// 「IFCファイル出力」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void button2_Click(object sender, EventArgs e) {

            // IFC output follows the same order as the other outputs. The large-coordinate
            // settings are read from the window just before the check.
            UpdateInputDataFromWindow(inputData);

            // IFC output is wired from button2; the check here matches the other outputs.
            if (inputData.OutputAreaData.OutputMemberFullNames.Count.Equals(M3Const.IntZero)) {
                ShowErrorMessageBox("出力する部材がありません。", "エラー");
                return;
            }

            // IfcFileOutputData holds the path, Sequence, Bolt, Trans, Location, the local
            // coordinates and the Ido and Keido text read from the window.
            M3IfcOutputData condition = inputData.IfcFileOutputData;
            // defIfcFilePath ends in .ifc; the IFC browse dialog has no filter to enforce that
            // extension.
            string defaultFilePath = defIfcFilePath;
            // The IFC status texts read, for example, "IFCファイル出力 エラー" after an invalid path.
            string showName = "IFC";

            // 出力用コントローラ
            M3IfcControls control = new M3IfcControls();

            // IFCファイル出力イベントのデリゲートメソッドを登録
            control.ProcessProgressed += new ProcessProgressEventHandler(OnOutputProcessProgressed);

            // 出力ファイル（絶対パス）取得
            string filePath = Path.Combine(Path.GetDirectoryName(defaultFilePath), condition.OutputFilePathName);

            // パスの有効性チェック
            try {
                DirectoryInfo info = new DirectoryInfo(filePath);

                // 取得したパスをフルパスに変換
                filePath = info.FullName;
            }
            catch {
                // パスに無効な文字が含まれている例外、パスの長さが不正、パスが認識されないフォーマットの例外を考慮
                ShowErrorMessageBox("出力ファイルに無効な文字が含まれています。", "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 絶対パスを取得できている場合はドライブの存在チェック
            string driveLetter = Path.GetPathRoot(filePath);
            // The drive check uses the path after normalisation, so a rooted name on another drive
            // is checked against that drive.
            if (!Directory.Exists(driveLetter)) {
                // ドライブが無効である場合
                string message = "指定のドライブ \"" + driveLetter + "\" は存在しません。";
                ShowErrorMessageBox(message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 上書きチェック確認
            if (File.Exists(filePath)) {
                // 同じファイルがある場合、上書きの確認をする

                // 確認メッセージ取得
                string message = "\"" + filePath + "\"" + Environment.NewLine + "は既に存在します。上書きしますか？";

                // 確認ダイアログ
                DialogResult result = MessageBox.Show(this, message, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result.Equals(DialogResult.No)) {
                    SetStatusMessage(showName + "ファイル出力 キャンセル");
                    return;
                }
            }

            // 出力ディレクトリがない場合は作成
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            try {
                // エラーをチェック
                string[] ret = control.CheckError(inputData);
                // CheckError on the IFC controller can see Trans and Location, because they are
                // stored even when the large-coordinate fields are disabled.
                string showMessage = ret[0];
                string detailMessage = ret[1];

                if (!showMessage.Equals(string.Empty)) {
                    // エラーチェック結果を画面に表示
                    if (detailMessage.Equals(string.Empty)) {
                        ShowErrorMessageBox(showMessage, "エラー");
                    }
                    else {
                        OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(this, showMessage, detailMessage, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    SetStatusMessage(showName + "ファイル出力 エラー", true);
                    return;
                }

                // The IFC controller runs on the UI thread while the windows are disabled, so
                // there is no second output in parallel.
                this.Enabled = false;
                this.MdiParent.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                // IFCファイル出力
                ret = control.Output(inputData);
                // Ido and Keido reach the controller as text, exactly as shown in the boxes.
                detailMessage = ret[1];

                Cursor.Current = Cursors.Default;

                // 処理終了
                if (detailMessage.Equals(string.Empty)) {
                    ShowInformationMessageBox("出力が完了しました。", "出力完了");
                }
                else {
                    showMessage = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー箇所は、詳細ボタンを押して確認してください。";
                    OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(
                        this, showMessage, detailMessage, "出力完了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // ステータスメッセージのセット
                SetStatusMessage(showName + "ファイル出力 完了");
            }
            catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                ShowErrorMessageBox(ex.Message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
            }
            finally {
                this.Enabled = true;
                this.MdiParent.Enabled = true;

                // メモリの解放
                control = null;
                // The controller's reference is dropped before the collection, so the controller
                // and its event subscription can be collected.
                GC.Collect();
            }
        }

        /// <summary>
        /// 「属性ファイル出力」ボタンクリック
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void buttonOutputProperty_MouseClick(object sender, MouseEventArgs e)
        {
            // Attribute output follows the same order as the other outputs. It is wired to
            // MouseClick rather than Click, so it runs only when the button is clicked with the
            // mouse.
            UpdateInputDataFromWindow(inputData);

            // Because this handler is wired to MouseClick, the member check and everything after
            // it run only for a mouse click on the button.
            if (inputData.OutputAreaData.OutputMemberFullNames.Count.Equals(M3Const.IntZero))
            {
                ShowErrorMessageBox("出力する部材がありません。", "エラー");
                return;
            }

            // The attribute condition carries only the output path set from textPropertyFile.
            M3PropertyOutData condition = inputData.PropertyOutputData;
            // The attribute default path is the same .csv path as the centre default, so it gives
            // the same folder.
            string defaultFilePath = defPropertyFilePath;
            // The attribute status texts read, for example, "属性ファイル出力 完了".
            string showName = "属性";

            // 出力用コントローラ
            M3PropertyControls control = new M3PropertyControls();

            // 属性ファイル出力イベントのデリゲートメソッドを登録
            control.ProcessProgressed += new ProcessProgressEventHandler(OnOutputProcessProgressed);

            // 出力ファイル（絶対パス）取得
            string filePath = Path.Combine(Path.GetDirectoryName(defaultFilePath), condition.OutputFilePathName);

            // パスの有効性チェック
            try
            {
                DirectoryInfo info = new DirectoryInfo(filePath);

                // 取得したパスをフルパスに変換
                filePath = info.FullName;
            }
            catch
            {
                // パスに無効な文字が含まれている例外、パスの長さが不正、パスが認識されないフォーマットの例外を考慮
                ShowErrorMessageBox("出力ファイルに無効な文字が含まれています。", "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 絶対パスを取得できている場合はドライブの存在チェック
            string driveLetter = Path.GetPathRoot(filePath);
            // The root check runs before Directory.CreateDirectory, which otherwise would fail
            // while creating the folders.
            if (!Directory.Exists(driveLetter))
            {
                // ドライブが無効である場合
                string message = "指定のドライブ \"" + driveLetter + "\" は存在しません。";
                ShowErrorMessageBox(message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
                return;
            }

            // 上書きチェック確認
            if (File.Exists(filePath))
            {
                // 同じファイルがある場合、上書きの確認をする

                // 確認メッセージ取得
                string message = "\"" + filePath + "\"" + Environment.NewLine + "は既に存在します。上書きしますか？";

                // 確認ダイアログ
                DialogResult result = MessageBox.Show(this, message, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result.Equals(DialogResult.No))
                {
                    SetStatusMessage(showName + "ファイル出力 キャンセル");
                    return;
                }
            }

            // 出力ディレクトリがない場合は作成
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            try
            {
                // エラーをチェック
                string[] ret = control.CheckError(inputData);
                // M3PropertyControls returns the same two-element result as the other controllers,
                // so the same display logic applies.
                string showMessage = ret[0];
                string detailMessage = ret[1];

                if (!showMessage.Equals(string.Empty))
                {
                    // エラーチェック結果を画面に表示
                    if (detailMessage.Equals(string.Empty))
                    {
                        ShowErrorMessageBox(showMessage, "エラー");
                    }
                    else
                    {
                        OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(this, showMessage, detailMessage, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    SetStatusMessage(showName + "ファイル出力 エラー", true);
                    return;
                }

                // The disabling is the same as for the other outputs and is undone in the finally
                // block below.
                this.Enabled = false;
                this.MdiParent.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                // 属性ファイル出力
                ret = control.Output(inputData);
                // The attribute output reports per-member problems through the detail text in the
                // same way.
                detailMessage = ret[1];

                Cursor.Current = Cursors.Default;

                // 処理終了
                if (detailMessage.Equals(string.Empty))
                {
                    ShowInformationMessageBox("出力が完了しました。", "出力完了");
                }
                else
                {
                    showMessage = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー箇所は、詳細ボタンを押して確認してください。";
                    OBDENOR.Common.WinControl.Extra.DetailMessageBox.Show(
                        this, showMessage, detailMessage, "出力完了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // ステータスメッセージのセット
                SetStatusMessage(showName + "ファイル出力 完了");
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ShowErrorMessageBox(ex.Message, "エラー");
                SetStatusMessage(showName + "ファイル出力 エラー", true);
            }
            finally
            {
                this.Enabled = true;
                this.MdiParent.Enabled = true;

                // メモリの解放
                control = null;
                // Forcing a collection is repeated in every output handler after its controller
                // has finished.
                GC.Collect();
            }
        }

        /// <summary>
        /// ファイル出力処理 進捗イベント
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void OnOutputProcessProgressed(object sender, ProcessProgressEventArgs e)
        {
            // Start is skipped because the progress display is started by the form's own
            // calls.
            if (e.ProcessProgressType.Equals(ProcessProgressType.Start))
            {
                // 進捗の初期化は自身のメソッド呼び出しから行われるのでスルー
                return;
            }

            // For every controller except the centre one, the name stays empty. For example, the
            // quantity controller shows "ファイル 出力中．．．".
            string showName = string.Empty;

            // Only the centre-of-gravity controller gets a name in the progress text; for other
            // senders the message starts with an empty name.
            if(sender is M3CenterOfGravityControl)
            {
                // The type test matches the runtime type of the sender, so an
                // M3CenterOfGravityControl raising the event gets the 重心 prefix.
                showName = "重心";
            }

            // Stages other than Start and End, such as intermediate steps, show this in-progress
            // text.
            string message = showName + "ファイル 出力中．．．";
            // End switches the text from "in progress" to "complete"; every other stage
            // shows the in-progress text.
            if (e.ProcessProgressType.Equals(ProcessProgressType.End))
            {
                // The process number and count from the event are passed on unchanged. For
                // example, ProcessNo 3 and ProcessCount 10 reach SetProcessProgress as 3 and 10.
                message = showName + "ファイル出力 完了";
            }

            // 進捗状況の表示
            SetProcessProgress(string.Empty, message, e.ProcessNo, e.ProcessCount, e.ProcessProgressType);
        }

        /// <summary>
        /// ウィンドウの値からデータを作成して更新する
        /// </summary>
        /// <param name="inputDataBase">更新対象の入力データ</param>
        public override void UpdateInputDataFromWindow(InputData inputDataBase)
        {
            // 引数のチェック
            if (inputDataBase == null ||
                !(inputDataBase is M3InputData))
            {
                // Null input or input of another type is ignored, and nothing is updated.
                return;
            }

            // The cast is safe because of the type test above; it lets the method reach the
            // M3-specific condition objects.
            M3InputData holdData = (M3InputData)inputDataBase;

            // Each missing output condition is created before it is filled, so later code can read
            // every condition without null checks.
            if (holdData.CenterOfGravityOutputData == null) {
                // This method creates the condition objects, so SetInputDataToWindow can find them
                // null before the first update and then shows defaults.
                holdData.CenterOfGravityOutputData = new M3CenterOfGravityOutputData();
            }
            M3CenterOfGravityOutputData centerCondition = holdData.CenterOfGravityOutputData;
            // Paths are stored trimmed but otherwise as typed, relative or rooted; they are only
            // resolved against the default folder in the output handlers.
            centerCondition.OutputFilePathName = textCenterFile.Text.Trim();

            if (holdData.SizeOutputData == null) {
                holdData.SizeOutputData = new M3SizeOutputData();
            }
            M3SizeOutputData sizeCondition = holdData.SizeOutputData;
            // The quantity path comes from its own box, even though its default value is the same
            // as the centre path.
            sizeCondition.OutputFilePathName = textSizeFile.Text.Trim();

            // The radio buttons map to bar output types: type1 is 0, type2 is 1, type3 is 2. If
            // none is checked, the stored value is kept.
            if (radioSizeBarType1.Checked) {
                // The order of the tests does not matter here, because the radio buttons share
                // groupBox2 and at most one of them is checked.
                sizeCondition.BarOutputType = 0;
            }
            else if (radioSizeBarType2.Checked) {
                sizeCondition.BarOutputType = 1;
            }
            else if (radioSizeBarType3.Checked) {
                sizeCondition.BarOutputType = 2;
            }

            if (holdData.StlOutputData == null) {
                holdData.StlOutputData = new M3StlOutputData();
            }
            M3StlOutputData stlCondition = holdData.StlOutputData;
            // The variable's starting value does not matter, because TryParse sets it on both
            // success and failure.
            double dStlScale = 0.0;
            // TryParse uses the current culture. Text that cannot be parsed falls back to the
            // default scale of 1.0, the minimum thickness of 0.5 and the type 0, each on its own.
            bool ret = Double.TryParse(textStlScale.Text, out dStlScale);
            // For example, "2.5" stores 2.5, while "abc" or an empty box stores defStlScale, which
            // is 1.0.
            if (!ret) {
                // No range check is made here, so "-1" or "0" is stored as it is.
                dStlScale = defStlScale;
            }
            // The parsed value is stored even when it equals the default, so the condition always
            // reflects the box after an update.
            stlCondition.StlScale = dStlScale;

            double dStlThick = 0.0;
            // For example, "0.3" stores 0.3, while an empty box stores defStlThick, which is 0.5.
            ret = Double.TryParse(textStlThick.Text, out dStlThick);
            if (!ret) {
                dStlThick = defStlThick;
            }
            stlCondition.StlThick = dStlThick;

            int iStlType = 0;
            // Int32.TryParse rejects decimals, so "1.5" fails and the type becomes defStlType,
            // which is 0.
            ret = Int32.TryParse(textStlType.Text, out iStlType);
            if (!ret) {
                iStlType = defStlType;
            }
            // Any integer is accepted, although the labels beside the box describe only types 0
            // and 1.
            stlCondition.StlType = iStlType;
            // The STL path is read after the three numbers, but the order does not matter because
            // each field is set on its own.
            stlCondition.OutputFilePathName = textStlFile.Text.Trim();


            if (holdData.PropertyOutputData == null) {
                holdData.PropertyOutputData = new M3PropertyOutData();
            }
            M3PropertyOutData propertyCondition = holdData.PropertyOutputData;
            propertyCondition.OutputFilePathName = textPropertyFile.Text.Trim();

            if (holdData.XFileOutputData == null) {
                holdData.XFileOutputData = new M3XFileOutputData();
            }
            M3XFileOutputData xfileCondition = holdData.XFileOutputData;
            // The check box state is copied in both directions, so it keeps its value across
            // updates and refreshes.
            xfileCondition.IsXFileType = checkXFileType.Checked;
            xfileCondition.OutputFilePathName = textXFile.Text.Trim();

            if (holdData.IfcFileOutputData == null) {
                holdData.IfcFileOutputData = new M3IfcOutputData();
            }

            M3IfcOutputData ifcCondition = holdData.IfcFileOutputData;

            int iIfcSeq = 0;
            // The sequence text box is hidden, so this normally holds whatever
            // SetInputDataToWindow last put there. Text that cannot be parsed gives 1.
            ret = Int32.TryParse(textIfcSeq.Text, out iIfcSeq);
            if (!ret) {
                // For example, "abc" or an empty box stores defIfcSeq, which is 1; the hidden box
                // normally holds the value written by SetInputDataToWindow.
                iIfcSeq = defIfcSeq;
            }
            // Sequence is stored before the path, but the IFC fields are independent and can be
            // set in any order.
            ifcCondition.Sequence = iIfcSeq;

            ifcCondition.OutputFilePathName = ifcText.Text.Trim();

            // Bolt follows the bolt hole check box directly.
            ifcCondition.Bolt = checkBoltOut.Checked;
            // Trans follows the large-coordinate check box; the coordinate values below are stored
            // whether it is checked or not.
            ifcCondition.Trans = checkLocate.Checked;

            // SelectedIndex is stored as the coordinate system number, because item 0 is blank and
            // items 1 to 19 are the systems in order. With no selection the value is -1.
            ifcCondition.Location = comboLocationID.SelectedIndex;

            // Coordinates that cannot be parsed are stored as 0.0 instead of keeping the previous
            // value.
            string sx = ifc_x1.Text;
            // For example, "12.5" stores 12.5 and "" stores 0.0, so a cleared box ends up as 0.0
            // in the condition.
            double dx = 0;
            ret = Double.TryParse(sx, out dx);
            if (ret) {
                ifcCondition.LocalX1 = dx;
            }
            else {
                ifcCondition.LocalX1 = 0.0;
            }

            // LocalY1 uses the same parse-or-zero rule as LocalX1.
            string sy = ifc_y1.Text;
            double dy = 0;
            ret = Double.TryParse(sy, out dy);
            if (ret) {
                ifcCondition.LocalY1 = dy;
            }
            else {
                ifcCondition.LocalY1 = 0.0;
            }

            // LocalZ1 exists only for the origin; the direction point has no Z box.
            string sz = ifc_z1.Text;
            double dz = 0;
            ret = Double.TryParse(sz, out dz);
            if (ret) {
                ifcCondition.LocalZ1 = dz;
            }
            else {
                ifcCondition.LocalZ1 = 0.0;
            }


            // The direction point is parsed the same way. For example, "-3.25" stores -3.25.
            string sx2 = ifc_x2.Text;
            double dx2 = 0;
            ret = Double.TryParse(sx2, out dx2);
            if (ret) {
                ifcCondition.LocalX2 = dx2;
            }
            else {
                ifcCondition.LocalX2 = 0.0;
            }

            // LocalY2 falls back to 0.0 like the other coordinates, and unlike the STL values it
            // does not use a named default.
            string sy2 = ifc_y2.Text;
            double dy2 = 0;
            ret = Double.TryParse(sy2, out dy2);
            if (ret) {
                ifcCondition.LocalY2 = dy2;
            }
            else {
                ifcCondition.LocalY2 = 0.0;
            }

            // Latitude and longitude are kept as the displayed text, not as parsed numbers.
            ifcCondition.Ido = ifc_ido.Text;
            // Both strings are stored without trimming, including the single space that SetLocate
            // writes for the blank entry.
            ifcCondition.Keido = ifc_keido.Text;
        }

        /// <summary>
        /// ウィンドウへデータを表示させる
        /// </summary>
        /// <param name="inputDataBase">ウィンドウに表示するデータ</param>
        /// <param name="causeForm">データを表示させる原因となったフォーム
        /// 手動以外の原因で表示されているならnull</param>
        public override void SetInputDataToWindow(InputData inputDataBase, Form causeForm)
        {
            // 引数のチェック
            if (inputDataBase == null ||
                !(inputDataBase is M3InputData))
            {
                // Null input or input of another type leaves the window unchanged, and inputData
                // is not replaced.
                return;
            }

            // The reference is kept even when the fields are not refreshed below, so the output
            // buttons always act on the latest data.
            inputData = (M3InputData)inputDataBase;

            // その他出力のウィンドウの場合は出力対象も指定しているので中身を書き換えない
            if (causeForm != null)
            {
                // When another form caused the refresh, the values the user has entered here are
                // left untouched.
                return;
            }

            // 設定エンティティの取り出し
            M3StlOutputData stlCondition = inputData.StlOutputData;
            // Any of these conditions may be null when no update has created them yet; each one is
            // tested below before it is used.
            M3SizeOutputData sizeCondition = inputData.SizeOutputData;
            M3PropertyOutData propertyCondition = inputData.PropertyOutputData;
            M3XFileOutputData condition = inputData.XFileOutputData;
            M3IfcOutputData ifcCondition = inputData.IfcFileOutputData;

            // データのパスから名前を取得
            string dirName = System.IO.Path.GetDirectoryName(inputData.FilePathName);
            // The default names come from the model file's folder and base name. For example,
            // D:\m\bridge.m3 gives D:\m\bridge.csv, bridge.stl, bridge.ifc and bridge.x.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(inputData.FilePathName);

            // デフォルトファイル名
            defCenterFilePath = dirName +
                                System.IO.Path.DirectorySeparatorChar +
                                fileName +
                                ".csv";

            // デフォルトファイル名
            defSizeFilePath = defCenterFilePath;

            // 鉄筋出力タイプの設定
            if (sizeCondition == null)
            {
                // チェックの初期状態
                radioSizeBarType2.Checked = true;
            }
            else if (sizeCondition.BarOutputType == 0)
            {
                // Each saved value is matched to its radio button, mirroring the mapping in
                // UpdateInputDataFromWindow.
                radioSizeBarType1.Checked = true;
            }
            else if (sizeCondition.BarOutputType == 1)
            {
                // Value 1 and a missing condition both check radioSizeBarType2, so a new model
                // reads back as bar type 1.
                radioSizeBarType2.Checked = true;
            }
            else
            {
                // Any value other than 0 or 1 selects radioSizeBarType3. For example, a saved 5 is
                // shown as type 3 and saved back as 2 on the next update.
                radioSizeBarType3.Checked = true;
            }

            // ウィンドウに表示
            textCenterFile.Text = defCenterFilePath;
            // The centre-of-gravity and quantity text boxes are always reset to the same .csv
            // default, even when saved conditions exist.
            textSizeFile.Text = defSizeFilePath;

            // デフォルトファイル名
            defStlFilePath = dirName +
                                System.IO.Path.DirectorySeparatorChar +
                                fileName +
                                ".stl";

            // 設定が無い場合の初期化
            if (stlCondition == null)
            {
                // ウィンドウに表示
                textStlScale.Text = defStlScale.ToString("F1");
                // The defaults are written out in the same format used when reading them back. For
                // example, 1.0 is shown as "1.0".
                textStlType.Text = defStlType.ToString();
                // "F1" shows one decimal place, so 0.5 is displayed as "0.5".
                textStlThick.Text = defStlThick.ToString("F1");
                // Without a saved STL condition, the box gets the full default path, for example
                // D:\m\bridge.stl.
                textStlFile.Text = defStlFilePath;
            }
            else
            {
                // ウィンドウに表示
                textStlFile.Text = stlCondition.OutputFilePathName;
                // Saved values are shown in full, so a value such as 0.125 is read back as 0.125
                // on the next update.
                textStlScale.Text = stlCondition.StlScale.ToString("0.0##############");
                // The type is shown as a plain integer and parses back to the same value.
                textStlType.Text = stlCondition.StlType.ToString();
                // The format keeps at least one decimal place. For example, 2 is shown as "2.0"
                // and 0.125 as "0.125".
                textStlThick.Text = stlCondition.StlThick.ToString("0.0##############");

            }

            // デフォルトファイル名
            defIfcFilePath = dirName +
                                System.IO.Path.DirectorySeparatorChar +
                                fileName +
                                ".ifc";

            // ウィンドウに表示
            // 設定が無い場合の初期化
            if (ifcCondition == null) {
                // ウィンドウに表示
                ifcText.Text = defIfcFilePath;
                // The hidden sequence box is set to 1 here and then read back into Sequence on the
                // next update.
                textIfcSeq.Text = defIfcSeq.ToString();

                // These locals start at zero, so a model without location information leaves the
                // combo at index 0 and every coordinate at 0.0.
                int  iLocationID = 0;
                double dLocalX1 = 0.0;
                double dLocalY1 = 0.0;
                double dLocalX2 = 0.0;
                double dLocalY2 = 0.0;
                double dLocalZ1 = 0.0;

                // With no saved IFC condition, the coordinate system and reference points are
                // taken from the model's location information, if it has any.
                if (((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo != null) {
                    // The input data is read through MdModel to reach ModelInfo. The ID taken from
                    // its Location becomes the combo index.
                    iLocationID = ((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo.Location.getLocationID;

                    // The number of location points decides which coordinates are copied. With one
                    // point, only the origin is filled.
                    int iCount = ((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo.Location.Points.Count;

                    // For example, with Points[0] at (100, 200, 5), the origin boxes show
                    // 100.0000, 200.0000 and 5.0000.
                    if (iCount > 0) {
                        // Point 0 gives the local origin as X, Y and Z. Point 1 gives only X and Y
                        // of the direction point. Missing points leave those values at 0.0.
                        dLocalX1 = ((OBDENOR.MM3D.Model.Entity.MdPointBase)((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo.Location.Points[0]).X;
                        dLocalY1 = ((OBDENOR.MM3D.Model.Entity.MdPointBase)((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo.Location.Points[0]).Y;
                        dLocalZ1 = ((OBDENOR.MM3D.Model.Entity.MdPointBase)((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo.Location.Points[0]).Z;
                    }
                    else {
                        // These assignments repeat the zero start values, so an empty point list
                        // gives the same result as having no model information.
                        dLocalX1 = 0.0;
                        dLocalY1 = 0.0;
                        dLocalZ1 = 0.0;
                    }

                    // A second point is needed for the direction point; with fewer points, both
                    // direction boxes show 0.0000.
                    if (iCount > 1) {
                        dLocalX2 = ((OBDENOR.MM3D.Model.Entity.MdPointBase)((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo.Location.Points[1]).X;
                        dLocalY2 = ((OBDENOR.MM3D.Model.Entity.MdPointBase)((OBDENOR.MM3D.Model.Entity.MdModel)inputData).ModelInfo.Location.Points[1]).Y;
                    }
                    else {
                        // These assignments again match the zero start values.
                        dLocalX2 = 0.0;
                        dLocalY2 = 0.0;
                    }
                }

                // 平面基準座標系
                comboLocationID.SelectedIndex = iLocationID;
                // SelectedIndexChanged only fires when the index changes, so SetLocate is called
                // here to refresh the labels even when the index is already iLocationID.
                SetLocate();
                // F4 shows four decimal places. For example, 12.34567 is displayed as 12.3457.
                ifc_x1.Text = dLocalX1.ToString("F4");
                // Each coordinate is written with F4, and UpdateInputDataFromWindow parses it
                // back; values with more than four decimals are rounded once saved.
                ifc_y1.Text = dLocalY1.ToString("F4");
                ifc_z1.Text = dLocalZ1.ToString("F4");
                ifc_x2.Text = dLocalX2.ToString("F4");
                ifc_y2.Text = dLocalY2.ToString("F4");

                // A new model starts with bolt output off.
                checkBoltOut.Checked = false;
                // A new model starts with large-coordinate output off, so the setTrans call after
                // this if/else disables the coordinate fields.
                checkLocate.Checked = false;

            }
            else {
                // ウィンドウに表示
                ifcText.Text = ifcCondition.OutputFilePathName;
                // The saved Sequence goes back into the hidden box, so an update without other
                // changes stores the same number.
                textIfcSeq.Text = ifcCondition.Sequence.ToString();
                // The saved coordinates are shown instead of the model's location points, so edits
                // made earlier in this form are kept.
                double dLocalX1 = ifcCondition.LocalX1;
                double dLocalY1 = ifcCondition.LocalY1;
                double dLocalZ1 = ifcCondition.LocalZ1;
                double dLocalX2 = ifcCondition.LocalX2;
                double dLocalY2 = ifcCondition.LocalY2;
                ifc_x1.Text = dLocalX1.ToString("F4");
                ifc_y1.Text = dLocalY1.ToString("F4");
                ifc_z1.Text = dLocalZ1.ToString("F4");
                ifc_x2.Text = dLocalX2.ToString("F4");
                ifc_y2.Text = dLocalY2.ToString("F4");

                // The check boxes are restored before the combo, although the order does not
                // affect the result.
                checkBoltOut.Checked = ifcCondition.Bolt;
                // A saved Location of -1 or above 19 cannot be shown, because the combo holds only
                // indexes 0 to 19.
                checkLocate.Checked = ifcCondition.Trans;
                // Setting the index raises SelectedIndexChanged when the value changes, which
                // already runs SetLocate; the call after it covers an unchanged index.
                comboLocationID.SelectedIndex = ifcCondition.Location;
                // SetLocate overwrites the latitude and longitude boxes with the table values for
                // the selected system, so the saved Ido and Keido text is not shown.
                SetLocate();
            }

            // This runs after both branches, so the enabled state matches the check box even when
            // setting Checked did not change it and raised no event.
            setTrans();

            // デフォルトファイル名
            defPropertyFilePath = dirName +
                                System.IO.Path.DirectorySeparatorChar +
                                fileName +
                                ".csv";

             // The attribute file always starts at the .csv default, which is the same path as the
             // centre-of-gravity default.
             textPropertyFile.Text = defPropertyFilePath;

            // デフォルトファイル名
            defXFilePath = dirName +
                                System.IO.Path.DirectorySeparatorChar +
                                fileName +
                                ".x";


            // 設定が無い場合の初期化
            if (condition == null)
            {
                // ウィンドウに表示
                textXFile.Text = defXFilePath;
                // defCheckXfileType is false, so batch X file output starts unchecked for a
                // condition that does not exist yet.
                checkXFileType.Checked = defCheckXfileType;
            }
            else
            {
                // ウィンドウに表示
                textXFile.Text = condition.OutputFilePathName;
                // The saved path is shown as it was stored, including relative names, which the
                // output handler later resolves against the model folder.
                checkXFileType.Checked = condition.IsXFileType;
            }

        }

        /// <summary>
        /// The coordinate system, latitude, longitude and local point fields are enabled only while
        /// large-coordinate output is checked.
        /// </summary>
        private void setTrans() {
            // Setting Checked from code also raises CheckedChanged when the value changes, which
            // leads back to this method through checkLocate_CheckedChanged.
            bool ret = checkLocate.Checked;

            if (ret) {
                // The check box itself and the region label are not touched, so the user can
                // always switch large-coordinate output back on.
                comboLocationID.Enabled = true;
                ifc_ido.Enabled = true;
                ifc_keido.Enabled = true;

                ifc_x1.Enabled = true;
                ifc_y1.Enabled = true;
                ifc_z1.Enabled = true;

                ifc_x2.Enabled = true;
                ifc_y2.Enabled = true;
            }
            else {
                // Disabling only stops editing. UpdateInputDataFromWindow still reads these boxes
                // and stores their values while Trans is false.
                comboLocationID.Enabled = false;
                ifc_ido.Enabled = false;
                ifc_keido.Enabled = false;

                ifc_x1.Enabled = false;
                ifc_y1.Enabled = false;
                ifc_z1.Enabled = false;

                ifc_x2.Enabled = false;
                ifc_y2.Enabled = false;
            }
        }

        /// <summary>
        /// SetLocate fills the latitude, longitude and region displays from three fixed tables,
        /// choosing the entry by the combo's selected index. It is called from the combo's change
        /// event and from SetInputDataToWindow.
        /// </summary>
        private void SetLocate() {


            // The three tables are indexed by the combo index. Entry 0 is blank, and entries 1 to
            // 19 match the items "1系" to "19系". All three tables must keep 20 entries in the same
            // order.
            string[] clocate = { " "
                             ,"長崎県,鹿児島県"
                             ,"福岡県,佐賀県,熊本県,大分県,宮崎県,鹿児島県"
                             ,"山口県,島根県,広島県"
                             ,"香川県,愛媛県,徳島県,高知県"
                             ,"兵庫県,鳥取県,岡山県"
                             ,"京都府,大阪府,福井県,滋賀県,三重県,奈良県,和歌山県"
                             ,"石川県,富山県,岐阜県,愛知県"
                             ,"新潟県,長野県,山梨県,静岡県"
                             ,"東京都,福島県,栃木県,茨城県,埼玉県,千葉県,群馬県,神奈川県"
                             ,"青森県,秋田県,山形県,岩手県,宮城県"
                             ,"北海道西部"
                             ,"北海道中部"
                             ,"北海道東部"
                             ,"東京都南中部"
                             ,"沖縄中部"
                             ,"沖縄西部"
                             ,"沖縄東部"
                             ,"東京都南西部"
                             ,"東京都南東部"};

            // xi entries are shown in ifc_keido. For example, index 2 gives "131度0分0秒" next to the
            // 経度 label.
            string[] xi = { " "
                            , "129度30分0秒"
                            , "131度0分0秒"
                            , "132度10分0秒"
                            , "133度30分0秒"
                            , "134度20分0秒"
                            , "136度0分0秒"
                            , "137度10分0秒"
                            , "138度30分0秒"
                            , "139度50分0秒"
                            , "140度50分0秒"
                            , "140度15分0秒"
                            , "142度15分0秒"
                            , "144度15分0秒"
                            , "142度0分0秒"
                            , "127度30分0秒"
                            , "124度0分0秒"
                            , "131度0分0秒"
                            , "136度0分0秒"
                            , "154度0分0秒"
                            };

            // yi entries are shown in ifc_ido. For example, index 2 gives "33度0分0秒", and clocate
            // index 2 lists the regions starting with 福岡県.
            string[] yi = { " "
                            , "33度0分0秒"
                            , "33度0分0秒"
                            , "36度0分0秒"
                            , "33度0分0秒"
                            , "36度0分0秒"
                            , "36度0分0秒"
                            , "36度0分0秒"
                            , "36度0分0秒"
                            , "36度0分0秒"
                            , "40度0分0秒"
                            , "44度0分0秒"
                            , "44度0分0秒"
                            , "44度0分0秒"
                            , "26度0分0秒"
                            , "26度0分0秒"
                            , "26度0分0秒"
                            , "26度0分0秒"
                            , "20度0分0秒"
                            , "26度0分0秒"
                            };

            // This requires an index from 0 to 19. An index of -1 from an empty selection is
            // shown as the blank entry 0.
            int ix =  comboLocationID.SelectedIndex;
            // This guard covers an empty selection. An index above 19 cannot occur, because the
            // DropDownList combo holds only 20 items.
            if (ix < 0) {
                ix = 0;
            }
            // The table text replaces whatever the user typed into the box, so manual edits are
            // lost whenever the system changes or the window is refreshed.
            ifc_ido.Text = yi[ix];
            // Index 0 writes a single space, and UpdateInputDataFromWindow stores that space as
            // Keido.
            ifc_keido.Text = xi[ix];
            // The region label takes the same index, so the three displays always show the same
            // table row.
            label_locate.Text = clocate[ix];

        }


        /// <summary>
        /// 平面直角座標系の選択変更
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void comboLocationID_SelectedIndexChanged(object sender, EventArgs e) {
            // The latitude, longitude and region label are refreshed whenever the coordinate
            // system changes.
            SetLocate();
        }

        /// <summary>
        /// 「大座標出力する」チェック変更
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベント引数</param>
        private void checkLocate_CheckedChanged(object sender, EventArgs e) {
            // The enabled state of the coordinate fields is updated to follow the check box.
            setTrans();
        }
        #endregion
    }
}
