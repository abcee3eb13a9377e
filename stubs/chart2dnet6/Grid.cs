// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Lines across the plot area at the ticks of its grid axis: vertical lines for an x axis,
    /// horizontal lines for a y axis. With gridtype GRID_MAJOR only the major ticks get a line,
    /// otherwise every tick does. The lines use the grid's colour, width and dash style.
    /// </summary>
    public partial class Grid : GraphObj
    {
        internal Axis gridAxis;
        internal Axis gridXAxis;
        internal Axis gridYAxis;
        internal int gridType = ChartObj.GRID_MAJOR;

        public Grid() { }

        /// <summary>
        /// Grid of xaxis and yaxis following the y axis when gridaxis is Y_GRID, else the x axis.
        /// </summary>
        public Grid(Axis xaxis, Axis yaxis, int gridaxis, int gridtype)
        {
            gridXAxis = xaxis;
            gridYAxis = yaxis;
            gridAxis = (gridaxis == Grid.Y_GRID) ? yaxis : xaxis;
            gridType = gridtype;
            if (gridAxis != null)
                SetChartObjScale(gridAxis.ChartObjScale);
        }

        public void Copy(Grid source)
        {
            if (source == null)
                return;
            base.Copy((GraphObj)source);
            gridAxis = source.gridAxis;
            gridXAxis = source.gridXAxis;
            gridYAxis = source.gridYAxis;
            gridType = source.gridType;
        }

        public void SetGridAxis(Axis axis) { gridAxis = axis; }
        public void SetGridXAxis(Axis axis) { gridXAxis = axis; }
        public void SetGridYAxis(Axis axis) { gridYAxis = axis; }
        public void SetLineStyle(DashStyle s) { ChartObjAttributes.LineStyle = s; }
        public void SetLineWidth(double w) { ChartObjAttributes.LineWidth = w; }

        public override void Draw(Graphics g2)
        {
            Axis axis = gridAxis;
            PhysicalCoordinates scale = ChartObjScale;
            if (g2 == null || axis == null || scale == null || axis.ChartObjScale == null
                || ChartObjAttributes == null || GetChartObjEnable() != GraphObj.ENABLE)
                return;
            PrePlot(g2);
            axis.EnsureTicks();
            Pen pen = ChartPlot.LinePen(ChartObjAttributes, ChartPlot.Multiplier(this));
            foreach (TickMark tick in axis.GetAxisTicksArrayList())
            {
                if (gridType == ChartObj.GRID_MAJOR && tick.TickType != TickMark.MAJOR_TICK)
                    continue;
                double v = tick.TickLocation;
                if (axis.IsYAxis)
                    g2.DrawLine(pen, ChartPlot.ToDevice(scale, scale.ScaleStartX, v), ChartPlot.ToDevice(scale, scale.ScaleStopX, v));
                else
                    g2.DrawLine(pen, ChartPlot.ToDevice(scale, v, scale.ScaleStartY), ChartPlot.ToDevice(scale, v, scale.ScaleStopY));
            }
        }
    }
}
