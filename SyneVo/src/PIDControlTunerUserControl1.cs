using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;

namespace SyneVo
    {
    public class PIDControlTunerUserControl1 : com.ixnerel.chart2dnet6.ChartView
        {
        private IContainer components = null;

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;

         private int count;
                /// <summary>
                /// This must match the 16-element arrays and PIDProcessItemsValues. The reset loops
                /// use a literal 16 instead.
                /// </summary>
                private int numChannels = 16;
        private bool controlOn;
        /// <summary>
        /// This is never assigned in this class, so every tuner panel and button acts on channel 1
        /// (index 0).
        /// </summary>
        private int currentTuningChannel;

        private RTScrollFrame scrollFrame1;
        
        /// <summary>
        /// These are the starting PVs. The random walk in timer1_Tick keeps changing every entry
        /// except the tuning channel's, and Reset All restores whatever they hold then.
        /// </summary>
        private double[] PIDProcessItemsValues = new double[]  {
        300.0, 320.0, 280.0, 500.0,
        300.0, 300.0, 300.0, 300,
        300.0, 320.0, 280.0, 500.0,
        300.0, 300.0, 300.0, 300
        };
        private RTProcessVar[] PIDProcessItems = new RTProcessVar[16];
        private RTProcessVar[] ProportionalControl = new RTProcessVar[16];
        private RTProcessVar[] IntegralControl = new RTProcessVar[16];
        private RTProcessVar[] DerivativeControl = new RTProcessVar[16];
        private RTProcessVar[] ControlSetpoints = new RTProcessVar[16];
        private RTProcessVar[] ControlTrackBarOutputs = new RTProcessVar[16];
        private RTProcessVar[] ControlOutputs = new RTProcessVar[16];

        private RTPIDControl[] PIDControlLoops = new RTPIDControl[16];

        private RTControlTrackBar proportionalControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar integralControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar derivativeControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar setpointTrackBar = new RTControlTrackBar();
        private RTControlTrackBar outputControlTrackBar = new RTControlTrackBar();
        private RTControlTrackBar sampleIntervalTrackBar = new RTControlTrackBar();

        private RTControlButton ResetErrorTerm = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
        private RTControlButton ResetAll = new RTControlButton(RTControlButton.BUTTON_MOMENTARY);
        private RTControlButton StartControl = new RTControlButton(RTControlButton.BUTTON_TOGGLE);
        private RTControlButton AutoControl = new RTControlButton(RTControlButton.BUTTON_SELECTION);
        private RTControlButton ManualControl = new RTControlButton(RTControlButton.BUTTON_SELECTION);

        private bool[] autoModeEnable = new bool[16];
        
        /// <summary>
        /// Only indices 0 to 2 are filled by InitializePIDScrollGraph. Index 3 stays null.
        /// </summary>
        RTSimpleSingleValuePlot[] rtLinePlotArray1 = new RTSimpleSingleValuePlot[4];
        private Color brightGreen = Color.SpringGreen;
        private double[] rPrevMeas = new double[16];
        private double[]rPrevContrOut = new double[16];
        private double[] rPrevOut2 = new double[16];
        private double[] rNewMeas = new double[16];


        private RTProcessVar samplePeriod = new RTProcessVar();
        #region Component Designer generated code
        
        /// <summary>
        /// Only InitializeComponent runs here, so the arrays hold nulls until InitializeGraph. The
        /// timers start disabled, so no tick reaches those nulls first.
        /// </summary>
        public PIDControlTunerUserControl1()
            {
            InitializeComponent();
            }

                /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            if (disposing)
                {
                if (components != null) 
                    {
                    components.Dispose();
                    }
                }
            base.Dispose( disposing );
            }

        
        #endregion
        /// <summary>
        /// This builds 16 cells in 2 rows of 8. For i = 9 (row 1, column 1), the frame is at (0.13,
        /// 0.30), 0.11 × 0.24. The plot area is inset to x 0.19–0.21, y 0.37–0.47.
        /// </summary>
        private void InitializeTopBargraphs() {

            ChartView chartview4 = this;

            Font panelMeterFont = Form1.font12Numeric;
            Font panelMeterFont2 = Form1.font12;
            ChartAttribute plotAttr = new ChartAttribute(Color.Green, 1.0, DashStyle.Solid,
                    Color.Green);
            double barWidth = 1.0;
            double barBase = 0.0;
            int barOrient = 1;
            int barJust = 0;
       
            ChartAttribute graphBorderAttr = new ChartAttribute(Color.SteelBlue, 1.0,
                    DashStyle.Solid, Color.Black);
            ChartAttribute graphBackgroundAttr = new ChartAttribute(Color.SteelBlue, 1.0,
                    DashStyle.Solid, Color.White);
            ChartAttribute frameAttr = new ChartAttribute(Color.LightBlue, 2.0,
                    DashStyle.Solid, Color.LightBlue);

            int ij, ii;
            double xdiv = 0.12;
            double xspace = 0.11;
            double ydiv = 0.25;
            double yspace = 0.24;

            double xaxisdiv = 0.06;
            double yaxisdiv = 0.03;

            double xPanelMeterSpacing = 0.07;
            double yPanelMeterSpacing = 0.07;
            double xframeMargin = 0.01;
            double yframeMargin = 0.05;

            double xleft, xright, ytop, ybottom;
            CartesianCoordinates graphCoordinates2 = new CartesianCoordinates(0.0, 0.0,
                    1.0, 1.0);

            for (int i = 0; i < PIDProcessItems.Length; ++i)
                {
                ii = i / 8; // Down Index
                ij = i % 8; // Across Index

                
                
                xleft = xframeMargin + ij * xdiv;
                
                ytop = yframeMargin + ii * ydiv;

                xright = xleft + xspace;
                
                ybottom = ytop + yspace;
                
                double graphMinimumValue = PIDProcessItems[i].DefaultMinimumDisplayValue;
                double graphMaximumValue = PIDProcessItems[i].DefaultMaximumDisplayValue;

                graphCoordinates2 = new CartesianCoordinates(0.0, graphMinimumValue, 1.0,
                        graphMaximumValue);

                Rectangle2D graphFrame2 = new Rectangle2D(xleft, ytop, xspace, yspace);


            
                RT3DFrame frame1 = new RT3DFrame(graphCoordinates2, graphFrame2, frameAttr,
                        3);
                chartview4.AddChartObject(frame1);
                

                // Both panel-meter spacings are 0.07, so swapping which one pads the top or the
                // bottom does not change the layout.
                xleft += xaxisdiv;
                ytop += xPanelMeterSpacing;

                xright -= yaxisdiv;
                ybottom -= yPanelMeterSpacing;
                graphCoordinates2.SetGraphBorderDiagonal( xleft, ytop, xright, ybottom );

                // The BurlyWood background is added once, using the first cell's coordinates.
                if (i == 0)
                    {
                    Background background11 = new Background(graphCoordinates2, 0,
                            Color.BurlyWood);
                    chartview4.AddChartObject(background11);
                    }

                Background background1a = new Background(graphCoordinates2, 1,
                        Color.Black);
                chartview4.AddChartObject(background1a);

                LinearAxis barAxis = new LinearAxis(graphCoordinates2, 1);
                chartview4.AddChartObject(barAxis);

                NumericAxisLabels barLabels = new NumericAxisLabels(barAxis);
                chartview4.AddChartObject(barLabels);

                RTBarIndicator barGraph = new RTBarIndicator(graphCoordinates2, PIDProcessItems[i],
                        barWidth, barBase, plotAttr, barJust, barOrient );

                barGraph.IndicatorBackground = new ChartAttribute(Color.Black, 1.0, DashStyle.Solid,
                        Color.Black);

                // AlarmIndicator indicates the active alarm, if one is active.
                RTAlarmIndicator alarmI = new RTAlarmIndicator(barAxis, barGraph);
                chartview4.AddChartObject(alarmI);

               
                RTNumericPanelMeter pmeter = new RTNumericPanelMeter(graphCoordinates2, graphBorderAttr );
                pmeter.PanelMeterPosition = 8;

                pmeter.NumericTemplate.TextBgMode = true;
                pmeter.TextColor = brightGreen;
                pmeter.NumericTemplate.TextFont = panelMeterFont;
                pmeter.NumericTemplate.DecimalPos = 0;
                pmeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
                pmeter.ContrastTextAlarmColor = Color.White;
                barGraph.AddPanelMeter(pmeter);

                RTAlarmPanelMeter statPmeter = new RTAlarmPanelMeter(graphCoordinates2,
                        graphBorderAttr);
                statPmeter.PanelMeterPosition = 35;
                statPmeter.AlarmTemplate.TextBgMode = true;
                statPmeter.TextColor = brightGreen;
                statPmeter.AlarmTemplate.TextFont = Form1.font10Bold;
                // This positions the alarm meter relative to pmeter, so pmeter must be configured
                // first.
                statPmeter.SetPositionReference(pmeter);
                statPmeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
                barGraph.AddPanelMeter(statPmeter);
                
               

                RTStringPanelMeter strPanelMeter = new RTStringPanelMeter(graphCoordinates2,
                        graphBackgroundAttr,2);
                strPanelMeter.PanelMeterPosition = 10;
                strPanelMeter.StringTemplate.TextBgMode = true;
                strPanelMeter.StringTemplate.LineColor = Color.Black;
                strPanelMeter.StringTemplate.TextFont = panelMeterFont2;
                strPanelMeter.PanelMeterNudge = new Point2D(0.0, 0.0);
                strPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
                barGraph.AddPanelMeter(strPanelMeter);

                chartview4.AddChartObject(barGraph);
                } // end for

            if (graphCoordinates2 != null)
                {
                Font titleFont1 = Form1.font12Bold;
                ChartTitle chartTitle2 = new ChartTitle(graphCoordinates2,
                        titleFont1,
                        "Example Corp. PID Control Tuner", 0,
                        0);

                chartview4.AddChartObject(chartTitle2);
                }

            Font copyRightFont = Form1.font8;
            ChartText copyright = new ChartText(graphCoordinates2, copyRightFont,
                    "Copyright Example Corp., 2009", 0.0, 1.0,
                    3);
            copyright.XJust = 0;
            copyright.YJust = 0;
            chartview4.AddChartObject(copyright);
            }
         /// <summary>
         /// This shows PV, setpoint and output of the tuning channel as green, salmon and yellow
         /// bars; plotArray is index-matched to plottedVars. Three bars at spacing 0.33 span 0.99
         /// of the 0–1 x range.
         /// </summary>
         private void InitializePIDBargraph()
            {
            ChartView chartview4 = this;
	    
            Font panelMeterFont1 = Form1.font12Numeric;
            Font panelMeterFont2 = Form1.font12;

            double barWidth =  0.25;
            double barBase =  0.00;
            double barSpacing  =  0.33;
            int barJust = 0;
            int barOrient = 1;

            ChartAttribute graphBorderAttr = new ChartAttribute(Color.SteelBlue, 1.0,
                        DashStyle.Solid, Color.Black);
            ChartAttribute graphBackgroundAttr = new ChartAttribute(Color.SteelBlue, 1.0,
                        DashStyle.Solid, Color.White);
            ChartAttribute frameAttr = new ChartAttribute(Color.LightBlue, 2.0,
                        DashStyle.Solid, Color.LightBlue);
			
            ChartAttribute plottedAttr1 = new ChartAttribute(Color.Green, 1.0,
                        DashStyle.Solid, Color.Green);
            ChartAttribute plottedAttr2 = new ChartAttribute(Color.DarkSalmon, 1.0,
                        DashStyle.Solid, Color.DarkSalmon);
            ChartAttribute plottedAttr3 = new ChartAttribute(Color.Yellow, 1.0,
                        DashStyle.Solid, Color.Yellow);

            ChartAttribute[] plotArray = { plottedAttr1, plottedAttr2, plottedAttr3 };

            double viewportMinX = 0.0;
            double viewportMaxX = 1.0;
            double viewportMinY = 0.0;
            double viewportMaxY = 1.0;

            double xlocation1 = 0.23;
            double ylocation1 = 0.35;

            double xspace = 0.06;
            double yspace = 0.03;

            double xPanelMeterSpacing = 0.07;
            double yPanelMeterSpacing = 0.07;
            double xframeMargin = 0.01;
            double yframeMargin1 = 0.57;

            // Frame x 0.01–0.24, y 0.57–0.92. After the inset below, the plot area is x 0.07–0.21,
            // y 0.64–0.85.
            viewportMinX = xframeMargin;
            viewportMaxX = viewportMinX + xlocation1;
            viewportMinY = yframeMargin1;
            viewportMaxY = viewportMinY + ylocation1;

            Rectangle2D graphFrame0 = new Rectangle2D( viewportMinX,
                    viewportMinY, (viewportMaxX - viewportMinX), (viewportMaxY - viewportMinY));
               
            double graphMinimumValue = PIDProcessItems[currentTuningChannel].DefaultMinimumDisplayValue;
            double graphMaximumValue = PIDProcessItems[currentTuningChannel].DefaultMaximumDisplayValue;
            CartesianCoordinates graphCoordinates3 = new CartesianCoordinates(0.0, graphMinimumValue, 1.0,
                    graphMaximumValue);

            RT3DFrame frame1 = new RT3DFrame(graphCoordinates3,
                    graphFrame0, frameAttr,
                    3);
            chartview4.AddChartObject(frame1);

            viewportMinX += xspace;
            viewportMinY += yPanelMeterSpacing;
            viewportMaxX -= yspace;
            viewportMaxY -= xPanelMeterSpacing;

            graphCoordinates3.SetGraphBorderDiagonal( viewportMinX,
                    viewportMinY, viewportMaxX, viewportMaxY );

            Background background1 = new Background(graphCoordinates3, 1,
                        Color.Gray);
            chartview4.AddChartObject(background1);

            LinearAxis barAxis = new LinearAxis(graphCoordinates3, 1);
            chartview4.AddChartObject(barAxis);

            NumericAxisLabels barLabels = new NumericAxisLabels(barAxis);
            chartview4.AddChartObject(barLabels);

            // All three bars share the PV's display scale (0 to 800).
            RTProcessVar[] plottedVars = { PIDProcessItems[currentTuningChannel],
                        ControlSetpoints[currentTuningChannel], ControlOutputs[currentTuningChannel] };
			
            RTMultiBarIndicator barGraph = new RTMultiBarIndicator(graphCoordinates3,
                        plottedVars, barWidth, barSpacing, barBase,
                        plotArray, barJust, barOrient);

            RTAlarmIndicator alarmI = new RTAlarmIndicator(barAxis,
                    barGraph);
            chartview4.AddChartObject(alarmI);

            RTNumericPanelMeter pmeter = new RTNumericPanelMeter(graphCoordinates3,
                        graphBorderAttr);

            pmeter.PanelMeterPosition = 8;
            pmeter.NumericTemplate.TextBgMode = true;
            pmeter.TextColor = brightGreen;
            pmeter.NumericTemplate.TextFont = panelMeterFont1;
            pmeter.NumericTemplate.DecimalPos = 0;
            pmeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            pmeter.ContrastTextAlarmColor = Color.White;
            barGraph.AddPanelMeter(pmeter);

            RTAlarmPanelMeter statPmeter = new RTAlarmPanelMeter(graphCoordinates3,
                        graphBorderAttr);
            statPmeter.PanelMeterPosition = 35;
            statPmeter.AlarmTemplate.TextBgMode = true;
            statPmeter.TextColor = brightGreen;
            statPmeter.AlarmTemplate.TextFont = Form1.font10Bold;
            statPmeter.SetPositionReference(pmeter);
            statPmeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            barGraph.AddPanelMeter(statPmeter);

            RTStringPanelMeter strPanelMeter = new RTStringPanelMeter(graphCoordinates3,
                        graphBackgroundAttr,2);
            strPanelMeter.PanelMeterPosition = 10;
            strPanelMeter.StringTemplate.TextBgMode = true;
            strPanelMeter.StringTemplate.LineColor = Color.Black;
            strPanelMeter.StringTemplate.TextFont = panelMeterFont2;
            strPanelMeter.PanelMeterNudge = new Point2D(0.0, 0.0);
            strPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            barGraph.AddPanelMeter(strPanelMeter);

            chartview4.AddChartObject(barGraph);
            }

       private void InitializePIDScrollGraph()
            {
			ChartView chartview2 = this;
			ChartAttribute plottedAttr1 = new ChartAttribute(Color.Green,
					2.0, DashStyle.Solid);
			ChartAttribute plottedAttr2 = new ChartAttribute(Color.Yellow,
					2.0, DashStyle.Solid);
			ChartAttribute plottedAttr3 = new ChartAttribute(Color.White,
					2.0, DashStyle.Solid);
					                    
			
			ChartAttribute frameAttr = new ChartAttribute(Color.LightBlue, 2.0,
					DashStyle.Solid, Color.LightBlue);

			ChartAttribute[] plotArray = { plottedAttr1, plottedAttr2,
					plottedAttr3 };

			ChartCalendar time1 = new ChartCalendar(DateTime.Now);
			ChartCalendar time2 = new ChartCalendar(DateTime.Now);
			
            // The time axis starts 60 s wide, from the moment this runs.
            time2.Add(ChartCalendar.SECOND, 60);

            double viewportMinY = PIDProcessItems[currentTuningChannel].DefaultMinimumDisplayValue;
            double viewportMaxY = PIDProcessItems[currentTuningChannel].DefaultMaximumDisplayValue;
	
			TimeCoordinates timeAxisCoordinates1 = new TimeCoordinates(time1,
					viewportMinY, time2,
					viewportMaxY);

			double viewportMinX = 0.0;
			double viewportMaxX = 1.0;
			// The viewport variables are reused for normalized positions after the PV range has
			// gone into timeAxisCoordinates1.
			viewportMinY   = 0.0;
			viewportMaxY   = 1.0;
		
			double xlocation1 = 0.47;
            double xlocation2 = 0.42;
            double ylocation1 = 0.06;

			double xspace = 0.03;
			double yspace = 0.07;

			double xPanelMeterSpacing = 0.07;
			double xframeMargin = 0.25;
		
            double yframeMargin2 = 0.57;
		
			// Frame x 0.25–0.72, y 0.57–0.99, between the bar graph (ending at 0.24) and the
			// trackbars (starting at 0.73). The inset plot area is x 0.31–0.69, y 0.64–0.92.
			viewportMinX = xframeMargin;
			viewportMaxX = viewportMinX + xlocation1;
			viewportMinY = yframeMargin2;
			viewportMaxY = viewportMinY + xlocation2;

			Rectangle2D graphFrame2 = new Rectangle2D( viewportMinX,
					viewportMinY, (viewportMaxX - viewportMinX),
					(viewportMaxY - viewportMinY));

			RT3DFrame frame2 = new RT3DFrame(timeAxisCoordinates1,
					graphFrame2, frameAttr, 3);
			chartview2.AddChartObject(frame2);

			viewportMinX += ylocation1;
			viewportMinY += yspace;
			viewportMaxX -= xspace;
			viewportMaxY -= xPanelMeterSpacing;

			timeAxisCoordinates1.SetGraphBorderDiagonal(viewportMinX, viewportMinY,
					viewportMaxX, viewportMaxY);

			Background background2 = new Background(timeAxisCoordinates1, 1,
					Color.Black);
			chartview2.AddChartObject(background2);

			TimeAxis xAxis = new TimeAxis(timeAxisCoordinates1, 0);			
			chartview2.AddChartObject(xAxis);

			LinearAxis yAxis = new LinearAxis(timeAxisCoordinates1, 1);
			chartview2.AddChartObject(yAxis);

			Grid xgridOn = new Grid(xAxis, yAxis, 1,
					0);
			xgridOn.SetColor(Color.Black);
			xgridOn.SetLineWidth(1.0f);
			xgridOn.SetLineStyle(DashStyle.Solid);
			chartview2.AddChartObject(xgridOn);

			Grid gridOn2 = new Grid(xAxis, yAxis, 0,
					0);
			gridOn2.SetColor(Color.Black);
			gridOn2.SetLineWidth(1.0f);
			gridOn2.SetLineStyle(DashStyle.Solid);
			chartview2.AddChartObject(gridOn2);

			LinearAxis axisRight = new LinearAxis(timeAxisCoordinates1,
					1);
			axisRight.AxisTickDir = 2;
			axisRight.AxisIntercept = xAxis.AxisMax;
			chartview2.AddChartObject(axisRight);

			TimeAxisLabels labels1 = new TimeAxisLabels(xAxis);
			chartview2.AddChartObject(labels1);

			NumericAxisLabels labels2 = new NumericAxisLabels((Axis) yAxis);
			chartview2.AddChartObject(labels2);

			// The order here is PV, output, setpoint, unlike the bar graph. So PV is green, output
			// yellow and setpoint white.
			RTProcessVar[] plottedVars = { PIDProcessItems[currentTuningChannel], ControlOutputs[currentTuningChannel], ControlSetpoints[currentTuningChannel] };
			
			scrollFrame1 = new RTScrollFrame(this,
					plottedVars[0], timeAxisCoordinates1,
					RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
			scrollFrame1.AddProcessVar(plottedVars[1]);
			scrollFrame1.AddProcessVar(plottedVars[2]);

			scrollFrame1.ScrollRescaleMargin = 1E-2;
			chartview2.AddChartObject(scrollFrame1);

			for (int i = 0; i < 3; i++) {
				SimpleLinePlot linePlot = new SimpleLinePlot(
						timeAxisCoordinates1, (SimpleDataset) null, plotArray[i]);
				linePlot.SetFastClipMode( 0 );
				rtLinePlotArray1[i] = new RTSimpleSingleValuePlot(
						timeAxisCoordinates1, linePlot, plottedVars[i]);
				chartview2.AddChartObject(rtLinePlotArray1[i]);
			} // end for
            }

        public void InitializePIDParameterTrackbars()
            {
            ChartAttribute frameAttr = new ChartAttribute(Color.LightBlue,
                    2.0, DashStyle.Solid, Color.Blue);
            ChartAttribute graphBorderAttr = new ChartAttribute(Color.SteelBlue,
                    1.0, DashStyle.Solid, Color.Black);
            ChartAttribute graphBackgroundAttr = new ChartAttribute(Color.SteelBlue,
                    1.0, DashStyle.Solid, Color.White);
            ChartAttribute frame2Attr = new ChartAttribute(Color.LightBlue,
                    2.0, DashStyle.Solid, Color.LightBlue);
					                    
            Font font1 = Form1.font12;
            Font panelMeterFont = Form1.font12Numeric;

			ChartView chartview3 = this;

            CartesianCoordinates graphCoordinates2 = new CartesianCoordinates( 0.0, 0.0, 1.0, 1.0 );
            
            double viewportMinX = 0.0;
			double viewportMaxX = 1.0;
			double viewportMinY = 0.0;
			double viewportMaxY = 1.0;

            double xlocation1 = 0.27;
			double ylocation1 = 0.30;
            
			double xspace = 0.01;
			double yspace = 0.01;

			double xPanelMeterSpacing = 0.07;
			double yPanelMeterSpacing = 0.07;
			double xframeMargin = 0.73;
			double yframeMargin1 = 0.57;
		
			viewportMinX = xframeMargin;
			viewportMaxX = viewportMinX + xlocation1;
			viewportMinY = yframeMargin1;
			viewportMaxY = viewportMinY + ylocation1;

			Rectangle2D graphFrame1 = new Rectangle2D( viewportMinX,
					viewportMinY, (viewportMaxX - viewportMinX),
					(viewportMaxY - viewportMinY));

			RT3DFrame graphFrance2 = new RT3DFrame(graphCoordinates2, 
					graphFrame1, frame2Attr,
					3);
			chartview3.AddChartObject(graphFrance2);

			viewportMinX += xspace;
			viewportMinY += yPanelMeterSpacing;
			viewportMaxX -= yspace;
			viewportMaxY -= xPanelMeterSpacing;

			graphCoordinates2.SetGraphBorderDiagonal( viewportMinX,
					viewportMinY, viewportMaxX ,
					viewportMaxY );

		
			ArrayList pidTrackBarControls = new ArrayList();
            double trackbarWidth;

            trackbarWidth = ProportionalControl[currentTuningChannel].DefaultMaximumDisplayValue -
                ProportionalControl[currentTuningChannel].DefaultMinimumDisplayValue;

            proportionalControlTrackBar = new RTControlTrackBar(
                ProportionalControl[currentTuningChannel].DefaultMinimumDisplayValue,
                ProportionalControl[currentTuningChannel].DefaultMaximumDisplayValue,
                trackbarWidth / 10.0, trackbarWidth / 100.0, trackbarWidth / 10.0);
			proportionalControlTrackBar.Orientation = Orientation.Vertical;
			proportionalControlTrackBar.Click += new System.EventHandler(
					this.pidTrackBarParameter_Click);
			pidTrackBarControls.Add(proportionalControlTrackBar);

            trackbarWidth = IntegralControl[currentTuningChannel].DefaultMaximumDisplayValue -
                  IntegralControl[currentTuningChannel].DefaultMinimumDisplayValue;

			integralControlTrackBar = new RTControlTrackBar(
                IntegralControl[currentTuningChannel].DefaultMinimumDisplayValue,
                IntegralControl[currentTuningChannel].DefaultMaximumDisplayValue,
                trackbarWidth / 10.0, trackbarWidth / 100.0, trackbarWidth / 10.0);
			integralControlTrackBar.Orientation = Orientation.Vertical; 
			integralControlTrackBar.Click += new System.EventHandler(
					this.pidTrackBarParameter_Click);
			pidTrackBarControls.Add(integralControlTrackBar);

            trackbarWidth = DerivativeControl[currentTuningChannel].DefaultMaximumDisplayValue -
                    DerivativeControl[currentTuningChannel].DefaultMinimumDisplayValue;
			derivativeControlTrackBar = new RTControlTrackBar(
                DerivativeControl[currentTuningChannel].DefaultMinimumDisplayValue,
                DerivativeControl[currentTuningChannel].DefaultMaximumDisplayValue,
                trackbarWidth / 10.0, trackbarWidth / 100.0, trackbarWidth / 10.0);
			derivativeControlTrackBar.Orientation = Orientation.Vertical;
			derivativeControlTrackBar.Click += new System.EventHandler(
					this.pidTrackBarParameter_Click);
			pidTrackBarControls.Add(derivativeControlTrackBar);

			trackbarWidth = ControlSetpoints[currentTuningChannel].DefaultMaximumDisplayValue -
                    ControlSetpoints[currentTuningChannel].DefaultMinimumDisplayValue;
            // Setpoint width is 800, giving 80, 1.0 and 80.
            setpointTrackBar = new RTControlTrackBar(
                ControlSetpoints[currentTuningChannel].DefaultMinimumDisplayValue,
                ControlSetpoints[currentTuningChannel].DefaultMaximumDisplayValue,
                trackbarWidth / 10.0, 1.0, trackbarWidth / 10.0);
			setpointTrackBar.Orientation = Orientation.Vertical;
			// The first visible tick overwrites this with 200.
			setpointTrackBar.RTValue = 1.0;
			pidTrackBarControls.Add(setpointTrackBar);

            trackbarWidth = ControlOutputs[currentTuningChannel].DefaultMaximumDisplayValue -
                    ControlOutputs[currentTuningChannel].DefaultMinimumDisplayValue;
            // The range comes from ControlTrackBarOutputs and the width from ControlOutputs. Both
            // are 0 to 800, giving 8, 0.8 and 80.
            outputControlTrackBar = new RTControlTrackBar(
                ControlTrackBarOutputs[currentTuningChannel].DefaultMinimumDisplayValue,
                ControlTrackBarOutputs[currentTuningChannel].DefaultMaximumDisplayValue,
                trackbarWidth / 100.0, trackbarWidth / 1000.0, trackbarWidth / 10.0);
			outputControlTrackBar.Orientation = Orientation.Vertical;
			outputControlTrackBar.Click += new System.EventHandler(
					this.pidTrackBarParameter_Click);
			pidTrackBarControls.Add(outputControlTrackBar);

            int ngridCols = 5;
            int ngridRows = 1;
			// Keep this list in the same order and length (5) as pidTrackBarControls, which fills
			// the 5 × 1 grid.
			RTProcessVar[] plottedVars = { ProportionalControl[currentTuningChannel], 
				IntegralControl[currentTuningChannel], DerivativeControl[currentTuningChannel],
				ControlSetpoints[currentTuningChannel], ControlTrackBarOutputs[currentTuningChannel] };

			RTFormControlGrid grid1 = new RTFormControlGrid(
					graphCoordinates2, 
					plottedVars, 
					pidTrackBarControls,
					ngridCols, ngridRows, frameAttr);

			grid1.CellRowMargin = 0.0;
			grid1.CellColumnMargin = 0.1;
            grid1.FormControlTemplate.Frame3DEnable = true;
            
            RTNumericPanelMeter panelMeter1 = new RTNumericPanelMeter(graphCoordinates2,
                        graphBorderAttr);

            panelMeter1.PanelMeterPosition = 8;
            panelMeter1.NumericTemplate.TextBgMode = true;
            panelMeter1.TextColor = brightGreen;
            panelMeter1.NumericTemplate.TextFont = panelMeterFont;
            panelMeter1.NumericTemplate.DecimalPos = 1;
            panelMeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            panelMeter1.ContrastTextAlarmColor = Color.White;
            grid1.AddPanelMeter(panelMeter1);

            RTStringPanelMeter statusPMeter1 = new RTStringPanelMeter(graphCoordinates2,
                        graphBackgroundAttr,2);
            statusPMeter1.PanelMeterPosition = 10;

            statusPMeter1.StringTemplate.TextBgMode = true;
            statusPMeter1.StringTemplate.LineColor = Color.Black;
            statusPMeter1.StringTemplate.TextFont = font1;
            statusPMeter1.PanelMeterNudge = new Point2D(0.0, 0.0);
            statusPMeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            grid1.AddPanelMeter(statusPMeter1);
         
			
			chartview3.AddChartObject(grid1);
            }
        

         public void InitializeStartStopButtons()
            {
			
            
            ChartAttribute graphBackgroundAttr = new ChartAttribute(Color.Black,
                    2.0, DashStyle.Solid, Color.Coral);

            Font font1 = Form1.font8Bold;

			ChartView chartview2 = this;

			ArrayList autobuttonLabels = new ArrayList();

            StartControl.ButtonUncheckedText = "Start";
            StartControl.ButtonCheckedText = "Stop";
			StartControl.Click += new System.EventHandler(this.controlOn_Button_Click);
			StartControl.ButtonFont = font1;
			StartControl.ButtonChecked = false;
			autobuttonLabels.Add(StartControl);

			ResetErrorTerm.ButtonUncheckedText = "Reset Error";
			ResetErrorTerm.Click += new System.EventHandler(this.resetErrorTerm_Button_Click);
			ResetErrorTerm.ButtonFont = font1;
			ResetErrorTerm.ButtonChecked = false;
			autobuttonLabels.Add(ResetErrorTerm);

			ResetAll.ButtonUncheckedText = "Reset All";
			ResetAll.Click += new System.EventHandler(this.resetAll_Button_Click);
			ResetAll.ButtonFont = font1;
			ResetAll.ButtonChecked = false;
			autobuttonLabels.Add(ResetAll);
			
			int ngridCols = 3;
			int ngridRows = 1;

			CartesianCoordinates graphCoordinates4 = new CartesianCoordinates(0.0, 0.0, 1.0, 1.0);
			// Start, Reset Error and Reset All take the strip at y 0.94–0.99, above the
			// auto/manual strip at 0.88–0.93.
			graphCoordinates4.SetGraphBorderDiagonal( 0.73, 0.94, 0.99, 0.99);

			RTFormControlGrid autobuttonGrid1 = new RTFormControlGrid(graphCoordinates4,
                (RTProcessVar[])null, autobuttonLabels, ngridCols, ngridRows,
					graphBackgroundAttr);
			autobuttonGrid1.CellRowMargin =  0.00;
			autobuttonGrid1.CellColumnMargin = 0.0 ;
            autobuttonGrid1.FormControlTemplate.Frame3DEnable = true;


			chartview2.AddChartObject(autobuttonGrid1);
            }

         public void InitializeAutoManualButtons()
            {
			
            
            ChartAttribute graphBackgroundAttr = new ChartAttribute(Color.Black,
                    2.0, DashStyle.Solid, Color.Coral);

            Font font1 = Form1.font8Bold;

			ChartView chartview2 = this;

			ArrayList autobuttonLabels = new ArrayList();

            AutoControl.ButtonUncheckedText = "Automatic Mode";
			AutoControl.Click += new System.EventHandler(this.autoControl_Button_Click);
			AutoControl.ButtonFont = font1;
			// Checked to match autoModeEnable, which InitializeGraph sets true for every channel.
			AutoControl.ButtonChecked = true;
			autobuttonLabels.Add(AutoControl);

			ManualControl.ButtonUncheckedText = "Manual Mode";
			ManualControl.Click += new System.EventHandler(this.manualControl_Button_Click);
			ManualControl.ButtonFont = font1;
			ManualControl.ButtonChecked = false;
			autobuttonLabels.Add(ManualControl);

			
			int ngridCols = 2;
			int ngridRows = 1;

			CartesianCoordinates graphCoordinates4 = new CartesianCoordinates(0.0, 0.0, 1.0, 1.0);
			graphCoordinates4.SetGraphBorderDiagonal( 0.73, 0.88, 0.99, 0.93);

			RTFormControlGrid autobuttonGrid1 = new RTFormControlGrid(graphCoordinates4,
                (RTProcessVar[])null, autobuttonLabels, ngridCols, ngridRows,
					graphBackgroundAttr );
			autobuttonGrid1.CellRowMargin =  0.00;
			autobuttonGrid1.CellColumnMargin = 0.0 ;
            autobuttonGrid1.FormControlTemplate.Frame3DEnable = true;


			chartview2.AddChartObject(autobuttonGrid1);
            }

       /// <summary>
       /// Call this once after construction and before the control is shown. The process variables
       /// must exist before the Initialize* panels below, because those panels read their display
       /// ranges and bind to them.
       /// </summary>
       public void InitializeGraph( int timebase ) {
			ChartAttribute plottedAttr = new ChartAttribute(Color.Green,
					1.0, DashStyle.Solid, Color.Green);
			
			double samplePer;
            double alarmtrigger = 0.5;
			// The same two alarm objects (low 300, high 500) are added to all 16 PVs. Starting
			// values of 280 are already below the low limit.
			RTAlarm trigAlarm2 = new RTAlarm(RTAlarm.LOW_VALUE_ALARM,
					300.0);
			trigAlarm2.AlarmMessage = "Low Temp";
		 	trigAlarm2.AlarmSymbolColor = Color.Blue;
		 	trigAlarm2.AlarmTextColor = Color.Blue;
			RTAlarm trigAlarm3 = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM,
					500.0);
			trigAlarm3.AlarmMessage = "High Temp";
		 	trigAlarm3.AlarmSymbolColor = Color.Red;
		trigAlarm3.AlarmTextColor = Color.Red;

			// samplePer is read before timer1.Interval is reset below, so it reflects the 500 ms
			// set in InitializeComponent (0.5 s), not timebase. With timebase 500, timer1 then
			// ticks every 166 ms while the loops still assume 0.5 s.
			samplePer = (double) timer1.Interval / 1000.0;

			string name = "PV";
			int tempInt = 0; 
			for (int i = 0; i < numChannels; i++) {
				tempInt = i+1; 
				string tempString = name + tempInt.ToString();

				PIDProcessItems[i] = new RTProcessVar(tempString,
						plottedAttr);
				PIDProcessItems[i].MinimumValue = 0.0;
				PIDProcessItems[i].MaximumValue = 1000.0;
				PIDProcessItems[i].DefaultMinimumDisplayValue = 0.0;
				PIDProcessItems[i].DefaultMaximumDisplayValue = 800.0;
				PIDProcessItems[i].AddAlarm( trigAlarm2 );
				PIDProcessItems[i].AddAlarm( trigAlarm3 );
			
				PIDProcessItems[i].DatasetEnableUpdate = true;
				PIDProcessItems[i].AutoTruncateDataset = true;
				PIDProcessItems[i].SetCurrentValue(
						PIDProcessItemsValues[i]);
		
				ProportionalControl[i] = new RTProcessVar("P" + tempInt.ToString(), plottedAttr);
				ProportionalControl[i].MinimumValue = 0.0;
				ProportionalControl[i].MaximumValue = 20.0;
				ProportionalControl[i].DefaultMinimumDisplayValue = 0.0;
				ProportionalControl[i].DefaultMaximumDisplayValue = 2.0;
				ProportionalControl[i].SetCurrentValue(0.0);
            
				IntegralControl[i] = new RTProcessVar("I" + tempInt.ToString(),plottedAttr);
				IntegralControl[i].MinimumValue = 0.0;
				IntegralControl[i].MaximumValue = 10.0;
				IntegralControl[i].DefaultMinimumDisplayValue = 0.0;
				IntegralControl[i].DefaultMaximumDisplayValue = 2.0;
				IntegralControl[i].SetCurrentValue(0.0);
            
				DerivativeControl[i] = new RTProcessVar("D" + tempInt.ToString(), plottedAttr);
				DerivativeControl[i].MinimumValue = 0.0;
				DerivativeControl[i].MaximumValue = 1.0;
				DerivativeControl[i].DefaultMinimumDisplayValue = 0.0;
				DerivativeControl[i].DefaultMaximumDisplayValue = 2.0;
				DerivativeControl[i].SetCurrentValue(0.0);
        
				ControlSetpoints[i] = new RTProcessVar("S" + tempInt.ToString(), plottedAttr);
				ControlSetpoints[i].MinimumValue = 0.0;
                ControlSetpoints[i].MaximumValue = 1000.0;
				ControlSetpoints[i].DefaultMinimumDisplayValue = 0.0;
				ControlSetpoints[i].DefaultMaximumDisplayValue = 800.0;
				ControlSetpoints[i].DatasetEnableUpdate = true;
				ControlSetpoints[i].AutoTruncateDataset = true;
				ControlSetpoints[i].SetCurrentValue(0.0);
        
				ControlOutputs[i] = new RTProcessVar("O" + tempInt.ToString(), plottedAttr);
				ControlOutputs[i].MinimumValue = 0.0;
				ControlOutputs[i].MaximumValue = 1000.0;
				ControlOutputs[i].DefaultMinimumDisplayValue = 0.0;
				ControlOutputs[i].DefaultMaximumDisplayValue = 800.0;
				ControlOutputs[i].DatasetEnableUpdate = true;
				ControlOutputs[i].AutoTruncateDataset = true;
				ControlOutputs[i].SetCurrentValue(0.0);
			
				// This is kept apart from ControlOutputs so the manual output trackbar value is
				// not overwritten by the PID result. It carries the same name, O<n>.
				ControlTrackBarOutputs[i] = new RTProcessVar("O" + tempInt.ToString(), plottedAttr);
				ControlTrackBarOutputs[i].MinimumValue = 0.0;
				ControlTrackBarOutputs[i].MaximumValue = 1000.0;
				ControlTrackBarOutputs[i].DefaultMinimumDisplayValue = 0.0;
				ControlTrackBarOutputs[i].DefaultMaximumDisplayValue = 800.0;
				ControlTrackBarOutputs[i].SetCurrentValue(0.0);
       
				rPrevMeas[i] = 0.0;
				rPrevContrOut[i] = 0.0;
				rPrevOut2[i] = 0.0;
				rNewMeas[i] = 0.0;

				autoModeEnable[i] = true;
        
				PIDControlLoops[i] = new RTPIDControl(ControlSetpoints[i].CurrentValue, 0.0, ProportionalControl[i].CurrentValue,
						IntegralControl[i].CurrentValue, DerivativeControl[i].CurrentValue/100.0,
						(double) samplePer/60.0, alarmtrigger);
						
			} // end for

			samplePeriod = new RTProcessVar("Period", plottedAttr);
			samplePeriod.SetCurrentValue(samplePer);
		
			InitializeTopBargraphs();
			InitializePIDBargraph();
			InitializePIDScrollGraph();
			InitializePIDParameterTrackbars();
			InitializeStartStopButtons();
			InitializeAutoManualButtons();

			if (IsDesignMode == false) {
				this.timer1.Enabled = true;
				// Timers run only outside design mode. With timebase 500, timer1 ticks every
				// max(166, 100) = 166 ms and timer2 redraws every max(1000, 500) = 1000 ms.
				this.timer1.Interval = Math.Max(timebase/3, 100);
			
				this.timer2.Enabled = true;
				this.timer2.Interval = Math.Max(timebase * 2, 500);
			} // end if
			else {
				this.timer1.Enabled = false;
				this.timer2.Enabled = false;
			}
		} // end InitializeGraph

		
		private void AlarmEventProc(object sender, RTAlarmEventArgs e)
		    {
		    System.Console.Write("Alarm Transition - Alarm State = ");
		    System.Console.WriteLine(e.EventAlarm.AlarmState);
		    }


		
    /// <summary>
    /// Both timers are created inside components, so Dispose(true) releases them through
    /// components.Dispose().
    /// </summary>
    private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            //
            // timer1
            //
            this.timer1.Interval = 500; // Default rate of 0.5 sec
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // timer2
            //
            this.timer2.Interval = 2000; // Default rate of 2.0 sec
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            //
            // PIDControlTunerUserControl1
            //
            this.Name = "PIDControlTunerUserControl1";
            this.Size = new System.Drawing.Size(824, 568);
    }

        private void timer1_Tick(System.Object sender, System.EventArgs e)
            {
			if (IsDesignMode == true)
				return;
			// count advances only while visible, so the startup step and the setpoint cycle pause
			// when hidden. The simulation keeps running.
			if (Visible == true) 
				count++;

		    if ( controlOn )
                CalculatePIDValues();
            else
                { // if the control is turned off, then simulate the dynamics with a control value of zero
                // While control is off, only the tuning channel is modelled, with zero output.
                // Other channels' model state does not advance.
                ControlOutputs[currentTuningChannel].SetCurrentValue( 0.0 );

                // Model is simulated here
                double newMeasurement = ProcessModel(currentTuningChannel, 0.0);

                // Simulate Process
                PIDProcessItems[currentTuningChannel].SetCurrentValue(newMeasurement);
                
                }
				
             // All other channels get random values to make the bargraphs wiggle
            for ( int i = 0; i < numChannels; ++i )
                if( i != currentTuningChannel )
                    {
                    // This runs after CalculatePIDValues. For every channel except the tuning one,
                    // it replaces the modelled PV just written with a random walk of at most ±12.5
                    // per tick (25 * (0.5 - r)). The model state in rPrevMeas still advances, and
                    // the walk is not clamped here.
                    PIDProcessItemsValues[i] += 25.0 * (0.5 - ChartSupport.GetRandomDouble());
                    PIDProcessItems[i].SetCurrentValue(PIDProcessItemsValues[i]);
                    }


            // count reaches 1 only once, on the first visible tick. Unless Start was already
            // pressed, it switches control on, sets setpoint 200 and gains 1, 1, 1, and pushes
            // them to the tuning loop with D / 100 = 0.01.
            if ( (count == 1) && ( StartControl.ButtonChecked == false ) )
                {
                StartControl.ButtonChecked = true;
                controlOn = true;
				setpointTrackBar.RTValue = 200.0;
                proportionalControlTrackBar.RTValue = 1.0;
                integralControlTrackBar.RTValue = 1.0;
                derivativeControlTrackBar.RTValue = 1.0;
               
                PIDControlLoops[currentTuningChannel].UpdatePIDIntermediateParameters( proportionalControlTrackBar.RTValue, 
                    integralControlTrackBar.RTValue, derivativeControlTrackBar.RTValue / 100.0, samplePeriod.CurrentValue / 60.0 );
                }

            // Setpoint cycle over 300 ticks: 200 → 400 at 60, → 600 at 120, → 700 at 180, → 200 at
            // 240. Each step fires only if the setpoint still holds the previous scheduled value,
            // so any other value stops the cycle. At 166 ms per tick, 60 ticks ≈ 10 s.
            if ( ( (count % 300) == 60 ) && ( setpointTrackBar.RTValue == 200.0 ) ) 
				setpointTrackBar.RTValue = 400.0;
            if ( ( (count % 300) == 120 ) && ( setpointTrackBar.RTValue == 400.0 ) ) 
				setpointTrackBar.RTValue = 600.0;
            if ( ( (count % 300) == 180 ) && ( setpointTrackBar.RTValue == 600.0 ) ) 
				setpointTrackBar.RTValue = 700.0;
            if ( ( (count % 300) == 240 ) && ( setpointTrackBar.RTValue == 700.0 ) ) 
				setpointTrackBar.RTValue = 200.0;

            // This is the only path from the setpoint trackbar to the loops, which has no Click
            // handler. It runs after the PID calculation, so a new setpoint takes effect on the
            // next tick.
            ControlSetpoints[currentTuningChannel].SetCurrentValue( setpointTrackBar.RTValue );
            }

        
        private void timer2_Tick(System.Object sender, System.EventArgs e)
            {
			if (IsDesignMode == true)
				return;

			  UpdateDraw();
            }

        private void pidTrackBarParameter_Click(object sender, System.EventArgs e)
            {
            // The sample interval is needed in the PID control equations  (Units = min)
            timer1.Interval = (int) (samplePeriod.CurrentValue * 1000.0 );
            // samplePeriod is set only in InitializeGraph (0.5), so the first click moves timer1
            // from 166 ms to 500 ms. A product under 1 ms would be rejected by Timer.Interval.
            int totalIndex = currentTuningChannel; 

            // This reads the bound process variables, not the trackbar RTValue. D is scaled by
            // 1/100 here as at startup.
            PIDControlLoops[totalIndex].UpdatePIDIntermediateParameters( ProportionalControl[totalIndex].CurrentValue, 
                IntegralControl[totalIndex].CurrentValue, DerivativeControl[totalIndex].CurrentValue / 100.0, samplePeriod.CurrentValue / 60.0 );
            }

        private void controlOn_Button_Click(object sender, System.EventArgs e)
            {
             if( StartControl.ButtonChecked ) // If Button Checked then
                controlOn = true; // Then turn on control
            else
                controlOn = false; // Then turn off control
            }

        /// <summary>
        /// Gains in the loops are not reset, only their error terms. They keep their last values
        /// until UpdatePIDIntermediateParameters runs again.
        /// </summary>
        private void resetAll_Button_Click(object sender, System.EventArgs e)
            {
			for(int i = 0; i < 16; i++)
				{
				PIDControlLoops[i].RTResetErrorTerms();
                // For the tuning channel this restores its starting value, because the random walk
                // skips it.
                PIDProcessItems[i].SetCurrentValue( PIDProcessItemsValues[i]);
				ProportionalControl[i].SetCurrentValue(0.0);
	    	    IntegralControl[i].SetCurrentValue(0.0);
				DerivativeControl[i].SetCurrentValue(0.0);
                ControlSetpoints[i].SetCurrentValue(0.0);
                ControlOutputs[i].SetCurrentValue(0.0);
                ControlTrackBarOutputs[i].SetCurrentValue(0.0);
				rPrevMeas[i] = 0.0;
				rPrevContrOut[i] = 0.0;
				rPrevOut2[i] = 0.0;
				rNewMeas[i] = 0.0;
				}
			
			proportionalControlTrackBar.RTValue = 0.0;
            integralControlTrackBar.RTValue = 0.0;
            derivativeControlTrackBar.RTValue = 0.0;
            // A setpoint of 0 is not one of the scheduled values, so the automatic setpoint cycle
            // stops after a reset.
            setpointTrackBar.RTValue = 0.0;
            outputControlTrackBar.RTValue = 0.0;
            }

        private void resetErrorTerm_Button_Click(object sender, System.EventArgs e)
            {
			for(int i = 0; i < 16; i++)
                PIDControlLoops[i].RTResetErrorTerms();
            }

        /// <summary>
        /// Auto and manual apply only to the tuning channel. Other channels keep their mode.
        /// </summary>
        private void autoControl_Button_Click(object sender, System.EventArgs e)
            {
            autoModeEnable[currentTuningChannel] = true;
            }

        private void manualControl_Button_Click(object sender, System.EventArgs e)
            {
            autoModeEnable[currentTuningChannel] = false;
            }


        public void SaveAsFile()
            {
			ChartView displayedView = this;

            string filename = this.Name;

			System.Windows.Forms.SaveFileDialog fdlg = new System.Windows.Forms.SaveFileDialog();
			fdlg.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
			fdlg.FileName = filename;
			if( fdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
				filename = fdlg.FileName;
				// Get the File Extension and convert it to uppercase
				FileInfo fi = new FileInfo(filename);
				string fileExt = fi.Extension; 
				// The extension is uppercased so the match ignores case. Any unlisted extension is
				// saved as BMP.
				fileExt = fileExt.ToUpper();

				System.Drawing.Imaging.ImageFormat imageFormat;
				// Map the file extensions to an image type
				if( fileExt == ".BMP" )
					imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
				else if( ( fileExt == ".JPG") || ( fileExt == ".JPEG" ) )
					imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
				else if( fileExt == ".GIF" )
					imageFormat = System.Drawing.Imaging.ImageFormat.Gif;
				else if( ( fileExt == ".TIF") || ( fileExt == ".TIFF" ) )
					imageFormat = System.Drawing.Imaging.ImageFormat.Tiff;
				else if( fileExt == ".PNG" )
					imageFormat = System.Drawing.Imaging.ImageFormat.Png;
				else
					imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;

				// Create and BufferedImage from the current view
				BufferedImage bufferedImage = new BufferedImage( displayedView, imageFormat );
				// Render must come before SaveImage, or no image of the current view is produced.
				bufferedImage.Render();
				// Save the image to the file 
				bufferedImage.SaveImage(filename );
				}
	    	}

		private void CalculatePIDValues()
			{
				double newMeasurement = 0.0;
                double setpoint = 0.0;
				double rControlOut = 0.0;
				for(int i = 0; i < 16; i++)
				{
					// ControlOutputs still holds the previous tick's output here, so each new PID
					// result drives the model one tick later.
					rControlOut = ControlOutputs[i].CurrentValue;
					 // Model is simulated here
                	newMeasurement = ProcessModel(i, rControlOut);
					// Generate New Measurement
					// Simulate Process
					PIDProcessItems[i].SetCurrentValue(newMeasurement);

					// In manual mode the output comes from ControlTrackBarOutputs, the variable
					// bound to the output trackbar, instead of the PID result.
					if ( autoModeEnable[i] == true ) // Auto, PID controller Is running (PV = SP)
                    	{
                    	setpoint = ControlSetpoints[i].CurrentValue;
						rControlOut = PIDControlLoops[i].RTCalcPID( newMeasurement, setpoint );
						ControlOutputs[i].SetCurrentValue( rControlOut );
                    	} // end if
					else
						ControlOutputs[i].SetCurrentValue( ControlTrackBarOutputs[i].CurrentValue );
				} // end for
				// This keeps the output trackbar showing the PID output while the tuning channel
				// is in auto mode.
				if ( autoModeEnable[currentTuningChannel] == true )
					outputControlTrackBar.RTValue = ControlOutputs[currentTuningChannel].CurrentValue;

			}
		// Simple dynamic model with deadtime
        private double ProcessModel(int channel, double rContrOut)
            {
			// The output passed in now reaches the measurement only on later calls. rPrevMeas
			// starts at 0, so a modelled PV starts from 0 whatever PIDProcessItemsValues holds.
			double deadtimeOutputValue;

      	 	// The model is new = prev + (u[k-1]/5 + u[k-2]/20 - 10) * T, with T = samplePeriod.
      	 	// With T = 0.5 and both past outputs at 100: (20 + 5 - 10) * 0.5 = 7.5 per call. It
      	 	// holds steady at u = 40, and with zero output it falls 5 per call without a floor.
      	 	deadtimeOutputValue = rPrevContrOut[channel] / 5.0 + rPrevOut2[channel] /
		            20.0 - 10.0;
			deadtimeOutputValue *= samplePeriod.CurrentValue;
            rNewMeas[channel] = rPrevMeas[channel] + deadtimeOutputValue;
            // The shift order matters. rPrevOut2 must take rPrevContrOut before that is
            // overwritten, or both would hold the same output and the two-step delay would
            // collapse to one.
            rPrevMeas[channel] = rNewMeas[channel];
            rPrevOut2[channel] = rPrevContrOut[channel];
	      	rPrevContrOut[channel] = rContrOut;
	      	return( rNewMeas[channel] );
        	}
        }
    }
