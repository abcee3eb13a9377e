// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Linear scales where one axis holds elapsed time in milliseconds; the scale types say
    /// which (the axis labels read them).
    /// </summary>
    public class ElapsedTimeCoordinates : PhysicalCoordinates
    {
        public ElapsedTimeCoordinates(int xscaletype, int yscaletype)
        {
            xScaleType = xscaletype;
            yScaleType = yscaletype;
        }
    }
}
