/*
 * Models one BLOCK_RECORD table entry on top of DXFTableItem, whose name and flag byte back the
 * Name and FlagType properties. GetTargetLineStrings adds the name and a 340 pair, and Clone
 * builds a new entry from the name and flag.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFBlockRecord : DXFTableItem, ICloneable
    {

        public DXFBlockRecord(string name, TableItemFlagTypes flagType)
            : base(name, (byte)flagType)
        {
            this.Name = name;
        }

        public string Name
        {
            get { return this.ItemName; }
            set
            {
                // A null or empty name falls back to DXFCommon.GetDefaultAppName(), the same
                // default the APPID record uses.
                if (value == null || value.Equals(string.Empty))
                {
                    this.ItemName = DXFCommon.GetDefaultAppName();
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

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();
            lineStringList.Add("  2");
            lineStringList.Add(this.Name);

            // Group 340 is written with the constant "0" rather than a value from DXFCommon.
            lineStringList.Add("340");
            lineStringList.Add("0");
            
            return lineStringList.ToArray();
        }

        protected override string GetTableTypeName()
        {
            return "BLOCK_RECORD";
        }

        protected override string GetTableSubClassMarkerName()
        {
            return "AcDbBlockTableRecord";
        }

        #region ICloneable メンバ

        public object Clone()
        {
            DXFBlockRecord dupli = new DXFBlockRecord(
                this.Name, this.FlagType
                );

            return dupli;
        }

        #endregion

    }
}
