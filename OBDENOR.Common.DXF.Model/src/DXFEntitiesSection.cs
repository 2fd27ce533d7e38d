/*
 * Holds the drawing's DXFEntity list and turns it into the ENTITIES section in two ways.
 * GetTargetLineStrings gathers every entity's lines into one array, while WriteTargetLineStrings
 * writes the header and then lets each entity write its own lines straight to the TextWriter, so
 * no combined array is built.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFEntitiesSection : DXFSection
    {	// 図面オブジェクト情報セクションクラス

        private List<DXFEntity> entitiesList;

        internal DXFEntitiesSection()
        {	// コンストラクタ
            this.entitiesList = new List<DXFEntity>();
        }

        public List<DXFEntity> Entities
        { get { return this.entitiesList; } }

        protected override string[] GetTargetLineStrings()
        {
            List<string> lineStringList = new List<string>();

            // セクションヘッダ情報
            lineStringList.Add("  2");
            lineStringList.Add("ENTITIES");

            int i = 0;
            foreach (DXFEntity enitity in this.entitiesList)
            {
                i++;
                // The counter resets at 1000, so a full garbage collection runs before the lines
                // of entity 1000, 2000 and so on are added, plus once after the loop.
                if (i.Equals(1000))
                {   // empty controll
                    GC.Collect();
                    i = 0;
                }

                lineStringList.AddRange(enitity.GetLineStrings());
            }

            GC.Collect();

            return lineStringList.ToArray();
        }

        protected override void WriteTargetLineStrings(TextWriter writer)
        {
            writer.WriteLine("  2");
            writer.WriteLine("ENTITIES");

            foreach (DXFEntity entity in this.entitiesList)
            {
                entity.WriteLineStrings(writer);
            }
        }

    }
}
