using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    ///	RTAutoVerticalScrollGraph provides a scrolling graph widget to display charts in real time.
    /// </summary>

    public class RTAutoVerticalScrollGraph : RTAutoIndicator
    {
        /// <summary>
        /// Y scale types of <see cref="InitCoordinateSystem"/>.
        /// </summary>
        public const int CARTESIAN_TYPE = 0;
        public const int ELAPSEDTIME_TYPE = 1;
        public const int UTC_TYPE = 2;
        internal double barWidth = 0; 				// == 0, then auto bar width calculation.
        internal bool datasetInitFlag = false;
        internal RTSimpleSingleValuePlot singleValuePlot;

        internal SimpleDataset chartSimpleDataset = new SimpleDataset();
        internal GroupDataset chartGroupDataset = new GroupDataset();
        internal ArrayList datasetList = new ArrayList();

        internal Axis xAxis = new LinearAxis(null, 0);	// horizontal or vertical axis
        internal Axis xAxis2 = new LinearAxis(null, 0);	// horizontal or vertical axis
        internal Axis yAxis = new LinearAxis(null, 1);	// vertical or horizontal axis
        internal Axis yAxis2 = new LinearAxis(null, 1);	// vertical or horizontal axis
        internal AxisLabels xAxisLab = new NumericAxisLabels();
        internal AxisLabels xAxisLab2 = new NumericAxisLabels();
        internal AxisLabels yAxisLab = new NumericAxisLabels();
        internal AxisLabels yAxisLab2 = new NumericAxisLabels();
        internal AxisTitle xAxisTitle = new AxisTitle();
        internal AxisTitle yAxisTitle = new AxisTitle();
        internal Grid xGrid = new Grid();
        internal Grid yGrid = new Grid();
        internal double defaultBarWidthFraction = 0.5;
        internal NumericLabel barDataValue = new NumericLabel();
        internal ChartTitle subHead = new ChartTitle();
        internal ChartTitle footer = new ChartTitle();
        internal DataToolTip datatooltip = new DataToolTip(null);
        internal bool autoFitGraphBorder = true;

        internal ArrayList plotObjectList = new ArrayList();
        internal SimpleVersaPlot simplePlotObj = new SimpleVersaPlot();
        internal GroupVersaPlot groupPlotObj = new GroupVersaPlot();
        internal RTAlarmIndicator alarmIndicator = new RTAlarmIndicator();

        internal bool initFlag = true;					// true-> initalize Graph, false -> calculate graph scales.
        internal int yScaleType = ELAPSEDTIME_TYPE;		// ELAPSEDTIME_TYPE (default), CARTESIAN_TYPE, UTC_TYPE

        internal RTVerticalScrollFrame graphScrollFrame = new RTVerticalScrollFrame();
        internal ArrayList singleValuePlotList = new ArrayList();
        private DateTime startTime = DateTime.Now;
        private double sampleInterval = 0.1;
        internal int graphTimeBase = 13;				// seconds
        private int initialTimeSpanSeconds = 100;
        internal double timeBaseMultiplier = 1000;
        internal static string defaultChartFontString = "Microsoft Sans Serif";
        internal static Font defaultSubHeadFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultFooterFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        internal static Font defaultToolTipFont = new Font(defaultChartFontString, 10, FontStyle.Regular);
        internal static Font defaultLegendFont = new Font(defaultChartFontString, 10, FontStyle.Regular);
        private Font legendFont = new Font(defaultChartFontString, 10, FontStyle.Bold);
        private ChartAttribute legendAttributes = new ChartAttribute(Color.White, 1, DashStyle.Solid);
        private double lastTime;
        private int updateCount = 0;
        private StandardLegend chartLegend;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// CalcTimeBaseMultiplier - helper method to figure out the tick multiplier.
        /// </summary>
        /// <param name="timebase">time base of the graph</param>
        /// <returns>number of milliseconds in one unit of the time base</returns>
        double CalcTimeBaseMultiplier(int timebase)
        {
            double mult = 1000;
            switch (timebase)
            {
                // Time base codes 5, 6 and 7 are all treated as days. Any code not listed is
                // treated as seconds.
                case 5:
                case 6:
                case 7:		// days
                    mult = 24.0 * 60.0 * 60.0 * 1000.0;
                    break;
                case 10:	// hours
                    mult = 60.0 * 60.0 * 1000.0;
                    break;
                case 12:	// minutes
                    mult = 60.0 * 1000.0;
                    break;
                case 13:	// seconds
                    mult = 1000.0;
                    break;
                case 14:	// milliseconds
                    mult = 1;
                    break;
                default:
                    mult = 1000.0;
                    break;
            }
            return mult;
        }
        /// <summary>
        /// Sets the display format for displaying numbers on the axes.
        /// </summary>
        /// <param name="format">Valid types are:
        /// <list type="bullet">
        /// <item>1 = decimal</item>
        /// <item>2 = exponential</item>
        /// </list></param>
        public override void FormatOptions(int format)
        {
            return;
        }
        /// <summary>
        /// RTAutoVerticalScrollGraph - Default constructor for a vertical scroll graph, but with Y As ElapsedTime Coordinates
        /// </summary>
        public RTAutoVerticalScrollGraph()
		{		
			InitializeComponent();
            double xmin = 0.0;
            double xmax = 10.0;

            // 1 is the elapsed-time coordinate type. It is set first so the bounds built after it
            // replace a coordinate system of the right type.
            InitCoordinateSystem(1);    // elapsed time coordinates
            timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
            // The default y span is 0 to 100 seconds at the seconds time base, stored in
            // milliseconds: 100 * 1000 = 100000.
            CartesianCoordinates l_Coords = new CartesianCoordinates(xmin, 0 * timeBaseMultiplier, xmax, initialTimeSpanSeconds * timeBaseMultiplier);
            if (graphBorder != null)
            {
                l_Coords.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
            }
            // The coordinate bounds are copied into the existing elapsed-time system, so its type
            // is kept.
            coordinateSystem.Copy(l_Coords);
            InitDefaults();
        }
        /// <summary>
        /// InitRTAutoGraph - Used to initialize/re-initialize the RTAutoGraph
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate</param>
        /// <param name="maxx">Maxmum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate</param>
        public void InitRTAutoScrollGraph(double minx, double miny, double maxx, double maxy)
        {
            // Every InitRTAutoScrollGraph overload fixes the time base at milliseconds, so
            // timeBaseMultiplier becomes 1 and y bounds are stored as given.
            graphTimeBase = 14;		// milliseconds
            timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
            InitCoordinateSystem(CARTESIAN_TYPE);
            // The y bounds are scaled the same way later timestamps are scaled, so data and axis
            // stay in the same units.
            coordinateSystem.SetCoordinateBounds(minx, miny * timeBaseMultiplier, maxx, timeBaseMultiplier * maxy);
            InitDefaults();
        }
        /// <summary>
        /// InitRTAutoGraph - Used to initialize/re-initialize the RTAutoGraph, just like RTAutoGraph
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate, as a TimeSpan</param>
        /// <param name="maxx">Maximum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate as a TimeSpan</param>
        public void InitRTAutoScrollGraph(double minx, TimeSpan miny, double maxx, TimeSpan maxy) 
        {
            graphTimeBase = 14;		// milliseconds
            timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
            InitCoordinateSystem(ELAPSEDTIME_TYPE);
            coordinateSystem.SetCoordinateBounds(minx, miny.TotalMilliseconds, maxx, maxy.TotalMilliseconds);
            InitDefaults();
        }
        /// <summary>
        /// InitRTAutoGraph - Used to initialize/re-initialize the RTAutoGraph, specifying the type of coordinate system
        /// you want to use.
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate</param>
        /// <param name="maxx">Maxmum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate</param>
        /// <param name="scaletype">CARTESIAN_TYPE, ELAPSEDTIME_TYPE or UTC_TYPE</param>
        public void InitRTAutoScrollGraph(double minx, double miny, double maxx, double maxy, int scaletype)
        {
            graphTimeBase = 14;		// milliseconds
            timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
            InitCoordinateSystem(scaletype);
            coordinateSystem.SetCoordinateBounds(minx, timeBaseMultiplier * miny, maxx, timeBaseMultiplier * maxy);
            InitDefaults();
        }
        /// <summary>
        /// InitRTAutoScrollGraph - Used to initialize/re-initialize the RTAutoScrollGraph, just like RTAutoGraph.
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate, as a DateTime</param>
        /// <param name="maxx">Maximum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate as a DateTime</param>
        public void InitRTAutoScrollGraph(double minx, DateTime miny, double maxx, DateTime maxy)
        {
            ChartCalendar c_min = new ChartCalendar(miny);
            ChartCalendar c_max = new ChartCalendar(maxy);
            // The coordinate system is replaced before the time base is set. The cast below needs
            // UTC_TYPE to have produced TimeCoordinates.
            InitCoordinateSystem(UTC_TYPE);
            graphTimeBase = 14;		// milliseconds
            timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
            ((TimeCoordinates)coordinateSystem).SetTimeCoordinateBounds(minx, c_min, maxx, c_max);
            InitDefaults();
        }
        /// <summary>
        /// /// InitRTAutoScrollGraph - Used to initialize/re-initialize the RTAutoScrollGraph, just like RTAutoGraph.
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate, as a ChartCalendar</param>
        /// <param name="maxx">Maximum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate as a ChartCalendar</param>
        public void InitRTAutoScrollGraph(double minx, ChartCalendar miny, double maxx, ChartCalendar maxy)
        {
            InitCoordinateSystem(UTC_TYPE);
            graphTimeBase = 14;		// milliseconds
            timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
            ((TimeCoordinates)coordinateSystem).SetTimeCoordinateBounds(minx, miny, maxx, maxy);
            InitDefaults();
        }
        /// <summary>
        /// RTAutoGraph - Constructor used to initialize the RTAutoGraph, just like RTAutoGraph
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate</param>
        /// <param name="maxx">Maxmum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate</param>
        public RTAutoVerticalScrollGraph(double minx, double miny, double maxx, double maxy)
		{
			InitializeComponent();
            // 14 is passed as the scale type, which falls into the default case and gives
            // elapsed-time coordinates.
            InitRTAutoScrollGraph(minx, miny, maxx, maxy, 14);
        }
        /// <summary>
        /// /// RTAutoGraph - Constructor used to initialize the RTAutoGraph, just like RTAutoGraph.
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate, as a TimeSpan</param>
        /// <param name="maxx">Maximum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate as a TimeSpan</param>
        public RTAutoVerticalScrollGraph(double minx, TimeSpan miny, double maxx, TimeSpan maxy)
        {
            InitializeComponent();
            InitRTAutoScrollGraph(minx, miny, maxx, maxy);
        }
        /// <summary>
        /// RTAutoGraph - Constructor used to initialize the RTAutoGraph, just like RTAutoGraph.
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate, as a DateTime</param>
        /// <param name="maxx">Maximum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate as a DateTime</param>
        public RTAutoVerticalScrollGraph(double minx, DateTime miny, double maxx, DateTime maxy)	
		{
			InitializeComponent();
            InitRTAutoScrollGraph(minx, miny, maxx, maxy);
        }
        /// <summary>
        /// RTAutoGraph - Constructor used to initialize the RTAutoGraph, just like RTAutoGraph.
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate, as a ChartCalendar</param>
        /// <param name="maxx">Maximum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate as a ChartCalendar</param>	
		public RTAutoVerticalScrollGraph(double minx, ChartCalendar miny, double maxx, ChartCalendar maxy)
        {
			InitializeComponent();
            InitRTAutoScrollGraph(minx, miny, maxx, maxy);
        }
        /// <summary>
        /// SetInitialScale - sets the coordinate system and its bounds, without resetting the defaults.
        /// </summary>
        /// <param name="minx">Minimum x coordinate</param>
        /// <param name="miny">Minimum y coordinate</param>
        /// <param name="maxx">Maximum x coordinate</param>
        /// <param name="maxy">Maximum y coordinate</param>
        /// <param name="scaletype">CARTESIAN_TYPE, ELAPSEDTIME_TYPE or UTC_TYPE</param>
        public void SetInitialScale(double minx, double miny, double maxx, double maxy, int scaletype)
        {
            graphTimeBase = 14;		// milliseconds
            timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
            // This replaces the coordinate system without InitDefaults, so existing axes and plots
            // still point at the old one until BuildChart calls UpdateCoordinateSystems.
            InitCoordinateSystem(scaletype);
            coordinateSystem.SetCoordinateBounds(minx, timeBaseMultiplier * miny, maxx, timeBaseMultiplier * maxy);
        }
        /// <summary>
        /// InitDefaults - sets all the defaults for the RTAutoScrollGraph, just like RTAutoGraph.
        /// </summary>
        private void InitDefaults()
        {
            // initFlag is never cleared in the code shown, so every InitDefaults call rebuilds the
            // axes, titles, tooltip and legend. Objects that were customized before are replaced.
            if (initFlag)
            {
                graphBackground = new Background(coordinateSystem,
                               0,
                               Color.White);
                graphBackground.ChartObjAttributes = new ChartAttribute(Color.LightBlue, 3,
                    DashStyle.Solid, Color.LightBlue);
                faceplateBackground = true;

                plotBackground = new Background(coordinateSystem,
                               1,
                               Color.White);
                xAxis = coordinateSystem.GetCompatibleAxis(GraphObj.HORIZONTAL);
                xAxis.ChartObjScale = coordinateSystem;
                xAxis2 = coordinateSystem.GetCompatibleAxis(GraphObj.HORIZONTAL);
                xAxis2.ChartObjScale = coordinateSystem;
                yAxis = coordinateSystem.GetCompatibleAxis(GraphObj.VERTICAL);
                yAxis.ChartObjScale = coordinateSystem;
                yAxis2 = coordinateSystem.GetCompatibleAxis(GraphObj.VERTICAL);
                yAxis2.ChartObjScale = coordinateSystem;
                xAxisLab = xAxis.GetCompatibleAxisLabels();
                xAxisLab.SetTextFont(RTAutoVerticalScrollGraph.defaultAxisLabelsFont);
                xAxisLab.ChartObjScale = coordinateSystem;
                xAxisLab2 = xAxis2.GetCompatibleAxisLabels();
                xAxisLab2.SetTextFont(RTAutoVerticalScrollGraph.defaultAxisLabelsFont);
                xAxisLab2.ChartObjEnable = ChartText.DISABLE;
                xAxisLab2.ChartObjScale = coordinateSystem;
                yAxisLab = yAxis.GetCompatibleAxisLabels();
                // Elapsed-time scales replace the axis' own compatible labels with elapsed-time
                // labels. The font is set afterwards so the replacement still gets it.
                if (yScaleType == ELAPSEDTIME_TYPE)
                    yAxisLab = new ElapsedTimeAxisLabels(yAxis);
                yAxisLab.SetTextFont(RTAutoVerticalScrollGraph.defaultAxisLabelsFont);
                yAxisLab.ChartObjScale = coordinateSystem;

                yAxisLab2 = yAxis2.GetCompatibleAxisLabels();
                yAxisLab2.SetTextFont(RTAutoVerticalScrollGraph.defaultAxisLabelsFont);
                // Unlike the primary labels, this replacement is made after SetTextFont, so the
                // right-hand labels keep the library's default font in elapsed-time mode.
                if (yScaleType == ELAPSEDTIME_TYPE)
                    yAxisLab2 = new ElapsedTimeAxisLabels(yAxis2);
                yAxisLab2.ChartObjEnable = ChartText.DISABLE;
                yAxisLab2.ChartObjScale = coordinateSystem;

                xAxisTitle = new AxisTitle(xAxis, RTAutoVerticalScrollGraph.defaultAxisLabelsFont, "");
                yAxisTitle = new AxisTitle(yAxis, RTAutoVerticalScrollGraph.defaultAxisLabelsFont, "");

                xGrid = new Grid(xAxis, yAxis, GraphObj.HORIZONTAL, 0);
                yGrid = new Grid(xAxis, yAxis, GraphObj.VERTICAL, 0);

                mainTitle = new ChartTitle(coordinateSystem, RTAutoVerticalScrollGraph.defaultMainTitleFont, "");
                subHead = new ChartTitle(coordinateSystem, RTAutoVerticalScrollGraph.defaultSubHeadFont, "", 1, 0);
                subHead.ChartObjEnable = ChartText.DISABLE;
                footer = new ChartTitle(coordinateSystem, RTAutoVerticalScrollGraph.defaultFooterFont, "", 2, 0);
                footer.ChartObjEnable = ChartText.DISABLE;
                datatooltip = new DataToolTip(this);
                datatooltip.XValueTemplate.TextFont = RTAutoVerticalScrollGraph.defaultToolTipFont;
                datatooltip.YValueTemplate.TextFont = RTAutoVerticalScrollGraph.defaultToolTipFont;
                datatooltip.TextTemplate.TextFont = RTAutoVerticalScrollGraph.defaultToolTipFont;

                datatooltip.SetDataToolTipFormat(3);
                datatooltip.GetToolTipSymbol().SetSymbolNumber(0);

                datatooltip.SetEnable(true);
                legendFont = RTAutoVerticalScrollGraph.defaultLegendFont;
                // The legend starts near the bottom left in normalized units. BuildChart moves it
                // to fit the border.
                chartLegend = new StandardLegend(0.1, 0.9, 0.88, 0.075, legendAttributes, 0);
                ChartLegend.ChartObjAttributes.LineFlag = false;
                ChartLegend.ChartObjAttributes.FillFlag = false;
            }
            // The alarms are created again on every InitDefaults and added to alarmList again, so
            // re-initializing keeps the older alarm objects in the list.
            lowAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 0);
            lowAlarm.AlarmMessage = "Low Alarm";
            lowAlarm.AlarmSymbolColor = Color.Blue;
            lowAlarm.AlarmTextColor = Color.Blue;
            highAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 1000);
            highAlarm.AlarmMessage = "High Alarm";
            highAlarm.AlarmSymbolColor = Color.Red;
            highAlarm.AlarmTextColor = Color.Red;
            setpointAlarm = new RTAlarm(3, 1000);
            setpointAlarm.AlarmMessage = "";
            setpointAlarm.AlarmSymbolColor = Color.Green;
            setpointAlarm.AlarmTextColor = Color.Green;

            alarmList.Add(lowAlarm);
            alarmList.Add(highAlarm);
            alarmList.Add(setpointAlarm);
         }
        /// <summary>
        /// UpdateCoordinateSystems - helper method for BuildGraph.
        /// </summary>
        private void UpdateCoordinateSystems()
        {
            // Every drawn object is pointed at the current coordinate system, because
            // InitCoordinateSystem replaces that object.
            graphBackground.ChartObjScale = coordinateSystem;
            plotBackground.ChartObjScale = coordinateSystem;
            xAxis.ChartObjScale = coordinateSystem;
            xAxis2.ChartObjScale = coordinateSystem;
            yAxis.ChartObjScale = coordinateSystem;
            yAxis2.ChartObjScale = coordinateSystem;
            xAxisLab.ChartObjScale = coordinateSystem;
            yAxisLab.ChartObjScale = coordinateSystem;
            yAxisLab2.ChartObjScale = coordinateSystem;
            xAxisTitle.ChartObjScale = coordinateSystem;
            yAxisTitle.ChartObjScale = coordinateSystem;
            xGrid.ChartObjScale = coordinateSystem;
            yGrid.ChartObjScale = coordinateSystem;
            mainTitle.ChartObjScale = coordinateSystem;
            subHead.ChartObjScale = coordinateSystem;
            footer.ChartObjScale = coordinateSystem;
            datatooltip.ChartObjScale = coordinateSystem;

            // Set scales for each plot dataset
            for (int i = 0; i < plotObjectList.Count; i++)
            {
                ((ChartPlot)plotObjectList[i]).ChartObjScale = coordinateSystem;
            }

            // Set scales for each plot dataset
            for (int i = 0; i < this.singleValuePlotList.Count; i++)
            {
                ((RTSimpleSingleValuePlot)singleValuePlotList[i]).ChartObjScale = coordinateSystem;
            }
        }
        /// <summary>
        /// InitRTProcessVar - initialize a RTProcessVar. Same as RTAutoGraph.InitRTProcessVar
        /// </summary>
        /// <param name="tag">Name of the process variable</param>
        private void InitRTProcessVar(string tag)
        {
            // Every channel gets the value limits -500 to 1000 and an initial display range of 0
            // to 100.
            processVariable = new RTProcessVar(tag,
                new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green)
                );
            processVariable.MinimumValue = -500;
            processVariable.MaximumValue = 1000;
            processVariable.DefaultMinimumDisplayValue = 0;
            processVariable.DefaultMaximumDisplayValue = 100;
            // All channels share the same three alarm objects, so changing a limit on one channel
            // changes it for all of them.
            processVariable.AddAlarm(lowAlarm);
            processVariable.AddAlarm(highAlarm);
            processVariable.AddAlarm(setpointAlarm);
			processVariable.DatasetEnableUpdate = true;
            processVariableArray.Add(processVariable);
        }
        /// <summary>
        /// InitSimpleRTPlotObject - adds a simple example to the list that are plotted.
        /// </summary>
        /// <param name="plottype">Type of plot</param>
        /// <param name="colr">Color of dataset that is plotted</param>
        /// <param name="tag">Name of the dataset to be plotted, shows up in the legend </param>
        public void InitSimpleRTPlotObject(int plottype, Color colr, string tag)
        {
            plotAttrib = new ChartAttribute(colr, 1, DashStyle.Solid, colr);
            simplePlotObj = new SimpleVersaPlot(coordinateSystem,
                null,
                plotAttrib);
            simplePlotObj.PlotType = plottype;

            InitRTProcessVar(tag);
            // The first channel creates the scroll frame around its process variable. Later
            // channels are added to the same frame, so every channel scrolls on one shared time
            // window.
            if (graphScrollFrame.RTDataSource.Count == 0)
            {
                graphScrollFrame = new RTVerticalScrollFrame(this, processVariable, coordinateSystem, 12);
                graphScrollFrame.ScrollRescaleMargin = 0.1;
            }
			else
			{
				graphScrollFrame.AddProcessVar(processVariable);
			}
            simplePlotObj.SetFastClipMode(0);
            // Coordinate swap draws values along x and time along y, which makes the plot scroll
            // vertically.
            simplePlotObj.SetCoordinateSwap(true);
            singleValuePlot = new RTSimpleSingleValuePlot(coordinateSystem, simplePlotObj, processVariable);
            AddChartObject(singleValuePlot);
            singleValuePlotList.Add(singleValuePlot);
            plotObjectList.Add(simplePlotObj);
            SetDefaultPlotAttributes(simplePlotObj, colr);
            // Legend items are added in channel order, and EnableChannel relies on the legend
            // index matching the channel index.
            chartLegend.AddLegendItem(tag, simplePlotObj, legendFont);
        }
        /// <summary>
        /// AddRTPlotObject - adds a plot object, same as InitSimpleRTPlotObject.
        /// </summary>
        /// <param name="plottype">Type of plot</param>
        /// <param name="colr">Color of dataset that is plotted</param>
        /// <param name="tag">Name of the dataset to be plotted, shows up in the legend</param>
        public void AddRTPlotObject(int plottype, Color colr, string tag)
        {
            InitSimpleRTPlotObject(plottype, colr, tag);
        }
        /// <summary>
        /// GetAxisRect - bounding rectangle of an axis, including its labels if they are enabled.
        /// </summary>
        /// <param name="lab">Axis labels</param>
        /// <returns>Bounding rectangle</returns>
        internal Rectangle2D GetAxisRect(AxisLabels lab)
        {
            // The axis box is always included. Label boxes are added only when the labels are
            // enabled, so hidden labels take no margin.
            System.Drawing.Drawing2D.GraphicsPath p1 = lab.BaseAxis.BoundingBox;
            System.Drawing.Drawing2D.GraphicsPath p2 = lab.BoundingBox;		// bounding box of axis labels
            RectangleF r1 = p1.GetBounds();
            RectangleF r = p2.GetBounds();
            RectangleF rr;
            if (lab.ChartObjEnable == ChartText.ENABLE)		// include labels if enabled
                rr = RectangleF.Union(r1, r);
            else
                rr = r1;
            return new Rectangle2D(rr);
        }
        /// <summary>
        /// SetDefaultPlotAttributes - sets the plot attributes for a given plot.
        /// </summary>
        /// <param name="plot">plot that this setting applies to</param>
        /// <param name="colr">Color of the plot</param>
        public void SetDefaultPlotAttributes(SimpleVersaPlot plot, Color colr)
        {
            switch(plot.PlotType)
            {
                case 2:
                    plot.ChartObjAttributes.FillFlag = true;
                    plot.ChartObjAttributes.PrimaryColor = colr;
                    plot.ChartObjAttributes.FillColor = colr;
                    plot.LineAttributes.Copy(plot.ChartObjAttributes);
                    plot.LineAttributes.FillFlag = false;
                    plot.SymbolAttributes.Copy(plot.ChartObjAttributes);
                    break;
                case 1:
                    plot.ChartObjAttributes.FillFlag = false;
                    plot.ChartObjAttributes.PrimaryColor = colr;
                    plot.LineWidth = 2;
                    plot.LineAttributes.Copy(plot.ChartObjAttributes);
                    break;
                case 3:
                    plot.ChartObjAttributes.FillFlag = true;
                    plot.ChartObjAttributes.PrimaryColor = colr;
                    plot.ChartObjAttributes.FillColor = colr;
                    break;
                case 5:
                    plot.ChartObjAttributes.FillFlag = true;
                    plot.ChartObjAttributes.PrimaryColor = colr;
                    plot.ChartObjAttributes.FillColor = colr;
                    plot.SymbolAttributes.Copy(plot.ChartObjAttributes);
                    break;
            }
        }
        /// <summary>
        /// InitStrings - initialize the strings for title, x axis, y axis.
        /// </summary>
        /// <param name="title">Title string</param>
        /// <param name="xtitle">X axis string</param>
        /// <param name="ytitle">Y axis string</param>
        public void InitStrings(string title, string xtitle, string ytitle)
        {
            mainTitle.TextString = title;
            xAxisTitle.TextString = xtitle;
            yAxisTitle.TextString = ytitle;
        }
        /// <summary>
        /// InitStrings - initializes just the title string.
        /// </summary>
        /// <param name="title">Title string.</param>
        public void InitStrings(string title)
        {
            mainTitle.TextString = title;
        }

        private double GetAverageInterval(ChartDataset ds)
        {
            // Average spacing of the first coordinate over the dataset. An empty dataset divides
            // by zero points.
            return (ds.GetDatasetMax(0) - ds.GetDatasetMin(0)) / ds.NumberDatapoints;
        }
        /// <summary>
        /// InitCoordinateSystem - initializes the graph type, and delcares the appropriate coordinate system
        ///     to use.
        /// </summary>
        /// <param name="coords">"CARTESIAN_TYPE, UTC_TYPE, ELAPSEDTIME_TYPE"</param>
        public void InitCoordinateSystem(int coords)
        {
            yScaleType = coords;
            switch (coords)
            {
                case CARTESIAN_TYPE:	// linear x and y axis
                    coordinateSystem = new CartesianCoordinates(0, 0);
                    break;
                case ELAPSEDTIME_TYPE:	// days, hours, minutes, secs axis
                	coordinateSystem= new ElapsedTimeCoordinates(0, 4);
                    break;
                case UTC_TYPE:				// month/day/year axis
                    coordinateSystem = new TimeCoordinates(0, 2);				// time axis
                	break;
                default:								// elapsed time axis
                	coordinateSystem = new ElapsedTimeCoordinates(0, 4);
                	break;
            }
            // Setting initFlag makes the next InitDefaults rebuild the axes and labels for the new
            // coordinate type.
            initFlag = true; 	// reinitialize graph
        }
        /// <summary>
        /// BuildChart - draws the static part of the chart, and all the datasets associated with the chart
        ///     to the chart view (ovrloaded).
        /// </summary>
        public override void BuildChart()
        {
            BuildChart(this);
        }
        /// <summary>
        /// BuildChart - draws the static part of the chart, and all the datasets associated with the chart
        ///     to the given chartView (overloaded).
        /// </summary>
        /// <param name="chartVu"></param>
        public void BuildChart(ChartView chartVu)
        {
            double borderWidth = graphBackground.ChartObjAttributes.LineWidth;
            double offset2Nudge = 4;
            double offset3Nudge = 16;
            if (resetOnDraw)
            {
                chartVu.ResetChartObjectList();
            }
            UpdateCoordinateSystems();
            BuildBackground(chartVu);
            chartVu.AddChartObject(plotBackground);

            // build axes and axis lables
            xAxis.CalcAutoAxis();
            chartVu.AddChartObject(xAxis);
            xAxis2.CalcAutoAxis();
            // The second x axis is moved to the top edge of the scale and ticks the other way, so
            // it mirrors xAxis as a frame line.
            xAxis2.AxisIntercept = coordinateSystem.ScaleMaxY;
            xAxis2.AxisTickDir = 2;
            chartVu.AddChartObject(xAxis2);
            yAxis.CalcAutoAxis();
            chartVu.AddChartObject(yAxis);
            yAxis2.CalcAutoAxis();
            // The second y axis is moved to the right edge of the scale and ticks the other way.
            yAxis2.AxisIntercept = coordinateSystem.ScaleMaxX;
            yAxis2.AxisTickDir = 2;
            chartVu.AddChartObject(yAxis2);

            xAxisLab.SetBaseAxis(xAxis);
            xAxisLab.CalcAutoAxisLabels();
            chartVu.AddChartObject(xAxisLab);
            xAxisLab2.SetBaseAxis(xAxis2);
            xAxisLab2.CalcAutoAxisLabels();
            xAxisLab2.AxisLabelsDir = 2;
            chartVu.AddChartObject(xAxisLab2);
            yAxisLab.SetBaseAxis(yAxis);
            yAxisLab.CalcAutoAxisLabels();
            chartVu.AddChartObject(yAxisLab);
            yAxisLab2.SetBaseAxis(yAxis2);
            yAxisLab2.CalcAutoAxisLabels();
            yAxisLab2.AxisLabelsDir = 2;
            chartVu.AddChartObject(yAxisLab2);
            chartVu.AddChartObject(yAxisTitle);
            chartVu.AddChartObject(xAxisTitle);
            xGrid.ChartObjClipping = 1;
            chartVu.AddChartObject(xGrid);
            yGrid.ChartObjClipping = 1;
            chartVu.AddChartObject(yGrid);

            // set barwidth to sanple rate, if not autobarwidth (barwidth = 0)
            for (int i = 0; i < plotObjectList.Count; i++)
            {
                SimplePlot p = (SimplePlot)plotObjectList[i];
                if (barWidth == 0)
                {
                    // Bar width in axis units: with the default fraction 0.5 a 100 ms interval and
                    // a multiplier of 1 give 50. A nonzero barWidth set through BarWidth is left
                    // alone.
                    p.BarWidth = sampleInterval * defaultBarWidthFraction * timeBaseMultiplier;
                }
            }
            
            for (int i = 0; i < singleValuePlotList.Count; i++)
            {
                chartVu.AddChartObject((RTPlot)singleValuePlotList[i]);
            }
            if (singleValuePlotList.Count>0)
            {
                // The alarm bar follows only the first channel's plot, placed along yAxis.
                alarmIndicator.InitRTAlarmIndicator(yAxis, (RTPlot)singleValuePlotList[0]);
                alarmIndicator.AlarmIndicatorMode = 2;
                alarmIndicator.ChartObjClipping = 2;
                chartVu.AddChartObject(alarmIndicator);
            }

            // build titles
            chartVu.AddChartObject(mainTitle);
            chartVu.AddChartObject(subHead);
            chartVu.AddChartObject(footer);

            // build tooltip
            datatooltip.SetChartObjComponent(chartVu);
            chartVu.AddChartObject(graphScrollFrame);
            chartVu.AddChartObject(chartLegend);
            // The axes, labels and titles are rendered once in memory first, so their bounding
            // boxes, which the border fitting below reads, hold real sizes.
            PreDrawGraphObjects();       // recalculate the axes, etc.
            // With auto fit off, the user's graphBorder is used as it stands and only the legend
            // is placed, just above the bottom edge by its height plus the border width in
            // normalized units.
            if (!autoFitGraphBorder)
            {
                double yLegOffset = 0;

                // graphBorder must be set when auto fit is off, or Clone is called on null.
                coordinateSystem.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
                double LegendSize = ChartLegend.LegendHeight;
                double borderSize = borderWidth;
                yLegOffset = LegendSize + borderSize / DisplayRectangle.Height;
                chartLegend.SetLocation(coordinateSystem.GraphBorderFrame.X, 1.0 - yLegOffset);
                return;
            }
            double offsetx = 0;
            offsetx = offset2Nudge;		// just keep graph frame in view
            // Left margin in pixels: the width of the y axis and its labels, plus the border, plus
            // 1.5 text heights when the y title is shown. Divided by the control width it becomes
            // a normalized X. Example: 60 + 3 + 1.5*16 = 87 px on 870 px gives 0.1.
            Rectangle2D axisRect = GetAxisRect(this.yAxisLab);
            if (yAxisTitle.ChartObjEnable==ChartText.ENABLE)
            {
                offsetx = axisRect.Width + borderWidth + (1.5) * yAxisTitle.TextFont.Height;
            }
            else
            {
                offsetx = axisRect.Width + borderWidth;
            }
            coordinateSystem.GraphBorderFrame.X = offsetx / DisplayRectangle.Width;
            // Right margin: a fixed 16 px nudge, the border twice, and the right-hand axis with
            // its labels when they are enabled. This leaves room for the alarm indicator and
            // scroll frame.
            offsetx = offset3Nudge + borderWidth;
            axisRect = GetAxisRect(this.yAxisLab2);
            offsetx += axisRect.Width + borderWidth;
            coordinateSystem.GraphBorderFrame.SetX2(1.0 - offsetx / DisplayRectangle.Width);

            // Top margin: the border, the upper x axis and its labels, then the main title or a 4
            // px nudge when there is none, then the subhead if it is shown.
            offsetx = borderWidth;		// just keep graph frame in view
            axisRect = GetAxisRect(this.xAxisLab2);
            offsetx += axisRect.Height + borderWidth;
            if (mainTitle.ChartObjEnable==ChartText.ENABLE)
            {
                offsetx += mainTitle.BoundingBoxRect.Height + borderWidth;
            }
            else
            {
                offsetx += offset2Nudge;
            }
            if (subHead.ChartObjEnable==ChartText.ENABLE)
            {
                offsetx += subHead.BoundingBoxRect.Height + borderWidth;
            }
            coordinateSystem.GraphBorderFrame.Y = offsetx / DisplayRectangle.Height;
            if (subHead.ChartObjEnable==ChartText.ENABLE)
            {
                // The subhead is moved up by the height of the upper axis box, which is still in
                // axisRect at this point.
                offsetx = axisRect.Height;
                this.subHead.TextNudge.Y = -offsetx;
            }
            // Bottom margin adds, from the plot outward, the lower x axis and labels, the x title,
            // the legend with two borders, and the footer, each only when it is enabled.
            axisRect = GetAxisRect(this.xAxisLab);
            offsetx = axisRect.Height + borderWidth;
            if (xAxisTitle.ChartObjEnable==ChartText.ENABLE)
            {
                offsetx += xAxisTitle.BoundingBoxRect.Height + borderWidth;
            }
            if (this.chartLegend.ChartObjEnable==ChartText.ENABLE)
            {
                offsetx += chartLegend.RenderedLegendRectangle.Height + (2.0*borderWidth);
            }
            if (footer.ChartObjEnable==ChartText.ENABLE)
            {
                offsetx += footer.BoundingBoxRect.Height + borderWidth;
            }
            coordinateSystem.GraphBorderFrame.SetY2(1.0 - offsetx / DisplayRectangle.Height);
            // The legend sits under the graph, above the footer. Its top is placed at 1 minus
            // (legend height + footer + border) over the control height.
            offsetx = 0;
            if (footer.ChartObjEnable==ChartText.ENABLE)
                offsetx += footer.BoundingBoxRect.Height + borderWidth;
            {
                double LegendSize = ChartLegend.RenderedLegendRectangle.Height;
                double offsetx0 = offsetx + borderWidth;
                offsetx = (LegendSize + offsetx0)  / DisplayRectangle.Height;
                chartLegend.SetLocation(coordinateSystem.GraphBorderFrame.X, 1.0 - offsetx);
            }
        }

        private void CalcAutoBarWidth()
        {
            ChartPlot plot;
            for (int c_plotset = 0; c_plotset < plotObjectList.Count; c_plotset++)
            {
                plot = (ChartPlot)plotObjectList[c_plotset];
                // A barWidth of 0 means automatic width. The first update has no real interval
                // yet, so the width stays 0 until updateCount is above zero.
                if (barWidth == 0) // if == 0, then auto bar width calculation
                {
                    if (updateCount > 0)
                    {
                        // Unlike BuildChart, this width is not scaled by timeBaseMultiplier. The
                        // next BuildChart overwrites it with the scaled value.
                        plot.BarWidth = sampleInterval * defaultBarWidthFraction;
                    }
                    else
                    {
                        plot.BarWidth = 0;
                    }
                }
            }
        }
        /// <summary>
        /// UpdateScrollGraph - adds new values, time stamped with the current time, to the process variables.
        /// </summary>
        /// <param name="values">One value per process variable</param>
        /// <param name="updatedraw">true to redraw the graph</param>
        public void UpdateScrollGraph(double[] values, bool updatedraw)
        {
            DateTime l_time = DateTime.Now;
            ChartCalendar c_cal = new ChartCalendar(l_time);
            // Elapsed milliseconds since StartTime: a DateTime tick is 100 ns, so 10000 ticks make
            // one millisecond. Example: 2.5 s after StartTime gives 25,000,000 ticks / 10000 =
            // 2500.0.
            double l_timedouble = (l_time.Ticks - startTime.Ticks) / 10000.0;
            if (yScaleType == UTC_TYPE)
            {
                // For UTC_TYPE the elapsed value is replaced by absolute calendar milliseconds, so
                // the y coordinates must have been set with one of the DateTime or ChartCalendar
                // initializers.
                l_timedouble = c_cal.GetCalendarMsecs();	// set new time to msecs from jan 1, 1970
            }
            // sampleInterval is in the same units as the time just computed (milliseconds here).
            // On the first call lastTime is still 0, so the first interval equals the whole first
            // timestamp.
            sampleInterval = l_timedouble - lastTime;
            lastTime = l_timedouble;
            CalcAutoBarWidth();
            // Only the first min(values, channels) process variables get a value, so extra values
            // are dropped and channels beyond the array length keep their previous value.
            int numRTs = Math.Min(values.Length, processVariableArray.Count);
            for (int i = 0; i < numRTs; i++)
            {
                ((RTProcessVar)(processVariableArray[i])).
                SetCurrentValue(l_timedouble, values[i]);
            }

            if (updatedraw) UpdateDraw();
            updateCount++;
        }
        public void UpdateScrollGraph(double value, bool updatedraw)
		{
			DateTime l_time = DateTime.Now;
			// This overload uses elapsed milliseconds, or calendar milliseconds under UTC_TYPE, and
			// writes only to processVariable, the most recently added channel.
			double l_timedouble = (l_time.Ticks - startTime.Ticks) / 10000.0;
			if (yScaleType == UTC_TYPE)
				l_timedouble = new ChartCalendar(l_time).GetCalendarMsecs();
			sampleInterval = l_timedouble - lastTime;
			lastTime = l_timedouble;
			CalcAutoBarWidth();
			// processVariable is null until a plot object has been added, so this overload needs
			// at least one channel first.
			processVariable.SetCurrentValue(l_timedouble, value);
			if (updatedraw) UpdateDraw();
			updateCount++;
		}
        public void UpdateScrollGraph(double timestamp, double[] values, bool updatedraw)
        {
            // Here sampleInterval is in the caller's units, before scaling by timeBaseMultiplier,
            // while the point stored below is scaled. Example: with the 14 time base (multiplier
            // 1) a timestamp of 2500 is stored as 2500; with 13 (multiplier 1000) a timestamp of
            // 2.5 is stored as 2500.
            sampleInterval = timestamp - lastTime;
            lastTime = timestamp;
            CalcAutoBarWidth();
            int numRTs = Math.Min(values.Length, processVariableArray.Count);
            for (int i = 0; i < numRTs; i++)
            {
                ((RTProcessVar)(processVariableArray[i])).SetCurrentValue(timestamp * timeBaseMultiplier, values[i]);
            }

            if (updatedraw) UpdateDraw();
            updateCount++;
        }
        public void UpdateScrollGraph(double timestamp, double value, bool updatedraw)
        {
            sampleInterval = timestamp - lastTime;
            lastTime = timestamp;
            CalcAutoBarWidth();
            // Only the most recently added channel gets this value.
            processVariable.SetCurrentValue(timestamp * timeBaseMultiplier, value);
            if (updatedraw) UpdateDraw();
            updateCount++;
        }
        public void UpdateScrollGraph(TimeSpan timestamp, double[] values, bool updatedraw) 
        {
            // TotalMilliseconds is passed on as a raw timestamp, so it lines up with the axis only
            // while timeBaseMultiplier is 1, as every InitRTAutoScrollGraph overload sets it.
            UpdateScrollGraph(timestamp.TotalMilliseconds, values, updatedraw);
        }
        public void UpdateScrollGraph(ChartCalendar timestamp, double[] values, bool updatedraw)
        {
            // Calendar milliseconds are passed as the timestamp and scaled by timeBaseMultiplier,
            // which the DateTime and ChartCalendar initializers set to 1.
            UpdateScrollGraph( (double)timestamp.GetCalendarMsecs(), values, updatedraw);
        }
        public void UpdateScrollGraph(DateTime timestamp, double[] values, bool updatedraw)
        {
            ChartCalendar c = new ChartCalendar(timestamp);
            UpdateScrollGraph(c, values, updatedraw);
        }
        public void UpdateScrollGraph(TimeSpan timestamp, double values, bool updatedraw)
        {
            UpdateScrollGraph(timestamp.TotalMilliseconds, values, updatedraw);
        }
        public void UpdateScrollGraph(ChartCalendar timestamp, double values, bool updatedraw)
        {
            UpdateScrollGraph((double)timestamp.GetCalendarMsecs(), values, updatedraw);
        }
        public void UpdateScrollGraph(DateTime timestamp, double values, bool updatedraw)
        {
            ChartCalendar c = new ChartCalendar(timestamp);
            UpdateScrollGraph(c, values, updatedraw);
        }
		/// <summary>
		/// EnableChannel - shows or hides a channel, its autoscaling and its legend item.
		/// </summary>
		/// <param name="channel">Index of the channel</param>
		/// <param name="enable">true to show the channel</param>
        public void EnableChannel(int channel, bool enable)
        {
            // Channels at or past the number of process variables are ignored. A negative index is
            // not checked and throws when the lists are indexed.
            if(channel < this.processVariableArray.Count)
            {
                GraphObj graphObj = (GraphObj)singleValuePlotList[channel];
                if (graphObj != null)
                    graphObj.ChartObjEnable = enable ? ChartObj.ENABLE : ChartObj.DISABLE;
                RTProcessVar proc = (RTProcessVar)processVariableArray[channel];
                if (proc != null)
                    proc.AutoScaleFlag = enable;
                LegendItem legItem = chartLegend[channel];
                if (legItem != null)
                    legItem.ChartObjEnable = enable ? ChartObj.ENABLE : ChartObj.DISABLE;
            }
        }
        /// <summary>
        /// Initializes the graph.
        /// </summary>
         void PreDrawGraphObjects()
        {
            // buildFlag is true during PreRender so that the in-memory render does not start
            // BuildChart again, then it is reset to false.
            buildFlag = true;    // force initialization of graph
            PreRender();          // built graph and draw in memory
            buildFlag = false;   // don't redraw graph normally connected to OnPaint
        }
        //********************  EVENT HANDLERS ******************************************* 
        /// <summary>
        /// Draw - builds the chart if needed, then draws it.
        /// </summary>
        /// <param name="g">Graphics context</param>
        public override void Draw(Graphics g)
        {
            // A resize clears buildFlag so the next step rebuilds the layout, because the border
            // margins are computed in pixels.
            if (ObjectResized(DisplayRectangle.Width, DisplayRectangle.Height))
                buildFlag = false; // force chart build for autoscale fonts, etc

            if (!buildFlag)
            {
                BuildChart(this);
            }
            // The next Draw reuses the built object list until a resize or a call that clears
            // buildFlag.
            buildFlag = true;
            base.Draw(g);
        }
        //***************
        // public methods
        //***************
        /// <summary>
        /// object containing the simple (x,y) pair dataset.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleDataset ChartSimpleDataset
        {
            get { return chartSimpleDataset; }

        }
        /// <summary>
        /// Font used for the datatooltip.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultToolTipFont
        {
            set { defaultToolTipFont = value; }
            get { return defaultToolTipFont; }
        }
        /// <summary>
        /// Graph x axis object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Axis XAxis
        {
            get { return xAxis; }
        }
        /// <summary>
        /// Dual (upper) x axis.
        /// <property name="XAxis2"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Axis XAxis2
        {
            get { return xAxis2; }
        }
        /// <summary>
        /// Graph y axis object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Axis YAxis
        {
            get { return yAxis; }
        }
        /// <summary>
        /// Dual y axis object.
        /// <property name="YAxis2"></property>
        /// </summary>>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Axis YAxis2
        {
            get { return yAxis2; }
        }
        /// <summary>
        /// Axis labels on the x axis.
        /// <property name="XAxisLab"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisLabels XAxisLab
        {
            get { return xAxisLab; }
        }
        /// <summary>
        /// Dual axis labels on the x axis.
        /// <property name="XAxisLab2"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisLabels XAxisLab2
        {
            get { return xAxisLab2; }
        }
        /// <summary>
        /// Axis labels on the y axis.
        /// <property name="YAxisLab"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisLabels YAxisLab
        {
            get { return yAxisLab; }
        }
        /// <summary>
        /// Dual axis labels on the y axis.
        /// <property name="YAxisLab2"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisLabels YAxisLab2
        {
            get { return yAxisLab2; }
        }

        /// <summary>
        /// Title of the x axis (string).
        /// <property name="XAxisTitle"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisTitle XAxisTitle
        {
            get { return xAxisTitle; }
        }
        /// <summary>
        /// Title of the y axis (string).
        /// <property name="YAxisTitle"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisTitle YAxisTitle
        {
            get { return yAxisTitle; }
        }

        /// <summary>
        /// Grid oriented along the x axis.
        /// <property name="XGrid"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Grid XGrid
        {
            get { return xGrid; }
        }
        /// <summary>
        /// Grid oriented along the Y axis.
        /// <property name="YGrid"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Grid YGrid
        {
            get { return yGrid; }
        }
        /// <summary>
        /// Object that contains simple (x,y) pair plot.
        /// <property name="SimplePlotObj"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleVersaPlot SimplePlotObj
        {
            get { return simplePlotObj; }
        }
        /// <summary>
        /// Object that contains group (x, arrayofy) plot.
        /// <property name="GroupPlotObj"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupVersaPlot GroupPlotObj
        {
            get { return groupPlotObj; }
        }
        /// <summary>
        /// Displaced bar chart value object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericLabel BarDataValue
        {
            get { return barDataValue; }
        }
        /// <summary>
        /// Default font used for the legend.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultLegendFont
        {
            get { return defaultLegendFont; }
            // A null is ignored so the default font is never cleared.
            set { if (value != null) defaultLegendFont = value; }
        }
        /// <summary>
        /// Default font used for the subhead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultSubHeadFont
        {
            get { return defaultSubHeadFont; }
            set { if (value != null) defaultSubHeadFont = value; }
        }
        /// <summary>
        /// Subhead title of the chart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartTitle SubHead
        {
            get { return subHead; }
        }
        /// <summary>
        /// Default font used for the footer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultFooterFont
        {
            get { return defaultFooterFont; }
            set { if (value != null) defaultFooterFont = value; }
        }
        /// <summary>
        /// Footer title of the chart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartTitle Footer
        {
            get { return footer; }
        }
        /// <summary>
        /// ToolTip that pops up with x,y dataset locations.
        /// <property name="Datatooltip"></property>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataToolTip Datatooltip
        {
            get { return datatooltip; }
        }
        /// <summary>
        /// (Experimental) flag that enables or disables auto fit of the graphborder.
        /// If set, coordinates of the border rectangle and plotborder are ignore and automatically
        /// calculated.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoFitGraphBorder
        {
            set { autoFitGraphBorder = value; }
            get { return autoFitGraphBorder; }
        }
        /// <summary>
        /// Color of the line used for each bar in the bar chart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BarLineColor
        {
            // These bar properties act only on the most recently added plot object.
            get { return simplePlotObj.ChartObjAttributes.GetLineColor(); }
            set { simplePlotObj.ChartObjAttributes.SetLineColor(value); }
        }
        /// <summary>
        /// Fill color for each bar in the bar chart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BarFillColor
        {
            get { return simplePlotObj.ChartObjAttributes.GetFillColor(); }
            set { simplePlotObj.ChartObjAttributes.SetFillColor(value); }
        }

        /// <summary>
        /// Line width around each bar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double BarLineWidth
        {
            get { return simplePlotObj.ChartObjAttributes.GetLineWidth(); }
            set { simplePlotObj.ChartObjAttributes.SetLineWidth(value); }
        }
        /// <summary>
        /// Default font used for all charts.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static string DefaultChartFontString
        {
            set { if (value != null) defaultChartFontString = value; }
            get { return defaultChartFontString; }
        }
        /// <summary>
        /// Width of each bar in the bar chart displayed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double BarWidth
        {
            set
            {
                barWidth = value;
                // The stored width is in time base units and is scaled to axis units. Only the
                // latest simplePlotObj is changed here, while the value as stored applies to every
                // plot in the next BuildChart.
                simplePlotObj.BarWidth = barWidth * timeBaseMultiplier;
            }
            get { return barWidth; }
        }
        /// <summary>
        /// Get the plot object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList PlotObjectList
        {
            get { return plotObjectList; }
        }
        /// <summary>
        /// get the dataset obejct.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList DatasetList
        {
            get { return datasetList; }
        }
        /// <summary>
        /// Gets the graph scroll object, which manages how the process variables are scrolled on the plot.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTVerticalScrollFrame GraphScrollFrame
        {
            get { return graphScrollFrame; }
        }
        /// <summary>
        /// Gets the single value plot object
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTSimpleSingleValuePlot SingleValuePlot
        {
            get { return singleValuePlot; }
        }
        /// <summary>
        /// get the list of process variables for each plot.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList ProcessVariableArray
        {
            get { return processVariableArray; }
        }
        /// <summary>
        /// Get the list of plots.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList SingleValuePlotList
        {
            get { return singleValuePlotList; }
        }
        /// <summary>
        /// Get the start time of the dataset
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartTime
        {
            get { return startTime; }
            // Changing the start time moves the origin of every later elapsed timestamp, but
            // points already stored keep their values.
            set { startTime = value; }
        }
        /// <summary>
        /// Get a reference to the chart legend.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StandardLegend ChartLegend
        {
            set { chartLegend = value; }
            get { return chartLegend; }
        }
        /// <summary>
        /// Gets the alarm indicator, which draws a vertical pipe whose color indicates the alarm state of the plot.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTAlarmIndicator AlarmIndicator
        {
            get { return alarmIndicator; }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
