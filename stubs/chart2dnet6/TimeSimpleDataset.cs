// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A SimpleDataset whose x values are times in milliseconds (ChartCalendar.GetCalendarMsecs).
    /// </summary>
    public class TimeSimpleDataset : SimpleDataset
    {
        /// <summary>A named dataset of n points (0 for an empty one).</summary>
        public TimeSimpleDataset(string name, int n)
        {
            dataName = name;
            ResizeBuffers(n);
        }
    }
}
