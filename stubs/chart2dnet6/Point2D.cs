// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A mutable (x, y) point in whatever coordinate system its user keeps it in.
    /// </summary>
    public class Point2D
    {
        internal double x;
        internal double y;

        public Point2D() { }

        public Point2D(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double GetX() { return x; }

        public double GetY() { return y; }

        public void SetLocation(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public void SetLocation(Point2D p)
        {
            x = p.x;
            y = p.y;
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }
    }
}
