// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Drawing;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// The plot-area part of a transform. The user viewport is the device rectangle of the view
    /// the transform draws in (the view sets it to its client size before each object draws);
    /// the graph border is the plot area as a fraction (0..1, y down) of that viewport; the
    /// scale start/stop of each axis map onto the plot area's edges: x start at the left, y start
    /// at the bottom. A start greater than its stop inverts the axis.
    /// </summary>
    public partial class WorkingCoordinates : UserCoordinates
    {
        internal double xScaleStart = 0.0;
        internal double xScaleStop = 1.0;
        internal double yScaleStart = 0.0;
        internal double yScaleStop = 1.0;
        /// <summary>Until a border is set the plot area is the whole view (SolarPanelUserControl1's
        /// face plate, drawn in a new CartesianCoordinates, fills the whole control).</summary>
        internal Rectangle2D graphBorder = new Rectangle2D(0.0, 0.0, 1.0, 1.0);
        /// <summary>Device rectangle of the view; null until a view or a caller sets it.</summary>
        internal Rectangle2D userViewport;
        /// <summary>Device clipping bounds; null means the whole viewport.</summary>
        internal Rectangle2D clippingBounds;
        internal int clippingMode = ChartObj.CLIP_NONE;

        /// <summary>
        /// Client size of the view drawing now; used by transforms no view has sized yet.
        /// </summary>
        internal static Size currentViewSize = new Size(640, 480);

        /// <summary>
        /// Ratio of the device length of one y scale unit to that of one x scale unit, so a
        /// shape drawn with it keeps the plot's proportions (1 for polar transforms that draw
        /// their arcs in device space).
        /// </summary>
        public double GetGraphAspectRatio()
        {
            if (DeviceArcs)
                return 1.0;
            double fx = Math.Abs(DeviceUnitsPerX());
            double fy = Math.Abs(DeviceUnitsPerY());
            if (fx == 0)
                return 1.0;
            return fy / fx;
        }

        public double GetWorkingRangeX() { return Math.Abs(xScaleStop - xScaleStart); }

        public double GetWorkingRangeY() { return Math.Abs(yScaleStop - yScaleStart); }

        public Rectangle2D GetClippingBounds()
        {
            return clippingBounds != null ? clippingBounds : GetViewportRect();
        }

        /// <summary>The plot area in device coordinates.</summary>
        public Rectangle2D GetGraphRect() { return GetPlotAreaRect(); }

        /// <summary>The plot area in device coordinates.</summary>
        public Rectangle2D GetPlotRect() { return GetPlotAreaRect(); }

        public Rectangle2D GetUserViewport() { return GetViewportRect(); }

        /// <summary>
        /// Selects the clipping for the following drawing: ChartObj.CLIP_NONE none,
        /// ChartObj.PLOT_AREA_CLIPPING the plot area, any other mode the clipping bounds.
        /// The Graphics of the object drawing now is clipped at once.
        /// </summary>
        public void SetClippingArea(int mode)
        {
            clippingMode = mode;
            ApplyClip(currentGraphics);
        }

        public void SetClippingBounds(Rectangle2D r)
        {
            clippingBounds = r != null ? new Rectangle2D(r) : null;
        }

        /// <summary>
        /// Sets the plot area from two opposite corners, as fractions of the view (y down).
        /// </summary>
        public void SetGraphBorderDiagonal(double x1, double y1, double x2, double y2)
        {
            graphBorder.SetFrameFromDiagonal(x1, y1, x2, y2);
        }

        public void SetUserViewport(Rectangle2D r)
        {
            userViewport = r != null ? new Rectangle2D(r) : null;
        }

        /// <summary>The plot area as fractions (0..1, y down) of the view; changed in place by layout code.</summary>
        public Rectangle2D GraphBorderFrame
        {
            get { return graphBorder; }
            set { graphBorder = value; }
        }

        /// <summary>
        /// The view's size in pixels; the view calls this for an object's transform before the
        /// object draws.
        /// </summary>
        internal void SetViewSize(double width, double height)
        {
            if (userViewport == null)
                userViewport = new Rectangle2D();
            userViewport.SetFrame(0, 0, width, height);
        }

        internal Rectangle2D GetViewportRect()
        {
            if (userViewport != null)
                return userViewport;
            return new Rectangle2D(0, 0, currentViewSize.Width, currentViewSize.Height);
        }

        internal Rectangle2D GetPlotAreaRect()
        {
            Rectangle2D vp = GetViewportRect();
            return new Rectangle2D(vp.x + graphBorder.x * vp.width, vp.y + graphBorder.y * vp.height,
                graphBorder.width * vp.width, graphBorder.height * vp.height);
        }

        /// <summary>True where polar positions are laid out as circles in device space.</summary>
        internal virtual bool DeviceArcs
        {
            get { return false; }
        }

        internal double DeviceUnitsPerX()
        {
            double range = xScaleStop - xScaleStart;
            return range == 0 ? 0 : GetPlotAreaRect().width / range;
        }

        internal double DeviceUnitsPerY()
        {
            double range = yScaleStop - yScaleStart;
            return range == 0 ? 0 : GetPlotAreaRect().height / range;
        }

        internal double WorldToDeviceX(double x)
        {
            Rectangle2D pa = GetPlotAreaRect();
            double range = xScaleStop - xScaleStart;
            if (range == 0)
                return pa.x;
            return pa.x + (x - xScaleStart) / range * pa.width;
        }

        internal double WorldToDeviceY(double y)
        {
            Rectangle2D pa = GetPlotAreaRect();
            double range = yScaleStop - yScaleStart;
            if (range == 0)
                return pa.y + pa.height;
            return pa.y + pa.height - (y - yScaleStart) / range * pa.height;
        }

        internal double DeviceToWorldX(double dx)
        {
            Rectangle2D pa = GetPlotAreaRect();
            if (pa.width == 0)
                return xScaleStart;
            return xScaleStart + (dx - pa.x) / pa.width * (xScaleStop - xScaleStart);
        }

        internal double DeviceToWorldY(double dy)
        {
            Rectangle2D pa = GetPlotAreaRect();
            if (pa.height == 0)
                return yScaleStart;
            return yScaleStart + (pa.y + pa.height - dy) / pa.height * (yScaleStop - yScaleStart);
        }

        internal override void ApplyClip(Graphics g)
        {
            if (g == null)
                return;
            if (clippingMode == ChartObj.CLIP_NONE)
                g.ResetClip();
            else if (clippingMode == ChartObj.PLOT_AREA_CLIPPING)
                g.SetClip(GetPlotAreaRect().GetRectangleF());
            else
                g.SetClip(GetClippingBounds().GetRectangleF());
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            graphBorder = new Rectangle2D(graphBorder);
            if (userViewport != null)
                userViewport = new Rectangle2D(userViewport);
            if (clippingBounds != null)
                clippingBounds = new Rectangle2D(clippingBounds);
        }
    }
}
