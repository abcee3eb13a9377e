/*
 * A chart control that simulates a single-zone thermostat. A segmented bar shows a simulated
 * temperature, and a vertical trackbar sets the setpoint. InitializeGraph must be called once
 * before anything else. It creates the setpoint and temperature variables and the two alarms, adds
 * the frame, bar and trackbar sections, and starts the timer. On each tick, InitializeData reads
 * the setpoint, moves the alarm limits to follow it, and random-walks the temperature in the
 * direction chosen by heatOn. Alarm transitions flip heatOn, so the temperature cycles around the
 * setpoint. SaveAsFile exports the drawn control as an image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.rtgraphnet6;
using com.ixnerel.chart2dnet6;

namespace SyneVo
{
    public partial class ThermostatUserControl1 : ChartView
    {
        /// <summary>
        /// Builds only the designer parts, meaning the tick timer. Nothing is charted until
        /// InitializeGraph runs.
        /// </summary>
        public ThermostatUserControl1()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Simulated zone temperature. It carries both alarms and is the data source for the bar
        /// indicator and its panel meters.
        /// </summary>
        private RTProcessVar currentTemperature1;
        /// <summary>
        /// Setpoint variable that the trackbar panel meter is bound to. InitializeData reads the
        /// live setpoint from it on every tick.
        /// </summary>
        private RTProcessVar temperatureSetpoint;
        private RTControlTrackBar temperatureSetpointTrackbar;
        private RTAlarm lowalarm;
        private RTAlarm highalarm;
        /// <summary>
        /// Stored so the title can be set before the chart exists. InitializeCustomBarIndicator
        /// uses it when it creates charttitle.
        /// </summary>
        private string thermostatTitle = "Zone 1";
        /// <summary>
        /// Random-walk state for the simulated temperature, advanced once per tick in
        /// InitializeData.
        /// </summary>
        private double currentTemperatureValue1 = 70;
        private double temperatureSetpointValue = 70;

        /// <summary>
        /// Half-width of the control band. The alarm limits sit at the setpoint minus and plus this
        /// value, for example 68 and 72 for a setpoint of 70.
        /// </summary>
        private double hysteresisValue = 2;
        /// <summary>
        /// True while heating. The low alarm sets it, the high alarm clears it, and InitializeData
        /// reads it to choose the drift direction. It starts false, so the temperature first drifts
        /// down.
        /// </summary>
        private bool heatOn;

        private ChartAttribute facePlateAttrib = new ChartAttribute(Color.Silver, 3, DashStyle.Solid, Color.Silver);
        private CustomRTBarIndicator barplot;

        private ChartTitle charttitle;

        /// <summary>
        /// Bar indicator with offset 0 whose width shrinks as the value moves away from the
        /// setpoint it holds.
        /// </summary>
        public class CustomRTBarIndicator : RTBarIndicator
        {
            override public double GetCustomBarOffset(double v)
            {
                return (0);
            }

            override public double GetCustomBarWidth(double v)
            {
                double newwidth = 1;
                // Width is BarWidth less 0.04 per degree of distance from the setpoint, kept
                // between 0.05 and 1. With BarWidth 1 and a setpoint of 70, a value of 75 gives 1
                // - 0.2 = 0.8. A value of 100 gives 1 - 1.2, which is raised to 0.05.
                newwidth = System.Math.Max(0.05, BarWidth - System.Math.Abs(0.04 * (v - temperatureSetpoint)));

                newwidth = System.Math.Min(1.0, newwidth);
                return (newwidth);
            }

            /// <summary>
            /// Defaults to 70 and is replaced with the live setpoint on every tick by
            /// InitializeData.
            /// </summary>
            private double temperatureSetpoint = 70;
            public double TemperatureSetpoint
            {
                set => temperatureSetpoint = value;
                get => temperatureSetpoint;
            }

            public CustomRTBarIndicator(PhysicalCoordinates transform, RTProcessVar datasource, double barwidth, double barbase, ChartAttribute attrib,
                int barjust, int barorient) : base(transform, datasource, barwidth, barbase, attrib, barjust, barorient)
            {
            }
        }

        /// <summary>
        /// Adds a 3D frame over the whole unit rectangle as the faceplate. It is added before the
        /// other sections.
        /// </summary>
        void InitializeBackgroundPanel()
        {
            Font textfont = Form1.font10Bold;

            Rectangle2D recplot = new Rectangle2D(0, 0, 1, 1);
            RT3DFrame vumeter3d = new RT3DFrame(new CartesianCoordinates(), recplot, facePlateAttrib, 3);
            AddChartObject(vumeter3d);

        }

        public void InitializeCustomBarIndicator()
        {
            double xr1 = .2;
            double yr1 = .25;
            double xr2 = .5;
            double yr2 = .6;

            // The vertical scale is the 50 to 90 display range set in InitializeGraph, so
            // currentTemperature1 must already exist. The horizontal scale is 0 to 1, so a bar
            // width of 1 spans the plot. These border corners share their height with the trackbar
            // section and sit to its left.
            CartesianCoordinates lct = new CartesianCoordinates(0, currentTemperature1.DefaultMinimumDisplayValue, 1, currentTemperature1.DefaultMaximumDisplayValue);
            lct.SetGraphBorderDiagonal(xr1, yr1, xr2, yr2);

            Background vumeterbackground = new Background((PhysicalCoordinates)lct, 0, Color.White);
            AddChartObject(vumeterbackground);

            ChartAttribute barAttrib = new ChartAttribute(Color.Green, 3, DashStyle.Solid, Color.Green);
            double barWidth = 1;
            // The bar grows up from the bottom of the display range.
            double barBase = currentTemperature1.DefaultMinimumDisplayValue;
            int barJust = 0;
            int barOrient = 1;
            LinearAxis vuaxis1 = new LinearAxis((PhysicalCoordinates)lct, 1);
            AddChartObject(vuaxis1);
            NumericAxisLabels vuaxis1_labels = new NumericAxisLabels(vuaxis1);
            AddChartObject(vuaxis1_labels);

            // The panel meters added below are attached to the bar and read its data source,
            // currentTemperature1.
            barplot = new CustomRTBarIndicator(lct, currentTemperature1, barWidth, barBase, barAttrib, barJust, barOrient);
            barplot.IndicatorBackground = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.Black);
            barplot.SegmentSpacing = 1.0;
            barplot.SegmentWidth = 1.0;
            barplot.IndicatorSubType = RTBarIndicator.SubtypeSegmentedBar;
            barplot.SegmentValueRoundMode = 2;

            RTAlarmIndicator alarm1 = new RTAlarmIndicator(vuaxis1, barplot);

            AddChartObject(alarm1);

            ChartAttribute panelmeteratttrib;

            panelmeteratttrib = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);
            ChartAttribute panelmeterbkg = new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.White);

            RTNumericPanelMeter panelmeter1 = new RTNumericPanelMeter(lct, panelmeteratttrib);
            panelmeter1.PanelMeterPosition = 8;
            panelmeter1.NumericTemplate.TextFont = Form1.font18Numeric;
            panelmeter1.TextColor = Color.SpringGreen;
            panelmeter1.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_TEXT;
            panelmeter1.NumericTemplate.PostfixString = "°F";
            barplot.AddPanelMeter(panelmeter1);

            RTAlarmPanelMeter alarmpanelmeter = new RTAlarmPanelMeter(lct, panelmeteratttrib);
            alarmpanelmeter.PanelMeterPosition = 35;
            alarmpanelmeter.AlarmTemplate.TextFont = Form1.font12Bold;
            // Positioned relative to the numeric readout, so the alarm text follows panelmeter1.
            alarmpanelmeter.SetPositionReference(panelmeter1);

            alarmpanelmeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_TEXT;

            barplot.AddPanelMeter(alarmpanelmeter);

            RTStringPanelMeter timepanelmeter;
            timepanelmeter = new RTStringPanelMeter(lct, panelmeterbkg, RTStringPanelMeter.STRING_TAG_NAME);
            timepanelmeter.PanelMeterPosition = 10;
            timepanelmeter.StringTemplate.TextFont = Form1.font10;
            timepanelmeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            barplot.AddPanelMeter(timepanelmeter);

            AddChartObject(barplot);

            Font titlefont = Form1.font12Bold;
            // Created with the stored title. Later changes reach it through ThermostatTitle.
            charttitle = new ChartTitle((PhysicalCoordinates)lct, titlefont, thermostatTitle, 0, 0);
            AddChartObject(charttitle);
        }

        public string ThermostatTitle
        {
            get
            {
                return thermostatTitle;
            }
            set
            {
                thermostatTitle = value;
                // charttitle stays null until InitializeCustomBarIndicator has run, which then
                // picks up the stored value.
                if (charttitle != null)
                {
                    charttitle.TextString = thermostatTitle;
                }
            }
        }



        public void InitializeTrackBarControl()
        {
            Font valuefont = Form1.font18Numeric;
            Font textfont = Form1.font10;

            double xr1 = .65;
            double yr1 = 0.25;
            double xr2 = .85;
            double yr2 = .6;

            // Unit scale for the trackbar, which fills its plot. These border corners share the
            // bar section's height and sit to its right.
            CartesianCoordinates lct = new CartesianCoordinates(0, 0, 1, 1);
            lct.SetGraphBorderDiagonal(xr1, yr1, xr2, yr2);

            ChartAttribute formcontroltrimstyle;
			formcontroltrimstyle = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.SteelBlue);

            temperatureSetpointTrackbar = new RTControlTrackBar(50, 90, 0.2, 2, 5);
            temperatureSetpointTrackbar.Orientation = Orientation.Vertical;
            // Starts at the stored setpoint so the control agrees with temperatureSetpoint before
            // the first tick.
            temperatureSetpointTrackbar.RTValue = temperatureSetpointValue;

            RTFormControlPanelMeter forceboard1 = new RTFormControlPanelMeter(lct, temperatureSetpointTrackbar, formcontroltrimstyle);
            // Binds the trackbar to temperatureSetpoint, the variable InitializeData reads the
            // setpoint from.
            forceboard1.RTDataSource = temperatureSetpoint;
            forceboard1.InternalAction = true;

            forceboard1.SetLocation(0, 0, 1);
            forceboard1.FormControlSize = new Dimension(1, 1);


            ChartAttribute panelmeteratttrib;
            panelmeteratttrib = new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);

            RTNumericPanelMeter tempspvaluepanelmeter = new RTNumericPanelMeter(lct, temperatureSetpoint, panelmeteratttrib);
            tempspvaluepanelmeter.NumericTemplate.TextFont = valuefont;
            tempspvaluepanelmeter.NumericTemplate.DecimalPos = 0;
            tempspvaluepanelmeter.PanelMeterPosition = 35;
            // Both readouts are placed relative to the trackbar meter and show
            // temperatureSetpoint's value and tag name.
            tempspvaluepanelmeter.SetPositionReference(forceboard1);
            tempspvaluepanelmeter.NumericTemplate.PostfixString = "°F";
            forceboard1.AddPanelMeter(tempspvaluepanelmeter);


            ChartAttribute panelmeterbkg = new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.White);
            RTStringPanelMeter tempspstringpanelmeter = new RTStringPanelMeter(lct, temperatureSetpoint, panelmeterbkg, RTStringPanelMeter.STRING_TAG_NAME);
            tempspstringpanelmeter.SetPositionReference(forceboard1);
            tempspstringpanelmeter.StringTemplate.TextFont = textfont;
            tempspstringpanelmeter.PanelMeterPosition = 36;
            tempspstringpanelmeter.TextColor = Color.Black;
            forceboard1.AddPanelMeter(tempspstringpanelmeter);


            AddChartObject(forceboard1);
        }

        /// <summary>
        /// Before InitializeGraph, this value seeds the setpoint variable, the alarm limits and the
        /// trackbar. Afterwards it only moves the trackbar, because every tick InitializeData
        /// overwrites the field from temperatureSetpoint.CurrentValue.
        /// </summary>
        public double TemperatureSetpointValue
        {
            set
            {
                temperatureSetpointValue = value;
                if (temperatureSetpointTrackbar != null)
                {
                    temperatureSetpointTrackbar.RTValue = temperatureSetpointValue;
                }
            }
            get => temperatureSetpointValue;
        }

        /// <summary>
        /// Must be called once before the timer runs, since InitializeData dereferences the
        /// variables, alarms and bar created here. The timer is enabled only at the end of this
        /// method.
        /// </summary>
        public void InitializeGraph(int timebase)
        {

            // Must exist before InitializeTrackBarControl binds to it.
            temperatureSetpoint = new RTProcessVar("Set", new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green));
            temperatureSetpoint.MinimumValue = 40;
            temperatureSetpoint.MaximumValue = 100;
            temperatureSetpoint.DefaultMinimumDisplayValue = 50;
            temperatureSetpoint.DefaultMaximumDisplayValue = 90;
            temperatureSetpoint.SetCurrentValue(temperatureSetpointValue);
            temperatureSetpoint.DatasetEnableUpdate = true;
            temperatureSetpoint.AutoTruncateDataset = true;

            // With the default setpoint of 70 and hysteresis of 2, the low limit is 68 and the
            // high limit is 72. InitializeData moves both limits on every tick.
            lowalarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, temperatureSetpointValue - hysteresisValue);
            lowalarm.AlarmMessage = "Heat On";
            lowalarm.AlarmSymbolColor = Color.Red;
            lowalarm.AlarmTextColor = Color.Red;
            lowalarm.HysteresisValue = hysteresisValue;

            highalarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, temperatureSetpointValue + hysteresisValue);
            highalarm.AlarmMessage = "A/C On";
            highalarm.AlarmSymbolColor = Color.SpringGreen;
            highalarm.AlarmTextColor = Color.SpringGreen;
            highalarm.HysteresisValue = hysteresisValue;

            currentTemperature1 = new RTProcessVar("Temp", new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green));
            currentTemperature1.MinimumValue = 40;
            currentTemperature1.MaximumValue = 100;
            currentTemperature1.DefaultMinimumDisplayValue = 50;
            currentTemperature1.DefaultMaximumDisplayValue = 90;
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);
            currentTemperature1.AddAlarm(lowalarm);
            currentTemperature1.AddAlarm(highalarm);
            currentTemperature1.DatasetEnableUpdate = true;
            currentTemperature1.AutoTruncateDataset = true;
            // Alarm transitions set and clear heatOn through TemperatureAlarmEventProc, which
            // closes the simulation loop.
            currentTemperature1.AlarmTransitionEventHandler += new RTAlarmEventDelegate(TemperatureAlarmEventProc);


            // The frame is added first so it lies behind the bar and trackbar sections.
            InitializeBackgroundPanel();
            InitializeCustomBarIndicator();
            InitializeTrackBarControl();

            if (!IsDesignMode)
            {
                timer1.Enabled = true;
                // Integer half of timebase, with a floor of 200 ms. A timebase of 1000 gives 500,
                // and 300 gives 150, which is raised to 200.
                timer1.Interval = System.Math.Max(timebase / 2, 200);
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// One simulation step. It picks up the setpoint, moves the band around it, drifts the
        /// temperature and passes the setpoint to the bar for its width.
        /// </summary>
        void InitializeData()
        {
            temperatureSetpointValue = temperatureSetpoint.CurrentValue;
            // The limits follow the setpoint, so a setpoint of 75 gives limits of 73 and 77.
            lowalarm.AlarmLimitValue = temperatureSetpointValue - hysteresisValue;
            highalarm.AlarmLimitValue = temperatureSetpointValue + hysteresisValue;
            if (heatOn == true)
            {
                // For a random draw r, heating adds 0.5 * (0.75 - r) and cooling adds 0.5 * (0.25
                // - r). With r = 0.5, that is +0.125 or -0.125.
                currentTemperatureValue1 = currentTemperatureValue1 + 0.5 * (.75 - ChartSupport.GetRandomDouble());
            }
            else
            {
                currentTemperatureValue1 = currentTemperatureValue1 + 0.5 * (.25 - ChartSupport.GetRandomDouble());
            }
            // Setting the value lets the alarms evaluate the new temperature against the limits.
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);


            barplot.TemperatureSetpoint = temperatureSetpointValue;
        }

        public void SaveAsFile()
        {
            ChartView qpBuffer = this;
            // The control's Name is offered as the default file name.
            string fileName = Name;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
            dlg.FileName = fileName;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = dlg.FileName;
                System.IO.FileInfo outfileinfo = new System.IO.FileInfo(fileName);
                string fileext = outfileinfo.Extension;
                // Upper-casing makes the match case-insensitive, so "chart.jpeg" becomes ".JPEG"
                // and maps to Jpeg. Any extension not listed falls back to Bmp.
                fileext = fileext.ToUpper();
                System.Drawing.Imaging.ImageFormat gs;

                if (fileext == ".BMP")
                {
                    gs = System.Drawing.Imaging.ImageFormat.Bmp;
                }
                else if ((fileext == ".JPG") || (fileext == ".JPEG"))
                {
                    gs = System.Drawing.Imaging.ImageFormat.Jpeg;
                }
                else if (fileext == ".GIF")
                {
                    gs = System.Drawing.Imaging.ImageFormat.Gif;
                }
                else if ((fileext == ".TIF") || (fileext == ".TIFF"))
                {
                    gs = System.Drawing.Imaging.ImageFormat.Tiff;
                }
                else if (fileext == ".PNG")
                {
                    gs = System.Drawing.Imaging.ImageFormat.Png;
                }
                else
                {
                    gs = System.Drawing.Imaging.ImageFormat.Bmp;
                }

                // Renders the control into an offscreen image in the chosen format, then writes it
                // to the selected path.
                BufferedImage im = new BufferedImage(qpBuffer, gs);

                im.Render();
                im.SaveImage(fileName);
            }
        }

        private void selector_button_Click(object sender, EventArgs e)
        {
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            // Keeps the simulation from running inside the designer, matching the timer being
            // disabled there.
            if (IsDesignMode)
            {
                return;
            }
            InitializeData();
            UpdateDraw();
        }


        /// <summary>
        /// Only an alarm becoming active changes heatOn, and clearing does nothing. For example,
        /// with a setpoint of 70, heating starts when the temperature passes below 68 and continues
        /// until it passes above 72.
        /// </summary>
        private void TemperatureAlarmEventProc(object sender, RTAlarmEventArgs e)
        {
            if (e.EventAlarm == lowalarm)
            {
                if (e.EventAlarm.AlarmState == true)
                {
                    heatOn = true;
                }
            }
            else if (e.EventAlarm == highalarm)
            {
                if (e.EventAlarm.AlarmState == true)
                {
                    heatOn = false;
                }
            }
        }
    }
}
