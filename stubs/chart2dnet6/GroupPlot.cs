// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Plot of a GroupDataset: one polyline per group, drawn with that group's segment
    /// attributes (the plot's own attributes when a group has none).
    /// </summary>
    public class GroupPlot : ChartPlot
    {
        public GroupDataset GetGroupDataset() { return GroupDataset; }
        public void SetDataset(GroupDataset ds) { GroupDataset = ds; }
        public void SetGroupDataset(GroupDataset ds) { GroupDataset = ds; }
        public GroupDataset GroupDataset { get; set; }

        /// <summary>
        /// Nearest point of any group to testpoint (physical coordinates), measured in pixels.
        /// </summary>
        public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
        {
            if (nearestpoint != null)
                nearestpoint.NearestPointValid = false;
            GroupDataset ds = GroupDataset;
            bool found = false;
            if (ds == null)
                return false;
            for (int g = 0; g < ds.NumberGroups; g++)
            {
                int group = g;
                if (FindNearest(testpoint, ds.NumberDatapoints, ds.GetXDataValue, i => ds.GetYDataValue(group, i), group, nearestpoint))
                    found = true;
            }
            return found;
        }

        public override void Draw(Graphics g2)
        {
            GroupDataset ds = GroupDataset;
            if (g2 == null || GetChartObjEnable() != GraphObj.ENABLE || ChartObjScale == null || ds == null)
                return;
            GraphicsState state = BeginPlot(g2);
            for (int g = 0; g < ds.NumberGroups; g++)
            {
                int group = g;
                DrawLineSeries(g2, ds.NumberDatapoints, ds.GetXDataValue, i => ds.GetYDataValue(group, i), GetSegmentAttributes(group));
            }
            EndPlot(g2, state);
        }
    }
}
