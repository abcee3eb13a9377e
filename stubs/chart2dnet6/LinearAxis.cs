// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Axis of a linear scale, with ticks at nice multiples (1, 2, 5 times a power of ten).
    /// </summary>
    public partial class LinearAxis : Axis
    {
        public LinearAxis()
        {
            ChartObjType = ChartObj.CHART_AXISRECT;
        }

        /// <summary>
        /// Axis of axistype (x or y) fitted to transform (which may be null: set it later).
        /// </summary>
        public LinearAxis(PhysicalCoordinates transform, int axistype)
        {
            ChartObjType = ChartObj.CHART_AXISRECT;
            InitAxis(transform, axistype);
        }

        /// <summary>
        /// Axis of axistype running from min to max; its ticks start at min.
        /// </summary>
        public LinearAxis(PhysicalCoordinates transform, int axistype, double min, double max)
        {
            ChartObjType = ChartObj.CHART_AXISRECT;
            InitAxis(transform, axistype);
            AxisMin = min;
            AxisMax = max;
            CalcAutoTicks(min, max);
            AxisTickOrigin = min;
        }
    }
}
