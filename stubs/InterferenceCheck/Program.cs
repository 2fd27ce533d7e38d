// Stand-in for InterferenceCheck.exe, the outside clash checker that OBDENOR.MM3D.Control M3InterferenceControl
// (and M3VenusOutputControl) run as
//     InterferenceCheck.exe "<work>\interference.xml" "<work>\interferenceResult.csv"
// from beside the program, with the work folder as current directory. It reads the InModel that
// OBDENOR.MM3D.Control wrote (XmlSerializer, Shift_JIS), checks every pair of members of the kinds the input
// setting asks for, and writes one CSV row per clashing or near pair. Anything written to
// standard error tells OBDENOR.MM3D.Control that the check failed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using OBDENOR.MM3D.Interference.Entity;
using OBDENOR.MM3D.Model.Entity;

namespace InterferenceCheck
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                if (args.Length < 2)
                {
                    Console.Error.WriteLine("usage: InterferenceCheck <interference.xml> <result.csv>");
                    return 1;
                }

                InModel model;
                using (FileStream stream = new FileStream(args[0], FileMode.Open, FileAccess.Read))
                {
                    model = (InModel)new XmlSerializer(typeof(InModel)).Deserialize(stream);
                }
                InInputSetting setting = model.InputSetting ?? new InInputSetting();
                InNearArea nearArea = setting.NearArea ?? new InNearArea();

                // Each accessory keeps its own near area (the main structure's counts only
                // between two main members): 排水管周囲 for drain pipes, 本体付金具 for other drain
                // parts; 手摺周囲 / 歩廊周囲 for inspection-way members whose type names say 手摺 /
                // 歩廊, 本体付金具 for the rest; FreeShapeAll for free shapes.
                List<Shape> main = Shapes(model.MainMembers, m => 0);
                List<Shape> drain = Shapes(model.DrainMembers, m => (m is InPipeMember) ? nearArea.DrainPipe : nearArea.DrainMetalParts);
                List<Shape> way = Shapes(model.WayMembers, m => TypeNameHas(m, "手摺") ? nearArea.WayHandrail : TypeNameHas(m, "歩廊") ? nearArea.WayRoad : nearArea.WayMetalParts);
                List<Shape> free = Shapes(model.FreeShapeMembers, m => nearArea.FreeShapeAll);

                List<string> rows = new List<string>();
                InterferenceCheckTypes types = setting.CheckTypes;
                if ((types & InterferenceCheckTypes.MainAndMain) != 0) CheckPairs(rows, main, null, nearArea);
                if ((types & InterferenceCheckTypes.DrainAndMain) != 0) CheckPairs(rows, drain, main, nearArea);
                if ((types & InterferenceCheckTypes.WayAndMain) != 0) CheckPairs(rows, way, main, nearArea);
                if ((types & InterferenceCheckTypes.FreeShapeAndMain) != 0) CheckPairs(rows, free, main, nearArea);
                if ((types & InterferenceCheckTypes.DrainAndWay) != 0) CheckPairs(rows, drain, way, nearArea);
                if ((types & InterferenceCheckTypes.DrainAndFreeShape) != 0) CheckPairs(rows, drain, free, nearArea);
                if ((types & InterferenceCheckTypes.WayAndFreeShape) != 0) CheckPairs(rows, way, free, nearArea);

                ResultFile.Write(args[1], rows);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        private static List<Shape> Shapes(List<InMemberBase> members, Func<InMemberBase, double> nearOf)
        {
            List<Shape> shapes = new List<Shape>();
            foreach (InMemberBase member in members)
            {
                Shape shape = ClashGeometry.ShapeOf(member, null);
                shape.NearArea = nearOf(member);
                shapes.Add(shape);
            }
            return shapes;
        }

        private static bool TypeNameHas(InMemberBase member, string word)
        {
            return member.MemberTypeName != null && member.MemberTypeName.Contains(word);
        }

        /// <summary>Each member of selfs against each of targets (against the later ones of selfs when targets is null).</summary>
        private static void CheckPairs(List<string> rows, List<Shape> selfs, List<Shape> targets, InNearArea nearArea)
        {
            for (int i = 0; i < selfs.Count; i++)
            {
                List<Shape> others = targets ?? selfs;
                for (int j = (targets == null) ? i + 1 : 0; j < others.Count; j++)
                {
                    Shape self = selfs[i], target = others[j];
                    double near = (targets == null) ? nearArea.MainAll : Math.Max(self.NearArea, target.NearArea);
                    // Members attached to each other meet by design: only a real overlap counts.
                    if (IsAttached(self.Member, target.Member) || IsAttached(target.Member, self.Member))
                    {
                        near = 0;
                    }
                    Hit hit = ClashGeometry.Check(self, target, near);
                    if (hit != null)
                    {
                        rows.Add(ResultFile.Row(self, target, hit, false));
                    }
                }
            }
        }

        /// <summary>Whether a mesh line of member is attached to other: to other's group by name, or, without a name, to its own group.</summary>
        private static bool IsAttached(InMemberBase member, InMemberBase other)
        {
            List<InMesh> meshes = (member is InMember) ? ((InMember)member).Meshes : (member is InFreeMember) ? ((InFreeMember)member).Meshes : null;
            if (meshes == null) return false;
            foreach (InMesh mesh in meshes)
            {
                foreach (InMeshAttach attach in mesh.Attaches)
                {
                    if (attach.AttachType.Equals(AttachType.Empty)) continue;
                    string group = string.IsNullOrEmpty(attach.TargetGroupName) ? member.GroupName : attach.TargetGroupName;
                    if (string.Equals(group, other.GroupName)) return true;
                }
            }
            return false;
        }
    }
}
