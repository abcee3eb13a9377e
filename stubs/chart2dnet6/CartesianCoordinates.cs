// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Linear x and y scales.
    /// </summary>
    public class CartesianCoordinates : PhysicalCoordinates
    {
        public CartesianCoordinates() { }

        public CartesianCoordinates(double minx, double miny, double maxx, double maxy)
        {
            SetCoordinateBounds(minx, miny, maxx, maxy);
        }

        /// <summary>Scale types only; the bounds are set later.</summary>
        public CartesianCoordinates(int xscaletype, int yscaletype)
        {
            xScaleType = xscaletype;
            yScaleType = yscaletype;
        }
    }
}
