// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A drawable chart object: the transform it draws in, its attributes, enable and clipping
    /// modes, drawing order and location. A ChartView draws the objects of its list in ZOrder
    /// through Draw; the base draws nothing.
    /// </summary>
    public partial class GraphObj : ChartObj
    {
        internal PhysicalCoordinates chartObjScale;
        internal ChartAttribute chartObjAttributes = new ChartAttribute();
        internal int chartObjEnable = GraphObj.ENABLE;
        internal int chartObjClipping = ChartObj.CLIP_NONE;
        internal int zOrder = 50;
        internal int positionType = ChartObj.PHYS_POS;
        internal Point2D location = new Point2D();
        internal double resizeMultiplier = 1.0;
        internal GraphicsPath thePath = new GraphicsPath();
        internal GraphicsPath boundingBox = new GraphicsPath();
        internal bool compositeGraphObj;
        internal ChartView chartObjComponent;

        private static Font defaultChartFont = new Font(FontFamily.GenericSansSerif, 10.0F);

        public GraphObj() { }

        /// <summary>Hit test of a device point; the base uses DefaultCheckIntersection.</summary>
        public virtual bool CheckIntersection(Point2D testpoint, NearestPointData np)
        {
            return DefaultCheckIntersection(testpoint, np);
        }

        /// <summary>
        /// True when the device point lies in GetBoundingBox(); a hit fills np with the point
        /// at distance 0.
        /// </summary>
        public bool DefaultCheckIntersection(Point2D testpoint, NearestPointData np)
        {
            Rectangle2D box = GetBoundingBox();
            if (testpoint == null || box == null || !box.Contains(testpoint.X, testpoint.Y))
                return false;
            if (np != null)
            {
                np.NearestPointValid = true;
                np.NearestPoint = new Point2D(testpoint.X, testpoint.Y);
                np.ActualPoint = new Point2D(testpoint.X, testpoint.Y);
                np.NearestPointMinDistance = 0;
            }
            return true;
        }

        public ChartAttribute GetChartObjAttributes() { return chartObjAttributes; }

        public static Font GetDefaultChartFont() { return defaultChartFont; }

        public int GetChartObjEnable() { return chartObjEnable; }

        public int GetPositionType() { return positionType; }

        public PhysicalCoordinates GetChartObjScale() { return chartObjScale; }

        /// <summary>The location converted from PositionType into the given system.</summary>
        public Point2D GetLocation(int postype)
        {
            if (chartObjScale == null)
                return new Point2D(location.X, location.Y);
            return chartObjScale.ConvertCoord(postype, location, positionType);
        }

        /// <summary>The device extent of BoundingBox, the path the drawing code fills in.</summary>
        public virtual Rectangle2D GetBoundingBox()
        {
            return new Rectangle2D(boundingBox.GetBounds());
        }

        /// <summary>
        /// Hook for objects that own other objects or controls (CompositeGraphObj); the view
        /// calls it when such an object is added. The base has none.
        /// </summary>
        public virtual void AddInternalObjects() { }

        public void Copy(GraphObj source)
        {
            if (source == null)
                return;
            base.Copy(source);
            chartObjScale = source.chartObjScale;
            chartObjAttributes = source.chartObjAttributes != null ? new ChartAttribute(source.chartObjAttributes) : null;
            chartObjEnable = source.chartObjEnable;
            chartObjClipping = source.chartObjClipping;
            zOrder = source.zOrder;
            positionType = source.positionType;
            location = new Point2D(source.location.X, source.location.Y);
            resizeMultiplier = source.resizeMultiplier;
            compositeGraphObj = source.compositeGraphObj;
            chartObjComponent = source.chartObjComponent;
        }

        public virtual void Draw(Graphics g2) { }

        /// <summary>
        /// Readies the transform for this object's drawing on g2: g2 becomes its Graphics, the
        /// object's attributes its current attributes and the object's clipping its clipping.
        /// ThePath is emptied.
        /// </summary>
        public void PrePlot(Graphics g2)
        {
            thePath.Reset();
            if (chartObjScale == null)
                return;
            chartObjScale.currentGraphics = g2;
            chartObjScale.SetCurrentAttributes(chartObjAttributes);
            chartObjScale.SetClippingArea(chartObjClipping);
        }

        public void SetChartObjAttributes(ChartAttribute attrib) { chartObjAttributes = attrib; }

        public void SetChartObjClipping(int clip) { chartObjClipping = clip; }

        public void SetChartObjComponent(ChartView component) { chartObjComponent = component; }

        public void SetChartObjEnable(int enable) { chartObjEnable = enable; }

        public void SetChartObjScale(PhysicalCoordinates transform) { chartObjScale = transform; }

        /// <summary>Sets the primary (line) colour.</summary>
        public void SetColor(Color c) { chartObjAttributes.PrimaryColor = c; }

        /// <summary>Moves the object; (x, y) are in the current PositionType.</summary>
        public void SetLocation(double x, double y)
        {
            location.SetLocation(x, y);
        }

        /// <summary>Moves the object; (x, y) are in postype, which becomes the PositionType.</summary>
        public void SetLocation(double x, double y, int postype)
        {
            location.SetLocation(x, y);
            positionType = postype;
        }

        public void SetLocation(Point2D p, int postype)
        {
            SetLocation(p.X, p.Y, postype);
        }

        public void SetPositionType(int postype) { positionType = postype; }

        public virtual void SetResizeMultiplier(double multiplier) { resizeMultiplier = multiplier; }

        public void SetZOrder(int z) { zOrder = z; }

        /// <summary>
        /// Moves path, an outline about the origin (device units times sx, sy), to the object's
        /// device location, turned counter-clockwise by rotation degrees, then fills and outlines
        /// it through the scale with the current attributes.
        /// </summary>
        internal void FillPlacedPath(Graphics g2, GraphicsPath path, double rotation, float sx, float sy)
        {
            Point2D p = GetLocation(ChartObj.DEV_POS);
            using (Matrix m = new Matrix())
            {
                m.Translate((float)p.X, (float)p.Y);
                m.Rotate((float)-rotation);
                m.Scale(sx, sy);
                path.Transform(m);
            }
            chartObjScale.DrawFillPath(g2, path);
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            if (chartObjAttributes != null)
                chartObjAttributes = new ChartAttribute(chartObjAttributes);
            location = new Point2D(location.X, location.Y);
            thePath = new GraphicsPath();
            boundingBox = new GraphicsPath();
        }

        /// <summary>True when the object owns objects or controls of its own (see AddInternalObjects).</summary>
        public bool CompositeGraphObj
        {
            get { return compositeGraphObj; }
            set { compositeGraphObj = value; }
        }

        public ChartAttribute ChartObjAttributes
        {
            get { return chartObjAttributes; }
            set { chartObjAttributes = value; }
        }

        /// <summary>The view the object is drawn in; the view sets it on AddChartObject and before each draw.</summary>
        public ChartView ChartObjComponent
        {
            get { return chartObjComponent; }
            set { chartObjComponent = value; }
        }

        public Color FillColor
        {
            get { return chartObjAttributes.FillColor; }
            set { chartObjAttributes.FillColor = value; }
        }

        public Color LineColor
        {
            get { return chartObjAttributes.PrimaryColor; }
            set { chartObjAttributes.PrimaryColor = value; }
        }

        public double LineWidth
        {
            get { return chartObjAttributes.LineWidth; }
            set { chartObjAttributes.LineWidth = value; }
        }

        /// <summary>Magnification of fonts, line widths and symbols (1 = none).</summary>
        public double ResizeMultiplier
        {
            get { return resizeMultiplier; }
            set { resizeMultiplier = value; }
        }

        public static Font DefaultChartFont
        {
            get { return defaultChartFont; }
        }

        public GraphicsPath BoundingBox
        {
            get { return boundingBox; }
        }

        public GraphicsPath ThePath
        {
            get { return thePath; }
        }

        public int ChartObjClipping
        {
            get { return chartObjClipping; }
            set { chartObjClipping = value; }
        }

        public int ChartObjEnable
        {
            get { return chartObjEnable; }
            set { chartObjEnable = value; }
        }

        /// <summary>Coordinate-system id the location is kept in.</summary>
        public int PositionType
        {
            get { return positionType; }
            set { positionType = value; }
        }

        /// <summary>Drawing order in the view: higher is drawn later.</summary>
        public int ZOrder
        {
            get { return zOrder; }
            set { zOrder = value; }
        }

        public PhysicalCoordinates ChartObjScale
        {
            get { return chartObjScale; }
            set { chartObjScale = value; }
        }
    }
}
