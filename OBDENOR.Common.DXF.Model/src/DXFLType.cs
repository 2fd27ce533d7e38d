/*
 * Models one LTYPE table entry on DXFTableItem: the name and flag byte live in the base, while the
 * description text and dash pattern are kept here. GetTargetLineStrings turns the pattern into its
 * count, total length and per-dash pairs, and Clone builds a new entry from the current values.
 * Null text and null dash arrays become empty values in both the constructor and the setters.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFLType : DXFTableItem, ICloneable
    {

        private string text;
        private double[] dashLengths;

        /// <summary>
        /// With no dashes the entry writes a count of 0 and a total length of 0.0.
        /// </summary>
        public DXFLType(string lineTypeName, TableItemFlagTypes flagType, string text)
            : this(lineTypeName, flagType, text, new double[0])
        {
        }

        public DXFLType(string lineTypeName, TableItemFlagTypes flagType, string text, double[] dashLengths)
            : base(lineTypeName, (byte)flagType)
        {
            this.LineTypeName = lineTypeName;
            if (text == null)
            {
                this.text = string.Empty;
            }
            else
            {
                this.text = text;
            }
            if (dashLengths == null)
            {
                this.dashLengths = new double[0];
            }
            else
            {
                // The array is stored by reference, not copied, so later changes to it by the
                // caller show up in the output; Clone passes this same array on.
                this.dashLengths = dashLengths;
            }
        }

        public string LineTypeName
        {
            get { return this.ItemName; }
            set
            {
                // A null or empty name is replaced by DXFCommon.GetDefaultLineTypeName().
                if (value == null || value.Equals(string.Empty))
                {
                    this.ItemName = DXFCommon.GetDefaultLineTypeName();
                }
                else
                {
                    this.ItemName = value;
                }
            }
        }
        
        public TableItemFlagTypes FlagType
        {
            get { return (TableItemFlagTypes)this.FlagNumber; }
            set { this.FlagNumber = (byte)value; }
        }
        
        public string Text
        {
            get { return this.text; }
            set
            {
                if (value == null)
                {
                    this.text = string.Empty;
                }
                else
                {
                    this.text = value;
                }
            }
        }

        public double[] DashLengths
        {
            get { return this.dashLengths; }
            set
            {
                if (value == null)
                {
                    this.dashLengths = new double[0];
                }
                else
                {
                    this.dashLengths = value;
                }
            }
        }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            lineStringList.Add("  3");
            lineStringList.Add(this.text);
            lineStringList.Add(" 72");
            lineStringList.Add("    65");	// 一時仕様区切り文字の十進数ASCIIコード値、65 = A
            // The count is right-aligned to six characters, e.g. 2 becomes "     2".
            int dashCount = this.dashLengths.Length;
            lineStringList.Add(" 73");
            lineStringList.Add(dashCount.ToString().PadLeft(6));

            // パターン全体の長さを計算する
            double totalLength = 0;
            // Lengths are summed as absolute values because gaps are given as negative lengths,
            // e.g. {5.0, -2.5} gives 7.5 for group 40.
            foreach (double dash in this.dashLengths)
            {
                totalLength += Math.Abs(dash);
            }
            lineStringList.Add(" 40");
            lineStringList.Add(totalLength.ToString("0.0##############"));

            // 各ダッシュ長を登録する
            foreach (double dash in this.dashLengths)
            {
                lineStringList.Add(" 49");
                // The format always shows at least one decimal and up to fifteen more, so 5 is
                // written "5.0" and -2.5 as "-2.5".
                lineStringList.Add(dash.ToString("0.0##############"));
                lineStringList.Add(" 74");			// 常に0
                lineStringList.Add("     0");
            }

            return lineStringList.ToArray();
        }

        protected override string GetTableTypeName()
        {
            return "LTYPE";
        }

        protected override string GetTableSubClassMarkerName()
        {
            return "AcDbLinetypeTableRecord";
        }

        #region ICloneable メンバ

        public object Clone()
        {
            DXFLType dupli = new DXFLType(
                this.LineTypeName, this.FlagType, this.Text, this.dashLengths
                );

            return dupli;
        }

        #endregion

    }
}
