// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// The outline of an arrow pointing along +x with its tip at the origin: a head
    /// ArrowHeadLength long and 2 x ArrowHeadHalfWidth wide, then a shaft ArrowShaftLength long
    /// and 2 x ArrowShaftHalfWidth wide; every dimension is multiplied by the scale factor.
    /// </summary>
    public class Arrow
    {
        internal double arrowShaftLength = 10.0;
        internal double arrowShaftHalfWidth = 1.0;
        internal double arrowHeadLength = 4.0;
        internal double arrowHeadHalfWidth = 3.0;
        internal double arrowScaleFactor = 1.0;

        public Arrow()
        {
        }

        public GraphicsPath GetArrowShape()
        {
            double sf = arrowScaleFactor;
            double head = arrowHeadLength * sf;
            double tail = head + arrowShaftLength * sf;
            double hw = arrowHeadHalfWidth * sf;
            double sw = arrowShaftHalfWidth * sf;
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new PointF[] {
                new PointF(0, 0),
                new PointF((float)-head, (float)hw),
                new PointF((float)-head, (float)sw),
                new PointF((float)-tail, (float)sw),
                new PointF((float)-tail, (float)-sw),
                new PointF((float)-head, (float)-sw),
                new PointF((float)-head, (float)-hw) });
            return path;
        }

        public void SetArrowScaleFactor(double sf)
        {
            arrowScaleFactor = sf;
        }

        public double ArrowHeadHalfWidth
        {
            get { return arrowHeadHalfWidth; }
            set { arrowHeadHalfWidth = value; }
        }

        public double ArrowHeadLength
        {
            get { return arrowHeadLength; }
            set { arrowHeadLength = value; }
        }

        public double ArrowShaftHalfWidth
        {
            get { return arrowShaftHalfWidth; }
            set { arrowShaftHalfWidth = value; }
        }

        public double ArrowShaftLength
        {
            get { return arrowShaftLength; }
        }
    }
}
