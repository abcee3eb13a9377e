// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Labels at the labelled ticks of BaseAxis (every GetAxisMajorNthTick-th of them), placed
    /// by the axis' scale, in the labels' font and line colour, on the max side of the axis when
    /// AxisLabelsDir is AXIS_MAX and on the min side otherwise. AxisLabelsEnds is a bitmask: 1 lets a label sit at the
    /// axis minimum, 2 at the axis maximum; a tick within 1/AxisEndpointNearDiv of the axis
    /// range from an end counts as at that end. A label that would overlap the one drawn before
    /// it is left out. The labels' extent is collected in BoundingBox.
    /// </summary>
    public class AxisLabels : ChartText
    {
        // AxisLabelsEnds bits; only literals (1, 4, 5, 7) exist for them in the callers.
        internal const int LABEL_MIN_END = 1;
        internal const int LABEL_MAX_END = 2;
        // Gap between tick and label, in pixels.
        internal const double LABEL_GAP = 2;

        public AxisLabels()
        {
            AxisLabelsEnds = LABEL_MIN_END | LABEL_MAX_END;
            AxisEndpointNearDiv = 1000;
        }

        /// <summary>
        /// Labels of axis, in the axis' scale, on the side the axis ticks point to.
        /// </summary>
        internal void InitAxisLabels(Axis axis)
        {
            SetBaseAxis(axis);
            if (axis != null)
            {
                SetChartObjScale(axis.ChartObjScale);
                AxisLabelsDir = axis.AxisTickDir;
            }
        }

        /// <summary>
        /// Readies the label format for the current spacing of the base axis.
        /// </summary>
        public void CalcAutoAxisLabels() { CalcLabelFormat(); }

        internal virtual void CalcLabelFormat() { }

        /// <summary>
        /// Text of the label of tick value v; index counts the labels drawn so far.
        /// </summary>
        internal virtual string LabelText(double v, int index)
        {
            return v.ToString();
        }

        public void Copy(AxisLabels source)
        {
            if (source == null)
                return;
            base.Copy((ChartText)source);
            BaseAxis = source.BaseAxis;
            AxisEndpointNearDiv = source.AxisEndpointNearDiv;
            AxisLabelsDir = source.AxisLabelsDir;
            AxisLabelsEnds = source.AxisLabelsEnds;
            OverlapLabelMode = source.OverlapLabelMode;
        }

        public void SetAxisLabelsDir(int dir) { AxisLabelsDir = dir; }
        public void SetBaseAxis(Axis axis) { BaseAxis = axis; }

        public override void Draw(Graphics g2)
        {
            Axis axis = BaseAxis;
            if (g2 == null || axis == null || GetChartObjEnable() != GraphObj.ENABLE)
                return;
            if (axis.ChartObjScale == null)
                return;
            PrePlot(g2);
            if (BoundingBox != null)
                BoundingBox.Reset();
            CalcLabelFormat();
            axis.EnsureTicks();

            bool maxside = AxisLabelsDir == ChartObj.AXIS_MAX;
            PointF u = axis.MaxSideUnit();
            if (!maxside)
                u = new PointF(-u.X, -u.Y);
            double off = axis.TickReach(maxside) + LABEL_GAP * ChartPlot.Multiplier(this);
            double lo = Math.Min(axis.AxisMin, axis.AxisMax), hi = Math.Max(axis.AxisMin, axis.AxisMax);
            double near = (AxisEndpointNearDiv > 0) ? (hi - lo) / AxisEndpointNearDiv : 0;
            int nth = Math.Max(1, axis.GetAxisMajorNthTick());
            Font font = GetResizedTextFont() ?? GraphObj.DefaultChartFont;
            if (font == null)
                return;
            Color color = (ChartObjAttributes != null) ? ChartObjAttributes.PrimaryColor : Color.Black;
            Brush brush = ChartAttribute.GetCachedBrush(color);
            RectangleF last = RectangleF.Empty;
            int np = 0, nlabel = 0;
            foreach (TickMark tick in axis.GetAxisTicksArrayList())
            {
                if (!tick.LabelFlag)
                    continue;
                if ((np++ % nth) != 0)
                    continue;
                double v = tick.TickLocation;
                if ((v - lo) <= near && (AxisLabelsEnds & LABEL_MIN_END) == 0)
                    continue;
                if ((hi - v) <= near && (AxisLabelsEnds & LABEL_MAX_END) == 0)
                    continue;
                string s = LabelText(v, nlabel);
                if (string.IsNullOrEmpty(s))
                    continue;
                SizeF size = g2.MeasureString(s, font);
                PointF b = axis.AxisPoint(v);
                float x, y;
                if (axis.IsYAxis)
                {
                    x = (u.X > 0) ? (float)(b.X + off) : (float)(b.X - off - size.Width);
                    y = b.Y - size.Height / 2;
                }
                else
                {
                    x = b.X - size.Width / 2;
                    y = (u.Y > 0) ? (float)(b.Y + off) : (float)(b.Y - off - size.Height);
                }
                RectangleF r = new RectangleF(x, y, size.Width, size.Height);
                if (!last.IsEmpty && r.IntersectsWith(last))
                    continue;
                g2.DrawString(s, font, brush, x, y);
                if (BoundingBox != null)
                    BoundingBox.AddRectangle(r);
                last = r;
                nlabel++;
            }
        }

        public Axis BaseAxis { get; set; }
        public int AxisEndpointNearDiv { get; set; }
        public int AxisLabelsDir { get; set; }
        public int AxisLabelsEnds { get; set; }
        public int OverlapLabelMode { get; set; }
    }
}
