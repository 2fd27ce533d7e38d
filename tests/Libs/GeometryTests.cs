/*
 * Checks the 2D segment intersection, the tolerant box containment of a point and the angle
 * between two lines.
 */
using System;
using GALDALIA.Lanrorex.fig23;
using OBDENOR.Common.Mathematics;
using Xunit;

namespace Tests.Libs
{
    public class GeometryTests
    {
        [Fact]
        public void SegmentsCrossAtTheirIntersection()
        {
            // The two diagonals of a 10 by 10 square cross at their midpoint (5, 5).
            OBDENORCoord2D p = IxvaBexBase.GetCrossCoordOfLineAndLine(0, 0, 10, 10, 0, 10, 10, 0, false, false);
            Assert.Equal(5.0, p.X, 9);
            Assert.Equal(5.0, p.Y, 9);
        }

        [Fact]
        public void SegmentsThatDoNotReachGiveNoPoint()
        {
            // the lines cross at (5,5), beyond the end of the second segment
            Assert.Equal(OBDENORCoord2D.Empty, IxvaBexBase.GetCrossCoordOfLineAndLine(0, 0, 10, 10, 0, 10, 2, 8, false, false));
            // With the last flag set, the same segments do give a point.
            Assert.NotEqual(OBDENORCoord2D.Empty, IxvaBexBase.GetCrossCoordOfLineAndLine(0, 0, 10, 10, 0, 10, 2, 8, false, true));
        }

        [Fact]
        public void PointAHairPastTheBoxEdgeIsInsideTheBox()
        {
            C3zahyo min = new C3zahyo(0, 0, 0), max = new C3zahyo(10, 10, 10);
            // x is past max by half of the tolerance 0.0001, y and z are well inside
            C3zahyo edge = new C3zahyo(10.00005, 5, 5);
            // 0 means inside and -1 outside, in both 3D and 2D.
            Assert.Equal(0, edge.RangeXYZ(min, max));
            Assert.Equal(0, edge.RangeXY(min, max));
            Assert.Equal(-1, new C3zahyo(10.1, 5, 5).RangeXYZ(min, max));
            Assert.Equal(-1, new C3zahyo(10.1, 5, 5).RangeXY(min, max));
        }

        [Fact]
        public void AngleBetweenSegmentsRunsFromZeroToPi()
        {
            C2line line = new C2line(0, 0, 10, 0);
            // The second line runs from x 5 back to x 2, the opposite direction, so the angle is
            // π.
            Assert.Equal(Math.PI, line.LineRadCal(new C2line(5, 1, 2, 1)), 9);
            Assert.Equal(0.0, line.LineRadCal(new C2line(0, 1, 3, 1)), 9);
            // A vertical line against a horizontal one gives π/2.
            Assert.Equal(Math.PI / 2, line.LineRadCal(new C2line(0, 0, 0, 4)), 9);
        }
    }
}
