// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Collections;
using System.Collections.Generic;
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
        // The marker DrawSymbolSeries draws with, set up again for each draw.
        internal ChartSymbol markerSymbol;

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
            return valid && ChartSupport.BGoodValue(x) && ChartSupport.BGoodValue(y);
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

        internal override void CloneInternals()
        {
            base.CloneInternals();
            segmentAttributes = (ArrayList)segmentAttributes.Clone();
        }

        /// <summary>
        /// Every one of the n segments gets its own copy of attrib.
        /// </summary>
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
            return new PointF((float)scale.WorldToDeviceX(x), (float)scale.WorldToDeviceY(y));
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
        /// The shared pen (not to be disposed or changed) of the line colour, width (times the
        /// resize multiplier, at least 1) and dash style of attrib.
        /// </summary>
        internal static Pen LinePen(ChartAttribute attrib, double multiplier)
        {
            return ChartAttribute.GetCachedPen(attrib.PrimaryColor, Math.Max(1.0, attrib.LineWidth * multiplier), attrib.LineStyle);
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
                g2.IntersectClip(ChartObjScale.GetPlotAreaRect().GetRectangleF());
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
            List<PointF> run = new List<PointF>();
            Pen pen = LinePen(attrib, Multiplier(this));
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
                    g2.DrawLines(pen, run.ToArray());
                run.Clear();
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
            Pen pen = LinePen(attrib, Multiplier(this));
            Brush brush = ChartAttribute.GetCachedBrush(attrib.FillColor);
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
                if (markerSymbol == null)
                    markerSymbol = new ChartSymbol();
                symbol = markerSymbol;
                symbol.SetChartObjScale(ChartObjScale);
                symbol.SetSymbolNumber(symbolnum);
                symbol.SetChartObjAttributes(attrib);
                symbol.SymbolSize = attrib.SymbolSize;
                symbol.SetResizeMultiplier(ResizeMultiplier);
                symbol.ChartObjClipping = ChartObjClipping;
            }
            RectangleF area = ChartObjScale.GetPlotAreaRect().GetRectangleF();
            area.Inflate(0.5f, 0.5f);
            double size = (attrib.SymbolSize > 0 ? attrib.SymbolSize : 6) * Multiplier(this);
            Pen pen = LinePen(attrib, Multiplier(this));
            Brush brush = ChartAttribute.GetCachedBrush(attrib.FillColor);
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
