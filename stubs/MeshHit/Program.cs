// Stand-in for MeshHit.exe, the outside clash checker that OBDENOR.MM3D.Control M3PcInterferenceControl (and
// M3VenusOutputControl) run for PC bridges as
//     MeshHit.exe "<work>\interference.xml" "<work>\interferenceResult.csv"
// from beside the program, with the work folder as current directory. It reads the InPcModel
// that OBDENOR.MM3D.Control wrote (XmlSerializer, Shift_JIS), checks rebars against concrete faces (cover), PC
// cables, main and free members, and the bar/bar and cable/cable type pairs of the input
// settings, and writes one CSV row per clashing or near pair. The geometry is shared with the
// InterferenceCheck stand-in (ClashGeometry.cs). Anything written to standard error tells OBDENOR.MM3D.Control
// that the check failed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using InterferenceCheck;
using OBDENOR.MM3D.Interference.Entity;
using OBDENOR.MM3D.Model.Entity;

namespace MeshHit
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                if (args.Length < 2)
                {
                    Console.Error.WriteLine("usage: MeshHit <interference.xml> <result.csv>");
                    return 1;
                }

                InPcModel model;
                using (FileStream stream = new FileStream(args[0], FileMode.Open, FileAccess.Read))
                {
                    model = (InPcModel)new XmlSerializer(typeof(InPcModel)).Deserialize(stream);
                }
                InPcInputSetting setting = model.InputSetting ?? new InPcInputSetting();
                InPcCheckValue value = setting.CheckValue ?? new InPcCheckValue();
                InterferencePcCheckTypes types = setting.CheckTypes;

                // Joint faces (接続面) lie between two concrete parts, not on the surface: no cover there.
                List<Shape> conc = Shapes(model.ConcMembers, mesh => !mesh.FaceType.Equals(FaceType.Joint));
                List<Shape> bar = Shapes(model.BarMembers, null);
                List<Shape> pc = Shapes(model.PcMembers, null);
                List<Shape> main = Shapes(model.MainMembers, null);
                List<Shape> free = Shapes(model.FreeMembers, null);

                // Rows name the self side first in the order OBDENOR.MM3D.Control sorts them by: concrete, PC,
                // main and free members before bars; PC before PC; bar before bar.
                List<string> rows = new List<string>();
                if ((types & InterferencePcCheckTypes.ConcAndBar) != 0) CheckPairs(rows, conc, bar, value.ConcBar);
                if ((types & InterferencePcCheckTypes.BarAndPc) != 0) CheckPairs(rows, pc, bar, value.BarPc);
                if (model.InputBarSetting != null) CheckTypePairs(rows, bar, model.InputBarSetting.BarType, model.InputBarSetting.BarCheck);
                if (model.InputPcPcSetting != null) CheckTypePairs(rows, pc, model.InputPcPcSetting.PcType, model.InputPcPcSetting.PcCheck);
                if ((types & InterferencePcCheckTypes.BarAndMain) != 0) CheckPairs(rows, main, bar, value.BarMain);
                if ((types & InterferencePcCheckTypes.BarAndFree) != 0) CheckPairs(rows, free, bar, value.BarFree);

                ResultFile.Write(args[1], rows);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        private static List<Shape> Shapes(List<InMemberBase> members, Predicate<InMesh> useMesh)
        {
            List<Shape> shapes = new List<Shape>();
            foreach (InMemberBase member in members)
            {
                shapes.Add(ClashGeometry.ShapeOf(member, useMesh));
            }
            return shapes;
        }

        private static void CheckPairs(List<string> rows, List<Shape> selfs, List<Shape> targets, double nearArea)
        {
            foreach (Shape self in selfs)
            {
                foreach (Shape target in targets)
                {
                    Hit hit = ClashGeometry.Check(self, target, nearArea);
                    if (hit != null)
                    {
                        rows.Add(ResultFile.Row(self, target, hit, true));
                    }
                }
            }
        }

        /// <summary>
        /// Members of one list, pair by pair, where their type names make one of the set pairs
        /// ("type1,type2", either way round); that pair's value is the near area.
        /// </summary>
        private static void CheckTypePairs(List<string> rows, List<Shape> shapes, List<string> typePairs, List<double> values)
        {
            for (int i = 0; i < shapes.Count; i++)
            {
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    string type1 = shapes[i].Member.MemberTypeName, type2 = shapes[j].Member.MemberTypeName;
                    for (int k = 0; k < typePairs.Count && k < values.Count; k++)
                    {
                        string[] names = typePairs[k].Split(',');
                        if (names.Length == 2 && (names[0] == type1 && names[1] == type2 || names[0] == type2 && names[1] == type1))
                        {
                            Hit hit = ClashGeometry.Check(shapes[i], shapes[j], values[k]);
                            if (hit != null)
                            {
                                rows.Add(ResultFile.Row(shapes[i], shapes[j], hit, true));
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}
