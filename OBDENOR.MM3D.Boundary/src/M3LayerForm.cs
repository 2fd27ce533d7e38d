/*
 * Edits the layer settings held in M3InputData.LayerData: the type combo lists layer groups, the
 * set combo lists the named sets of the chosen group, and the grid shows the layers of the chosen
 * set. SetInputDataToWindow, called with no cause form, must run first. It builds groups and
 * layers from the member properties and refills jobLayerList, then picks a type. Selecting a type
 * fills the set combo, and selecting a set fills the grid, with each row's Tag pointing at its
 * M3Layer so that grid edits go straight into the shared model. The isOtherStart flag holds off
 * both combo handlers while code rebuilds their items, and jobLayerList decides which layers count
 * as used for the row filter and the delete guards. Export and import move the whole LayerData
 * through M3LayerFileControl and an .m3l file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

using OBDENOR.Common.Entity;
using OBDENOR.Common.DXF.Model;
using OBDENOR.Common.WinControl.Extra;

using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Model;

namespace OBDENOR.MM3D.Boundary
{
    /// <summary>
    /// Every handler casts combo items and row Tags straight back to M3LayerGroup, M3LayerSet and
    /// M3Layer, so only objects of those types may be put into these controls.
    /// </summary>
    public class M3LayerForm : M3ChildForm
    {
        /// <summary>
        /// 他の場所でのイベント開始かどうかのフラグ
        /// </summary>
        bool isOtherStart;

        /// <summary>
        /// 入力データ
        /// </summary>
        M3InputData inputData;

        /// <summary>
        /// 工事に使用されているものリスト
        /// </summary>
        List<M3Layer> jobLayerList;

        /// <summary>
        /// エクスポートで使用するファイル名
        /// </summary>
        string exportFileName = string.Empty;

        #region コントロール定義

        /// <summary>
        /// 必須
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Items are the M3LayerGroup objects chosen in SetInputDataToWindow, in the order of the
        /// member property names.
        /// </summary>
        private ComboBox comboLayerType;
        private Label labelLayerType;
        /// <summary>
        /// Rows are rebuilt from the current set, and row i matches thisSet.Layers[i]; hidden rows
        /// keep their place in that order.
        /// </summary>
        private DataGridView dataGridLayer;
        /// <summary>
        /// Read-only column holding each layer's LayerValue; its header text is replaced with the
        /// group name whenever the type changes.
        /// </summary>
        private DataGridViewTextBoxColumn columnValue;
        /// <summary>
        /// The only editable column; edits are written to M3Layer.LayerName by the value-changed
        /// handler.
        /// </summary>
        private DataGridViewTextBoxColumn columnLayerName;
        /// <summary>
        /// Read-only column holding the DXF color number; it changes only through the color dialog
        /// or from code, and its cell colors are painted from that number.
        /// </summary>
        private DataGridViewTextBoxColumn columnColor;
        /// <summary>
        /// Clicking a cell in this column opens the color dialog for that row;
        /// UseColumnTextForButtonValue gives every row the same button text.
        /// </summary>
        private DataGridViewButtonColumn columnColorChange;
        /// <summary>
        /// Opens the name dialog for the current set and renames it in place.
        /// </summary>
        private Button buttonRename;
        private Label labelLayerSet;
        /// <summary>
        /// Items are the M3LayerSet objects of the selected group, in the group's list order.
        /// </summary>
        private ComboBox comboLayerSet;
        private GroupBox groupLayerSet;
        /// <summary>
        /// Deletes the whole current set; SetControlsEnable turns it off while one set or fewer
        /// remain.
        /// </summary>
        private Button buttonDelete;
        private Button buttonImport;
        private Button buttonExport;
        private Button buttonCreate;
        /// <summary>
        /// Down and Up share one handler, which tells them apart by sender; SetControlsEnable
        /// decides when each is usable.
        /// </summary>
        private Button buttonDown;
        private Button buttonUp;
        /// <summary>
        /// Checked by default, so on first load only layers found in jobLayerList are shown.
        /// </summary>
        private RadioButton radioLayerJobOnly;
        private RadioButton radioLayerAll;
        private Label labelMes;
        /// <summary>
        /// Its file name is preset from exportFileName and its folder from the project file each
        /// time it opens.
        /// </summary>
        private SaveFileDialog dialogExport;
        private OpenFileDialog dialogImport;
        private Label labelMes2;
        #endregion

        #region コンストラクタ、破棄

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only when disposing is true, that is, on an explicit Dispose
            // call rather than from the finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            // The base call is always made so the Form releases its own controls and handle.
            base.Dispose( disposing );
        }

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M3LayerForm));
            this.comboLayerType = new System.Windows.Forms.ComboBox();
            this.labelLayerType = new System.Windows.Forms.Label();
            this.dataGridLayer = new System.Windows.Forms.DataGridView();
            this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLayerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnColorChange = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonRename = new System.Windows.Forms.Button();
            this.labelLayerSet = new System.Windows.Forms.Label();
            this.comboLayerSet = new System.Windows.Forms.ComboBox();
            this.groupLayerSet = new System.Windows.Forms.GroupBox();
            this.labelMes2 = new System.Windows.Forms.Label();
            this.labelMes = new System.Windows.Forms.Label();
            this.radioLayerAll = new System.Windows.Forms.RadioButton();
            this.radioLayerJobOnly = new System.Windows.Forms.RadioButton();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.dialogExport = new System.Windows.Forms.SaveFileDialog();
            this.dialogImport = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLayer)).BeginInit();
            this.groupLayerSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboLayerType
            // 
            this.comboLayerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLayerType.FormattingEnabled = true;
            this.comboLayerType.Location = new System.Drawing.Point(136, 4);
            this.comboLayerType.Name = "comboLayerType";
            this.comboLayerType.Size = new System.Drawing.Size(184, 20);
            this.comboLayerType.TabIndex = 1;
            this.comboLayerType.SelectedIndexChanged += new System.EventHandler(this.OnComboLayerTypeSelectedIndexChanged);
            // 
            // labelLayerType
            // 
            this.labelLayerType.AutoSize = true;
            this.labelLayerType.Location = new System.Drawing.Point(4, 8);
            this.labelLayerType.Name = "labelLayerType";
            this.labelLayerType.Size = new System.Drawing.Size(127, 12);
            this.labelLayerType.TabIndex = 0;
            this.labelLayerType.Text = "■出力レイヤー分けタイプ";
            // 
            // dataGridLayer
            // 
            this.dataGridLayer.AllowUserToAddRows = false;
            this.dataGridLayer.AllowUserToDeleteRows = false;
            this.dataGridLayer.AllowUserToResizeRows = false;
            this.dataGridLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridLayer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridLayer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnValue,
            this.columnLayerName,
            this.columnColor,
            this.columnColorChange});
            this.dataGridLayer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dataGridLayer.Location = new System.Drawing.Point(40, 68);
            this.dataGridLayer.Name = "dataGridLayer";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridLayer.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridLayer.RowHeadersWidth = 60;
            this.dataGridLayer.RowTemplate.Height = 21;
            this.dataGridLayer.Size = new System.Drawing.Size(501, 252);
            this.dataGridLayer.TabIndex = 4;
            this.dataGridLayer.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridLayerCellValueChanged);
            this.dataGridLayer.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridLayerCellClick);
            this.dataGridLayer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDataGridLayerKeyDown);
            this.dataGridLayer.SelectionChanged += new System.EventHandler(this.OnDataGridLayerSelectionChanged);
            // 
            // columnValue
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.columnValue.DefaultCellStyle = dataGridViewCellStyle7;
            this.columnValue.HeaderText = "";
            this.columnValue.MinimumWidth = 50;
            this.columnValue.Name = "columnValue";
            this.columnValue.ReadOnly = true;
            this.columnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnLayerName
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.columnLayerName.DefaultCellStyle = dataGridViewCellStyle5;
            this.columnLayerName.HeaderText = "レイヤー名";
            this.columnLayerName.MinimumWidth = 50;
            this.columnLayerName.Name = "columnLayerName";
            this.columnLayerName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnColor
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.columnColor.DefaultCellStyle = dataGridViewCellStyle6;
            this.columnColor.HeaderText = "色";
            this.columnColor.MinimumWidth = 50;
            this.columnColor.Name = "columnColor";
            this.columnColor.ReadOnly = true;
            this.columnColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnColor.Width = 50;
            // 
            // columnColorChange
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.columnColorChange.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnColorChange.HeaderText = "色変更";
            this.columnColorChange.MinimumWidth = 50;
            this.columnColorChange.Name = "columnColorChange";
            this.columnColorChange.ReadOnly = true;
            this.columnColorChange.Text = "変更...";
            this.columnColorChange.UseColumnTextForButtonValue = true;
            this.columnColorChange.Width = 70;
            // 
            // buttonRename
            // 
            this.buttonRename.Location = new System.Drawing.Point(272, 20);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(92, 20);
            this.buttonRename.TabIndex = 7;
            this.buttonRename.Text = "設定名の変更...";
            this.buttonRename.UseVisualStyleBackColor = true;
            this.buttonRename.Click += new System.EventHandler(this.OnButtonRenameClick);
            // 
            // labelLayerSet
            // 
            this.labelLayerSet.AutoSize = true;
            this.labelLayerSet.Location = new System.Drawing.Point(12, 24);
            this.labelLayerSet.Name = "labelLayerSet";
            this.labelLayerSet.Size = new System.Drawing.Size(103, 12);
            this.labelLayerSet.TabIndex = 0;
            this.labelLayerSet.Text = "使用レイヤー設定名";
            // 
            // comboLayerSet
            // 
            this.comboLayerSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLayerSet.FormattingEnabled = true;
            this.comboLayerSet.Location = new System.Drawing.Point(120, 20);
            this.comboLayerSet.Name = "comboLayerSet";
            this.comboLayerSet.Size = new System.Drawing.Size(144, 20);
            this.comboLayerSet.TabIndex = 1;
            this.comboLayerSet.SelectedIndexChanged += new System.EventHandler(this.OnComboLayerSetSelectedIndexChanged);
            // 
            // groupLayerSet
            // 
            this.groupLayerSet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupLayerSet.Controls.Add(this.labelMes2);
            this.groupLayerSet.Controls.Add(this.labelMes);
            this.groupLayerSet.Controls.Add(this.radioLayerAll);
            this.groupLayerSet.Controls.Add(this.radioLayerJobOnly);
            this.groupLayerSet.Controls.Add(this.buttonDown);
            this.groupLayerSet.Controls.Add(this.buttonUp);
            this.groupLayerSet.Controls.Add(this.buttonCreate);
            this.groupLayerSet.Controls.Add(this.buttonDelete);
            this.groupLayerSet.Controls.Add(this.labelLayerSet);
            this.groupLayerSet.Controls.Add(this.dataGridLayer);
            this.groupLayerSet.Controls.Add(this.buttonRename);
            this.groupLayerSet.Controls.Add(this.comboLayerSet);
            this.groupLayerSet.Location = new System.Drawing.Point(8, 28);
            this.groupLayerSet.Name = "groupLayerSet";
            this.groupLayerSet.Size = new System.Drawing.Size(551, 344);
            this.groupLayerSet.TabIndex = 2;
            this.groupLayerSet.TabStop = false;
            this.groupLayerSet.Text = "レイヤー設定";
            // 
            // labelMes2
            // 
            this.labelMes2.AutoSize = true;
            this.labelMes2.ForeColor = System.Drawing.Color.Red;
            this.labelMes2.Location = new System.Drawing.Point(272, 52);
            this.labelMes2.Name = "labelMes2";
            this.labelMes2.Size = new System.Drawing.Size(224, 12);
            this.labelMes2.TabIndex = 11;
            this.labelMes2.Text = "※レイヤー名は、DXF出力時のみ影響します。";
            // 
            // labelMes
            // 
            this.labelMes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMes.AutoSize = true;
            this.labelMes.ForeColor = System.Drawing.Color.Red;
            this.labelMes.Location = new System.Drawing.Point(40, 324);
            this.labelMes.Name = "labelMes";
            this.labelMes.Size = new System.Drawing.Size(351, 12);
            this.labelMes.TabIndex = 10;
            this.labelMes.Text = "※レイヤーを削除するには、行を選択して「Ctrl+Delete」ボタンを押します。";
            this.labelMes.Visible = false;
            // 
            // radioLayerAll
            // 
            this.radioLayerAll.AutoSize = true;
            this.radioLayerAll.Location = new System.Drawing.Point(184, 48);
            this.radioLayerAll.Name = "radioLayerAll";
            this.radioLayerAll.Size = new System.Drawing.Size(68, 16);
            this.radioLayerAll.TabIndex = 3;
            this.radioLayerAll.Text = "全て表示";
            this.radioLayerAll.UseVisualStyleBackColor = true;
            this.radioLayerAll.CheckedChanged += new System.EventHandler(this.OnRadioLayerAnyCheckedChanged);
            // 
            // radioLayerJobOnly
            // 
            this.radioLayerJobOnly.AutoSize = true;
            this.radioLayerJobOnly.Checked = true;
            this.radioLayerJobOnly.Location = new System.Drawing.Point(44, 48);
            this.radioLayerJobOnly.Name = "radioLayerJobOnly";
            this.radioLayerJobOnly.Size = new System.Drawing.Size(128, 16);
            this.radioLayerJobOnly.TabIndex = 2;
            this.radioLayerJobOnly.TabStop = true;
            this.radioLayerJobOnly.Text = "対象工事分のみ表示";
            this.radioLayerJobOnly.UseVisualStyleBackColor = true;
            this.radioLayerJobOnly.CheckedChanged += new System.EventHandler(this.OnRadioLayerAnyCheckedChanged);
            // 
            // buttonDown
            // 
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.Location = new System.Drawing.Point(8, 144);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(28, 28);
            this.buttonDown.TabIndex = 6;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.OnButtonUpDownClick);
            // 
            // buttonUp
            // 
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(8, 108);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(28, 28);
            this.buttonUp.TabIndex = 5;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.OnButtonUpDownClick);
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(368, 20);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(92, 20);
            this.buttonCreate.TabIndex = 8;
            this.buttonCreate.Text = "新規設定作成...";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.OnButtonCreateClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(464, 20);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(76, 20);
            this.buttonDelete.TabIndex = 9;
            this.buttonDelete.Text = "設定の削除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.OnButtonDeleteClick);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(424, 4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(80, 20);
            this.buttonExport.TabIndex = 4;
            this.buttonExport.Text = "エクスポート...";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.OnButtonExportClick);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(336, 4);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(80, 20);
            this.buttonImport.TabIndex = 3;
            this.buttonImport.Text = "インポート...";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.OnButtonImportClick);
            // 
            // dialogExport
            // 
            this.dialogExport.DefaultExt = "m3l";
            this.dialogExport.Filter = "レイヤーファイル (*.m3l)|*.m3l";
            this.dialogExport.RestoreDirectory = true;
            this.dialogExport.Title = "レイヤーデータのエクスポート";
            // 
            // dialogImport
            // 
            this.dialogImport.DefaultExt = "m3l";
            this.dialogImport.Filter = "レイヤーファイル (*.m3l)|*.m3l";
            this.dialogImport.RestoreDirectory = true;
            this.dialogImport.Title = "レイヤーデータのインポート";
            // 
            // M3LayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 378);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.groupLayerSet);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.labelLayerType);
            this.Controls.Add(this.comboLayerType);
            this.Name = "M3LayerForm";
            this.Text = "色、レイヤー設定";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLayer)).EndInit();
            this.groupLayerSet.ResumeLayout(false);
            this.groupLayerSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public M3LayerForm()
        {
            // 初期化
            InitializeComponent();

            // 内部変数の初期化
            isOtherStart = false;
            // Stays null until SetInputDataToWindow loads data, and the type combo, export and
            // import handlers read it without a check.
            inputData = null;
            // Created once for the form's life; SetInputDataToWindow clears and refills this same
            // list instead of replacing it.
            jobLayerList = new List<M3Layer>();
        }
        #endregion

        #region イベント
        /// <summary>
        /// レイヤー分けタイプの選択順変更
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnComboLayerTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while code is refilling the type combo, so only the selection made
            // afterwards runs this handler.
            if (isOtherStart == true) return;

            M3LayerGroup group = (M3LayerGroup)comboLayerType.SelectedItem;
            // The chosen group's name is written into the shared LayerData so that the next load
            // selects the same type again.
            inputData.LayerData.ActiveLayerGroupName = group.GroupName;

            // レイヤーリスト作成
            dataGridLayer.Columns[columnValue.Name].HeaderCell.Value = group.GroupName;

            // コンボボックス内容変更
            Dictionary<string, M3LayerSet> setNameToSetDictionary = new Dictionary<string, M3LayerSet>();
            // Keyed by set name; Add throws if two sets in the group share a name.
            foreach (M3LayerSet set in group.LayerSets)
            {
                setNameToSetDictionary.Add(set.LayerSetName, set);
            }
            // Blocks the set combo's handler while the items are being rebuilt. The selection set
            // below is meant to run it.
            isOtherStart = true;
            comboLayerSet.Items.Clear();
            comboLayerSet.ValueMember = "LayerSetName";
            foreach (M3LayerSet set in group.LayerSets)
            {
                comboLayerSet.Items.Add(set);
            }
            isOtherStart = false;

            // 表示アイテム設定
            if (group.ActiveLayerSetName.Equals(string.Empty) ||
                !setNameToSetDictionary.ContainsKey(group.ActiveLayerSetName))
            {
                // An empty or unknown active name (for example, one left behind after a set was
                // renamed) falls back to the first set. Since the items were just cleared the
                // index is -1 here, so either assignment changes the selection and runs the set
                // handler, which fills the grid.
                comboLayerSet.SelectedIndex = 0;
            }
            else
            {
                comboLayerSet.SelectedItem = setNameToSetDictionary[group.ActiveLayerSetName];
            }
        }

        /// <summary>
        /// レイヤー分け用データ選択順変更
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnComboLayerSetSelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while code is refilling the set combo or reselecting after a rename or
            // delete, so the grid is not rebuilt at those moments.
            if (isOtherStart == true) return;

            M3LayerSet thisSet = (M3LayerSet)comboLayerSet.SelectedItem;

            // データグリッドにレイヤー情報を反映させる
            M3LayerGroup group = (M3LayerGroup)comboLayerType.SelectedItem;
            // Recording the set in the group lets a later type switch or reload return to it.
            group.ActiveLayerSetName = thisSet.LayerSetName;

            // Without this flag, setting the color cell below would fire the color handler for
            // every row while the grid is being filled.
            isOtherStart = true;

            // レイヤーリスト作成
            dataGridLayer.Rows.Clear();
            // Layers are added in list order, which keeps grid indexes equal to list indexes for
            // the up and down moves.
            foreach (M3Layer layer1 in thisSet.Layers)
            {
                // The color cell is first filled with 0 and then set to the real number. The
                // change event does not apply the cell color here because the isOtherStart guard
                // is not checked in that handler.
                int newDataGridRowIndex = dataGridLayer.Rows.Add(layer1.LayerValue, layer1.LayerName, 0);
                DataGridViewRow newDataGridRow = dataGridLayer.Rows[newDataGridRowIndex];
                // The Tag must be set before the color cell is given its real number, because the
                // value-changed handler returns while the Tag is null. Once the Tag is set,
                // assigning the color cell runs that handler, which is not held by isOtherStart:
                // it paints the cell and writes the number back to the layer, turning a stored 0
                // into 7.
                newDataGridRow.Tag = layer1;
                // Tag holds the M3Layer itself. Edits in other handlers are written back through
                // it, and it is compared to jobLayerList by reference.
                newDataGridRow.Cells[columnColor.Name].Value = layer1.ColorNumber;

                // With the job-only radio checked, rows whose layers are not in jobLayerList are
                // hidden but stay in the grid and keep their index.
                if (radioLayerJobOnly.Checked == true && !jobLayerList.Contains(layer1))
                {
                    newDataGridRow.Visible = false;
                }
                else
                {
                    newDataGridRow.Visible = true;
                }
            }
            // Numbering runs after every row is added so that hidden rows also take their place in
            // the count.
            SetRowNumberToDataGridView(dataGridLayer);
            isOtherStart = false;
        }

        /// <summary>
        /// 表示するレイヤー変更ラジオボタンチェック順変更
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnRadioLayerAnyCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioBtn = (RadioButton)sender;
            // Both radio buttons share this handler, and CheckedChanged also fires on the one
            // being unchecked; returning for it means only the newly checked button updates the
            // rows.
            if (radioBtn.Checked == false) return;

            foreach (DataGridViewRow row in dataGridLayer.Rows)
            {
                M3Layer layer1 = (M3Layer)row.Tag;
                // The job-only button shows just the rows whose layers are in jobLayerList; the
                // other button shows every row.
                if (radioBtn.Equals(radioLayerJobOnly))
                {
                    if (!jobLayerList.Contains(layer1))
                    {
                        row.Visible = false;
                    }
                    else
                    {
                        row.Visible = true;
                    }
                }
                else
                {
                    row.Visible = true;
                }
            }
        }

        /// <summary>
        /// データグリッドのセルクリックイベント
        /// 「色変更」箇所だった場合、色選択ダイアログを表示させる
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnDataGridLayerCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on row or column headers report -1 indexes, which the Rows and Columns
            // indexers would reject.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < 0) return;

            DataGridViewColumn column = dataGridLayer.Columns[e.ColumnIndex];
            // Only the button column opens the dialog; clicks on any other cell do nothing here.
            if (!column.Equals(columnColorChange)) return;

            DataGridViewRow row = dataGridLayer.Rows[e.RowIndex];
            DataGridViewTextBoxCell colorCell
                = (DataGridViewTextBoxCell)row.Cells[columnColor.Name];

            // A null or non-numeric cell gives 0 as the dialog's starting color.
            int colorValue = 0;
            if (colorCell.Value != null)
            {
                int.TryParse(colorCell.Value.ToString(), out colorValue);
            }

            DXFColorDialog dialog = new DXFColorDialog();
            dialog.DXFColorNumber = colorValue;

            // 色選択ダイアログ表示
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // Assigning the cell raises CellValueChanged, which paints the cell and stores the
                // number in the layer; a cancelled dialog leaves both unchanged.
                colorCell.Value = dialog.DXFColorNumber;
            }
        }

        /// <summary>
        /// 値が変更されたら、レイヤーに反映させる
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnDataGridLayerCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // ヘッダ部分を選択したらスルー
            if (e.RowIndex < 0) return;
            // Header cells report -1 indexes and carry no layer.
            if (e.ColumnIndex < 0) return;

            DataGridViewColumn column = dataGridLayer.Columns[e.ColumnIndex];
            // The value column is read-only and the button column holds no data, so only name and
            // color changes go back to the layer.
            if (!column.Equals(columnLayerName) && !column.Equals(columnColor)) return;

            DataGridViewRow row = dataGridLayer.Rows[e.RowIndex];
            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)row.Cells[e.ColumnIndex];
            M3Layer layer = (M3Layer)row.Tag;
            // Mono raises this event already while Rows.Add fills a new row, before its Tag holds
            // the layer; the color cell set after the Tag raises it again.
            if (layer == null) return;

            if (column.Equals(columnLayerName))
            {
                string name = string.Empty;
                if (cell.Value != null)
                {
                    name = cell.Value.ToString();
                }
                // A cleared cell has a null value and is stored as an empty name.
                layer.LayerName = name;
            }
            else if (column.Equals(columnColor))
            {
                // 色反映
                int colorNumber = 0;
                if (cell.Value != null)
                {
                    // TryParse leaves colorNumber at 0 when the text is not a number, which the
                    // next step turns into 7.
                    int.TryParse(cell.Value.ToString(), out colorNumber);
                }
                // A color of 0, or text that does not parse, is stored as 7, the same default used
                // for new layers.
                if (colorNumber.Equals(0))
                {
                    colorNumber = 7;
                }
                // The background shows the layer's color, and GetForeColor picks text that stays
                // readable on it.
                Color backColor = DXFCommon.ConvertColor(colorNumber);
                Color foreColor = GetForeColor(backColor);

                cell.Style.BackColor = backColor;
                // Selection colors get the same values, so the layer's color still shows while the
                // row is selected.
                cell.Style.SelectionBackColor = backColor;
                cell.Style.ForeColor = foreColor;
                cell.Style.SelectionForeColor = foreColor;
                // The 7 that replaces 0 goes only into the layer; the cell keeps the value it was
                // given.
                layer.ColorNumber = colorNumber;
            }
        }

        /// <summary>
        /// データグリッドの選択行変更イベント
        /// 「上へ」かまたは「下へ」の利用可能かどうかを変更する
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnDataGridLayerSelectionChanged(object sender, EventArgs e)
        {
            // Any change in selected rows reworks the Up, Down and Delete buttons from the new
            // selection.
            SetControlsEnable();
        }

        /// <summary>
        /// データグリッドでのキーイベント
        /// レイヤーを削除する際の「Ctrl+Delete」のイベントを読み込む
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnDataGridLayerKeyDown(object sender, KeyEventArgs e)
        {
            // Control+Deleteが押されたとき、レイヤーを削除する
            if (!(e.Control && e.KeyCode.Equals(Keys.Delete))) return;
            if (dataGridLayer.SelectedRows.Count.Equals(0)) return;

            // use turns true at the first used layer, and the break stops the scan because the
            // delete is refused anyway.
            bool use = false;
            List<M3Layer> deleteLayerList = new List<M3Layer>();
            // Selected rows that are still used by this job stop the whole delete. No layer is
            // removed unless every selected row is unused.
            foreach (DataGridViewRow row in dataGridLayer.SelectedRows)
            {
                M3Layer layer = (M3Layer)row.Tag;
                if (jobLayerList.Contains(layer))
                {
                    use = true;
                    break;
                }

                deleteLayerList.Add(layer);
            }
            if (use)
            {
                MessageBox.Show(this, "この工事で使用するレイヤーを含んでいるため、削除できません。",
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetStatusMessage("レイヤーの削除 エラー", true);
                // Returning before the confirmation means neither the set nor the grid has been
                // touched.
                return;
            }

            string message = "一旦削除すると元に戻せません。" + Environment.NewLine + "続行しますか？";
            DialogResult result
                = MessageBox.Show(this, message, "確認",
                                  MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (result.Equals(DialogResult.OK))
            {
                // 削除する
                M3LayerSet thisSet = (M3LayerSet)comboLayerSet.SelectedItem;
                foreach (M3Layer layer in deleteLayerList)
                {
                    // Removes the layers from the set model; jobLayerList needs no change because
                    // none of them are in it.
                    thisSet.Layers.Remove(layer);
                }

                // Grid rows are removed after the model so that both hold the same layers in the
                // same order.
                int rowCount = dataGridLayer.Rows.Count;
                // Rows are removed from the end so that the indexes of the rows not yet checked
                // stay the same.
                for (int i = rowCount - 1; i >= 0; i--)
                {
                    DataGridViewRow row = dataGridLayer.Rows[i];
                    M3Layer layer = (M3Layer)row.Tag;
                    if (deleteLayerList.Contains(layer))
                    {
                        dataGridLayer.Rows.Remove(row);
                    }
                }

                SetStatusMessage("レイヤーの削除 完了", true);
            }
            else
            {
                SetStatusMessage("レイヤーの削除 キャンセル", true);
            }
        }

        /// <summary>
        /// 上下ボタンクリックイベント
        /// データをグリッドビューに反映させる
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnButtonUpDownClick(object sender, EventArgs e)
        {
            // The current set, whose Layers list is reordered in step with the grid.
            M3LayerSet thisSet = (M3LayerSet)comboLayerSet.SelectedItem;

            // Kept because removing the row clears the grid's current row.
            DataGridViewRow currentRow = dataGridLayer.CurrentRow;
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            // Rows are gathered in grid order, top to bottom, because SelectedRows need not follow
            // that order.
            foreach (DataGridViewRow row in dataGridLayer.Rows)
            {
                if (dataGridLayer.SelectedRows.Contains(row))
                {
                    rows.Add(row);
                }
            }

            // Reversing gives bottom-up order for Down; Up keeps top-down order.
            if (sender.Equals(buttonDown))
            {
                // When moving down, the rows are processed from the bottom up. Otherwise the upper
                // row of two adjacent selected rows would be inserted onto the lower one's slot
                // before the lower one had moved.
                rows.Reverse();
            }

            foreach (DataGridViewRow row in rows)
            {
                M3Layer layer = (M3Layer)row.Tag;

                // The grid row index is reused as the list index. This relies on grid rows and
                // thisSet.Layers staying in the same order; hidden rows still count in that order.
                int insertIndex = row.Index - 1;
                if (sender.Equals(buttonDown))
                {
                    // Example with rows 2 and 3 selected: Up moves row 2 to index 1, then row 3 to
                    // index 2; Down, in reversed order, moves row 3 to index 4, then row 2 to
                    // index 3.
                    insertIndex = row.Index + 1;
                }

                // insertIndex has to be worked out before this call, because a removed row's Index
                // becomes -1.
                dataGridLayer.Rows.Remove(row);
                // Removing and re-inserting a row drops its selection, so the moved rows are
                // selected again after the loop.
                dataGridLayer.Rows.Insert(insertIndex, row);
                if (row.Equals(currentRow))
                {
                    // The current cell is set again here because removing the row cleared it.
                    dataGridLayer.CurrentCell = row.Cells[0];
                }

                // レイヤーデータ内容の反映、アイテムの置き換え
                thisSet.Layers.Remove(layer);
                // Removing and inserting at the same index keeps the list in step with the grid,
                // as long as the layer appears in the list only once.
                thisSet.Layers.Insert(insertIndex, layer);
            }

            foreach (DataGridViewRow row in rows)
            {
                row.Selected = true;
            }

            // Moved rows still carry their old header numbers, so every row is numbered again.
            SetRowNumberToDataGridView(dataGridLayer);

            // ボタン有効無効化
            SetControlsEnable();
        }

        /// <summary>
        /// レイヤー設定名の変更クリックイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnButtonRenameClick(object sender, EventArgs e)
        {
            // Every set name in the combo is handed to the dialog, including the current set's own
            // name.
            List<string> existList = new List<string>();
            foreach (M3LayerSet set in comboLayerSet.Items)
            {
                existList.Add(set.LayerSetName);
            }

            M3LayerSet thisSet = (M3LayerSet)comboLayerSet.SelectedItem;
            using (M3LayerSetNameDialog dialog = new M3LayerSetNameDialog())
            {
                dialog.Text = "レイヤー設定名の変更";
                dialog.LayerSetName = thisSet.LayerSetName;
                dialog.SetExistNames(existList.ToArray());

                DialogResult result = dialog.ShowDialog(this);
                // The name is read even on cancel, but is used only when the result is OK.
                string name = dialog.LayerSetName;

                // A name equal to the current combo text counts as cancelled.
                if (result.Equals(DialogResult.OK) && !name.Equals(comboLayerSet.Text))
                {
                    thisSet.LayerSetName = name;
                    // BeginUpdate holds redrawing until EndUpdate while the items are cleared and
                    // added back.
                    comboLayerSet.BeginUpdate();
                    isOtherStart = true;
                    List<M3LayerSet> setList = new List<M3LayerSet>();
                    foreach (M3LayerSet set in comboLayerSet.Items)
                    {
                        setList.Add(set);
                    }
                    // The items are removed and added again so that the combo redraws the new
                    // display name of the renamed set.
                    comboLayerSet.Items.Clear();
                    comboLayerSet.Items.AddRange(setList.ToArray());
                    // With the flag set, reselecting the renamed set does not rebuild the grid,
                    // whose rows still point at the same layers.
                    comboLayerSet.SelectedItem = thisSet;
                    isOtherStart = false;
                    comboLayerSet.EndUpdate();

                    SetStatusMessage("レイヤー設定名の変更 完了");
                }
                else
                {
                    SetStatusMessage("レイヤー設定名の変更 キャンセル");
                }
            }
        }

        /// <summary>
        /// 新規レイヤー設定作成クリックイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnButtonCreateClick(object sender, EventArgs e)
        {
            List<string> existList = new List<string>();
            foreach (M3LayerSet set in comboLayerSet.Items)
            {
                existList.Add(set.LayerSetName);
            }

            // The set selected now is the source for the new set's layers.
            M3LayerSet thisSet = (M3LayerSet)comboLayerSet.SelectedItem;
            using (M3LayerSetNameDialog dialog = new M3LayerSetNameDialog())
            {
                dialog.Text = "新規レイヤー設定作成";
                dialog.LayerSetName = string.Empty;
                dialog.SetExistNames(existList.ToArray());

                DialogResult result = dialog.ShowDialog(this);
                string name = dialog.LayerSetName;

                if (result.Equals(DialogResult.OK))
                {
                    // The name has passed through the dialog, which was given every existing set
                    // name of this group.
                    M3LayerSet newSet = new M3LayerSet(name);
                    foreach (M3Layer layer in thisSet.Layers)
                    {
                        // The new set starts as a copy of the current set's layers. A copy of a
                        // layer used by the job is counted as used as well, so it is also
                        // protected from deletion.
                        M3Layer newLayer = (M3Layer)((ICloneable)layer).Clone();
                        newSet.Layers.Add(newLayer);
                        if (jobLayerList.Contains(layer))
                        {
                            jobLayerList.Add(newLayer);
                        }
                    }
                    M3LayerGroup group = (M3LayerGroup)comboLayerType.SelectedItem;
                    // The new set is added to the group model before the combo, so the model
                    // already holds it when the set handler runs.
                    group.LayerSets.Add(newSet);

                    comboLayerSet.Items.Add(newSet);
                    // The flag is off, so this runs the set handler: the new set becomes active
                    // and the grid is filled with the cloned layers.
                    comboLayerSet.SelectedItem = newSet;

                    // ボタン有効無効化
                    SetControlsEnable();

                    SetStatusMessage("新規レイヤー設定の作成 完了");
                }
                else
                {
                    SetStatusMessage("新規レイヤー設定の作成 キャンセル");
                }
            }
        }

        /// <summary>
        /// 設定の削除クリックイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnButtonDeleteClick(object sender, EventArgs e)
        {
            // No used-layer check is made for a whole set; the only guard is that the button is
            // off with one set left.
            string message = "一旦削除すると元には戻せません。" + Environment.NewLine + "続行しますか？";
            DialogResult result
                = MessageBox.Show(this, message, "確認",
                                  MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (result.Equals(DialogResult.OK))
            {
                // 削除する
                M3LayerSet selectSet = (M3LayerSet)comboLayerSet.SelectedItem;
                M3LayerGroup group = (M3LayerGroup)comboLayerType.SelectedItem;
                // 工事リストから削除
                group.LayerSets.Remove(selectSet);
                // The deleted set's layers are taken out of jobLayerList so the filter and the row
                // delete guard no longer see them.
                foreach (M3Layer layer in selectSet.Layers)
                {
                    jobLayerList.Remove(layer);
                }

                // Mono raises SelectedIndexChanged with no selection when the selected item is
                // removed; the flag holds the handler until the selection below.
                isOtherStart = true;
                comboLayerSet.Items.Remove(selectSet);
                // Clearing the flag before the next selection lets the set handler refill the grid
                // for the first remaining set.
                isOtherStart = false;
                // The delete button is disabled when only one set remains, so index 0 always
                // exists here.
                comboLayerSet.SelectedIndex = 0;

                // ボタン有効無効化
                SetControlsEnable();

                SetStatusMessage("レイヤー設定の削除 完了");
            }
            else
            {
                SetStatusMessage("レイヤー設定の削除 キャンセル");
            }
        }

        /// <summary>
        /// レイヤーのエクスポートクリックイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnButtonExportClick(object sender, EventArgs e)
        {
            // プロジェクトのパスを取得
            string projectPath = Path.GetDirectoryName(inputData.FilePathName);
            // Default file name, used until an export succeeds.
            string projectName = "layer.m3l";
            if (!exportFileName.Equals(string.Empty))
            {
                projectName = exportFileName;
            }

            // The dialog opens in the folder of the project file.
            dialogExport.InitialDirectory = projectPath;
            dialogExport.FileName = projectName;

            DialogResult result = dialogExport.ShowDialog(this);

            // Windowを更新（フリーズしているように見えるのを防ぐため）
            this.Refresh();

            if (result.Equals(DialogResult.OK))
            {
                M3LayerFileControl control = new M3LayerFileControl();
                try
                {
                    // The whole LayerData is saved, every group and every set, not only the set on
                    // screen.
                    control.Save(inputData.LayerData, dialogExport.FileName);

                    ShowInformationMessageBox("エクスポート完了。", "エクスポート完了");

                    SetStatusMessage("レイヤーのエクスポート 完了");
                    // Only the file name is kept for the next export. The folder is taken from the
                    // project path each time.
                    exportFileName = Path.GetFileName(dialogExport.FileName);
                }
                catch (Exception ex)
                {
                    // The exception text is shown under the general failure message.
                    string message = "エクスポートに失敗しました。" + Environment.NewLine + ex.Message;
                    ShowErrorMessageBox(message, "エラー");
                    SetStatusMessage("レイヤーのエクスポート エラー", true);
                }
            }
            else
            {
                SetStatusMessage("レイヤーのエクスポート キャンセル");
            }
        }

        /// <summary>
        /// レイヤーのインポートクリックイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">発生したイベント</param>
        private void OnButtonImportClick(object sender, EventArgs e)
        {
            // プロジェクトのパスを取得
            string projectPath = Path.GetDirectoryName(inputData.FilePathName);
            // Only the folder is preset; no file name is suggested.
            dialogImport.InitialDirectory = projectPath;

            DialogResult result = dialogImport.ShowDialog(this);

            // Windowを更新（フリーズしているように見えるのを防ぐため）
            this.Refresh();
            if (result.Equals(DialogResult.OK))
            {
                M3LayerFileControl control = new M3LayerFileControl();
                try
                {
                    // Loading and the merge dialog are both inside the try, so a bad file or a
                    // failure in the dialog ends in the error box.
                    M3LayerData importLayerData = control.Load(dialogImport.FileName);
                    M3LayerImportDialog dialog = new M3LayerImportDialog();
                    // The dialog gets both the current and the loaded data and, on OK, gives back
                    // the data to use through GetNewLayerData.
                    dialog.SetLayerData(inputData.LayerData);
                    dialog.SetImportLayerData(importLayerData);

                    DialogResult dialogResult = dialog.ShowDialog(this);
                    this.Refresh();

                    if (dialogResult.Equals(DialogResult.OK))
                    {
                        M3LayerData importedLayerData = dialog.GetNewLayerData();
                        // The imported data replaces LayerData completely, and the window is then
                        // rebuilt through the load path with no cause form.
                        inputData.LayerData = importedLayerData;
                        // Reloading with a null cause form rebuilds the groups, adds layers for
                        // values found in the current members, refills jobLayerList and selects
                        // the type again.
                        SetInputDataToWindow(inputData, null);
                        ShowInformationMessageBox("インポート完了。", "インポート完了");
                        SetStatusMessage("レイヤーのインポート 完了");
                    }
                    else
                    {
                        SetStatusMessage("レイヤーのインポート キャンセル");
                    }
                }
                catch (Exception ex)
                {
                    string message = "インポートに失敗しました。" + Environment.NewLine + ex.Message;
                    ShowErrorMessageBox(message, "エラー");
                    SetStatusMessage("レイヤーのインポート エラー", true);
                }
            }
            else
            {
                SetStatusMessage("レイヤーのインポート キャンセル");
            }
        }
        #endregion

        #region Abstract定義関数実装

        /// <summary>
        /// 入力データを更新する
        /// </summary>
        /// <param name="inputDataBase">入力データ</param>
        public override void UpdateInputDataFromWindow(OBDENOR.Common.Entity.Extra.InputData inputDataBase)
        {
            if (inputDataBase == null) return;
            // When the source is this form's own data there is nothing to copy. The same LayerData
            // object is shared, not copied.
            if (inputDataBase.Equals(inputData)) return;
            // Only M3InputData carries LayerData, so any other input type is left unchanged.
            if (!(inputDataBase is M3InputData)) return;

            M3InputData updateInputData = (M3InputData)inputDataBase;

            // The reference is assigned, so after this both inputs share one LayerData object.
            updateInputData.LayerData = inputData.LayerData;
        }

        /// <summary>
        /// 入力データをウインドウで表示する。
        /// </summary>
        /// <param name="inputDataBase">入力データ</param>
        public override void SetInputDataToWindow(OBDENOR.Common.Entity.Extra.InputData inputDataBase, Form causeForm)
        {
            // S-Jis対応のEncoding取得
            Encoding sjisEnc = Encoding.GetEncoding(932);

            // Null input, or any type other than M3InputData, leaves the form as it is.
            if (inputDataBase == null) return;
            if (!(inputDataBase is M3InputData)) return;
            // Only calls without a cause form load data. Updates started by other forms are
            // ignored.
            if (causeForm != null) return;

            // フォームじゃない場合のみ有効
            if (causeForm == null)
            {
                // The form keeps this reference, so every later edit changes the caller's data
                // directly.
                inputData = (M3InputData)inputDataBase;

                MdMemberBase[] memberArray = inputData.Members.ToArray();
                // These names decide which groups appear in the type combo and in what order.
                string[] propertyNames = GetMemberPropertyNames(memberArray);
                // Maps each property name to its distinct values across all members.
                Dictionary<string, List<string>> propertyInfos = GetMemberPropertyInfos(memberArray);
                List<M3LayerGroup> groupList = new List<M3LayerGroup>();

                // Existing groups are looked up by name so their sets and active choices survive a
                // reload.
                Dictionary<string, M3LayerGroup> nameToGroupDictionary = new Dictionary<string, M3LayerGroup>();
                if (inputData.LayerData != null)
                {
                    foreach (M3LayerGroup group in inputData.LayerData.LayerGroups)
                    {
                        // Dictionary.Add throws an exception if two groups share a name.
                        nameToGroupDictionary.Add(group.GroupName, group);
                    }
                }
                else
                {
                    inputData.LayerData = new M3LayerData();
                }
                // Groups missing for a property name are created and added to LayerData; groups
                // whose names match no property stay in LayerData but are not shown.
                foreach (string key in propertyNames)
                {
                    if (nameToGroupDictionary.ContainsKey(key))
                    {
                        groupList.Add(nameToGroupDictionary[key]);
                    }
                    else
                    {
                        M3LayerGroup group = new M3LayerGroup(key);
                        groupList.Add(group);
                        inputData.LayerData.LayerGroups.Add(group);
                        nameToGroupDictionary.Add(key, group);
                    }
                }


                // This list is rebuilt each time data is loaded. Layers cloned later in
                // OnButtonCreateClick are added to it, and layers of a deleted set are taken out.
                jobLayerList.Clear();
                foreach (string key in propertyNames)
                {
                    // The indexer throws if a name in propertyNames has no entry in propertyInfos.
                    List<string> keyValues = propertyInfos[key];
                    M3LayerGroup group = nameToGroupDictionary[key];
                    // Every group has at least one set, so the set combo is never empty when an
                    // index of 0 is selected.
                    if (group.LayerSets.Count.Equals(0))
                    {
                        group.LayerSets.Add(new M3LayerSet("設定1"));
                    }
                    // Every set of the group is brought up to date, not only the active one.
                    foreach (M3LayerSet set in group.LayerSets)
                    {
                        // レイヤー文字列と、レイヤー情報のディクショナリ作成
                        Dictionary<string, M3Layer> nameToLayerMap = new Dictionary<string, M3Layer>();
                        // Holds the highest N among names of the form "LayerN" in this set, so
                        // that generated names continue after it. A suffix that does not parse
                        // counts as 0, so "LayerA" does not raise it.
                        int lastLayerIndex = 0;
                        foreach (M3Layer layer in set.Layers)
                        {
                            // Add throws an exception if a set holds two layers with the same
                            // LayerValue.
                            nameToLayerMap.Add(layer.LayerValue, layer);

                            // CSVで読込んだ時にLayer数字になっていない場合があるので、置き換え
                            if (layer.LayerName.StartsWith("Layer"))
                            {
                                // For example, "Layer12" leaves "12", which parses as 12.
                                string layerNumber = layer.LayerName.Substring("Layer".Length);
                                int number = 0;
                                // On failure TryParse sets number to 0, so the name cannot raise
                                // the index.
                                int.TryParse(layerNumber, out number);
                                if (number > lastLayerIndex)
                                {
                                    lastLayerIndex = number;
                                }
                            }
                        }

                        // CSVで読み込むと文字コードが無くなり、データがおかしくなるので、それを置き換え
                        foreach (M3Layer layer in set.Layers)
                        {
                            string layerName = layer.LayerName;
                            byte[] bytes = sjisEnc.GetBytes(layerName);
                            // In code page 932 each single-byte character gives one byte and each
                            // double-byte character gives two, so a name whose byte count differs
                            // from its length holds multibyte text. Such a name is replaced with
                            // the next free "LayerN". For example, "Layer3" stays as it is (6
                            // chars, 6 bytes), while a two-character kana name (4 bytes) becomes
                            // "Layer4" when the highest index so far is 3.
                            if (!layerName.Length.Equals(bytes.Length))
                            {
                                // Incremented before use, so a new name always follows the highest
                                // index seen so far in this set.
                                lastLayerIndex++;
                                layerName = "Layer" + lastLayerIndex;
                                // The layer is renamed in place, so the new name is kept in the
                                // shared data.
                                layer.LayerName = layerName;
                            }
                        }

                        // Values are taken in first-seen order, so new layers are added to the set
                        // in that order. Layers whose values no member has any more stay in the
                        // set but are not added to jobLayerList.
                        foreach (string keyValue in keyValues)
                        {
                            M3Layer layer = null;
                            if (nameToLayerMap.ContainsKey(keyValue))
                            {
                                layer = nameToLayerMap[keyValue];
                            }
                            else
                            {
                                // A property value with no layer in this set gets a new layer
                                // named after the running index, with color 7. This means every
                                // set of a group covers every value found in the current members.
                                lastLayerIndex++;
                                string layerName = "Layer" + lastLayerIndex;
                                // New layers take the arguments name, value and color, with color
                                // 7 as the default.
                                layer = new M3Layer(layerName, keyValue, 7);
                                set.Layers.Add(layer);
                            }

                            // The list is rebuilt here from every set of every group, so it holds
                            // the layers whose values appear in the current members. The filter
                            // radio buttons and the delete guards compare against it by reference.
                            jobLayerList.Add(layer);
                        }
                    }
                }

                // コンボボックス内容変更
                isOtherStart = true;

                // The flag blocks the type handler while the items are being cleared and filled.
                // The selection set below then runs it once.
                comboLayerType.Items.Clear();
                comboLayerType.ValueMember = "GroupName";
                foreach (M3LayerGroup group in groupList)
                {
                    comboLayerType.Items.Add(group);
                }

                isOtherStart = false;

                // 設定対象アイテム選択
                if (inputData.LayerData.ActiveLayerGroupName.Equals(string.Empty)
                    || !nameToGroupDictionary.ContainsKey(inputData.LayerData.ActiveLayerGroupName))
                {
                    // Throws an exception if the members have no properties, because the combo
                    // would then be empty.
                    comboLayerType.SelectedIndex = 0;
                }
                else
                {
                    // An item is always selected from -1 here, so the type handler runs once and
                    // fills the set combo and the grid.
                    comboLayerType.SelectedItem = nameToGroupDictionary[inputData.LayerData.ActiveLayerGroupName];
                }

                // ボタンの有効無効化
                SetControlsEnable();
            }
        }
        #endregion

        #region プロパティ用関数
        /// <summary>
        /// ボタン有効無効化
        /// </summary>
        private void SetControlsEnable()
        {
            // 使用レイヤー設定名は、１以下の場合は削除できない。
            if (comboLayerSet.Items.Count <= 1)
            {
                // With one set or fewer left, deletion stays off, so the delete handler can always
                // select index 0 afterwards.
                buttonDelete.Enabled = false;
            }
            else
            {
                buttonDelete.Enabled = true;
            }

            // With no row selected there is nothing to move.
            if (dataGridLayer.SelectedRows.Count.Equals(0))
            {
                buttonUp.Enabled = false;
                buttonDown.Enabled = false;
                return;
            }

            int rowCount = dataGridLayer.Rows.Count;
            // These start values make sure the first selected row sets both the minimum and the
            // maximum.
            int minimumIndex = int.MaxValue;
            int maximumIndex = int.MinValue;
            foreach (DataGridViewRow row in dataGridLayer.SelectedRows)
            {
                // IndexOf gives the position among all rows, hidden ones included. For example,
                // with five rows and rows 1 and 4 selected, the maximum is the last index 4, so Up
                // is on and Down is off.
                int index = dataGridLayer.Rows.IndexOf(row);
                if (index < minimumIndex)
                {
                    minimumIndex = index;
                }
                if (index > maximumIndex)
                {
                    maximumIndex = index;
                }
            }

            // The Up and Down buttons are enabled from the outermost selected rows, so moving a
            // block never pushes a row past either end of the grid.
            if (minimumIndex.Equals(0) && maximumIndex.Equals(rowCount - 1))
            {
                // 全て選択されていれば、上下ボタンも使用できない
                buttonUp.Enabled = false;
                buttonDown.Enabled = false;
            }
            else if (minimumIndex.Equals(0))
            {
                // 一番上が選択されていれば、上ボタンは使用できない
                buttonUp.Enabled = false;
                buttonDown.Enabled = true;
            }
            else if (maximumIndex.Equals(rowCount - 1))
            {
                // 一番下が選択されていれば、下ボタンは使用できない
                buttonUp.Enabled = true;
                buttonDown.Enabled = false;
            }
            else
            {
                buttonUp.Enabled = true;
                buttonDown.Enabled = true;
            }
        }

        /// <summary>
        /// 行番号付加の処理
        /// </summary>
        /// <param name="dataGrid">対象のデータグリッド</param>
        private void SetRowNumberToDataGridView(DataGridView dataGrid)
        {
            int no = 0;
            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                no++;
                // Row header numbers start at 1 and count hidden rows too, so they follow the
                // order in the set.
                row.HeaderCell.Value = no.ToString();
            }
            // Lays the grid out again after the header texts change.
            dataGrid.PerformLayout();
        }

        /// <summary>
        /// 対象部材のプロパティ項目＋プロパティ項目の値の項目リストを作成する
        /// </summary>
        /// <param name="members">対象部材</param>
        /// <returns>プロパティ項目のリスト</returns>
        private Dictionary<string, List<string>> GetMemberPropertyInfos(MdMemberBase[] members)
        {
            Dictionary<string, List<string>> propertyInfos = new Dictionary<string, List<string>>();
            foreach (MdMemberBase member in members)
            {
                // Example: three members whose "Type" values are A, B and A give "Type" mapped to
                // [A, B].
                foreach (MdProperty property in member.Properties)
                {
                    List<string> keyValues = null;
                    if (propertyInfos.ContainsKey(property.Name))
                    {
                        keyValues = propertyInfos[property.Name];
                    }
                    else
                    {
                        keyValues = new List<string>();
                        propertyInfos.Add(property.Name, keyValues);
                    }

                    // Each property name maps to its distinct values in the order they are first
                    // seen across the members.
                    if (!keyValues.Contains(property.Value))
                    {
                        keyValues.Add(property.Value);
                    }
                }
            }
            // Property names that no member has do not appear in the result.
            return propertyInfos;
        }

        /// <summary>
        /// 背景色から文字色を割り出す
        /// </summary>
        /// <param name="backColor">背景色</param>
        /// <returns>前景色</returns>
        private Color GetForeColor(Color backColor)
        {
            // ToArgb packs alpha into the top byte, followed by R, G and B, so the XOR masks below
            // touch only the color bytes.
            int argb = backColor.ToArgb();

            // 中間の灰色に近い場合は別の値で反転し、それ以外の場合は反転色を表示する
            if (backColor.R >= 120 && backColor.R <= 136
                && backColor.G >= 120 && backColor.G <= 136
                && backColor.B >= 120 && backColor.B <= 136)
            {
                // Inverting a mid-grey (each channel 120 to 136) gives another mid-grey, and the
                // text would not show. XOR with 0xAA per channel moves it well away instead. For
                // example, 128 (0x80) becomes 42 (0x2A), while plain inversion would give 127.
                argb ^= 0xAAAAAA;
            }
            else
            {
                // Inverts R, G and B but keeps alpha, because the mask only covers the low 24
                // bits.
                argb ^= 0xFFFFFF;
            }

            // Alpha comes through unchanged from backColor, because neither mask touches the top
            // byte.
            return Color.FromArgb(argb);
        }
        #endregion
    }
}
