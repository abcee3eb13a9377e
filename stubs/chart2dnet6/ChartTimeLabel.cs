// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Globalization;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A date/time (TimeValue) shown in the TimeFormat chosen: HHMMSS gives the 24-hour time of
    /// day, HHMMSS_AMPM the 12-hour time with AM/PM, MMDDYYYY the date; any other value gives
    /// the 24-hour time of day.
    /// </summary>
    public partial class ChartTimeLabel : ChartLabel
    {
        internal int timeFormat = ChartTimeLabel.HHMMSS;
        internal ChartCalendar timeValue = new ChartCalendar();

        public ChartTimeLabel()
        {
        }

        public void SetTimeValue(ChartCalendar value)
        {
            timeValue = value;
        }

        internal override string FormatTextString()
        {
            return FormatTime(timeValue.DateTimeValue, timeFormat);
        }

        internal static string FormatTime(DateTime dt, int format)
        {
            string pattern = "HH:mm:ss";
            if (format == ChartTimeLabel.HHMMSS_AMPM)
                pattern = "h:mm:ss tt";
            else if (format == ChartTimeLabel.MMDDYYYY)
                pattern = "MM/dd/yyyy";
            return dt.ToString(pattern, CultureInfo.InvariantCulture);
        }

        internal static bool IsTimeFormat(int format)
        {
            return format == ChartTimeLabel.HHMMSS || format == ChartTimeLabel.HHMMSS_AMPM || format == ChartTimeLabel.MMDDYYYY;
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            timeValue = new ChartCalendar(timeValue.DateTimeValue);
        }

        internal override void CopyLabel(ChartText source)
        {
            ChartTimeLabel label = source as ChartTimeLabel;
            if (label != null)
            {
                timeFormat = label.timeFormat;
                timeValue = new ChartCalendar(label.timeValue.DateTimeValue);
            }
        }

        public int TimeFormat
        {
            get { return timeFormat; }
            set { timeFormat = value; }
        }

        public ChartCalendar TimeValue
        {
            get { return timeValue; }
            set { timeValue = value; }
        }
    }
}
