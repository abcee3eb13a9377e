using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// Base of the bar auto indicators, such as <see cref="RTAutoMultiBarIndicator">RTAutoMultiBarIndicator</see>. It holds
    /// what is drawn around the bars (backgrounds, the x and y axes with their labels and titles, the grids), the settings
    /// the bar layout is worked out from (orientation, bar widths, the share of the control the bars take, end bulbs and
    /// interior axes), and the layout helpers: <see cref="GetAxisRect"/> measures an axis with its labels, and
    /// <see cref="UpdateCoordinateSystems"/> keeps every part on the current coordinate system.
    /// <para>
    /// BuildChart builds these shared parts in the graph border; an indicator with bars builds them again together with its
    /// bars, panel meters and alarm indicator when it draws.
    /// </para>
    /// </summary>
    public class RTAutoBarIndicator : RTAutoIndicator
    {
        /// <summary> The axis along x. </summary>
        internal Axis xAxis;
        /// <summary> The axis along y. </summary>
        internal Axis yAxis;
        /// <summary> Second x axis, the template the interior axes of horizontal bars are cloned from. </summary>
        internal Axis xAxis2;
        /// <summary> Second y axis, the template the interior axes of vertical bars are cloned from. </summary>
        internal Axis yAxis2;
        /// <summary> Labels of the x axis. </summary>
        internal AxisLabels xAxisLab;
        /// <summary> Labels of the y axis. </summary>
        internal AxisLabels yAxisLab;
        /// <summary> Title of the x axis. </summary>
        internal AxisTitle xAxisTitle;
        /// <summary> Title of the y axis. </summary>
        internal AxisTitle yAxisTitle;
        /// <summary> Grid lines at the x axis ticks. </summary>
        internal Grid xGrid;
        /// <summary> Grid lines at the y axis ticks. </summary>
        internal Grid yGrid;
        /// <summary> Draw a bulb at the base of each bar, as in a thermometer. </summary>
        internal bool barEndBulb = false;
        /// <summary> Draw an axis inside each bar, along its length. </summary>
        internal bool interiorAxis = false;
        /// <summary> Width of the slot of one bar, in physical units across the bars. </summary>
        internal double barWidth = 0;
        /// <summary> Span the bars take together across their length, in pixels. </summary>
        internal double barWidthPixels = 0;
        /// <summary> Share of its slot a bar fills; the rest is the gap to the next bar. </summary>
        internal double defaultBarWidthFraction = 0.5;
        /// <summary> Share of the control's width (vertical bars) or height (horizontal bars) the bars take. </summary>
        internal double plotAreaViewportFraction = 0.8;
        /// <summary> Orientation of the bars, vertical or horizontal. </summary>
        internal int barOrientation = ChartObj.VERT_DIR;

        /// <summary>
        /// Creates a bar indicator with its axes, labels, titles and grids on the default coordinate system.
        /// </summary>
        public RTAutoBarIndicator()
            : base()
        {
            InitDefaults();
        }

        private void InitDefaults()
        {
            chartObjType = 5462;

            // Graphics defaults
            graphBackground = new Background(coordinateSystem, 0, Color.White);
            graphBackground.ChartObjAttributes = new ChartAttribute(Color.LightBlue, 3, DashStyle.Solid,
               Color.LightBlue);
            plotBackground = new Background(coordinateSystem, 1, Color.White);

            xAxis = coordinateSystem.GetCompatibleAxis(0);
            yAxis = coordinateSystem.GetCompatibleAxis(1);
            xAxis2 = coordinateSystem.GetCompatibleAxis(0);
            yAxis2 = coordinateSystem.GetCompatibleAxis(1);
            xAxisLab = xAxis.GetCompatibleAxisLabels();
            xAxisLab.SetTextFont(defaultAxisLabelsFont);
            yAxisLab = yAxis.GetCompatibleAxisLabels();
            yAxisLab.SetTextFont(defaultAxisLabelsFont);
            xAxisTitle = new AxisTitle(xAxis, defaultAxisLabelsFont, "");
            yAxisTitle = new AxisTitle(yAxis, defaultAxisLabelsFont, "");
            xGrid = new Grid(xAxis, yAxis, 0, 0);
            yGrid = new Grid(xAxis, yAxis, 1, 0);
            mainTitle.SetTextFont(defaultMainTitleFont);
        }

        /// <summary>
        /// Fits the coordinate system to the bars and points every object that draws in chart coordinates at it.
        /// The bars share the range 0 to 1 across them, and their values run from MinIndicatorValue to
        /// MaxIndicatorValue along y for vertical bars and along x for horizontal ones, so a change of the orientation
        /// or of the value range takes effect on the next build. Objects built before the coordinate system was
        /// replaced would otherwise keep drawing against the old scale.
        /// </summary>
        internal void UpdateCoordinateSystems()
        {
            if (barOrientation == ChartObj.HORIZ_DIR)
                coordinateSystem.SetCoordinateBounds(minIndicatorValue, 0, maxIndicatorValue, 1);
            else
                coordinateSystem.SetCoordinateBounds(0, minIndicatorValue, 1, maxIndicatorValue);
            graphBackground.ChartObjScale = coordinateSystem;
            plotBackground.ChartObjScale = coordinateSystem;
            xAxis.ChartObjScale = coordinateSystem;
            xAxis2.ChartObjScale = coordinateSystem;
            yAxis.ChartObjScale = coordinateSystem;
            yAxis2.ChartObjScale = coordinateSystem;
            xAxisLab.ChartObjScale = coordinateSystem;
            yAxisLab.ChartObjScale = coordinateSystem;
            xAxisTitle.ChartObjScale = coordinateSystem;
            yAxisTitle.ChartObjScale = coordinateSystem;
            xGrid.ChartObjScale = coordinateSystem;
            yGrid.ChartObjScale = coordinateSystem;
            mainTitle.ChartObjScale = coordinateSystem;
        }

        /// <summary>
        /// Returns the area taken by an axis, plus its labels when they are enabled. The layout uses it to size the
        /// margins around the bars, after the objects were drawn once so that their extents are known.
        /// </summary>
        internal Rectangle2D GetAxisRect(AxisLabels lab)
        {
            GraphicsPath basePath = lab.BaseAxis.BoundingBox;
            GraphicsPath textPath = lab.BoundingBox;
            RectangleF rr = basePath.GetBounds();
            RectangleF rr2 = textPath.GetBounds();
            RectangleF rect;
            if (ObjEnabled(lab))
                rect = System.Drawing.RectangleF.Union(rr, rr2);
            else
                rect = rr;
            return (new Rectangle2D(rect));
        }

        /// <summary>
        /// Rebuilds what every bar indicator draws: the backgrounds, the axes with their labels and titles, the grids
        /// and the main title, in the graph border. buildFlag is left false, so an indicator with bars builds them
        /// again with its bars on its next Draw.
        /// </summary>
        public override void BuildChart()
        {
            ChartView chartVu = this;
            // The display list is cleared first, so a rebuild does not add the objects a second time.
            chartVu.ResetChartObjectList();
            UpdateCoordinateSystems();
            coordinateSystem.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();

            BuildBackground(chartVu);
            chartVu.AddChartObject(plotBackground);

            xAxis.LineColor = Color.Black;
            xAxis.CalcAutoAxis();
            chartVu.AddChartObject(xAxis);
            xAxisLab.SetBaseAxis(xAxis);
            chartVu.AddChartObject(xAxisLab);
            chartVu.AddChartObject(xAxisTitle);

            yAxis.CalcAutoAxis();
            yAxis.LineColor = Color.Black;
            chartVu.AddChartObject(yAxis);
            yAxisLab.SetBaseAxis(yAxis);
            chartVu.AddChartObject(yAxisLab);
            chartVu.AddChartObject(yAxisTitle);

            chartVu.AddChartObject(yGrid);
            chartVu.AddChartObject(xGrid);
            chartVu.AddChartObject(mainTitle);
            buildFlag = false;
        }

        /// <summary>
        /// Bar indicators have two formats, 0 and 1, which their build lays out differently; a larger format is taken
        /// as 1, as InitMultiBarIndicator does. The layout depends on the format, so the chart is rebuilt on the next
        /// Draw.
        /// </summary>
        ///<param name="format">A valid bar indicator format.</param>
        public override void FormatOptions(int format)
        {
            graphFormat = Math.Min(1, format);
            buildFlag = false;
        }
    }
}
