// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// How an object is drawn: line colour, width and style, fill colour and the flags that
    /// turn the outline and the fill on.
    /// </summary>
    public class ChartAttribute
    {
        internal Color primaryColor = Color.Black;
        internal Color fillColor = Color.White;
        internal double lineWidth = 1.0;
        internal DashStyle lineStyle = DashStyle.Solid;
        internal bool fillFlag;
        internal bool lineFlag = true;
        internal double symbolSize = 6.0;
        internal ChartGradient gradient;

        private static Dictionary<(int, double, DashStyle), Pen> cachedPens = new Dictionary<(int, double, DashStyle), Pen>();
        private static Dictionary<int, Brush> cachedBrushes = new Dictionary<int, Brush>();

        public virtual object Clone()
        {
            return new ChartAttribute(this);
        }

        public ChartAttribute() { }

        public ChartAttribute(ChartAttribute source)
        {
            Copy(source);
        }

        /// <summary>
        /// A line colour, width and style; the fill is off.
        /// </summary>
        public ChartAttribute(Color color, double linewidth, DashStyle linestyle)
        {
            primaryColor = color;
            lineWidth = linewidth;
            lineStyle = linestyle;
        }

        /// <summary>
        /// A line colour, width and style and a fill colour; the fill is on.
        /// </summary>
        public ChartAttribute(Color color, double linewidth, DashStyle linestyle, Color fillcolor)
        {
            primaryColor = color;
            lineWidth = linewidth;
            lineStyle = linestyle;
            fillColor = fillcolor;
            fillFlag = true;
        }

        /// <summary>
        /// One shared SolidBrush per colour; callers must not dispose it.
        /// </summary>
        public static Brush GetCachedBrush(Color c)
        {
            lock (cachedBrushes)
            {
                Brush brush;
                if (!cachedBrushes.TryGetValue(c.ToArgb(), out brush))
                {
                    brush = new SolidBrush(c);
                    cachedBrushes[c.ToArgb()] = brush;
                }
                return brush;
            }
        }

        public Color GetFillColor() { return fillColor; }

        public Color GetLineColor() { return primaryColor; }

        public double GetLineWidth() { return lineWidth; }

        /// <summary>
        /// One shared solid Pen per colour and width; callers must not dispose it.
        /// </summary>
        public static Pen GetCachedPen(Color c, double width)
        {
            return GetCachedPen(c, width, DashStyle.Solid);
        }

        /// <summary>
        /// One shared Pen per colour, width and dash style; callers must not dispose or change it.
        /// </summary>
        internal static Pen GetCachedPen(Color c, double width, DashStyle style)
        {
            (int, double, DashStyle) key = (c.ToArgb(), width, style);
            lock (cachedPens)
            {
                Pen pen;
                if (!cachedPens.TryGetValue(key, out pen))
                {
                    pen = new Pen(c, (float)width);
                    pen.DashStyle = style;
                    cachedPens[key] = pen;
                }
                return pen;
            }
        }

        /// <summary>
        /// The shared Pen of the line colour, width and style; callers must not dispose or change it.
        /// </summary>
        public Pen GetCurrentPen()
        {
            return GetCachedPen(primaryColor, lineWidth, lineStyle);
        }

        public void Copy(ChartAttribute source)
        {
            if (source == null)
                return;
            primaryColor = source.primaryColor;
            fillColor = source.fillColor;
            lineWidth = source.lineWidth;
            lineStyle = source.lineStyle;
            fillFlag = source.fillFlag;
            lineFlag = source.lineFlag;
            symbolSize = source.symbolSize;
            gradient = source.gradient;
        }

        public void SetColor(Color c) { primaryColor = c; }

        public void SetFillColor(Color c) { fillColor = c; }

        public void SetFillFlag(bool f) { fillFlag = f; }

        public void SetLineColor(Color c) { primaryColor = c; }

        public void SetLineWidth(double w) { lineWidth = w; }

        public void SetPrimaryColor(Color c) { primaryColor = c; }

        public void SetSymbolSize(double s) { symbolSize = s; }

        public bool FillFlag
        {
            get { return fillFlag; }
            set { fillFlag = value; }
        }

        public bool LineFlag
        {
            get { return lineFlag; }
            set { lineFlag = value; }
        }

        public ChartGradient Gradient
        {
            get { return gradient; }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public Color PrimaryColor
        {
            get { return primaryColor; }
            set { primaryColor = value; }
        }

        public DashStyle LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        public double LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        public double SymbolSize
        {
            get { return symbolSize; }
            set { symbolSize = value; }
        }
    }
}
