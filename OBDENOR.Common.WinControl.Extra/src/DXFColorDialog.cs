/*
 * Lets the user pick one of the 255 DXF colour numbers from a palette of toggle-style radio
 * buttons. Each button is filled with the colour DXFCommon.ConvertColor gives for its number. The
 * constructor builds the buttons into three group boxes and keeps them in radioList, whose order
 * maps index to number. One shared CheckedChanged handler stores the chosen number and RGB colour,
 * unchecks every other button, and rewrites the preview and message. Callers set DXFColorNumber to
 * preselect a button, which runs that handler, and read DXFColorNumber and RGBColor for the
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using OBDENOR.Common.DXF.Model;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// DXF色のダイアログボックス
    /// </summary>
    public class DXFColorDialog : Form
    {
        /// <summary>
        /// The preview box and the message text are both rewritten whenever a button becomes
        /// checked.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureColor;
        private System.Windows.Forms.TextBox textMessage;
        private System.Windows.Forms.GroupBox groupBaseColor;
        private System.Windows.Forms.GroupBox groupGrayColor;
        private System.Windows.Forms.GroupBox groupOtherColor;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DXFColorDialog()
		{
			InitializeComponent();

            // Takes the two label prefixes from the designer text before it is overwritten, so
            // that text must keep at least two lines.
            mesNumber = textMessage.Lines[0];
            mesRGB = textMessage.Lines[1];

            #region ラジオボタンを生成して描画
            // ラジオボタンを生成して描画
            radioList = new List<RadioButton>();
            // gx counts columns in the gray row; ox and oy are the column and row within the
            // 20-wide grid of other colours.
            int gx = 0, oy = 0, ox = 0;
            // Radio index i holds DXF colour i + 1 (1–255). Indices 0–8 go in the base row,
            // 249–254 in the gray row, and the 240 others fill a 20-column grid of 12 rows.
            for (int i = 0; i < 255; i++)
            {
                int j = i + 1;
                RadioButton radio = new RadioButton();
                radioList.Add(radio);
                radio.CheckedChanged += new EventHandler(OnRadioAnyCheckedChanged);
                radio.Appearance = Appearance.Button;
                radio.BackColor = DXFCommon.ConvertColor(j);

                if (i < 9)
                {
                    radio.Size = new Size(24, 20);
                    // Nine 24-px buttons start at x = 8. The last one, i = 8, sits at x = 200 and
                    // ends at 224, inside the 232-px box.
                    radio.Location = new System.Drawing.Point(8 + (i * radio.Width), 16);
                    groupBaseColor.Controls.Add(radio);
                }
                else
                {
                    if (i >= 249)
                    {
                        radio.Size = new Size(24, 20);
                        // Six gray buttons use gx 0 to 5. The last one sits at x = 128 and ends at
                        // 152, inside the 156-px box.
                        radio.Location = new System.Drawing.Point(8 + (gx * radio.Width), 16);
                        gx++;
                        groupGrayColor.Controls.Add(radio);
                    }
                    else
                    {
                        radio.Size = new Size(20, 16);
                        // These buttons are smaller, 20 by 16. Column 19 ends at x = 408 and row
                        // 11 ends at y = 208, both inside the 416 by 216 box.
                        radio.Location = new System.Drawing.Point(8 + (ox * radio.Width), 16 + (oy * radio.Height));
                        groupOtherColor.Controls.Add(radio);
                        // Wraps after every 20th button. For example, i = 28 (ox 19) ends row 0
                        // and i = 29 starts row 1.
                        if (((ox + 1) % 20) == 0)
                        {
                            ox = 0; oy++;
                        }
                        else
                            ox++;
                    }
                }
            }
            #endregion
        }

        #endregion


        #region イベントハンドラ処理
        private void OnRadioAnyCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;

            // Unchecking also raises this event, so only the button that becomes checked does any
            // work.
            if (!radio.Checked)
                return;

            // For example, the button at index 6 gives colour number 7.
            colorNumber = radioList.IndexOf(radio) + 1;
            color = DXFCommon.ConvertColor(colorNumber);
            
            // The buttons sit in three different group boxes, so automatic radio exclusion only
            // works within one box. Unchecking by hand keeps exactly one selected. Each uncheck
            // re-enters this handler and returns early.
            foreach (RadioButton otherRadio in radioList)
            {
                if (!otherRadio.Equals(radio))
                {
                    otherRadio.Checked = false;
                }
            }
            
            // Each line starts with a label prefix saved from the designer text. The number
            // follows on the first line, and the comma-separated R, G and B values on the second.
            StringBuilder message = new StringBuilder(mesNumber);
            message.Append(colorNumber).Append(Environment.NewLine)
                .Append(mesRGB)
                .Append(color.R).Append(", ")
                .Append(color.G).Append(", ")
                .Append(color.B);
            textMessage.Text = message.ToString();
            pictureColor.BackColor = color;
        }

        #endregion

        #region Publicプロパティ

        /// <summary>
        /// DXF色
        /// </summary>
        public int DXFColorNumber
        {
            get { return colorNumber; }
            set
            {
                int number = value;
                // Out-of-range numbers fall back to 7.
                if ((number < 1) || (number > 255))
                    number = 7;

                RadioButton radio = radioList[number - 1];
                ActiveControl = radio.Parent;
                radio.Select();
                // Checking the button raises CheckedChanged, which sets colorNumber, color, the
                // message text and the preview. Until then colorNumber is 0 and RGBColor is an
                // empty Color.
                radio.Checked = true;
            }
        }

        /// <summary>
        /// RGBカラー
        /// </summary>
        public System.Drawing.Color RGBColor
        {
            get { return color; }
        }
        #endregion


        /// <summary>
        /// The radio buttons are children of the group boxes, which are in the form's Controls, so
        /// base.Dispose disposes them along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// メソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureColor = new System.Windows.Forms.PictureBox();
            this.textMessage = new System.Windows.Forms.TextBox();
            this.groupBaseColor = new System.Windows.Forms.GroupBox();
            this.groupGrayColor = new System.Windows.Forms.GroupBox();
            this.groupOtherColor = new System.Windows.Forms.GroupBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureColor)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureColor
            // 
            this.pictureColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureColor.Location = new System.Drawing.Point(4, 8);
            this.pictureColor.Name = "pictureColor";
            this.pictureColor.Size = new System.Drawing.Size(76, 52);
            this.pictureColor.TabIndex = 0;
            this.pictureColor.TabStop = false;
            // 
            // textMessage
            // 
            this.textMessage.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textMessage.Location = new System.Drawing.Point(84, 8);
            this.textMessage.Multiline = true;
            this.textMessage.Name = "textMessage";
            this.textMessage.ReadOnly = true;
            this.textMessage.Size = new System.Drawing.Size(180, 52);
            this.textMessage.TabIndex = 1;
            this.textMessage.Text = "DXF色番号 ： \r\nRGB　　　 ： ";
            // 
            // groupBaseColor
            // 
            this.groupBaseColor.Location = new System.Drawing.Point(4, 68);
            this.groupBaseColor.Name = "groupBaseColor";
            this.groupBaseColor.Size = new System.Drawing.Size(232, 44);
            this.groupBaseColor.TabIndex = 2;
            this.groupBaseColor.TabStop = false;
            this.groupBaseColor.Text = "標準色";
            // 
            // groupGrayColor
            // 
            this.groupGrayColor.Location = new System.Drawing.Point(264, 68);
            this.groupGrayColor.Name = "groupGrayColor";
            this.groupGrayColor.Size = new System.Drawing.Size(156, 44);
            this.groupGrayColor.TabIndex = 3;
            this.groupGrayColor.TabStop = false;
            this.groupGrayColor.Text = "グレー";
            // 
            // groupOtherColor
            // 
            this.groupOtherColor.Location = new System.Drawing.Point(4, 124);
            this.groupOtherColor.Name = "groupOtherColor";
            this.groupOtherColor.Size = new System.Drawing.Size(416, 216);
            this.groupOtherColor.TabIndex = 4;
            this.groupOtherColor.TabStop = false;
            this.groupOtherColor.Text = "その他";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(264, 348);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(344, 348);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DXFColorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(425, 376);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupOtherColor);
            this.Controls.Add(this.groupGrayColor);
            this.Controls.Add(this.groupBaseColor);
            this.Controls.Add(this.textMessage);
            this.Controls.Add(this.pictureColor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DXFColorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "色の選択";
            ((System.ComponentModel.ISupportInitialize)(this.pictureColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private int colorNumber;
        private Color color;
        /// <summary>
        /// These are the prefixes copied in the constructor from the first two lines of the
        /// designer message text.
        /// </summary>
        private string mesNumber, mesRGB;
        /// <summary>
        /// Created in the constructor. The handler and the DXFColorNumber setter both rely on its
        /// order matching the colour numbers.
        /// </summary>
        private List<RadioButton> radioList = null;
    }
}
