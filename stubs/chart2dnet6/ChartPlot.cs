// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Base of every plot: holds the bar geometry (orientation, justification, width, fill base),
    /// the per-segment attributes of multi-channel plots, the coordinate swap and the fast-clip
    /// mode, and the drawing helpers the plots share. Data are drawn in ChartObjScale.
    /// </summary>
    public partial class ChartPlot : GraphObj
    {
        internal ArrayList segmentAttributes = new ArrayList();
        internal bool coordinateSwap = false;
        internal int fastClipMode = ChartObj.FASTCLIP_NONE;

        public ChartPlot()
        {
            BarOrient = ChartObj.VERT_DIR;
            BarJust = BAR_JUST_CENTER;
        }

        /// <summary>
        /// A plain plot has no data to search; plots with a dataset override this.
        /// </summary>
        public virtual bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint) { return false; }

        /// <summary>
        /// A point is drawn when it is flagged valid and both values are finite numbers.
        /// </summary>
        public virtual bool CheckValidPoint(double x, double y, bool valid)
        {
            return valid && !double.IsNaN(x) && !double.IsNaN(y) && !double.IsInfinity(x) && !double.IsInfinity(y);
        }

        public bool GetCoordinateSwap() { return coordinateSwap; }
        public void SetCoordinateSwap(bool swap) { coordinateSwap = swap; }

        /// <summary>
        /// Attribute of segment (channel) index; a plot without per-segment attributes answers
        /// with its own attributes.
        /// </summary>
        public ChartAttribute GetSegmentAttributes(int index)
        {
            if (index >= 0 && index < segmentAttributes.Count && segmentAttributes[index] != null)
                return (ChartAttribute)segmentAttributes[index];
            return ChartObjAttributes;
        }

        public virtual ChartDataset GetDataset() { return null; }
        public double GetFillBaseValue() { return FillBaseValue; }
        public int GetBarOrient() { return BarOrient; }
        public void SetBarOrient(int orient) { BarOrient = orient; }

        public void Copy(ChartPlot source)
        {
            if (source == null)
                return;
            base.Copy((GraphObj)source);
            BarWidth = source.BarWidth;
            FillBaseValue = source.FillBaseValue;
            BarJust = source.BarJust;
            BarOrient = source.BarOrient;
            coordinateSwap = source.coordinateSwap;
            fastClipMode = source.fastClipMode;
            segmentAttributes = (ArrayList)source.segmentAttributes.Clone();
        }

        /// <summary>
        /// Every one of the n segments gets its own copy of attrib.
        /// </summary>
        internal override void CloneInternals()
        {
            base.CloneInternals();
            segmentAttributes = (ArrayList)segmentAttributes.Clone();
        }

        public void InitSegmentAttributes(ChartAttribute attrib, int n)
        {
            segmentAttributes = new ArrayList();
            for (int i = 0; i < n; i++)
                segmentAttributes.Add(attrib == null ? null : (ChartAttribute)attrib.Clone());
        }

        /// <summary>
        /// Segment i gets attribs[i]; segments past the end of the array get none (and so answer
        /// with the plot's attributes).
        /// </summary>
        public void InitSegmentAttributes(ChartAttribute[] attribs, int n)
        {
            segmentAttributes = new ArrayList();
            for (int i = 0; i < n; i++)
                segmentAttributes.Add((attribs != null && i < attribs.Length) ? attribs[i] : null);
        }

        public void SetFastClipMode(int mode) { fastClipMode = mode; }

        public void SetSegmentAttributes(int index, ChartAttribute attrib)
        {
            while (segmentAttributes.Count <= index)
                segmentAttributes.Add(null);
            segmentAttributes[index] = attrib;
        }

        public double BarWidth { get; set; }
        public double FillBaseValue { get; set; }
        public int BarJust { get; set; }
        public int BarOrient { get; set; }

        #region drawing helpers shared by the plots, axes, grids and axis labels

        /// <summary>
        /// Device (pixel) position of a physical point of the scale.
        /// </summary>
        internal static PointF ToDevice(PhysicalCoordinates scale, double x, double y)
        {
            Point2D p = scale.ConvertCoord(ChartObj.DEV_POS, new Point2D(x, y), ChartObj.PHYS_POS);
            return new PointF((float)p.X, (float)p.Y);
        }

        /// <summary>
        /// Device position of a data point; with the coordinates swapped, x is plotted along the
        /// y scale and y along the x scale.
        /// </summary>
        internal PointF DataToDevice(double x, double y)
        {
            return coordinateSwap ? ToDevice(ChartObjScale, y, x) : ToDevice(ChartObjScale, x, y);
        }

        internal static double Multiplier(GraphObj obj)
        {
            return obj.ResizeMultiplier > 0 ? obj.ResizeMultiplier : 1.0;
        }

        /// <summary>
        /// Pen of the line colour, width (times the resize multiplier) and dash style of attrib.
        /// </summary>
        internal static Pen MakePen(ChartAttribute attrib, double multiplier)
        {
            Pen p = new Pen(attrib.PrimaryColor, (float)Math.Max(1.0, attrib.LineWidth * multiplier));
            p.DashStyle = attrib.LineStyle;
            return p;
        }

        /// <summary>
        /// Device rectangle of the scale's plot area.
        /// </summary>
        internal static RectangleF PlotAreaDevice(PhysicalCoordinates scale)
        {
            PointF a = ToDevice(scale, scale.ScaleStartX, scale.ScaleStartY);
            PointF b = ToDevice(scale, scale.ScaleStopX, scale.ScaleStopY);
            return RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        /// <summary>
        /// Starts drawing a plot: prepares g2 and, with fast clipping on, keeps the drawing
        /// inside the plot area. Returns the state of g2 from before, which EndPlot restores
        /// (a plot drawn by an indicator hands the indicator's clip back).
        /// </summary>
        internal GraphicsState BeginPlot(Graphics g2)
        {
            GraphicsState state = g2.Save();
            PrePlot(g2);
            if (fastClipMode != ChartObj.FASTCLIP_NONE)
                g2.IntersectClip(PlotAreaDevice(ChartObjScale));
            return state;
        }

        internal static void EndPlot(Graphics g2, GraphicsState state)
        {
            g2.Restore(state);
        }

        /// <summary>
        /// Draws the points 0..n-1 as a polyline; an invalid point breaks the line.
        /// </summary>
        internal void DrawLineSeries(Graphics g2, int n, Func<int, double> xf, Func<int, double> yf, ChartAttribute attrib)
        {
            if (attrib == null)
                return;
            ArrayList run = new ArrayList();
            using (Pen pen = MakePen(attrib, Multiplier(this)))
            {
                for (int i = 0; i <= n; i++)
                {
                    bool ok = false;
                    double x = 0, y = 0;
                    if (i < n)
                    {
                        x = xf(i);
                        y = yf(i);
                        ok = CheckValidPoint(x, y, true);
                    }
                    if (ok)
                    {
                        run.Add(DataToDevice(x, y));
                        continue;
                    }
                    if (run.Count > 1)
                        g2.DrawLines(pen, (PointF[])run.ToArray(typeof(PointF)));
                    run.Clear();
                }
            }
        }

        /// <summary>
        /// Draws one bar per point from FillBaseValue to the value, BarWidth wide, placed at the
        /// x value according to BarJust (centre: half the width either side; right: the bar ends
        /// at x; otherwise it starts at x). Bars are vertical unless BarOrient is horizontal;
        /// the coordinate swap turns them the other way.
        /// </summary>
        internal void DrawBarSeries(Graphics g2, int n, Func<int, double> xf, Func<int, double> yf, ChartAttribute attrib)
        {
            if (attrib == null)
                return;
            double offset = 0;
            if (BarJust == BAR_JUST_CENTER)
                offset = BarWidth / 2;
            else if (BarJust == BAR_JUST_RIGHT)
                offset = BarWidth;
            bool horizontal = (BarOrient == ChartObj.HORIZ_DIR) != coordinateSwap;
            using (Pen pen = MakePen(attrib, Multiplier(this)))
            using (SolidBrush brush = new SolidBrush(attrib.FillColor))
            {
                for (int i = 0; i < n; i++)
                {
                    double x = xf(i), y = yf(i);
                    if (!CheckValidPoint(x, y, true))
                        continue;
                    PointF a, b;
                    if (horizontal)
                    {
                        a = ToDevice(ChartObjScale, FillBaseValue, x - offset);
                        b = ToDevice(ChartObjScale, y, x - offset + BarWidth);
                    }
                    else
                    {
                        a = ToDevice(ChartObjScale, x - offset, FillBaseValue);
                        b = ToDevice(ChartObjScale, x - offset + BarWidth, y);
                    }
                    RectangleF r = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
                    if (attrib.FillFlag)
                        g2.FillRectangle(brush, r);
                    if (attrib.LineFlag)
                        g2.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
            }
        }

        /// <summary>
        /// Draws a marker at every valid point: the chart symbol symbolnum, or, for a plot that
        /// names no symbol (symbolnum &lt; 0), a circle of the attribute's symbol size.
        /// </summary>
        internal void DrawSymbolSeries(Graphics g2, int n, Func<int, double> xf, Func<int, double> yf, ChartAttribute attrib, int symbolnum)
        {
            if (attrib == null)
                return;
            ChartSymbol symbol = null;
            if (symbolnum >= 0)
            {
                symbol = new ChartSymbol(ChartObjScale, symbolnum, attrib);
                if (attrib.SymbolSize > 0)
                    symbol.SymbolSize = attrib.SymbolSize;
                symbol.SetResizeMultiplier(ResizeMultiplier);
                symbol.ChartObjClipping = ChartObjClipping;
            }
            RectangleF area = PlotAreaDevice(ChartObjScale);
            area.Inflate(0.5f, 0.5f);
            double size = (attrib.SymbolSize > 0 ? attrib.SymbolSize : 6) * Multiplier(this);
            using (Pen pen = MakePen(attrib, Multiplier(this)))
            using (SolidBrush brush = new SolidBrush(attrib.FillColor))
            {
                for (int i = 0; i < n; i++)
                {
                    double x = xf(i), y = yf(i);
                    if (!CheckValidPoint(x, y, true))
                        continue;
                    PointF p = DataToDevice(x, y);
                    // The chart symbol sets its own clip, so fast clipping leaves out the points
                    // outside the plot area.
                    if (fastClipMode != ChartObj.FASTCLIP_NONE && !area.Contains(p))
                        continue;
                    if (symbol != null)
                    {
                        if (coordinateSwap)
                            symbol.SetLocation(y, x, ChartObj.PHYS_POS);
                        else
                            symbol.SetLocation(x, y, ChartObj.PHYS_POS);
                        symbol.Draw(g2);
                        continue;
                    }
                    RectangleF r = new RectangleF((float)(p.X - size / 2), (float)(p.Y - size / 2), (float)size, (float)size);
                    if (attrib.FillFlag)
                        g2.FillEllipse(brush, r);
                    g2.DrawEllipse(pen, r);
                }
            }
        }

        /// <summary>
        /// Finds the data point nearest (in pixels) to testpoint, given in physical coordinates,
        /// and records it in nearestpoint if it is nearer than what nearestpoint already holds.
        /// </summary>
        internal bool FindNearest(Point2D testpoint, int n, Func<int, double> xf, Func<int, double> yf, int group, NearestPointData nearestpoint)
        {
            if (testpoint == null || nearestpoint == null || ChartObjScale == null)
                return false;
            PointF t = ToDevice(ChartObjScale, testpoint.X, testpoint.Y);
            bool found = false;
            for (int i = 0; i < n; i++)
            {
                double x = xf(i), y = yf(i);
                if (!CheckValidPoint(x, y, true))
                    continue;
                PointF p = DataToDevice(x, y);
                double d = Math.Sqrt((p.X - t.X) * (p.X - t.X) + (p.Y - t.Y) * (p.Y - t.Y));
                if (!nearestpoint.NearestPointValid || d < nearestpoint.NearestPointMinDistance)
                {
                    nearestpoint.NearestPointValid = true;
                    nearestpoint.NearestPointMinDistance = d;
                    nearestpoint.NearestPointIndex = i;
                    nearestpoint.NearestGroupIndex = group;
                    nearestpoint.NearestPoint = new Point2D(x, y);
                    nearestpoint.ActualPoint = new Point2D(x, y);
                    found = true;
                }
            }
            return found;
        }

        #endregion
    }
}
