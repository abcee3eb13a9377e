// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;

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

        internal override void DrawData(Graphics g2, SimpleDataset ds)
        {
            DrawLineSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, ChartObjAttributes);
            DrawSymbolSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, symbolAttributes, symbolNumber);
        }
    }
}
