// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A date and time, read and set as milliseconds since 1970-01-01 00:00 (of the same clock
    /// as the DateTime it holds, so a local time stays local). Field ids follow the usual
    /// calendar numbering; every caller passes SECOND, 13, so that is the only field there is.
    /// </summary>
    public partial class ChartCalendar
    {
        private static readonly DateTime epoch = new DateTime(1970, 1, 1);

        internal DateTime dateTimeValue;

        /// <summary>The current local time.</summary>
        public ChartCalendar()
        {
            dateTimeValue = DateTime.Now;
        }

        public ChartCalendar(DateTime dt)
        {
            dateTimeValue = dt;
        }

        /// <summary>Milliseconds in amount seconds.</summary>
        public static double GetCalendarWidthValue(int field, double amount)
        {
            return amount * 1000.0;
        }

        public long GetCalendarMsecs()
        {
            return (dateTimeValue.Ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        }

        public static long GetCalendarMsecs(ChartCalendar c)
        {
            return c.GetCalendarMsecs();
        }

        /// <summary>Adds amount seconds.</summary>
        public void Add(int field, int amount)
        {
            dateTimeValue = dateTimeValue.AddSeconds(amount);
        }

        public static void SetCalendarMsecs(ChartCalendar c, long msecs)
        {
            c.SetCalendarMsecs(msecs);
        }

        public void SetCalendarMsecs(long msecs)
        {
            dateTimeValue = MsecsToDateTime(msecs, dateTimeValue.Kind);
        }

        /// <summary>The date and time msecs milliseconds after 1970-01-01 00:00 of that clock.</summary>
        internal static DateTime MsecsToDateTime(long msecs, DateTimeKind kind)
        {
            return new DateTime(epoch.Ticks + msecs * TimeSpan.TicksPerMillisecond, kind);
        }

        public DateTime DateTimeValue
        {
            get { return dateTimeValue; }
        }
    }
}
