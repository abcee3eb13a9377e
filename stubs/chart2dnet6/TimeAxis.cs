// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Axis of a time scale: values are milliseconds (calendar milliseconds of ChartCalendar, or
    /// elapsed milliseconds on an ElapsedTimeCoordinates scale). Ticks fall on whole time steps
    /// (milliseconds up to years); on a calendar scale they count from the local midnight
    /// before the axis start.
    /// </summary>
    public class TimeAxis : Axis
    {
        const double SECOND = 1000, MINUTE = 60 * SECOND, HOUR = 60 * MINUTE, DAY = 24 * HOUR, YEAR = 365 * DAY;

        // Major tick steps (ms) with the minor intervals per major of each.
        static readonly double[] timeSteps = {
            1, 2, 5, 10, 20, 50, 100, 200, 500,
            SECOND, 2 * SECOND, 5 * SECOND, 10 * SECOND, 15 * SECOND, 30 * SECOND,
            MINUTE, 2 * MINUTE, 5 * MINUTE, 10 * MINUTE, 15 * MINUTE, 30 * MINUTE,
            HOUR, 2 * HOUR, 3 * HOUR, 6 * HOUR, 12 * HOUR,
            DAY, 2 * DAY, 7 * DAY, 30 * DAY, 91 * DAY, 182 * DAY, YEAR };
        static readonly int[] timeMinors = {
            5, 4, 5, 5, 4, 5, 5, 4, 5,
            5, 4, 5, 5, 3, 3,
            6, 4, 5, 5, 3, 3,
            4, 4, 3, 6, 4,
            4, 2, 7, 3, 3, 2, 4 };

        /// <summary>
        /// x axis of transform.
        /// </summary>
        public TimeAxis(PhysicalCoordinates transform)
            : this(transform, Axis.X_AXIS)
        {
        }

        public TimeAxis(PhysicalCoordinates transform, int axistype)
        {
            ChartObjType = ChartObj.CHART_AXISTMDY;
            InitAxis(transform, axistype);
        }

        internal override AxisLabels MakeCompatibleAxisLabels()
        {
            if (ChartObjScale is ElapsedTimeCoordinates)
                return new ElapsedTimeAxisLabels(this);
            return new TimeAxisLabels(this);
        }

        /// <summary>
        /// Smallest time step giving at most eight major intervals over the range (whole years
        /// beyond that).
        /// </summary>
        internal override void CalcAutoTicks(double min, double max)
        {
            double range = Math.Abs(max - min);
            double step = 0;
            int minors = 4;
            for (int i = 0; i < timeSteps.Length && step == 0; i++)
            {
                if (range / timeSteps[i] <= 8)
                {
                    step = timeSteps[i];
                    minors = timeMinors[i];
                }
            }
            if (step == 0)
            {
                double mag;
                step = PhysicalCoordinates.NiceMantissa(range / YEAR / 8, out mag) * mag * YEAR;
            }
            double lo = Math.Min(min, max);
            double start = DayStart(lo);
            AxisTickSpace = step;
            AxisMinorTicksPerMajor = minors;
            AxisTickOrigin = start + Math.Floor((lo - start) / step) * step;
        }

        /// <summary>
        /// Local midnight before v on a calendar scale; 0 on an elapsed-time scale.
        /// </summary>
        double DayStart(double v)
        {
            if (ChartObjScale == null || ChartObjScale is ElapsedTimeCoordinates || Math.Abs(v) > 2.5e14 || double.IsNaN(v))
                return 0;
            return new ChartCalendar(ChartCalendar.MsecsToDateTime((long)v, DateTimeKind.Local).Date).GetCalendarMsecs();
        }
    }
}
