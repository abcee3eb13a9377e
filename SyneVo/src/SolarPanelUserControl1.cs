/*
 * Simulates a solar panel temperature and shows it on a scrolling time chart with low and high
 * alarm limits and a numeric readout. InitializeGraph must run first: it creates the process
 * variable and its alarms, then builds the face plate and the chart, which both read that
 * variable, and only then starts the timer. On each timer tick, InitializeData moves the
 * temperature one random step, biased up or down by the heatOn flag, and UpdateDraw repaints.
 * SaveAsFile renders the control to an image file picked in a save dialog.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;

namespace SyneVo
{
    /// <summary>
    /// A ChartView whose chart objects are added in the order they are drawn: face plate first,
    /// then the graph layers.
    /// </summary>
    public class SolarPanelUserControl1 : ChartView
    {
        /// <summary>
        /// Container that owns timer1, so Dispose releases the timer with it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its interval is 1000 ms from InitializeComponent until InitializeGraph replaces it.
        /// </summary>
        private Timer timer1;
        private RTProcessVar currentTemperature1;
        private RTAlarm templowalarm;
        private RTAlarm temphighalarm;
        /// <summary>
        /// Simulated temperature kept between ticks, starting at 110, which lies between the 80 and
        /// 120 alarm limits.
        /// </summary>
        private Double currentTemperatureValue1 = 110.0;
        /// <summary>
        /// Picks the direction of the random walk and is flipped by the 130 and 70 thresholds in
        /// InitializeData.
        /// </summary>
        private Boolean heatOn = true;
        /// <summary>
        /// Replaced by the scroll frame built in InitializeScrollGraph.
        /// </summary>
        private RTScrollFrame scrollFrame = new RTScrollFrame();
        ChartAttribute facePlateAttrib = new ChartAttribute(Color.Silver, 3.0, DashStyle.Solid, Color.Silver);

        public SolarPanelUserControl1() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Place the face plate of the device.
        /// </summary>
        private void InitializeBackgroundPanel()
        {
            Font labelFont = Form1.font10Bold;

            Rectangle2D rect1 = new Rectangle2D(0.0, 0.0, 1.0, 1.0);
            // Frame over the rectangle from 0 to 1 on both axes, drawn with the silver
            // facePlateAttrib.
            RT3DFrame faceplate = new RT3DFrame(new CartesianCoordinates(), rect1, facePlateAttrib, 3);

            AddChartObject(faceplate);
        }

        private void InitializeScrollGraph()
        {
            Double graphLeft = 0.15;
            Double graphTop = 0.25;
            Double graphRight = 0.90;
            Double graphBottom = 0.85;

            Font font = Form1.font12;

            ChartAttribute attrib = new ChartAttribute(Color.Yellow, 3.0, DashStyle.Solid);
            ChartCalendar t0 = new ChartCalendar(DateTime.Now);
            ChartCalendar t1 = new ChartCalendar(DateTime.Now);
            // The end time is the start time plus 120 seconds, which sets the width of the initial
            // scroll window.
            t1.Add(ChartCalendar.SECOND, 120);
            // The y range comes from the process variable's default display limits, 50 to 150, so
            // InitializeGraph must set them before this call.
            TimeCoordinates Coordinates1 = new TimeCoordinates(t0, currentTemperature1.DefaultMinimumDisplayValue, t1, currentTemperature1.DefaultMaximumDisplayValue);
            Coordinates1.SetGraphBorderDiagonal(graphLeft, graphTop, graphRight, graphBottom);

            Background wb1 = new Background(Coordinates1, 0, Color.White);
            AddChartObject(wb1);
            Background workingBorder = new Background(Coordinates1, 1, Color.Black);
            AddChartObject(workingBorder);

            TimeAxis xax1 = new TimeAxis(Coordinates1, ChartObj.X_AXIS);
            xax1.LineColor = Color.Black;
            AddChartObject(xax1);
            LinearAxis yax1 = new LinearAxis(Coordinates1, ChartObj.Y_AXIS);
            yax1.LineColor = Color.Black;
            AddChartObject(yax1);

            Grid grid1 = new Grid(xax1, yax1, ChartObj.Y_AXIS, ChartObj.GRID_MAJOR);
            grid1.SetColor(Color.White);
            grid1.SetLineWidth(1.0);
            grid1.SetLineStyle(DashStyle.Dot);
            AddChartObject(grid1);

            Grid grid2 = new Grid(xax1, yax1, ChartObj.X_AXIS, ChartObj.GRID_MAJOR);
            grid2.SetColor(Color.White);
            grid2.SetLineWidth(1.0);
            grid2.SetLineStyle(DashStyle.Dot);
            AddChartObject(grid2);

            // Second y axis with ticks turned the other way, placed at the time axis maximum so it
            // closes the right side of the plot area.
            LinearAxis yax2 = new LinearAxis(Coordinates1, ChartObj.Y_AXIS);
            yax2.LineColor = Color.Black;
            yax2.AxisTickDir = 2;
            yax2.AxisIntercept = xax1.AxisMax;
            AddChartObject(yax2);

            TimeAxisLabels xaxl1 = new TimeAxisLabels(xax1);
            xaxl1.TextFont = font;
            AddChartObject(xaxl1);

            NumericAxisLabels yaxl1 = new NumericAxisLabels(yax1);
            yaxl1.TextFont = font;
            AddChartObject(yaxl1);

            // Scrolls Coordinates1 as currentTemperature1 gains values, keeping the window width
            // fixed at the 120 seconds set above.
            scrollFrame = new RTScrollFrame(this, currentTemperature1, Coordinates1, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP);
            scrollFrame.ScrollScaleModeY = 0;
            scrollFrame.ScrollRescaleMargin = .01;
            AddChartObject(scrollFrame);

            SimpleLinePlot plot1 = new SimpleLinePlot(Coordinates1, null, attrib);
            plot1.SetFastClipMode(0);
            // Draws the history of currentTemperature1 in the yellow style of plot1.
            RTSimpleSingleValuePlot rtplot1 = new RTSimpleSingleValuePlot(Coordinates1, plot1, currentTemperature1);

            AddChartObject(rtplot1);

            // Shows the alarm limits of rtplot1's process variable beside yax1.
            RTAlarmIndicator alarmIndicator1 = new RTAlarmIndicator(yax1, rtplot1);
            alarmIndicator1.AlarmIndicatorMode = 2;

            AddChartObject(alarmIndicator1);

            Font labelFont = Form1.font14;
            ChartTitle title3 = new ChartTitle(Coordinates1, labelFont, "Solar Panel", 0, 1);
            AddChartObject(title3);

            ChartAttribute pmattrib = new ChartAttribute(Color.SteelBlue, 3.0, DashStyle.Solid, Color.Black);
            // Numeric readout of the current value with a °F suffix, attached to rtplot1 so it
            // follows the same variable.
            RTNumericPanelMeter pm1 = new RTNumericPanelMeter(Coordinates1, pmattrib);
            pm1.PanelMeterPosition = 10;
            pm1.NumericTemplate.TextFont = Form1.font14Numeric;

            pm1.TextColor = Color.SpringGreen;
            pm1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_TEXT;
            pm1.NumericTemplate.PostfixString = "°F";
            rtplot1.AddPanelMeter(pm1);
        }

        public void InitializeGraph(int timebase)
        {
            // Alarm below 80 and above 120, so the 70 to 130 swing of the simulation crosses both.
            templowalarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 80.0);
            templowalarm.AlarmMessage = "Low Alarm";
            templowalarm.AlarmSymbolColor = Color.Blue;
            templowalarm.AlarmTextColor = Color.Blue;
            temphighalarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 120.0);
            temphighalarm.AlarmMessage = "High Alarm";
            temphighalarm.AlarmSymbolColor = Color.Red;
            temphighalarm.AlarmTextColor = Color.Red;


            // Accepted range is -20 to 200, while the chart shows 50 to 150 at first.
            currentTemperature1 = new RTProcessVar("Temp", new ChartAttribute(Color.Green, 1.0,
                            DashStyle.Solid, Color.Green));
            currentTemperature1.MinimumValue = -20.00;
            currentTemperature1.MaximumValue = 200.00;
            currentTemperature1.DefaultMinimumDisplayValue = 50.0;
            currentTemperature1.DefaultMaximumDisplayValue = 150.0;
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);
            currentTemperature1.AddAlarm(templowalarm);
            currentTemperature1.AddAlarm(temphighalarm);
            currentTemperature1.DatasetEnableUpdate = true;
            currentTemperature1.AutoTruncateDataset = true;
            // The handler is empty, so alarm transitions cause no action here.
            currentTemperature1.AlarmTransitionEventHandler += new RTAlarmEventDelegate(this.TemperatureAlarmEventProc);

            // Both builders read currentTemperature1, so it must exist before these calls.
            InitializeBackgroundPanel();
            InitializeScrollGraph();

            // In design mode no timer runs. At run time the interval is half the timebase, at
            // least 200 ms, with integer division: 1000 gives 500 ms, and 300 gives 150, which is
            // raised to 200.
            if (!IsDesignMode)
            {
                timer1.Enabled = true;
                timer1.Interval = Math.Max(timebase / 2, 200);
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the components container, and with it timer1, before the base ChartView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Offers the control's Name as the default file name and writes the rendered chart in the
        /// format matched to the chosen extension.
        /// </summary>
        public void SaveAsFile()
        {
            ChartView cv = this;
            String s = this.Name;
            String filename;
            System.IO.FileInfo objFile;
            System.IO.FileInfo fileInfo1;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
            saveFileDialog1.FileName = s;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filename = saveFileDialog1.FileName;
                fileInfo1 = new System.IO.FileInfo(filename);
                objFile = fileInfo1;
                // Uppercasing makes the match case-insensitive, so "chart.png" gives ".PNG". An
                // unknown or missing extension falls through to BMP.
                String ext = objFile.Extension;
                ext = ext.ToUpper();
                System.Drawing.Imaging.ImageFormat iformat;

                if (ext == ".BMP")
                    iformat = System.Drawing.Imaging.ImageFormat.Bmp;
                else if ((ext == ".JPG") || (ext == ".JPEG"))
                    iformat = System.Drawing.Imaging.ImageFormat.Jpeg;
                else if (ext == ".GIF")
                    iformat = System.Drawing.Imaging.ImageFormat.Gif;
                else if ((ext == ".TIF") || (ext == ".TIFF"))
                    iformat = System.Drawing.Imaging.ImageFormat.Tiff;
                else if (ext == ".PNG")
                    iformat = System.Drawing.Imaging.ImageFormat.Png;
                else
                    iformat = System.Drawing.Imaging.ImageFormat.Bmp;

                // Renders this control into a buffer in the chosen format, then writes it to the
                // selected path.
                BufferedImage bi = new BufferedImage(cv, iformat);
                bi.Render();
                bi.SaveImage(filename);
            }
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
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SolarPanelUserControl1
            // 
            this.Name = "SolarPanelUserControl1";
            this.Size = new System.Drawing.Size(536, 672);

        }
        #endregion

        /// <summary>
        /// Get data from solar panel model.
        /// </summary>
        private void InitializeData()
        {
            // Each step is 2.5 times an offset from the random value r. While heating, r = 0.5
            // gives 2.5 * 0.25 = +0.625; while cooling, the same r gives -0.625.
            if (heatOn)
                currentTemperatureValue1 = currentTemperatureValue1 + 2.5 * (0.75 - ChartSupport.GetRandomDouble());
            else
                currentTemperatureValue1 = currentTemperatureValue1 + 2.50 * (0.25 - ChartSupport.GetRandomDouble());
            // Hysteresis: the direction changes only above 130 or below 70, and between those
            // values the current direction holds.
            if (currentTemperatureValue1 > 130.0)
                heatOn = false;
            else if (currentTemperatureValue1 < 70.0)
                heatOn = true;
            // Handing the new value to the process variable lets the chart, meter and alarms see
            // it on the next draw.
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);
        }
        /// <summary>
        /// Update the graph.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Keeps the designer from running the simulation.
            if (IsDesignMode)
                return;
            InitializeData();
            // Repaints after the new value so the plot, scroll frame and meter show it.
            UpdateDraw();
        }

        /// <summary>
        /// Receives alarm transitions from currentTemperature1, registered in InitializeGraph, and
        /// does nothing with them.
        /// </summary>
        private void TemperatureAlarmEventProc(Object sender, RTAlarmEventArgs e)
        {
        }

    }
}
