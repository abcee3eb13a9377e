// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Draws one bar per point from the bar base, barwidth wide, justified by barjust.
    /// </summary>
    public partial class SimpleBarPlot : SimplePlot
    {
        public SimpleBarPlot(PhysicalCoordinates transform, SimpleDataset dataset, double barwidth, double barbase, ChartAttribute attrib, int barjust)
        {
            SetChartObjScale(transform);
            SetDataset(dataset);
            SetChartObjAttributes(attrib);
            BarWidth = barwidth;
            FillBaseValue = barbase;
            BarJust = barjust;
        }

        internal override void DrawData(Graphics g2, SimpleDataset ds)
        {
            DrawBarSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, ds.GetYDataValue, ChartObjAttributes);
        }
    }
}
