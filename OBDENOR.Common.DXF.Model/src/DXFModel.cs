/*
 * Assembles a DXF document from six sections in a fixed order and produces it either as a line
 * array or as a file. The constructor builds the section list once, and each typed property
 * reaches its section by array position. Output depends on the static version in DXFCommon: AC1009
 * omits the classes and objects sections, while an AC1018 save resets the handle counter first and
 * then has the header section update the saved file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFModel
    {
        private DXFSection[] sections;

        public DXFModel()
        {
            // This order is both the write order and the index each property casts, so reordering
            // breaks the casts below.
            sections = new DXFSection[]
            {
                new DXFHeaderSection(),
                new DXFClassesSection(),
                new DXFTablesSection(),
                new DXFBlocksSection(),
                new DXFEntitiesSection(),
                new DXFObjectsSection(),
            };
        }

        public DXFHeaderSection HeaderSection
        {
            get { return (DXFHeaderSection)sections[0]; }
        }

        public DXFClassesSection ClassesSection
        {
            get { return (DXFClassesSection)sections[1]; }
        }

        public DXFTablesSection TablesSection
        {
            get { return (DXFTablesSection)sections[2]; }
        }

        public DXFBlocksSection BlocksSection
        {
            get { return (DXFBlocksSection)sections[3]; }
        }

        public DXFEntitiesSection EntitiesSection
        {
            get { return (DXFEntitiesSection)sections[4]; }
        }

        public DXFObjectsSection ObjectsSection
        {
            get { return (DXFObjectsSection)sections[5]; }
        }

		/// <summary>
		/// Only the exact strings "AC1018" and "AC1009" change the version; anything else leaves
		/// the static setting as it was.
		/// </summary>
		public void setDxfVersion(string cVersion)
		{
			if (cVersion == "AC1018")
			{
				DXFCommon.SetCurrentVersion(AutoCadVersions.AC1018);
			}
			else if (cVersion == "AC1009")
			{
				DXFCommon.SetCurrentVersion(AutoCadVersions.AC1009);
			}
		}
        public string[] GetLineStrings()
        {
            List<string> lineStringList = new List<string>();
            foreach (DXFSection section in this.sections)
            {
                System.GC.Collect();
                if (section != null )
                {
                    // Skips the classes and objects sections only for AC1009; every other version
                    // writes all six sections.
                    if(DXFCommon.GetCurrentVersion()  != AutoCadVersions.AC1009 ||
                        (!(section is DXFClassesSection) && !(section is DXFObjectsSection))  )
                        lineStringList.AddRange(section.GetLineStrings());
                }
            }
            lineStringList.Add("  0");
            lineStringList.Add("EOF");
            return lineStringList.ToArray();
        }

        public void Save(string filePathName)
        {
            StreamWriter sWriter = null;

            // Handles restart before any section is written, so each AC1018 save numbers its
            // handles from "B" regardless of earlier saves.
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018 )
                DXFCommon.ResetHandle();
            try
            {
                // FileMode.Create replaces an existing file, and the text is encoded with code
                // page 932.
                FileStream fStream = new FileStream( filePathName, FileMode.Create);
                sWriter = new StreamWriter( fStream, Encoding.GetEncoding(932));
                this.WriteLineStrings(sWriter);
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                if (sWriter != null)
                {
                    sWriter.Close();
                    sWriter = null;
                    System.GC.Collect();
                }
            }

            // Runs after the writer is closed, so the header update works on the complete file.
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
                DXFHeaderSection.UpdateHandle(filePathName);
        }

        /// <summary>
        /// Streams the same content as GetLineStrings, with the same version filter, without first
        /// building an array for the whole document.
        /// </summary>
        private void WriteLineStrings(TextWriter writer)
        {
            foreach (DXFSection section in this.sections)
            {
                if (section != null)
                {
                    if (DXFCommon.GetCurrentVersion() != AutoCadVersions.AC1009 ||
                        (!(section is DXFClassesSection) && !(section is DXFObjectsSection)))
                        section.WriteLineStrings(writer);
                }
            }
            writer.WriteLine("  0");
            writer.WriteLine("EOF");
        }
    }
}
