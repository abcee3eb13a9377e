// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Date/time at the ticks of a time axis (calendar milliseconds), as fine as the tick
    /// spacing: fractions of seconds, HH:mm:ss, HH:mm, month/day, month/year or the year.
    /// </summary>
    public class TimeAxisLabels : AxisLabels
    {
        internal string timeFormat = "HH:mm:ss";

        public TimeAxisLabels(Axis axis)
        {
            InitAxisLabels(axis);
        }

        internal override void CalcLabelFormat()
        {
            double space = (BaseAxis != null) ? Math.Abs(BaseAxis.AxisTickSpace) : 1000;
            if (space < 10) timeFormat = "HH:mm:ss.fff";
            else if (space < 100) timeFormat = "HH:mm:ss.ff";
            else if (space < 1000) timeFormat = "HH:mm:ss.f";
            else if (space < 60000) timeFormat = "HH:mm:ss";
            else if (space < 86400000) timeFormat = "HH:mm";
            else if (space < 30.0 * 86400000) timeFormat = "MM/dd";
            else if (space < 365.0 * 86400000) timeFormat = "MM/yyyy";
            else timeFormat = "yyyy";
        }

        internal override string LabelText(double v, int index)
        {
            return ChartCalendar.MsecsToDateTime((long)Math.Round(v), DateTimeKind.Local).ToString(timeFormat, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
