// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    public partial class ChartConstants
    {
    }
}
