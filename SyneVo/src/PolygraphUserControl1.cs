/*
 * Builds a simulated polygraph chart view: five stacked scrolling trend graphs, each with a
 * vertical gain trackbar, plus run-control buttons, time-of-day and stopwatch meters, question
 * text that scrolls with the graphs, and a trackbar for browsing history. InitializeGraph must run
 * first, because it creates the process variables that every graph setup method reads, and it
 * starts both timers. Each timer2 tick computes the next synthetic sample per channel, pulling it
 * toward its normal value with random, phase-dependent swings. Each timer1 tick aligns the
 * question transform with the voice stress frame, updates the stopwatch and redraws, and the
 * button handlers start, stop, pause or reset that cycle.
 */
namespace SyneVo
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Collections;
	using System.Diagnostics;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Drawing.Printing;
	using System.Drawing.Imaging;
	//
	using com.ixnerel.chart2dnet6;
	using com.ixnerel.rtgraphnet6;

	/// <summary>
	/// Simulated polygraph display with scrolling traces, gain controls,
	/// stop watch and scrolling questions.
	/// </summary>
	public partial class PolygraphUserControl1 : ChartView
	{
		/// <summary>
		/// Baseline values for each channel. InitializeGraph copies them into the working values,
		/// and the Stop and Reset buttons restore them. For blood pressure, respiration,
		/// perspiration and voice stress, timer2_Tick also pulls the working value one fifth of the
		/// way back toward these on every tick.
		/// </summary>
		private double normalBeatingHeartValue = 0.0;
		private double normalHeartRateValue = 60.0;
		private double normalRespirationValue = 15.0;
		private double normalBloodPressureValue = 100.0;
		private double normalPerspirationValue = 50.0;
		private double normalVoiceStressValue = 50.0;

		/// <summary>
		/// Working values for each channel. timer2_Tick reloads most of them from the process
		/// variables' CurrentValue before computing the next sample, so values written by the Stop
		/// and Reset handlers feed straight into the next step.
		/// </summary>
		private double beatingHeartValue = 0.0;
		private double heartRateValue = 60.0;
		private double respirationValue = 15.0;
		private double bloodPressureValue = 100.0;
		private double perspirationValue = 50.0;
		private double voiceStressValue = 50.0;

		/// <summary>
		/// Start and Stop are selection buttons, Reset is momentary and Pause is a toggle. All four
		/// share selector_Button_Click, which tells them apart by comparing the sender against
		/// these field references.
		/// </summary>
		RTControlButton StartButton = new RTControlButton(RTControlButton.BUTTON_SELECTION);
		RTControlButton StopButton = new RTControlButton(RTControlButton.BUTTON_SELECTION);
		RTControlButton ResetButton = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
		RTControlButton PauseButton = new RTControlButton(RTControlButton.BUTTON_TOGGLE);

		/// <summary>
		/// Starts as true, so the stopwatch counts from the moment InitializeGraph records
		/// stopWatchStart. Each Start/Stop click flips it, and timer1_Tick recomputes
		/// stopWatchDuration only while it is true; otherwise the last duration stays on display.
		/// </summary>
		bool stopWatchOn = true;
		RTControlButton StopWatchStartStop = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
		RTControlButton StopWatchReset = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);

		// Process Variable objects that track values that will be displayed.
		private RTProcessVar beatingHeart;
		/// <summary>
		/// The heart rate variable is updated by timer2_Tick and by the Stop and Reset handlers,
		/// but nothing in this class plots it or shows it on a meter.
		/// </summary>
		private RTProcessVar heartRate;
		private RTProcessVar respiration;
		private RTProcessVar bloodPressure;
		private RTProcessVar perspiration;
		private RTProcessVar voiceStress;
		private RTProcessVar timeOfDay;
		private RTProcessVar stopWatch;
		/// <summary>
		/// Each gain variable is the RTDataSource of the panel meter that wraps the matching
		/// trackbar. The click handlers read the trackbar's RTValue directly when they rescale a
		/// graph.
		/// </summary>
		private RTProcessVar beatingHeartGain = new RTProcessVar();
		private RTProcessVar heartRateGain = new RTProcessVar();
		private RTProcessVar bloodPressureGain = new RTProcessVar();
		private RTProcessVar respirationGain = new RTProcessVar();
		private RTProcessVar perspirationGain = new RTProcessVar();
		private RTProcessVar voiceStressGain = new RTProcessVar();
		private RTProcessVar timeAxisControl = new RTProcessVar();
		/// <summary>
		/// All three are in milliseconds, taken as DateTime.Ticks / 10000 because one tick is 100
		/// ns. The duration is stopWatchStop minus stopWatchStart; for example, a start of
		/// 1,000,000 and a stop of 1,065,000 give 65,000 ms.
		/// </summary>
		private long stopWatchStart = 0L;
		private long stopWatchStop = 0L;
		private long stopWatchDuration = 0L;
		/// <summary>
		/// Set by the stopwatch Reset button and cleared by the next Start/Stop click. If that
		/// click turns the stopwatch on, the flag makes it restart from zero at the current time.
		/// </summary>
		private bool stopWatchResetFlag = false;
		/// <summary>
		/// Each scroll frame owns the X (time) and Y scale of one graph. The voice stress frame is
		/// also the source of the time window that timer1_Tick copies to the question transform.
		/// </summary>
		private RTScrollFrame beatingHeartScrollFrame;
		private RTScrollFrame bloodPressureScrollFrame;
		private RTScrollFrame respirationScrollFrame;
		private RTScrollFrame perspirationScrollFrame;
		private RTScrollFrame voiceStressScrollFrame;
		private RTSimpleSingleValuePlot beatingHeartPlot;
		private RTSimpleSingleValuePlot bloodPressurePlot;
		private RTSimpleSingleValuePlot respirationPlot;
		private RTSimpleSingleValuePlot perspirationPlot;
		private RTSimpleSingleValuePlot voiceStressPlot;
		private Timer timer1;
		private Timer timer2;

		private RTControlTrackBar beatingHeartGainTrackbar;
		private RTControlTrackBar bloodPressureGainTrackbar;
		private RTControlTrackBar respirationGainTrackbar;
		private RTControlTrackBar perspirationGainTrackbar;
		private RTControlTrackBar voiceStressGainTrackbar;
		private RTControlTrackBar timeAxisControlTrackbar;
		/// <summary>
		/// Index into cardiogram. timer2_Tick advances it before use and wraps it, so it stays in
		/// 0..10 and the first tick reads index 1.
		/// </summary>
		int heartcounter = 0;
		/// <summary>
		/// Advanced in timer2_Tick. It sets the phase and the upflag windows of the simulation.
		/// </summary>
		int timer2counter = 0;
		/// <summary>
		/// Width in seconds of the visible time window. InitializeGraph adds it to origEndTime, so
		/// every graph and the question strip start out 30 s wide.
		/// </summary>
		double timeSpan = 30.0;
		/// <summary>
		/// One heartbeat waveform of 11 samples, played one sample per timer2 tick. At a 100 ms
		/// timer2 interval, one pass through the waveform takes 1.1 s.
		/// </summary>
		double[] cardiogram = { 0.0, 1.2, 2.4, 3.0, 2.7, 1.8, 0.0, -1.0, -3.0, -2.2, -1.0 };

		/// <summary>
		/// origStartTime and origEndTime define the first window shared by all transforms.
		/// currentStartTime and currentEndTime are refreshed by timer1_Tick from the question
		/// transform, and the time-axis trackbar handler reads currentEndTime as the newest time
		/// available.
		/// </summary>
		ChartCalendar origStartTime = new ChartCalendar(System.DateTime.Now);
		ChartCalendar origEndTime = new ChartCalendar(System.DateTime.Now);
		ChartCalendar currentStartTime = new ChartCalendar(System.DateTime.Now);
		ChartCalendar currentEndTime = new ChartCalendar(System.DateTime.Now);

		/// <summary>
		/// Maps question text by calendar milliseconds on X and by 0..1 on Y. Its X scale is
		/// rewritten by timer1_Tick and by the time-axis trackbar so the text stays aligned with
		/// the graphs.
		/// </summary>
		TimeCoordinates questionTransform1;
		TimeAxis xaxis1, xaxis2, xaxis3, xaxis4, xaxis5;
		LinearAxis yaxis11, yaxis12, yaxis21, yaxis22, yaxis31, yaxis32, yaxis41, yaxis42, yaxis51, yaxis52;
		/// <summary>
		/// Parallel to questionSecondsTag. InitializeScrollingQuestions indexes both arrays with
		/// the same loop index, so a question added here without a matching tag would make that
		/// loop read past the end of questionSecondsTag.
		/// </summary>
		String[] questions = {
			"............... Establish Baseline ................",

			"Please state your name .....  Jane Sample",
			"What town or city do you live in ..... Anytown",
			"How old are you ..... 50",
			"Have you ever shoplifted before ..... No",
			"Have you illegally downloaded music before ..... No",
			"Have you ever illegally copied or installed software that you did not pay for .....  Yes" };


		/// <summary>
		/// Offset in seconds after origStartTime at which each question's text is placed. For
		/// example, the third entry is drawn at start plus 47 s.
		/// </summary>
		double[] questionSecondsTag = {
			10.0, 32.0, 47.0, 65.0, 80.0, 95.0, 110.0 };
		/// <summary>
		/// Rescale margin passed to all five scroll frames.
		/// </summary>
		double scrollReset = 0.01;

		/// <summary>
		/// Default constructor for class.
		/// </summary>
		public PolygraphUserControl1()
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		} // end of Constructor


		/// <summary>
		/// Initializes scrolling plot of heart rate/heart beat.
		/// </summary>
		private void InitializeBeatingHeartScrollGraph()
		{
			// The red attribute goes to the template SimpleLinePlot. The real-time plot that wraps
			// it is then given its own green attribute.
			ChartAttribute lineattr1 = new ChartAttribute(Color.Red, 2.0, 0);
			// X runs from origStartTime to origEndTime, and Y uses the variable's default display
			// range, -5..5 for the heart channel. This read is why beatingHeart must already
			// exist, which InitializeGraph ensures by creating it first.
			TimeCoordinates transform1 = new TimeCoordinates(origStartTime, beatingHeart.DefaultMinimumDisplayValue,
				origEndTime, beatingHeart.DefaultMaximumDisplayValue);
			// The graph occupies 0.1..0.9 horizontally and a 0.13-high band starting at 0.05. The
			// other graphs use bands at 0.20, 0.35, 0.50 and 0.65, and each gain trackbar uses its
			// graph's band at 0.93..0.98.
			transform1.SetGraphBorderDiagonal(0.1, 0.05, 0.9, 0.18);
			AddChartObject(new Background(transform1, ChartObj.GRAPH_BACKGROUND, Color.White));

			xaxis1 = new TimeAxis(transform1, ChartObj.X_AXIS);
			xaxis1.LineColor = Color.Black;
			// The time axis crosses Y at 0, which lies mid-graph for this -5..5 range.
			xaxis1.AxisIntercept = 0;
			AddChartObject(xaxis1);

			yaxis11 = new LinearAxis(transform1, ChartObj.Y_AXIS);
			yaxis11.LineColor = Color.Black;
			AddChartObject(yaxis11);
			Grid ygrid1 = new Grid(xaxis1, yaxis11, ChartObj.Y_AXIS, ChartObj.GRID_MAJOR);
			ygrid1.SetColor(Color.Gray);
			ygrid1.SetLineWidth(1.0);
			ygrid1.SetLineStyle(DashStyle.Dot);
			AddChartObject(ygrid1);
			Grid xgrid1 = new Grid(xaxis1, yaxis11, ChartObj.X_AXIS, ChartObj.GRID_MAJOR);
			xgrid1.SetColor(Color.Gray);
			xgrid1.SetLineWidth(1.0);
			xgrid1.SetLineStyle(DashStyle.Dot);
			AddChartObject(xgrid1);
			// A second Y axis is placed at the time axis maximum with its ticks pointing outward,
			// so the graph is framed by an axis on each side.
			yaxis12 = new LinearAxis(transform1, ChartObj.Y_AXIS);
			yaxis12.LineColor = Color.Black;
			yaxis12.AxisTickDir = ChartObj.AXIS_MAX;
			yaxis12.AxisIntercept = xaxis1.AxisMax;
			AddChartObject(yaxis12);

			TimeAxisLabels xlabels1 = new TimeAxisLabels(xaxis1);
			xlabels1.TextFont = Form1.font10;
			NumericAxisLabels yaxis1labels = new NumericAxisLabels(yaxis11);
			yaxis1labels.TextFont = Form1.font10;
			AddChartObject(yaxis1labels);
			AxisTitle yaquestionAxisTitle1 = new AxisTitle(yaxis11, Form1.font10, "Heart");
			AddChartObject(yaquestionAxisTitle1);

			// The frame scrolls a fixed-width time window as beatingHeart receives values, and
			// rescales Y automatically over the full data range, using the shared margin.
			beatingHeartScrollFrame = new RTScrollFrame(this, beatingHeart, transform1, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
			beatingHeartScrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL;
			beatingHeartScrollFrame.ScrollRescaleMargin = scrollReset;
			AddChartObject(beatingHeartScrollFrame);

			// The line plot has no dataset of its own. RTSimpleSingleValuePlot draws
			// beatingHeart's values through it, relying on the dataset that InitializeGraph
			// enables with DatasetEnableUpdate.
			SimpleLinePlot plot1 = new SimpleLinePlot(transform1, null, lineattr1);
			plot1.SetFastClipMode(ChartObj.FASTCLIP_NONE);
			beatingHeartPlot = new RTSimpleSingleValuePlot(transform1, plot1, beatingHeart);

			beatingHeartPlot.EndOfPlotLineMarker = 2;
			beatingHeartPlot.ChartObjAttributes = new ChartAttribute(Color.Green, 1.0, 0);
			AddChartObject(beatingHeartPlot);


			// The chart header title and the small note text are both attached to this first
			// graph's transform. The note is placed at normalized plot position (0, 1) and
			// justified at its minimum edges.
			Font titlefont = Form1.font18Bold;
			ChartTitle charttitle1 = new ChartTitle(transform1, titlefont,
				"Sample Instruments Polygraph", ChartObj.CHART_HEADER, ChartObj.CENTER_GRAPH);
			AddChartObject(charttitle1);

			Font f5 = Form1.font8;
			ChartText ctext1 = new ChartText(transform1, f5,
				"Copyright Sample Instruments Inc., 2009", 0.00, 1.0,
				ChartObj.NORM_PLOT_POS);
			ctext1.XJust = ChartObj.JUSTIFY_MIN;
			ctext1.YJust = ChartObj.JUSTIFY_MIN;
			AddChartObject(ctext1);

			// Create the graticule gain control.

			CartesianCoordinates transformtrackbar1 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			transformtrackbar1.SetGraphBorderDiagonal(0.93, 0.05, 0.98, 0.18);
			ChartAttribute trkattr1 = new ChartAttribute(Color.LightBlue, 3, 0, Color.Blue);
			// The initial RTValue of 4 does not change the scale by itself. The graph keeps its
			// -5..5 display range until the first Click, when beatingHeartGainTrackBar_Click
			// applies the trackbar value.
			beatingHeartGainTrackbar = new RTControlTrackBar(2, 10, 0.1, 1, 1);
			beatingHeartGainTrackbar.Orientation = Orientation.Vertical;
			beatingHeartGainTrackbar.Click += new EventHandler(beatingHeartGainTrackBar_Click);
			beatingHeartGainTrackbar.RTValue = 4.0;
			RTFormControlPanelMeter trkcntrlpm1 = new RTFormControlPanelMeter(transformtrackbar1,
				beatingHeartGainTrackbar, trkattr1);
			trkcntrlpm1.RTDataSource = beatingHeartGain;
			// The panel meter is linked to beatingHeartGain as its data source.
			trkcntrlpm1.InternalAction = true;
			trkcntrlpm1.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
			// With PositionUserLocation, setting the origin location and a size of 1 by 1 makes
			// the trackbar fill the whole 0..1 coordinate area of its transform, which is the band
			// set two statements above.
			trkcntrlpm1.SetLocation(0.0, 0.0);
			trkcntrlpm1.FormControlSize = new Dimension(1.0, 1.0);
			AddChartObject(trkcntrlpm1);
		}


		/// <summary>
		/// Initializes scrolling plot of blood pressure.
		/// </summary>
		private void InitializeBloodPressureScrollGraph()
		{
			ChartAttribute lineattr2 = new ChartAttribute(Color.Red, 2.0, 0);
			// Blood pressure starts with a 0..200 display range from its process variable.
			TimeCoordinates transform2 = new TimeCoordinates(origStartTime, bloodPressure.DefaultMinimumDisplayValue,
				origEndTime, bloodPressure.DefaultMaximumDisplayValue);
			transform2.SetGraphBorderDiagonal(0.1, 0.20, 0.9, 0.33);

			xaxis2 = new TimeAxis(transform2, ChartObj.X_AXIS);
			xaxis2.LineColor = Color.Black;
			xaxis2.AxisIntercept = 0;
			AddChartObject(xaxis2);

			yaxis21 = new LinearAxis(transform2, ChartObj.Y_AXIS);
			yaxis21.LineColor = Color.Black;
			AddChartObject(yaxis21);
			Grid ygrid2 = new Grid(xaxis2, yaxis21, ChartObj.Y_AXIS, ChartObj.GRID_MAJOR);
			ygrid2.SetColor(Color.Gray);
			ygrid2.SetLineWidth(1.0);
			ygrid2.SetLineStyle(DashStyle.Dot);
			AddChartObject(ygrid2);
			Grid xgrid2 = new Grid(xaxis2, yaxis21, ChartObj.X_AXIS, ChartObj.GRID_MAJOR);
			xgrid2.SetColor(Color.Gray);
			xgrid2.SetLineWidth(1.0);
			xgrid2.SetLineStyle(DashStyle.Dot);
			AddChartObject(xgrid2);
			yaxis22 = new LinearAxis(transform2, ChartObj.Y_AXIS);
			yaxis22.LineColor = Color.Black;
			yaxis22.AxisTickDir = ChartObj.AXIS_MAX;
			yaxis22.AxisIntercept = xaxis2.AxisMax;
			AddChartObject(yaxis22);

			TimeAxisLabels xlabels2 = new TimeAxisLabels(xaxis2);
			xlabels2.TextFont = Form1.font10;
			NumericAxisLabels yaxis2labels = new NumericAxisLabels(yaxis21);
			yaxis2labels.TextFont = Form1.font10;
			AddChartObject(yaxis2labels);
			AxisTitle yaquestionAxisTitle2 = new AxisTitle(yaxis21, Form1.font10, "Blood Pressure");
			AddChartObject(yaquestionAxisTitle2);

			bloodPressureScrollFrame = new RTScrollFrame(this, bloodPressure, transform2, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
			bloodPressureScrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL;
			bloodPressureScrollFrame.ScrollRescaleMargin = scrollReset;
			AddChartObject(bloodPressureScrollFrame);

			SimpleLinePlot plot2 = new SimpleLinePlot(transform2, null, lineattr2);
			plot2.SetFastClipMode(ChartObj.FASTCLIP_NONE);
			bloodPressurePlot = new RTSimpleSingleValuePlot(transform2, plot2, bloodPressure);
			bloodPressurePlot.EndOfPlotLineMarker = 2;
			bloodPressurePlot.ChartObjAttributes = new ChartAttribute(Color.Green, 1.0, 0);
			AddChartObject(bloodPressurePlot);

			// Create the graticule gain control.

			CartesianCoordinates transformtrackbar2 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			transformtrackbar2.SetGraphBorderDiagonal(0.93, 0.20, 0.98, 0.33);
			ChartAttribute trkattr2 = new ChartAttribute(Color.LightBlue, 3, 0, Color.Blue);
			// The trackbar starts at 200, which matches the initial 0..200 display range. A click
			// sets the Y scale to 0 up to the chosen value.
			bloodPressureGainTrackbar = new RTControlTrackBar(50, 300, 10, 50, 50);
			bloodPressureGainTrackbar.Orientation = Orientation.Vertical;
			bloodPressureGainTrackbar.Click += new EventHandler(bloodPressureGainTrackBar_Click);
			bloodPressureGainTrackbar.RTValue = 200;
			RTFormControlPanelMeter trkcntrlpm2 = new RTFormControlPanelMeter(transformtrackbar2,
				bloodPressureGainTrackbar, trkattr2);
			trkcntrlpm2.RTDataSource = bloodPressureGain;
			trkcntrlpm2.InternalAction = true;
			trkcntrlpm2.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
			trkcntrlpm2.SetLocation(0.0, 0.0);
			trkcntrlpm2.FormControlSize = new Dimension(1.0, 1.0);
			AddChartObject(trkcntrlpm2);
		}


		/// <summary>
		/// Initializes scrolling plot of respiration rate.
		/// </summary>
		private void InitializeRespirationScrollGraph()
		{
			ChartAttribute lineattr3 = new ChartAttribute(Color.Red, 2.0, 0);
			TimeCoordinates transform3 = new TimeCoordinates(origStartTime, respiration.DefaultMinimumDisplayValue,
				origEndTime, respiration.DefaultMaximumDisplayValue);
			// Third band, 0.35..0.48.
			transform3.SetGraphBorderDiagonal(0.1, 0.35, 0.9, 0.48);

			xaxis3 = new TimeAxis(transform3, ChartObj.X_AXIS);
			xaxis3.LineColor = Color.Black;
			xaxis3.AxisIntercept = 0;
			AddChartObject(xaxis3);

			yaxis31 = new LinearAxis(transform3, ChartObj.Y_AXIS);
			yaxis31.LineColor = Color.Black;
			AddChartObject(yaxis31);
			Grid ygrid3 = new Grid(xaxis3, yaxis31, ChartObj.Y_AXIS, ChartObj.GRID_MAJOR);
			ygrid3.SetColor(Color.Gray);
			ygrid3.SetLineWidth(1.0);
			ygrid3.SetLineStyle(DashStyle.Dot);
			AddChartObject(ygrid3);
			Grid xgrid3 = new Grid(xaxis3, yaxis31, ChartObj.X_AXIS, ChartObj.GRID_MAJOR);
			xgrid3.SetColor(Color.Gray);
			xgrid3.SetLineWidth(1.0);
			xgrid3.SetLineStyle(DashStyle.Dot);
			AddChartObject(xgrid3);
			yaxis32 = new LinearAxis(transform3, ChartObj.Y_AXIS);
			yaxis32.LineColor = Color.Black;
			yaxis32.AxisTickDir = ChartObj.AXIS_MAX;
			yaxis32.AxisIntercept = xaxis3.AxisMax;
			AddChartObject(yaxis32);

			TimeAxisLabels xlabels3 = new TimeAxisLabels(xaxis3);
			xlabels3.TextFont = Form1.font10;
			NumericAxisLabels yaxis3labels = new NumericAxisLabels(yaxis31);
			yaxis3labels.TextFont = Form1.font10;
			AddChartObject(yaxis3labels);
			AxisTitle yaquestionAxisTitle3 = new AxisTitle(yaxis31, Form1.font10, "Respiration");
			AddChartObject(yaquestionAxisTitle3);

			respirationScrollFrame = new RTScrollFrame(this, respiration, transform3, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
			respirationScrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL;
			respirationScrollFrame.ScrollRescaleMargin = scrollReset;
			AddChartObject(respirationScrollFrame);

			SimpleLinePlot plot3 = new SimpleLinePlot(transform3, null, lineattr3);
			plot3.SetFastClipMode(ChartObj.FASTCLIP_NONE);
			respirationPlot = new RTSimpleSingleValuePlot(transform3, plot3, respiration);
			respirationPlot.EndOfPlotLineMarker = 2;
			respirationPlot.ChartObjAttributes = new ChartAttribute(Color.Green, 1.0, 0);
			AddChartObject(respirationPlot);

			// Create the graticule gain control.

			CartesianCoordinates transformtrackbar3 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			transformtrackbar3.SetGraphBorderDiagonal(0.93, 0.35, 0.98, 0.48);
			ChartAttribute trkattr3 = new ChartAttribute(Color.LightBlue, 3, 0, Color.Blue);
			// The start value of 30 matches respiration's default 0..30 display range, so the
			// first click at that value leaves the scale unchanged.
			respirationGainTrackbar = new RTControlTrackBar(10, 60, 1, 5, 5);
			respirationGainTrackbar.Orientation = Orientation.Vertical;
			respirationGainTrackbar.Click += new EventHandler(respirationGainTrackBar_Click);
			respirationGainTrackbar.RTValue = 30;
			RTFormControlPanelMeter trkcntrlpm3 = new RTFormControlPanelMeter(transformtrackbar3,
				respirationGainTrackbar, trkattr3);
			trkcntrlpm3.RTDataSource = respirationGain;
			trkcntrlpm3.InternalAction = true;
			trkcntrlpm3.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
			trkcntrlpm3.SetLocation(0.0, 0.0);
			trkcntrlpm3.FormControlSize = new Dimension(1.0, 1.0);
			AddChartObject(trkcntrlpm3);
		}


		/// <summary>
		/// Initializes scrolling plot of perspiration value.
		/// </summary>
		private void InitializePerspirationScrollGraph()
		{
			ChartAttribute lineattr4 = new ChartAttribute(Color.Red, 2.0, 0);
			TimeCoordinates transform4 = new TimeCoordinates(origStartTime, perspiration.DefaultMinimumDisplayValue,
				origEndTime, perspiration.DefaultMaximumDisplayValue);
			// Fourth band, 0.50..0.63.
			transform4.SetGraphBorderDiagonal(0.1, 0.5, 0.9, 0.63);

			xaxis4 = new TimeAxis(transform4, ChartObj.X_AXIS);
			xaxis4.LineColor = Color.Black;
			xaxis4.AxisIntercept = 0;
			AddChartObject(xaxis4);

			yaxis41 = new LinearAxis(transform4, ChartObj.Y_AXIS);
			yaxis41.LineColor = Color.Black;
			AddChartObject(yaxis41);
			Grid ygrid4 = new Grid(xaxis4, yaxis41, ChartObj.Y_AXIS, ChartObj.GRID_MAJOR);
			ygrid4.SetColor(Color.Gray);
			ygrid4.SetLineWidth(1.0);
			ygrid4.SetLineStyle(DashStyle.Dot);
			AddChartObject(ygrid4);
			Grid xgrid4 = new Grid(xaxis4, yaxis41, ChartObj.X_AXIS, ChartObj.GRID_MAJOR);
			xgrid4.SetColor(Color.Gray);
			xgrid4.SetLineWidth(1.0);
			xgrid4.SetLineStyle(DashStyle.Dot);
			AddChartObject(xgrid4);
			yaxis42 = new LinearAxis(transform4, ChartObj.Y_AXIS);
			yaxis42.LineColor = Color.Black;
			yaxis42.AxisTickDir = ChartObj.AXIS_MAX;
			yaxis42.AxisIntercept = xaxis4.AxisMax;
			AddChartObject(yaxis42);

			TimeAxisLabels xlabels4 = new TimeAxisLabels(xaxis4);
			xlabels4.TextFont = Form1.font10;
			NumericAxisLabels yaxis4labels = new NumericAxisLabels(yaxis41);
			yaxis4labels.TextFont = Form1.font10;
			AddChartObject(yaxis4labels);
			AxisTitle yaquestionAxisTitle4 = new AxisTitle(yaxis41, Form1.font10, "Perspiration");
			AddChartObject(yaquestionAxisTitle4);

			perspirationScrollFrame = new RTScrollFrame(this, perspiration, transform4, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
			perspirationScrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL;
			perspirationScrollFrame.ScrollRescaleMargin = scrollReset;
			AddChartObject(perspirationScrollFrame);

			SimpleLinePlot plot4 = new SimpleLinePlot(transform4, null, lineattr4);
			plot4.SetFastClipMode(ChartObj.FASTCLIP_NONE);
			perspirationPlot = new RTSimpleSingleValuePlot(transform4, plot4, perspiration);
			perspirationPlot.EndOfPlotLineMarker = 2;
			perspirationPlot.ChartObjAttributes = new ChartAttribute(Color.Green, 1.0, 0);
			AddChartObject(perspirationPlot);


			// Create the graticule gain control.

			CartesianCoordinates transformtrackbar4 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			transformtrackbar4.SetGraphBorderDiagonal(0.93, 0.50, 0.98, 0.63);
			ChartAttribute trkattr4 = new ChartAttribute(Color.LightBlue, 3, 0, Color.Blue);
			// The start value of 100 matches perspiration's default 0..100 display range.
			perspirationGainTrackbar = new RTControlTrackBar(20, 100, 5, 10, 10);
			perspirationGainTrackbar.Orientation = Orientation.Vertical;
			perspirationGainTrackbar.Click += new EventHandler(perspirationGainTrackBar_Click);
			perspirationGainTrackbar.RTValue = 100;
			RTFormControlPanelMeter trkcntrlpm4 = new RTFormControlPanelMeter(transformtrackbar4,
				perspirationGainTrackbar, trkattr4);
			trkcntrlpm4.RTDataSource = perspirationGain;
			trkcntrlpm4.InternalAction = true;
			trkcntrlpm4.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
			trkcntrlpm4.SetLocation(0.0, 0.0);
			trkcntrlpm4.FormControlSize = new Dimension(1.0, 1.0);
			AddChartObject(trkcntrlpm4);
		}



		/// <summary>
		/// Initializes scrolling plot of voice stress gain value.
		/// </summary>
		private void InitializeVoiceStressScrollGraph()
		{
			ChartAttribute lineattr5 = new ChartAttribute(Color.Red, 2.0, 0);
			TimeCoordinates transform5 = new TimeCoordinates(origStartTime, voiceStress.DefaultMinimumDisplayValue,
				origEndTime, voiceStress.DefaultMaximumDisplayValue);
			// Fifth band, 0.65..0.78, the last of the stacked graphs.
			transform5.SetGraphBorderDiagonal(0.1, 0.65, 0.9, 0.78);

			xaxis5 = new TimeAxis(transform5, ChartObj.X_AXIS);
			xaxis5.LineColor = Color.Black;
			xaxis5.AxisIntercept = 0;
			AddChartObject(xaxis5);

			yaxis51 = new LinearAxis(transform5, ChartObj.Y_AXIS);
			yaxis51.LineColor = Color.Black;
			AddChartObject(yaxis51);
			Grid ygrid5 = new Grid(xaxis5, yaxis51, ChartObj.Y_AXIS, ChartObj.GRID_MAJOR);
			ygrid5.SetColor(Color.Gray);
			ygrid5.SetLineWidth(1.0);
			ygrid5.SetLineStyle(DashStyle.Dot);
			AddChartObject(ygrid5);
			Grid xgrid5 = new Grid(xaxis5, yaxis51, ChartObj.X_AXIS, ChartObj.GRID_MAJOR);
			xgrid5.SetColor(Color.Gray);
			xgrid5.SetLineWidth(1.0);
			xgrid5.SetLineStyle(DashStyle.Dot);
			AddChartObject(xgrid5);
			yaxis52 = new LinearAxis(transform5, ChartObj.Y_AXIS);
			yaxis52.LineColor = Color.Black;
			yaxis52.AxisTickDir = ChartObj.AXIS_MAX;
			yaxis52.AxisIntercept = xaxis5.AxisMax;
			AddChartObject(yaxis52);

			TimeAxisLabels xlabels5 = new TimeAxisLabels(xaxis5);
			xlabels5.TextFont = Form1.font10;
			// Of the five graphs, only this one adds its TimeAxisLabels object to the view.
			AddChartObject(xlabels5);
			NumericAxisLabels yaxis5labels = new NumericAxisLabels(yaxis51);
			yaxis5labels.TextFont = Form1.font10;
			AddChartObject(yaxis5labels);
			AxisTitle yaquestionAxisTitle5 = new AxisTitle(yaxis51, Form1.font10, "Voice Stress");
			AddChartObject(yaquestionAxisTitle5);

			// timer1_Tick reads this frame's X scale on every tick to position the question text,
			// so this frame must exist before timer1 runs.
			voiceStressScrollFrame = new RTScrollFrame(this, voiceStress, transform5, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
			voiceStressScrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL;
			voiceStressScrollFrame.ScrollRescaleMargin = scrollReset;
			AddChartObject(voiceStressScrollFrame);

			SimpleLinePlot plot5 = new SimpleLinePlot(transform5, null, lineattr5);
			plot5.SetFastClipMode(ChartObj.FASTCLIP_NONE);
			voiceStressPlot = new RTSimpleSingleValuePlot(transform5, plot5, voiceStress);
			voiceStressPlot.EndOfPlotLineMarker = 2;
			voiceStressPlot.ChartObjAttributes = new ChartAttribute(Color.Green, 1.0, 0);
			AddChartObject(voiceStressPlot);

			// Create the graticule gain control.

			CartesianCoordinates transformtrackbar5 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			transformtrackbar5.SetGraphBorderDiagonal(0.93, 0.65, 0.98, 0.78);
			ChartAttribute trkattr5 = new ChartAttribute(Color.LightBlue,
				3, 0, Color.Blue);
			// The trackbar starts at 100, which matches voice stress's default 0..100 display
			// range.
			voiceStressGainTrackbar = new RTControlTrackBar(0, 100, 1, 10, 10);
			voiceStressGainTrackbar.Orientation = Orientation.Vertical;
			voiceStressGainTrackbar.Click += new EventHandler(voiceStressGainTrackBar_Click);
			voiceStressGainTrackbar.RTValue = 100;
			RTFormControlPanelMeter trkcntrlpm5 = new RTFormControlPanelMeter(transformtrackbar5,
				voiceStressGainTrackbar, trkattr5);
			trkcntrlpm5.RTDataSource = voiceStressGain;
			trkcntrlpm5.InternalAction = true;
			trkcntrlpm5.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
			trkcntrlpm5.SetLocation(0.0, 0.0);
			trkcntrlpm5.FormControlSize = new Dimension(1.0, 1.0);
			AddChartObject(trkcntrlpm5);
		}


        /// <summary>
        /// Initializes start, stop, pause, and reset control buttons.
        /// </summary>
        public void InitializeStartStopButtons()
		{
			// The same attribute is applied to all four cells of the button grid.
			ChartAttribute row1button = new ChartAttribute(Color.Black,
				3, 0, Color.LightBlue);
            Font fp10bold = Form1.font10Bold; 

            CartesianCoordinates transformrow1 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			// The command row occupies 0.01..0.28 horizontally and 0.90..0.96 vertically.
			transformrow1.SetGraphBorderDiagonal(0.01, 0.90, 0.28, 0.96);

            ArrayList buttonarray1 = new ArrayList();

			StartButton.ButtonUncheckedText = "Start";
			StartButton.Click += new EventHandler(selector_Button_Click);
			StartButton.ButtonUncheckedTextColor = Color.Black;
			StartButton.ButtonCheckedTextColor = Color.Black;
			StartButton.ButtonFont = fp10bold;
			// Start begins checked, matching InitializeGraph, which enables both timers outside
			// design mode.
			StartButton.ButtonChecked = true;
			buttonarray1.Add(StartButton);

			StopButton.ButtonUncheckedText = "Stop";
			StopButton.Click += new EventHandler(selector_Button_Click);
			StopButton.ButtonFont = fp10bold;
			StopButton.ButtonChecked = false;
			buttonarray1.Add(StopButton);

			ResetButton.ButtonUncheckedText = "Reset";
			ResetButton.Click += new EventHandler(selector_Button_Click);
			ResetButton.ButtonFont = fp10bold;
			ResetButton.ButtonChecked = false;
			buttonarray1.Add(ResetButton);

			PauseButton.ButtonUncheckedText = "Pause";
			PauseButton.Click += new EventHandler(selector_Button_Click);
			PauseButton.ButtonFont = fp10bold;
			PauseButton.ButtonChecked = false;
			buttonarray1.Add(PauseButton);

			// The four command buttons form one row of four columns.
			int ncolumn = 4; int nrow = 1;
			// The grid places the buttons in the order they were added to buttonarray1, filling
			// four columns of one row.
			RTFormControlGrid trkobj1 = new RTFormControlGrid(transformrow1, null, buttonarray1,
				ncolumn, nrow, row1button);
			trkobj1.CellRowMargin = 0.1;
			trkobj1.CellColumnMargin = 0.00;
			trkobj1.FormControlTemplate.Frame3DEnable = true;
			AddChartObject(trkobj1);

		}

        
        /// <summary>
        /// Initializes stop watch panel meter.
        /// </summary>
        public void InitializeStopwatchPanelMeter()
		{
			ChartView c1 = this;
			CartesianCoordinates transformstopwatch = new CartesianCoordinates(0, 0, 1.0, 1.0);
			// The stopwatch meter sits at 0.44..0.57, just to the right of the time-of-day meter
			// at 0.30..0.43.
			transformstopwatch.SetGraphBorderDiagonal(0.44, 0.90, 0.57, 0.99);
			ChartAttribute greeheartrate = new
			   ChartAttribute(Color.SteelBlue, 3, 0, Color.Black);
			// Shows stopWatch as HH:MM:SS. Its value is the millisecond duration that timer1_Tick
			// computes and the Stop handler zeroes.
			RTTimePanelMeter pmobj = new RTTimePanelMeter(
			   transformstopwatch,
			   this.stopWatch,
			   greeheartrate);
			pmobj.PanelMeterPosition = RTPanelMeter.PositionPanelCenter;
			pmobj.TimeTemplate.TextFont = Form1.font24Numeric;
			pmobj.TimeTemplate.TimeFormat = ChartTimeLabel.HHMMSS;
			pmobj.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
			c1.AddChartObject(pmobj);


			ChartAttribute titlexbox5 = new ChartAttribute(Color.White,
				0, 0, Color.White);
			// A second meter on the same transform shows the variable's tag name as a caption.
			// SetPositionReference anchors it to the bottom of the time meter.
			RTStringPanelMeter strobj5 = new RTStringPanelMeter(transformstopwatch,
				this.stopWatch,
				titlexbox5, RTStringPanelMeter.STRING_TAG_NAME);
			strobj5.StringTemplate.TextFont = Form1.font10;
			strobj5.PanelMeterPosition = RTPanelMeter.PositionReferenceBottom;
			strobj5.SetPositionReference(pmobj);
			strobj5.TextColor = Color.Black;
			c1.AddChartObject(strobj5);
		}


        /// <summary>
        /// Initialize time of day panel meter.
        /// </summary>
        public void InitializeTimeOfDayPanelMeter()
		{
			ChartView c1 = this;
			CartesianCoordinates transformtimeofday = new CartesianCoordinates(0, 0, 1.0, 1.0);
			// Same layout as the stopwatch meter, one slot to the left.
			transformtimeofday.SetGraphBorderDiagonal(0.3, 0.90, 0.43, 0.99);
			ChartAttribute greeheartrate = new
			   ChartAttribute(Color.SteelBlue, 3, 0, Color.Black);
			RTTimePanelMeter pmobj = new RTTimePanelMeter(
			   transformtimeofday,
			   this.timeOfDay,
			   greeheartrate);
			pmobj.PanelMeterPosition = RTPanelMeter.PositionPanelCenter;
			pmobj.TimeTemplate.TextFont = Form1.font24Numeric;
			pmobj.TimeTemplate.TimeFormat = ChartTimeLabel.HHMMSS;
			pmobj.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
			c1.AddChartObject(pmobj);

			ChartAttribute titlexbox5 = new ChartAttribute(Color.White,
				0, 0, Color.White);
			// Caption meter showing timeOfDay's tag name, anchored under the time display.
			RTStringPanelMeter strobj5 = new RTStringPanelMeter(transformtimeofday,
				this.timeOfDay,
				titlexbox5, RTStringPanelMeter.STRING_TAG_NAME);
			strobj5.StringTemplate.TextFont = Form1.font10;
			strobj5.PanelMeterPosition = RTPanelMeter.PositionReferenceBottom;
			strobj5.SetPositionReference(pmobj);
			strobj5.TextColor = Color.Black;
			c1.AddChartObject(strobj5);

		}


        /// <summary>
        /// Initializes stop watch start/stop and reset buttons.
        /// </summary>
        public void InitializeStopWatchButtons()
		{
			ChartAttribute row2button = new ChartAttribute(Color.White,
				3, 0, Color.Coral);

            // Start/Stop flips stopWatchOn, and Reset zeroes the duration and sets
            // stopWatchResetFlag. The two handlers work together so that pressing Reset and then
            // Start/Stop starts a fresh count.
            this.StopWatchStartStop.ButtonUncheckedText = "Start/Stop";
            this.StopWatchStartStop.Click += new EventHandler(stopWatchStartStop_Button_Click);
            this.StopWatchStartStop.ButtonFont = Form1.font10Bold;
            this.StopWatchStartStop.ButtonChecked = false;

            this.StopWatchReset.ButtonUncheckedText = "Reset";
            this.StopWatchReset.Click += new EventHandler(stopWatchReset_Button_Click);
            this.StopWatchReset.ButtonFont = Form1.font10Bold;
            this.StopWatchReset.ButtonChecked = false;

            // Order of addition sets the grid order: Start/Stop in the first row, Reset in the
            // second.
            ArrayList buttonarray2 = new ArrayList();
            buttonarray2.Add(this.StopWatchStartStop);
            buttonarray2.Add(this.StopWatchReset);

			// The two stopwatch buttons sit one above the other in one column.
			int ncolumn = 1;
			int nrow = 2;
			CartesianCoordinates transformrow2 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			// The stopwatch button column sits right of the stopwatch meter, at 0.58..0.68.
			transformrow2.SetGraphBorderDiagonal(0.58, 0.89, 0.68, 0.99);
			RTFormControlGrid trkobj2 = new RTFormControlGrid(transformrow2, null, buttonarray2, ncolumn,
				nrow, row2button);
			trkobj2.CellRowMargin = 0.05;
			trkobj2.CellColumnMargin = 0.05;
			trkobj2.FormControlTemplate.Frame3DEnable = true;
			this.AddChartObject(trkobj2);

		}

        /// <summary>
        /// Initializes scrolling questions.
        /// </summary>
        public void InitializeScrollingQuestions()
		{
			Font titleFont2 = Form1.font10Bold;
			ChartView c1 = this;
			// Uses the same initial time window as the graphs, so a question's X position in
			// calendar milliseconds lines up with the same moment on the traces.
			questionTransform1 = new TimeCoordinates(origStartTime, 0.0, origEndTime, 1.0);
			questionTransform1.SetGraphBorderDiagonal(0.1, 0.83, 0.9, 0.87);
			double time = 0.0;
			for (int i = 0; i < questions.Length; i++)
			{
				// The question's offset in seconds is converted to a calendar width and added to
				// the start time in milliseconds. For example, the baseline entry at 10 s lands at
				// start plus 10,000 ms.
				time = origStartTime.GetCalendarMsecs()
				   + ChartCalendar.GetCalendarWidthValue(ChartObj.SECOND,
				   questionSecondsTag[i]);
				ChartText questionTitle = new ChartText(questionTransform1,
				   titleFont2,
				   questions[i],
				   time, 0.0, ChartObj.PHYS_POS);
				// Clipping to the plot area hides any question whose time lies outside the current
				// window, so with a 30 s window only the questions inside it are drawn.
				questionTitle.ChartObjClipping = ChartObj.PLOT_AREA_CLIPPING;
				c1.AddChartObject(questionTitle);
			}
		}

        /// <summary>
        /// Initializes time axis trackbar.
        /// </summary>
        public void InitializeTimeAxisTrackbar()
		{
			ChartView c1 = this;
			CartesianCoordinates transformtrackbar1 = new CartesianCoordinates(0, 0, 1.0, 1.0);
			// A horizontal strip at 0.70..0.98 across the top row.
			transformtrackbar1.SetGraphBorderDiagonal(0.70, 0.91, 0.98, 0.98);
			ChartAttribute trkattr1 = new ChartAttribute(Color.LightBlue, 3, 0, Color.Blue);

			// The trackbar value is read as a percentage in the time-axis trackbar handler.
			// Starting at 100 selects the newest window.
			timeAxisControlTrackbar = new RTControlTrackBar(0, 100, 10, 1, 10);
			timeAxisControlTrackbar.Orientation = Orientation.Horizontal;
			timeAxisControlTrackbar.Click += new EventHandler(timeAxisControlTrackbar_Click);
			timeAxisControlTrackbar.RTValue = 100.0;
			RTFormControlPanelMeter trkcntrlpm1 = new RTFormControlPanelMeter(transformtrackbar1,
				timeAxisControlTrackbar, trkattr1);
			// Unlike the gain trackbars, this panel meter is given no RTDataSource. Its handler
			// reads the trackbar's RTValue directly.
			trkcntrlpm1.PanelMeterPosition = RTPanelMeter.PositionUserLocation;
			trkcntrlpm1.SetLocation(0.0, 0.0);
			trkcntrlpm1.FormControlSize = new Dimension(1.0, 1.0);
			c1.AddChartObject(trkcntrlpm1);

		}


		/// <summary>
		/// Initializes graph display by creating process variables and intializing
		/// the graph axes, configuring arrayed objects, start, stop, pause, reset buttons,
		/// scrolling questions, stop watch, and time axis trackbar.
		/// </summary>
		/// <param name="timebase"></param>
		public void InitializeGraph(int timebase)
		{

			// One attribute is shared by every process variable created below.
			ChartAttribute beatingHeartAttr =
				new ChartAttribute(Color.Green, 1.0, DashStyle.Solid, Color.Green);

			// Intialize the process variables for each model
			// type of basic indicator with initial values and alarm settings.
			this.beatingHeartValue = this.normalBeatingHeartValue;
			this.beatingHeart = new RTProcessVar("Heart", beatingHeartAttr);
			this.beatingHeart.MinimumValue = -5;
			this.beatingHeart.MaximumValue = 5;
			// The default display range is what each graph's TimeCoordinates reads as its initial
			// Y extent in the Initialize...ScrollGraph methods.
			this.beatingHeart.DefaultMinimumDisplayValue = -5;
			this.beatingHeart.DefaultMaximumDisplayValue = 5;
			// Enables the value history that the real-time plots draw, with automatic truncation
			// of that history.
			this.beatingHeart.DatasetEnableUpdate = true;
			this.beatingHeart.AutoTruncateDataset = true;
			this.beatingHeart.SetCurrentValue(this.beatingHeartValue);

			this.heartRateValue = normalHeartRateValue;
			this.heartRate = new RTProcessVar("Heart Rate", beatingHeartAttr);
			this.heartRate.MinimumValue = 0;
			this.heartRate.MaximumValue = 300;
			this.heartRate.DefaultMinimumDisplayValue = 0;
			this.heartRate.DefaultMaximumDisplayValue = 200;
			this.heartRate.DatasetEnableUpdate = true;
			this.heartRate.AutoTruncateDataset = true;
			this.heartRate.SetCurrentValue(this.heartRateValue);

			this.respirationValue = normalRespirationValue;
			this.respiration = new RTProcessVar("Respiration", beatingHeartAttr);
			this.respiration.MinimumValue = 0;
			this.respiration.MaximumValue = 60.0;
			this.respiration.DefaultMinimumDisplayValue = 0.0;
			this.respiration.DefaultMaximumDisplayValue = 30.0;
			this.respiration.DatasetEnableUpdate = true;
			this.respiration.AutoTruncateDataset = true;
			this.respiration.SetCurrentValue(this.respirationValue);

			this.bloodPressureValue = normalBloodPressureValue;
			this.bloodPressure = new RTProcessVar("Blood Pressure", beatingHeartAttr);
			this.bloodPressure.MinimumValue = 0;
			this.bloodPressure.MaximumValue = 300;
			this.bloodPressure.DefaultMinimumDisplayValue = 0;
			this.bloodPressure.DefaultMaximumDisplayValue = 200;
			this.bloodPressure.DatasetEnableUpdate = true;
			this.bloodPressure.AutoTruncateDataset = true;
			this.bloodPressure.SetCurrentValue(this.bloodPressureValue);

			this.perspirationValue = normalPerspirationValue;
			this.perspiration = new RTProcessVar("Perspiration", beatingHeartAttr);
			this.perspiration.MinimumValue = 0;
			this.perspiration.MaximumValue = 100.0;
			this.perspiration.DefaultMinimumDisplayValue = 0;
			this.perspiration.DefaultMaximumDisplayValue = 100;
			this.perspiration.DatasetEnableUpdate = true;
			this.perspiration.AutoTruncateDataset = true;
			this.perspiration.SetCurrentValue(this.perspirationValue);

			this.voiceStressValue = normalVoiceStressValue;
			this.voiceStress = new RTProcessVar("Voice Stress", beatingHeartAttr);
			this.voiceStress.MinimumValue = 0;
			this.voiceStress.MaximumValue = 100;
			this.voiceStress.DefaultMinimumDisplayValue = 0;
			this.voiceStress.DefaultMaximumDisplayValue = 100;
			this.voiceStress.DatasetEnableUpdate = true;
			this.voiceStress.AutoTruncateDataset = true;
			this.voiceStress.SetCurrentValue(this.voiceStressValue);

			this.timeOfDay = new RTProcessVar("Current Time", beatingHeartAttr);
			this.timeOfDay.SetCurrentValue((double) 0);

			// The stopwatch starts counting from this moment, in milliseconds, because stopWatchOn
			// starts as true.
			System.DateTime xxx1 = System.DateTime.Now;
			this.stopWatchStart = xxx1.Ticks / 10000;
			this.stopWatchDuration = 0;
			this.stopWatch = new RTProcessVar("Stop Watch", beatingHeartAttr);
			this.stopWatch.SetCurrentValue((double) this.stopWatchDuration, 0.0);

			// Extends the shared end time by timeSpan (30 s). This must happen before the graph
			// setup calls, which build their transforms from origStartTime and origEndTime.
			this.origEndTime.Add(ChartObj.SECOND, (int) this.timeSpan);

			// Order matters: the process variables above must exist before these calls, and the
			// voice stress frame and question transform created here must exist before timer1_Tick
			// first reads them.
			InitializeBeatingHeartScrollGraph();
			InitializeBloodPressureScrollGraph();
			InitializeRespirationScrollGraph();
			InitializePerspirationScrollGraph();
			InitializeVoiceStressScrollGraph();
			InitializeStartStopButtons();
            InitializeStopwatchPanelMeter();
            InitializeTimeOfDayPanelMeter();
			InitializeStopWatchButtons();
			InitializeScrollingQuestions();
			InitializeTimeAxisTrackbar();

			if (!this.IsDesignMode)
			{
				// This timer controls the refresh of the plots
				this.timer1.Enabled = true;
				// timer1 never runs faster than every 100 ms, and timer2 runs at half the timebase
				// but never faster than every 50 ms. For example, a timebase of 200 gives 200 and
				// 100 ms, and 60 gives 100 and 50 ms. Either way, the designer's 400 ms interval
				// for timer1 is replaced.
				this.timer1.Interval = System.Math.Max(timebase, 100);
				// This timer controls the update rate of displayed numbers.
				this.timer2.Enabled = true;
				this.timer2.Interval = System.Math.Max(timebase / 2, 50);
			}
			else
			{
				// In the designer the timers stay off. Both tick handlers also return early in
				// design mode.
				this.timer1.Enabled = false;
				this.timer2.Enabled = false;
 			}
		}


        /// <summary>
        /// Sets scroll frame enable.
        /// </summary>
        /// <param name="scalemode"></param>
        private void SetScrollFrameEnable(int scalemode)
		{
			// Start passes VISIBLE and Stop passes INVISIBLE, so stopping hides all five scrolling
			// frames together.
			beatingHeartScrollFrame.ChartObjEnable = scalemode;
			bloodPressureScrollFrame.ChartObjEnable = scalemode;
			respirationScrollFrame.ChartObjEnable = scalemode;
			perspirationScrollFrame.ChartObjEnable = scalemode;
			voiceStressScrollFrame.ChartObjEnable = scalemode;
		}


		/// <summary>
		/// Event handler for command row buttons.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void selector_Button_Click(object sender, System.EventArgs e)
		{
			// The sender is the button object that caused the event.
			RTControlButton t1 = (RTControlButton) sender;
			// The branches are exclusive, and any other sender falls through to the redraw only.
			if (t1 == this.StartButton)
			{
				// Start resumes both timers and shows the frames again. Values are not reset here,
				// so generation continues from whatever the process variables hold.
				this.timer1.Enabled = true;
				this.timer2.Enabled = true;
				SetScrollFrameEnable(ChartObj.VISIBLE);
			}
			else if (t1 == this.StopButton)
			{
				// Stop halts both timers, restores the baseline values, shows a zero stopwatch
				// duration and hides the frames. The beating heart trace is not reset.
				this.timer1.Enabled = false;
				this.timer2.Enabled = false;
				bloodPressureValue = normalBloodPressureValue;
				this.bloodPressure.SetCurrentValue(this.bloodPressureValue);
				perspirationValue = normalPerspirationValue;
				this.perspiration.SetCurrentValue(this.perspirationValue);
				respirationValue = normalRespirationValue;
				this.respiration.SetCurrentValue(this.respirationValue);
				voiceStressValue = normalVoiceStressValue;
				this.voiceStress.SetCurrentValue(this.voiceStressValue);
				heartRateValue = normalHeartRateValue;
				this.heartRate.SetCurrentValue(this.heartRateValue);
				stopWatchDuration = 0;
				this.stopWatch.SetCurrentValue((double) this.stopWatchDuration, 0.0);
				SetScrollFrameEnable(ChartObj.INVISIBLE);
			}
			else if (t1 == this.ResetButton)
			{
				// Reset restores the baselines but leaves the timers in their current state, so a
				// running simulation carries on from the normal values on the next timer2 tick.
				bloodPressureValue = normalBloodPressureValue;
				this.bloodPressure.SetCurrentValue(this.bloodPressureValue);
				perspirationValue = normalPerspirationValue;
				this.perspiration.SetCurrentValue(this.perspirationValue);
				respirationValue = normalRespirationValue;
				this.respiration.SetCurrentValue(this.respirationValue);
				voiceStressValue = normalVoiceStressValue;
				this.voiceStress.SetCurrentValue(this.voiceStressValue);
				heartRateValue = normalHeartRateValue;
				this.heartRate.SetCurrentValue(this.heartRateValue);
			}
			else if (t1 == this.PauseButton)
			{
				// Pause keys on timer1 alone and sets both timers to the opposite state, keeping
				// the two in step.
				if (this.timer1.Enabled == true)
				{
					this.timer1.Enabled = false;
					this.timer2.Enabled = false;
				}
				else
				{
					this.timer1.Enabled = true;
					this.timer2.Enabled = true;
				}
			}
			// The redraw runs for every button, so values reset by Stop are drawn even though the
			// timers are now off.
			UpdateDraw();
		}


		/// <summary>
		/// Enables/disables stop watch.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void stopWatchStartStop_Button_Click(object sender, System.EventArgs e)
		{
			// Flips between counting and frozen.
			stopWatchOn = !stopWatchOn;
			// Restarts at zero only when a stopwatch Reset came before this click and the click
			// turns the stopwatch on. Either way, the flag is cleared so that a later click does
			// not restart it again.
			if(stopWatchResetFlag && stopWatchOn)
            {
                stopWatchDuration = 0;
                System.DateTime t1 = System.DateTime.Now;
                stopWatchStart = t1.Ticks / 10000;
            }
            stopWatchResetFlag = false;


		}


		/// <summary>
		/// Resets stop watch.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void stopWatchReset_Button_Click(object sender, System.EventArgs e)
		{
			// Zeroes the displayed duration and moves the start to now. If the stopwatch is
			// running, timer1_Tick keeps counting from the new start; if it is stopped, the flag
			// makes the next Start/Stop click restart from zero.
			stopWatchDuration = 0;
			System.DateTime t1 = System.DateTime.Now;
			stopWatchStart = t1.Ticks / 10000;
			stopWatchResetFlag = true;
		}


		/// <summary>
		/// Save graphic image.
		/// </summary>
		public void SaveAsFile()
		{
			ChartView c3 = this;
			// The control's Name is offered as the default file name.
			String s = Name;
			SaveFileDialog fdialog = new SaveFileDialog();
			fdialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
			fdialog.FileName = s;

			// Nothing is saved if the dialog is cancelled.
			if (fdialog.ShowDialog() == DialogResult.OK)
			{
				s = fdialog.FileName;
				FileInfo fp = new FileInfo(s);
				String x = fp.Extension;
				// The extension is compared in upper case, so ".png" and ".PNG" are both treated
				// as PNG.
				x = x.ToUpper();

				// Any extension not listed, including none, falls back to BMP, so a name like
				// "trace.dat" is still written as a bitmap.
				ImageFormat f1 = null;
				if (x == ".BMP")
					f1 = ImageFormat.Bmp;
				else if (x == ".JPG" || x == ".JPEG")
					f1 = ImageFormat.Jpeg;
				else if (x == ".GIF")
					f1 = ImageFormat.Gif;
				else if (x == ".TIF" || x == ".TIFF")
					f1 = ImageFormat.Tiff;
				else if (x == ".PNG")
					f1 = ImageFormat.Png;
				else
					f1 = ImageFormat.Bmp;

				// Renders the whole chart view into an image of the chosen format and writes it to
				// the selected path.
				BufferedImage img1 = new BufferedImage(c3, f1);
				img1.Render();
				img1.SaveImage(s);
			}
		}


		/// <summary>
		/// Controls refresh of trends.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (this.IsDesignMode)
			{
				return;
			}

			// You must copy the data limits of the scrollframe transform to the
			// quesiton transform to line up the coordinates.
			this.questionTransform1.ScaleStartX = this.voiceStressScrollFrame.ChartObjScale.ScaleStartX;
			this.questionTransform1.ScaleStopX = this.voiceStressScrollFrame.ChartObjScale.ScaleStopX;

			// Records the window in milliseconds. The time-axis trackbar handler uses
			// currentEndTime as the newest time reachable once the timers stop.
			this.currentStartTime.SetCalendarMsecs((long) this.questionTransform1.ScaleStartX);
			this.currentEndTime.SetCalendarMsecs((long) this.questionTransform1.ScaleStopX);

			// Calculate stop watch times if on.
			System.DateTime x1 = System.DateTime.Now;
			// The stop time is taken on every tick, but the duration is recomputed only while
			// stopWatchOn is true. For example, a start of 5,000 ms and now at 12,500 ms give
			// 7,500 ms.
			this.stopWatchStop = x1.Ticks / 10000;
			if (stopWatchOn)
				this.stopWatchDuration = this.stopWatchStop - this.stopWatchStart;

			// timeOfDay is set to 0 on every tick.
			this.timeOfDay.SetCurrentValue((double) 0);

			// Stop watch
			this.stopWatch.SetCurrentValue((double) this.stopWatchDuration, 0.0);

			// Redraws on every tick, which is what moves the scrolling frames and text on screen.
			this.UpdateDraw();
		}


		/// <summary>
		/// Controls scrolling update of variables.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			if (this.IsDesignMode)
			{
				return;
			}

			// The counter is advanced, then wrapped with the array length, keeping it in 0..10.
			// After index 10 it returns to 0.
			heartcounter++;
			heartcounter = heartcounter %= cardiogram.Length;
			// The waveform sample plus a small random term scaled by 0.01, so repeated beats are
			// not identical.
			this.beatingHeartValue = cardiogram[heartcounter] + 0.01 * (0.5 - ChartSupport.GetRandomDouble());
			this.beatingHeart.SetCurrentValue(this.beatingHeartValue);

			// Reads the values back from the process variables, so a Stop or Reset that wrote
			// normal values between ticks becomes the starting point of this step.
			heartRateValue = this.heartRate.CurrentValue;
			bloodPressureValue = this.bloodPressure.CurrentValue;
			respirationValue = this.respiration.CurrentValue;
			perspirationValue = this.perspiration.CurrentValue;
			voiceStressValue = this.voiceStress.CurrentValue;

			// generate variations in heartRate
			heartRateValue = heartRateValue + System.Math.Cos((double) (heartcounter / 100));
			this.heartRate.SetCurrentValue(this.heartRateValue);

			// generate readings for each channel variable.
			double wavecounter = timer2counter / 5.0;
			bool upflag = false;
			// Integer division groups ticks into blocks of 100, and every fourth block is the
			// raised-gain phase. Ticks 200..299, 600..699 and so on have upflag true; at 100 ms
			// per tick, that is 10 s of larger swings every 40 s.
			if (((timer2counter / 100) % 4) == 2)
				upflag = true;
			else
				upflag = false;

			double gain = 10;
			// Pulls one fifth of the gap back toward normal on each tick. For example, blood
			// pressure at 120 gives (100 - 120) / 5 = -4.
			double trendreturnfactor = (normalBloodPressureValue - bloodPressureValue) / 5.0;
			if (upflag)
				gain = 25.0;
			else
				gain = 10;
			// New value = old value + pull-back + gain × random × cos(phase/4) × cos(phase). The
			// gain is 25 instead of 10 in the raised phase, so the swings grow without moving the
			// baseline.
			bloodPressureValue = bloodPressureValue + trendreturnfactor
			   + gain * ChartSupport.GetRandomDouble() * (System.Math.Cos(wavecounter / 4.0) * System.Math.Cos(wavecounter));
			this.bloodPressure.SetCurrentValue(this.bloodPressureValue);

			gain = 2;
			trendreturnfactor = (normalRespirationValue - respirationValue) / 5.0;
			if (upflag)
				gain = 5;
			else
				gain = 2;
			// Same pattern for respiration, with gain 5 instead of 2 in the raised phase and a
			// sin(phase/2) × cos(phase) shape.
			respirationValue = respirationValue + trendreturnfactor
			   + gain * ChartSupport.GetRandomDouble() * System.Math.Sin(wavecounter / 2.0) * System.Math.Cos(wavecounter);
			this.respiration.SetCurrentValue(this.respirationValue);

			gain = 5;
			trendreturnfactor = (normalPerspirationValue - perspirationValue) / 5.0;
			if (upflag)
				gain = 15;
			else
				gain = 5;
			// Perspiration uses gain 15 instead of 5 in the raised phase, with a sin(phase + 5) ×
			// cos(phase) shape.
			perspirationValue = perspirationValue + trendreturnfactor
			   + gain * ChartSupport.GetRandomDouble() * System.Math.Sin(wavecounter + 5) * System.Math.Cos(wavecounter);
			this.perspiration.SetCurrentValue(this.perspirationValue);

			gain = 5;
			trendreturnfactor = (normalVoiceStressValue - voiceStressValue) / 5.0;
			if (upflag)
				gain = 15;
			else
				gain = 5;
			// Voice stress adds a second random term, 10 × (0.5 - random), on top of the
			// cos(phase) swing. This gives it extra jitter that does not depend on the phase.
			voiceStressValue = voiceStressValue + trendreturnfactor
			   + gain * ChartSupport.GetRandomDouble() * System.Math.Cos(wavecounter)
			   + 10 * (0.5 - ChartSupport.GetRandomDouble());
			this.voiceStress.SetCurrentValue(this.voiceStressValue);

			// Incremented after use, so the first tick computes its phase and upflag from 0.
			timer2counter++;
		}

        /// <summary>
        /// Event handler for beating heart gain trackbar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void beatingHeartGainTrackBar_Click(object sender, System.EventArgs e)
		{
			// The heart graph is centred on zero, so the trackbar value sets a symmetric range;
			// for example, 4 gives -4..4.
			double gain = beatingHeartGainTrackbar.RTValue;
			this.beatingHeartScrollFrame.ChartObjScale.ScaleStartY = - gain;
			this.beatingHeartScrollFrame.ChartObjScale.ScaleStopY = gain;
			// Rescaling the axes after the scale change keeps the axes, grids and labels in step
			// with the new Y range before the redraw.
			this.beatingHeartScrollFrame.RescaleAxesToCurrentTransform();
			this.UpdateDraw();
		}

        /// <summary>
        /// Event handler for blood pressure gain trackbar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bloodPressureGainTrackBar_Click(object sender, System.EventArgs e)
		{
			double gain = bloodPressureGainTrackbar.RTValue;
			// Blood pressure, perspiration, respiration and voice stress are all scaled from 0 up
			// to the trackbar value; for example, 150 gives 0..150.
			this.bloodPressureScrollFrame.ChartObjScale.ScaleStartY = 0;
			this.bloodPressureScrollFrame.ChartObjScale.ScaleStopY = gain;
			this.bloodPressureScrollFrame.RescaleAxesToCurrentTransform();
			this.UpdateDraw();
		}

        /// <summary>
        /// Event handler for perspiration gain trackbar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void perspirationGainTrackBar_Click(object sender, System.EventArgs e)
		{
			double gain = perspirationGainTrackbar.RTValue;
			this.perspirationScrollFrame.ChartObjScale.ScaleStartY = 0;
			this.perspirationScrollFrame.ChartObjScale.ScaleStopY = gain;
			this.perspirationScrollFrame.RescaleAxesToCurrentTransform();
			this.UpdateDraw();
		}

        /// <summary>
        /// Event handler for respiration gain trackbar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void respirationGainTrackBar_Click(object sender, System.EventArgs e)
		{
			double gain = respirationGainTrackbar.RTValue;
			this.respirationScrollFrame.ChartObjScale.ScaleStartY = 0;
			this.respirationScrollFrame.ChartObjScale.ScaleStopY = gain;
			this.respirationScrollFrame.RescaleAxesToCurrentTransform();
			this.UpdateDraw();
		}

        /// <summary>
        /// Event handler for voice stress gain trackbar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void voiceStressGainTrackBar_Click(object sender, System.EventArgs e)
		{
			double gain = voiceStressGainTrackbar.RTValue;
			this.voiceStressScrollFrame.ChartObjScale.ScaleStartY = 0;
			this.voiceStressScrollFrame.ChartObjScale.ScaleStopY = gain;
			this.voiceStressScrollFrame.RescaleAxesToCurrentTransform();
			this.UpdateDraw();
		}


        /// <summary>
        /// Event handler for time axis control trackbar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timeAxisControlTrackbar_Click(object sender, System.EventArgs e)
		{
			// Browsing history only takes effect while timer1 is stopped, after Stop or Pause.
			// Otherwise the next timer1 tick would move the question window again.
			if (this.timer1.Enabled == false)
			{
				double currentStart = this.origStartTime.GetCalendarMsecs();
				// currentSpan is the fixed window width, origEnd minus origStart, which is 30,000
				// ms.
				double currentSpan = this.origEndTime.GetCalendarMsecs() - currentStart;

				double maxX = this.origStartTime.GetCalendarMsecs();
				double voiceminX = this.currentEndTime.GetCalendarMsecs();
				// currentRange is how much history lies beyond the first window: the newest stop
				// time minus the original start minus one window width. Before 30 s have elapsed
				// it is negative.
				double currentRange = voiceminX - maxX - currentSpan;
				double trackbarvalue01 = this.timeAxisControlTrackbar.RTValue / 100.0;
				// Maps the trackbar linearly from the first window to the newest one. For example,
				// after 90 s currentRange is 60,000 ms; a value of 50 then gives a stop 60,000 ms
				// after origStart and a start at 30,000 ms. A value of 100 gives the newest
				// window, and 0 gives the original window.
				double newStop = voiceminX - currentRange * (1.0 - trackbarvalue01);
				double newStart = newStop - currentSpan;

				// Each frame gets the new time window and keeps its own Y scale, so gain settings
				// survive the move.
				this.beatingHeartScrollFrame.RescaleFrame(
				   newStart, this.beatingHeartScrollFrame.ChartObjScale.ScaleStartY,
				   newStop, this.beatingHeartScrollFrame.ChartObjScale.ScaleStopY);

				this.bloodPressureScrollFrame.RescaleFrame(
				   newStart, this.bloodPressureScrollFrame.ChartObjScale.ScaleStartY,
				   newStop, this.bloodPressureScrollFrame.ChartObjScale.ScaleStopY);

				this.respirationScrollFrame.RescaleFrame(
				   newStart, this.respirationScrollFrame.ChartObjScale.ScaleStartY,
				   newStop, this.respirationScrollFrame.ChartObjScale.ScaleStopY);

				this.perspirationScrollFrame.RescaleFrame(
				   newStart, this.perspirationScrollFrame.ChartObjScale.ScaleStartY,
				   newStop, this.perspirationScrollFrame.ChartObjScale.ScaleStopY);

				this.voiceStressScrollFrame.RescaleFrame(
				   newStart, this.voiceStressScrollFrame.ChartObjScale.ScaleStartY,
				   newStop, this.voiceStressScrollFrame.ChartObjScale.ScaleStopY);

				// The question transform gets the same window so the questions line up with the
				// traces at the browsed time.
				this.questionTransform1.ScaleStartX = newStart;
				this.questionTransform1.ScaleStopX = newStop;

				this.UpdateDraw();
			}
		}  // end of timeAxisControlTrackbar_Click

	} // end of class PolygraphUserControl1

} // end of namespace
