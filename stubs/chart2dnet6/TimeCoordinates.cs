// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// One axis carries time as milliseconds of a ChartCalendar (GetCalendarMsecs): the x axis
    /// unless only the y scale type is a non-linear one.
    /// </summary>
    public class TimeCoordinates : PhysicalCoordinates
    {
        /// <summary>Scale type given to the time axis by the ChartCalendar constructor.</summary>
        private const int TIME_SCALE = 2;

        /// <summary>x is time, from start to stop; y runs from miny to maxy.</summary>
        public TimeCoordinates(ChartCalendar start, double miny, ChartCalendar stop, double maxy)
        {
            xScaleType = TIME_SCALE;
            SetTimeCoordinateBounds(start, miny, stop, maxy);
        }

        /// <summary>Which axis is time comes from the scale types; the bounds are set later.</summary>
        public TimeCoordinates(int xscaletype, int yscaletype)
        {
            xScaleType = xscaletype;
            yScaleType = yscaletype;
        }

        /// <summary>Bounds with time on x.</summary>
        public void SetTimeCoordinateBounds(ChartCalendar minx, double miny, ChartCalendar maxx, double maxy)
        {
            SetCoordinateBounds(minx.GetCalendarMsecs(), miny, maxx.GetCalendarMsecs(), maxy);
        }

        /// <summary>Bounds with time on y.</summary>
        public void SetTimeCoordinateBounds(double minx, ChartCalendar miny, double maxx, ChartCalendar maxy)
        {
            SetCoordinateBounds(minx, miny.GetCalendarMsecs(), maxx, maxy.GetCalendarMsecs());
        }

        internal bool TimeOnX
        {
            get { return xScaleType != LINEAR_SCALE || yScaleType == LINEAR_SCALE; }
        }

        internal override bool IsTimeAxis(int axistype)
        {
            return (axistype == ChartObj.X_AXIS) == TimeOnX;
        }
    }
}
