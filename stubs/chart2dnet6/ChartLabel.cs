// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Base of the labels that turn a value into their text (numeric, string, elapsed time,
    /// date/time); drawn as a ChartText.
    /// </summary>
    public class ChartLabel : ChartText
    {
        public ChartLabel()
        {
            // Panel meter templates are measured through their scale before anyone gives them one.
            ChartObjScale = new CartesianCoordinates();
        }
    }
}
