// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// An arc of the ellipse inscribed in a bounding rectangle: start and extent in degrees,
    /// counterclockwise. The callers hand the numbers to GraphicsPath themselves, so the arc
    /// type (how the arc is closed) is not kept.
    /// </summary>
    public class Arc2D
    {
        internal Rectangle2D bounds;
        internal double startAngle;
        internal double extentAngle;

        public Arc2D(Rectangle2D bounds, double start, double extent, int type)
        {
            this.bounds = new Rectangle2D(bounds);
            startAngle = start;
            extentAngle = extent;
        }

        public double GetHeight() { return bounds.Height; }

        public double GetWidth() { return bounds.Width; }

        public double GetX() { return bounds.X; }

        public double GetY() { return bounds.Y; }

        public Rectangle GetRectangle() { return bounds.GetRectangle(); }

        public double ExtentAngle
        {
            get { return extentAngle; }
        }

        public double StartAngle
        {
            get { return startAngle; }
        }
    }
}
