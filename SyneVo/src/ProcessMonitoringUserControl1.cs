/*
 * Builds one real-time dashboard for a simulated process and drives it with two timers.
 * InitializeGraph must be called first. It creates every process variable, alarm and PID loop,
 * then calls the Initialize* layout methods, which bind gauges, bargraphs, a scrolling trend,
 * trackbars and buttons to those variables, and finally enables the timers when not in the
 * designer. Each timer1 tick advances a second-order process model (closed loop for all eight
 * channels, or open loop for the tuning channel only), random-walks the other displays, and steps
 * a fixed setpoint schedule; timer2 only redraws. The button and trackbar handlers change shared
 * state such as controlOn, autoModeEnable and the PID parameters, and the next timer1 tick picks
 * those changes up. Every panel places itself in normalized 0–1 page coordinates, so the
 * rectangles chosen in one method sit beside those chosen in the others.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;

namespace SyneVo
{
	/// <summary>
	/// Process monitoring display with simulated PID control loops.
	/// </summary>
    public class ProcessMonitoringUserControl1 : ChartView
	{
        /// <summary>
        /// Set by the Start/Stop handler and forced to true by the automatic start on the second
        /// visible tick. While true, timer1 runs CalculatePIDValues for all eight loops. Otherwise
        /// only the tuning channel's model runs, open loop with a zero output.
        /// </summary>
        private bool controlOn;
        // Required designer variable.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Simulation timer: each tick updates the process variables and the setpoint schedule. Its
        /// designer interval is replaced in InitializeGraph and again in
        /// pidTrackBarParameter_Click.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Redraw timer: each tick only calls UpdateDraw, so the screen refreshes at this rate
        /// while values change at timer1's rate.
        /// </summary>
        private System.Windows.Forms.Timer timer2;

        // Number of timer ticks while the control is visible.
        private int count;

        // Process variables for the gauges, yield meters and clock.
        private RTProcessVar inletPressure;
        private RTProcessVar outletPressure;
        private RTProcessVar actualYieldPV;
        private RTProcessVar theoreticalYieldPV;
        /// <summary>
        /// Bound to the time panel meter; timer1 writes 0.0 to it on every tick.
        /// </summary>
        private RTProcessVar timeOfDay;

        // Nunber of process variables available to the user.
        private int numChannels = 8;
        // Variables to support PID control parameters.
        private RTProcessVar[] AnnunciatorProcessItems = new RTProcessVar[16];
        /// <summary>
        /// Sixteen seed values. Entries 0–7 start the eight channel PVs and then carry their random
        /// walk from tick to tick; all sixteen seed the annunciator items at setup. The tuning
        /// channel's entry is never walked, so Reset All restores that PV to its starting value.
        /// </summary>
        private double[] PIDProcessItemsValues = { 300.0, 320.0, 280.0, 500.0, 300.0, 300.0, 300.0, 300.0,
                                                   300.0, 320.0, 280.0, 500.0, 300.0, 300.0, 300.0, 300.0 };
        /// <summary>
        /// Each per-channel array below has eight slots, filled by InitializeGraph for channels 0
        /// to numChannels − 1, so numChannels cannot exceed 8 without overrunning them.
        /// </summary>
        private RTProcessVar[] PIDProcessItems = new RTProcessVar[8];
        private RTProcessVar[] ProportionalControl = new RTProcessVar[8];
        private RTProcessVar[] IntegralControl = new RTProcessVar[8];
        private RTProcessVar[] DerivativeControl = new RTProcessVar[8];
        /// <summary>
        /// Per-channel setpoints; only the tuning channel's entry is rewritten after setup, by
        /// timer1 from the setpoint trackbar.
        /// </summary>
        private RTProcessVar[] ControlSetpoints = new RTProcessVar[8];
        /// <summary>
        /// Manual output per channel, bound to the output trackbar. It is kept apart from
        /// ControlOutputs so CalculatePIDValues can copy it into ControlOutputs in manual mode.
        /// </summary>
        private RTProcessVar[] ControlTrackBarOutputs = new RTProcessVar[8];
        /// <summary>
        /// Output each loop applies to its process model. CalculatePIDValues reads it as the model
        /// input before writing the new value, so each output takes effect one tick later.
        /// </summary>
        private RTProcessVar[] ControlOutputs = new RTProcessVar[8];
        /// <summary>
        /// One PID loop per channel, built in InitializeGraph with zero gains and retuned through
        /// UpdatePIDIntermediateParameters.
        /// </summary>
        private RTPIDControl[] PIDControlLoops = new RTPIDControl[8];
        /// <summary>
        /// Channel bound to the tuning bargraph, trend, trackbars and Auto/Manual buttons. It
        /// starts at 0 and nothing in this class reassigns it, so every tuning panel binds to
        /// channel 0.
        /// </summary>
        private int currentTuningChannel = 0;
        /// <summary>
        /// These trackbar instances are replaced by new ones in InitializePIDParameterTrackbars;
        /// the handlers and timer1 use whatever the fields hold at that point.
        /// </summary>
        private RTControlTrackBar proportionalControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar integralControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar derivativeControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar setpointTrackBar = new RTControlTrackBar();
        private RTControlTrackBar outputControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar sampleIntervalTrackBar = new RTControlTrackBar();
        /// <summary>
        /// Reset buttons are momentary, Start/Stop toggles, and Auto/Manual are selection buttons;
        /// InitializeStartStopButtons and InitializeAutoManualButtons set their text and wire their
        /// Click handlers.
        /// </summary>
        private RTControlButton ResetErrorTerm = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
        private RTControlButton ResetAll = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
        private RTControlButton StartControl = new RTControlButton(RTControlButton.BUTTON_TOGGLE);
        private RTControlButton AutoControl = new RTControlButton(RTControlButton.BUTTON_SELECTION);
        private RTControlButton ManualControl = new RTControlButton(RTControlButton.BUTTON_SELECTION);

        // Whether or not loop is in auto or manual mode.
        private bool[] autoModeEnable = new bool[8];

        /// <summary>
        /// Assigned in InitializePIDScrollGraph; it scrolls with the tuning channel's PV and
        /// autoscales from all three trend variables.
        /// </summary>
        private RTScrollFrame scrollFrame1;                 // scrollable graph frame
        private RTSimpleSingleValuePlot[] rtLinePlotArray1 = new RTSimpleSingleValuePlot[4]; // PIV tuning scrollable graph dataset.

        /// <summary>
        /// Text colour of the value meters on the bargraphs and the trackbar panel.
        /// </summary>
        private Color brightGreen = Color.SpringGreen;

        // Internal variables needed to simulate a process.
        private double[] rPrevMeas = new double[8];
        /// <summary>
        /// Per-channel model history. ProcessModel reads the output from the previous call here and
        /// the one from two calls back in rPrevOut2, then shifts both. All four history arrays are
        /// zeroed in InitializeGraph and by Reset All.
        /// </summary>
        private double[] rPrevContrOut = new double[8];
        private double[] rPrevOut2 = new double[8];
        /// <summary>
        /// Latest modeled measurement; after each ProcessModel call it equals rPrevMeas.
        /// </summary>
        private double[] rNewMeas = new double[8];

        // Sample rate for control system update.
        private RTProcessVar samplePeriod = new RTProcessVar();

		/// <summary>
		/// Creates only the timers and their container. InitializeGraph must be called separately
		/// before any chart or process variable exists, and the Windows Forms timers stay disabled
		/// until it enables them.
		/// </summary>
		public ProcessMonitoringUserControl1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing components also disposes both timers, since InitializeComponent created
			// them inside that container.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        //
        ////////////////////////////////////////////////////////////////////////////////////////
        //
        // Routine to create the upper bargraphs
        //
        private void InitializeTopBargraphs()
        {
            // Eight bargraphs, one per PID channel, laid out in a 2-row by 4-column grid in the
            // upper right. Each gets a frame, backgrounds, an axis with labels, a bar with an
            // alarm indicator, and three panel meters.
            ChartView chartview1 = this;        

            Font numericFont = Form1.font12Numeric;
            Font stringFont = Form1.font10;
            // Green fill used for every bar in this grid.
            ChartAttribute bgStyle = new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green);
            double barWidth = 1;
            double barBase = 0.0;
            int barJust = 0;
            int orientation = 1;

            // attributes used for the panel meters and the 3D frame around the graph
            ChartAttribute bStyle = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.Black);
            ChartAttribute bStyle1 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.White);
            ChartAttribute bStyle2 = new ChartAttribute(Color.LightBlue, 2, DashStyle.Solid, Color.LightBlue);
            int column = 0;
            int row = 0;
            double minX = 0.0;
            double maxX = 1.0;
            double minY = 0.0;
            double maxY = 1.0;
            // Set horizontal spacing and width of the bargraphs.
            double workDx = 0.1;
            // With workDx 0.1 the four columns start at x = 0.6, 0.7, 0.8 and 0.9, and the last
            // one ends at 0.99; the 0.09 width leaves a 0.01 gap.
            double workX = 0.09;

            // Set vertical spacing and height of the bargraphs.
            double workDy = 0.25;
            // The two rows start at y = 0.05 and 0.30, so the second row ends at 0.54.
            double workY = 0.24;

            // Set margins between outer frame and inner plotting area.
            double deltaX = 0.05;
            double deltaY = 0.07;
            double deltaX2 = 0.02;
            // The inner plot area is inset 0.05 on the left but only 0.02 on the right, and 0.07
            // at top and bottom.
            double deltaY2 = 0.07;

            // Position of the first bargraph.
            double pvCurrentX = 0.6;        // X-coordinate of first bargraph
            double pvCurrentY = 0.05;       // Y-coordinate of first bargraph

            // PhysicalCoordinates defines the screen layout and scaling.
            CartesianCoordinates cartesian1 = new CartesianCoordinates(0, 0, 1, 1);
            // Iterates PIDProcessItems.Length (8) times, so InitializeGraph must have filled every
            // slot first; a null entry would throw on the DefaultMinimumDisplayValue read below.
            for (int i = 0; i < PIDProcessItems.Length; i++)
            {
                // Calculate upper left point of bargraph outer frame and inner frame.
                row = i / 4;
                // Worked example for i = 5: row 1, column 1, outer frame from (0.70, 0.30) to
                // (0.79, 0.54).
                column = i % 4;
                minX = pvCurrentX + column * workDx;
                minY = pvCurrentY + row * workDy;
                maxX = minX + workX;
                maxY = minY + workY;

                // Determine bargraph minimum and maximum data range.
                double yAxisMinimum = PIDProcessItems[i].DefaultMinimumDisplayValue;
                // Each bar's axis spans its PV's display range, 0 to 800 as set in
                // InitializeGraph, not the 0–1000 value limits.
                double yAxisMaximum = PIDProcessItems[i].DefaultMaximumDisplayValue;

                // Coordinate system defined in data space.
                cartesian1 = new CartesianCoordinates(0, yAxisMinimum, 1, yAxisMaximum);
                // Set size of graph.
                Rectangle2D boundingRect1 = new Rectangle2D(minX, minY, workX, workY);
                // Create a frame around the bargraph.
                RT3DFrame rt3dframe1 = new RT3DFrame(cartesian1, boundingRect1, bStyle2, 3);
                chartview1.AddChartObject(rt3dframe1);

                minX = minX + deltaX;
                minY = minY + deltaY;
                maxX = maxX - deltaX2;
                maxY = maxY - deltaY2;
                // Continuing i = 5, the inner plot border becomes (0.75, 0.37) to (0.77, 0.47).
                // The frame was built from the separate boundingRect1, so it keeps the outer size.
                cartesian1.SetGraphBorderDiagonal(minX, minY, maxX, maxY);

                // Create a background for the graph
                if (i == 0)
                {
                    // The BurlyWood background is added only on the first pass, while the black
                    // background below is added for every bar.
                    Background background1 = new Background(cartesian1, 0, Color.BurlyWood);
                    chartview1.AddChartObject(background1);
                }

                Background background2 = new Background(cartesian1, 1, Color.Black);
                chartview1.AddChartObject(background2);

                // Create and add the axis object.
                LinearAxis linearaxis1 = new LinearAxis(cartesian1, 1);
                chartview1.AddChartObject(linearaxis1);

                NumericAxisLabels axislabels1 = new NumericAxisLabels(linearaxis1);
                chartview1.AddChartObject(axislabels1);

                // Create a bar indicator object.
                RTBarIndicator barIndicator1 = new RTBarIndicator(cartesian1, PIDProcessItems[i],
                      barWidth, barBase, bgStyle, barJust, orientation);

                barIndicator1.IndicatorBackground = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.Black);

                // Built from this bar's own axis and indicator, so each of the eight bars gets its
                // own alarm marker.
                RTAlarmIndicator alarmIndicator1 = new RTAlarmIndicator(linearaxis1, barIndicator1);
                chartview1.AddChartObject(alarmIndicator1);

                // Create a numeric panel meter for the current value.
                RTNumericPanelMeter numericmeter1 = new RTNumericPanelMeter(cartesian1, bStyle);
                // These meters are attached to the bar rather than added to the view, and none is
                // given a process variable of its own.
                numericmeter1.PanelMeterPosition = 8;
                numericmeter1.NumericTemplate.TextBgMode = true;
                numericmeter1.TextColor = brightGreen;

                numericmeter1.NumericTemplate.TextFont = numericFont;
                // DecimalPos 0 shows the temperatures as whole numbers.
                numericmeter1.NumericTemplate.DecimalPos = 0;
                // Fill follows the alarm state, and ContrastTextAlarmColor makes the text white
                // against an alarm fill.
                numericmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
                numericmeter1.ContrastTextAlarmColor = Color.White;

                barIndicator1.AddPanelMeter(numericmeter1);

                RTAlarmPanelMeter alarmpanelmeter1 = new RTAlarmPanelMeter(cartesian1, bStyle);
                alarmpanelmeter1.PanelMeterPosition = 35;
                alarmpanelmeter1.AlarmTemplate.TextBgMode = true;
                alarmpanelmeter1.TextColor = brightGreen;
                alarmpanelmeter1.AlarmTemplate.TextFont = Form1.font10Bold;
                // Positioned relative to the numeric meter, so moving that meter moves the alarm
                // meter with it.
                alarmpanelmeter1.SetPositionReference(numericmeter1);
                alarmpanelmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
                barIndicator1.AddPanelMeter(alarmpanelmeter1);

                // Create a tag name.
                RTStringPanelMeter stringmeter1 = new RTStringPanelMeter(cartesian1, bStyle1, RTStringPanelMeter.STRING_TAG_NAME);
                stringmeter1.PanelMeterPosition = 10;
                stringmeter1.StringTemplate.TextBgMode = true;
                stringmeter1.StringTemplate.LineColor = Color.Black;

                stringmeter1.StringTemplate.TextFont = stringFont;
                stringmeter1.PanelMeterNudge = new Point2D(0, 0);
                // The tag name meter ignores alarm state.
                stringmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;

                barIndicator1.AddPanelMeter(stringmeter1);

                // The bar goes into the view after its alarm indicator, carrying all three meters.
                chartview1.AddChartObject(barIndicator1);
            }

            // Create a drawing title.
            if (cartesian1 != null)
            {
                // The title and footnote use cartesian1 as left by the last pass, which holds the
                // i = 7 bargraph's coordinates.
                Font titleFont = Form1.font16Bold;
                ChartTitle title = new ChartTitle(cartesian1, titleFont,
                    "Contoso Real-Time Graphics Tools for .Net", 0, 0);
                chartview1.AddChartObject(title);
            }

            Font footnoteFont = Form1.font8;
            ChartText footnote = new ChartText(cartesian1, footnoteFont, "Copyright Contoso Inc., 2009", 0, 1, 3);
            footnote.XJust = 0;
            footnote.YJust = 0;
            chartview1.AddChartObject(footnote);
        }

        //
        ////////////////////////////////////////////////////////////////////////////////////////
        //
        // Routine to create the bargraph control loop monitor
        //
        private void InitializePIDBargraph()
        {
            // Shows the tuning channel's PV, setpoint and output as three bars on one shared axis,
            // in the lower-left panel.
            ChartView chartview1 = this;

            Font numericFont = Form1.font12Numeric;
            Font stringFont = Form1.font12;

            double barWidth = 0.25;
            double barBase = 0.0;
            // Bars 0.25 wide on a 0.33 pitch within the 0–1 x range fit three bars with small gaps
            // between them.
            double barSpacing = 0.33;
            int barJust = 0;
            int orientation = 1;

            // attributes used for the panel meters and the 3D frame around the graph
            ChartAttribute bStyle = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.Black);
            ChartAttribute bStyle1 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.White);
            ChartAttribute bStyle2 = new ChartAttribute(Color.LightBlue, 2, DashStyle.Solid, Color.LightBlue);

            // Line style to display the process variables
            ChartAttribute[] tagStyles =
            {
                new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green),
                new ChartAttribute(Color.DarkSalmon, 1, DashStyle.Solid,Color.DarkSalmon),
                new ChartAttribute(Color.Yellow, 1, DashStyle.Solid, Color.Yellow)
            };

            double minX = 0.0;
            double maxX = 1.0;
            double minY = 0.0;
            double maxY = 1.0;
	
            // sets overall size and position of the bargraph on the page
            double workX1 = 0.23;
            double workY1 = 0.32;
            double deltaX = 0.06;   // These variables control the inner plotting frame location on page
            double deltaY = 0.07;
            double deltaX2 = 0.03;
            double deltaY2 = 0.07;

            double leftMargin = 0.01;
            // With workX1 0.23 and workY1 0.32, the panel spans x 0.01–0.24 and y 0.62–0.94.
            double upperMargin = 0.62;

            // Now calculate the coordinates of bargraph outer and inner frames.
            minX = leftMargin;
            maxX = minX + workX1;
            minY = upperMargin;
            maxY = minY + workY1;

            Rectangle2D boundingRect1 = new Rectangle2D(minX, minY, maxX - minX, maxY - minY);

            // Coordinate system defined in data space.
            double minProcessVar = PIDProcessItems[currentTuningChannel].DefaultMinimumDisplayValue;
            // The shared y axis uses the PV's 0–800 display range, the same display range
            // InitializeGraph gives the setpoint and output.
            double maxProcessVar = PIDProcessItems[currentTuningChannel].DefaultMaximumDisplayValue;
            // PhysicalCoordinates defines the screen layout and scaling.
            CartesianCoordinates cartesian1 = new CartesianCoordinates(0, minProcessVar, 1, maxProcessVar);

            // Create a frame around the bargraph.
            RT3DFrame rt3dframe1 = new RT3DFrame(cartesian1, boundingRect1, bStyle2, 3);
            chartview1.AddChartObject(rt3dframe1);

            minX = minX + deltaX;
            minY = minY + deltaY;
            maxX = maxX - deltaX2;
            maxY = maxY - deltaY2;
            // Inner border works out to (0.07, 0.69)–(0.21, 0.87).
            cartesian1.SetGraphBorderDiagonal(minX, minY, maxX, maxY);

            // Create a background for the graph
            Background background2 = new Background(cartesian1, 1, Color.Gray);
            chartview1.AddChartObject(background2);

            // Create and add the axis object.
            LinearAxis linearaxis1 = new LinearAxis(cartesian1, 1);
            chartview1.AddChartObject(linearaxis1);

            NumericAxisLabels axislabels1 = new NumericAxisLabels(linearaxis1);
            chartview1.AddChartObject(axislabels1);

            // Create a multi-bar indicator object.
            RTProcessVar[] pvs =
            {
                PIDProcessItems[currentTuningChannel], ControlSetpoints[currentTuningChannel], ControlOutputs[currentTuningChannel]
            };

            // The order of pvs matches tagStyles: PV green, setpoint dark salmon, output yellow.
            RTMultiBarIndicator barIndicator1 = new RTMultiBarIndicator(cartesian1, pvs, barWidth, barSpacing,
                barBase, tagStyles, barJust, orientation);

            // A single alarm indicator on the shared axis serves all three bars.
            RTAlarmIndicator alarmIndicator1 = new RTAlarmIndicator(linearaxis1, barIndicator1);
            chartview1.AddChartObject(alarmIndicator1);

            // Create a panel meter to display the PV value.
            RTNumericPanelMeter numericmeter1 = new RTNumericPanelMeter(cartesian1, bStyle);
            numericmeter1.PanelMeterPosition = 8;
            numericmeter1.NumericTemplate.TextBgMode = true;
            numericmeter1.TextColor = brightGreen;
            numericmeter1.NumericTemplate.TextFont = numericFont;
            numericmeter1.NumericTemplate.DecimalPos = 0;
            numericmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            numericmeter1.ContrastTextAlarmColor = Color.White;
            barIndicator1.AddPanelMeter(numericmeter1);

            // Create a panel meter to show a common alarm state for all three plotted variables.
            RTAlarmPanelMeter alarmpanelmeter1 = new RTAlarmPanelMeter(cartesian1, bStyle);
            alarmpanelmeter1.PanelMeterPosition = 35;
            alarmpanelmeter1.AlarmTemplate.TextBgMode = true;
            alarmpanelmeter1.TextColor = brightGreen;
            alarmpanelmeter1.AlarmTemplate.TextFont = Form1.font10Bold;
            alarmpanelmeter1.SetPositionReference(numericmeter1);
            alarmpanelmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            barIndicator1.AddPanelMeter(alarmpanelmeter1);

            // Create a panel meter to display the PV tag name.
            RTStringPanelMeter stringmeter1 = new RTStringPanelMeter(cartesian1, bStyle1, RTStringPanelMeter.STRING_TAG_NAME);
            stringmeter1.PanelMeterPosition = 10;
            stringmeter1.StringTemplate.TextBgMode = true;
            stringmeter1.StringTemplate.LineColor = Color.Black;
            stringmeter1.StringTemplate.TextFont = stringFont;
            stringmeter1.PanelMeterNudge = new Point2D(0, 0);
            stringmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            barIndicator1.AddPanelMeter(stringmeter1);

            // The multi-bar carries the three meters and is added last.
            chartview1.AddChartObject(barIndicator1);
        }

        //
        ////////////////////////////////////////////////////////////////////////////////////////
        //
        // Routine to create the scrolling graph of the control loop
        //
        private void InitializePIDScrollGraph()
        {
            // A 60-second rolling trend of the tuning channel's PV, output and setpoint, placed
            // between the PID bargraph and the trackbar panel.
            ChartView chartview1 = this;
 
            ChartAttribute tagStyle1 = new ChartAttribute(Color.Green, 2, DashStyle.Solid);
            ChartAttribute tagStyle2 = new ChartAttribute(Color.Yellow, 2, DashStyle.Solid);
            ChartAttribute tagStyle3 = new ChartAttribute(Color.White, 2, DashStyle.Solid);
            ChartAttribute tagFrameAttribute = new ChartAttribute(Color.LightBlue, 3, DashStyle.Solid, Color.LightBlue);
            ChartAttribute[] tagStyles = { tagStyle1, tagStyle2, tagStyle3 };

            // Default graph coordinates
            ChartCalendar defaultStartTime = new ChartCalendar(DateTime.Now);   // initial x-axis value
            ChartCalendar defaultEndTime = new ChartCalendar(DateTime.Now);     // final x-axis value
            defaultEndTime.Add(ChartCalendar.SECOND, 60);     // 60 seconds later
            double minimumYAxisValue = PIDProcessItems[currentTuningChannel].DefaultMinimumDisplayValue;                      // initial y-axis value
            // The y range again comes from the PV's 0–800 display range; the scroll frame can
            // rescale it later.
            double maximumYAxisValue = PIDProcessItems[currentTuningChannel].DefaultMaximumDisplayValue;                      // final y-axis value

            // Create a scrollable graph with timeaxis
            TimeCoordinates cartesian1 = new TimeCoordinates(defaultStartTime, minimumYAxisValue, defaultEndTime, maximumYAxisValue);

            Font titleFont = Form1.font12Bold;
            // Place a chart title on the page.
            ChartTitle title = new ChartTitle(cartesian1, titleFont, "Control Loop " + PIDProcessItems[currentTuningChannel].TagName, 1, 1);
            // The title is built once from the tag name, giving "Control Loop PV1" for channel 0,
            // and does not change afterwards.
            chartview1.AddChartObject(title);

            double minX = 0.0;
            double maxX = 1.0;
            double minY = 0.0;
            double maxY = 1.0;
            double workX = 0.46;
            double workY = 0.37;
            double deltaX = 0.06;
            double deltaY = 0.03;
            double deltaX2 = 0.05;
            double deltaY2 = 0.07;

            // Set the upper left corner of the scrolling graph.
            double workX1 = 0.25;
            // The outer frame spans x 0.25–0.71 and y 0.62–0.99.
            double workY1 = 0.62;

            minX = workX1;
            maxX = minX + workX;
            minY = workY1;
            maxY = minY + workY;

            Rectangle2D boundingRect1 = new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
            RT3DFrame rt3dframe1 = new RT3DFrame(cartesian1, boundingRect1, tagFrameAttribute, 3);
            chartview1.AddChartObject(rt3dframe1);

            minX = minX + deltaX;
            minY = minY + deltaX2;
            maxX = maxX - deltaY;
            maxY = maxY - deltaY2;
            // Traced, the inner border is (0.31, 0.67)–(0.68, 0.92). The top inset comes from
            // deltaX2 (0.05) and the right inset from deltaY (0.03).
            cartesian1.SetGraphBorderDiagonal(minX, minY, maxX, maxY);

            // Create a black background for the scrollable graph
            Background bckgnd = new Background(cartesian1, 1, Color.Black);
            chartview1.AddChartObject(bckgnd);

            TimeAxis timeaxis1 = new TimeAxis(cartesian1, 0);
            chartview1.AddChartObject(timeaxis1);

            LinearAxis linearaxis1 = new LinearAxis(cartesian1, 1);
            chartview1.AddChartObject(linearaxis1);

            // Two black grids are added over the black background, one with argument 1 and one
            // with 0; both use the same time and value axes.
            Grid grid1 = new Grid(timeaxis1, linearaxis1, 1, 0);
            grid1.SetColor(Color.Black);
            grid1.SetLineWidth(1);
            grid1.SetLineStyle(DashStyle.Solid);
            chartview1.AddChartObject(grid1);

            Grid grid2 = new Grid(timeaxis1, linearaxis1, 0, 0);
            grid2.SetColor(Color.Black);
            grid2.SetLineWidth(1);
            grid2.SetLineStyle(DashStyle.Solid);
            chartview1.AddChartObject(grid2);

            LinearAxis linearaxis2 = new LinearAxis(cartesian1, 1);
            linearaxis2.AxisTickDir = 2;
            // A second value axis with its intercept at the time axis maximum, so it sits at the
            // far end of the time range with ticks in direction 2.
            linearaxis2.AxisIntercept = timeaxis1.AxisMax;
            chartview1.AddChartObject(linearaxis2);

            TimeAxisLabels timeaxislabels1 = new TimeAxisLabels(timeaxis1);
            chartview1.AddChartObject(timeaxislabels1);

            NumericAxisLabels numaxislabels1 = new NumericAxisLabels(linearaxis1);
            chartview1.AddChartObject(numaxislabels1);

            // The order here is PV, output, setpoint, matching tagStyles green, yellow, white.
            // This differs from the bargraph's PV, setpoint, output order.
            RTProcessVar[] pvs =
            {
                PIDProcessItems[currentTuningChannel], ControlOutputs[currentTuningChannel], ControlSetpoints[currentTuningChannel]
            };

            // Setup the rescaling area of the graph by placing the RTScrollFrame object on top of it.
            scrollFrame1 = new RTScrollFrame(this, pvs[0], cartesian1, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);

            // We add additional PVs to the RTScrollFrame object for scrollable rescaling to do autoscaling based on additional PVs.
            scrollFrame1.AddProcessVar(pvs[1]);
            // Scrolling follows pvs[0]; the two added variables take part in autoscaling only,
            // with a 0.01 rescale margin.
            scrollFrame1.AddProcessVar(pvs[2]);
            scrollFrame1.ScrollRescaleMargin = 0.01;
            // Add the the RTScrollFrame object to the graph.
            chartview1.AddChartObject(scrollFrame1);

            // Add a dataset to be viewed through the scrollframe.
            // On the first chart we plot on a scrolling graph.
            for (int i = 0; i < 3; i++)
            {
                // We can use any plot type like bar, linear, swispline, step, etc. here.
                SimpleLinePlot plot1 = new SimpleLinePlot(cartesian1, null, tagStyles[i]);
                // Fills rtLinePlotArray1[0..2]. Each template SimpleLinePlot gets a null dataset,
                // and its wrapper is bound to one of the three process variables.
                plot1.SetFastClipMode(0);
                rtLinePlotArray1[i] = new RTSimpleSingleValuePlot(cartesian1, plot1, pvs[i]);
                chartview1.AddChartObject(rtLinePlotArray1[i]);
            }
        }

        /// <summary>
        /// Builds the five-trackbar tuning panel (P, I, D, setpoint, manual output) for the tuning
        /// channel in the right-hand panel, with a value meter and tag name per trackbar.
        /// </summary>
        public void InitializePIDParameterTrackbars()
        {
            ChartAttribute bStyle = new ChartAttribute(Color.LightBlue, 5, DashStyle.Solid, Color.Blue);
            ChartAttribute bStyle2 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.Black);
            ChartAttribute bStyle3 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.White);
            ChartAttribute bStyle4 = new ChartAttribute(Color.LightBlue, 2, DashStyle.Solid, Color.LightBlue);

            Font stringFont = Form1.font12;
            Font numericFont = Form1.font12Numeric;
            ChartView chartview1 = this;

            CartesianCoordinates cartesian1 = new CartesianCoordinates(0, 0, 1, 1);

            double minX = 0.0;
            double maxX = 1.0;
            double minY = 0.0;
            double maxY = 1.0;
            double workX = 0.27;
            double workY = 0.25;
            double deltaX = 0.01;
            double deltaY = 0.01;
            double deltaX2 = 0.07;
            double deltaY2 = 0.07;

            // Set the location of the PID parameter control panel.
            double workX1 = 0.72;
            double workY1 = 0.62;

            minX = workX1;
            maxX = minX + workX;
            minY = workY1;
            maxY = minY + workY;

            Rectangle2D boundingRect1 = new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
            RT3DFrame rt3dframe1 = new RT3DFrame(cartesian1, boundingRect1, bStyle4, 3);
            chartview1.AddChartObject(rt3dframe1);

            minX = minX + deltaX;
            minY = minY + deltaX2;
            maxX = maxX - deltaY;
            maxY = maxY - deltaY2;
            // The frame spans x 0.72–0.99, y 0.62–0.87, and the inner border works out to (0.73,
            // 0.69)–(0.98, 0.80).
            cartesian1.SetGraphBorderDiagonal(minX, minY, maxX, maxY);

            // Create an arraylist to hold our trackbars.
            System.Collections.ArrayList controlArray1 = new System.Collections.ArrayList();

            // Create up/down slider control trackbars for tuning the PID terms.
            double maximumRange = ProportionalControl[currentTuningChannel].DefaultMaximumDisplayValue - ProportionalControl[currentTuningChannel].DefaultMinimumDisplayValue;
            // Each trackbar's range is its variable's display range, not its value limits. The
            // three numbers after the bounds are a tenth, a hundredth and a tenth of the span; for
            // P with display range 0–2 that gives 0.2, 0.02 and 0.2.
            proportionalControlTrackBar = new RTControlTrackBar(ProportionalControl[currentTuningChannel].DefaultMinimumDisplayValue,
                ProportionalControl[currentTuningChannel].DefaultMaximumDisplayValue, maximumRange / 10, maximumRange / 100, maximumRange / 10);
            proportionalControlTrackBar.Orientation = Orientation.Vertical;
            // The P, I, D and output trackbars call pidTrackBarParameter_Click, which pushes the
            // tuning channel's current gains into its loop.
            proportionalControlTrackBar.Click += new EventHandler(pidTrackBarParameter_Click);
            controlArray1.Add(proportionalControlTrackBar);

            maximumRange = IntegralControl[currentTuningChannel].DefaultMaximumDisplayValue - IntegralControl[currentTuningChannel].DefaultMinimumDisplayValue;
            integralControlTrackBar = new RTControlTrackBar(IntegralControl[currentTuningChannel].DefaultMinimumDisplayValue,
                IntegralControl[currentTuningChannel].DefaultMaximumDisplayValue, maximumRange / 10, maximumRange / 100, maximumRange / 10);
            integralControlTrackBar.Orientation = Orientation.Vertical;
            integralControlTrackBar.Click += new EventHandler(pidTrackBarParameter_Click);
            controlArray1.Add(integralControlTrackBar);

            maximumRange = DerivativeControl[currentTuningChannel].DefaultMaximumDisplayValue - DerivativeControl[currentTuningChannel].DefaultMinimumDisplayValue;
            derivativeControlTrackBar = new RTControlTrackBar(DerivativeControl[currentTuningChannel].DefaultMinimumDisplayValue,
                DerivativeControl[currentTuningChannel].DefaultMaximumDisplayValue, maximumRange/10, maximumRange/100, maximumRange/10);
            derivativeControlTrackBar.Orientation = Orientation.Vertical;
            derivativeControlTrackBar.Click += new EventHandler(pidTrackBarParameter_Click);
            controlArray1.Add(derivativeControlTrackBar);

            maximumRange = ControlSetpoints[currentTuningChannel].DefaultMaximumDisplayValue - ControlSetpoints[currentTuningChannel].DefaultMinimumDisplayValue;
            // For the 0–800 span the values are 80, a fixed 1.0, and 80. This trackbar gets no
            // Click handler; timer1 copies its RTValue into the setpoint on every tick instead.
            setpointTrackBar = new RTControlTrackBar(ControlSetpoints[currentTuningChannel].DefaultMinimumDisplayValue,
                ControlSetpoints[currentTuningChannel].DefaultMaximumDisplayValue, maximumRange/10, 1.0, maximumRange/10);
            setpointTrackBar.Orientation = Orientation.Vertical;
            controlArray1.Add(setpointTrackBar);

            maximumRange = ControlOutputs[currentTuningChannel].DefaultMaximumDisplayValue - ControlOutputs[currentTuningChannel].DefaultMinimumDisplayValue;
            // The span comes from ControlOutputs while the bounds come from
            // ControlTrackBarOutputs. Both are 0–800 from InitializeGraph, giving 8, 0.8 and 80.
            outputControlTrackBar = new RTControlTrackBar(ControlTrackBarOutputs[currentTuningChannel].DefaultMinimumDisplayValue,
                ControlTrackBarOutputs[currentTuningChannel].DefaultMaximumDisplayValue, maximumRange / 100, maximumRange / 1000, maximumRange / 10);
            outputControlTrackBar.Orientation = Orientation.Vertical;
            outputControlTrackBar.Click += new EventHandler(pidTrackBarParameter_Click);
            controlArray1.Add(outputControlTrackBar);

            // Process variables shown with the trackbars.
            RTProcessVar[] pvList =
            {
                ProportionalControl[currentTuningChannel], IntegralControl[currentTuningChannel], DerivativeControl[currentTuningChannel],
                ControlSetpoints[currentTuningChannel], ControlTrackBarOutputs[currentTuningChannel]
            };

            // Set up the control grid size.
            int gridColumns = 5;
            // Five columns by one row hold the five trackbars. controlArray1 and pvList list them
            // in the same order: P, I, D, setpoint, output.
            int gridRows = 1;
            RTFormControlGrid controlGrid1 = new RTFormControlGrid(cartesian1, pvList, controlArray1,
                gridColumns, gridRows, bStyle);

            controlGrid1.CellRowMargin = 0; // Space between rows
            controlGrid1.CellColumnMargin = 0.1;    // Space between columns

            controlGrid1.FormControlTemplate.Frame3DEnable = true; // Turn on drawing of frame around each trackbar.

            RTNumericPanelMeter numericmeter1 = new RTNumericPanelMeter(cartesian1, bStyle2);
            numericmeter1.PanelMeterPosition = 8;
            numericmeter1.NumericTemplate.TextBgMode = true;
            numericmeter1.TextColor = brightGreen;
            numericmeter1.NumericTemplate.TextFont = numericFont;
            // One decimal, so gains in the 0–2 range such as 0.5 stay readable.
            numericmeter1.NumericTemplate.DecimalPos = 1;
            numericmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            numericmeter1.ContrastTextAlarmColor = Color.White;
            controlGrid1.AddPanelMeter(numericmeter1);

            RTStringPanelMeter stringmeter1 = new RTStringPanelMeter(cartesian1, bStyle3, RTStringPanelMeter.STRING_TAG_NAME);
            stringmeter1.PanelMeterPosition = 10;
            stringmeter1.StringTemplate.TextBgMode = true;
            stringmeter1.StringTemplate.LineColor = Color.Black;
            stringmeter1.StringTemplate.TextFont = stringFont;
            stringmeter1.PanelMeterNudge = new Point2D(0, 0);
            stringmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;

            // The meters are added to the grid, not to each trackbar.
            controlGrid1.AddPanelMeter(stringmeter1);

            // Add the control grid to the chartview being displayed. 
            chartview1.AddChartObject(controlGrid1);            
        }

        // This routine displays the start stop button.
        public void InitializeStartStopButtons()
        {
            // Coral fill with a black 2-pixel border, shared by all three buttons.
            ChartAttribute brdrStyle = new ChartAttribute(Color.Black, 2, DashStyle.Solid, Color.Coral);
            Font bFont = Form1.font8Bold;
            ChartView chartview1 = this;
 
            ArrayList controlArray2 = new System.Collections.ArrayList();

            // StartControl's text flips between Start and Stop; its click handler only copies
            // ButtonChecked into controlOn.
            StartControl.ButtonUncheckedText = "Start";
            StartControl.ButtonCheckedText = "Stop";
            StartControl.Click += new EventHandler(controlOn_Button_Click);
            StartControl.ButtonFont = bFont;
            // Starts unchecked to match controlOn being false. timer1 checks it itself on the
            // second visible tick.
            StartControl.ButtonChecked = false;
            controlArray2.Add(StartControl);             

            ResetErrorTerm.ButtonUncheckedText = "Reset Error";
            ResetErrorTerm.Click += new EventHandler(resetErrorTerm_Button_Click);
            ResetErrorTerm.ButtonFont = bFont;
            ResetErrorTerm.ButtonChecked = false;
            controlArray2.Add(ResetErrorTerm);             

            ResetAll.ButtonUncheckedText = "Reset All";
            ResetAll.Click += new EventHandler(resetAll_Button_Click);
            ResetAll.ButtonFont = bFont;
            ResetAll.ButtonChecked = false;
            controlArray2.Add(ResetAll);             

            // Setup the number of rows and columns in the button grid.
            int gridColumns = 3;
            int gridRows = 1;
            // Start/Stop, Reset Error and Reset All sit side by side in the narrow band from
            // y = 0.555 to 0.605.
            CartesianCoordinates cartesian2 = new CartesianCoordinates(0, 0, 1, 1);
            cartesian2.SetGraphBorderDiagonal(0.72, 0.555, 0.99, 0.605);
            // Make a grid for the buttons.
            RTFormControlGrid controlGrid2 = new RTFormControlGrid(cartesian2, null, controlArray2, gridColumns, gridRows, brdrStyle);

            // The grid gets no process-variable list, only the three buttons.
            controlGrid2.CellRowMargin = 0; // Space between rows
            controlGrid2.CellColumnMargin = 0.03;   // Space between columns
            controlGrid2.FormControlTemplate.Frame3DEnable = true;  // Turn on drawing of frame around each button.

            chartview1.AddChartObject(controlGrid2);
        }
       
        // Create button to switch channels between auto and manual mode.
        public void InitializeAutoManualButtons()
        {
            // Make a 2 column, by 1 row control grid
            ChartAttribute brdrStyle = new ChartAttribute(Color.Black, 2, DashStyle.Solid, Color.Coral);
            Font bFont = Form1.font8Bold;
            ChartView chartview1 = this;

            ArrayList controlArray2 = new ArrayList();

            AutoControl.ButtonUncheckedText = "Auto";
            AutoControl.Click += new EventHandler(autoControl_Button_Click);
            AutoControl.ButtonFont = bFont;
            // Auto starts checked and Manual unchecked, matching the autoModeEnable value of true
            // that InitializeGraph gives every channel.
            AutoControl.ButtonChecked = true;
            controlArray2.Add(AutoControl);

            ManualControl.ButtonUncheckedText = "Manual";
            // Both handlers change only the tuning channel's mode.
            ManualControl.Click += new EventHandler(manualControl_Button_Click);
            ManualControl.ButtonFont = bFont;
            ManualControl.ButtonChecked = false;
            controlArray2.Add(ManualControl);

            // Setup the size of the button grid.
            int gridColumns = 2;
            int gridRows = 1;

            CartesianCoordinates cartesian2 = new CartesianCoordinates(0, 0, 1, 1);
            // The buttons sit at y 0.88–0.93, just below the trackbar panel's frame, which ends at
            // 0.87.
            cartesian2.SetGraphBorderDiagonal(0.72, 0.88, 0.99, 0.93);
            // Make a grid for the buttons.
            RTFormControlGrid controlGrid2 = new RTFormControlGrid(cartesian2, null, controlArray2, gridColumns, gridRows, brdrStyle);

            controlGrid2.CellRowMargin = 0; // Space between rows
            controlGrid2.CellColumnMargin = 0.03;   // Space between columns
            controlGrid2.FormControlTemplate.Frame3DEnable = true;  // Turn on drawing of frame around each button.

            chartview1.AddChartObject(controlGrid2);
        }

        /// <summary>
        /// A 16-cell annunciator: numChannels columns × 2 rows = 16, matching the length of
        /// AnnunciatorProcessItems.
        /// </summary>
        private void InitializeAnnunciator()
        {
            // Sixteen annunciator cells bound to AnnunciatorProcessItems fill the top-left area,
            // each showing a tag name and a value in °F.
            ChartView chartview1 = this;
            ChartAttribute bStyle = new ChartAttribute(Color.White, 2, DashStyle.Solid, Color.White);
            // Sized numChannels × 7, of which the loop below fills the first 2 × numChannels, one
            // per cell.
            ChartAttribute[] aStyle = new ChartAttribute[numChannels * 7];

            // One attribute for each annunciator cell.
            for (int i = 0; i < 2 * numChannels; i++)
            {
                // Each cell gets its own clone of bStyle instead of sharing one attribute object.
                aStyle[i] = (ChartAttribute)bStyle.Clone();
            }
            CartesianCoordinates cartesian1 = new CartesianCoordinates(0, 0, 1, 1);    // Default working space

            Background background1 = new Background(cartesian1, 1, Color.BurlyWood);
            chartview1.AddChartObject(background1);

            int rows = 2;
            int cols = numChannels;
            // Set position of annunciator grid.
            double leftGridMargin = 0.01;
            double upperGridMargin = 0.04;
            double rightGridMargin = 0.59;
            double lowerGridMargin = 0.30;

            // The grid area is x 0.01–0.59, y 0.04–0.30, directly above the pressure gauges, which
            // start at y 0.3.
            cartesian1.SetGraphBorderDiagonal(leftGridMargin, upperGridMargin, rightGridMargin, lowerGridMargin);

            RTMultiValueAnnunciator multiValueAnnunciator1 = new RTMultiValueAnnunciator(cartesian1, AnnunciatorProcessItems, cols, rows, aStyle);

            multiValueAnnunciator1.CellRowMargin = 0.1;
            multiValueAnnunciator1.CellColumnMargin = 0.1;

            ChartAttribute bStyle2 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.White);

            // Tag name and value meters are templates applied to every cell. The numeric meter is
            // placed relative to the tag name and appends °F.
            RTStringPanelMeter stringmeter1 = new RTStringPanelMeter(cartesian1, null, bStyle2, RTStringPanelMeter.STRING_TAG_NAME);
            stringmeter1.StringTemplate.TextFont = Form1.font9Bold;
            stringmeter1.PanelMeterPosition = 5;
            stringmeter1.TextColor = Color.Black;
            stringmeter1.Frame3DEnable = true;

            multiValueAnnunciator1.AddPanelMeter(stringmeter1);

            ChartAttribute bStyle3 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.Black);

            RTNumericPanelMeter numericmeter1 = new RTNumericPanelMeter(cartesian1, null, bStyle3);
            numericmeter1.PanelMeterPosition = 35;
            numericmeter1.NumericTemplate.TextFont = Form1.font10Numeric;
            numericmeter1.NumericTemplate.PostfixString = "°F";
            numericmeter1.Frame3DEnable = true;
            numericmeter1.SetPositionReference(stringmeter1);

            multiValueAnnunciator1.AddPanelMeter(numericmeter1);

            chartview1.AddChartObject(multiValueAnnunciator1);
        }

        //
        ////////////////////////////////////////////////////////////////////////////////////////
        //
        // Initialize the needle gauge for inlet pressure.
        //
        public void InitializeInletPressureMeter()
        {
            // Needle gauge for inletPressure at x 0.01–0.21, y 0.3–0.6. It has a heavy labeled
            // axis every 20 units and a fine axis every 5 that shows the alarm ranges.
            ChartView chartview1 = this;

            ChartAttribute bndlStyle = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.Black);
            // Set needle gauge configuration.
            double startAngle = 225;
            double arcExtent = 270;
            double dataMin = 0;
            // The 270° arc starting at 225° covers 0–120, running counter-clockwise because
            // clockwise is false.
            double dataMax = 120;
            bool clockwise = false;
            double arcRadius = 0.70;
            double centerX = 0;
            double centerY = -0.1;
            Font labelFont = Form1.font12;
            ChartAttribute bStyle2 = new ChartAttribute(Color.LightBlue, 2, DashStyle.Solid, Color.White);

            RTMeterCoordinates rtmetercoordinates1 = new RTMeterCoordinates(startAngle, arcExtent, dataMin, dataMax, clockwise,
                centerX, centerY, arcRadius);

            Rectangle2D boundingRect1 = new Rectangle2D(0.01, 0.3, 0.20, 0.3);
            RT3DFrame rt3dframe1 = new RT3DFrame(rtmetercoordinates1, boundingRect1, bStyle2, 3);
            chartview1.AddChartObject(rt3dframe1);

            // Set size of gauge.
            rtmetercoordinates1.SetGraphBorderDiagonal(0.01, 0.3, 0.21, 0.6);
            // The graph border equals the frame rectangle. The 0.65 needle length is a little
            // shorter than the 0.70 arc radius.
            RTMeterNeedleIndicator rtmeterindicator1 = new RTMeterNeedleIndicator(rtmetercoordinates1, inletPressure);
            rtmeterindicator1.SetChartObjAttributes(bndlStyle);
            rtmeterindicator1.NeedleLength = 0.65;

            ChartAttribute bStyle3 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.Black);
            ChartAttribute bStyle4 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.White);

            // Create a string panel meter to display the pressure units.
            RTStringPanelMeter stringmeter1 = new RTStringPanelMeter(rtmetercoordinates1, inletPressure, bStyle4, RTStringPanelMeter.STRING_UNITS);
            stringmeter1.PanelMeterPosition = 47;
            stringmeter1.StringTemplate.XJust = 1;
            stringmeter1.StringTemplate.YJust = 0;
            stringmeter1.PanelMeterNudge = new Point2D(0, -8);
            stringmeter1.TextColor = Color.Black;
            stringmeter1.StringTemplate.TextFont = Form1.font12Bold;
            stringmeter1.Frame3DEnable = false;
            rtmeterindicator1.AddPanelMeter(stringmeter1);

            // Set up a panel meter to display the pressure tag name.
            RTStringPanelMeter stringmeter2 = new RTStringPanelMeter(rtmetercoordinates1, inletPressure, bStyle4, RTStringPanelMeter.STRING_TAG_NAME);
            stringmeter2.PanelMeterPosition = 44;
            stringmeter2.StringTemplate.XJust = 1;
            stringmeter2.StringTemplate.YJust = 0;
            stringmeter2.PanelMeterNudge = new Point2D(0, -8);
            stringmeter2.TextColor = Color.Black;
            stringmeter2.StringTemplate.TextFont = Form1.font12Bold;
            stringmeter2.Frame3DEnable = false;
            rtmeterindicator1.AddPanelMeter(stringmeter2);

            // The numeric readout uses 0 decimals, so 65.4 shows as 65.
            RTNumericPanelMeter numericmeter1 = new RTNumericPanelMeter(rtmetercoordinates1, inletPressure, bStyle3);
            numericmeter1.PanelMeterPosition = 43;
            numericmeter1.NumericTemplate.XJust = 1;
            numericmeter1.NumericTemplate.YJust = 1;
            numericmeter1.PanelMeterNudge = new Point2D(0, -8);
            numericmeter1.NumericTemplate.TextFont = Form1.font12Numeric;
            numericmeter1.NumericTemplate.DecimalPos = 0;
            rtmeterindicator1.AddPanelMeter(numericmeter1);
 
            chartview1.AddChartObject(rtmeterindicator1);

            RTMeterAxis rtmeteraxis1 = new RTMeterAxis(rtmetercoordinates1, rtmeterindicator1);
            rtmeteraxis1.SetChartObjAttributes(bndlStyle);
            rtmeteraxis1.SetAxisTickDir(0);
            rtmeteraxis1.LineWidth = 3;
            rtmeteraxis1.LineColor = Color.Black;
            rtmeteraxis1.SetAxisTickSpace(20);
            rtmeteraxis1.SetAxisMinorTicksPerMajor(1);
            rtmeteraxis1.ShowAlarms = false;
            // Only the heavy axis is registered as the needle's MeterAxis; the fine axis below is
            // only added to the view.
            rtmeterindicator1.MeterAxis = rtmeteraxis1;
            chartview1.AddChartObject(rtmeteraxis1);

            RTMeterAxisLabels rtmeterlabels1 = new RTMeterAxisLabels(rtmeteraxis1);
            rtmeterlabels1.SetTextFont(labelFont);

            // Labels point the same way as the heavy axis ticks.
            rtmeterlabels1.SetAxisLabelsDir(rtmeteraxis1.GetAxisTickDir());
            rtmeterlabels1.OverlapLabelMode = 0;
            chartview1.AddChartObject(rtmeterlabels1);

            // Fine axis: ticks every 5 with 4 minor ticks per major, so minor ticks fall every 1
            // unit, and it draws the alarm ranges the heavy axis hides.
            RTMeterAxis rtmeteraxis2 = new RTMeterAxis(rtmetercoordinates1, rtmeterindicator1);
            rtmeteraxis2.SetChartObjAttributes(bndlStyle);
            rtmeteraxis2.SetAxisTickDir(0);
            rtmeteraxis2.LineWidth = 1;
            rtmeteraxis2.LineColor = Color.Black;
            rtmeteraxis2.SetAxisTickSpace(5);
            rtmeteraxis2.SetAxisMinorTicksPerMajor(4);
            rtmeteraxis2.ShowAlarms = true;
            rtmeteraxis2.AxisMinorTickLength = 10;
            chartview1.AddChartObject(rtmeteraxis2);
        }

        //
        ////////////////////////////////////////////////////////////////////////////////////////
        //
        // Create needle gauge for outlet pressure indicator.
        //
        public void InitializeOutletPressureMeter()
        {
            // Same construction as the inlet gauge, for outletPressure, shifted to x 0.23–0.43 and
            // scaled 0–100 instead of 0–120.
            ChartView chartview1 = this;

            ChartAttribute bndlStyle = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.Black);
            double startAngle = 225;
            double arcExtent = 270;
            double dataMin = 0;
            // The 0–100 scale still includes the 30 and 80 alarm limits shared with the inlet
            // gauge.
            double dataMax = 100;
            bool clockwise = false;
            double arcRadius = 0.70;
            double centerX = 0;
            double centerY = -0.1;
            Font labelFont = Form1.font12;

            ChartAttribute bStyle2 = new ChartAttribute(Color.LightBlue, 2, DashStyle.Solid, Color.White);

            RTMeterCoordinates rtmetercoordinates1 = new RTMeterCoordinates(startAngle, arcExtent, dataMin, dataMax, clockwise,
                centerX, centerY, arcRadius);

            Rectangle2D boundingRect1 = new Rectangle2D(0.23, 0.3, 0.20, 0.3);
            RT3DFrame rt3dframe1 = new RT3DFrame(rtmetercoordinates1, boundingRect1, bStyle2, 3);
            chartview1.AddChartObject(rt3dframe1);

            rtmetercoordinates1.SetGraphBorderDiagonal(0.23, 0.3, 0.43, 0.6);
            RTMeterNeedleIndicator rtmeterindicator1 = new RTMeterNeedleIndicator(rtmetercoordinates1, outletPressure);
            rtmeterindicator1.SetChartObjAttributes(bndlStyle);
            rtmeterindicator1.NeedleLength = 0.65;

            ChartAttribute bStyle3 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.Black);
            ChartAttribute bStyle4 = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.White);

            // Create a string panel meter to display the pressure units.
            RTStringPanelMeter stringmeter1 = new RTStringPanelMeter(rtmetercoordinates1, outletPressure, bStyle4, RTStringPanelMeter.STRING_UNITS);
            stringmeter1.PanelMeterPosition = 47;
            stringmeter1.StringTemplate.XJust = 1;
            stringmeter1.StringTemplate.YJust = 0;
            stringmeter1.PanelMeterNudge = new Point2D(0, -8);
            stringmeter1.TextColor = Color.Black;
            stringmeter1.StringTemplate.TextFont = Form1.font12Bold;
            stringmeter1.Frame3DEnable = false;
            rtmeterindicator1.AddPanelMeter(stringmeter1);

            RTStringPanelMeter stringmeter2 = new RTStringPanelMeter(rtmetercoordinates1, outletPressure, bStyle4, RTStringPanelMeter.STRING_TAG_NAME);
            stringmeter2.PanelMeterPosition = 44;
            stringmeter2.StringTemplate.XJust = 1;
            stringmeter2.StringTemplate.YJust = 0;
            stringmeter2.PanelMeterNudge = new Point2D(0, -8);
            stringmeter2.TextColor = Color.Black;
            stringmeter2.StringTemplate.TextFont = Form1.font12Bold;
            stringmeter2.Frame3DEnable = false;
            rtmeterindicator1.AddPanelMeter(stringmeter2);

            RTNumericPanelMeter numericmeter1 = new RTNumericPanelMeter(rtmetercoordinates1, outletPressure, bStyle3);
            numericmeter1.PanelMeterPosition = 43;
            numericmeter1.NumericTemplate.XJust = 1;
            numericmeter1.NumericTemplate.YJust = 1;
            numericmeter1.PanelMeterNudge = new Point2D(0, -8);
            numericmeter1.NumericTemplate.TextFont = Form1.font12Numeric;
            numericmeter1.NumericTemplate.DecimalPos = 0;
            rtmeterindicator1.AddPanelMeter(numericmeter1);

            chartview1.AddChartObject(rtmeterindicator1);

            RTMeterAxis rtmeteraxis1 = new RTMeterAxis(rtmetercoordinates1, rtmeterindicator1);
            rtmeteraxis1.SetChartObjAttributes(bndlStyle);
            rtmeteraxis1.SetAxisTickDir(0);
            rtmeteraxis1.LineWidth = 3;
            rtmeteraxis1.LineColor = Color.Black;
            rtmeteraxis1.SetAxisTickSpace(20);
            rtmeteraxis1.SetAxisMinorTicksPerMajor(1);
            rtmeteraxis1.ShowAlarms = false;
            // As on the inlet gauge, only this heavy axis is the needle's MeterAxis.
            rtmeterindicator1.MeterAxis = rtmeteraxis1;
            chartview1.AddChartObject(rtmeteraxis1);

            RTMeterAxisLabels rtmeterlabels1 = new RTMeterAxisLabels(rtmeteraxis1);
            rtmeterlabels1.SetTextFont(labelFont);

            rtmeterlabels1.SetAxisLabelsDir(rtmeteraxis1.GetAxisTickDir());
            rtmeterlabels1.OverlapLabelMode = 0;
            chartview1.AddChartObject(rtmeterlabels1);

            // Fine axis with alarm display: majors every 5, minors every 1.
            RTMeterAxis newaxis2 = new RTMeterAxis(rtmetercoordinates1, rtmeterindicator1);
            newaxis2.SetChartObjAttributes(bndlStyle);
            newaxis2.SetAxisTickDir(0);
            newaxis2.LineWidth = 1;
            newaxis2.LineColor = Color.Black;
            newaxis2.SetAxisTickSpace(5);
            newaxis2.SetAxisMinorTicksPerMajor(4);
            newaxis2.ShowAlarms = true;
            newaxis2.AxisMinorTickLength = 10;
            chartview1.AddChartObject(newaxis2);
        }

        /// <summary>
        /// Two large numeric meters for actual and theoretical yield, stacked in the middle column,
        /// each with a tag-name label positioned off it.
        /// </summary>
        public void InitializeYieldPanelMeters()
        {
            Font numericFont = Form1.font36Numeric;
            Font stringFont = Form1.font12Bold;
            ChartView chartview1 = this;

            CartesianCoordinates cartesian1 = new CartesianCoordinates(0, 0, 1, 1);
            // The actual yield box spans x 0.46–0.56, y 0.45–0.55.
            cartesian1.SetGraphBorderDiagonal(0.46, 0.45, 0.56, 0.55);
            // Frame around actual yield panel meter.
            ChartAttribute bStyle3 = new ChartAttribute(Color.LightBlue, 3, DashStyle.Solid, Color.LightBlue);
            // Border around actual yield panel meter.
            ChartAttribute bStyle2 = new ChartAttribute(Color.SteelBlue, 2, DashStyle.Solid, Color.Black);
            RTNumericPanelMeter numericmeter1 = new RTNumericPanelMeter(cartesian1, actualYieldPV, bStyle2);
            numericmeter1.NumericTemplate.TextFont = numericFont;
            // One decimal, so the starting value shows as 65.2.
            numericmeter1.NumericTemplate.DecimalPos = 1;
            numericmeter1.PanelMeterPosition = 1;
            chartview1.AddChartObject(numericmeter1);

            // Transparent background for string panel meter.
            ChartAttribute bStyle4 = new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.White);

            RTStringPanelMeter stringmeter1 = new RTStringPanelMeter(cartesian1, actualYieldPV, bStyle4, RTStringPanelMeter.STRING_TAG_NAME);
            stringmeter1.PanelMeterPosition = 36;
            stringmeter1.StringTemplate.TextFont = stringFont;
            // The label is placed relative to the numeric meter, at position 36.
            stringmeter1.SetPositionReference(numericmeter1);
            stringmeter1.TextColor = Color.Black;
            stringmeter1.Frame3DEnable = false;
            chartview1.AddChartObject(stringmeter1);

            // Panel meter frame around theoretical yield panel meter.
            CartesianCoordinates cartesian2 = new CartesianCoordinates(0, 0, 1, 1);
            // The theoretical yield box spans y 0.605–0.70, below the actual yield box.
            cartesian2.SetGraphBorderDiagonal(0.46, 0.605, 0.56, 0.70);
            RTNumericPanelMeter numericmeter2 = new RTNumericPanelMeter(cartesian2, theoreticalYieldPV, bStyle2);
            numericmeter2.NumericTemplate.TextFont = numericFont;
            numericmeter2.NumericTemplate.DecimalPos = 1;
            numericmeter2.PanelMeterPosition = 1;
            // Unlike the actual-yield meter, this one also gets an explicit location through
            // SetLocation.
            numericmeter2.SetLocation(0.45, 0.60, 3);
            chartview1.AddChartObject(numericmeter2);

            // Transparent background for string panel meter.
            RTStringPanelMeter stringmeter2 = new RTStringPanelMeter(cartesian2, theoreticalYieldPV, bStyle4, RTStringPanelMeter.STRING_TAG_NAME);
            stringmeter2.PanelMeterPosition = 36;
            stringmeter2.StringTemplate.TextFont = stringFont;
            stringmeter2.SetPositionReference(numericmeter2);
            stringmeter2.Frame3DEnable = false;
            stringmeter2.TextColor = Color.Black;
            chartview1.AddChartObject(stringmeter2);
        }

        /// <summary>
        /// Clock panel meter bound to timeOfDay, in the strip x 0.75–0.95, y 0.93–0.99.
        /// </summary>
        public void InitializeTimeOfDayDisplay()
        {
            // Typed as the control itself where the other methods use ChartView; only
            // AddChartObject is called on it.
            ProcessMonitoringUserControl1 chartview1 = this;

            // Set time panel meter to upper half of the screen.
            CartesianCoordinates cartesian1 = new CartesianCoordinates(0, 0, 1, 1);
            cartesian1.SetGraphBorderDiagonal(0.75, 0.93, 0.95, 0.99);
            ChartAttribute bStyle3 = new ChartAttribute(Color.SteelBlue, 2, DashStyle.Solid, Color.Black);

            RTTimePanelMeter timemeter1 = new RTTimePanelMeter(cartesian1, timeOfDay, bStyle3);
            timemeter1.PanelMeterPosition = 5;
            timemeter1.TimeTemplate.TextFont = Form1.font18Numeric;
            timemeter1.TimeTemplate.TimeFormat = 5;
            timemeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            chartview1.AddChartObject(timemeter1);
        }

        /// <summary>
        /// Setup entry point, to be run before the control is shown. It sizes the timers from
        /// timebase, creates every process variable and PID loop, then builds all the panels that
        /// read them, and enables the timers last.
        /// </summary>
        public void InitializeGraph(int timebase)
        {
            ChartAttribute tagStyle1 = new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green);

            // Set timer intervals to update PV, setpoint, and process control variables.
            timer1.Interval = Math.Max((int)((double)timebase * 1.6), 200);
            // Both timers get 1.6 × timebase ms with a 200 ms floor: timebase 100 gives 200, and
            // timebase 500 gives 800.
            timer2.Interval = Math.Max((int)((double)timebase * 1.6), 200);
            double startPIDValue = 0.0;
            // The interval in seconds, 0.8 for 800 ms. It feeds every PID loop and samplePeriod.
            double sampleTime = timer1.Interval / 1000.0;
            // Passed unchanged to each RTPIDControl.
            double sampleTimeConstant = 0.5;

            // Setup high and low process alarms.
            RTAlarm rtalarm1 = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 300.0);
            // These two alarm objects, low at 300 and high at 500, are shared by every PID PV and
            // every annunciator item.
            rtalarm1.AlarmMessage = "Low Temp";
            rtalarm1.AlarmSymbolColor = Color.Blue;
            rtalarm1.AlarmTextColor = Color.Blue;
            RTAlarm rtalarm2 = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 500.0);
            rtalarm2.AlarmMessage = "High Temp";
            rtalarm2.AlarmSymbolColor = Color.Red;
            rtalarm2.AlarmTextColor = Color.Red;

            // Setup variables to be monitored in user control.
            // Setup arrays to hold PID performance measures for each control loop.
            String pidPVLabel = "PV";
            // Tag names are a prefix plus the channel number, e.g. PV1, S1, O1, P1, I1, D1 for
            // channel 0.
            String pidSPLabel = "S";
            String pidOutputsLabel = "O";
            String pidPLabel = "P";
            String pidILabel = "I";
            String pidDLabel = "D";
            // Local label counter; it hides the count tick field, which this method leaves
            // untouched.
            int count = 0;
            for (int i = 0; i < numChannels; i++)
            {
                count = i + 1;
                String tempPidPVLabel = pidPVLabel + count.ToString();
                PIDProcessItems[i] = new RTProcessVar(tempPidPVLabel, tagStyle1);
                PIDProcessItems[i].MinimumValue = 0.0;
                // Values are limited to 0–1000, while the display range is 0–800; the bargraphs,
                // trend and PID bar all scale to the display range.
                PIDProcessItems[i].MaximumValue = 1000.0;
                PIDProcessItems[i].DefaultMinimumDisplayValue = PIDProcessItems[i].MinimumValue;
                PIDProcessItems[i].DefaultMaximumDisplayValue = 800.0;
                PIDProcessItems[i].AddAlarm(rtalarm1);
                PIDProcessItems[i].AddAlarm(rtalarm2);
                // Dataset updating is turned on only for the PV, setpoint, output and annunciator
                // variables, which include the three the scrolling trend plots.
                PIDProcessItems[i].DatasetEnableUpdate = true;
                PIDProcessItems[i].AutoTruncateDataset = true;
                // Starting value from PIDProcessItemsValues, e.g. 320 for PV2.
                PIDProcessItems[i].SetCurrentValue(PIDProcessItemsValues[i]);

                String tempPidPLabel = pidPLabel + count.ToString();
                ProportionalControl[i] = new RTProcessVar(tempPidPLabel, tagStyle1);
                ProportionalControl[i].MinimumValue = 0.0;
                ProportionalControl[i].MaximumValue = 20;
                ProportionalControl[i].DefaultMinimumDisplayValue = ProportionalControl[i].MinimumValue;
                ProportionalControl[i].DefaultMaximumDisplayValue = 2.0;
                ProportionalControl[i].SetCurrentValue(0.0);

                String tempPidILabel = pidILabel + count.ToString();
                IntegralControl[i] = new RTProcessVar(tempPidILabel, tagStyle1);
                IntegralControl[i].MinimumValue = 0.0;
                IntegralControl[i].MaximumValue = 10.0;
                IntegralControl[i].DefaultMinimumDisplayValue = IntegralControl[i].MinimumValue;
                IntegralControl[i].DefaultMaximumDisplayValue = 2.0;
                IntegralControl[i].SetCurrentValue(0.0);

                String tempPidDLabel = pidDLabel + count.ToString();
                DerivativeControl[i] = new RTProcessVar(tempPidDLabel, tagStyle1);
                DerivativeControl[i].MinimumValue = 0.0;
                DerivativeControl[i].MaximumValue = 1.0;
                DerivativeControl[i].DefaultMinimumDisplayValue = DerivativeControl[i].MinimumValue;
                DerivativeControl[i].DefaultMaximumDisplayValue = 2.0;
                DerivativeControl[i].SetCurrentValue(0.0);

                String tempPidSPLabel = pidSPLabel + count.ToString();
                ControlSetpoints[i] = new RTProcessVar(tempPidSPLabel, tagStyle1);
                ControlSetpoints[i].MinimumValue = 0.0;
                ControlSetpoints[i].MaximumValue = 1000.0;
                ControlSetpoints[i].DefaultMinimumDisplayValue = ControlSetpoints[i].MinimumValue;
                ControlSetpoints[i].DefaultMaximumDisplayValue = 800.0;
                ControlSetpoints[i].DatasetEnableUpdate = true;
                ControlSetpoints[i].AutoTruncateDataset = true;
                // Setpoints start at 0; timer1 overwrites the tuning channel's setpoint each tick
                // from the setpoint trackbar.
                ControlSetpoints[i].SetCurrentValue(0.0);

                String tempPidOutputsLabel = pidOutputsLabel + count.ToString();
                ControlOutputs[i] = new RTProcessVar(tempPidOutputsLabel, tagStyle1);
                ControlOutputs[i].MinimumValue = 0.0;
                ControlOutputs[i].MaximumValue = 1000.0;
                ControlOutputs[i].DefaultMinimumDisplayValue = ControlOutputs[i].MinimumValue;
                ControlOutputs[i].DefaultMaximumDisplayValue = 800.0;
                ControlOutputs[i].DatasetEnableUpdate = true;
                ControlOutputs[i].AutoTruncateDataset = true;
                ControlOutputs[i].SetCurrentValue(0.0);

                // Same tag name as ControlOutputs (O1…O8) but a separate object holding the manual
                // output.
                ControlTrackBarOutputs[i] = new RTProcessVar(tempPidOutputsLabel, tagStyle1);
                ControlTrackBarOutputs[i].MinimumValue = 0.0;
                ControlTrackBarOutputs[i].MaximumValue = 1000.0;
                ControlTrackBarOutputs[i].DefaultMinimumDisplayValue = ControlTrackBarOutputs[i].MinimumValue;
                ControlTrackBarOutputs[i].DefaultMaximumDisplayValue = 800.0;
                ControlTrackBarOutputs[i].SetCurrentValue(0.0);

                // Values used in process model.
                rPrevMeas[i] = 0.0;
                // With zero history, the tuning channel's PV jumps on the first open-loop tick
                // from its starting value to the model's −10 × samplePeriod, e.g. −8 at 0.8 s.
                rPrevContrOut[i] = 0.0;
                rPrevOut2[i] = 0.0;
                rNewMeas[i] = 0.0;

                // Set local control loop process model to automatic for demo.
                autoModeEnable[i] = true;

                // Create the PID control loop; the sample period follows the timer interval.
                double currentSetpoint = (double)ControlSetpoints[i].CurrentValue;
                // Each loop starts from setpoint 0, start value 0.0 and zero gains. D is divided
                // by 100 and the sample time by 60, the same scaling used wherever
                // UpdatePIDIntermediateParameters is called; 0.8 s becomes about 0.0133.
                PIDControlLoops[i] = new RTPIDControl(currentSetpoint, startPIDValue,
                    (double)ProportionalControl[i].CurrentValue,
                    (double)IntegralControl[i].CurrentValue, (double)DerivativeControl[i].CurrentValue / 100.0,
                    sampleTime / 60, sampleTimeConstant);
            }

            string tpAnnunciatorLabel = "TP";
            // Annunciator items TP1–TP16 take all sixteen entries of PIDProcessItemsValues and
            // share the same two temperature alarms.
            for (int i = 0; i < 16; i++)
            {

                count = i + 1;
                String tempAnnunciatorLabel = tpAnnunciatorLabel + count.ToString();
                AnnunciatorProcessItems[i] = new RTProcessVar(tempAnnunciatorLabel, tagStyle1);
                AnnunciatorProcessItems[i].MinimumValue = 0.0;
                AnnunciatorProcessItems[i].MaximumValue = 1000.0;
                AnnunciatorProcessItems[i].DefaultMinimumDisplayValue = AnnunciatorProcessItems[i].MinimumValue;
                AnnunciatorProcessItems[i].DefaultMaximumDisplayValue = 800.0;
                AnnunciatorProcessItems[i].AddAlarm(rtalarm1);
                AnnunciatorProcessItems[i].AddAlarm(rtalarm2);
                AnnunciatorProcessItems[i].DatasetEnableUpdate = true;
                AnnunciatorProcessItems[i].AutoTruncateDataset = true;
                AnnunciatorProcessItems[i].SetCurrentValue(PIDProcessItemsValues[i]);
            }

            // Set up process alarms for main gauges.
            RTAlarm rtalarm3 = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 30.0);
            // Pressure alarms at 30 and 80, shared by the inlet and outlet gauges.
            rtalarm3.AlarmMessage = "Low Pressure";
            rtalarm3.AlarmSymbolColor = Color.Blue;
            rtalarm3.AlarmTextColor = Color.Blue;
            RTAlarm rtalarm4 = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 80.0);
            rtalarm4.AlarmMessage = "High Pressure";
            rtalarm4.AlarmSymbolColor = Color.Red;
            rtalarm4.AlarmTextColor = Color.Red;

            // Process variable for pressure gauges.
            inletPressure = new RTProcessVar("Inlet Pressure", tagStyle1);
            inletPressure.UnitsString = "PSI";
            inletPressure.AddAlarm(rtalarm3);
            inletPressure.AddAlarm(rtalarm4);
            // The inlet starts at 65 and the outlet at 45, both between the two pressure alarm
            // limits.
            inletPressure.SetCurrentValue(65.0);
            // Prepare process variable for pressure gauges.
            outletPressure = new RTProcessVar("Outlet Pressure", tagStyle1);
            outletPressure.UnitsString = "PSI";
            outletPressure.AddAlarm(rtalarm3);
            outletPressure.AddAlarm(rtalarm4);
            outletPressure.SetCurrentValue(45.0);
            actualYieldPV = new RTProcessVar("Actual Yield", tagStyle1);
            actualYieldPV.UnitsString = "%";
            actualYieldPV.SetCurrentValue(65.2);
            theoreticalYieldPV = new RTProcessVar("Theoretical Yield", tagStyle1);
            theoreticalYieldPV.UnitsString = "%";
            theoreticalYieldPV.SetCurrentValue(83.0);
            timeOfDay = new RTProcessVar("Current Time", tagStyle1);
            // The clock variable starts at 0.0, and timer1 keeps it there.
            timeOfDay.SetCurrentValue(0.0);
            samplePeriod = new RTProcessVar("Period", tagStyle1);
            // Tick time in seconds. ProcessModel scales each step by it, and the trackbar handler
            // turns it back into timer1's interval.
            samplePeriod.SetCurrentValue(sampleTime);

            // The panels are built only after every process variable above exists, since each
            // Initialize method reads them or binds to them.
            InitializeTopBargraphs();
            InitializePIDBargraph();
            InitializePIDScrollGraph();
            InitializePIDParameterTrackbars();
            InitializeStartStopButtons();
            InitializeAutoManualButtons();
            InitializeAnnunciator();
            InitializeInletPressureMeter();
            InitializeOutletPressureMeter();
            InitializeYieldPanelMeters();
            InitializeTimeOfDayDisplay();

            // Timers run only at run time; in the designer they stay off, and both tick handlers
            // also return early there.
            if (!IsDesignMode)
            {
                timer1.Enabled = true;
                timer2.Enabled = true;
            }
            else
            {
                timer1.Enabled = false;
                timer2.Enabled = false;
            }
        }

		/// <summary>
		/// Respond to RTAlarms here.
		/// </summary>
		private void AlarmEventProc(object sender, RTAlarmEventArgs e)
		{
			// Writes the alarm state of a transition to the console.
			Console.Write("Alarm Transition - Alarm State = ");
			Console.WriteLine(e.EventAlarm.AlarmState);

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ProcessMonitoringUserControl1
            // 
            this.Name = "ProcessMonitoringUserControl1";
            this.Size = new System.Drawing.Size(824, 568);
        }

        #endregion        

        /// <summary>
        /// Simulation step. Within a tick it counts the tick, updates the model (closed loop for
        /// all channels or open loop for the tuning channel), random-walks the other channels and
        /// gauges, runs the auto-start and setpoint schedule, then copies the setpoint trackbar
        /// into the tuning channel's setpoint.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (IsDesignMode)
            {
                return;
            }

            // count advances only while Visible, so the auto-start and the setpoint schedule pause
            // while the control is hidden; the model keeps running.
            if (Visible)
            {
                // Count ticks while the control is visible.
                count++;
            }

            if (controlOn)
            {
                // Closed loop: every channel's model and PID run, each model fed the output from
                // the previous tick.
                CalculatePIDValues();
            }
            else
            {
                // Open loop process response.
                ControlOutputs[currentTuningChannel].SetCurrentValue(0.0);
                // Open loop: only the tuning channel's model advances, fed a zero output. Once
                // earlier outputs have shifted out of its history, each tick adds −10 ×
                // samplePeriod, e.g. −8 at 0.8 s; the other channels' model history is left alone.
                double temp1 = ProcessModel(currentTuningChannel, 0);
                PIDProcessItems[currentTuningChannel].SetCurrentValue(temp1);
            }

            // Runs in both modes, so for channels other than the tuning one the displayed PV is
            // this random walk, replacing what CalculatePIDValues just set.
            for (int i = 0; i < numChannels; i++)
            {
                // Simulate random variation on the channels not being tuned.
                if (i != currentTuningChannel)
                {
                    // Adds 25 × (0.5 − random). With a random value in [0, 1) that is a change of
                    // at most ±12.5, and the stored value carries the walk to the next tick.
                    PIDProcessItemsValues[i] = PIDProcessItemsValues[i] + 25.0 * (0.5 - ChartSupport.GetRandomDouble());
                    PIDProcessItems[i].SetCurrentValue(PIDProcessItemsValues[i]);
                }
            }

            // The gauges and yield meters drift by 0.5 − random per tick from their starting
            // values, with no limits applied here.
            inletPressure.SetCurrentValue(inletPressure.CurrentValue + (0.5 - ChartSupport.GetRandomDouble()));
            outletPressure.SetCurrentValue(outletPressure.CurrentValue + (0.5 - ChartSupport.GetRandomDouble()));
            actualYieldPV.SetCurrentValue(actualYieldPV.CurrentValue + (0.5 - ChartSupport.GetRandomDouble()));
            theoreticalYieldPV.SetCurrentValue(theoreticalYieldPV.CurrentValue + (0.5 - ChartSupport.GetRandomDouble()));
            timeOfDay.SetCurrentValue(0.0);

            // Auto-start on the second visible tick unless Start is already checked. It turns
            // control on, sets setpoint 200 and all three gains to 1, then pushes the gains into
            // the tuning loop, with D as 1/100 = 0.01.
            if (count == 2 && !StartControl.ButtonChecked)
            {
                StartControl.ButtonChecked = true;
                controlOn = true;
                setpointTrackBar.RTValue = 200;
                proportionalControlTrackBar.RTValue = 1;
                integralControlTrackBar.RTValue = 1;
                derivativeControlTrackBar.RTValue = 1;

                // Uses samplePeriod / 60, the same scaling as at construction.
                PIDControlLoops[currentTuningChannel].UpdatePIDIntermediateParameters(proportionalControlTrackBar.RTValue,
                    integralControlTrackBar.RTValue, derivativeControlTrackBar.RTValue / 100.0, samplePeriod.CurrentValue / 60);
            }

            // Setpoint schedule repeating every 300 visible ticks: 200 → 400 at offset 60, 400 →
            // 600 at 120, 600 → 700 at 180, 700 → 200 at 240. Each step needs the exact previous
            // value, so a setpoint dragged elsewhere stops the schedule until it is set back to
            // one of these values. At 800 ms per tick a cycle lasts 240 s.
            if (count % 300 == 60 && setpointTrackBar.RTValue == 200)
            {
                setpointTrackBar.RTValue = 400;
            }

            if (count % 300 == 120 && setpointTrackBar.RTValue == 400)
            {
                setpointTrackBar.RTValue = 600;
            }

            if (count % 300 == 180 && setpointTrackBar.RTValue == 600)
            {
                setpointTrackBar.RTValue = 700;
            }

            if (count % 300 == 240 && setpointTrackBar.RTValue == 700)
            {
                setpointTrackBar.RTValue = 200;
            }

            // Runs every tick, so the setpoint trackbar is the only source of the tuning channel's
            // setpoint, while the other channels keep their setpoint of 0.
            ControlSetpoints[currentTuningChannel].SetCurrentValue(setpointTrackBar.RTValue);
        }

        /// <summary>
        /// Redraws all chart objects on its own interval, separately from the data updates.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            if (IsDesignMode)
                return;

            // UpdateDraw is called on the control itself, covering every object added during
            // setup.
            UpdateDraw();
        }

        // Responds when user clicks a trackbar
        private void pidTrackBarParameter_Click(System.Object sender, System.EventArgs e)
        {
            // Make the control loop update rate match sample rate in real time.
            timer1.Interval = (int)(samplePeriod.CurrentValue * 1000.0);
            // Just before this, timer1's interval is set to samplePeriod in ms, 800 for 0.8 s;
            // samplePeriod is set only in InitializeGraph within this class, so this matches the
            // interval chosen there.
            int k = currentTuningChannel;
            PIDControlLoops[k].UpdatePIDIntermediateParameters(ProportionalControl[k].CurrentValue,
                IntegralControl[k].CurrentValue, DerivativeControl[k].CurrentValue / 100.0,
                samplePeriod.CurrentValue / 60);
        }

        // Responds when user clicks either On or OFF button
        private void controlOn_Button_Click(System.Object sender, System.EventArgs e)
        {
            // controlOn follows the toggle; the next timer1 tick switches between closed and open
            // loop.
            if (StartControl.ButtonChecked)
                controlOn = true;
            else
                controlOn = false;
        }

        // Responds when user clicks the Reset All button
        private void resetAll_Button_Click(System.Object sender, System.EventArgs e)
        {
            // Reset all control loops
            for (int i = 0; i < 8; i++)
            {
                // For all eight channels this clears the PID error terms and restores the PV to
                // its stored value, which for the tuning channel is still its initial 300 because
                // the random walk skips it. It then zeroes gains, setpoints, outputs and model
                // history.
                PIDControlLoops[i].RTResetErrorTerms();
                PIDProcessItems[i].SetCurrentValue(PIDProcessItemsValues[i]);
                ProportionalControl[i].SetCurrentValue(0.0);
                IntegralControl[i].SetCurrentValue(0.0);
                DerivativeControl[i].SetCurrentValue(0.0);
                ControlSetpoints[i].SetCurrentValue(0.0);
                ControlOutputs[i].SetCurrentValue(0.0);
                ControlTrackBarOutputs[i].SetCurrentValue(0.0);

                // Values used in process model.
                rPrevMeas[i] = 0.0;
                rPrevContrOut[i] = 0.0;
                rPrevOut2[i] = 0.0;
                rNewMeas[i] = 0.0;
            }
            // Show reset on trackbars too.
            proportionalControlTrackBar.RTValue = 0;
            integralControlTrackBar.RTValue = 0;
            derivativeControlTrackBar.RTValue = 0;
            // A setpoint of 0 matches none of the schedule's 200/400/600/700 steps, so the
            // schedule stays halted, and timer1 copies 0 into the setpoint on the next tick.
            setpointTrackBar.RTValue = 0;
            outputControlTrackBar.RTValue = 0;
        }

        // Responds when user clicks the Reset Error button
        private void resetErrorTerm_Button_Click(System.Object sender, System.EventArgs e)
        {
            // Clears the error terms of all eight loops but leaves gains, setpoints and model
            // history as they are.
            for (int i = 0; i < 8; i++)
            {
                // Reset all control loops
                PIDControlLoops[i].RTResetErrorTerms();
            }
        }

        // Responds when user clicks select auto mode for control loops
        private void autoControl_Button_Click(System.Object sender, System.EventArgs e)
        {
            // Affects only the tuning channel; CalculatePIDValues checks each channel's flag on
            // every closed-loop tick.
            autoModeEnable[currentTuningChannel] = true;
        }

        // Responds when user clicks select manual mode for control loops
        private void manualControl_Button_Click(System.Object sender, System.EventArgs e)
        {
            // In manual mode the channel's output becomes ControlTrackBarOutputs, so the output
            // trackbar drives the process directly.
            autoModeEnable[currentTuningChannel] = false;
        }

        // Save image to a file
        public void SaveAsFile()
        {
            ChartView chartobj1 = this;

            // The default file name is the control's Name.
            String filename = Name;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
            sfd.FileName = filename;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                filename = sfd.FileName;
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
                String ext = fileInfo.Extension;
                // Upper-casing makes the extension check case-insensitive. .jpeg and .tif are
                // accepted too, though the filter lists only .JPG and .TIFF.
                ext = ext.ToUpper();

                System.Drawing.Imaging.ImageFormat format;
                // Any other extension, including none, is saved as BMP under the chosen name.
                if (ext == ".BMP")
                    format = System.Drawing.Imaging.ImageFormat.Bmp;
                else if ((ext == ".JPG") || (ext == ".JPEG"))
                    format = System.Drawing.Imaging.ImageFormat.Jpeg;
                else if (ext == ".GIF")
                    format = System.Drawing.Imaging.ImageFormat.Gif;
                else if ((ext == ".TIF") || (ext == ".TIFF"))
                    format = System.Drawing.Imaging.ImageFormat.Tiff;
                else if (ext == ".PNG")
                    format = System.Drawing.Imaging.ImageFormat.Png;
                else
                    format = System.Drawing.Imaging.ImageFormat.Bmp;


                // The chart is rendered into an image in the chosen format, then written to the
                // selected path; cancelling the dialog saves nothing.
                BufferedImage bufferedimage1 = new BufferedImage(chartobj1, format);
                bufferedimage1.Render();

                bufferedimage1.SaveImage(filename);
            }
        }

        /// <summary>
        /// Closed-loop step for all eight channels. Each channel first advances its model with last
        /// tick's output, then computes a new output from that measurement, so an output always
        /// acts one tick later.
        /// </summary>
        private void CalculatePIDValues()
        {
            double rMeas = 0.0;
            double rSetp = 0.0;
            // Calculate PID update for all control loops.
            for (int i = 0; i < 8; i++)
            {
                double rContrOut = ControlOutputs[i].CurrentValue;
                // The model input is the output written on the previous tick, or the manual value
                // copied there.
                rMeas = ProcessModel(i, rContrOut);
                PIDProcessItems[i].SetCurrentValue(rMeas);
                // In manual mode the PID is skipped, and the channel's output is taken from its
                // output trackbar value.
                if (autoModeEnable[i])
                {
                    rSetp = (double)ControlSetpoints[i].CurrentValue;
                    // RTCalcPID gets the measurement and setpoint; for channels other than the
                    // tuning one, the setpoint is 0.
                    rContrOut = PIDControlLoops[i].RTCalcPID(rMeas, rSetp);
                    ControlOutputs[i].SetCurrentValue(rContrOut);
                }
                else
                    ControlOutputs[i].SetCurrentValue(ControlTrackBarOutputs[i].CurrentValue);
            }
            // Only the tuning channel's output is mirrored onto the output trackbar, because that
            // is the one loop the trackbar panel is bound to. In manual mode the trackbar is the
            // user's, so it is left alone.
            if (autoModeEnable[currentTuningChannel])
                outputControlTrackBar.RTValue = ControlOutputs[currentTuningChannel].CurrentValue;
        }

        /// <summary>
        /// Discrete second-order process. Each call adds (u1/5 + u2/20 − 10) × samplePeriod to the
        /// measurement, where u1 and u2 are the outputs passed on the previous two calls, so the
        /// output passed now first matters on the next call. A steady output of 40 holds the
        /// measurement constant, since 40/5 + 40/20 = 10.
        /// </summary>
        private double ProcessModel(int channel, double rContrOut)
        {
            //
            // Second order system based on linear analog circuit.
            //
            double rOut = 0.0;

            // Example with both earlier outputs at 100 and samplePeriod 0.8: (20 + 5 − 10) × 0.8 =
            // 12, so the measurement rises by 12.
            rOut = rPrevContrOut[channel] / 5.0 + rPrevOut2[channel] / 20.0 - 10.0;
            rOut *= samplePeriod.CurrentValue;
            // Integrating: the measurement accumulates without bounds, so a zero output lets it
            // fall by 10 × samplePeriod per call indefinitely.
            rNewMeas[channel] = rPrevMeas[channel] + rOut;
            rPrevMeas[channel] = rNewMeas[channel];
            // History shift: the previous output moves to the two-back slot before the current one
            // is stored. Swapping these two lines would drop the two-back term.
            rPrevOut2[channel] = rPrevContrOut[channel];
            rPrevContrOut[channel] = rContrOut;

            // Returns the new measurement, which also stays in rPrevMeas for the next call.
            return (rNewMeas[channel]);
        }
    };
}
