/*
 * Exports the properties of a model's members to a comma-separated file, with one titled table for
 * each of six member kinds that has rows. Output walks the member list three times. The first pass
 * finds the deepest backslash path, which fixes how many hierarchy columns every table has. The
 * second collects each kind's distinct property names in the order first seen. The third builds
 * one string row per member: leading cells are path segments, and the remaining cells are values
 * placed by property name. The private helpers setTree and getDelmCount split and count on the
 * same delimiter, and progress is reported through the base class only around the export.
 */
namespace OBDENOR.MM3D.Control
{
    using OBDENOR.Common.Entity.Extra;
    using OBDENOR.MM3D.Entity;
    using OBDENOR.MM3D.Model.Entity;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Both overrides return a two-element array of empty strings; the shown code never puts text
    /// in it.
    /// </summary>
    public class M3PropertyControls : M3OutputControl
    {
        public M3PropertyControls()
        {
        }

        /// <summary>
        /// Performs no checks on the input, so callers that look for error text in the result find
        /// none.
        /// </summary>
        public override string[] CheckError(M3InputData inputData)
        {
            return new string[] { string.Empty, string.Empty };
        }

        /// <summary>
        /// Builds and writes the file named by inputData.PropertyOutputData.OutputFilePathName.
        /// inputData must be an MdModel, since it is cast to one for every pass; any other type
        /// raises an InvalidCastException before the file is opened. Exceptions from writing are
        /// rethrown after the writer is closed.
        /// </summary>
        public override string[] Output(M3InputData inputData)
        {
            // Progress counter; it stays at zero through the member passes and is advanced only
            // once the file is written.
            int count = 0;
            // Progress scale is one step per member plus five, e.g. 10 members give a maximum of
            // 15.
            int progressMax = ((MdModel) inputData).Members.Count + 5;
            // Reused buffer for the cells of one CSV line, cleared before each row.
            List<string> list = new List<string>();
            // Keyed by ConnectFullName. The first plate-table member seen for a key registers it,
            // and later members with the same key are skipped, so a connected group yields one
            // row.
            Dictionary<string, List<MdMember>> dictionary = new Dictionary<string, List<MdMember>>();
            base.SetProcessProgress("", "", 0, progressMax, ProcessProgressType.Start);
            // Ends up as the number of hierarchy columns: the largest delimiter count among member
            // full names, plus one.
            int length = 0;
            foreach (MdMemberBase memberBase in ((MdModel) inputData).Members)
            {
                string fullName = memberBase.FullName;
                // E.g. "A\B\C" counts 2 delimiters.
                int delimCount = this.getDelmCount(memberBase.FullName, @"\");
                if (delimCount > length)
                {
                    length = delimCount;
                }
            }
            // A name with n delimiters splits into n + 1 segments, so a deepest name with 2
            // delimiters gives 3 level columns for every table.
            length++;
            // Distinct property names per member kind, in the order first met; a name's index in
            // its list fixes its column after the tree columns.
            List<string> concNames = new List<string>();
            List<string> barNames = new List<string>();
            List<string> pcNames = new List<string>();
            List<string> pipeNames = new List<string>();
            List<string> plateNames = new List<string>();
            List<string> freeNames = new List<string>();
            // Name pass only. The type tests run in this order and each branch ends with continue,
            // so a member is counted under the first type it matches.
            foreach (MdMemberBase memberBase in ((MdModel) inputData).Members)
            {
                if (memberBase is MdConcMember)
                {
                    MdConcMember concMember = (MdConcMember) memberBase;
                    // Errors while reading properties are swallowed; names already added from this
                    // member before the error stay in the list.
                    try
                    {
                        foreach (MdProperty property in concMember.Properties)
                        {
                            // List.Contains compares names case-sensitively with a linear search,
                            // so "Size" and "size" become two columns.
                            if (!concNames.Contains(property.Name))
                            {
                                concNames.Add(property.Name);
                            }
                        }
                    }
                    catch
                    {
                    }
                    continue;
                }
                if (memberBase is MdBarMember)
                {
                    MdBarMember barMember = (MdBarMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in barMember.Properties)
                        {
                            if (!barNames.Contains(property.Name))
                            {
                                barNames.Add(property.Name);
                            }
                        }
                    }
                    catch
                    {
                    }
                    continue;
                }
                if (memberBase is MdPcMember)
                {
                    MdPcMember pcMember = (MdPcMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in pcMember.Properties)
                        {
                            if (!pcNames.Contains(property.Name))
                            {
                                pcNames.Add(property.Name);
                            }
                        }
                    }
                    catch
                    {
                    }
                    continue;
                }
                if (memberBase is MdPipeMember)
                {
                    MdPipeMember pipeMember = (MdPipeMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in pipeMember.Properties)
                        {
                            if (!pipeNames.Contains(property.Name))
                            {
                                pipeNames.Add(property.Name);
                            }
                        }
                    }
                    catch
                    {
                    }
                    continue;
                }
                // MdMember members, tabled as plates below, add names only when they have a
                // BaseFigure.
                if (memberBase is MdMember)
                {
                    MdMember plateMember = (MdMember) memberBase;
                    if (plateMember.BaseFigure != null)
                    {
                        try
                        {
                            foreach (MdProperty property in plateMember.Properties)
                            {
                                if (!plateNames.Contains(property.Name))
                                {
                                    plateNames.Add(property.Name);
                                }
                            }
                        }
                        catch
                        {
                        }
                        continue;
                    }
                    continue;
                }
                // Any other member type contributes no columns.
                if (!(memberBase is MdFreeMember))
                {
                    continue;
                }
                MdFreeMember freeMember = (MdFreeMember) memberBase;
                // Free members likewise contribute names only when they have a BaseFigure.
                if (freeMember.BaseFigure != null)
                {
                    try
                    {
                        foreach (MdProperty property in freeMember.Properties)
                        {
                            if (!freeNames.Contains(property.Name))
                            {
                                freeNames.Add(property.Name);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Each table's width is the shared tree column count plus its own names, e.g. 3 levels
            // and 4 names give 7 columns.
            int concColumns = length + concNames.Count;
            int barColumns = length + barNames.Count;
            int pcColumns = length + pcNames.Count;
            int pipeColumns = length + pipeNames.Count;
            int plateColumns = length + plateNames.Count;
            int freeColumns = length + freeNames.Count;
            // Rows are stored as string[] per kind in member order; ArrayList needs a cast back to
            // string[] when writing.
            ArrayList concRows = new ArrayList();
            ArrayList barRows = new ArrayList();
            ArrayList pcRows = new ArrayList();
            ArrayList pipeRows = new ArrayList();
            ArrayList plateRows = new ArrayList();
            ArrayList freeRows = new ArrayList();
            // Row pass. Here the MdFreeMember test comes second, before bar, pc and pipe, unlike
            // in the name pass.
            foreach (MdMemberBase memberBase in ((MdModel) inputData).Members)
            {
                string[] concRow;
                int concFill;
                MdConcMember concMember;
                int concIndex;
                string[] freeRow;
                int freeFill;
                MdFreeMember freeMember;
                int freeIndex;
                string[] barRow;
                int barFill;
                MdBarMember barMember;
                int barIndex;
                string[] pcRow;
                int pcFill;
                MdPcMember pcMember;
                int pcIndex;
                string[] pipeRow;
                int pipeFill;
                MdPipeMember pipeMember;
                int pipeIndex;
                string[] plateRow;
                int plateFill;
                if (memberBase is MdConcMember)
                {
                    // Every cell starts as "" so unused levels and absent properties write as
                    // empty fields; a null cell would make the Contains call in the writer throw.
                    concRow = new string[concColumns];
                    for (concFill = 0; concFill < concColumns; concFill++)
                    {
                        concRow[concFill] = "";
                    }
                    // Fills cells from index 0 with path segments, e.g. "A\B\C" sets cells 0 to 2
                    // to A, B and C, and deeper level cells stay empty.
                    this.setTree(memberBase.FullName, @"\", concRow);
                    concMember = (MdConcMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in concMember.Properties)
                        {
                            // A property whose name was not collected gets index -1 and is
                            // dropped; a repeated name overwrites the earlier value in the same
                            // cell.
                            concIndex = concNames.IndexOf(property.Name);
                            if (concIndex >= 0)
                            {
                                concRow[length + concIndex] = property.Value;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // The row is kept even if reading properties failed part way, holding whatever
                    // was filled in before the error.
                    concRows.Add(concRow);
                    continue;
                }
                // No BaseFigure check is made here, so a free member without one still gets a row,
                // with values only under names that other free members supplied.
                if (memberBase is MdFreeMember)
                {
                    freeRow = new string[freeColumns];
                    for (freeFill = 0; freeFill < freeColumns; freeFill++)
                    {
                        freeRow[freeFill] = "";
                    }
                    this.setTree(memberBase.FullName, @"\", freeRow);
                    freeMember = (MdFreeMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in freeMember.Properties)
                        {
                            freeIndex = freeNames.IndexOf(property.Name);
                            if (freeIndex >= 0)
                            {
                                // Cells after the tree columns hold values, offset by length.
                                freeRow[length + freeIndex] = property.Value;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Added after the try block, so it is also added when property reading failed
                    // part way.
                    freeRows.Add(freeRow);
                    continue;
                }
                if (memberBase is MdBarMember)
                {
                    barRow = new string[barColumns];
                    for (barFill = 0; barFill < barColumns; barFill++)
                    {
                        barRow[barFill] = "";
                    }
                    // Bar rows follow the same fill, split and place steps as above.
                    this.setTree(memberBase.FullName, @"\", barRow);
                    barMember = (MdBarMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in barMember.Properties)
                        {
                            barIndex = barNames.IndexOf(property.Name);
                            if (barIndex >= 0)
                            {
                                barRow[length + barIndex] = property.Value;
                            }
                        }
                    }
                    catch
                    {
                    }
                    barRows.Add(barRow);
                    continue;
                }
                if (memberBase is MdPcMember)
                {
                    pcRow = new string[pcColumns];
                    for (pcFill = 0; pcFill < pcColumns; pcFill++)
                    {
                        pcRow[pcFill] = "";
                    }
                    // Pc rows use the same steps with their own names and width.
                    this.setTree(memberBase.FullName, @"\", pcRow);
                    pcMember = (MdPcMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in pcMember.Properties)
                        {
                            pcIndex = pcNames.IndexOf(property.Name);
                            if (pcIndex >= 0)
                            {
                                pcRow[length + pcIndex] = property.Value;
                            }
                        }
                    }
                    catch
                    {
                    }
                    pcRows.Add(pcRow);
                    continue;
                }
                if (memberBase is MdPipeMember)
                {
                    pipeRow = new string[pipeColumns];
                    for (pipeFill = 0; pipeFill < pipeColumns; pipeFill++)
                    {
                        pipeRow[pipeFill] = "";
                    }
                    // Pipe rows use the same steps with their own names and width.
                    this.setTree(memberBase.FullName, @"\", pipeRow);
                    pipeMember = (MdPipeMember) memberBase;
                    try
                    {
                        foreach (MdProperty property in pipeMember.Properties)
                        {
                            pipeIndex = pipeNames.IndexOf(property.Name);
                            if (pipeIndex >= 0)
                            {
                                pipeRow[length + pipeIndex] = property.Value;
                            }
                        }
                    }
                    catch
                    {
                    }
                    pipeRows.Add(pipeRow);
                    continue;
                }
                // Members matching none of the tested types get no row.
                if (!(memberBase is MdMember))
                {
                    continue;
                }
                plateRow = new string[plateColumns];
                for (plateFill = 0; plateFill < plateColumns; plateFill++)
                {
                    plateRow[plateFill] = "";
                }
                MdMember plateMember = (MdMember) memberBase;
                // A member with a connect name is placed in the tree by that name instead of its
                // own, so members sharing it land on the same path.
                if (!plateMember.ConnectFullName.Equals(string.Empty))
                {
                    this.setTree(plateMember.ConnectFullName, @"\", plateRow);
                }
                else
                {
                    this.setTree(memberBase.FullName, @"\", plateRow);
                }
                // Without a BaseFigure, or below with no meshes, the prepared row is discarded.
                if (plateMember.BaseFigure == null)
                {
                    continue;
                }
                if (!plateMember.BaseFigure.Meshes.Count.Equals(0))
                {
                    try
                    {
                        // Members with no connect name each produce their own row.
                        if (string.Empty.Equals(plateMember.ConnectFullName))
                        {
                            foreach (MdProperty property in plateMember.Properties)
                            {
                                int plateIndex = plateNames.IndexOf(property.Name);
                                if (plateIndex >= 0)
                                {
                                    plateRow[length + plateIndex] = property.Value;
                                }
                            }
                        }
                        else
                        {
                            // A connect name seen before means this member is skipped entirely, so
                            // only the first member of each connected group supplies values and a
                            // row.
                            if (dictionary.ContainsKey(plateMember.ConnectFullName))
                            {
                                continue;
                            }
                            List<MdMember> connectedMembers = new List<MdMember>();
                            dictionary.Add(plateMember.ConnectFullName, connectedMembers);
                            foreach (MdProperty property in plateMember.Properties)
                            {
                                int plateIndex = plateNames.IndexOf(property.Name);
                                if (plateIndex >= 0)
                                {
                                    plateRow[length + plateIndex] = property.Value;
                                }
                            }
                            // The list only ever holds that first member; the key's presence is
                            // what later members are tested against.
                            connectedMembers.Add(plateMember);
                        }
                    }
                    catch
                    {
                    }
                    // Also reached after a swallowed error, so a partly filled row is still
                    // written.
                    plateRows.Add(plateRow);
                }
            }

            // FileMode.Create replaces any existing file at this path.
            string outputFilePathName = inputData.PropertyOutputData.OutputFilePathName;
            StreamWriter writer = null;
            try
            {
                FileStream stream = new FileStream(outputFilePathName, FileMode.Create);
                // Titles and values are encoded with the code page passed to Encoding.GetEncoding,
                // so text it cannot represent will not survive.
                writer = new StreamWriter(stream, Encoding.GetEncoding(0x3a4));
                // Each table is written only if it has rows, in the order conc, free, bar, pc,
                // pipe, plate. Each table starts with a title line and then a header line.
                if (concRows.Count > 0)
                {
                    writer.WriteLine("躯体属性");
                    string header = "";
                    // The header begins with one numbered level column per tree level, counting
                    // from 1.
                    for (int level = 1; level <= length; level++)
                    {
                        header = header + "階層" + level.ToString() + ",";
                    }
                    // Then come the property names in collected order, so header positions match
                    // row cells.
                    for (int nameIndex = 0; nameIndex < concNames.Count; nameIndex++)
                    {
                        header = header + concNames[nameIndex];
                        if (nameIndex < (concColumns - 1))
                        {
                            header = header + ",";
                        }
                    }
                    writer.WriteLine(header);
                    for (int row = 0; row < concRows.Count; row++)
                    {
                        list.Clear();
                        for (int column = 0; column < concColumns; column++)
                        {
                            string item = ((string[]) concRows[row])[column];
                            // A cell containing a comma is wrapped in double quotes so it stays
                            // one field; other cells are written unchanged.
                            if (item.Contains(","))
                            {
                                list.Add("\"" + item + "\"");
                            }
                            else
                            {
                                list.Add(item);
                            }
                        }
                        // One line per member, with concColumns fields.
                        writer.WriteLine(string.Join(",", list.ToArray()));
                    }
                }
                // Same layout as the table above, using the free names and rows.
                if (freeRows.Count > 0)
                {
                    writer.WriteLine("任意形属性");
                    string header = "";
                    for (int level = 1; level <= length; level++)
                    {
                        header = header + "階層" + level.ToString() + ",";
                    }
                    for (int nameIndex = 0; nameIndex < freeNames.Count; nameIndex++)
                    {
                        header = header + freeNames[nameIndex];
                        if (nameIndex < (freeColumns - 1))
                        {
                            header = header + ",";
                        }
                    }
                    writer.WriteLine(header);
                    for (int row = 0; row < freeRows.Count; row++)
                    {
                        list.Clear();
                        for (int column = 0; column < freeColumns; column++)
                        {
                            string item = ((string[]) freeRows[row])[column];
                            if (item.Contains(","))
                            {
                                list.Add("\"" + item + "\"");
                            }
                            else
                            {
                                list.Add(item);
                            }
                        }
                        writer.WriteLine(string.Join(",", list.ToArray()));
                    }
                }
                // Same layout, using the bar names and rows.
                if (barRows.Count > 0)
                {
                    writer.WriteLine("鉄筋属性");
                    string header = "";
                    for (int level = 1; level <= length; level++)
                    {
                        header = header + "階層" + level.ToString() + ",";
                    }
                    for (int nameIndex = 0; nameIndex < barNames.Count; nameIndex++)
                    {
                        header = header + barNames[nameIndex];
                        if (nameIndex < (barColumns - 1))
                        {
                            header = header + ",";
                        }
                    }
                    writer.WriteLine(header);
                    for (int row = 0; row < barRows.Count; row++)
                    {
                        list.Clear();
                        for (int column = 0; column < barColumns; column++)
                        {
                            string item = ((string[]) barRows[row])[column];
                            if (item.Contains(","))
                            {
                                list.Add("\"" + item + "\"");
                            }
                            else
                            {
                                list.Add(item);
                            }
                        }
                        writer.WriteLine(string.Join(",", list.ToArray()));
                    }
                }
                // Same layout, using the pc names and rows.
                if (pcRows.Count > 0)
                {
                    writer.WriteLine("PC鋼材属性");
                    string header = "";
                    for (int level = 1; level <= length; level++)
                    {
                        header = header + "階層" + level.ToString() + ",";
                    }
                    for (int nameIndex = 0; nameIndex < pcNames.Count; nameIndex++)
                    {
                        header = header + pcNames[nameIndex];
                        if (nameIndex < (pcColumns - 1))
                        {
                            header = header + ",";
                        }
                    }
                    writer.WriteLine(header);
                    for (int row = 0; row < pcRows.Count; row++)
                    {
                        list.Clear();
                        for (int column = 0; column < pcColumns; column++)
                        {
                            string item = ((string[]) pcRows[row])[column];
                            if (item.Contains(","))
                            {
                                list.Add("\"" + item + "\"");
                            }
                            else
                            {
                                list.Add(item);
                            }
                        }
                        writer.WriteLine(string.Join(",", list.ToArray()));
                    }
                }
                // Same layout, using the pipe names and rows.
                if (pipeRows.Count > 0)
                {
                    writer.WriteLine("パイプ属性");
                    string header = "";
                    for (int level = 1; level <= length; level++)
                    {
                        header = header + "階層" + level.ToString() + ",";
                    }
                    for (int nameIndex = 0; nameIndex < pipeNames.Count; nameIndex++)
                    {
                        header = header + pipeNames[nameIndex];
                        if (nameIndex < (pipeColumns - 1))
                        {
                            header = header + ",";
                        }
                    }
                    writer.WriteLine(header);
                    for (int row = 0; row < pipeRows.Count; row++)
                    {
                        list.Clear();
                        for (int column = 0; column < pipeColumns; column++)
                        {
                            string item = ((string[]) pipeRows[row])[column];
                            if (item.Contains(","))
                            {
                                list.Add("\"" + item + "\"");
                            }
                            else
                            {
                                list.Add(item);
                            }
                        }
                        writer.WriteLine(string.Join(",", list.ToArray()));
                    }
                }
                // Same layout, using the plate names and rows, so at most one line per connect
                // name.
                if (plateRows.Count > 0)
                {
                    writer.WriteLine("鋼板属性");
                    string header = "";
                    for (int level = 1; level <= length; level++)
                    {
                        header = header + "階層" + level.ToString() + ",";
                    }
                    for (int nameIndex = 0; nameIndex < plateNames.Count; nameIndex++)
                    {
                        header = header + plateNames[nameIndex];
                        if (nameIndex < (plateColumns - 1))
                        {
                            header = header + ",";
                        }
                    }
                    writer.WriteLine(header);
                    for (int row = 0; row < plateRows.Count; row++)
                    {
                        list.Clear();
                        for (int column = 0; column < plateColumns; column++)
                        {
                            string item = ((string[]) plateRows[row])[column];
                            if (item.Contains(","))
                            {
                                list.Add("\"" + item + "\"");
                            }
                            else
                            {
                                list.Add(item);
                            }
                        }
                        writer.WriteLine(string.Join(",", list.ToArray()));
                    }
                }
            }
            catch (Exception exception)
            {
                // Passes the error to the caller; the finally block still closes the writer first.
                throw exception;
            }
            finally
            {
                // Closing the writer also closes the FileStream it wraps, releasing the file
                // whether or not writing succeeded.
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                    GC.Collect();
                }
            }
            // Progress moves only now. It reports one step, then every remaining step up to
            // progressMax - 1, then End; e.g. with progressMax 15 it reports 1 through 14.
            base.SetProcessProgress("", "", ++count, progressMax, ProcessProgressType.Change);
            for (int step = count + 1; step < progressMax; step++)
            {
                base.SetProcessProgress("", "", step, progressMax, ProcessProgressType.Change);
            }
            base.SetProcessProgress("", "", 0, progressMax, ProcessProgressType.End);
            // Same empty result as CheckError.
            return new string[] { string.Empty, string.Empty };
        }

        /// <summary>
        /// Splits ss on cv, writes the segments into val from index 0, and returns how many were
        /// written. A match at index 0 is not a split point, so "\A\B" stays one segment. A
        /// trailing delimiter ends the split without an empty last segment, e.g. "A\" gives only
        /// "A", while "A\B\C" gives A, B and C. val must have a cell for each segment, and the loop
        /// is capped by a fixed iteration count.
        /// </summary>
        private int setTree(string ss, string cv, string[] val)
        {
            int start = 0;
            int length = ss.Length;
            int delimLength = cv.Length;
            int count = 0;
            for (int i = 0; i < 0x1869f; i++)
            {
                int pos = ss.IndexOf(cv, start);
                if (pos > 0)
                {
                    val[count] = ss.Substring(start, pos - start);
                    count++;
                }
                else
                {
                    val[count] = ss.Substring(start, length - start);
                    count++;
                    break;
                }
                // Searching resumes just past the delimiter, so multi-character delimiters are
                // skipped whole.
                start = pos + delimLength;
                if (start > (length - 1))
                {
                    break;
                }
            }
            return count;
        }

        /// <summary>
        /// Counts matches of cv in ss with the same rules as setTree: a match at index 0 ends the
        /// count at zero, and counting stops once one character or fewer remains after a match. For
        /// example, "A\B\C" gives 2, and setTree writes 3 segments for it.
        /// </summary>
        private int getDelmCount(string ss, string cv)
        {
            int count = 0;
            int start = 0;
            int length = ss.Length;
            int delimLength = cv.Length;
            for (int i = 0; i < 0x1869f; i++)
            {
                int pos = ss.IndexOf(cv, start);
                if (pos <= 0)
                {
                    break;
                }
                count++;
                start = pos + delimLength;
                // With one character or less left, there is no room for a further separating
                // match, e.g. "A\B" stops after counting 1.
                if (start >= (length - 1))
                {
                    break;
                }
            }
            return count;
        }
    }
}
