using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// RTSymbol is a <see cref="ChartSymbol">ChartSymbol</see> with the symbols of the real-time indicators: the alarm
    /// limit arrows of <see cref="RTAlarmIndicator">RTAlarmIndicator</see> and <see cref="RTMultiAlarmIndicator">RTMultiAlarmIndicator</see>,
    /// the pointers of the bar indicators and the thumbs of the track bars drawn by <see cref="RTFormControl">RTFormControl</see>.
    /// Symbols 4 to 9 are arrows: right, left-right, left, up, up-down and down; 20 to 23 are track bar thumbs.
    /// The symbol is centred on its location and sized by SymbolSize times ResizeMultiplier, which is half the
    /// width of an arrow. Any other symbol number is drawn by ChartSymbol.
    /// <example>
    /// <code>
    /// RTSymbol symbol = new RTSymbol(transform, 7, attrib); // up arrow
    /// symbol.SetLocation(limitvalue, transform.GetStop(PhysicalCoordinates.YAXIS));
    /// symbol.Draw(g2);
    /// </code>
    /// </example>
    /// </summary>
    public class RTSymbol : ChartSymbol
    {
        /// <summary> Arrow pointing right, also the low alarm marker of a bar whose value runs along y. </summary>
        public const int RT_ARROW_RIGHT = 4;
        /// <summary> Double arrow pointing left and right, also the default pointer of a vertical bar. </summary>
        public const int RT_ARROW_LEFTRIGHT = 5;
        /// <summary> Arrow pointing left, also the high alarm marker of a bar whose value runs along y. </summary>
        public const int RT_ARROW_LEFT = 6;
        /// <summary> Arrow pointing up, also the low alarm marker of a bar whose value runs along x. </summary>
        public const int RT_ARROW_UP = 7;
        /// <summary> Double arrow pointing up and down, also the default pointer of a horizontal bar. </summary>
        public const int RT_ARROW_UPDOWN = 8;
        /// <summary> Arrow pointing down, also the high alarm marker of a bar whose value runs along x. </summary>
        public const int RT_ARROW_DOWN = 9;

        /// <summary> Thumb of a vertical track bar with its ticks on the right: a tab pointing right. </summary>
        private const int TrackBarThumbRight = 20;
        /// <summary> Thumb of a horizontal track bar with its ticks below: a tab pointing down. </summary>
        private const int TrackBarThumbDown = 21;
        /// <summary> Thumb of a vertical track bar with ticks on both sides: a bar across the slot. </summary>
        private const int TrackBarThumbAcross = 22;
        /// <summary> Thumb of a horizontal track bar with ticks on both sides: a bar across the slot. </summary>
        private const int TrackBarThumbUpright = 23;

        /// <summary> Symbol number, one of the arrow or track bar thumb numbers, or a ChartSymbol number. </summary>
        internal int symbolNumber;

        /// <summary>
        /// Adds no checks of its own. Any error code passes straight through to the base check.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        private void InitDefaults()
        {
            ChartObjType = 5211;
        }

        /// <summary> Makes a copy of an RTSymbol, <paramref name="source"/> is the original RTSymbol object. </summary>
        public void Copy(RTSymbol source)
        {
            if (source != null)
            {
                base.Copy((GraphObj)source);
                symbolNumber = source.symbolNumber;
                SetSymbolNumber(source.symbolNumber);
                SymbolSize = source.SymbolSize;
            }
        }

        /// <summary> Makes a copy of an RTSymbol and returns a reference to the newly copied object. </summary>
        public override object Clone()
        {
            RTSymbol retval = new RTSymbol(ChartObjScale, symbolNumber, ChartObjAttributes);
            retval.Copy(this);
            return retval;
        }

        /// <summary>
        /// Constructor, which assigns the coordinate system (<paramref name="transform"/>), the symbol number
        /// (<paramref name="symboltype"/>) and the attributes used to draw the symbol (<paramref name="attrib"/>).
        /// </summary>
        public RTSymbol(PhysicalCoordinates transform, int symboltype, ChartAttribute attrib)
            : base(transform, symboltype, attrib)
        {
            InitDefaults();
            symbolNumber = symboltype;
        }

        /// <summary>
        /// Adds the outline given in local coordinates to the path. u runs in the direction the symbol points,
        /// given by (dirx, diry) in device coordinates, and v runs across it.
        /// </summary>
        private void AddOutline(double x, double y, double dirx, double diry, double[] uv)
        {
            PointF[] pp = new PointF[uv.Length / 2];
            for (int i = 0; i < pp.Length; i++)
            {
                double u = uv[2 * i];
                double v = uv[2 * i + 1];
                // v is u turned a quarter turn, so an arrow pointing up has v running to the right.
                pp[i].X = (float)(x + u * dirx - v * diry);
                pp[i].Y = (float)(y + u * diry + v * dirx);
            }
            ThePath.AddPolygon(pp);
        }

        /// <summary>
        /// Arrow of length 2h pointing along (dirx, diry): a head of length h as wide as it is long on both sides,
        /// and a shaft one third of h wide on each side.
        /// </summary>
        private void AddArrow(double x, double y, double h, double dirx, double diry)
        {
            double s = h / 3.0;
            AddOutline(x, y, dirx, diry, new double[] { h, 0, 0, h, 0, s, -h, s, -h, -s, 0, -s, 0, -h });
        }

        /// <summary>
        /// Double arrow of length 2h along (dirx, diry): two heads of length two thirds of h joined by the shaft.
        /// </summary>
        private void AddDoubleArrow(double x, double y, double h, double dirx, double diry)
        {
            double s = h / 3.0;
            AddOutline(x, y, dirx, diry, new double[] { h, 0, s, h, s, s, -s, s, -s, h, -h, 0, -s, -h, -s, -s, s, -s, s, -h });
        }

        /// <summary>
        /// Track bar thumb that points along (dirx, diry): its tip is at the location, so it touches the tick row,
        /// and its body reaches back 4h across the slot. It is 2h wide.
        /// </summary>
        private void AddThumbTab(double x, double y, double h, double dirx, double diry)
        {
            AddOutline(x, y, dirx, diry, new double[] { 0, 0, -h, h, -4.0 * h, h, -4.0 * h, -h, -h, -h });
        }

        /// <summary>
        /// Track bar thumb centred on the slot, 4h long along (dirx, diry) and 2h wide.
        /// </summary>
        private void AddThumbBar(double x, double y, double h, double dirx, double diry)
        {
            AddOutline(x, y, dirx, diry, new double[] { 2.0 * h, h, -2.0 * h, h, -2.0 * h, -h, 2.0 * h, -h });
        }

        /// <summary>
        /// Draws the symbol at its location. Device y grows downward, so up is (0, -1).
        /// </summary>
        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != 1)
                return;
            if (ErrorCheck(0) != 0)
                return;
            bool rtsymbol = (symbolNumber >= RT_ARROW_RIGHT && symbolNumber <= RT_ARROW_DOWN) ||
                (symbolNumber >= TrackBarThumbRight && symbolNumber <= TrackBarThumbUpright);
            if (!rtsymbol)
            {
                // Not one of the real-time symbols, so it is one of the chart symbols.
                base.Draw(g2);
                return;
            }
            PrePlot(g2);
            Point2D p = GetLocation(ChartObj.DEV_POS);
            double x = p.GetX();
            double y = p.GetY();
            double h = SymbolSize * ResizeMultiplier;
            ThePath.Reset();
            switch (symbolNumber)
            {
                case RT_ARROW_RIGHT:
                    AddArrow(x, y, h, 1, 0);
                    break;
                case RT_ARROW_LEFTRIGHT:
                    AddDoubleArrow(x, y, h, 1, 0);
                    break;
                case RT_ARROW_LEFT:
                    AddArrow(x, y, h, -1, 0);
                    break;
                case RT_ARROW_UP:
                    AddArrow(x, y, h, 0, -1);
                    break;
                case RT_ARROW_UPDOWN:
                    AddDoubleArrow(x, y, h, 0, -1);
                    break;
                case RT_ARROW_DOWN:
                    AddArrow(x, y, h, 0, 1);
                    break;
                case TrackBarThumbRight:
                    AddThumbTab(x, y, h, 1, 0);
                    break;
                case TrackBarThumbDown:
                    AddThumbTab(x, y, h, 0, 1);
                    break;
                case TrackBarThumbAcross:
                    AddThumbBar(x, y, h, 1, 0);
                    break;
                case TrackBarThumbUpright:
                    AddThumbBar(x, y, h, 0, -1);
                    break;
            }
            ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
            ChartObjScale.DrawFillPath(g2, ThePath);
            // The shared path is cleared after filling, so the next draw starts empty.
            ThePath.Reset();
        }
    }
}
