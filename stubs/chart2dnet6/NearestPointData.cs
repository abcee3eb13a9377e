// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Result of a hit test or nearest-point search.
    /// </summary>
    public class NearestPointData
    {
        public NearestPointData() { }

        public bool NearestPointValid { get; set; }
        public double NearestPointMinDistance { get; set; }
        public int NearestGroupIndex { get; set; }
        public int NearestPointIndex { get; set; }
        public Point2D ActualPoint { get; set; } = new Point2D();
        public Point2D NearestPoint { get; set; } = new Point2D();
    }
}
