// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// An outline (a GraphicsPath about its own origin, in the units of the shape coordinate
    /// system) placed with its origin on the object's location and turned counter-clockwise by
    /// the shape rotation, then filled and outlined through the scale.
    /// </summary>
    public class ChartShape : GraphObj
    {
        internal GraphicsPath shapeObj = new GraphicsPath();
        internal int shapeCoordsType = ChartObj.DEV_POS;
        internal double shapeRotation = 0.0;

        public ChartShape(PhysicalCoordinates transform)
        {
            SetChartObjScale(transform);
        }

        /// <summary>
        /// Draws the shape, building it in path (which is left holding the drawn outline).
        /// </summary>
        public void DrawShape(Graphics g2, GraphicsPath path)
        {
            PrePlot(g2);
            path.Reset();
            path.AddPath(shapeObj, false);
            Dimension unit = new Dimension(1, 1);
            if (shapeCoordsType != ChartObj.DEV_POS)
                unit = ChartObjScale.ConvertDimension(ChartObj.DEV_POS, unit, shapeCoordsType);
            FillPlacedPath(g2, path, shapeRotation, (float)Math.Abs(unit.Width), (float)Math.Abs(unit.Height));
        }

        public void SetShapeCoordsType(int t)
        {
            shapeCoordsType = t;
        }

        public void SetShapeObj(GraphicsPath shape)
        {
            shapeObj = shape;
        }

        public void SetShapeRotation(double degrees)
        {
            shapeRotation = degrees;
        }
    }
}
