// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A date and time, read and set as milliseconds since 1970-01-01 00:00 (of the same clock
    /// as the DateTime it holds, so a local time stays local). Field ids follow the usual
    /// calendar numbering, SECOND being 13.
    /// </summary>
    public partial class ChartCalendar
    {
        private const int YEAR = 1;
        private const int MONTH = 2;
        private const int DAY_OF_MONTH = 5;
        private const int HOUR = 10;
        private const int HOUR_OF_DAY = 11;
        private const int MINUTE = 12;
        private const int MILLISECOND = 14;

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

        /// <summary>Milliseconds in amount units of the field (months as 30 days, years as 365).</summary>
        public static double GetCalendarWidthValue(int field, double amount)
        {
            double unit;
            if (field == ChartCalendar.SECOND)
                unit = 1000.0;
            else if (field == MILLISECOND)
                unit = 1.0;
            else if (field == MINUTE)
                unit = 60000.0;
            else if (field == HOUR || field == HOUR_OF_DAY)
                unit = 3600000.0;
            else if (field == DAY_OF_MONTH)
                unit = 86400000.0;
            else if (field == MONTH)
                unit = 30 * 86400000.0;
            else if (field == YEAR)
                unit = 365 * 86400000.0;
            else
                unit = 1.0;
            return amount * unit;
        }

        public long GetCalendarMsecs()
        {
            return (dateTimeValue.Ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        }

        public static long GetCalendarMsecs(ChartCalendar c)
        {
            return c.GetCalendarMsecs();
        }

        /// <summary>Adds amount units of the field.</summary>
        public void Add(int field, int amount)
        {
            if (field == MONTH)
                dateTimeValue = dateTimeValue.AddMonths(amount);
            else if (field == YEAR)
                dateTimeValue = dateTimeValue.AddYears(amount);
            else
                dateTimeValue = dateTimeValue.AddTicks((long)GetCalendarWidthValue(field, amount) * TimeSpan.TicksPerMillisecond);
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
            set { dateTimeValue = value; }
        }
    }
}
