// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// One tick of an axis: its value, whether it is major (0) or minor (1), whether it gets a
    /// label, and the device (pixel) points where its line starts and stops.
    /// </summary>
    public class TickMark
    {
        // Tick types; only the literals 0 and 1 exist for them in the callers.
        internal const int MAJOR_TICK = 0;
        internal const int MINOR_TICK = 1;

        internal Point2D tickStop;

        public TickMark(double location, int ticktype, bool labelflag, Point2D start, Point2D stop)
        {
            TickLocation = location;
            TickType = ticktype;
            LabelFlag = labelflag;
            TickStart = start;
            tickStop = stop;
        }

        public bool GetTickLabelFlag() { return LabelFlag; }
        public double GetTickLocation() { return TickLocation; }
        public Point2D GetTickStop() { return tickStop; }
        public bool LabelFlag { get; set; }
        public double TickLocation { get; }
        public int TickType { get; set; }
        public Point2D TickStart { get; }
    }
}
