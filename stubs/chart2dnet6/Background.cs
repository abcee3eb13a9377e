// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Fills the plot area of its scale (type FULL_FRAME) or the whole view (any other type:
    /// GRAPH_BACKGROUND, FULL_BORDER) with the fill colour, outlined with the line colour when
    /// the line width is above zero.
    /// </summary>
    public partial class Background : GraphObj
    {
        internal int backgroundType;

        public Background(WorkingCoordinates transform, int bgtype, Color c)
        {
            ChartObjScale = transform as PhysicalCoordinates;
            backgroundType = bgtype;
            ChartObjAttributes = new ChartAttribute(c, 1, DashStyle.Solid, c);
            // A whole-view background is drawn before everything else, the 3-D face plates
            // (ZOrder 10) included; a plot-area background is drawn over the face plates and
            // under the default layer (50), so a dial face laid one above it stays under the
            // readouts.
            if (bgtype != Background.FULL_FRAME)
                ZOrder = 0;
            else
                ZOrder = 20;
        }

        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != GraphObj.ENABLE)
                return;
            PrePlot(g2);
            Rectangle2D r;
            if (backgroundType == Background.FULL_FRAME)
                r = ChartObjScale.GetGraphRect();
            else
                r = ChartObjScale.GetUserViewport();
            RectangleF rf = r.GetRectangleF();
            g2.FillRectangle(ChartAttribute.GetCachedBrush(FillColor), rf);
            double w = LineWidth * ResizeMultiplier;
            if (w > 0)
                g2.DrawRectangle(ChartAttribute.GetCachedPen(LineColor, w), rf.X + (float)w / 2, rf.Y + (float)w / 2, rf.Width - (float)w, rf.Height - (float)w);
        }
    }
}
