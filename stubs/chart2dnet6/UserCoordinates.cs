// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// The drawing part of a transform. It holds the current attributes, font and clipping that
    /// the Draw* methods use. Paths handed to them are in device coordinates (the W* helpers of
    /// PhysicalCoordinates convert world coordinates as they add to a path), so the Graphics
    /// keeps an identity transform.
    /// </summary>
    public class UserCoordinates : ChartObj
    {
        internal ChartAttribute currentAttributes;
        internal Font currentFont;
        /// <summary>The Graphics of the object drawing now (PrePlot, ChartTransform).</summary>
        internal Graphics currentGraphics;

        public ChartAttribute GetCurrentAttributes()
        {
            if (currentAttributes == null)
                currentAttributes = new ChartAttribute();
            return currentAttributes;
        }

        /// <summary>
        /// Device width of a string in the current font (the default chart font if none is set).
        /// </summary>
        public double GetStringX(Graphics g2, string s)
        {
            Font font = currentFont ?? GraphObj.DefaultChartFont;
            if (g2 != null)
                return g2.MeasureString(s ?? "", font).Width;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
                return g.MeasureString(s ?? "", font).Width;
        }

        /// <summary>
        /// Makes g2 the Graphics drawn into; coordinates are converted in software, so its own
        /// transform is set back to identity.
        /// </summary>
        public void ChartTransform(Graphics g2)
        {
            currentGraphics = g2;
            if (g2 != null)
                g2.ResetTransform();
        }

        /// <summary>
        /// Fills the device path when the current attributes' fill is on, then outlines it when
        /// their line is on and wider than zero.
        /// </summary>
        public void DrawFillPath(Graphics g2, GraphicsPath path)
        {
            if (g2 == null || path == null)
                return;
            ApplyClip(g2);
            ChartAttribute attrib = GetCurrentAttributes();
            if (attrib.FillFlag)
                g2.FillPath(ChartAttribute.GetCachedBrush(attrib.FillColor), path);
            if (attrib.LineFlag && attrib.LineWidth > 0)
                g2.DrawPath(attrib.GetCurrentPen(), path);
        }

        /// <summary>
        /// Fills and outlines a rectangle given in device coordinates, as DrawFillPath does.
        /// </summary>
        public void DrawFillRectangle(Graphics g2, Rectangle2D rect)
        {
            if (g2 == null || rect == null)
                return;
            ApplyClip(g2);
            ChartAttribute attrib = GetCurrentAttributes();
            RectangleF r = rect.GetRectangleF();
            if (attrib.FillFlag)
                g2.FillRectangle(ChartAttribute.GetCachedBrush(attrib.FillColor), r);
            if (attrib.LineFlag && attrib.LineWidth > 0)
                g2.DrawRectangle(attrib.GetCurrentPen(), r.X, r.Y, r.Width, r.Height);
        }

        /// <summary>
        /// Strokes the device path with the given pen.
        /// </summary>
        public void DrawPath(Graphics g2, Pen p, GraphicsPath path)
        {
            if (g2 == null || p == null || path == null)
                return;
            ApplyClip(g2);
            g2.DrawPath(p, path);
        }

        public void SetCurrentAttributes(ChartAttribute attrib)
        {
            currentAttributes = attrib;
        }

        public void SetCurrentFont(Font f)
        {
            currentFont = f;
        }

        /// <summary>
        /// Sets the clip of g for the current clipping mode (WorkingCoordinates knows the areas).
        /// </summary>
        internal virtual void ApplyClip(Graphics g) { }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            currentGraphics = null;
        }
    }
}
