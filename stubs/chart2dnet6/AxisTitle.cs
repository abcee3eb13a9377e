// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// The title of an axis: a y axis gets it to the left of the axis and its labels, turned to
    /// read upwards and centred on the plot area's height; an x axis gets it below the axis and
    /// its labels, centred on the plot area's width.
    /// </summary>
    public class AxisTitle : ChartText
    {
        internal Axis baseAxis;

        public AxisTitle()
        {
        }

        public AxisTitle(Axis axis, Font font, string text)
        {
            baseAxis = axis;
            if (axis != null && axis.ChartObjScale != null)
                SetChartObjScale(axis.ChartObjScale);
            SetTextFont(font);
            SetTextString(text);
        }

        internal override void CopyLabel(ChartText source)
        {
            AxisTitle title = source as AxisTitle;
            if (title != null)
                baseAxis = title.baseAxis;
        }

        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != GraphObj.ENABLE || baseAxis == null)
                return;
            PrePlot(g2);
            Rectangle2D plot = ChartObjScale.GetGraphRect();
            RectangleF extent = AxisExtent();
            double gap = 2 * ResizeMultiplier;
            xJust = ChartObj.JUSTIFY_CENTER;
            if (baseAxis.AxisType == Axis.Y_AXIS)
            {
                // Turned a quarter counter-clockwise, the text's bottom faces the axis.
                textRotation = 90;
                yJust = ChartObj.JUSTIFY_MIN;
                DrawTextAt(g2, GetTextString(), extent.Left - gap, plot.GetY() + plot.GetHeight() / 2);
            }
            else
            {
                textRotation = 0;
                yJust = ChartObj.JUSTIFY_MAX;
                DrawTextAt(g2, GetTextString(), plot.GetX() + plot.GetWidth() / 2, extent.Bottom + gap);
            }
        }

        /// <summary>
        /// The device area taken by the axis and by the enabled labels of that axis found in the
        /// view; without them, the axis line itself.
        /// </summary>
        private RectangleF AxisExtent()
        {
            Point2D p = ChartObjScale.ConvertCoord(ChartObj.DEV_POS,
                new Point2D(baseAxis.AxisIntercept, baseAxis.AxisIntercept), ChartObj.PHYS_POS);
            Rectangle2D plot = ChartObjScale.GetGraphRect();
            RectangleF extent = baseAxis.AxisType == Axis.Y_AXIS
                ? new RectangleF((float)p.X, (float)plot.GetY(), 0, (float)plot.GetHeight())
                : new RectangleF((float)plot.GetX(), (float)p.Y, (float)plot.GetWidth(), 0);
            if (baseAxis.BoundingBox != null && baseAxis.BoundingBox.PointCount > 0)
                extent = RectangleF.Union(extent, baseAxis.BoundingBox.GetBounds());
            if (ChartObjComponent != null)
            {
                foreach (object obj in ChartObjComponent.GetChartObjectsArrayList())
                {
                    AxisLabels labels = obj as AxisLabels;
                    if (labels != null && labels.BaseAxis == baseAxis && labels.ChartObjEnable == GraphObj.ENABLE
                        && labels.BoundingBox != null && labels.BoundingBox.PointCount > 0)
                        extent = RectangleF.Union(extent, labels.BoundingBox.GetBounds());
                }
            }
            return extent;
        }
    }
}
