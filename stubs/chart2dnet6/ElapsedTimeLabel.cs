// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// An elapsed time shown as hours:minutes:seconds, the hours counting on past a day (two
    /// days read 48:00:00).
    /// </summary>
    public class ElapsedTimeLabel : ChartLabel
    {
        internal TimeSpan timeValue = TimeSpan.Zero;

        public ElapsedTimeLabel()
        {
        }

        public void SetTimeValue(TimeSpan ts)
        {
            timeValue = ts;
        }

        internal override string FormatTextString()
        {
            TimeSpan ts = timeValue.Duration();
            string text = string.Format("{0:00}:{1:00}:{2:00}", Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
            return timeValue < TimeSpan.Zero ? "-" + text : text;
        }

        internal override void CopyLabel(ChartText source)
        {
            ElapsedTimeLabel label = source as ElapsedTimeLabel;
            if (label != null)
                timeValue = label.timeValue;
        }

        public TimeSpan TimeValue
        {
            get { return timeValue; }
            set { timeValue = value; }
        }
    }
}
