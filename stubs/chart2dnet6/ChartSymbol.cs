// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A marker centred on the object's location, SymbolSize device units across (times the
    /// resize multiplier), turned counter-clockwise by SymbolRotation degrees, filled and
    /// outlined through the scale with the object's attributes. Symbol 0 draws nothing, 11 is
    /// a circle (a bar's end bulb); every other number draws a square. The size starts as the
    /// attributes' symbol size.
    /// </summary>
    public partial class ChartSymbol : GraphObj
    {
        internal int symbolNumber = 11;
        internal double symbolSize = 8.0;
        internal double symbolRotation = 0.0;

        public ChartSymbol()
        {
        }

        public ChartSymbol(PhysicalCoordinates transform, int symbolnum, ChartAttribute attrib)
        {
            SetChartObjScale(transform);
            symbolNumber = symbolnum;
            SetChartObjAttributes(attrib);
            if (attrib != null)
                symbolSize = attrib.SymbolSize;
        }

        public void SetSymbolNumber(int n)
        {
            symbolNumber = n;
        }

        public void SetSymbolSize(double s)
        {
            symbolSize = s;
        }

        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != GraphObj.ENABLE || symbolNumber == 0)
                return;
            PrePlot(g2);
            float half = (float)(symbolSize * ResizeMultiplier / 2);
            GraphicsPath path = ThePath ?? new GraphicsPath();
            path.Reset();
            if (symbolNumber == 11)
                path.AddEllipse(-half, -half, 2 * half, 2 * half);
            else
                path.AddRectangle(new RectangleF(-half, -half, 2 * half, 2 * half));
            FillPlacedPath(g2, path, symbolRotation, 1, 1);
            path.Reset();
        }

        public double SymbolRotation
        {
            get { return symbolRotation; }
            set { symbolRotation = value; }
        }

        public double SymbolSize
        {
            get { return symbolSize; }
            set { symbolSize = value; }
        }
    }
}
