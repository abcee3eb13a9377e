// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Draws its dataset as a polyline (line attributes) with a chart symbol at every point
    /// (symbol attributes).
    /// </summary>
    public class SimpleLineMarkerPlot : SimplePlot
    {
        internal int symbolNumber;
        internal ChartAttribute symbolAttributes;

        /// <summary>
        /// The last two arguments (passed as 0 by the callers) are not used.
        /// </summary>
        public SimpleLineMarkerPlot(PhysicalCoordinates transform, SimpleDataset dataset, int symbol, ChartAttribute lineattrib, ChartAttribute symbolattrib, int a, int b)
        {
            SetChartObjScale(transform);
            SetDataset(dataset);
            SetChartObjAttributes(lineattrib);
            symbolNumber = symbol;
            symbolAttributes = symbolattrib;
        }

        public override void Draw(Graphics g2)
        {
            if (!CanDraw(g2))
                return;
            GraphicsState state = BeginPlot(g2);
            SimpleDataset ds = TheDataset;
            DrawLineSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, ChartObjAttributes);
            DrawSymbolSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, symbolAttributes, symbolNumber);
            EndPlot(g2, state);
        }
    }
}
