/*
 * Computes quantity figures for the selected members of a model and writes them to one
 * comma-separated text file. Output walks inputData.Members twice. The first pass turns each
 * selected bar, pipe, PC or concrete member into a private row struct holding lengths, unit
 * weights, weights, volumes and areas. The second pass sums a single area total over concrete
 * members only. The geometry helpers measure wire lengths from line and arc elements, and concrete
 * areas and volumes from triangle and quad meshes. Rows go out in the fixed section order bar,
 * pipe, PC, concrete, each with its own header, and members whose calculation throws are collected
 * and reported in the returned two-message array instead of stopping the run.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common.Entity.Extra;

using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.MM3D.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// An M3OutputControl whose Output does the whole job in one call; the class declares no fields
    /// of its own, so every call starts from fresh lists and totals.
    /// </summary>
    public class M3PcSizeControl : M3OutputControl
    {
        public M3PcSizeControl()
        {
        }

        /// <summary>
        /// Performs no validation: for any input it returns two empty strings, the same shape
        /// Output returns when no member failed.
        /// </summary>
        public override string[] CheckError(M3InputData inputData)
        {
            return new string[] { string.Empty, string.Empty };
        }

        /// <summary>
        /// Output files.
        /// </summary>
        /// <param name="inputData">Data.</param>
        /// <returns>Messages.</returns>
        public override string[] Output(M3InputData inputData)
        {
            // Progress step counter: it is advanced once per member in the first pass, whether or
            // not the member is selected, and again after the file is written.
            int Iprocess = 0;

            // The progress total is the member count plus five, so with 10 members the bar runs to
            // 15; the steps left after the first pass are filled in after the file is closed.
            int Iall = inputData.Members.Count + 5;
            // Start resets the progress bar to 0 of Iall before any member is touched.
            SetProcessProgress("", "", 0, Iall, ProcessProgressType.Start);

            // Full names of members whose calculation threw; a concrete member is checked in both
            // passes and can be added once per pass, so it may appear twice.
            List<string> UnableOutputMbrs = new List<string>();
            // One list per member kind; each list is written as its own section, in the order bar,
            // pipe, PC, concrete, regardless of the order of the members.
            List < MemberOfBarInfo > barInfo = new List<MemberOfBarInfo>();
            List < MemberOfPipeInfo > pipeInfo = new List<MemberOfPipeInfo>();
            List <MemberOfPcInfo > pcInfo = new List<MemberOfPcInfo>();
            List <MemberOfConcInfo > concInfo = new List<MemberOfConcInfo>();

            // Area total for all selected concrete members, built by the second pass; unlike each
            // concrete row's area, it also counts "セグメント" meshes.
            double rAreaAll = 0;

            foreach (MdMemberBase mdMemberBase in inputData.Members)
            {
                // Only members whose FullName is in OutputMemberFullNames are measured; other
                // members still advance the progress bar.
                if (inputData.OutputAreaData.OutputMemberFullNames.Contains(mdMemberBase.FullName))
                {
                    // The type tests run in this order and a member is measured by the first
                    // matching branch only; a member matching none of the four types is skipped
                    // without any message.
                    if (mdMemberBase is MdConcMember)
                    {
                        MdConcMember mdConcMember = (MdConcMember)mdMemberBase;
                        // Concrete members with no base figure or no meshes are skipped and are
                        // not reported as failures.
                        if (mdConcMember.BaseFigure != null)
                        {
                            if (!mdConcMember.BaseFigure.Meshes.Count.Equals(0))
                            {
                                // Any exception inside this block, such as a property value that
                                // double.Parse cannot read or a FullName without a backslash,
                                // lists the member as failed and moves on to the next member.
                                try
                                {
                                    // One container that collects every mesh of the member; it is
                                    // used only for the volume.
                                    VnMember vnConcMember = new VnMember();
                                    McMesh3D[][] meshes = CreateMeshesOfConcMember(mdConcMember, "");
                                    // Mesh IDs continue from the container's current mesh count
                                    // and are pre-incremented, so each mesh gets the next number.
                                    int iID = vnConcMember.Meshes.Count;
                                    double rUnit = 0;
                                    // If the property appears more than once, the last value wins;
                                    // if it is missing, the unit weight stays 0 and so does the
                                    // weight in the row.
                                    foreach (MdProperty property in mdMemberBase.Properties)
                                    {
                                        if (property.Name == "単位重量")
                                        {
                                            rUnit = double.Parse(property.Value);
                                        }
                                    }

                                    foreach (McMesh3D[] meshs in meshes)
                                    {
                                        foreach (McMesh3D mesh3D in meshs)
                                        {
                                            VnMesh vnMesh = new VnMesh(++iID);
                                            // Each line adds only its start point, so a mesh of
                                            // three lines becomes a three-point mesh and four
                                            // lines a four-point one; the area and volume helpers
                                            // ignore meshes with any other point count.
                                            foreach (McLine3D line3D in mesh3D.Lines)
                                            {
                                                McPoint3D point3D = line3D.StartPoint;
                                                vnMesh.Points.Add(new VnPoint(point3D.X, point3D.Y, point3D.Z));
                                            }
                                            vnConcMember.Meshes.Add(vnMesh);
                                        }
                                    }

                                    // Math.Abs makes the volume independent of which way the
                                    // facets are wound as a whole.
                                    double rVolume = Math.Abs(getConcVolume(vnConcMember));

                                    List<string> concTypes = new List<string>();
                                    // Collects the distinct MeshType values in first-seen order
                                    // with a linear search, so the cost grows with meshes times
                                    // types.
                                    for (int i = 0; i < mdConcMember.BaseFigure.Meshes.Count; i++)
                                    {
                                        bool isNewType = true;
                                        for (int k = 0; k < concTypes.Count; k++)
                                        {
                                            if (mdConcMember.BaseFigure.Meshes[i].MeshType == concTypes[k])
                                            {
                                                isNewType = false;
                                                break;
                                            }
                                        }
                                        if (isNewType)
                                        {
                                            concTypes.Add(mdConcMember.BaseFigure.Meshes[i].MeshType);
                                        }
                                    }

                                    // Area for this member's row: each mesh type is rebuilt on its
                                    // own and its area is added, except for the four excluded
                                    // types, while "接続面" is subtracted. For example, types with
                                    // areas 12.0 and 3.0, the latter being "接続面", give 9.0.
                                    double rArea = 0;
                                    for (int j = 0; j < concTypes.Count; j++)
                                    {
                                        // Every per-type container gets the same ID "M001" and the
                                        // same colour; only the type string differs, and neither
                                        // value enters the area.
                                        VnMember vnConc = null;
                                        Color _color = Color.FromArgb(0, 0, 0);
                                        string _id = "M001";
                                        vnConc = new VnMember(_id, concTypes[j], _color);
                                        
                                        // Meshes are rebuilt with the type string as the second
                                        // argument, once per distinct type, and converted point by
                                        // point like the whole-member meshes above.
                                        McMesh3D[][] concMesh = CreateMeshesOfConcMember(mdConcMember, concTypes[j]);
                                        // IDs here continue after the whole-member container's
                                        // count, not the per-type container's.
                                        int id = vnConcMember.Meshes.Count;
                                        foreach (McMesh3D[] meshs in concMesh)
                                        {
                                            foreach (McMesh3D mesh3D in meshs)
                                            {
                                                VnMesh vnMesh = new VnMesh(++id);
                                                foreach (McLine3D line3D in mesh3D.Lines)
                                                {
                                                    McPoint3D point3D = line3D.StartPoint;
                                                    vnMesh.Points.Add(new VnPoint(point3D.X, point3D.Y, point3D.Z));
                                                }
                                                vnConc.Meshes.Add(vnMesh);
                                            }
                                        }

                                        if (!(concTypes[j] == "床版上面" || concTypes[j] == "切抜下面" || concTypes[j] == "中空下面" || concTypes[j] == "セグメント"))
                                        {
                                            double rArea1 = Math.Abs(getConcArea(vnConc));
                                            if (concTypes[j] == "接続面")
                                            {
                                                rArea -= rArea1;
                                            }
                                            else
                                            {
                                                rArea += rArea1;
                                            }
                                        }
                                    }

                                    // The struct constructor splits FullName, converts the unit
                                    // weight and derives the weight; rows are kept in member
                                    // order.
                                    MemberOfConcInfo concInf = new MemberOfConcInfo(mdConcMember.FullName, rVolume, rUnit, rArea);
                                    concInfo.Add(concInf);
                                }
                                catch
                                {
                                    // A failure discards all figures for this member, so no
                                    // concrete row is written for it.
                                    UnableOutputMbrs.Add(mdConcMember.FullName);
                                }
                            }
                        }
                    }
                    else if (mdMemberBase is MdBarMember)
                    {
                        MdBarMember mdBarMember = (MdBarMember)mdMemberBase;
                        // Edge types at both ends are passed to addWireBase as the member holds
                        // them, unlike PC members, which always get "Free" ends.
                        MdBarBaseFigure baseFigure = mdBarMember.BaseFigure;
                        MdBarEdgeType endingType = mdBarMember.EndingFigure;
                        MdBarEdgeType bgnType = mdBarMember.BeginningFigure;
                        
                        // Bars with no base figure, no base points or no elements are skipped and
                        // never listed as failed.
                        if (baseFigure != null)
                        {
                            if (!baseFigure.BasePoints.Count.Equals(0))
                            {
                                if (!baseFigure.Elements.Count.Equals(0))
                                {
                                    try
                                    {
                                        // addWireBase fills the wire member's base figure from the
                                        // model figure; getBarLength then measures that converted
                                        // figure, not baseFigure itself.
                                        VnWireMember vnBarMember = new VnWireMember();
                                        M3VenusOutputControl m3VenusOutputControl = new M3VenusOutputControl();
                                        m3VenusOutputControl.addWireBase(0, vnBarMember, baseFigure, bgnType, endingType);
                                        double rBarLen = getBarLength(vnBarMember);

                                        string strSize = "";
                                        double rUnit = 0;
                                        double rSize = 0;
                                        // Reads the size text and two numbers; missing properties
                                        // leave an empty size and zeros, and an unreadable number
                                        // throws into the catch below.
                                        foreach (MdProperty property in mdMemberBase.Properties)
                                        {
                                            if (property.Name == "呼び径")
                                            {
                                                strSize = property.Value;
                                            }
                                            else if (property.Name == "単位重量")
                                            {
                                                rUnit = double.Parse(property.Value);
                                            }
                                            else if (property.Name == "図面寸法")
                                            {
                                                rSize = double.Parse(property.Value);
                                            }
                                        }
                                        // Volume is π·r² times the measured length, scaled by
                                        // 0.001. For example, a diameter of 10 gives r = 5 and a
                                        // section of about 78.54, so a length of 1000 gives a
                                        // volume of about 78.54.
                                        double dia = mdBarMember.BaseFigure.OutsideDiameter;
                                        double r = dia * 0.5;
                                        double rVolume = r * r * 3.141592654 * rBarLen * 0.001;

                                        // rSize becomes the design length column, kept apart from
                                        // the measured length.
                                        MemberOfBarInfo barInf = new MemberOfBarInfo(mdBarMember.FullName, strSize, rBarLen, rUnit, rVolume, rSize);
                                        barInfo.Add(barInf);
                                    }
                                    catch
                                    {
                                        UnableOutputMbrs.Add(mdBarMember.FullName);
                                    }
                                }
                            }
                        }
                    }
                    else if (mdMemberBase is MdPipeMember)
                    {
                        MdPipeMember mdPipeMember = (MdPipeMember)mdMemberBase;
                        // Pipes are measured straight from the model's base figure with
                        // getPipeLength; no wire conversion is made.
                        MdPipeBaseFigure baseFigure = mdPipeMember.BaseFigure;

                        if (baseFigure != null)
                        {
                            if (!baseFigure.BasePoints.Count.Equals(0))
                            {
                                if (!baseFigure.Elements.Count.Equals(0))
                                {
                                    try
                                    {
                                        VnWireMember vnPipeMember = new VnWireMember();

                                        // Same checks as bars before this point: a pipe with no
                                        // base figure, base points or elements is skipped
                                        // silently.
                                        double rPipeLen = getPipeLength(baseFigure);


                                        string strSize = "";
                                        double rUnit = 0;
                                        foreach (MdProperty property in mdMemberBase.Properties)
                                        {
                                            if (property.Name == "呼び径")
                                            {
                                                strSize = property.Value;
                                            }
                                            else if (property.Name == "単位重量")
                                            {
                                                rUnit = double.Parse(property.Value);
                                            }
                                        }
                                        double dia = mdPipeMember.BaseFigure.OutsideDiameter;

                                        // Each pipe gets its own row with a count of 1; pipe rows
                                        // are never merged.
                                        MemberOfPipeInfo pipeInf = new MemberOfPipeInfo(mdPipeMember.FullName, strSize, rPipeLen, rUnit);
                                        pipeInfo.Add(pipeInf);
                                    }
                                    catch
                                    {
                                        UnableOutputMbrs.Add(mdPipeMember.FullName);
                                    }
                                }
                            }
                        }
                    }
                    else if (mdMemberBase is MdPcMember)
                    {
                        MdPcMember mdPcMember = (MdPcMember)mdMemberBase;
                        MdBarBaseFigure baseFigure = mdPcMember.BaseFigure;
                        // Both ends get fresh "Free" edge types with all values zero instead of
                        // edge types read from the member.
                        MdBarEdgeType endingType = new MdBarEdgeType("Free", 0, 0, 0, 0, 0);
                        MdBarEdgeType bgnType = new MdBarEdgeType("Free", 0, 0, 0, 0, 0);


                        if (baseFigure != null)
                        {
                            if (!baseFigure.BasePoints.Count.Equals(0))
                            {
                                if (!baseFigure.Elements.Count.Equals(0))
                                {
                                    try
                                    {
                                        VnWireMember vnPcMember = new VnWireMember();
                                        M3VenusOutputControl m3VenusOutputControl = new M3VenusOutputControl();
                                        // Passes 1 as the first argument where bars pass 0, then
                                        // measures the result with the same getBarLength.
                                        m3VenusOutputControl.addWireBase(1, vnPcMember, baseFigure, bgnType, endingType);
                                        double rPcLen = getBarLength(vnPcMember);

                                        string strSize = "";
                                        string strSheathSize = "";
                                        double sein = 0;
                                        double rUnit = 0;
                                        double rUnit1 = 0;
                                        // Property values are matched by exact name; an unreadable
                                        // number for any of the three numeric properties throws
                                        // and lists the member as failed.
                                        foreach (MdProperty property in mdMemberBase.Properties)
                                        {
                                            if (property.Name == "呼び径")
                                            {
                                                strSize = property.Value;
                                            }
                                            else if (property.Name == "シース管呼び径")
                                            {
                                                strSheathSize = property.Value;
                                            }
                                            else if (property.Name == "シース管内径")
                                            {
                                                sein = double.Parse(property.Value);
                                            }
                                            else if (property.Name == "単位重量")
                                            {
                                                rUnit = double.Parse(property.Value);
                                            }
                                            else if (property.Name == "シース管単位重量")
                                            {
                                                rUnit1 = double.Parse(property.Value);
                                            }
                                        }
                                        // The sheath inner diameter read as "シース管内径" becomes its
                                        // own column in the row.
                                        MemberOfPcInfo pcInf = new MemberOfPcInfo(mdPcMember.FullName, strSize, rPcLen, strSheathSize,
                                            rUnit, sein, rUnit1);
                                        pcInfo.Add(pcInf);
                                    }
                                    catch
                                    {
                                        UnableOutputMbrs.Add(mdPcMember.FullName);
                                    }
                                }
                            }
                        }
                    }
                }

                // Advances progress once per member, selected or not, and whether or not its
                // calculation failed.
                SetProcessProgress("", "", ++Iprocess, Iall, ProcessProgressType.Change);
            }

            // Second pass: repeats the concrete mesh grouping to build the area total for the
            // whole file; bars, pipes and PCs are ignored here, and this pass does not advance the
            // progress bar.
            foreach (MdMemberBase mdMemberBase in inputData.Members)
            {
                if (inputData.OutputAreaData.OutputMemberFullNames.Contains(mdMemberBase.FullName))
                {
                    if (mdMemberBase is MdConcMember)
                    {
                        MdConcMember mdConcMember = (MdConcMember)mdMemberBase;
                        if (mdConcMember.BaseFigure != null)
                        {
                            if (!mdConcMember.BaseFigure.Meshes.Count.Equals(0))
                            {
                                try
                                {
                                    List<string> concTypes = new List<string>();
                                    for (int i = 0; i < mdConcMember.BaseFigure.Meshes.Count; i++)
                                    {
                                        bool isNewType = true;
                                        for (int k = 0; k < concTypes.Count; k++)
                                        {
                                            if (mdConcMember.BaseFigure.Meshes[i].MeshType == concTypes[k])
                                            {
                                                isNewType = false;
                                                break;
                                            }
                                        }
                                        if (isNewType)
                                        {
                                            concTypes.Add(mdConcMember.BaseFigure.Meshes[i].MeshType);
                                        }
                                    }

                                    for (int j = 0; j < concTypes.Count; j++)
                                    {
                                        VnMember vnConc = null;
                                        Color _color = Color.FromArgb(0, 0, 0);
                                        string _id = "M001";
                                        vnConc = new VnMember(_id, concTypes[j], _color);
                                        
                                        McMesh3D[][] concMesh = CreateMeshesOfConcMember(mdConcMember, concTypes[j]);
                                        // IDs here start from the per-type container's own count
                                        // rather than the whole-member container used in the first
                                        // pass.
                                        int id = vnConc.Meshes.Count;
                                        foreach (McMesh3D[] meshs in concMesh)
                                        {
                                            foreach (McMesh3D mesh3D in meshs)
                                            {
                                                VnMesh vnMesh = new VnMesh(++id);
                                                foreach (McLine3D line3D in mesh3D.Lines)
                                                {
                                                    McPoint3D point3D = line3D.StartPoint;
                                                    vnMesh.Points.Add(new VnPoint(point3D.X, point3D.Y, point3D.Z));
                                                }
                                                vnConc.Meshes.Add(vnMesh);
                                            }
                                        }

                                        // The area is computed for every type, but only types
                                        // other than the three excluded ones change the total;
                                        // "セグメント" counts here although each row's area leaves it
                                        // out. For example, rows of 9.0 and 4.0 plus a "セグメント"
                                        // area of 2.0 give a total of 15.0.
                                        double rArea1 = Math.Abs(getConcArea(vnConc));
                                        if (!(concTypes[j] == "床版上面" || concTypes[j] == "切抜下面" || concTypes[j] == "中空下面"))
                                        {
                                            if (concTypes[j] == "接続面")
                                            {
                                                rAreaAll -= rArea1;
                                            }
                                            else
                                            {
                                                rAreaAll += rArea1;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // A failure here lists the member again even if the first pass
                                    // already listed it, and the areas of its types added before
                                    // the failure stay in the total.
                                    UnableOutputMbrs.Add(mdConcMember.FullName);
                                }
                            }
                        }
                    }
                }
            }

            // The path comes from the size output settings; FileMode.Create replaces any existing
            // file of that name.
            string filePathName = inputData.SizeOutputData.OutputFilePathName;
            StreamWriter m_Writer = null;
            try
            {
                FileStream myFile = new FileStream(filePathName, FileMode.Create);
                // Code page 932 is the Windows Japanese (Shift_JIS) encoding, so the Japanese
                // headers and names are written in it.
                m_Writer = new StreamWriter(myFile, System.Text.Encoding.GetEncoding(932));
                // Header flag shared by all bar layouts: the bar header goes out once, before the
                // first bar row, and not at all when there are no bars.
                int IHead = 0;
                // Chooses the bar section layout: 2 groups bars by name and path, 1 groups by name
                // alone, and any other value writes one row per bar.
                int iOutputType = inputData.SizeOutputData.BarOutputType;

                int iNum = barInfo.Count;
                // bAdd marks bars still to be written; a bar folded into an earlier one is set
                // false and skipped when its turn comes.
                bool[] bAdd = new bool[iNum];
                for (int i = 0; i < iNum;i++)
                {
                    bAdd[i] = true;
                }

                if (iOutputType==2)
                {
                    // Quadratic merge: each bar still marked absorbs every later bar with the same
                    // BarName and PathName.
                    for (int i = 0; i < iNum; i++)
                    {
                        // MemberOfBarInfo is a struct, so memberBar1 is a copy; the merged totals
                        // live only in this copy and the list entries stay unchanged, which is why
                        // the row is written from memberBar1 right after the merge.
                        MemberOfBarInfo memberBar1 = barInfo[i];
                        if (bAdd[i])
                        {
                            for (int j = i + 1; j < iNum; j++)
                            {
                                MemberOfBarInfo memberBar2 = barInfo[j];
                                if (memberBar1.BarName == memberBar2.BarName && 
                                   memberBar1.PathName == memberBar2.PathName)
                                {
                                    bAdd[j] = false;

                                    // Adds the later bar's weight as length·0.001·unit, the same
                                    // formula its constructor uses, adds its volume and counts one
                                    // more bar. For example, bars of 1000, 1000 and 2000 with unit
                                    // 1 merge into one row of weight 4.000 and count 3, while the
                                    // per-bar weight and volume columns keep the first bar's
                                    // values.
                                    memberBar1.Weight = memberBar1.Weight + memberBar2.Length * 0.001*memberBar2.Unit;
                                    memberBar1.Volume = memberBar2.Volume + memberBar1.Volume;
                                    memberBar1.NBar = memberBar1.NBar + 1;
                                }
                            }
                            if (IHead == 0)
                            {
                                //Header.
                                m_Writer.WriteLine(memberBar1.GetHead(iOutputType));
                                ++IHead;
                            }
                            //Main.
                            m_Writer.WriteLine(memberBar1.GetLineString(iOutputType));
                        }
                    }
                }
                else if (iOutputType == 1)
                {
                    // Same merge as above, but bars match on BarName alone, so equally named bars
                    // from different paths fold into the first one; the type 1 row has no path
                    // columns, so the merged paths are not shown.
                    for (int i = 0; i < iNum; i++)
                    {
                        MemberOfBarInfo memberBar1 = barInfo[i];
                        if (bAdd[i])
                        {
                            for (int j = i + 1; j < iNum; j++)
                            {
                                MemberOfBarInfo memberBar2 = barInfo[j];
                                if (memberBar1.BarName == memberBar2.BarName)
                                {
                                    bAdd[j] = false;

                                    memberBar1.Weight = memberBar1.Weight + memberBar2.Length * 0.001 * memberBar2.Unit;
                                    memberBar1.Volume = memberBar2.Volume + memberBar1.Volume;
                                    memberBar1.NBar = memberBar1.NBar + 1;
                                }
                            }
                            if (IHead == 0)
                            {
                                //Header.
                                m_Writer.WriteLine(memberBar1.GetHead(iOutputType));
                                ++IHead;
                            }
                            //Main.
                            m_Writer.WriteLine(memberBar1.GetLineString(iOutputType));
                        }
                    }
                }
                else
                {
                    // Any other layout writes each bar as measured, with a count of 1.
                    foreach (MemberOfBarInfo memberBar in barInfo)
                    {
                        if (IHead == 0)
                        {
                            //Header.
                            m_Writer.WriteLine(memberBar.GetHead(iOutputType));
                            ++IHead;
                        }
                        //Main.
                        m_Writer.WriteLine(memberBar.GetLineString(iOutputType));
                    }
                }

                // Pipes, PCs and concrete each have their own header flag, so every non-empty
                // section starts with its header line and an empty section writes nothing.
                int IHeadP = 0;
                foreach (MemberOfPipeInfo memberPipe in pipeInfo)
                {
                    if (IHeadP == 0)
                    {
                        //Header.
                        m_Writer.WriteLine(memberPipe.GetHead());
                        ++IHeadP;
                    }
                    //Main.
                    m_Writer.WriteLine(memberPipe.GetLineString());
                }

                int IHeadPc = 0;
                foreach (MemberOfPcInfo memberPc in pcInfo)
                {
                    if (IHeadPc == 0)
                    {
                        //Header.
                        m_Writer.WriteLine(memberPc.GetHead());
                        ++IHeadPc;
                    }
                    //Main.
                    m_Writer.WriteLine(memberPc.GetLineString());
                }

                int IHeadC = 0;
                foreach (MemberOfConcInfo memberConc in concInfo)
                {
                    if (IHeadC == 0)
                    {
                        //Header.
                        m_Writer.WriteLine(memberConc.GetHead());
                        ++IHeadC;
                    }
                    //Main.
                    m_Writer.WriteLine(memberConc.GetLineString());
                }

                // The total is written only when positive, as a label line followed by the value
                // with three decimals; a zero or negative total writes nothing.
                if (rAreaAll > 0)
                {
                    m_Writer.WriteLine("型枠面積(m3)");
                    m_Writer.WriteLine(rAreaAll.ToString("F3"));
                }
            }
            catch (Exception e)
            {
                // Errors from opening or writing the file reach the caller, so no messages are
                // returned in that case; the finally block still closes the writer when it was
                // created.
                throw e;
            }
            finally
            {
                if (m_Writer != null)
                {
                    // Closing the StreamWriter also closes the FileStream it wraps, which flushes
                    // the rows to disk.
                    m_Writer.Close();
                    m_Writer = null;
                    System.GC.Collect();
                }
            }

            string[] messages;
            // Reports the step for the written file, then fills the remaining steps up to Iall - 1
            // and ends; with 10 members that is steps 11 to 14, then End.
            SetProcessProgress("", "", ++Iprocess, Iall, ProcessProgressType.Change);
            for (int i = ++Iprocess; i < Iall; i++)
            {
                SetProcessProgress("", "", i, Iall, ProcessProgressType.Change);
            }
            SetProcessProgress("", "", 0, Iall, ProcessProgressType.End);

            // messages[0] is a short notice and messages[1] the details; both stay empty when
            // every selected member was measured.
            messages = new string[] { string.Empty, string.Empty };
            if (!UnableOutputMbrs.Count.Equals(0))
            {
                messages[0] = "数量計算時にエラーが発生した部材があります。" + Environment.NewLine +
                    "エラー部材箇所は、詳細ボタンで確認してください。";
                messages[1] = "エラーが発生した部材は、以下の通りです。";
                foreach (string name in UnableOutputMbrs)
                {
                    // Each failed name goes on its own line, indented by a full-width space.
                    messages[1] += Environment.NewLine + "　" + name;
                }
            }
            return messages;
        }

        /// <summary>
        /// Sums the lengths of the wire's elements: a VnLine adds the M3Basic.slg3d value between
        /// its two base points, and a VnArc adds radius times swept angle. Point IDs are 1-based,
        /// so ID 1 reads BasePoints[0]; an ID of 0 or past the list throws, which Output reports as
        /// a failed member. Elements of any other type add nothing, and an empty element list gives
        /// 0.
        /// </summary>
        private double getBarLength(VnWireMember vnWireMember)
        {
            double rLen = 0;
            for (int i = 0; i < vnWireMember.BaseFigure.Elements.Count; i++)
            {
                VnElement element = vnWireMember.BaseFigure.Elements[i];
                if (element is VnLine)
                {
                    VnLine line = (VnLine)element;
                    VnRefPoint sPoint = vnWireMember.BaseFigure.BasePoints[line.StartPointID - 1];
                    OBDENORPoint3D pPoint = new OBDENORPoint3D(sPoint.X, sPoint.Y, sPoint.Z);
                    VnRefPoint ePoint = vnWireMember.BaseFigure.BasePoints[line.EndPointID - 1];
                    OBDENORPoint3D qPoint = new OBDENORPoint3D(ePoint.X, ePoint.Y, ePoint.Z);

                    double len = M3Basic.slg3d(pPoint, qPoint);
                    rLen = rLen + len;
                }
                else if (element is VnArc)
                {
                    VnArc arc = (VnArc)element;
                    VnRefPoint sPoint = vnWireMember.BaseFigure.BasePoints[arc.StartPointID - 1];
                    OBDENORPoint3D pPoint = new OBDENORPoint3D(sPoint.X, sPoint.Y, sPoint.Z);
                    VnRefPoint mPoint = vnWireMember.BaseFigure.BasePoints[arc.MidPointID - 1];
                    OBDENORPoint3D rPoint = new OBDENORPoint3D(mPoint.X, mPoint.Y, mPoint.Z);
                    VnRefPoint ePoint = vnWireMember.BaseFigure.BasePoints[arc.EndPointID - 1];
                    OBDENORPoint3D qPoint = new OBDENORPoint3D(ePoint.X, ePoint.Y, ePoint.Z);
                    double rLen1 = M3Basic.slg3d(pPoint, qPoint);
                    // Arcs whose start-to-end slg3d value is 1 or less are skipped and add nothing
                    // to the length.
                    if (rLen1 > 1)
                    {
                        // All three arc points go through M3Basic.shozhx with the same reference
                        // triple first, and the rest of the construction works with slg2d and azm
                        // on the results p1, r1 and q1.
                        OBDENORPoint3D p1 = M3Basic.shozhx(pPoint, qPoint, rPoint, 1, pPoint);
                        OBDENORPoint3D r1 = M3Basic.shozhx(pPoint, qPoint, rPoint, 1, rPoint);
                        OBDENORPoint3D q1 = M3Basic.shozhx(pPoint, qPoint, rPoint, 1, qPoint);

                        // For chord p1–r1, M3Basic.trans is given offsets (half, 0) and (half,
                        // half) from p1 in the frame of azimuth thetaP1Q1 to get i1 and i2; j1 and
                        // j2 are built the same way from r1 for chord r1–q1. M3Basic.sip1 turns
                        // the two point pairs into cPoint, which the following lines use as the
                        // arc centre.
                        double thetaP1Q1 = M3Basic.azm(p1, r1);
                        double lenP1Q1Half = M3Basic.slg2d(p1, r1) * 0.5;
                        OBDENORPoint3D i1 = M3Basic.trans(lenP1Q1Half, 0, 0, p1, thetaP1Q1);
                        OBDENORPoint3D i2 = M3Basic.trans(lenP1Q1Half, lenP1Q1Half, 0, p1, thetaP1Q1);
                        double thetaP2Q2 = M3Basic.azm(r1, q1);
                        double lenP2Q2Half = M3Basic.slg2d(r1, q1) * 0.5;
                        OBDENORPoint3D j1 = M3Basic.trans(lenP2Q2Half, 0, 0, r1, thetaP2Q2);
                        OBDENORPoint3D j2 = M3Basic.trans(lenP2Q2Half, lenP2Q2Half, 0, r1, thetaP2Q2);
                        OBDENORPoint3D cPoint = M3Basic.sip1(j1, j2, i1, i2);

                        // rLen2, the 2D distance from cPoint to p1, serves as the radius; p1 is
                        // re-expressed by M3Basic.rtrans about cPoint and the azimuth towards q1,
                        // and the azimuth of that point from the origin is the swept angle. For a
                        // radius of 100 and an angle of about 1.5708 the added length is about
                        // 157.08.
                        double rLen2 = M3Basic.slg2d(cPoint, p1);
                        double theta = M3Basic.azm(cPoint, q1);
                        OBDENORPoint3D end = M3Basic.rtrans(p1.X, p1.Y, p1.Z, cPoint, theta);
                        double rTheta = M3Basic.azm(0, 0, end.X, end.Y);

                        double len = rTheta * rLen2;
                        rLen = rLen + len;
                    }
                }
            }
            return rLen;
        }

        /// <summary>
        /// Same line and arc measurement as getBarLength, but reads an MdPipeBaseFigure directly,
        /// with the same 1-based point IDs and the same skip of arcs whose start-to-end value is 1
        /// or less.
        /// </summary>
        private double getPipeLength(MdPipeBaseFigure baseFigure)
        {
            double rLen = 0;
            for (int i = 0; i < baseFigure.Elements.Count; i++)
            {
                MdElement element = baseFigure.Elements[i];
                if (element is MdLine)
                {
                    MdLine line = (MdLine)element;
                    MdPoint sPoint = baseFigure.BasePoints[line.StartPointID - 1];
                    OBDENORPoint3D pPoint = new OBDENORPoint3D(sPoint.X, sPoint.Y, sPoint.Z);
                    MdPoint ePoint = baseFigure.BasePoints[line.EndPointID - 1];
                    OBDENORPoint3D qPoint = new OBDENORPoint3D(ePoint.X, ePoint.Y, ePoint.Z);

                    double len = M3Basic.slg3d(pPoint, qPoint);
                    rLen = rLen + len;
                }
                else if (element is MdArc)
                {
                    MdArc arc = (MdArc)element;
                    MdPoint sPoint = baseFigure.BasePoints[arc.StartPointID - 1];
                    OBDENORPoint3D pPoint = new OBDENORPoint3D(sPoint.X, sPoint.Y, sPoint.Z);
                    MdPoint mPoint = baseFigure.BasePoints[arc.MidPointID - 1];
                    OBDENORPoint3D rPoint = new OBDENORPoint3D(mPoint.X, mPoint.Y, mPoint.Z);
                    MdPoint ePoint = baseFigure.BasePoints[arc.EndPointID - 1];
                    OBDENORPoint3D qPoint = new OBDENORPoint3D(ePoint.X, ePoint.Y, ePoint.Z);
                    double rLen1 = M3Basic.slg3d(pPoint, qPoint);
                    if (rLen1 > 1)
                    {
                        OBDENORPoint3D p1 = M3Basic.shozhx(pPoint, qPoint, rPoint, 1, pPoint);
                        OBDENORPoint3D r1 = M3Basic.shozhx(pPoint, qPoint, rPoint, 1, rPoint);
                        OBDENORPoint3D q1 = M3Basic.shozhx(pPoint, qPoint, rPoint, 1, qPoint);

                        double thetaP1Q1 = M3Basic.azm(p1, r1);
                        double lenP1Q1Half = M3Basic.slg2d(p1, r1) * 0.5;
                        OBDENORPoint3D i1 = M3Basic.trans(lenP1Q1Half, 0, 0, p1, thetaP1Q1);
                        OBDENORPoint3D i2 = M3Basic.trans(lenP1Q1Half, lenP1Q1Half, 0, p1, thetaP1Q1);
                        double thetaP2Q2 = M3Basic.azm(r1, q1);
                        double lenP2Q2Half = M3Basic.slg2d(r1, q1) * 0.5;
                        OBDENORPoint3D j1 = M3Basic.trans(lenP2Q2Half, 0, 0, r1, thetaP2Q2);
                        OBDENORPoint3D j2 = M3Basic.trans(lenP2Q2Half, lenP2Q2Half, 0, r1, thetaP2Q2);
                        OBDENORPoint3D cPoint = M3Basic.sip1(j1, j2, i1, i2);

                        double rLen2 = M3Basic.slg2d(cPoint, p1);
                        double theta = M3Basic.azm(cPoint, q1);
                        OBDENORPoint3D end = M3Basic.rtrans(p1.X, p1.Y, p1.Z, cPoint, theta);
                        double rTheta = M3Basic.azm(0, 0, end.X, end.Y);

                        double len = rTheta * rLen2;
                        rLen = rLen + len;
                    }
                }
            }
            return rLen;
        }

        /// <summary>
        /// Sums triangle areas over the member's meshes with getConcMeshArea: a quad is split along
        /// the diagonal from its first to its third point, a triangle is used as is, and meshes
        /// with any other point count are ignored. The sum is divided by 1,000,000, so a 1000 by
        /// 1000 square gives 1.0, and a member with no meshes gives 0. The split is exact for flat
        /// convex quads.
        /// </summary>
        public double getConcArea(VnMember vnConcMember)
        {
            double rArea = 0;
            for (int i = 0; i < vnConcMember.Meshes.Count; i++)
            {
                int iPoint = vnConcMember.Meshes[i].Points.Count;
                if (iPoint == 4)
                {
                    OBDENORPoint3D p1 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[0].X, vnConcMember.Meshes[i].Points[0].Y, vnConcMember.Meshes[i].Points[0].Z);
                    OBDENORPoint3D p2 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[1].X, vnConcMember.Meshes[i].Points[1].Y, vnConcMember.Meshes[i].Points[1].Z);
                    OBDENORPoint3D p3 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[2].X, vnConcMember.Meshes[i].Points[2].Y, vnConcMember.Meshes[i].Points[2].Z);
                    OBDENORPoint3D p4 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[3].X, vnConcMember.Meshes[i].Points[3].Y, vnConcMember.Meshes[i].Points[3].Z);
                    rArea = rArea + getConcMeshArea(p1, p2, p3);
                    rArea = rArea + getConcMeshArea(p1, p3, p4);
                }
                else if (iPoint == 3)
                {
                    OBDENORPoint3D p1 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[0].X, vnConcMember.Meshes[i].Points[0].Y, vnConcMember.Meshes[i].Points[0].Z);
                    OBDENORPoint3D p2 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[1].X, vnConcMember.Meshes[i].Points[1].Y, vnConcMember.Meshes[i].Points[1].Z);
                    OBDENORPoint3D p3 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[2].X, vnConcMember.Meshes[i].Points[2].Y, vnConcMember.Meshes[i].Points[2].Z);
                    rArea = rArea + getConcMeshArea(p1, p2, p3);
                }
            }
            return rArea / 1000000;
        }

        /// <summary>
        /// Works like getConcArea but reads each mesh's own MeshType and leaves out five types,
        /// including "接続面" and "桁端", instead of relying on the caller to group meshes by type.
        /// </summary>
        public double getConcArea2(VnMember vnConcMember)
        {
            double rArea = 0;
            for (int i = 0; i < vnConcMember.Meshes.Count; i++)
            {
                string meshType = vnConcMember.Meshes[i].MeshType;
                if (!(meshType == "床版上面" || meshType == "切抜下面" || meshType == "中空下面" || meshType == "接続面"
                    || meshType == "桁端"))
                {
                    int iPoint = vnConcMember.Meshes[i].Points.Count;
                    if (iPoint == 4)
                    {
                        OBDENORPoint3D p1 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[0].X, vnConcMember.Meshes[i].Points[0].Y, vnConcMember.Meshes[i].Points[0].Z);
                        OBDENORPoint3D p2 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[1].X, vnConcMember.Meshes[i].Points[1].Y, vnConcMember.Meshes[i].Points[1].Z);
                        OBDENORPoint3D p3 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[2].X, vnConcMember.Meshes[i].Points[2].Y, vnConcMember.Meshes[i].Points[2].Z);
                        OBDENORPoint3D p4 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[3].X, vnConcMember.Meshes[i].Points[3].Y, vnConcMember.Meshes[i].Points[3].Z);
                        rArea = rArea + getConcMeshArea(p1, p2, p3);
                        rArea = rArea + getConcMeshArea(p1, p3, p4);
                    }
                    else if (iPoint == 3)
                    {
                        OBDENORPoint3D p1 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[0].X, vnConcMember.Meshes[i].Points[0].Y, vnConcMember.Meshes[i].Points[0].Z);
                        OBDENORPoint3D p2 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[1].X, vnConcMember.Meshes[i].Points[1].Y, vnConcMember.Meshes[i].Points[1].Z);
                        OBDENORPoint3D p3 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[2].X, vnConcMember.Meshes[i].Points[2].Y, vnConcMember.Meshes[i].Points[2].Z);
                        rArea = rArea + getConcMeshArea(p1, p2, p3);
                    }
                }
            }
            return rArea / 1000000;
        }

        /// <summary>
        /// Heron's formula, with rHalfPerimeter as s. For example, sides 3, 4 and 5
        /// give s = 6 and an area of √(6·3·2·1) = 6.
        /// </summary>
        private double getConcMeshArea(OBDENORPoint3D p1, OBDENORPoint3D p2, OBDENORPoint3D p3)
        {
            double l1 = M3Basic.slg3d(p1, p2);
            double l2 = M3Basic.slg3d(p2, p3);
            double l3 = M3Basic.slg3d(p3, p1);
            double rHalfPerimeter = (l1 + l2 + l3) / 2;
            double rArea = Math.Sqrt(rHalfPerimeter * (rHalfPerimeter - l1) * (rHalfPerimeter - l2) * (rHalfPerimeter - l3));
            return rArea;
        }

        /// <summary>
        /// Adds a signed prism volume for each facet, splitting quads along the first-to-third
        /// diagonal like getConcArea. Over a closed surface whose facet signs follow their facing,
        /// the prisms under upper and lower facets cancel to the enclosed volume. The sum is
        /// divided by 1,000,000,000 once at the end, so a sum of 2,000,000,000 becomes 2.0, and the
        /// caller removes the overall sign with Math.Abs.
        /// </summary>
        public double getConcVolume(VnMember vnConcMember)
        {
            double rVolume = 0;
            for (int i = 0; i < vnConcMember.Meshes.Count; i++)
            {
                int iPoint = vnConcMember.Meshes[i].Points.Count;
                if (iPoint == 4)
                {

                    OBDENORPoint3D p1 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[0].X, vnConcMember.Meshes[i].Points[0].Y, vnConcMember.Meshes[i].Points[0].Z);
                    OBDENORPoint3D p2 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[1].X, vnConcMember.Meshes[i].Points[1].Y, vnConcMember.Meshes[i].Points[1].Z);
                    OBDENORPoint3D p3 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[2].X, vnConcMember.Meshes[i].Points[2].Y, vnConcMember.Meshes[i].Points[2].Z);
                    OBDENORPoint3D p4 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[3].X, vnConcMember.Meshes[i].Points[3].Y, vnConcMember.Meshes[i].Points[3].Z);
                    double rVol1 = getConcMeshVolume(p1, p2, p3);
                    double rVol2 = getConcMeshVolume(p1, p3, p4);
                    double rVol3 = rVol1 + rVol2;
                    double rVol4 = rVol3 / 1000000000.0;
                    rVolume = rVolume + rVol3;
                }
                else if (iPoint == 3)
                {
                    OBDENORPoint3D p1 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[0].X, vnConcMember.Meshes[i].Points[0].Y, vnConcMember.Meshes[i].Points[0].Z);
                    OBDENORPoint3D p2 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[1].X, vnConcMember.Meshes[i].Points[1].Y, vnConcMember.Meshes[i].Points[1].Z);
                    OBDENORPoint3D p3 = new OBDENORPoint3D(vnConcMember.Meshes[i].Points[2].X, vnConcMember.Meshes[i].Points[2].Y, vnConcMember.Meshes[i].Points[2].Z);
                    double rVol1 = getConcMeshVolume(p1, p2, p3);
                    double rVol2 = rVol1 / 1000000000.0;
                    rVolume = rVolume + rVol1;
                }
            }
            return rVolume / 1000000000.0;
        }

        /// <summary>
        /// Returns the volume of the vertical prism between the triangle's XY projection and Z = 0,
        /// with its sign taken from the Z of the value M3Basic.ExteriorTriangle returns for the
        /// three points.
        /// </summary>
        private double getConcMeshVolume(OBDENORPoint3D p1, OBDENORPoint3D p2, OBDENORPoint3D p3)
        {
            double rVol = 0;
            OBDENORPoint3D xp1p2 = M3Basic.ExteriorTriangle(p1, p2, p3);
            double rSig = 1;
            if (xp1p2.Z < 0)
            {
                rSig = -1;
            }
            
            // The three heights are sorted with M3Basic.sortUp for the prism formula below, whose
            // total does not depend on their order.
            double[] dt = new double[3];

            dt[0] = p1.Z;
            dt[1] = p2.Z;
            dt[2] = p3.Z;
            M3Basic.sortUp(3, dt);
            double rZMin = Math.Min(p1.Z, p2.Z);
            rZMin = Math.Min(rZMin, p3.Z);
            double rZMax = Math.Max(p1.Z, p2.Z);
            rZMax = Math.Max(rZMax, p3.Z);

            // rAz sums the trapezoid terms (mean y)·(change in x) around the three edges, which is
            // the shoelace formula for the projected XY area; Math.Abs drops the winding. For
            // (0,0), (2,0), (0,2) the terms are 0, -2 and 0, so rAz is 2.
            double rAz = 0;

            double hy = (p2.Y + p1.Y) * 0.5;
            double hx = p2.X - p1.X;
            rAz = rAz + hy * hx;

            hy = (p3.Y + p2.Y) * 0.5;
            hx = p3.X - p2.X;
            rAz = rAz + hy * hx;

            hy = (p1.Y + p3.Y) * 0.5;
            hx = p1.X - p3.X;
            rAz = rAz + hy * hx;
            rAz = Math.Abs(rAz);

            // The three terms add up to rAz·(z1 + z2 + z3)/3, the projected area times the mean
            // height; with rAz 2 and heights 3, 6 and 9 that is 6 + 4 + 2 = 12.
            double rVol1 = rAz * dt[0];
            double rVol2 = rAz * (dt[1] - dt[0]) * 2 / 3;
            double rVol3 = rAz * (dt[2] - dt[1]) / 3;
            rVol = rVol1 + rVol2 + rVol3;

            return rVol * rSig;
       }

        #region Struct
        /// <summary>
        /// Row for one concrete member: FullName is split at its last backslash into a path and a
        /// name, and the row carries the volume, the converted unit weight, the weight and the
        /// area.
        /// </summary>
        private struct MemberOfConcInfo
        {

            private string pathName;
            private string concName;
            private double volume;
            private double unit;
            private double weight;
            private double area;
            public MemberOfConcInfo(string fullPathName, double volume, double unit, double rArea)
            {
                // A FullName without a backslash makes LastIndexOf return -1 and Substring(0, -1)
                // throw, which Output catches and reports as a failed member.
                int iFind = fullPathName.LastIndexOf("\\");
                pathName = fullPathName.Substring(0, iFind);
                concName = fullPathName.Substring(iFind + 1);
                this.volume = volume;
                // The unit weight is divided by 9.80665, standard gravity, and the weight is
                // volume times the result; a unit of 24.5 becomes about 2.498 and, with a volume
                // of 2.000, a weight of about 4.997.
                this.unit = unit / 9.80665;
                this.weight = volume * this.unit;
                area = rArea;
            }

            public string PathName
            {
                get { return pathName; }
            }

            public string ConcName
            {
                get { return concName; }
            }

            public double Volume
            {
                get { return volume; }
            }
            
            /// <summary>
            /// Splits the path on backslashes, drops blank segments and trims the rest into eight
            /// slots, joining segments past the eighth onto the last slot; the first seven slots
            /// become the path columns. A shorter path leaves trailing columns empty, so every row
            /// has twelve columns.
            /// </summary>
            public string GetLineString()
            {
                string[] pathNames;

                pathNames = this.pathName.Split('\\');
                string[] strLine = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
                int count = 0;
                foreach (string item in pathNames)
                {
                    if (item != null && (!item.Trim().Equals(String.Empty)))
                    {
                        if (count < strLine.Length)
                        {
                            strLine[count++] = item.Trim();
                        }
                        else
                        {
                            strLine[count - 1] += "\\" + item.Trim();;
                        }
                    }
                }

                //フルパス（１つ毎に分割して格納）
                return (strLine[0] + "," +
                        strLine[1] + "," +
                        strLine[2] + "," +
                        strLine[3] + "," +
                        strLine[4] + "," +
                        strLine[5] + "," +
                        strLine[6] + "," +
                        //ConcName
                        concName + "," +
                        // volume.
                        volume.ToString("F3") + "," +
                        // unit.
                        unit.ToString("F3") + "," +
                        // weight
                        weight.ToString("F3") + "," +
                        // area
                        area.ToString("F3"));
            }

            /// <summary>
            /// Twelve column titles in the same order as GetLineString.
            /// </summary>
            public string GetHead()
            {
                //フルパス（１つ毎に分割して格納）
                return ("階層１,階層２,階層３,階層４," +
                        "階層５,階層６,階層７," +
                        //ConcName
                        "名称," +
                        // volume.
                        "体積(m3)," +
                        // unit.
                        "単位重量(t/m3)," +
                        // weight
                        "重量(t)," +
                        // area
                        "型枠(m2)");
            }
        }

        /// <summary>
        /// Row for one bar; weight and volume grow when Output merges bars, while weight1 and
        /// volume1 keep the single-bar values.
        /// </summary>
        private struct MemberOfBarInfo
        {
            private string pathName;
            private string barName;
            private double length;
            private string sizeName;
            private int nBar;
            private double unit;
            private double weight;
            private double volume;
            private double weight1;
            private double volume1;
            private double sLength;
            public MemberOfBarInfo(string fullPathName, string sizeName,double length, double unit, double volume,double sLength)
            {
                // For "A\B\C\D", pathName1 is "A\B\C", pathName is "A\B" and barName is "C"; the
                // last segment "D" is dropped. A FullName with fewer than two backslashes throws
                // here, and Output lists the bar as failed.
                int iFind = fullPathName.LastIndexOf("\\");
                string pathName1 = fullPathName.Substring(0, iFind);
                int iFind1 = pathName1.LastIndexOf("\\");
                pathName = pathName1.Substring(0,iFind1);
                barName = pathName1.Substring(iFind1 + 1);
                this.length = length;
                this.sizeName = sizeName;
                this.nBar = 1;
                this.unit = unit;
                // Weight is length·0.001·unit; a length of 2000 with a unit of 0.617 gives 1.234.
                this.weight = length * 0.001 * unit;
                this.volume = volume;
                this.volume1 = this.volume;
                this.weight1 = this.weight;
                this.sLength = sLength;
            }

            /// <summary>
            /// NBar starts at 1 and is raised only by the merge in Output.
            /// </summary>
            public int NBar
            {
                get { return nBar; }
                set { nBar = value; }
            }

            public string PathName
            {
                get { return pathName; }
            }

            public string BarName
            {
                get { return barName; }
            }

            public string SizeName
            {
                get { return sizeName; }
            }

            public double Length
            {
                get { return length; }
            }

            public double Unit
            {
                get { return unit; }
            }

            public double Volume
            {
                get { return volume; }
                set { volume = value; }
            }

            public double Weight
            {
                get { return weight; }
                set { weight = value; }
            }
            
            /// <summary>
            /// Splits the path like the concrete row, here into nine slots of which seven are
            /// written. Output type 1 drops the path columns and starts at the bar name, giving ten
            /// columns; type 0 and every other value produce the same full row of seventeen
            /// columns, with lengths and volumes to two decimals and units and weights to three.
            /// </summary>
            public string GetLineString(int iOutOutType)
            {
                string[] pathNames;

                pathNames = this.pathName.Split('\\');
                string[] strLine = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty};
                int count = 0;
                foreach (string item in pathNames)
                {
                    if (item != null  && (!item.Trim().Equals(String.Empty)))
                    {
                        if (count < strLine.Length)
                        {
                            strLine[count++] = item.Trim();
                        }
                        else
                        {
                            strLine[count-1] += "\\" + item.Trim();;
                        }
                    }
                }
                if (iOutOutType == 0)
                {
                    //フルパス（１つ毎に分割して格納）
                    return (strLine[0] + "," +
                        strLine[1] + "," +
                        strLine[2] + "," +
                        strLine[3] + "," +
                        strLine[4] + "," +
                        strLine[5] + "," +
                        strLine[6] + "," +
                     //鉄筋名称
                     barName + "," +
                     //呼び径
                     sizeName + "," +
                     //長さ
                     length.ToString("F2") + "," +
                     //設計長
                     sLength.ToString("F2") + "," +
                     //本数
                     nBar.ToString() + "," +
                     //単位質量
                     unit.ToString("F3") + "," +
                     //１本当り質量
                     weight1.ToString("F3") + "," +
                     //質量
                     weight.ToString("F3") + "," +
         //１本当り体積
        volume1.ToString("F2") + "," +
        //体積
        volume.ToString("F2"));
                }
                else if (iOutOutType == 1)
                {
                    return (
                     //鉄筋名称
                     barName + "," +
                     //呼び径
                     sizeName + "," +
                     //長さ
                     length.ToString("F2") + "," +
                     //設計長
                     sLength.ToString("F2") + "," +
                     //本数
                     nBar.ToString() + "," +
                     //単位質量
                     unit.ToString("F3") + "," +
                     //１本当り質量
                     weight1.ToString("F3") + "," +
                     //質量
                     weight.ToString("F3") + "," +
         //１本当り体積
        volume1.ToString("F2") + "," +
        //体積
        volume.ToString("F2"));
                }
                else
                {
                    //フルパス（１つ毎に分割して格納）
                    return (strLine[0] + "," +
                        strLine[1] + "," +
                        strLine[2] + "," +
                        strLine[3] + "," +
                        strLine[4] + "," +
                        strLine[5] + "," +
                        strLine[6] + "," +
                     //鉄筋名称
                     barName + "," +
                     //呼び径
                     sizeName + "," +
                     //長さ
                     length.ToString("F2") + "," +
                     //設計長
                     sLength.ToString("F2") + "," +
                     //本数
                     nBar.ToString() + "," +
                     //単位質量
                     unit.ToString("F3") + "," +
                     //１本当り質量
                     weight1.ToString("F3") + "," +
                     //質量
                     weight.ToString("F3") + "," +
         //１本当り体積
        volume1.ToString("F2") + "," +
        //体積
        volume.ToString("F2"));
                }
            }

            /// <summary>
            /// Header matching GetLineString for the same output type: ten columns for type 1 and
            /// seventeen for every other value.
            /// </summary>
            public string GetHead(int iOutOutType)
            {
                if (iOutOutType == 0)
                {
                    return ( "階層１,階層２,階層３,階層４,階層５,階層６,階層７,鉄筋名称,呼び径,"
                 + "長さ(mm),設計長(mm),本数," + "単位質量(Kg/m),1本当り質量(Kg),質量(Kg),"
                 + "1本当り体積(cm3),体積(cm3)");
                }

                if (iOutOutType == 1)
                {
                    return ("鉄筋名称,呼び径,"
                 + "長さ(mm),設計長(mm),本数," + "単位質量(Kg/m),1本当り質量(Kg),質量(Kg),"
                 + "1本当り体積(cm3),体積(cm3)");
                }

                return ("階層１,階層２,階層３,階層４,階層５,階層６,階層７,鉄筋名称,呼び径,"
                 + "長さ(mm),設計長(mm),本数," + "単位質量(Kg/m),1本当り質量(Kg),質量(Kg),"
                 + "1本当り体積(cm3),体積(cm3)");
           
            }

        }

        /// <summary>
        /// Row for one pipe: FullName splits at its last backslash into path and name, weight is
        /// length·0.001·unit, and the count column stays 1 because pipe rows are never merged.
        /// </summary>
        private struct MemberOfPipeInfo
        {
            private string pathName;
            private string barName;
            private double length;
            private string sizeName;
            private int nBar;
            private double unit;
            private double weight;
            public MemberOfPipeInfo(string fullPathName, string sizeName, double length, double unit)
            {
                int iFind = fullPathName.LastIndexOf("\\");
                pathName = fullPathName.Substring(0, iFind);
                barName = fullPathName.Substring(iFind + 1);
                this.length = length;
                this.sizeName = sizeName;
                this.nBar = 1;
                this.unit = unit;
                this.weight = length * 0.001 * unit;
            }

            public int NBar
            {
                get { return nBar; }
                set { nBar = value; }
            }

            public string PathName
            {
                get { return pathName; }
            }

            public string BarName
            {
                get { return barName; }
            }

            public string SizeName
            {
                get { return sizeName; }
            }

            public double Length
            {
                get { return length; }
            }

            public double Unit
            {
                get { return unit; }
            }

            public double Weight
            {
                get { return weight; }
                set { weight = value; }
            }

            /// <summary>
            /// Seven path slots, all written; segments past the seventh are joined onto the seventh
            /// with a backslash, so "a\b\c\d\e\f\g\h" puts "g\h" in the last path column. Each row
            /// has thirteen columns.
            /// </summary>
            public string GetLineString()
            {
                string[] pathNames;

                pathNames = this.pathName.Split('\\');

                string[] strLine = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
                int count = 0;
                foreach (string item in pathNames)
                {
                    if (item != null && (!item.Trim().Equals(String.Empty)))
                    {
                        if (count < strLine.Length)
                        {
                            strLine[count++] = item.Trim();
                        }
                        else
                        {
                            strLine[count - 1] += "\\" + item.Trim();;
                        }
                    }
                }

                //フルパス（１つ毎に分割して格納）
                return (strLine[0] + "," +
                        strLine[1] + "," +
                        strLine[2] + "," +
                        strLine[3] + "," +
                        strLine[4] + "," +
                        strLine[5] + "," +
                        strLine[6] + "," +
                 //パイプ名称
                 barName + "," +
                 //呼び径
                 sizeName + "," +
                 //長さ
                 length.ToString("F2") + "," +
                 //単位重量
                 unit.ToString("F3") + "," +
                 //重量
                 weight.ToString("F3") + "," +
     //個数
    nBar.ToString());
            }

            /// <summary>
            /// Thirteen column titles in the same order as GetLineString.
            /// </summary>
            public string GetHead()
            {
                //フルパス（１つ毎に分割して格納）
                return ("階層１,階層２,階層３,階層４,階層５,階層６,階層７,名称,呼び径,"
             + "長さ(mm),単位重量(Kg/m),重量(Kg),"
             + "個数");
            }

        }

        /// <summary>
        /// Row for one PC member: path and name are split at the last backslash like the pipe row,
        /// and weight is length·0.001·unit.
        /// </summary>
        private struct MemberOfPcInfo
        {

            private string pathName;
            private string pcName;
            private double length;
            private string sizeName;
            private string sheathName;
            private double unit;
            private double weight;
            private double sunit;
            private double skei;
            private double sweight;
            private double svolume;
            public MemberOfPcInfo(string fullPathName, string sizeName, double length,string sheathName, double unit, double skei,double sunit)
            {
                int iFind = fullPathName.LastIndexOf("\\");
                pathName = fullPathName.Substring(0, iFind);
                pcName = fullPathName.Substring(iFind + 1);
                this.length = length;
                this.sizeName = sizeName;
                this.sheathName = sheathName;
                this.unit = unit;
                this.weight = length * 0.001 * unit;
                this.skei = skei;
                this.sunit = sunit;
                this.sweight = length * 0.001 * sunit;
                this.svolume = skei * 0.5 * (skei * 0.5) * length * 0.001 * 0.001 * 0.001;
            }
            public string PathName
            {
                get { return pathName; }
            }

            public string PcName
            {
                get { return pcName; }
            }

            public string SizeName
            {
                get { return sizeName; }
            }

            public double Length
            {
                get { return length; }
            }

            public string SHeathName
            {
                get { return sheathName; }
            }
            /// <summary>
            /// Same seven-slot path split as the pipe row; the line ends with the sheath inner
            /// diameter to two decimals, giving thirteen columns.
            /// </summary>
            public string GetLineString()
            {
                string[] pathNames;

                pathNames = this.pathName.Split('\\');
                string[] strLine = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
                int count = 0;
                foreach (string item in pathNames)
                {
                    if (item != null && (!item.Trim().Equals(String.Empty)))
                    {
                        if (count < strLine.Length)
                        {
                            strLine[count++] = item.Trim();
                        }
                        else
                        {
                            strLine[count - 1] += "\\" + item.Trim();;
                        }
                    }
                }

                //フルパス（１つ毎に分割して格納）
                return (strLine[0] + "," +
                        strLine[1] + "," +
                        strLine[2] + "," +
                        strLine[3] + "," +
                        strLine[4] + "," +
                        strLine[5] + "," +
                        strLine[6] + "," +
                 //名称
                 pcName + "," +
                 //呼び径
                 sizeName + "," +
                 //長さ
                 length.ToString("F2") + "," +
                 //単位重量
                 unit.ToString("F3") + "," +
                 //重量
                 weight.ToString("F3") + "," +
     //シース内径
    skei.ToString("F2"));
            }

            /// <summary>
            /// Thirteen titles in GetLineString's order, ending with the sheath inner diameter
            /// column.
            /// </summary>
            public string GetHead()
            {
                //フルパス（１つ毎に分割して格納）
                return ("階層１,階層２,階層３,階層４,階層５,階層６,階層７,名称,呼径,"
             + "長さ(mm),単位重量(Kg/m),重量(Kg),シース内径(mm)");
            }
        }
        #endregion
    }
}
