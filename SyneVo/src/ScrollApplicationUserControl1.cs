/*
 * A chart control plots two simulated temperature readings in a scrolling one-minute time window,
 * with high and low alarms and a value table beneath the plot. The host must call InitializeGraph
 * after construction. It creates the alarms and the two RTProcessVar objects first, then builds
 * the chart, which reads the first variable's display limits. Once running, timer1 feeds
 * random-walk values into the process variables and timer2 redraws the chart, both every 1000 ms.
 * button1 stops and restarts both timers together and switches the table between live display and
 * editing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;

namespace SyneVo
{
    public partial class ScrollApplicationUserControl1 : ChartView
    {

        /// <summary>
        /// Only the designer controls and timers are created here; no chart objects exist until
        /// InitializeGraph runs.
        /// </summary>
        public ScrollApplicationUserControl1()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Stays null until InitializeScrollGraph runs, which is why button1_Click checks it before
        /// use.
        /// </summary>
        private RTProcessVarViewer rtProcessVarViewer1;

        /// <summary>
        /// Replaced in InitializeScrollGraph; until then button1_Click sets AutoRecaleFrame on this
        /// empty frame.
        /// </summary>
        private RTScrollFrame scrollFrame = new RTScrollFrame();

        /// <summary>
        /// font10 is used for the table cells, font12 for the axis labels and font14 for the chart
        /// title.
        /// </summary>
        Font font10 = new Font("Microsoft Sans Serif", 10.0f, FontStyle.Regular);
        Font font12 = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular);
        Font font14 = new Font("Microsoft Sans Serif", 14.0f, FontStyle.Regular);
        Font font14Numeric = new Font("Digital SF", 14.0f, FontStyle.Regular);

        /// <summary>
        /// Running values of the random walk; 110 and 100 both lie between the alarm limits of 80
        /// and 120, so neither variable starts in alarm.
        /// </summary>
        private double currentTemperatureValue1 = 110;
        private double currentTemperatureValue2 = 100;

        /// <summary>
        /// Shared by the plots, the scroll frame, the value table and the alarm indicator;
        /// timer1_Tick is the only writer after setup.
        /// </summary>
        private RTProcessVar currentTemperature1;
        private RTProcessVar currentTemperature2;
        private RTAlarm templowalarm1;
        private RTAlarm temphighalarm1;
        private RTAlarm templowalarm2;
        private RTAlarm temphighalarm2;

        /// <summary>
        /// Requires currentTemperature1 to be set, because the coordinate system's y range comes
        /// from its default display limits.
        /// </summary>
        private void InitializeScrollGraph()
        {

            // Normalized coordinates passed to SetGraphBorderDiagonal for the plot area; the table
            // rectangle below starts at y = 0.67.
            double x = 0.1; double y = 0.1; double w = 0.9; double h = 0.6;

            Font rtGraphFont = font12;

            ChartCalendar bTime = new ChartCalendar();
            ChartCalendar eTime = new ChartCalendar();
            // The end time is 60 seconds after the begin time, so the first window spans one
            // minute and 0 to 150 vertically.
            eTime.Add(ChartCalendar.SECOND, 60);
            TimeCoordinates scrollPcoords = new TimeCoordinates(bTime, currentTemperature1.DefaultMinimumDisplayValue, eTime, currentTemperature1.DefaultMaximumDisplayValue);
            scrollPcoords.SetGraphBorderDiagonal(x, y, w, h);
            Background lcbkg1 = new Background(scrollPcoords, 0, Color.White);
            this.AddChartObject(lcbkg1);
            Background lcbkg = new Background(scrollPcoords, 1, Color.Black);
            this.AddChartObject(lcbkg);

            TimeAxis timeaxis = new TimeAxis(scrollPcoords, 0);
            timeaxis.LineColor = Color.Black;
            this.AddChartObject(timeaxis);
            LinearAxis vertaxis = new LinearAxis(scrollPcoords, 1);
            vertaxis.LineColor = Color.Black;
            this.AddChartObject(vertaxis);

            Grid vertgrid = new Grid(timeaxis, vertaxis, 1, 0);
            vertgrid.SetColor(Color.White);
            vertgrid.SetLineWidth(1.0);
            vertgrid.SetLineStyle(DashStyle.Dot);
            this.AddChartObject(vertgrid);

            Grid horzgrid = new Grid(timeaxis, vertaxis, 0, 0);
            horzgrid.SetColor(Color.White);
            horzgrid.SetLineWidth(1.0);
            horzgrid.SetLineStyle(DashStyle.Dot);
            this.AddChartObject(horzgrid);

            // Setting the intercept to the time axis maximum draws this second vertical axis on
            // the right edge of the plot area.
            LinearAxis vertaxis2 = new LinearAxis(scrollPcoords, 1);
            vertaxis2.LineColor = Color.Black;
            vertaxis2.AxisTickDir = 2;
            vertaxis2.AxisIntercept = timeaxis.AxisMax;
            this.AddChartObject(vertaxis2);

            TimeAxisLabels timelabs = new TimeAxisLabels(timeaxis);
            timelabs.TextFont = rtGraphFont;
            this.AddChartObject(timelabs);
            NumericAxisLabels vertcalelabs = new NumericAxisLabels(vertaxis);
            vertcalelabs.TextFont = rtGraphFont;
            this.AddChartObject(vertcalelabs);


            // The frame follows currentTemperature1 and also Temp 2 through AddProcessVar. Y
            // autoscaling waits for 100 samples and then leaves a 5% margin around the data.
            scrollFrame = new RTScrollFrame(this, currentTemperature1, scrollPcoords, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
            scrollFrame.AddProcessVar(currentTemperature2);
            scrollFrame.ScrollScaleModeY = RTScrollFrame.CHART_SCROLL_AXIS_AUTO_FULL;
            scrollFrame.MinSamplesForAutoScale = 100;
            scrollFrame.ScrollRescaleMargin = 0.05;
            this.AddChartObject(scrollFrame);


            ChartAttribute tempattr = new ChartAttribute(Color.Yellow, 1.0, DashStyle.Solid);
            ChartAttribute tempsymbolattr = new ChartAttribute(Color.Yellow, 1.0, DashStyle.Solid, Color.Yellow);
            // Temp 1 is drawn as a yellow line with markers.
            SimpleLineMarkerPlot ploti = new SimpleLineMarkerPlot(scrollPcoords, null, 4, tempattr, tempsymbolattr, 0, 0);
            ploti.SetFastClipMode(0);
            RTSimpleSingleValuePlot currtempplot = new RTSimpleSingleValuePlot(scrollPcoords, ploti, currentTemperature1);
            this.AddChartObject(currtempplot);

            ChartAttribute temptrend = new ChartAttribute(Color.Green, 3, DashStyle.Solid);
            // Temp 2 is drawn as a plain green line, 3 units wide.
            SimpleLinePlot pploti = new SimpleLinePlot(scrollPcoords, null, temptrend);
            pploti.SetFastClipMode(0);
            RTSimpleSingleValuePlot combineplot = new RTSimpleSingleValuePlot(scrollPcoords, pploti, currentTemperature2);
            this.AddChartObject(combineplot);


            // The indicator is bound only to Temp 1's plot. Temp 2's alarms still raise events
            // through TemperatureAlarmEventProc, but this indicator draws nothing for them.
            RTAlarmIndicator alertindicator = new RTAlarmIndicator(vertaxis, currtempplot);
            alertindicator.AlarmIndicatorMode = 2;
            alertindicator.ChartObjClipping = 2;
            this.AddChartObject(alertindicator);

            Font titlefont1 = font14;
            ChartTitle timechartitle = new ChartTitle(scrollPcoords, titlefont1, "Scroll Application #1", 0, 1);
            this.AddChartObject(timechartitle);


            // create the controls to dispay the current temperature
            Rectangle2D datasetviewerrect = new Rectangle2D(0.05, 0.67, 0.87, 0.26);

            int paneltype = 3;
            int tableoutlinetype = 11;
            int cellalignment = 0;
            // The table sits in the normalized rectangle below the plot and shows both process
            // variables; Temp 2 is added just after construction.
            rtProcessVarViewer1 = new RTProcessVarViewer(this, scrollPcoords, datasetviewerrect,
                currentTemperature1, paneltype, tableoutlinetype, cellalignment); 

            rtProcessVarViewer1.UseStripedGridBackground = true;
            rtProcessVarViewer1.GridCellFont = font10;
            rtProcessVarViewer1.AddProcessVar(currentTemperature2);
            rtProcessVarViewer1.SetFormatDecimalPos(0, 0);
            rtProcessVarViewer1.SetFormatDecimalPos(1, 1);
            rtProcessVarViewer1.SetFormatDecimalPos(2, 2);
        }


        /// <summary>
        /// Public entry point that builds the whole chart. The alarms and process variables must
        /// exist before InitializeScrollGraph, which reads currentTemperature1.
        /// </summary>
        public void InitializeGraph()
        {

            // Each variable gets its own low alarm at 80 and high alarm at 120; the two variables
            // share no RTAlarm objects.
            templowalarm1 = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 80);
            templowalarm1.AlarmMessage = "Low Alarm";
            templowalarm1.AlarmSymbolColor = Color.Blue;
            templowalarm1.AlarmTextColor = Color.Blue;

            temphighalarm1 = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 120);
            temphighalarm1.AlarmMessage = "High Alarm";
            temphighalarm1.AlarmSymbolColor = Color.Red;
            temphighalarm1.AlarmTextColor = Color.Red;


            currentTemperature1 = new RTProcessVar("Temp 1", new ChartAttribute(Color.Green, 1.0, DashStyle.Solid, Color.Green));
            // The value limits of -20 to 200 are wider than the default display range of 0 to 150
            // used for the initial y axis.
            currentTemperature1.MinimumValue = -20;
            currentTemperature1.MaximumValue = 200;
            currentTemperature1.DefaultMinimumDisplayValue = 0;
            currentTemperature1.DefaultMaximumDisplayValue = 150;
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);
            currentTemperature1.AddAlarm(templowalarm1);
            currentTemperature1.AddAlarm(temphighalarm1);
            currentTemperature1.DatasetEnableUpdate = true;
            // Both variables use the same handler, which tells them apart through the event's
            // ProcessVar tag.
            currentTemperature1.AlarmTransitionEventHandler += new RTAlarmEventDelegate(TemperatureAlarmEventProc);

            templowalarm2 = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 80);
            templowalarm2.AlarmMessage = "Low Alarm";
            templowalarm2.AlarmSymbolColor = Color.Blue;
            templowalarm2.AlarmTextColor = Color.Blue;

            temphighalarm2 = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 120);
            temphighalarm2.AlarmMessage = "High Alarm";
            temphighalarm2.AlarmSymbolColor = Color.Red;
            temphighalarm2.AlarmTextColor = Color.Red;


            currentTemperature2 = new RTProcessVar("Temp 2", new ChartAttribute(Color.Green, 1.0, DashStyle.Solid, Color.Green));
            currentTemperature2.MinimumValue = -20;
            currentTemperature2.MaximumValue = 200;
            currentTemperature2.DefaultMinimumDisplayValue = 0;
            currentTemperature2.DefaultMaximumDisplayValue = 150;
            currentTemperature2.SetCurrentValue(currentTemperatureValue2);
            currentTemperature2.AddAlarm(templowalarm2);
            currentTemperature2.AddAlarm(temphighalarm2);
            currentTemperature2.DatasetEnableUpdate = true;
            currentTemperature2.AlarmTransitionEventHandler += new RTAlarmEventDelegate(TemperatureAlarmEventProc);


            InitializeScrollGraph();

            // The timers run only at run time, so the designer never generates data or redraws.
            if (IsDesignMode == false)
                timer1.Enabled = true;

            else
                timer1.Enabled = false;

            // The data timer and the redraw timer always start and stop together.
            timer2.Enabled = timer1.Enabled;

        }

        /// <summary>
        /// Writes one console line for each alarm transition. For example, if Temp 1 rises past
        /// 120, AlarmState is true and the line ends "Alarm Level 120 Exceeded"; when it falls
        /// back, the "back to normal range" line is written instead.
        /// </summary>
        private void TemperatureAlarmEventProc(object sender, RTAlarmEventArgs e)
        {
            RTAlarm alarm = e.EventAlarm;
            double alarmlimit = alarm.AlarmLimitValue;
            RTProcessVar rtprocvar = e.ProcessVar;
            String tag = rtprocvar.TagName;
            double timestamp = rtprocvar.TimeStamp;
            String timestr = timestamp.ToString();
            if (alarm.AlarmState == true)
            {
                Console.Out.WriteLine(timestr + " " + tag + " Warning - Alarm Level " + alarmlimit.ToString() + " Exceeded");
            }
            else
            {
                Console.Out.WriteLine(timestr + " " + tag + " Process Value transitioned back to normal range.");
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (IsDesignMode)
                return;

            // populate the process variable with data
            currentTemperatureValue1 += (5.0) * (0.5 - ChartSupport.GetRandomDouble());
            // Each tick moves each value by a random step scaled by 5 or 8. For example, a random
            // 0.2 gives Temp 1 a step of 5 × 0.3 = +1.5, and a random 0.9 gives Temp 2 a step of 8
            // × -0.4 = -3.2. This code places no bound on the values.
            currentTemperatureValue2 += (8.0) * (0.5 - ChartSupport.GetRandomDouble());
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);
            currentTemperature2.SetCurrentValue(currentTemperatureValue2);
        }


        private void timer2_Tick(object sender, EventArgs e)
        {

            if (IsDesignMode)
                return;

            // Drawing runs on its own timer, separate from data generation; both fire every 1000
            // ms.
            UpdateDraw();
        }

        /// <summary>
        /// Stop freezes scrolling and rescaling, ties the table to the chart and lets the user edit
        /// it. Start reverses each of these settings.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (timer1.Enabled == true)
            {
                timer1.Enabled = false;
                timer2.Enabled = false;
                button1.Text = "Start";
                scrollFrame.AutoRecaleFrame = false;
                if(rtProcessVarViewer1!=null) 
                {
                    rtProcessVarViewer1.SyncTableRange = false;
                    rtProcessVarViewer1.SyncChart = true;
                    rtProcessVarViewer1.EnableEdit(true);
                }
            }
            else
            {
                // Before InitializeGraph has run, there is no chart to restart, so the click does
                // nothing.
                if (currentTemperature1 == null)
                    return;
                timer1.Enabled = true;
                timer2.Enabled = true;
                button1.Text = "Stop";
                scrollFrame.AutoRecaleFrame = true;
                if (rtProcessVarViewer1 != null)
                {
                    rtProcessVarViewer1.SyncTableRange = false;
                    rtProcessVarViewer1.SyncChart = false;
                    rtProcessVarViewer1.EnableEdit(false);
                }
            }
        }



    }
}
