/*
 * Owns the nine DXF tables and writes the TABLES section as a "2"/"TABLES" header pair followed by
 * each table's lines in array order. The tables are all created in this constructor, so version
 * checks made in their constructors use the version current at that moment.
 */
using System.IO;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFTablesSection : DXFSection
    {	// テーブル情報セクションクラス

        private DXFTable[] tables;

        internal DXFTablesSection()
        {	// コンストラクタ
            // Order matters twice: it is the output order of the tables, and each typed property
            // below casts a fixed index, so moving an entry here without updating the index would
            // make that property throw InvalidCastException.
            this.tables = new DXFTable[]{
                new DXFVPortTable(),
                new DXFLTypeTable(),
                new DXFLayerTable(),
                new DXFStyleTable(),
                new DXFViewTable(),
                new DXFUCSTable(),
                new DXFAppIDTable(),
                new DXFDimStyleTable(),
                new DXFBlockRecordTable()
            };
        }

        public DXFVPortTable VPortTable
        { get { return (DXFVPortTable)this.tables[0]; } }

        public DXFLTypeTable LTypeTable
        { get { return (DXFLTypeTable)this.tables[1]; } }

        public DXFLayerTable LayerTable
        { get { return (DXFLayerTable)this.tables[2]; } }

        public DXFStyleTable StyleTable
        { get { return (DXFStyleTable)this.tables[3]; } }

        public DXFViewTable ViewTable
        { get { return (DXFViewTable)this.tables[4]; } }

        public DXFUCSTable UCSTable
        { get { return (DXFUCSTable)this.tables[5]; } }

        public DXFAppIDTable AppIDTable
        { get { return (DXFAppIDTable)this.tables[6]; } }

        public DXFDimStyleTable DimStyleTable
        { get { return (DXFDimStyleTable)this.tables[7]; } }

        public DXFBlockRecordTable BlockRecordTable
        { get { return (DXFBlockRecordTable)this.tables[8]; } }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            // セクションヘッダ情報
            lineStringList.Add("  2");
            lineStringList.Add("TABLES");

            foreach (DXFTable table in tables)
            {
                lineStringList.AddRange(table.GetLineStrings());
            }

            return lineStringList.ToArray();
        }

        protected override void WriteTargetLineStrings(TextWriter writer)
        {
            // Builds the full array first and then writes it line by line, so the whole section is
            // held in memory before anything is written.
            string[] strs = this.GetTargetLineStrings();
            foreach (string str in strs)
            {
                writer.WriteLine(str);
            }
        }

    }
}
