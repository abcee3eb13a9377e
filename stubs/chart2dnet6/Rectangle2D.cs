// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A mutable rectangle (x, y, width, height). Width and height keep their sign: a rectangle
    /// converted between systems whose y axes run opposite ways gets a negative height. The edge
    /// getters (GetX1..GetY2), Contains and the System.Drawing forms work on the normalized
    /// rectangle, so they hold for either sign.
    /// </summary>
    public class Rectangle2D
    {
        internal double x;
        internal double y;
        internal double width;
        internal double height;

        public virtual object Clone() { return new Rectangle2D(this); }

        public Rectangle2D() { }

        public Rectangle2D(double x, double y, double w, double h)
        {
            SetFrame(x, y, w, h);
        }

        public Rectangle2D(Rectangle r)
        {
            SetFrame(r.X, r.Y, r.Width, r.Height);
        }

        public Rectangle2D(Rectangle2D r)
        {
            SetFrame(r);
        }

        public Rectangle2D(RectangleF r)
        {
            SetFrame(r.X, r.Y, r.Width, r.Height);
        }

        public bool Contains(double x, double y)
        {
            return x >= GetX1() && x <= GetX2() && y >= GetY1() && y <= GetY2();
        }

        public double GetHeight() { return height; }

        public double GetWidth() { return width; }

        public double GetX() { return x; }

        /// <summary>The smaller x edge.</summary>
        public double GetX1() { return Math.Min(x, x + width); }

        /// <summary>The larger x edge.</summary>
        public double GetX2() { return Math.Max(x, x + width); }

        public double GetY() { return y; }

        /// <summary>The smaller y edge (the top in device coordinates).</summary>
        public double GetY1() { return Math.Min(y, y + height); }

        /// <summary>The larger y edge (the bottom in device coordinates).</summary>
        public double GetY2() { return Math.Max(y, y + height); }

        public Rectangle GetRectangle()
        {
            int x1 = (int)Math.Round(GetX1());
            int y1 = (int)Math.Round(GetY1());
            return new Rectangle(x1, y1, (int)Math.Round(GetX2()) - x1, (int)Math.Round(GetY2()) - y1);
        }

        public RectangleF GetRectangleF()
        {
            return new RectangleF((float)GetX1(), (float)GetY1(), (float)Math.Abs(width), (float)Math.Abs(height));
        }

        public void Copy(Rectangle2D source)
        {
            SetFrame(source);
        }

        /// <summary>
        /// Makes width and height positive, moving x and y so the same area is covered.
        /// </summary>
        public void NormalizeHW()
        {
            SetFrame(GetX1(), GetY1(), Math.Abs(width), Math.Abs(height));
        }

        public void SetFrame(double x, double y, double w, double h)
        {
            this.x = x;
            this.y = y;
            width = w;
            height = h;
        }

        public void SetFrame(Rectangle2D r)
        {
            SetFrame(r.x, r.y, r.width, r.height);
        }

        /// <summary>
        /// The rectangle spanned by two opposite corners, normalized.
        /// </summary>
        public void SetFrameFromDiagonal(double x1, double y1, double x2, double y2)
        {
            SetFrame(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
        }

        /// <summary>Moves the far x edge (x + width), keeping x.</summary>
        public void SetX2(double x2) { width = x2 - x; }

        /// <summary>Moves the far y edge (y + height), keeping y.</summary>
        public void SetY2(double y2) { height = y2 - y; }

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
