// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Group counterpart of SimpleVersaPlot; as used here it draws one line per group.
    /// </summary>
    public class GroupVersaPlot : GroupPlot
    {
        public GroupVersaPlot() { }
    }
}
