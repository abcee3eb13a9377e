// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Plot whose kind is chosen by PlotType, as the auto scroll graphs set it up
    /// (SetDefaultPlotAttributes): 2 = line (LineAttributes) with a marker at every point
    /// (SymbolAttributes), 3 = bars (ChartObjAttributes), 5 = markers only (SymbolAttributes);
    /// any other kind is a line drawn with LineAttributes.
    /// </summary>
    public class SimpleVersaPlot : SimplePlot
    {
        // Plot kinds: only literals exist for them in the callers.
        internal const int LINE_MARKER_PLOT = 2;
        internal const int BAR_PLOT = 3;
        internal const int SCATTER_PLOT = 5;
        // The versa plot names no chart symbol, so its markers are circles.
        internal const int NO_SYMBOL = -1;

        public SimpleVersaPlot()
        {
            LineAttributes = new ChartAttribute();
            SymbolAttributes = new ChartAttribute();
        }

        public SimpleVersaPlot(PhysicalCoordinates transform, SimpleDataset dataset, ChartAttribute attrib)
        {
            SetChartObjScale(transform);
            SetDataset(dataset);
            SetChartObjAttributes(attrib);
            LineAttributes = new ChartAttribute(attrib);
            SymbolAttributes = new ChartAttribute(attrib);
        }

        public ChartAttribute LineAttributes { get; }
        public ChartAttribute SymbolAttributes { get; }
        public int PlotType { get; set; }

        internal override void DrawData(Graphics g2, SimpleDataset ds)
        {
            int n = ds.NumberDatapoints;
            if (PlotType == BAR_PLOT)
                DrawBarSeries(g2, n, ds.GetXDataValue, ds.GetYDataValue, ChartObjAttributes);
            else if (PlotType == SCATTER_PLOT)
                DrawSymbolSeries(g2, n, ds.GetXDataValue, ds.GetYDataValue, SymbolAttributes, NO_SYMBOL);
            else
            {
                DrawLineSeries(g2, n, ds.GetXDataValue, ds.GetYDataValue, LineAttributes);
                if (PlotType == LINE_MARKER_PLOT)
                    DrawSymbolSeries(g2, n, ds.GetXDataValue, ds.GetYDataValue, SymbolAttributes, NO_SYMBOL);
            }
        }
    }
}
