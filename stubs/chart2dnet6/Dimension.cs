// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A mutable width and height; either may be negative when it comes from a conversion
    /// between systems whose y axes run opposite ways.
    /// </summary>
    public class Dimension
    {
        internal double width;
        internal double height;

        public Dimension() { }

        public Dimension(double w, double h)
        {
            width = w;
            height = h;
        }

        public void SetSize(double w, double h)
        {
            width = w;
            height = h;
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }
    }
}
