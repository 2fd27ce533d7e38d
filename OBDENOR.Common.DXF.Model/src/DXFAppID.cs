/*
 * Models one application-ID record of the APPID table on top of DXFTableItem, which holds the name
 * and flag byte that AppName and FlagType read and write. The table type, subclass marker and
 * extra pairs come from the three overrides, and Clone builds a new record from the current name
 * and flag.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFAppID : DXFTableItem, ICloneable
    {

        public DXFAppID(string appName, TableItemFlagTypes flagType)
            : base(appName, (byte)flagType)
        {
            // The base receives appName unchanged; routing it through AppName replaces a null or
            // empty name with DXFCommon.GetDefaultAppName().
            this.AppName = appName;
        }
        
        public string AppName
        {
            get { return this.ItemName; }
            set
            {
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

        /// <summary>
        /// Returns an empty array, so this record adds no pairs of its own.
        /// </summary>
        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            return lineStringList.ToArray();
        }

        protected override string GetTableTypeName()
        {
            return "APPID";
        }

        protected override string GetTableSubClassMarkerName()
        {
            return "AcDbRegAppTableRecord";
        }

        #region ICloneable メンバ

        public object Clone()
        {
            DXFAppID dupli = new DXFAppID(
                this.AppName, this.FlagType
                );

            return dupli;
        }

        #endregion

    }
}
