// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Draws its dataset as a polyline with its attributes.
    /// </summary>
    public class SimpleLinePlot : SimplePlot
    {
        public SimpleLinePlot(PhysicalCoordinates transform, SimpleDataset dataset, ChartAttribute attrib)
        {
            SetChartObjScale(transform);
            SetDataset(dataset);
            SetChartObjAttributes(attrib);
        }

        internal override void DrawData(Graphics g2, SimpleDataset ds)
        {
            DrawLineSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, ChartObjAttributes);
        }
    }
}
