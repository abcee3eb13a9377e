// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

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

        public override void Draw(Graphics g2)
        {
            if (!CanDraw(g2))
                return;
            GraphicsState state = BeginPlot(g2);
            SimpleDataset ds = TheDataset;
            DrawLineSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, ChartObjAttributes);
            EndPlot(g2, state);
        }
    }
}
