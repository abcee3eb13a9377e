// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Elapsed time (milliseconds) at the ticks, as hours:minutes:seconds, with tenths,
    /// hundredths or thousandths of a second when the tick spacing is below a second.
    /// </summary>
    public class ElapsedTimeAxisLabels : AxisLabels
    {
        internal int secondDecimals;

        public ElapsedTimeAxisLabels(Axis axis)
        {
            InitAxisLabels(axis);
        }

        internal override void CalcLabelFormat()
        {
            double space = (BaseAxis != null) ? Math.Abs(BaseAxis.AxisTickSpace) : 1000;
            secondDecimals = (space < 10) ? 3 : (space < 100) ? 2 : (space < 1000) ? 1 : 0;
        }

        internal override string LabelText(double v, int index)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds(Math.Abs(Math.Round(v)));
            string s = ((int)ts.TotalHours).ToString() + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
            if (secondDecimals > 0)
                s += "." + ts.Milliseconds.ToString("000").Substring(0, secondDecimals);
            return (v < 0 && Math.Round(v) != 0) ? "-" + s : s;
        }
    }
}
