using OBDENOR.Common.Mathematics;
using Xunit;

namespace Tests.Libs
{
    public class GeometryTests
    {
        [Fact]
        public void SegmentsCrossAtTheirIntersection()
        {
            OBDENORCoord2D p = IxvaBexBase.GetCrossCoordOfLineAndLine(0, 0, 10, 10, 0, 10, 10, 0, false, false);
            Assert.Equal(5.0, p.X, 9);
            Assert.Equal(5.0, p.Y, 9);
        }

        [Fact]
        public void SegmentsThatDoNotReachGiveNoPoint()
        {
            // the lines cross at (5,5), beyond the end of the second segment
            Assert.Equal(OBDENORCoord2D.Empty, IxvaBexBase.GetCrossCoordOfLineAndLine(0, 0, 10, 10, 0, 10, 2, 8, false, false));
            Assert.NotEqual(OBDENORCoord2D.Empty, IxvaBexBase.GetCrossCoordOfLineAndLine(0, 0, 10, 10, 0, 10, 2, 8, false, true));
        }
    }
}
