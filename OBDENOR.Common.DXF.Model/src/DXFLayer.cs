/*
 * Models one LAYER table entry: name and flag byte are kept by the DXFTableItem base, while color
 * number and line type name are kept here. GetTargetLineStrings emits the color group, the line
 * type group and, under AC1018, a 390 pair, and Clone copies all four values into a new layer.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFLayer : DXFTableItem, ICloneable
    {

        private int colorNumber;
        private string lineTypeName;

        public DXFLayer(string layerName, LayerFlagTypes flagType, int colorNumber, string lineTypeName)
            : base(layerName, (byte)flagType)
        {
            this.colorNumber = colorNumber;
            if (lineTypeName == null)
            {
                this.lineTypeName = string.Empty;
            }
            else
            {
                this.lineTypeName = lineTypeName;
            }
        }

        /// <summary>
        /// Unlike the other table items, the name is passed through with no fallback for null or
        /// empty values.
        /// </summary>
        public string LayerName
        {
            get { return this.ItemName; }
            set { this.ItemName = value; }
        }
        
        /// <summary>
        /// Uses LayerFlagTypes, whose bits add Freeze, DefFreeze and Lock to the three shared with
        /// TableItemFlagTypes.
        /// </summary>
        public LayerFlagTypes FlagType
        {
            get { return (LayerFlagTypes)this.FlagNumber; }
            set { this.FlagNumber = (byte)value; }
        }

        public int ColorNumber
        {
            get { return this.colorNumber; }
            set { this.colorNumber = value; }
        }

        public string LineTypeName
        {
            get { return this.lineTypeName; }
            set
            {
                if (value == null)
                {
                    this.lineTypeName = string.Empty;
                }
                else
                {
                    this.lineTypeName = value;
                }
            }
        }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            lineStringList.AddRange(DXFCommon.GetColorNumberGroupStrings(this.colorNumber));
            lineStringList.AddRange(DXFCommon.GetLineTypeNameGroupStrings(this.lineTypeName));
            // The version is checked each time lines are built, and every AC1018 call asks
            // DXFCommon.GetNewHandle() for the group 390 value.
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                lineStringList.Add("390");
                lineStringList.Add(DXFCommon.GetNewHandle());
            }
            return lineStringList.ToArray();
        }

        protected override string GetTableTypeName()
        {
            return "LAYER";
        }

        protected override string GetTableSubClassMarkerName()
        {
            return "AcDbLayerTableRecord";
        }

        #region ICloneable メンバ

        public object Clone()
        {
            DXFLayer dupli = new DXFLayer(
                this.LayerName, this.FlagType, this.ColorNumber, this.LineTypeName
                );

            return dupli;
        }

        #endregion

    }
}
