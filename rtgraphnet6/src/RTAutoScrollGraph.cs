/*
 * Turns a chart view into a real-time strip chart that plots incoming values against a time x axis
 * and scrolls as new samples arrive. A constructor or an InitRTAutoScrollGraph overload first
 * picks a coordinate system through InitCoordinateSystem and sets the time multiplier.
 * InitDefaults then builds the background, axes, labels, grids, titles, tooltip, legend and three
 * alarms on that system. Each AddRTPlotObject call adds one channel: a process variable, a plot
 * wrapper registered with the shared scroll frame, and a legend entry. UpdateScrollGraph overloads
 * stamp values with a time and push them into the process variables, and Draw calls BuildChart to
 * lay out the view before rendering.
 */
namespace com.ixnerel.rtgraphnet6
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using com.ixnerel.chart2dnet6;
	using System.Drawing.Drawing2D;
	/// <summary>
	/// Summary description for RTAutoScrollGraph.
	/// </summary>

	public class RTAutoScrollGraph : RTAutoIndicator
	{

		#region Instance Variables

		internal com.ixnerel.chart2dnet6.SimpleDataset chartSimpleDataset = new com.ixnerel.chart2dnet6.SimpleDataset();
		internal com.ixnerel.chart2dnet6.GroupDataset chartGroupDataset = new com.ixnerel.chart2dnet6.GroupDataset();

		// arrays to hold the dataset objects
		internal System.Collections.ArrayList datasetList = new System.Collections.ArrayList();

		/// <summary>
		/// Explicit bar width in user time units; 0 means automatic, and CalcAutoBarWidth and
		/// BuildChart then derive each plot's bar width from the sample interval.
		/// </summary>
		internal double barWidth = 0;
		internal bool datasetInitFlag;
		// customize the chart objects
		internal com.ixnerel.chart2dnet6.Axis xAxis = new com.ixnerel.chart2dnet6.LinearAxis((com.ixnerel.chart2dnet6.PhysicalCoordinates)null, Axis.X_AXIS);
		internal com.ixnerel.chart2dnet6.Axis xAxis2 = new com.ixnerel.chart2dnet6.LinearAxis((com.ixnerel.chart2dnet6.PhysicalCoordinates)null, Axis.X_AXIS);
		internal com.ixnerel.chart2dnet6.Axis yAxis = new com.ixnerel.chart2dnet6.LinearAxis((com.ixnerel.chart2dnet6.PhysicalCoordinates)null, Axis.Y_AXIS);
		internal com.ixnerel.chart2dnet6.Axis yAxis2 = new com.ixnerel.chart2dnet6.LinearAxis((com.ixnerel.chart2dnet6.PhysicalCoordinates)null, Axis.Y_AXIS);
		internal com.ixnerel.chart2dnet6.AxisLabels xAxisLab = new com.ixnerel.chart2dnet6.NumericAxisLabels();
		internal com.ixnerel.chart2dnet6.AxisLabels xAxisLab2 = new com.ixnerel.chart2dnet6.NumericAxisLabels();
		internal com.ixnerel.chart2dnet6.AxisLabels yAxisLab = new com.ixnerel.chart2dnet6.NumericAxisLabels();
		internal com.ixnerel.chart2dnet6.AxisLabels yAxisLab2 = new com.ixnerel.chart2dnet6.NumericAxisLabels();

		internal com.ixnerel.chart2dnet6.AxisTitle xAxisTitle=new com.ixnerel.chart2dnet6.AxisTitle();
		internal com.ixnerel.chart2dnet6.AxisTitle yAxisTitle = new com.ixnerel.chart2dnet6.AxisTitle();
		internal com.ixnerel.chart2dnet6.Grid xGrid = new com.ixnerel.chart2dnet6.Grid();
		internal com.ixnerel.chart2dnet6.Grid yGrid = new com.ixnerel.chart2dnet6.Grid();
		/// <summary>
		/// Fraction of the sample interval used as the automatic bar width. With the initial
		/// interval 0.1 and a multiplier of 1000, BuildChart sets 0.1 × 0.5 × 1000 = 50.
		/// </summary>
		internal double defaultBarWidthFraction = 0.5;

		internal com.ixnerel.chart2dnet6.NumericLabel barDataValue = new com.ixnerel.chart2dnet6.NumericLabel();
		internal com.ixnerel.chart2dnet6.ChartTitle subHead = new com.ixnerel.chart2dnet6.ChartTitle();
		internal com.ixnerel.chart2dnet6.ChartTitle footer = new com.ixnerel.chart2dnet6.ChartTitle();

		internal com.ixnerel.chart2dnet6.DataToolTip datatooltip = new com.ixnerel.chart2dnet6.DataToolTip((com.ixnerel.chart2dnet6.ChartView)null);
		/// <summary>
		/// When true, BuildChart sizes the plot border from the measured labels, titles, legend and
		/// footer. When false, it copies graphBorder as given.
		/// </summary>
		internal bool autoFitGraphBorder = true;

		// variable to hold color settings for the custom objects
		internal System.Collections.ArrayList plotObjectList = new System.Collections.ArrayList();
		/// <summary>
		/// Replaced by each InitSimpleRTPlotObject call, so the Bar* properties and the BarWidth
		/// setter act only on the most recently added plot.
		/// </summary>
		internal com.ixnerel.chart2dnet6.SimpleVersaPlot simplePlotObj = new com.ixnerel.chart2dnet6.SimpleVersaPlot();
		internal com.ixnerel.chart2dnet6.GroupVersaPlot groupPlotObj = new com.ixnerel.chart2dnet6.GroupVersaPlot();
		/// <summary>
		/// Bound by BuildChart to the y axis and the first channel's plot, and added to the view
		/// only when at least one channel exists.
		/// </summary>
		internal RTAlarmIndicator alarmIndicator = new RTAlarmIndicator();
		/// <summary>
		/// Gates the object creation in InitDefaults. InitCoordinateSystem sets it to true, so a
		/// new coordinate system always gets freshly built axes, labels and titles.
		/// </summary>
		internal bool initFlag = true;
		/// <summary>
		/// Copy of the code last passed to InitCoordinateSystem. InitDefaults creates elapsed-time
		/// axis labels for 1, and the clock-driven UpdateScrollGraph overloads switch to calendar
		/// milliseconds for 2.
		/// </summary>
		internal int xScaleType = 1;
		/// <summary>
		/// Starts empty. The first added channel replaces it with a frame built around that
		/// channel's process variable, and later channels are appended to it.
		/// </summary>
		internal RTScrollFrame graphScrollFrame = new RTScrollFrame();
		internal RTSimpleSingleValuePlot singleValuePlot;

		/// <summary>
		/// Index-aligned with plotObjectList, the legend items and, for channels added here,
		/// processVariableArray, so one channel number selects the same series in each.
		/// </summary>
		internal System.Collections.ArrayList singleValuePlotList = new System.Collections.ArrayList();

		/// <summary>
		/// Reference instant for the UpdateScrollGraph overloads that read the clock. Their x value
		/// is the number of milliseconds elapsed since this time.
		/// </summary>
		private System.DateTime startTime = System.DateTime.Now;
		/// <summary>
		/// Gap between the last two x values passed to UpdateScrollGraph. It stays at 0.1 until the
		/// first update.
		/// </summary>
		private double sampleInterval = 0.1;

		/// <summary>
		/// Initial x span of the default constructor, multiplied by timeBaseMultiplier: 100 × 1000
		/// gives an x range of 0 to 100000.
		/// </summary>
		private int initialTimeSpanSeconds = 100;

		/// <summary>
		/// These static defaults are shared by every instance and are read when InitDefaults runs,
		/// so changing them affects only graphs initialized afterwards.
		/// </summary>
		internal static String defaultChartFontString = "Microsoft Sans Serif";
		internal static Font defaultSubHeadFont = new Font(defaultChartFontString, (float)10, FontStyle.Bold);
		internal static Font defaultFooterFont = new Font(defaultChartFontString, (float)10, FontStyle.Bold);
		internal static Font defaultToolTipFont = new Font(defaultChartFontString, (float)10);
		internal static Font defaultLegendFont = new Font(defaultChartFontString, (float)10);

		/// <summary>
		/// X value of the previous update. It starts at 0, so the first sampleInterval equals the
		/// first x value itself.
		/// </summary>
		private double lastTime = 0;
		/// <summary>
		/// Time-base code passed to CalcTimeBaseMultiplier. The default constructor keeps 13, and
		/// every other initializer sets 14.
		/// </summary>
		internal int graphTimeBase = 13;
		/// <summary>
		/// Factor applied to user-supplied x bounds, timestamps and bar widths before they reach
		/// the coordinate system. It is 1000 for code 13 and 1 for code 14.
		/// </summary>
		internal double timeBaseMultiplier = 1000;
		private Font legendFont = new Font(defaultChartFontString, (float)10, FontStyle.Bold);
		/// <summary>
		/// White, width 1, solid line. Passed to the legend that InitDefaults creates, whose line
		/// and fill flags are then switched off.
		/// </summary>
		private com.ixnerel.chart2dnet6.ChartAttribute legendAttributes = new com.ixnerel.chart2dnet6.ChartAttribute(System.Drawing.Color.White, 1.0, DashStyle.Solid);
		private com.ixnerel.chart2dnet6.StandardLegend chartLegend;
		/// <summary>
		/// Number of UpdateScrollGraph calls so far. CalcAutoBarWidth keeps bar widths at 0 until
		/// at least one update has been counted.
		/// </summary>
		private int updateCount = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// Maps a time-base code to a scale factor. Code 14 gives 1, 13 gives 1000, 12 gives 60000,
		/// 10 gives 3600000 and 5 to 7 give 86400000. Any other code falls back to 1000, the same
		/// as 13.
		/// </summary>
		private double CalcTimeBaseMultiplier(int timebase)
		{
			double mtp = 1000;
			switch (timebase)
			{
				case 14:
					mtp = 1.0;
					break;
				case 13:
					mtp = 1000;
					break;
				case 12:
					mtp = 60000;
					break;
				case 10:
					mtp = 3600000;
					break;
				case 5:
				case 6:
				case 7:
					mtp = 86400000;
					break;
				default:
					mtp = 1000;
					break;
			}
			return mtp;
		}
		#region Constructors
		/// <summary>
		/// Default setup: an elapsed-time x axis, a y range of 0 to 10, and an x range of 0 to
		/// initialTimeSpanSeconds scaled by the code-13 multiplier.
		/// </summary>
		public RTAutoScrollGraph()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			double mmin = 0;
			double mmax = 10;
			// set the default coordinate systems
			InitCoordinateSystem(1);
			// The multiplier must be computed before the bounds below use it. At this point
			// graphTimeBase still has its field default of 13, giving 1000.
			timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
			// With the defaults this spans x from 0 to 100000 and y from 0 to 10.
			CartesianCoordinates ccoord = new CartesianCoordinates(0.0, mmin,
					initialTimeSpanSeconds * timeBaseMultiplier, mmax);
			// Carries over any border frame the base already holds, so the plot area starts from
			// that frame instead of the coordinate object's own default.
			if (graphBorder != null)
			{
				ccoord.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
			}
			// Copies the bounds into the elapsed-time system created by InitCoordinateSystem(1),
			// so the reference and its type stay unchanged.
			coordinateSystem.Copy(ccoord);
			InitDefaults();
		}
		/// <summary>
		/// Cartesian x scale with multiplier 1, so minx and maxx become the x bounds exactly as
		/// given.
		/// </summary>
		public void InitRTAutoScrollGraph(double minx, double miny, double maxx, double maxy)
		{
			graphTimeBase = 14;
			timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
			// set the default coordinate systems
			InitCoordinateSystem(0);
			// The bounds must be set after InitCoordinateSystem, because that call replaces
			// coordinateSystem with a new object.
			coordinateSystem.SetCoordinateBounds(minx * timeBaseMultiplier, miny, maxx * timeBaseMultiplier, maxy);
			InitDefaults();
		}
		/// <summary>
		/// Elapsed-time x scale whose bounds are the spans in milliseconds. Two minutes, for
		/// example, becomes 120000.
		/// </summary>
		public void InitRTAutoScrollGraph(TimeSpan minx, double miny, TimeSpan maxx, double maxy)
		{
			graphTimeBase = 14;
			timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
			// set the default coordinate systems
			InitCoordinateSystem(1);
			coordinateSystem.SetCoordinateBounds(minx.TotalMilliseconds, miny, maxx.TotalMilliseconds, maxy);
			InitDefaults();
		}
		/// <summary>
		/// The same as the Cartesian form but with a caller-chosen scale type. That type also sets
		/// xScaleType, which decides the axis label style in InitDefaults.
		/// </summary>
		public void InitRTAutoScrollGraph(double minx, double miny, double maxx, double maxy, int scaletype)
		{
			graphTimeBase = 14;
			timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
			// set the default coordinate systems
			InitCoordinateSystem(scaletype);
			coordinateSystem.SetCoordinateBounds(minx * timeBaseMultiplier, miny, maxx * timeBaseMultiplier, maxy);
			InitDefaults();
		}
		/// <summary>
		/// Calendar x scale: both dates are wrapped as ChartCalendar values and applied through the
		/// time coordinate system.
		/// </summary>
		public void InitRTAutoScrollGraph(System.DateTime minx, double miny, System.DateTime maxx, double maxy)
		{
			ChartCalendar minTim = new ChartCalendar(minx);
			ChartCalendar maxTim = new ChartCalendar(maxx);
			// The cast below relies on InitCoordinateSystem(2) having just created a
			// TimeCoordinates object.
			InitCoordinateSystem(2);
			graphTimeBase = 14;
			timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
			((TimeCoordinates)coordinateSystem).SetTimeCoordinateBounds(minTim, miny, maxTim, maxy);
			InitDefaults();
		}
		/// <summary>
		/// The same as the DateTime form, with calendar values supplied directly.
		/// </summary>
		public void InitRTAutoScrollGraph(ChartCalendar minx, double miny, ChartCalendar maxx, double maxy)
		{
			InitCoordinateSystem(2);
			graphTimeBase = 14;
			timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
			((TimeCoordinates)coordinateSystem).SetTimeCoordinateBounds(minx, miny, maxx, maxy);
			InitDefaults();
		}
		/// <summary>
		/// The Windows Forms setup must run before the graph is initialized, and the initializer
		/// then rebuilds the coordinate system and defaults.
		/// </summary>
		public RTAutoScrollGraph(double minx, double miny, double maxx, double maxy)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitRTAutoScrollGraph(minx, miny, maxx, maxy);
		}
		public RTAutoScrollGraph(TimeSpan minx, double miny, TimeSpan maxx, double maxy)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitRTAutoScrollGraph(minx, miny, maxx, maxy);
		}
		public RTAutoScrollGraph(System.DateTime minx, double miny, System.DateTime maxx, double maxy)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitRTAutoScrollGraph(minx, miny, maxx, maxy);
		}
		public RTAutoScrollGraph(ChartCalendar minx, double miny, ChartCalendar maxx, double maxy)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitRTAutoScrollGraph(minx, miny, maxx, maxy);
		}
		#endregion
		#region ResetGraph method
		/// <summary>
		/// Replaces the coordinate system and its bounds without calling InitDefaults. Axes and
		/// labels keep their current objects and are pointed at the new system by
		/// UpdateCoordinateSystems during the next BuildChart.
		/// </summary>
		public void SetInitialScale(double minx, double miny, double maxx, double maxy, int scaletype)
		{
			graphTimeBase = 14;
			timeBaseMultiplier = CalcTimeBaseMultiplier(graphTimeBase);
			// set the default coordinate systems
			InitCoordinateSystem(scaletype);
			coordinateSystem.SetCoordinateBounds(minx * timeBaseMultiplier, miny, maxx * timeBaseMultiplier, maxy);
		}
		#endregion
		#region Initialize default colors, sizes, and fonts
		/// <summary>
		/// Builds the chart furniture against the current coordinateSystem, but only while initFlag
		/// is set. It then creates the low, high and setpoint alarms unconditionally, so each call
		/// appends three more alarm objects to alarmList.
		/// </summary>
		private void InitDefaults()
		{
			// initFlag is set by InitCoordinateSystem, which every initializer calls before this
			// method.
			if (initFlag)
			{
				// set defaults for chart background
				graphBackground = new Background(coordinateSystem, 0, System.Drawing.Color.White);
				graphBackground.ChartObjAttributes = new com.ixnerel.chart2dnet6.ChartAttribute(System.Drawing.Color.LightBlue, 3.0, DashStyle.Solid, System.Drawing.Color.LightBlue);
				faceplateBackground = true;
				// set the plot background
				plotBackground = new Background(coordinateSystem, 1, System.Drawing.Color.White);
				// set defaults for Xaxis
				xAxis = coordinateSystem.GetCompatibleAxis(Axis.X_AXIS);
				// Each axis is obtained from the coordinate system so its type matches the scale,
				// for example a time axis on a time scale.
				xAxis.ChartObjScale = coordinateSystem;
				xAxis2 = coordinateSystem.GetCompatibleAxis(Axis.X_AXIS);
				xAxis2.ChartObjScale = coordinateSystem;
				yAxis = coordinateSystem.GetCompatibleAxis(Axis.Y_AXIS);
				yAxis.ChartObjScale = coordinateSystem;
				yAxis2 = coordinateSystem.GetCompatibleAxis(Axis.Y_AXIS);
				yAxis2.ChartObjScale = coordinateSystem;
				// set xAxislabels
				xAxisLab = xAxis.GetCompatibleAxisLabels();

				// Scale type 1 replaces the compatible labels with elapsed-time labels. Other
				// scale types keep whatever the axis supplies.
				if (xScaleType == 1)
				{
					xAxisLab = new ElapsedTimeAxisLabels(xAxis);
				}
				xAxisLab.SetTextFont(defaultAxisLabelsFont);
				xAxisLab.ChartObjScale = coordinateSystem;
				// set xAxislabels
				xAxisLab2 = xAxis2.GetCompatibleAxisLabels();
				if (xScaleType == 1)
				{
					xAxisLab2 = new ElapsedTimeAxisLabels(xAxis2);
				}
				xAxisLab2.SetTextFont(defaultAxisLabelsFont);
				// The secondary x and y labels start disabled. While disabled, GetAxisRect
				// measures only their axis line during layout.
				xAxisLab2.ChartObjEnable = GraphObj.DISABLE;
				xAxisLab2.ChartObjScale = coordinateSystem;
				// set yAxis labels
				yAxisLab = yAxis.GetCompatibleAxisLabels();
				yAxisLab.SetTextFont(defaultAxisLabelsFont);
				yAxisLab.ChartObjScale = coordinateSystem;
				yAxisLab2 = yAxis2.GetCompatibleAxisLabels();
				yAxisLab2.SetTextFont(defaultAxisLabelsFont);
				yAxisLab2.ChartObjEnable = GraphObj.DISABLE;
				yAxisLab2.ChartObjScale = coordinateSystem;
				// set axis titles
				xAxisTitle = new AxisTitle(xAxis, defaultAxisLabelsFont, "");
				// The titles start with empty text until InitStrings sets them.
				yAxisTitle = new AxisTitle(yAxis, defaultAxisLabelsFont, "");
				// Both grids are tied to the primary axes, so their lines follow the primary tick
				// positions.
				xGrid = new com.ixnerel.chart2dnet6.Grid(xAxis, yAxis, com.ixnerel.chart2dnet6.Grid.X_GRID, 0);
				yGrid = new com.ixnerel.chart2dnet6.Grid(xAxis, yAxis, com.ixnerel.chart2dnet6.Grid.Y_GRID, 0);
				// create the main title
				mainTitle = new ChartTitle(coordinateSystem, defaultMainTitleFont, "");
				// The subhead and footer are created disabled. BuildChart reserves layout space
				// for them only after they are enabled.
				subHead = new ChartTitle(coordinateSystem, defaultSubHeadFont, "", 1, 0);
				subHead.ChartObjEnable = GraphObj.DISABLE;
				footer = new ChartTitle(coordinateSystem, defaultFooterFont, "", 2, 0);
				footer.ChartObjEnable = GraphObj.DISABLE;
				// create the tool tip
				datatooltip = new com.ixnerel.chart2dnet6.DataToolTip(this);
				datatooltip.XValueTemplate.TextFont = defaultToolTipFont;
				datatooltip.YValueTemplate.TextFont = defaultToolTipFont;
				datatooltip.TextTemplate.TextFont = defaultToolTipFont;
				datatooltip.SetDataToolTipFormat(3);
				datatooltip.GetToolTipSymbol().SetSymbolNumber(0);
				datatooltip.SetEnable(true);
				// create the legend
				legendFont = defaultLegendFont;
				// Legend position and size are given as fractions of the view. BuildChart moves it
				// later when the border is auto-fitted.
				chartLegend = new StandardLegend(0.1, 0.9, 0.88, 0.075, legendAttributes, 0);
				ChartLegend.ChartObjAttributes.LineFlag = false;
				ChartLegend.ChartObjAttributes.FillFlag = false;
			}

			// Default alarm levels: low at 0 and high at 1000, plus a setpoint alarm at 1000 with
			// an empty message. InitRTProcessVar attaches all three to every new channel.
			lowAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, (double)0);
			lowAlarm.AlarmMessage = "Low Alarm";
			lowAlarm.AlarmSymbolColor = System.Drawing.Color.Blue;
			lowAlarm.AlarmTextColor = System.Drawing.Color.Blue;
			highAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, (double)1000);
			highAlarm.AlarmMessage = "High Alarm";
			highAlarm.AlarmSymbolColor = System.Drawing.Color.Red;
			highAlarm.AlarmTextColor = System.Drawing.Color.Red;
			setpointAlarm = new RTAlarm(3, (double)1000);
			setpointAlarm.AlarmMessage = "";
			setpointAlarm.AlarmSymbolColor = System.Drawing.Color.Green;
			setpointAlarm.AlarmTextColor = System.Drawing.Color.Green;
			alarmList.Add(lowAlarm);
			alarmList.Add(highAlarm);
			alarmList.Add(setpointAlarm);
		}
		#endregion

		/// <summary>
		/// Points the chart objects, plots and single-value plots back at the current
		/// coordinateSystem, which InitCoordinateSystem or SetInitialScale may have replaced since
		/// they were built.
		/// </summary>
		private void UpdateCoordinateSystems()
		{
			// set default coordinate systems for chart and xaxis

			// if CoordinateSystem has changed, have to recompute the other objects coordinate systems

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

			// Each plot must follow the coordinate system too, or its data would be scaled against
			// a stale system.
			for (int i = 0; i < plotObjectList.Count; i++)
			{
				((ChartPlot)(plotObjectList[i])).ChartObjScale = coordinateSystem;
			}
			for (int i = 0; i < singleValuePlotList.Count; i++)
			{
				((RTSimpleSingleValuePlot)(singleValuePlotList[i])).ChartObjScale = coordinateSystem;
			}

		}
		#region Initialize dataset and plot objects

		/// <summary>
		/// Creates the process variable for one channel and appends it to processVariableArray,
		/// leaving it in processVariable for the caller to wire up.
		/// </summary>
		private void InitRTProcessVar(String tag)
		{
			processVariable = new RTProcessVar(tag, new com.ixnerel.chart2dnet6.ChartAttribute(
				System.Drawing.Color.Green, 1, DashStyle.Solid, System.Drawing.Color.Green));
			// The value limits are -500 to 1000, and the default display range is 0 to 100.
			processVariable.MinimumValue = -500f;
			processVariable.MaximumValue = 1000f;
			processVariable.DefaultMinimumDisplayValue = 0f;
			processVariable.DefaultMaximumDisplayValue = 100f;
			processVariable.AddAlarm(lowAlarm);
			processVariable.AddAlarm(highAlarm);
			processVariable.AddAlarm(setpointAlarm);
			processVariable.DatasetEnableUpdate = true;
			processVariableArray.Add(processVariable);
		}
		/// <summary>
		/// Adds one channel. The order matters because the scroll frame, the plot wrapper and the
		/// legend entry all reference the process variable and plot created first.
		/// </summary>
		public void InitSimpleRTPlotObject(int plottype, System.Drawing.Color colr, String tag)
		{
			plotAttrib = new com.ixnerel.chart2dnet6.ChartAttribute(colr, 1, DashStyle.Solid, colr);
			simplePlotObj = new com.ixnerel.chart2dnet6.SimpleVersaPlot(coordinateSystem, null, plotAttrib);
			simplePlotObj.PlotType = plottype;
			InitRTProcessVar(tag);

			// The default scroll frame has no data source, so the first channel replaces it with a
			// frame built around its own variable. Later channels are appended to that frame.
			if (graphScrollFrame.RTDataSource.Count == 0)
			{
				graphScrollFrame = new RTScrollFrame(this, processVariable, coordinateSystem, 12);
				graphScrollFrame.ScrollRescaleMargin = 0.1;
			}
			else
			{
				graphScrollFrame.AddProcessVar(processVariable);
			}
			simplePlotObj.SetFastClipMode(0);
			// The wrapper links the drawable plot to the process variable, and it is the wrapper,
			// not the raw plot, that is added to the view.
			singleValuePlot = new RTSimpleSingleValuePlot(coordinateSystem, simplePlotObj, processVariable);
			AddChartObject(singleValuePlot);

			// Both lists grow together, keeping the index alignment that EnableChannel relies on.
			singleValuePlotList.Add(singleValuePlot);
			plotObjectList.Add(simplePlotObj);
			SetDefaultPlotAttributes(simplePlotObj, colr);
			// The legend item is keyed to the raw plot so the legend shows its colors.
			ChartLegend.AddLegendItem(tag, simplePlotObj, legendFont);
		}
		/// <summary>
		/// Adds a further channel and behaves exactly like InitSimpleRTPlotObject.
		/// </summary>
		public void AddRTPlotObject(int plottype, System.Drawing.Color colr, String tag)
		{
			InitSimpleRTPlotObject(plottype, colr, tag);
		}
		#endregion
		#region Utility methods
		/// <summary>
		/// Returns the screen box of an axis together with its labels, or of the axis line alone
		/// when the labels are disabled. BuildChart uses this to size margins.
		/// </summary>
		internal Rectangle2D GetAxisRect(AxisLabels lab)
		{
			GraphicsPath basePath = lab.BaseAxis.BoundingBox;
			GraphicsPath textPath = lab.BoundingBox;
			RectangleF rr = basePath.GetBounds();
			RectangleF rr2 = textPath.GetBounds();
			RectangleF rect;
			// A union of the axis box at 0,0,10,5 and a label box at 0,5,10,12 gives 0,0,10,17.
			if (lab.ChartObjEnable == GraphObj.ENABLE)
				rect = System.Drawing.RectangleF.Union(rr, rr2);
			else
				rect = rr;
			return (new Rectangle2D(rect));
		}
		#endregion
		#region Dataset management methods
		/// <summary>
		/// Sets colors for plot types 1, 2, 3 and 5. Any other plot type keeps its attributes
		/// unchanged.
		/// </summary>
		public void SetDefaultPlotAttributes(com.ixnerel.chart2dnet6.SimpleVersaPlot plot, System.Drawing.Color colr)
		{
			switch (plot.PlotType)
			{
				// The line attributes copy the filled style but then drop the fill, and the
				// symbols copy it unchanged.
				case 2:
					plot.ChartObjAttributes.FillFlag = true;
					plot.ChartObjAttributes.PrimaryColor = colr;
					plot.ChartObjAttributes.FillColor = colr;

					plot.LineAttributes.Copy(plot.ChartObjAttributes);
					plot.LineAttributes.FillFlag = false;
					plot.SymbolAttributes.Copy(plot.ChartObjAttributes);
					break;
				// Unfilled with a line width of 2. Symbol attributes are left as they were.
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
				// Unlisted plot types fall through here with no changes.
				default:
					break;
			}
		}

		/// <summary>
		/// Sets the main title and both axis titles at once.
		/// </summary>
		public void InitStrings(String title, String xtitle, String ytitle)
		{
			mainTitle.TextString = title;
			xAxisTitle.TextString = xtitle;
			yAxisTitle.TextString = ytitle;
		}

		public void InitStrings(String title)
		{
			mainTitle.TextString = title;
		}

		/// <summary>
		/// Averages the x spacing as the x span over the point count. For example, x from 0 to 10
		/// with 5 points gives 2.
		/// </summary>
		private double GetAverageInterval(com.ixnerel.chart2dnet6.ChartDataset ds)
		{
			return (ds.GetDatasetMax(com.ixnerel.chart2dnet6.ChartDataset.XAXIS) - ds.GetDatasetMin(com.ixnerel.chart2dnet6.ChartDataset.XAXIS)) / ds.NumberDatapoints;
		}
		#endregion
		#region GraphObj rendering methods
		/// <summary>
		/// Replaces coordinateSystem with a new object chosen by code. Code 0 gives Cartesian, 1
		/// gives elapsed time, and 2 or any other code gives time coordinates with differing first
		/// arguments.
		/// </summary>
		public void InitCoordinateSystem(int coords)
		{
			xScaleType = coords;
			switch (coords)
			{
				case 0:
					coordinateSystem = new com.ixnerel.chart2dnet6.CartesianCoordinates(0, 0);
					break;
				case 1:
					coordinateSystem = new ElapsedTimeCoordinates(4, 0);
					break;
				case 2:
					coordinateSystem = new TimeCoordinates(2, 0);

					break;
				default:
					coordinateSystem = new TimeCoordinates(4, 0);
					break;
			}
			// Forces InitDefaults to rebuild objects on the new system. Without this, they would
			// keep drawing against the old one.
			initFlag = true;
		}
		/// <summary>
		/// Constructs component objects of the chart
		// Datasets and plot objects
		/// </summary>
		public override void BuildChart()
		{
			BuildChart(this);
		}
		/// <summary>
		/// Rebuilds the view's object list in drawing order, pre-renders it to measure text, and
		/// then computes the plot border. Axes must be auto-calculated before their labels are
		/// based on them.
		/// </summary>
		public void BuildChart(com.ixnerel.chart2dnet6.ChartView chartVu)
		{
			// clear out the chart object list, so we can start over
			double BORDERWIDTH = graphBackground.ChartObjAttributes.LineWidth;
			double minCoord = 4;
			double maxCoord = 16;
			// resetOnDraw controls whether objects from an earlier build are cleared first.
			if (resetOnDraw)
				chartVu.ResetChartObjectList();
			UpdateCoordinateSystems();
			BuildBackground(chartVu);

			chartVu.AddChartObject(plotBackground);
			// draw the x and y axis
			xAxis.CalcAutoAxis();
			chartVu.AddChartObject(xAxis);

			xAxis2.CalcAutoAxis();
			// change the x-secondary axis to cross y-primary at maximum of the y-axis
			xAxis2.AxisIntercept = coordinateSystem.ScaleMaxY;
			xAxis2.AxisTickDir = 2;
			chartVu.AddChartObject(xAxis2);

			yAxis.CalcAutoAxis();
			chartVu.AddChartObject(yAxis);

			yAxis2.CalcAutoAxis();
			// change the y-secondary axis to cross x-primary at maximum of the x-axis
			yAxis2.AxisIntercept = coordinateSystem.ScaleMaxX;
			yAxis2.AxisTickDir = 2;
			chartVu.AddChartObject(yAxis2);

			// draw x an y axis labels
			xAxisLab.SetBaseAxis(xAxis);
			// The labels are recomputed after SetBaseAxis so they match the freshly calculated
			// axis ticks.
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


			// draw x and y axis titles
			chartVu.AddChartObject(yAxisTitle);
			chartVu.AddChartObject(xAxisTitle);

			// Both grids use clipping mode 1.
			xGrid.ChartObjClipping = 1;
			chartVu.AddChartObject(xGrid);
			yGrid.ChartObjClipping = 1;
			chartVu.AddChartObject(yGrid);

			// draw the plot


			int i, j;
			ChartPlot plt;
			// While barWidth is 0, every plot's bar width is set to half the sample interval,
			// scaled by the multiplier.
			for (i = 0; i < plotObjectList.Count; i++)
			{
				plt = (ChartPlot)plotObjectList[i];
				if (barWidth == 0)
					plt.BarWidth = sampleInterval * defaultBarWidthFraction * timeBaseMultiplier;
			}

			for (j = 0; j < singleValuePlotList.Count; j++)
			{
				// The single-value plot wrappers are drawn in the order their channels were added.
				chartVu.AddChartObject((RTPlot)(singleValuePlotList[j]));
			}
			// add the alarmindicator
			if (singleValuePlotList.Count > 0)
			{
				// The alarm indicator tracks only the first channel.
				alarmIndicator.InitRTAlarmIndicator(yAxis, (RTPlot)(singleValuePlotList[0]));
				alarmIndicator.AlarmIndicatorMode = 2;
				alarmIndicator.ChartObjClipping = 2;
				chartVu.AddChartObject(alarmIndicator);
			}

			// draw the graphTitle
			chartVu.AddChartObject(mainTitle);
			chartVu.AddChartObject(subHead);
			chartVu.AddChartObject(footer);

			// The tooltip is bound to the view passed in, which may differ from this control.
			datatooltip.SetChartObjComponent(chartVu);
			chartVu.AddChartObject(graphScrollFrame);
			// draw the legend
			chartVu.AddChartObject(chartLegend);

			// predraw the graph objects so we can figure out the bounding box dimensions
			PreDrawGraphObjects();
			// Layout needs the bounding boxes filled in by the pre-render above, so it must come
			// after PreDrawGraphObjects.
			if (!autoFitGraphBorder)
			{
				coordinateSystem.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
			}
			else
			{
				// Left margin: y label width plus the border, plus 1.5 title heights when the y
				// title is shown. For example, 40 + 3 + 21 = 64 px on a 640 px view gives X = 0.1.
				double ybnd = minCoord;

				Rectangle2D rAxis = GetAxisRect(yAxisLab);
				if (yAxisTitle.ChartObjEnable == GraphObj.ENABLE)
					ybnd = rAxis.Width + BORDERWIDTH +
							1.5 * yAxisTitle.TextFont.Height;
				else
					ybnd = rAxis.Width + BORDERWIDTH;
				coordinateSystem.GraphBorderFrame.X = ybnd / DisplayRectangle.Width;
				// secondary y axis, if enabled
				ybnd = maxCoord + BORDERWIDTH;
				rAxis = GetAxisRect(yAxisLab2);
				ybnd = ybnd + rAxis.Width + BORDERWIDTH;

				coordinateSystem.GraphBorderFrame.SetX2(1.0 - ybnd / DisplayRectangle.Width);

				// do HEIGHT INCLUDING BORDER HEIGHT FOR THE TITLE HEIGHT

				ybnd = BORDERWIDTH;
				// Top margin starts from the secondary x axis height between two border widths.
				// That same height is reused below to nudge the subhead.
				rAxis = GetAxisRect(xAxisLab2);
				ybnd += rAxis.Height + BORDERWIDTH;

				if (mainTitle.ChartObjEnable == GraphObj.ENABLE)
				{
					ybnd += mainTitle.BoundingBoxRect.Height+BORDERWIDTH;
				}
				else
				{
					// Without a main title, a fixed 4 px pad is added instead.
					ybnd += minCoord;
				}
				if (subHead.ChartObjEnable == GraphObj.ENABLE)
				{
					ybnd += subHead.BoundingBoxRect.Height+BORDERWIDTH;
				}
				// All top items are summed first and converted once. For example, 60 px on a 400
				// px view gives Y = 0.15.
				coordinateSystem.GraphBorderFrame.Y = ybnd / DisplayRectangle.Height;
				// adjust subhead location to account for slop at top of text
				if (subHead.ChartObjEnable == GraphObj.ENABLE)
				{
					// rAxis still holds the secondary x axis box here, so the subhead is raised by
					// that height.
					ybnd = rAxis.Height;
					subHead.TextNudge.Y = -ybnd;
				}
				// Bottom margin stacks the primary x labels, the x title, the legend and the
				// footer, each with its border spacing.
				rAxis = GetAxisRect(xAxisLab);
				ybnd = rAxis.Height + BORDERWIDTH;
				if (xAxisTitle.ChartObjEnable == GraphObj.ENABLE)
					ybnd += xAxisTitle.BoundingBoxRect.Height + BORDERWIDTH;
				if (ChartLegend.ChartObjEnable == GraphObj.ENABLE)
					ybnd += ChartLegend.RenderedLegendRectangle.Height + (2 * BORDERWIDTH);
				if (footer.ChartObjEnable == GraphObj.ENABLE)
					ybnd += (footer.BoundingBoxRect.Height + BORDERWIDTH);


				// For example, 80 px on a 400 px view gives Y2 = 1 - 0.2 = 0.8.
				coordinateSystem.GraphBorderFrame.SetY2(1.0 - (ybnd / DisplayRectangle.Height));
				// now adjust the legend and footer w.r.t border
				// put the legend just below the border
				ybnd = 0;
				// The legend is placed above the footer. For example, a 20 px legend, no footer, a
				// 3 px border and a 400 px view give a y of 1 - 23/400 = 0.9425.
				if (footer.ChartObjEnable == GraphObj.ENABLE)
					ybnd += footer.BoundingBoxRect.Height + BORDERWIDTH;
				ybnd = (ChartLegend.RenderedLegendRectangle.Height + (ybnd + BORDERWIDTH)) /
					DisplayRectangle.Height;
				// The legend's left edge lines up with the plot border's left edge.
				ChartLegend.SetLocation(coordinateSystem.GraphBorderFrame.X, 1.0 - ybnd);

			}




		}
		#endregion

		#region scroll method
		/// <summary>
		/// Applies the automatic bar width to every plot while barWidth is 0. This variant does not
		/// apply timeBaseMultiplier.
		/// </summary>
		private void CalcAutoBarWidth()
		{
			for (int i = 0; i < plotObjectList.Count; i++)
			{
				ChartPlot plt = (ChartPlot)plotObjectList[i];
				if (barWidth == 0)
				{
					// Before the first counted update the interval is not yet meaningful, so bars
					// are given width 0.
					if (updateCount > 0)
					{
						plt.BarWidth = sampleInterval * defaultBarWidthFraction;
					}
					else
					{
						plt.BarWidth = 0;
					}
				}
			}
		}
		/// <summary>
		/// Timestamps each value from the clock and feeds them to the channels in order. The x
		/// value is the milliseconds since startTime, or calendar milliseconds when xScaleType is
		/// 2.
		/// </summary>
		public void UpdateScrollGraph(double[] values, bool updatedraw)
		{
			DateTime newTime = System.DateTime.Now;

			System.DateTime ts2 = newTime;
			ChartCalendar ccalendar = new ChartCalendar(ts2);
			// Tick difference divided by ticks per millisecond. For example, 2.5 seconds after
			// startTime gives 2500.
			double ttime = (double)(newTime.Ticks - startTime.Ticks) / (double)TimeSpan.TicksPerMillisecond;
			// Scale type 2 uses absolute calendar time, so the x value matches a time coordinate
			// system rather than an elapsed offset.
			if (xScaleType == 2)
				ttime = (double)ccalendar.GetCalendarMsecs();
			// lastTime must be updated only after the interval is taken. On the first call the
			// interval equals ttime.
			sampleInterval = ttime - lastTime;
			lastTime = ttime;
			CalcAutoBarWidth();
			// Surplus values or surplus channels are ignored. For example, 3 values and 2 channels
			// update only channels 0 and 1.
			int nvals = Math.Min(values.Length, processVariableArray.Count);
			for (int i = 0; i < nvals; i++)
			{
				((RTProcessVar)(processVariableArray[i])).SetCurrentValue(ttime, values[i]);
			}
			if (updatedraw)
			{
				UpdateDraw();
			}
			// Incremented after the bar width is computed, so the first update still sees a count
			// of 0.
			updateCount++;
		}
		/// <summary>
		/// Single-value form: only the variable currently held in processVariable, which
		/// InitRTProcessVar replaces with each added channel, receives the value.
		/// </summary>
		public void UpdateScrollGraph(double value, bool updatedraw)
		{
			DateTime newTime = System.DateTime.Now;
			double ttime = (double)(newTime.Ticks - startTime.Ticks) / (double)TimeSpan.TicksPerMillisecond;
			if (xScaleType == 2)
				ttime = (double)new ChartCalendar(newTime).GetCalendarMsecs();
			sampleInterval = ttime - lastTime;
			lastTime = ttime;
			CalcAutoBarWidth();

			// The stored x value is in milliseconds and is not multiplied by timeBaseMultiplier.
			processVariable.SetCurrentValue(ttime, value);
			if (updatedraw)
			{
				UpdateDraw();
			}
			updateCount++;
		}
		/// <summary>
		/// Caller-supplied timestamp form. The interval is kept in the caller's units, but the
		/// stored x value is scaled by timeBaseMultiplier.
		/// </summary>
		public void UpdateScrollGraph(double timestamp, double[] values, bool updatedraw)
		{
			// For example, timestamps 4 and then 4.5 give a sampleInterval of 0.5, and with a
			// multiplier of 1000 the second is stored at x = 4500.
			sampleInterval = timestamp - lastTime;
			lastTime = timestamp;
			CalcAutoBarWidth();

			// As in the clock-based form, only min(values, channels) entries are applied.
			int nvals = Math.Min(values.Length, processVariableArray.Count);
			for (int i = 0; i < nvals; i++)
			{
				((RTProcessVar)(processVariableArray[i])).SetCurrentValue(timestamp * timeBaseMultiplier, values[i]);
			}
			if (updatedraw)
			{
				UpdateDraw();
			}
			updateCount++;
		}
		/// <summary>
		/// Passes the span in milliseconds to the double-timestamp form, where it is still
		/// multiplied by timeBaseMultiplier.
		/// </summary>
		public void UpdateScrollGraph(TimeSpan timestamp, double[] values, bool updatedraw)
		{
			UpdateScrollGraph(timestamp.TotalMilliseconds, values, updatedraw);
		}
		/// <summary>
		/// Calendar milliseconds are passed on as a plain double timestamp.
		/// </summary>
		public void UpdateScrollGraph(ChartCalendar timestamp, double[] values, bool updatedraw)
		{
			UpdateScrollGraph((double)timestamp.GetCalendarMsecs(), values, updatedraw);
		}
		/// <summary>
		/// The date is converted to ChartCalendar and then takes the calendar path.
		/// </summary>
		public void UpdateScrollGraph(System.DateTime timestamp, double[] values, bool updatedraw)
		{
			ChartCalendar ccalendar = new ChartCalendar(timestamp);
			UpdateScrollGraph(ccalendar, values, updatedraw);
		}

		/// <summary>
		/// Single-value form with a caller timestamp. It updates only processVariable, with the
		/// timestamp scaled by timeBaseMultiplier.
		/// </summary>
		public void UpdateScrollGraph(double timestamp, double value, bool updatedraw)
		{
			sampleInterval = timestamp - lastTime;
			lastTime = timestamp;
			CalcAutoBarWidth();
			// With multiplier 1, the value is stored at x equal to the timestamp.
			processVariable.SetCurrentValue(timestamp * timeBaseMultiplier, value);
			if (updatedraw)
			{
				UpdateDraw();
			}
			updateCount++;
		}
		/// <summary>
		/// These three forms convert the timestamp exactly as their array counterparts do.
		/// </summary>
		public void UpdateScrollGraph(TimeSpan timestamp, double values, bool updatedraw)
		{
			UpdateScrollGraph(timestamp.TotalMilliseconds, values, updatedraw);
		}
		public void UpdateScrollGraph(ChartCalendar timestamp, double values, bool updatedraw)
		{
			UpdateScrollGraph((double)timestamp.GetCalendarMsecs(), values, updatedraw);
		}
		public void UpdateScrollGraph(System.DateTime timestamp, double values, bool updatedraw)
		{
			ChartCalendar ccalendar = new ChartCalendar(timestamp);
			UpdateScrollGraph(ccalendar, values, updatedraw);
		}
		#endregion


		/// <summary>
		/// Shows or hides one channel's plot and legend item together and toggles that channel's
		/// auto-scaling.
		/// </summary>
		public void EnableChannel(int channel, bool enable)
		{
			// The bound is checked against processVariableArray, while singleValuePlotList and the
			// legend are indexed with the same number.
			if (channel < processVariableArray.Count)
			{
				GraphObj obj = (GraphObj)singleValuePlotList[channel];
				if (obj != null)
					obj.ChartObjEnable = (enable ? GraphObj.ENABLE : GraphObj.DISABLE);
				RTProcessVar rsv = (RTProcessVar)processVariableArray[channel];
				if (rsv != null)
					rsv.AutoScaleFlag = enable;
				// The legend indexer is used with the channel number, relying on legend items
				// having been added once per channel.
				LegendItem litem = ChartLegend[channel];
				if (litem != null)
				{
					litem.ChartObjEnable = (enable ? GraphObj.ENABLE : GraphObj.DISABLE);
				}
			}
		}
		/// <summary>
		/// Runs PreRender so bounding boxes can be measured. buildFlag is held true only for that
		/// call and cleared afterwards.
		/// </summary>
		private void PreDrawGraphObjects()
		{
			buildFlag = true;
			PreRender();
			buildFlag = false;
		}
		#region Miscellaneous methods
		/// <summary>
		/// Rebuilds the chart when the control was resized or has not been built yet. Setting
		/// buildFlag afterwards makes later draws skip the rebuild.
		/// </summary>
		public override void Draw(System.Drawing.Graphics g)
		{
			// A size change invalidates the border fractions, which depend on DisplayRectangle
			// width and height.
			if (ObjectResized(DisplayRectangle.Width, DisplayRectangle.Height))
				buildFlag = false;
			if (!buildFlag)
			{
				BuildChart(this);
			}
			// This must follow BuildChart, because PreDrawGraphObjects leaves the flag false.
			buildFlag = true;
			base.Draw(g);
		}
		#endregion
		#region Properties
		/// <summary>
		/// These accessors expose the internal chart objects for direct styling and are hidden from
		/// designer serialization.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.SimpleDataset ChartSimpleDataset
		{
			get { return chartSimpleDataset; }
		}

		/// <summary>
		/// Unlike the other static font setters, this one also accepts null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultToolTipFont
		{
			get { return defaultToolTipFont; }
			set { defaultToolTipFont = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.Axis XAxis
		{
			get { return xAxis; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.Axis XAxis2
		{
			get { return xAxis2; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.Axis YAxis
		{
			get { return yAxis; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.Axis YAxis2
		{
			get { return yAxis2; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.AxisLabels XAxisLab
		{
			get { return xAxisLab; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.AxisLabels XAxisLab2
		{
			get { return xAxisLab2; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.AxisLabels YAxisLab
		{
			get { return yAxisLab; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.AxisLabels YAxisLab2
		{
			get { return yAxisLab2; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.AxisTitle XAxisTitle
		{
			get { return xAxisTitle; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.AxisTitle YAxisTitle
		{
			get { return yAxisTitle; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.Grid XGrid
		{
			get { return xGrid; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.Grid YGrid
		{
			get { return yGrid; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.SimpleVersaPlot SimplePlotObj
		{
			get { return simplePlotObj; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.GroupVersaPlot GroupPlotObj
		{
			get { return groupPlotObj; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.NumericLabel BarDataValue
		{
			get { return barDataValue; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static System.Drawing.Font DefaultLegendFont
		{
			get { return defaultLegendFont; }
			// A null assignment is ignored and keeps the previous font.
			set { if (value != null) defaultLegendFont = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static System.Drawing.Font DefaultSubHeadFont
		{
			get { return defaultSubHeadFont; }
			set { if (value != null) defaultSubHeadFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.ChartTitle SubHead
		{
			get { return subHead; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static System.Drawing.Font DefaultFooterFont
		{
			get { return defaultFooterFont; }
			set { if (value != null) defaultFooterFont = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.ChartTitle Footer
		{
			get { return footer; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.DataToolTip Datatooltip
		{
			get { return datatooltip; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoFitGraphBorder
		{
			get { return (autoFitGraphBorder); }
			set { autoFitGraphBorder = value; }
		}

		/// <summary>
		/// The bar color and width properties read and write the attributes of the latest added
		/// plot only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BarLineColor
		{
			get { return (simplePlotObj.ChartObjAttributes.GetLineColor()); }
			set { simplePlotObj.ChartObjAttributes.SetLineColor(value); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BarFillColor
		{
			get { return (simplePlotObj.ChartObjAttributes.GetFillColor()); }
			set { simplePlotObj.ChartObjAttributes.SetFillColor(value); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double BarLineWidth
		{
			get { return (simplePlotObj.ChartObjAttributes.GetLineWidth()); }
			set { simplePlotObj.ChartObjAttributes.SetLineWidth(value); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static String DefaultChartFontString
		{
			get { return (defaultChartFontString); }
			set { if (value != null) defaultChartFontString = value; }
		}

		/// <summary>
		/// The setter stores the width in user units and applies it scaled by timeBaseMultiplier to
		/// the latest plot. For example, 0.5 with a multiplier of 1000 gives 500.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double BarWidth
		{
			get { return barWidth; }
			set { barWidth = value; simplePlotObj.BarWidth = barWidth * timeBaseMultiplier; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList PlotObjectList
		{
			get { return plotObjectList; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList DatasetList
		{
			get { return datasetList; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTScrollFrame GraphScrollFrame
		{
			get { return (graphScrollFrame); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTSimpleSingleValuePlot SingleValuePlot
		{
			get { return (singleValuePlot); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList ProcessVariableArray
		{
			get { return (processVariableArray); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList SingleValuePlotList
		{
			get { return (singleValuePlotList); }
		}
		/// <summary>
		/// Changing this shifts the x values produced by the clock-based updates. lastTime is not
		/// reset, so the next interval spans the jump.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public com.ixnerel.chart2dnet6.StandardLegend ChartLegend
		{
			// Replacing the legend here replaces the object BuildChart adds and sizes, but
			// existing legend items stay with the old legend.
			get { return chartLegend; }
			set { chartLegend = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTAlarmIndicator AlarmIndicator
		{
			get { return alarmIndicator; }
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on explicit disposal, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		/// <summary>
		/// An empty override, so calling it on this graph has no effect.
		/// </summary>
		public override void FormatOptions(int format)
		{
		}
	}
}
