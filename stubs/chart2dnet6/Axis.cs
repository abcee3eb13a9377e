// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// An axis along x (AxisType x) or y of its scale, crossing the other coordinate at
    /// AxisIntercept and running from AxisMin to AxisMax. Major ticks lie at AxisTickOrigin plus
    /// whole multiples of AxisTickSpace, each major interval split into AxisMinorTicksPerMajor
    /// minor intervals. Ticks point toward the minimum of the other coordinate, toward its
    /// maximum (AXIS_MAX) or across the axis (1). Draw computes the tick list (values, device
    /// points, label flags) and paints the axis line and ticks; with ChartObjEnable neither
    /// enabled nor disabled (the scroll frames use 2, and pass no Graphics) it only computes.
    /// </summary>
    public partial class Axis : GraphObj
    {
        // AxisTickDir value for ticks across the axis line; only the literal 1 exists (Form1).
        internal const int TICK_CENTER = 1;

        internal ArrayList axisTicks = new ArrayList();
        internal int axisMajorNthTick = 1;
        internal double axisNormIntercept;
        // The axis values the tick list was last computed from.
        internal double[] tickKey;

        public Axis()
        {
            AxisMin = 0;
            AxisMax = 1;
            AxisLineEnable = true;
            AxisTicksEnable = true;
            AxisMajorTickLength = 8;
            AxisMinorTickLength = 4;
            CalcAutoTicks(AxisMin, AxisMax);
        }

        /// <summary>
        /// Sets the scale and the axis type (x unless axistype is the y axis), then fits the axis
        /// to the scale.
        /// </summary>
        internal void InitAxis(PhysicalCoordinates transform, int axistype)
        {
            AxisType = (axistype == Axis.Y_AXIS) ? Axis.Y_AXIS : Axis.X_AXIS;
            SetChartObjScale(transform);
            CalcAutoAxis();
        }

        internal bool IsYAxis { get { return AxisType == Axis.Y_AXIS; } }

        public ArrayList GetAxisTicksArrayList() { return axisTicks; }
        public AxisLabels GetCompatibleAxisLabels() { return MakeCompatibleAxisLabels(); }
        public double GetAxisMajorTickLength() { return AxisMajorTickLength; }
        public double GetAxisMax() { return AxisMax; }
        public double GetAxisMin() { return AxisMin; }
        public int GetAxisMajorNthTick() { return axisMajorNthTick; }
        public int GetAxisTickDir() { return AxisTickDir; }

        /// <summary>
        /// Numeric labels for a linear axis; a time axis answers with time labels.
        /// </summary>
        internal virtual AxisLabels MakeCompatibleAxisLabels()
        {
            return new NumericAxisLabels(this);
        }

        /// <summary>
        /// Fits the axis to the current scale: AxisMin/AxisMax become the scale's range along the
        /// axis, the intercept goes back to the start of the other coordinate (left or bottom
        /// edge), and the tick spacing, origin and minor count are chosen for that range.
        /// </summary>
        public void CalcAutoAxis()
        {
            PhysicalCoordinates scale = ChartObjScale;
            if (scale == null)
                return;
            if (IsYAxis)
            {
                AxisMin = scale.ScaleMinY;
                AxisMax = scale.ScaleMaxY;
                AxisIntercept = scale.ScaleStartX;
            }
            else
            {
                AxisMin = scale.ScaleMinX;
                AxisMax = scale.ScaleMaxX;
                AxisIntercept = scale.ScaleStartY;
            }
            CalcAutoTicks(AxisMin, AxisMax);
        }

        /// <summary>
        /// Nice linear spacing: 1, 2 or 5 times a power of ten, giving at most eight major
        /// intervals over the range; the origin is a multiple of the spacing.
        /// </summary>
        internal virtual void CalcAutoTicks(double min, double max)
        {
            double range = Math.Abs(max - min);
            if (!(range > 0) || double.IsInfinity(range))
                range = (Math.Abs(min) > 0 && !double.IsInfinity(min)) ? Math.Abs(min) : 1;
            double mag;
            double nice = PhysicalCoordinates.NiceMantissa(range / 8, out mag);
            AxisTickSpace = nice * mag;
            AxisMinorTicksPerMajor = (nice == 2) ? 4 : 5;
            AxisTickOrigin = Math.Floor(Math.Min(min, max) / AxisTickSpace) * AxisTickSpace;
        }

        /// <summary>
        /// Start and stop of the other coordinate, along which the intercept lies.
        /// </summary>
        internal void OtherRange(out double start, out double stop)
        {
            PhysicalCoordinates scale = ChartObjScale;
            start = IsYAxis ? scale.ScaleStartX : scale.ScaleStartY;
            stop = IsYAxis ? scale.ScaleStopX : scale.ScaleStopY;
        }

        /// <summary>
        /// Keeps the intercept as a fraction of the other coordinate's range, so that
        /// RestoreAxisNormIntercept can put it back at the same place after the scale changed.
        /// </summary>
        public void CalcAxisNormIntercept()
        {
            if (ChartObjScale == null)
                return;
            double start, stop;
            OtherRange(out start, out stop);
            axisNormIntercept = (stop != start) ? (AxisIntercept - start) / (stop - start) : 0;
        }

        public void RestoreAxisNormIntercept()
        {
            if (ChartObjScale == null)
                return;
            double start, stop;
            OtherRange(out start, out stop);
            AxisIntercept = start + axisNormIntercept * (stop - start);
        }

        public void Copy(Axis source)
        {
            if (source == null)
                return;
            base.Copy((GraphObj)source);
            AxisType = source.AxisType;
            AxisMin = source.AxisMin;
            AxisMax = source.AxisMax;
            AxisIntercept = source.AxisIntercept;
            AxisTickSpace = source.AxisTickSpace;
            AxisTickOrigin = source.AxisTickOrigin;
            AxisMinorTicksPerMajor = source.AxisMinorTicksPerMajor;
            AxisTickDir = source.AxisTickDir;
            AxisMajorTickLength = source.AxisMajorTickLength;
            AxisMinorTickLength = source.AxisMinorTickLength;
            AxisLineEnable = source.AxisLineEnable;
            AxisTicksEnable = source.AxisTicksEnable;
            axisMajorNthTick = source.axisMajorNthTick;
            axisNormIntercept = source.axisNormIntercept;
            axisTicks = new ArrayList();
            tickKey = null;
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            axisTicks = new ArrayList();
            tickKey = null;
        }

        public void SetAxisMinorTicksPerMajor(int n) { AxisMinorTicksPerMajor = n; }
        public void SetAxisTickDir(int dir) { AxisTickDir = dir; }
        public void SetAxisTickSpace(double s) { AxisTickSpace = s; }

        /// <summary>
        /// Device position of the point of the axis line at value v.
        /// </summary>
        internal PointF AxisPoint(double v)
        {
            return IsYAxis ? ChartPlot.ToDevice(ChartObjScale, AxisIntercept, v) : ChartPlot.ToDevice(ChartObjScale, v, AxisIntercept);
        }

        /// <summary>
        /// Device unit step pointing toward the maximum of the other coordinate.
        /// </summary>
        internal PointF MaxSideUnit()
        {
            PhysicalCoordinates scale = ChartObjScale;
            if (IsYAxis)
            {
                float dx = ChartPlot.ToDevice(scale, scale.ScaleMaxX, AxisMin).X - ChartPlot.ToDevice(scale, scale.ScaleMinX, AxisMin).X;
                return new PointF(dx < 0 ? -1 : 1, 0);
            }
            float dy = ChartPlot.ToDevice(scale, AxisMin, scale.ScaleMaxY).Y - ChartPlot.ToDevice(scale, AxisMin, scale.ScaleMinY).Y;
            return new PointF(0, dy > 0 ? 1 : -1);
        }

        /// <summary>
        /// How far (pixels) the major ticks reach out on the max side (max true) or min side.
        /// </summary>
        internal double TickReach(bool max)
        {
            if (!AxisTicksEnable)
                return 0;
            double len = AxisMajorTickLength * ChartPlot.Multiplier(this);
            if (AxisTickDir == TICK_CENTER)
                return len / 2;
            return ((AxisTickDir == ChartObj.AXIS_MAX) == max) ? len : 0;
        }

        /// <summary>
        /// Recomputes the tick list unless it was computed from the same axis values; labels and
        /// grids call it so that marks made on the ticks after the axis was drawn (label flags,
        /// tick types) are kept.
        /// </summary>
        internal void EnsureTicks()
        {
            if (ChartObjScale == null)
                return;
            if (tickKey == null || tickKey[0] != AxisMin || tickKey[1] != AxisMax || tickKey[2] != AxisTickSpace
                || tickKey[3] != AxisTickOrigin || tickKey[4] != AxisMinorTicksPerMajor)
                CalcTicks();
        }

        /// <summary>
        /// Builds the tick list for the current axis values and the axis' bounding box.
        /// </summary>
        internal void CalcTicks()
        {
            axisTicks = new ArrayList();
            tickKey = new double[] { AxisMin, AxisMax, AxisTickSpace, AxisTickOrigin, AxisMinorTicksPerMajor };
            double lo = Math.Min(AxisMin, AxisMax), hi = Math.Max(AxisMin, AxisMax);
            double space = Math.Abs(AxisTickSpace);
            int nminor = Math.Max(1, AxisMinorTicksPerMajor);
            PointF u = MaxSideUnit();
            double rm = ChartPlot.Multiplier(this);
            RectangleF? bounds = null;
            if (AxisLineEnable)
                bounds = Grow(Grow(bounds, AxisPoint(lo)), AxisPoint(hi));
            if (space > 0 && (hi - lo) / space <= 10000)
            {
                double eps = space * 1e-9;
                long k0 = (long)Math.Floor((lo - AxisTickOrigin) / space);
                long k1 = (long)Math.Ceiling((hi - AxisTickOrigin) / space);
                for (long k = k0; k <= k1; k++)
                {
                    double major = AxisTickOrigin + k * space;
                    if (Math.Abs(major) < eps)
                        major = 0;
                    for (int j = 0; j < nminor; j++)
                    {
                        double v = major + j * space / nminor;
                        if (v < lo - eps || v > hi + eps)
                            continue;
                        int type = (j == 0) ? TickMark.MAJOR_TICK : TickMark.MINOR_TICK;
                        double len = ((j == 0) ? AxisMajorTickLength : AxisMinorTickLength) * rm;
                        PointF b = AxisPoint(v);
                        PointF start = b, stop;
                        if (AxisTickDir == ChartObj.AXIS_MAX)
                            stop = new PointF((float)(b.X + u.X * len), (float)(b.Y + u.Y * len));
                        else if (AxisTickDir == TICK_CENTER)
                        {
                            start = new PointF((float)(b.X - u.X * len / 2), (float)(b.Y - u.Y * len / 2));
                            stop = new PointF((float)(b.X + u.X * len / 2), (float)(b.Y + u.Y * len / 2));
                        }
                        else
                            stop = new PointF((float)(b.X - u.X * len), (float)(b.Y - u.Y * len));
                        axisTicks.Add(new TickMark(v, type, j == 0, new Point2D(start.X, start.Y), new Point2D(stop.X, stop.Y)));
                        if (AxisTicksEnable)
                            bounds = Grow(Grow(bounds, start), stop);
                    }
                }
            }
            if (BoundingBox != null)
            {
                BoundingBox.Reset();
                if (bounds != null)
                    BoundingBox.AddRectangle(bounds.Value);
            }
        }

        /// <summary>
        /// Smallest rectangle holding r (if any) and a one-pixel box at p.
        /// </summary>
        internal static RectangleF? Grow(RectangleF? r, PointF p)
        {
            RectangleF box = new RectangleF(p.X, p.Y, 1, 1);
            return (r == null) ? box : RectangleF.Union(r.Value, box);
        }

        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() == GraphObj.DISABLE || ChartObjScale == null)
                return;
            bool paint = g2 != null && GetChartObjEnable() == GraphObj.ENABLE;
            if (paint)
                PrePlot(g2);
            CalcTicks();
            if (!paint || ChartObjAttributes == null)
                return;
            Pen pen = ChartPlot.LinePen(ChartObjAttributes, ChartPlot.Multiplier(this));
            if (AxisLineEnable)
                g2.DrawLine(pen, AxisPoint(AxisMin), AxisPoint(AxisMax));
            if (AxisTicksEnable)
            {
                pen = ChartAttribute.GetCachedPen(pen.Color, pen.Width, DashStyle.Solid);
                foreach (TickMark t in axisTicks)
                    g2.DrawLine(pen, (float)t.TickStart.X, (float)t.TickStart.Y, (float)t.tickStop.X, (float)t.tickStop.Y);
            }
        }

        public ArrayList AxisTicksArrayList { get { return axisTicks; } set { axisTicks = value; } }
        public bool AxisLineEnable { get; set; }
        public bool AxisTicksEnable { get; set; }
        public double AxisIntercept { get; set; }
        public double AxisMajorTickLength { get; set; }
        public double AxisMax { get; set; }
        public double AxisMin { get; set; }
        public double AxisMinorTickLength { get; set; }
        public double AxisTickOrigin { get; set; }
        public double AxisTickSpace { get; set; }
        public int AxisMinorTicksPerMajor { get; set; }
        public int AxisTickDir { get; set; }
        public int AxisType { get; set; }
    }
}
