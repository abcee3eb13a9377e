// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Plot of one SimpleDataset (TheDataset); the kinds derived from it say how the points are
    /// drawn.
    /// </summary>
    public class SimplePlot : ChartPlot
    {
        public void SetDataset(SimpleDataset ds) { TheDataset = ds; }
        public SimpleDataset TheDataset { get; set; }

        public override ChartDataset GetDataset() { return TheDataset; }

        /// <summary>
        /// Nearest data point to testpoint (physical coordinates), measured in pixels; the mode
        /// is not told apart here.
        /// </summary>
        public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
        {
            if (nearestpoint != null)
                nearestpoint.NearestPointValid = false;
            SimpleDataset ds = TheDataset;
            if (ds == null)
                return false;
            return FindNearest(testpoint, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, 0, nearestpoint);
        }

        /// <summary>
        /// Draws the dataset (DrawData) when the plot is enabled and has a scale and a dataset.
        /// </summary>
        public override void Draw(Graphics g2)
        {
            if (g2 == null || GetChartObjEnable() != GraphObj.ENABLE || ChartObjScale == null || TheDataset == null)
                return;
            GraphicsState state = BeginPlot(g2);
            DrawData(g2, TheDataset);
            EndPlot(g2, state);
        }

        /// <summary>
        /// Draws the points of ds; the plot kinds derived from this class say how.
        /// </summary>
        internal virtual void DrawData(Graphics g2, SimpleDataset ds) { }
    }
}
