/*
 * Simulates a treadmill exercise console on a chart view. Process variables hold pace, elevation,
 * heart rate, an ECG trace, per-tick and cumulative METS values, and stopwatch time, and panel
 * meters, scrolling plots and buttons show or drive them. The constructor only creates the timers,
 * so InitializeGraph must be called to create every process variable, build the charts, meters and
 * buttons bound to them, and start the timers. timer1 then reads pace and elevation, derives heart
 * rate and METS, keeps a running METS total, advances the stopwatch and retunes timer2, while
 * timer2 replays a fixed sample table as the ECG trace. Button handlers stop, reset, pause or
 * restart by writing the same fields and variables the timers read, a heart-rate alarm handler can
 * end the application, and SaveAsFile renders the view to an image file.
 */
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SyneVo {
    /// <summary>
    /// A ChartView subclass: everything it shows is added with AddChartObject, and all state lives
    /// in the fields below, shared by the Initialize methods, the two timer handlers and the button
    /// handlers.
    /// </summary>
    public class TreadmillUserControl1 : ChartView {
        /// <summary>
        /// Container that owns timer1 and timer2; it is created in InitializeComponent and disposed
        /// in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Incremented on every timer1 tick, before the design-mode check.
        /// </summary>
        private double count = 0;
        /// <summary>
        /// Latest ECG sample written by timer2_Tick; Reset sets it back to 0.
        /// </summary>
        private double heartECGValue = 0.0;
        /// <summary>
        /// Null until InitializeGraph creates it, so the ECG scroll graph can only be built after
        /// that.
        /// </summary>
        private RTProcessVar heartECG = null;
        /// <summary>
        /// Heart rate process variable; every alarm transition on it is delivered to
        /// heartRate_HighAlarm.
        /// </summary>
        private RTProcessVar heartRate = null;
        /// <summary>
        /// last heart rate recorded
        /// </summary>
        private double heartRateValue = 90.0;
        /// <summary>
        /// Copy of treadmillElevation's current value, reread from the variable at each timer1
        /// tick.
        /// </summary>
        private double treadmillElevationValue = 0.0;
        private RTProcessVar treadmillElevation = null;
        /// <summary>
        /// Copy of runnersPace's current value; InitializeGraph sets it to 3.0 and each timer1 tick
        /// rereads it.
        /// </summary>
        private double runnersPaceValue = 0.0;
        private RTProcessVar runnersPace = null;
        /// <summary>
        /// Per-tick METS value that timer1_Tick derives from the heart rate.
        /// </summary>
        private double METSValue = 0;
        private RTProcessVar METS = null;
        /// <summary>
        /// Running sum of METSValue, with one addition per timer1 tick; Stop, Reset and the
        /// emergency stop zero it.
        /// </summary>
        private double METSCumlativeValue = 0;
        private RTProcessVar METSCumlative = null;
        private RTProcessVar timeOfDay = null;
        private RTProcessVar stopWatch = null;
        /// <summary>
        /// Stopwatch times in milliseconds, taken as DateTime.Ticks / 10000 because a tick is 100
        /// ns; stopWatchStart is the reference point and stopWatchStop the latest reading.
        /// </summary>
        private long stopWatchStart = 0;
        private long stopWatchStop = 0;
        /// <summary>
        /// Elapsed milliseconds shown by the stopwatch meter; timer1 advances it only while
        /// stopWatchOn is true.
        /// </summary>
        private long stopWatchDuration = 0;
        /// <summary>
        /// Set by the stopwatch Reset button and cleared by the next Start/Stop press; that press
        /// restarts the count from zero only if it turns the stopwatch on.
        /// </summary>
        private bool stopWatchResetFlag = false;
        /// <summary>
        /// Starts true, so the stopwatch counts from the moment InitializeGraph records
        /// stopWatchStart.
        /// </summary>
        private bool stopWatchOn = true;


        /// <summary>
        /// Scroll frames and plots built by the two scroll-graph methods, each bound to the process
        /// variable it trends.
        /// </summary>
        private RTScrollFrame heartECGScrollFrame = null;
        private RTScrollFrame METSProfileScrollFrame = null;
        private RTSimpleSingleValuePlot heartECGPlot = null;
        private RTSimpleSingleValuePlot METSProfilePlot = null;

        /// <summary>
        /// The button type passed in decides toggle behavior. Start and Stop are selection buttons,
        /// Reset and the stopwatch buttons are momentary, and Pause is a toggle.
        /// </summary>
        private RTControlButton StartButton = new RTControlButton(RTControlButton.BUTTON_SELECTION);
        private RTControlButton StopButton = new RTControlButton(RTControlButton.BUTTON_SELECTION);
        private RTControlButton ResetButton = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
        private RTControlButton PauseButton = new RTControlButton(RTControlButton.BUTTON_TOGGLE);
        private RTControlButton StopWatchStartStop = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
        private RTControlButton StopWatchReset = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);

        /// <summary>
        /// InitializeLeftPanelMeters replaces both with configured trackbars; the handlers that
        /// zero pace and elevation act on whichever instances these fields hold.
        /// </summary>
        private RTControlTrackBar runnersPaceTrackbar = new RTControlTrackBar();
        private RTControlTrackBar treadmillElevationTrackbar = new RTControlTrackBar();

        /// <summary>
        /// Drives the heart-rate model and the stopwatch; its interval is 500 ms from
        /// InitializeComponent until InitializeGraph sets it from the timebase.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Feeds ECG samples; every timer1 tick recomputes its interval from the heart rate.
        /// </summary>
        private System.Windows.Forms.Timer timer2;

        /// <summary>
        /// Index into cardiogram; timer2_Tick increments it before reading, so the first sample
        /// used is index 1, and the modulo keeps it within 0 to 12.
        /// </summary>
        private int heartcounter = 0;
        /// <summary>
        /// Fixed 13-value pattern that timer2 replays in a loop as the ECG trace; its values, -0.5
        /// to 3.0, lie inside the ECG alarm limits of -1.0 and 4.0 set in InitializeGraph.
        /// </summary>
        double[] cardiogram = new double[] { 0.1, 0.2, 0.1, -0.5, 3.0, -0.3, 0.0, 0.2, 0.5, 0.2, 0.0, 0.0, 0.0 };
        /// <summary>
        /// Both are set to the current time again when the ECG graph is built, and that moment
        /// becomes the start of its time axis.
        /// </summary>
        ChartCalendar startTime = new ChartCalendar(DateTime.Now);
        ChartCalendar endTime = new ChartCalendar(DateTime.Now);


        /// <summary>
        /// Only creates the timers; chart content, process variables and timer start all come from
        /// InitializeGraph, which the owner must call.
        /// </summary>
        public TreadmillUserControl1() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        /// <summary>
        /// Builds the ECG trend: a time coordinate system 30 seconds wide and -1 to 4 high,
        /// matching heartECG's default display range, with border, frame, axes, dotted grids,
        /// labels, titles and a line plot fed from heartECG. It reads the heartECG field, so it
        /// only works after InitializeGraph has created that variable.
        /// </summary>
        private void InitializeHeartECGScrollGraph() {
            /* START HEART ECG */
            startTime = new ChartCalendar(DateTime.Now);
            endTime = new ChartCalendar(DateTime.Now);
            // The 30-second span sets the initial width of the time axis.
            endTime.Add(ChartCalendar.SECOND, 30);
            ChartAttribute ECGAttribute = new ChartAttribute(Color.Yellow, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            TimeCoordinates ecgCoordinateSystem = new TimeCoordinates(startTime, -1.0, endTime, 4);
            // Normalized placement in the view: x from 0.3 to 0.78, y from 0.50 to 0.75. The METS
            // graph uses the same x span with y from 0.12 to 0.37, so the two plot areas do not
            // overlap.
            ecgCoordinateSystem.SetGraphBorderDiagonal(0.3, 0.50, 0.78, 0.75);

            Background ecgborder = new Background(ecgCoordinateSystem, Background.FULL_BORDER, Color.Beige);
            AddChartObject(ecgborder);
            Background ecgframe = new Background(ecgCoordinateSystem, Background.FULL_FRAME, Color.Black);
            AddChartObject(ecgframe);

            TimeAxis xecgAxis = new TimeAxis(ecgCoordinateSystem, Axis.BOTTOM);
            xecgAxis.LineColor = Color.Black;
            AddChartObject(xecgAxis);
            LinearAxis yecgAxis = new LinearAxis(ecgCoordinateSystem, Axis.LEFT);
            yecgAxis.LineColor = Color.Black;
            AddChartObject(yecgAxis);

            Grid ecgGridx = new Grid(xecgAxis, yecgAxis, Grid.X_GRID, ChartObj.GRID_MAJOR);
            ecgGridx.SetColor(Color.White);
            ecgGridx.SetLineWidth(1.0);
            ecgGridx.SetLineStyle(System.Drawing.Drawing2D.DashStyle.Dot);
            AddChartObject(ecgGridx);
            Grid ecgGridy = new Grid(xecgAxis, yecgAxis, Grid.Y_GRID, ChartObj.GRID_MAJOR);
            ecgGridy.SetColor(Color.White);
            ecgGridy.SetLineWidth(1.0);
            ecgGridy.SetLineStyle(System.Drawing.Drawing2D.DashStyle.Dot);
            AddChartObject(ecgGridy);

            // A second axis of the left type, moved to the maximum of the x axis with ticks
            // pointing inward, gives a matching axis on the right edge of the plot area.
            LinearAxis y2ecgAxis = new LinearAxis(ecgCoordinateSystem, Axis.LEFT);
            y2ecgAxis.LineColor = Color.Black;
            y2ecgAxis.AxisTickDir = Axis.TICKINSIDE;
            y2ecgAxis.AxisIntercept = xecgAxis.AxisMax;
            AddChartObject(y2ecgAxis);

            TimeAxisLabels xecgLabels = new TimeAxisLabels(xecgAxis);
            xecgLabels.TextFont = Form1.font14Bold;
            AddChartObject(xecgLabels);
            NumericAxisLabels yecgLabels = new NumericAxisLabels(yecgAxis);
            yecgLabels.TextFont = Form1.font14Bold;
            AddChartObject(yecgLabels);

            // The scroll frame ties the coordinate system to heartECG so the time axis follows new
            // samples; the Y scale mode is automatic with a 1% rescale margin.
            heartECGScrollFrame = new RTScrollFrame(this, heartECG, ecgCoordinateSystem, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
            heartECGScrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_BACK;
            heartECGScrollFrame.ScrollRescaleMargin = 0.01;
            AddChartObject(heartECGScrollFrame);

            // The line plot is created with no dataset; the RTSimpleSingleValuePlot that wraps it
            // is given heartECG as its source.
            SimpleLinePlot linePlot = new SimpleLinePlot(ecgCoordinateSystem, null, ECGAttribute);
            linePlot.SetFastClipMode(ChartPlot.NORMAL_CLIPPING);
            heartECGPlot = new RTSimpleSingleValuePlot(ecgCoordinateSystem, linePlot, heartECG);
            AddChartObject(heartECGPlot);

            ChartTitle PlotTitle = new ChartTitle(ecgCoordinateSystem, Form1.font18Bold, "Heart ECG", ChartTitle.TOP, ChartTitle.CENTERX);
            AddChartObject(PlotTitle);

            ChartTitle instrumentTitle = new ChartTitle(ecgCoordinateSystem, Form1.font18Bold, "Northwind Treadmill", ChartTitle.BOTTOM, ChartObj.CENTER_GRAPH);
            AddChartObject(instrumentTitle);

            ChartText copyrightString = new ChartText(ecgCoordinateSystem, Form1.font8, "Copyright Northwind Inc., 2009",
                                                0.0, 1.0, ChartText.CSWIDTH);
            copyrightString.XJust = ChartText.LEFT;
            copyrightString.YJust = ChartText.TOP;

            AddChartObject(copyrightString);
            /* END HEART ECG TRENDING */
        }

        /// <summary>
        /// Builds the METS trend the same way as the ECG graph: 30 seconds wide starting now, y
        /// from 0, and bars fed from the METS variable. It must run after InitializeGraph creates
        /// METS.
        /// </summary>
        private void InitializeMETSScrollGraph() {
            /* START METS PROFILE */
            ChartCalendar profilestartTime = new ChartCalendar(DateTime.Now);
            ChartCalendar profileendTime = new ChartCalendar(DateTime.Now);
            profileendTime.Add(ChartCalendar.SECOND, 30);
            ChartAttribute METSProfileAttribute = new ChartAttribute(Color.Yellow, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Yellow);
            TimeCoordinates METSProfileCoordinateSystem = new TimeCoordinates(profilestartTime, 0.0, profileendTime, 4);
            METSProfileCoordinateSystem.SetGraphBorderDiagonal(0.3, 0.12, 0.78, 0.37);

            // draW graph borders and axies
            Background profileframe = new Background(METSProfileCoordinateSystem, Background.FULL_FRAME, Color.Black);
            AddChartObject(profileframe);

            TimeAxis xprofilecoordAxis = new TimeAxis(METSProfileCoordinateSystem);
            xprofilecoordAxis.LineColor = Color.Black;
            AddChartObject(xprofilecoordAxis);
            LinearAxis yprofilecoordAxis = new LinearAxis(METSProfileCoordinateSystem, Axis.LEFT);
            yprofilecoordAxis.LineColor = Color.Black;
            AddChartObject(yprofilecoordAxis);

            Grid profileGridx = new Grid(xprofilecoordAxis, yprofilecoordAxis, Grid.X_GRID, ChartObj.GRID_MAJOR);
            profileGridx.SetColor(Color.White);
            profileGridx.SetLineWidth(1.0);
            profileGridx.SetLineStyle(System.Drawing.Drawing2D.DashStyle.Dot);
            AddChartObject(profileGridx);
            Grid profileGridy = new Grid(xprofilecoordAxis, yprofilecoordAxis, Grid.Y_GRID, ChartObj.GRID_MAJOR);
            profileGridy.SetColor(Color.White);
            profileGridy.SetLineWidth(1.0);
            profileGridy.SetLineStyle(System.Drawing.Drawing2D.DashStyle.Dot);
            AddChartObject(profileGridy);

            LinearAxis y2profilecoordAxis = new LinearAxis(METSProfileCoordinateSystem, Axis.LEFT);
            y2profilecoordAxis.LineColor = Color.Black;
            y2profilecoordAxis.AxisTickDir = Axis.TICKINSIDE;
            y2profilecoordAxis.AxisIntercept = xprofilecoordAxis.AxisMax;
            AddChartObject(y2profilecoordAxis);

            TimeAxisLabels xprofileLabels = new TimeAxisLabels(xprofilecoordAxis);
            xprofileLabels.TextFont = Form1.font14Bold;
            AddChartObject(xprofileLabels);
            NumericAxisLabels yprofileLabels = new NumericAxisLabels(yprofilecoordAxis);
            yprofileLabels.TextFont = Form1.font14Bold;
            AddChartObject(yprofileLabels);


            METSProfileScrollFrame = new RTScrollFrame(this, METS, METSProfileCoordinateSystem, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
            METSProfileScrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_BACK;
            METSProfileScrollFrame.ScrollRescaleMargin = 0.01;
            AddChartObject(METSProfileScrollFrame);

            // Bar width is 40% of timer1's period, converted to calendar units. At this point
            // timer1.Interval still holds 500 ms from InitializeComponent, because InitializeGraph
            // sets the timebase interval only after building the graphs: 0.4 * 500 / 1000 = 0.2
            // seconds. The bars keep that width even if the interval changes later.
            double barwidth = ChartCalendar.GetCalendarWidthValue(ChartCalendar.SECOND, 0.4 * ((double)timer1.Interval) / 1000.0);

            // Bars are centered on each sample time with a base at 0.0, so a METS value of 0 draws
            // no height.
            SimpleBarPlot barPlot = new SimpleBarPlot(METSProfileCoordinateSystem, null, barwidth, 0.0, METSProfileAttribute, SimpleBarPlot.CENTERED_BAR);
            barPlot.SetFastClipMode(ChartPlot.NORMAL_CLIPPING);
            METSProfilePlot = new RTSimpleSingleValuePlot(METSProfileCoordinateSystem, barPlot, METS);
            AddChartObject(METSProfilePlot);

            ChartTitle PlotTitle = new ChartTitle(METSProfileCoordinateSystem, Form1.font14Bold, "Course Difficulty", ChartTitle.TOP, ChartTitle.CENTERX);
            AddChartObject(PlotTitle);
            /* END METS PROFILE */
        }


        /// <summary>
        /// Builds the Start, Stop, Reset and Pause buttons in a four-column, one-row form control
        /// grid, all routed to selector_Button_Click. The buttons are fields, so calling this
        /// method twice would attach a second Click handler to each of them.
        /// </summary>
        public void InitializeStartStopButtonControls() {
            Font selectorControlFont = Form1.font10Bold;

            /* START STOP BUTTONS */
            CartesianCoordinates controlButtonsCoordinateSystem = new CartesianCoordinates(0, 0, 1, 1);
            controlButtonsCoordinateSystem.SetGraphBorderDiagonal(0.010, 0.825, 0.30, 0.98);
            // Create the panel meter border
            ChartAttribute controlButtonsBorderAttribute = new ChartAttribute(Color.Black, 5.0, DashStyle.Solid, Color.LightBlue);
            ArrayList controlButtonsControlArray = new ArrayList();

            StartButton.ButtonUncheckedText = "Start";
            StartButton.Click += new System.EventHandler(this.selector_Button_Click);
            StartButton.ButtonUncheckedTextColor = Color.Black;
            StartButton.ButtonCheckedTextColor = Color.Black;
            StartButton.ButtonFont = selectorControlFont;
            // Start is checked at first, matching the timers that InitializeGraph turns on at run
            // time.
            StartButton.ButtonChecked = true;
            controlButtonsControlArray.Add(StartButton);

            StopButton.ButtonUncheckedText = "Stop";
            StopButton.Click += new System.EventHandler(this.selector_Button_Click);
            StopButton.ButtonFont = selectorControlFont;
            StopButton.ButtonChecked = false;
            controlButtonsControlArray.Add(StopButton);

            ResetButton.ButtonUncheckedText = "Reset";
            ResetButton.Click += new System.EventHandler(this.selector_Button_Click);
            ResetButton.ButtonFont = selectorControlFont;
            ResetButton.ButtonChecked = false;
            controlButtonsControlArray.Add(ResetButton);

            PauseButton.ButtonUncheckedText = "Pause";
            PauseButton.Click += new System.EventHandler(this.selector_Button_Click);
            PauseButton.ButtonFont = selectorControlFont;
            PauseButton.ButtonChecked = false;
            controlButtonsControlArray.Add(PauseButton);

            // Create a form control grid to contain all the selector buttons
            int numcolumns = 4;
            int numrows = 1;
            RTFormControlGrid selectorButtonControlGrid = new RTFormControlGrid(controlButtonsCoordinateSystem, //Working coordinates reference
                    null, // RTDataset reference
                    controlButtonsControlArray, // Control array
                    numcolumns, //Number of columns in the grid
                    numrows, // Number of rows in the grid
                    controlButtonsBorderAttribute); // attributes of the panelmeter frame
            selectorButtonControlGrid.CellRowMargin = 0.1;
            selectorButtonControlGrid.CellColumnMargin = 0.0;

            // The grid's template panel meter frames the cells, so turning on the 3D frame here
            // applies to the buttons in the grid.
            RTPanelMeter selectorGridPanelMeterTemplate = (RTPanelMeter)selectorButtonControlGrid.FormControlTemplate;
            selectorGridPanelMeterTemplate.Frame3DEnable = true;

            AddChartObject(selectorButtonControlGrid);

            /* END START STOP BUTTONS */

            /* START RUN PARAMETERS */
            ArrayList editsetpointControlArray = new ArrayList();
            ChartAttribute knobControlAttribute = new ChartAttribute(Color.LightGreen, 5.0, DashStyle.Solid, Color.LightGreen);
            CartesianCoordinates editsetpointcoordinates = new CartesianCoordinates(0, 0, 1, 1);
            editsetpointcoordinates.SetGraphBorderDiagonal(0.210, 0.65, 0.4, 0.98);


            /* END RUN PARAMETERS */
        }

        /// <summary>
        /// Builds the two vertical setpoint trackbars on the left for pace and elevation, both
        /// constructed with a 0 to 15 range. Each sits in a form-control panel meter bound to its
        /// process variable, with a one-decimal numeric readout to its right and the variable's tag
        /// name above that readout.
        /// </summary>
        public void InitializeLeftPanelMeters() {
            Font numberControlFont = Form1.font64Numeric;
            Font meterControlFont = Form1.font12Bold;


            /* START SPEED PANELS */
            /* START SPEED SETPOINT TRACKBAR */
            CartesianCoordinates speedpanelMeterCoordinateSystem1 = new CartesianCoordinates(0, 0, 1, 1);
            speedpanelMeterCoordinateSystem1.SetGraphBorderDiagonal(0.01, 0.12, 0.06, 0.3);

            // Create the panel meter border
            ChartAttribute speedpanelMeterBorderAttribute = new ChartAttribute(Color.LightBlue, 7, DashStyle.Solid, Color.Blue);
            // Create the slider knob control see doc for other control types
            runnersPaceTrackbar = new RTControlTrackBar(0.0, 15.0, 0.1, 1.0, 1.0);
            // Create the panel meter foram object
            // Creating the slider object in the form object inherits the min and max limits from the slider
            runnersPaceTrackbar.Orientation = System.Windows.Forms.Orientation.Vertical;

            // The initial pace of 3.0 matches runnersPaceValue in InitializeGraph and the value
            // that unpausing restores.
            runnersPaceTrackbar.RTValue = 3.0;


            RTFormControlPanelMeter speedPanelMeter1 = new RTFormControlPanelMeter(speedpanelMeterCoordinateSystem1,
            runnersPaceTrackbar, speedpanelMeterBorderAttribute);

            // No code in this class writes runnersPace after InitializeGraph; trackbar changes
            // reach it through this binding, and timer1_Tick reads them from
            // runnersPace.CurrentValue.
            speedPanelMeter1.RTDataSource = runnersPace;

            speedPanelMeter1.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
            speedPanelMeter1.SetLocation(0, 0, ChartObj.ABSOLUTE);
            speedPanelMeter1.FormControlSize = new Dimension(1.0, 1.0);
            // Create a numeric readout panel meter
            ChartAttribute numberattribute = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);

            // Numeric readout placed to the right of the trackbar panel and attached to it with
            // AddPanelMeter; DecimalPos 1 shows one decimal place.
            RTNumericPanelMeter speedMeter1 = new RTNumericPanelMeter(speedpanelMeterCoordinateSystem1, runnersPace, numberattribute);

            speedMeter1.NumericTemplate.TextFont = numberControlFont;
            speedMeter1.NumericTemplate.DecimalPos = 1;
            speedMeter1.PanelMeterPosition = RTPanelMeter.PositionReferenceRight;
            speedMeter1.SetPositionReference(speedPanelMeter1);
            speedPanelMeter1.AddPanelMeter(speedMeter1);
            // Create a string to display the label

            ChartAttribute transLabelAttribute = new ChartAttribute(Color.Beige, 0.0, DashStyle.Solid, Color.Beige);

            // STRING_TAG_NAME shows the variable's tag, here "Pace (mph)", placed above the
            // readout.
            RTStringPanelMeter speedString1 = new RTStringPanelMeter(speedpanelMeterCoordinateSystem1, runnersPace, transLabelAttribute, RTStringPanelMeter.STRING_TAG_NAME);

            speedString1.SetPositionReference(speedMeter1);
            speedString1.StringTemplate.TextFont = meterControlFont;
            speedString1.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
            speedString1.TextColor = Color.Black;

            speedPanelMeter1.AddPanelMeter(speedString1);

            runnersPaceTrackbar.RTValue = 3.0;
            AddChartObject(speedPanelMeter1);
            /* END SPEED SETPOINT TRACKBAR */

            /* START ELEVATION SETPOINT TRACKBAR */
            CartesianCoordinates elevationPanelMeterCoordinateSystem = new CartesianCoordinates(0, 0, 1, 1);
            elevationPanelMeterCoordinateSystem.SetGraphBorderDiagonal(0.01, 0.41, 0.06, 0.59);

            // Same construction as the pace trackbar, starting at 0 to match
            // treadmillElevationValue; it reuses the pace panel's border and readout attributes.
            treadmillElevationTrackbar = new RTControlTrackBar(0.0, 15.0, 0.1, 1.0, 1.0);
            // Create the panel meter foram object
            // Creating the slider object in the form object inherits the min and max limits from the slider
            treadmillElevationTrackbar.Orientation = System.Windows.Forms.Orientation.Vertical;

            treadmillElevationTrackbar.RTValue = 0;


            RTFormControlPanelMeter elevationPanelMeter = new RTFormControlPanelMeter(elevationPanelMeterCoordinateSystem,
            treadmillElevationTrackbar, speedpanelMeterBorderAttribute);

            elevationPanelMeter.RTDataSource = treadmillElevation;

            elevationPanelMeter.SetLocation(0, 0);
            elevationPanelMeter.FormControlSize = new Dimension(1.0, 1.0);

            RTNumericPanelMeter elevationMeter = new RTNumericPanelMeter(elevationPanelMeterCoordinateSystem, treadmillElevation, numberattribute);

            elevationMeter.NumericTemplate.TextFont = numberControlFont;
            elevationMeter.NumericTemplate.DecimalPos = 1;
            elevationMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceRight;
            elevationMeter.SetPositionReference(elevationPanelMeter);
            elevationPanelMeter.AddPanelMeter(elevationMeter);

            RTStringPanelMeter elevationString = new RTStringPanelMeter(elevationPanelMeterCoordinateSystem, treadmillElevation, transLabelAttribute, RTStringPanelMeter.STRING_TAG_NAME);

            elevationString.SetPositionReference(elevationMeter);
            elevationString.StringTemplate.TextFont = meterControlFont;
            elevationString.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
            elevationString.TextColor = Color.Black;

            elevationPanelMeter.AddPanelMeter(elevationString);
            AddChartObject(elevationPanelMeter);
            /* END ELEVATION SETPOINT TRACKBAR */

            /* END SPEED PANELS */
        }

        /// <summary>
        /// Builds the stopwatch Start/Stop and Reset buttons in a one-column, two-row grid. Each
        /// has its own handler, and those handlers only change the stopwatch fields that
        /// timer1_Tick reads.
        /// </summary>
        public void InitializeStopWatchButtons() {
            ChartAttribute boxbordera = new ChartAttribute(Color.White, 3, DashStyle.Solid, Color.Coral);
            ArrayList controlButtonsControlArray = new ArrayList();

            StopWatchStartStop.ButtonUncheckedText = "Start/Stop";
            StopWatchStartStop.Click += new System.EventHandler(this.stopWatchStartStop_Button_Click);
            StopWatchStartStop.ButtonFont = Form1.font10Bold;
            StopWatchStartStop.ButtonChecked = false;
            controlButtonsControlArray.Add(StopWatchStartStop);

            StopWatchReset.ButtonUncheckedText = "Reset";
            StopWatchReset.Click += new System.EventHandler(this.stopWatchReset_Button_Click);
            StopWatchReset.ButtonFont = Form1.font10Bold;
            StopWatchReset.ButtonChecked = false;
            controlButtonsControlArray.Add(StopWatchReset);

            int numcolumns = 1;
            int numrows = 2;
            CartesianCoordinates stopWatchButtonscoordinates = new CartesianCoordinates(0, 0, 1, 1);
            stopWatchButtonscoordinates.SetGraphBorderDiagonal(0.74, 0.86, 0.84, 0.96);
            RTFormControlGrid stopWatchButtonGrid = new RTFormControlGrid(stopWatchButtonscoordinates, //Working coordinates reference
                    null,
                    controlButtonsControlArray, // Data Object
                    numcolumns, //Number of columns in the grid
                    numrows, // Number of rows in the grid
                    boxbordera); // attributes of the panelmeter frame
            stopWatchButtonGrid.CellRowMargin = 0.0;
            stopWatchButtonGrid.CellColumnMargin = 0.05;

            RTPanelMeter gridPanelMeterTemplate = (RTPanelMeter)stopWatchButtonGrid.FormControlTemplate;
            gridPanelMeterTemplate.Frame3DEnable = true;
            AddChartObject(stopWatchButtonGrid);
        }

        /// <summary>
        /// Shows stopWatch as HH:MM:SS in a large numeric font centered in its panel, with the
        /// variable's tag name below. Alarm colouring is off, and stopWatch has no alarms attached.
        /// </summary>
        public void InitializeStopWatchPanelMeter() {
            ChartView myChartView = this;

            CartesianCoordinates stopWatchpanelMeterCoordinateSystem = new CartesianCoordinates(0, 0, 1, 1);
            stopWatchpanelMeterCoordinateSystem.SetGraphBorderDiagonal(0.51, 0.85, 0.76, 0.96);

            // Create the panel meter border
            ChartAttribute moattribute1 = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);

            // Create a numeric readout panel meter
            RTTimePanelMeter stopWatchtimeMeter = new RTTimePanelMeter(stopWatchpanelMeterCoordinateSystem, stopWatch, moattribute1);
            stopWatchtimeMeter.PanelMeterPosition = RTPanelMeter.PositionPanelCenter;
            stopWatchtimeMeter.TimeTemplate.TextFont = Form1.font36Numeric;
            stopWatchtimeMeter.TimeTemplate.TimeFormat = ChartTimeLabel.HHMMSS;
            stopWatchtimeMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            myChartView.AddChartObject(stopWatchtimeMeter);

            // Create a text string
            ChartAttribute stopWatchLabel1 = new ChartAttribute(Color.Beige, 0, DashStyle.Solid, Color.Beige);
            RTStringPanelMeter stopWatchString = new RTStringPanelMeter(stopWatchpanelMeterCoordinateSystem, stopWatch, stopWatchLabel1, RTStringPanelMeter.STRING_TAG_NAME);
            stopWatchString.StringTemplate.TextFont = Form1.font10;
            stopWatchString.PanelMeterPosition = RTPanelMeter.PositionReferenceBottom;
            stopWatchString.SetPositionReference(stopWatchtimeMeter);
            stopWatchString.TextColor = Color.Black;

            myChartView.AddChartObject(stopWatchString);
        }

        /// <summary>
        /// Same layout as the stopwatch readout, bound to timeOfDay and placed further left; only
        /// the variable and the position differ.
        /// </summary>
        public void InitializeTimeOfDayPanelMeter() {
            ChartView myChartView = this;

            CartesianCoordinates stopWatchpanelMeterCoordinateSystem = new CartesianCoordinates(0, 0, 1, 1);
            stopWatchpanelMeterCoordinateSystem.SetGraphBorderDiagonal(0.30, 0.85, 0.55, 0.96);

            // Create the panel meter border
            ChartAttribute moattribute1 = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);

            // Create a numeric readout panel meter
            RTTimePanelMeter stopWatchtimeMeter = new RTTimePanelMeter(stopWatchpanelMeterCoordinateSystem, timeOfDay, moattribute1);
            stopWatchtimeMeter.PanelMeterPosition = RTPanelMeter.PositionPanelCenter;
            stopWatchtimeMeter.TimeTemplate.TextFont = Form1.font36Numeric;
            stopWatchtimeMeter.TimeTemplate.TimeFormat = ChartTimeLabel.HHMMSS;
            stopWatchtimeMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            myChartView.AddChartObject(stopWatchtimeMeter);

            // Create a text string
            ChartAttribute stopWatchLabel1 = new ChartAttribute(Color.Beige, 0, DashStyle.Solid, Color.Beige);
            RTStringPanelMeter stopWatchString = new RTStringPanelMeter(stopWatchpanelMeterCoordinateSystem, timeOfDay, stopWatchLabel1, RTStringPanelMeter.STRING_TAG_NAME);
            stopWatchString.StringTemplate.TextFont = Form1.font10;
            stopWatchString.PanelMeterPosition = RTPanelMeter.PositionReferenceBottom;
            stopWatchString.SetPositionReference(stopWatchtimeMeter);
            stopWatchString.TextColor = Color.Black;
            myChartView.AddChartObject(stopWatchString);
        }

        /// <summary>
        /// Places two large whole-number readouts near the right edge, each with its tag name above
        /// it: the METS running total at relative position (0.81, 0.30) and heart rate at (0.81,
        /// 0.60). Both coordinate systems span the whole view, so these positions are fractions of
        /// the control.
        /// </summary>
        public void InitializeRightPanelMeters() {
            Font numberControlFont = Form1.font64Numeric;
            Font meterControlFont = Form1.font12Bold;



            /* START HEART RATE DISPLAY */
            ChartView myChartView = this;

            CartesianCoordinates metspanelMeterCoordinateSystem1 = new CartesianCoordinates(0, 0, 1, 1);
            metspanelMeterCoordinateSystem1.SetGraphBorderDiagonal(0, 0, 1, 1);

            ChartAttribute m3attribute = new ChartAttribute(Color.LightBlue, 7, DashStyle.Solid, Color.LightBlue);

            // Create the panel meter border
            ChartAttribute moattribute1 = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);

            // Create a numeric readout panel meter

            RTNumericPanelMeter metsMeter1 = new RTNumericPanelMeter(metspanelMeterCoordinateSystem1, METSCumlative, moattribute1);

            metsMeter1.NumericTemplate.TextFont = numberControlFont;
            // With DecimalPos 0, the running total shows no decimals, even though it grows by
            // fractions such as 0.5 per tick.
            metsMeter1.NumericTemplate.DecimalPos = 0;

            metsMeter1.PanelMeterPosition = RTPanelMeter.PositionUserLocation;

            metsMeter1.SetLocation(0.81, 0.30, ChartObj.RELATIVE);

            myChartView.AddChartObject(metsMeter1);

            // Create a text string
            ChartAttribute metsLabel1 = new ChartAttribute(Color.Beige, 0, DashStyle.Solid, Color.Beige);
            RTStringPanelMeter metsString = new RTStringPanelMeter(metspanelMeterCoordinateSystem1, METSCumlative, metsLabel1, RTStringPanelMeter.STRING_TAG_NAME);
            metsString.SetPositionReference(metsMeter1);
            metsString.StringTemplate.TextFont = meterControlFont;
            metsString.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
            metsString.TextColor = Color.Black;

            myChartView.AddChartObject(metsString);


            CartesianCoordinates hrpanelMeterCoordinateSystem1 = new CartesianCoordinates(0, 0, 1, 1);
            hrpanelMeterCoordinateSystem1.SetGraphBorderDiagonal(0, 0, 1, 1);

            // Create a numeric readout panel meter
            RTNumericPanelMeter hrMeter1 = new RTNumericPanelMeter(hrpanelMeterCoordinateSystem1, heartRate, moattribute1);

            hrMeter1.NumericTemplate.TextFont = numberControlFont;
            hrMeter1.NumericTemplate.DecimalPos = 0;

            hrMeter1.PanelMeterPosition = RTPanelMeter.PositionUserLocation;

            hrMeter1.SetLocation(0.81, 0.60, ChartObj.RELATIVE);

            myChartView.AddChartObject(hrMeter1);

            // Create a string to display the label
            RTStringPanelMeter hrString = new RTStringPanelMeter(hrpanelMeterCoordinateSystem1, heartRate, metsLabel1, RTStringPanelMeter.STRING_TAG_NAME);
            hrString.SetPositionReference(hrMeter1);
            hrString.StringTemplate.TextFont = meterControlFont;
            hrString.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
            hrString.TextColor = Color.Black;

            myChartView.AddChartObject(hrString);
            /* END HEART RATE DISPLAY */
        }

        /// <summary>
        /// Builds a large red STOP button in its own panel meter at the top right. The button is a
        /// local object, so its Click handler, EmergencyStop_Button_Click, is the only path to it.
        /// </summary>
        public void InitializeEmergencyStopButton() {

            Font emergencyButtonFont = Form1.font24Bold;

            /* START EMERGENCY STOP BUTTON */
            RTControlButton emergencyStopButton = new RTControlButton();
            emergencyStopButton.ButtonUncheckedText = "STOP";
            emergencyStopButton.ButtonUncheckedColor = Color.Red;
            emergencyStopButton.ButtonFont = emergencyButtonFont;
            emergencyStopButton.Click += new System.EventHandler(this.EmergencyStop_Button_Click);

            CartesianCoordinates limitButtoncoordinates = new CartesianCoordinates(0, 0, 1, 1);
            limitButtoncoordinates.SetGraphBorderDiagonal(0.86, 0.75, 0.99, 0.96);
            ChartAttribute limitButtonAttribute = new ChartAttribute(Color.White, 7, DashStyle.Solid, Color.Red);

            RTFormControlPanelMeter limitButton = new RTFormControlPanelMeter(limitButtoncoordinates,
            emergencyStopButton, limitButtonAttribute);

            limitButton.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
            limitButton.SetLocation(0, 0);
            AddChartObject(limitButton);
            /* END EMERGENCY STOP BUTTON */
        }

        /// <summary>
        /// Creates every process variable with its limits and alarms, then builds all chart parts,
        /// then starts the timers. The variables must exist first, because each Initialize method
        /// binds plots and meters to the fields as they stand at that moment. timebase is in
        /// milliseconds and only sets the timer intervals.
        /// </summary>
        public void InitializeGraph(int timebase) {
            // This one attribute object is shared by all the process variables below.
            ChartAttribute ECGAttribute = new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green);

            // Alarm limits: ECG below -1.0 or above 4.0, heart rate below 30 or above 160, pace
            // below 2 or above 10.
            RTAlarm lowECGAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, -1.0);

            lowECGAlarm.AlarmMessage = "Low Heart ECG";
            lowECGAlarm.AlarmSymbolColor = Color.Blue;
            lowECGAlarm.AlarmTextColor = Color.Blue;
            RTAlarm highECGAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 4.0);
            highECGAlarm.AlarmMessage = "High Heart ECG";
            highECGAlarm.AlarmSymbolColor = Color.Red;
            highECGAlarm.AlarmTextColor = Color.Red;
            RTAlarm lowheartRateAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 30.0);
            lowheartRateAlarm.AlarmMessage = "Low Heart Rate";
            lowheartRateAlarm.AlarmSymbolColor = Color.Blue;
            lowheartRateAlarm.AlarmTextColor = Color.Blue;
            RTAlarm highheartRateAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 160.0);
            highheartRateAlarm.AlarmMessage = "High Heart Rate";
            highheartRateAlarm.AlarmSymbolColor = Color.Red;
            highheartRateAlarm.AlarmTextColor = Color.Red;

            RTAlarm lowPaceAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 2.0);

            lowPaceAlarm.AlarmMessage = "Low Pace";
            lowPaceAlarm.AlarmSymbolColor = Color.Blue;
            lowPaceAlarm.AlarmTextColor = Color.Blue;
            RTAlarm highPaceAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 10.0);
            highPaceAlarm.AlarmMessage = "High Pace";
            highPaceAlarm.AlarmSymbolColor = Color.Red;
            highPaceAlarm.AlarmTextColor = Color.Red;


            /* PROCESS OBJECT VARIABLES */
            heartECG = new RTProcessVar("ECG", ECGAttribute);
            // The allowed range of -5 to 10 is wider than the default display range of -1 to 4,
            // which the ECG graph's axis also uses.
            heartECG.MinimumValue = -5.0;
            heartECG.MaximumValue = 10.0;
            heartECG.DefaultMinimumDisplayValue = -1.0;
            heartECG.DefaultMaximumDisplayValue = 4.0;
            heartECG.AddAlarm(lowECGAlarm);
            heartECG.AddAlarm(highECGAlarm);

            // Only heartECG and METS turn on dataset updates with auto-truncation; they are the
            // two variables drawn as scrolling trends, and Reset clears their datasets with
            // ResetBuffer.
            heartECG.DatasetEnableUpdate = true;
            heartECG.AutoTruncateDataset = true;

            heartECG.SetCurrentValue(heartECGValue);

            heartRate = new RTProcessVar("Heart Rate", ECGAttribute);
            heartRate.MinimumValue = 0.0;
            heartRate.MaximumValue = 300.0;
            heartRate.DefaultMinimumDisplayValue = 0.0;
            heartRate.DefaultMaximumDisplayValue = 200.0;
            heartRate.AddAlarm(lowheartRateAlarm);
            heartRate.AddAlarm(highheartRateAlarm);
            // Alarm transition events are turned on only for heartRate, and every transition, low
            // or high, goes to heartRate_HighAlarm.
            heartRate.AlarmTransitionEventEnable = true;
            heartRate.AlarmTransitionEventHandler += new RTAlarmEventDelegate(heartRate_HighAlarm);
            // Starts at 90, the same value timer1 derives from the default pace of 3 and elevation
            // of 0.
            heartRate.SetCurrentValue(heartRateValue);


            treadmillElevation = new RTProcessVar("Elevation %", ECGAttribute);
            treadmillElevation.MinimumValue = 0.0;
            treadmillElevation.MaximumValue = 15.0;
            treadmillElevation.DefaultMinimumDisplayValue = 0.0;
            treadmillElevation.DefaultMaximumDisplayValue = 15.0;
            treadmillElevation.AddAlarm(lowPaceAlarm);
            treadmillElevation.AddAlarm(highPaceAlarm);


            treadmillElevation.SetCurrentValue(treadmillElevationValue);

            // Set to 3.0 so the variable starts at the pace trackbar's initial value.
            runnersPaceValue = 3.0;
            runnersPace = new RTProcessVar("Pace (mph)", ECGAttribute);
            runnersPace.MinimumValue = 0.0;
            runnersPace.MaximumValue = 20.0;
            runnersPace.DefaultMinimumDisplayValue = 0.0;
            runnersPace.DefaultMaximumDisplayValue = 15.0;
            runnersPace.AddAlarm(lowPaceAlarm);
            runnersPace.AddAlarm(highPaceAlarm);
            runnersPace.SetCurrentValue(runnersPaceValue);

            METSValue = 0;
            METS = new RTProcessVar("METS", ECGAttribute);
            METS.ShortDescription = "Metabolic Equivalents";
            METS.MinimumValue = 0.0;
            METS.MaximumValue = 100.0;
            METS.DefaultMinimumDisplayValue = 0.0;
            METS.DefaultMaximumDisplayValue = 100.0;
            METS.DatasetEnableUpdate = true;
            METS.AutoTruncateDataset = true;
            METS.SetCurrentValue(METSValue);

            // The 0 to 9999 limit is wide because this total only grows while the timers run.
            METSCumlativeValue = 0;
            METSCumlative = new RTProcessVar("METS Cumlative", ECGAttribute);
            METSCumlative.MinimumValue = 0.0;
            METSCumlative.MaximumValue = 9999;
            METSCumlative.DefaultMinimumDisplayValue = 0.0;
            METSCumlative.DefaultMaximumDisplayValue = 999;
            METSCumlative.SetCurrentValue(METSCumlativeValue);

            // timer
            timeOfDay = new RTProcessVar("Current Time", ECGAttribute);
            // timeOfDay is set to 0.0 here and again on every timer1 tick.
            timeOfDay.SetCurrentValue(0.0);
            DateTime now = DateTime.Now;
            // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds; this is the
            // stopwatch's zero point, taken before the timers start.
            stopWatchStart = now.Ticks / 10000;
            stopWatchDuration = 0;
            stopWatch = new RTProcessVar("Stop Watch", ECGAttribute);
            stopWatch.SetCurrentValue((double)stopWatchDuration, 0.0);

            // These calls must follow the variable creation above, since each binds chart objects
            // to those fields.
            InitializeHeartECGScrollGraph();
            InitializeMETSScrollGraph();

            InitializeStartStopButtonControls();
            InitializeLeftPanelMeters();


            InitializeStopWatchButtons();
            InitializeStopWatchPanelMeter();
            InitializeTimeOfDayPanelMeter();

            InitializeRightPanelMeters();
            InitializeEmergencyStopButton();


            // enable the timer
            if (IsDesignMode == false) {
                this.timer1.Enabled = true;
                this.timer1.Interval = Math.Max(timebase / 2, 500);
                this.timer2.Enabled = true;
                this.timer2.Interval = Math.Max(timebase / 10, 100);
            }
            else {
                this.timer1.Enabled = false;
                this.timer2.Enabled = false;

            }
        }
        #region button handlers
        private void heart_Rate_Button_Click(object sender, System.EventArgs e) {
            RTControlButton button = (RTControlButton)sender;
        }

        /// <summary>
        /// Halts both timers and zeroes pace, elevation, METS, the running total and the displayed
        /// stopwatch duration. Heart rate keeps its last value and stopWatchStart is left as it is.
        /// Only the Start button turns the timers back on.
        /// </summary>
        private void EmergencyStop_Button_Click(object sender, System.EventArgs e) {
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;

            runnersPaceTrackbar.RTValue = 0.0;
            treadmillElevationTrackbar.RTValue = 0.0;
            METSValue = 0.0;
            METS.SetCurrentValue(METSValue);
            METSCumlativeValue = 0.0;
            METSCumlative.SetCurrentValue(METSCumlativeValue);
            stopWatchDuration = 0;
            stopWatch.SetCurrentValue((double)stopWatchDuration, 0.0);
        }

        /// <summary>
        /// Shared handler for Start, Stop, Reset and Pause. It picks a branch by comparing the
        /// sender by reference with the button fields, and redraws the view after any branch.
        /// </summary>
        private void selector_Button_Click(object sender, System.EventArgs e) {
            RTControlButton button = (RTControlButton)sender;

            if (button == StartButton) {
                // Start only re-enables the timers; values stay as the last Stop, Reset or
                // emergency stop left them.
                this.timer1.Enabled = true;
                this.timer2.Enabled = true;
            }
            else if (button == StopButton) {
                this.timer1.Enabled = false;
                this.timer2.Enabled = false;

                runnersPaceTrackbar.RTValue = 0.0;
                treadmillElevationTrackbar.RTValue = 0.0;
                METSValue = 0.0;
                METS.SetCurrentValue(METSValue);
                METSCumlativeValue = 0.0;
                METSCumlative.SetCurrentValue(METSCumlativeValue);
                stopWatchDuration = 0;
                stopWatch.SetCurrentValue((double)stopWatchDuration, 0.0);
                heartRateValue = 60.0;
                heartRate.SetCurrentValue(heartRateValue);
            }
            else if (button == ResetButton) {
                runnersPaceTrackbar.RTValue = 0.0;
                treadmillElevationTrackbar.RTValue = 0.0;
                METSValue = 0.0;
                METS.SetCurrentValue(METSValue);
                METSCumlativeValue = 0.0;
                METSCumlative.SetCurrentValue(METSCumlativeValue);
                stopWatchDuration = 0;
                stopWatch.SetCurrentValue((double)stopWatchDuration, 0.0);
                heartECGValue = 0.0;
                // ResetBuffer clears the stored history of the two trended variables, so the ECG
                // and METS graphs start empty.
                heartECG.ProcessVarDataset.ResetBuffer();
                METSValue = 0;
                METS.ProcessVarDataset.ResetBuffer();
                heartRateValue = 60.0;
                heartRate.SetCurrentValue(heartRateValue);
            }
            else if (button == PauseButton) {

                // When Pause becomes checked, pace and heart rate go to 0, but the timers keep
                // running, so the next timer1 tick recomputes heart rate as 60 + elevation * 3 (60
                // at elevation 0). Unchecking sets the pace to a fixed 3.0, not to the value it
                // had before the pause.
                if (button.ButtonChecked == true) {
                    //backup values - could use logic to save values
                    runnersPaceTrackbar.RTValue = 0.0;

                    heartRateValue = 0;
                    heartRate.SetCurrentValue(heartRateValue);

                }
                else {
                    //reassert values - could use other logic to restore values
                    runnersPaceTrackbar.RTValue = 3.0;
                }
            }


            UpdateDraw();
        }

        /// <summary>
        /// Toggles whether timer1 advances stopWatchDuration. While it is off the shown duration
        /// freezes, but stopWatchStart is kept. Turning it back on without a reset measures again
        /// from that same start: started at 0 s, turned off at 10 s and on at 15 s, it shows 15 s.
        /// </summary>
        private void stopWatchStartStop_Button_Click(object sender, System.EventArgs e) {
            stopWatchOn = !stopWatchOn;
            // The count restarts from zero only when this press turns the stopwatch on after a
            // reset. The flag is cleared on every press, so a press that turns it off also uses up
            // the reset.
            if ((stopWatchResetFlag == true) && (stopWatchOn == true)) {
                stopWatchDuration = 0;
                DateTime now = DateTime.Now;
                stopWatchStart = now.Ticks / 10000;

            }
            stopWatchResetFlag = false;
        }

        /// <summary>
        /// Zeroes the duration and moves the start to now. If the stopwatch is on, timer1 keeps
        /// counting from this new start. If it is off, the display stays at 0 until Start/Stop
        /// turns it on, and the flag makes that press take a fresh start time.
        /// </summary>
        private void stopWatchReset_Button_Click(object sender, System.EventArgs e) {
            stopWatchDuration = 0;
            DateTime now = DateTime.Now;
            stopWatchStart = now.Ticks / 10000;
            stopWatchResetFlag = true;
        }
        #endregion
        /// <summary>
        /// Disposes the container, and with it both timers, only on explicit disposal, then lets
        /// ChartView release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This function is called when the user saves the file as an image.
        /// </summary>
        /// <returns>void</returns>
        public void SaveAsFile() {
            ChartView myview = this;
            string newpath;
            // The default file name is the control's Name, which InitializeComponent sets to the
            // class name unless the owner changes it.
            string newImageFullFileName = this.Name;
            SaveFileDialog saveFile = new SaveFileDialog();

            /*Define filtering using the  FileDialog.Filter property. The Filter  property
            * defines filtering using a string comprised of name-mask pairs in which the name
            * and its mask are separated by a | character, which must be inserted between
            * name-mask pairs. The mask defines which files will be displayed in the dialog
            * box, given the mask specified. Multiple masks are  separated by semicolons.
            * "Image Files" is the name displayed in combo box, and "*.bmp;*.jpg;*.gif;*.tiff"
            * is the filter.
            */
            saveFile.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
            saveFile.FileName = newImageFullFileName;

            // Open the dialog box
            if (saveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                newpath = saveFile.FileName;
                // get the extension
                FileInfo fileInfo = new FileInfo(newpath);
                // The format comes from the extension, compared in upper case: "chart.jpeg" gives
                // ".JPEG" and JPEG output. Any extension not listed, or none at all, falls back to
                // BMP, and the file keeps the chosen name.
                String newImageFormat = fileInfo.Extension;
                newImageFormat = newImageFormat.ToUpper();

                System.Drawing.Imaging.ImageFormat qcImageFormat;
                if (newImageFormat == ".BMP")
                    qcImageFormat = ImageFormat.Bmp;
                else if (newImageFormat == ".JPG" || newImageFormat == ".JPEG")
                    qcImageFormat = ImageFormat.Jpeg;
                else if (newImageFormat == ".GIF")
                    qcImageFormat = ImageFormat.Gif;
                else if (newImageFormat == ".TIF" || newImageFormat == ".TIFF")
                    qcImageFormat = ImageFormat.Tiff;
                else if (newImageFormat == ".PNG")
                    qcImageFormat = ImageFormat.Png;
                else
                    qcImageFormat = ImageFormat.Bmp;

                // Renders the whole view into an off-screen image in the chosen format and writes
                // it to the chosen path; nothing is written if the dialog is cancelled.
                BufferedImage sbImageFile = new BufferedImage(myview, qcImageFormat);
                sbImageFile.Render();
                sbImageFile.SaveImage(newpath);
            }
        }

        /// <summary>
        /// Designer-style setup: creates both timers owned by components and wires their Tick
        /// handlers. Neither timer is enabled here; InitializeGraph does that. timer2 gets no
        /// interval here, so it keeps the Windows Forms default of 100 ms until InitializeGraph
        /// sets one.
        /// </summary>
        private void InitializeComponent() {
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
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            //
            // TreadmillUserControl1
            //
            this.Name = "TreadmillUserControl1";
            this.Size = new System.Drawing.Size(1048, 672);

        }
        /// <summary>
        /// Runs the model once per timer1 period. It reads the variables' current values, derives
        /// heart rate and METS, adds to the running total, updates the stopwatch and redraws. In
        /// design mode it only increments the counter.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e) {
            //Increment the timer value;
            count++;

            if (IsDesignMode) {
                return;
            }
            // The values are reread from the variables first, so trackbar moves and button resets
            // made since the last tick are picked up.
            heartRateValue = heartRate.CurrentValue;
            runnersPaceValue = runnersPace.CurrentValue;
            treadmillElevationValue = treadmillElevation.CurrentValue;
            METSValue = METS.CurrentValue;
            METSCumlativeValue = METSCumlative.CurrentValue;


            // Heart rate rises 10 per unit of pace and 3 per unit of elevation from a base of 60.
            // The defaults (pace 3, elevation 0) give 90. Pace 10 alone gives 160, the high alarm
            // limit, and 15 on both trackbars gives 60 + 150 + 45 = 255. With non-negative pace
            // and elevation the result is never below 60.
            heartRateValue = 60 + (runnersPaceValue * 10.0) + (treadmillElevationValue * 3.0);

            heartRate.SetCurrentValue(heartRateValue);

            // timer2's period falls as heart rate rises: 12000 / 90 = 133 ms and 12000 / 160 = 75
            // ms, so at 90 one pass through the 13-sample cardiogram takes about 13 * 133 = 1.7 s.
            // While pace and elevation are non-negative the rate is at least 60, so the division
            // stays finite and the interval stays positive.
            timer2.Interval = (int)(12000.0 / heartRateValue);

            // METS is the heart rate above 60 in units of 60, held at 0 or more: 90 gives 0.5 and
            // 160 gives about 1.67.
            METSValue = Math.Max(0.0, ((heartRateValue) - 60.0) / (60.0));

            METS.SetCurrentValue(METSValue);

            // One METS value is added per tick, so the total depends on timer1's interval: at 500
            // ms and a rate of 90 it grows by 0.5 every half second, or 60 per minute.
            METSCumlativeValue = METSCumlativeValue + METSValue;

            METSCumlative.SetCurrentValue(METSCumlativeValue);

            DateTime now = DateTime.Now;


            stopWatchStop = now.Ticks / 10000;

            // While the stopwatch is off, stopWatchDuration keeps its last value.
            if (stopWatchOn == true) {
                stopWatchDuration = stopWatchStop - stopWatchStart;
            }
           
            timeOfDay.SetCurrentValue(0);
            stopWatch.SetCurrentValue((double)stopWatchDuration, 0.0);
            //force a redraw after developing new values
            UpdateDraw();
        }

        /// <summary>
        /// Emits one ECG sample per timer2 period: the next cardiogram value plus a small random
        /// offset, written to heartECG for the scrolling trace.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e) {

            if (IsDesignMode) {
                return;
            }
            heartcounter++;
            heartcounter %= cardiogram.Length;

            // The offset is 0.01 * (0.5 - r): an r of 0.5 adds nothing and an r of 0 adds 0.005.
            heartECGValue = cardiogram[heartcounter] + (0.01) * (0.5 - ChartSupport.GetRandomDouble());

            heartECG.SetCurrentValue(heartECGValue);
        }

        /// <summary>
        /// This handler is attached to every alarm transition on the heart-rate variable, both low
        /// and high, and acts only when the rate has risen to the high limit. The dialog is modal.
        /// Answering Yes ends the whole application, and No leaves the simulation running.
        /// </summary>
        void heartRate_HighAlarm(object sender, RTAlarmEventArgs e) {
            // The test reads the heartRateValue field, which timer1_Tick assigns before it calls
            // heartRate.SetCurrentValue. The comparison is strict, so a rate of exactly 160 still
            // shows the dialog.
            if (heartRateValue < 160.0) {
                return;
            }
            DialogResult rc;
            MessageBoxButtons b = MessageBoxButtons.YesNo;
            rc = MessageBox.Show(this, "Emergency Heartrate: Shutdown!", "Emergency", b, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            if (rc == DialogResult.Yes) {
                // Application.Exit closes all of the application's forms, not only the one hosting
                // this control.
                Application.Exit();
            }
        }


    }
}
