/*
 * Simulates a water heater and shows it as a live chart panel, with a level bar for the tank, a
 * segmented temperature bar that narrows away from the setpoint, and a vertical track bar for the
 * temperature setpoint. InitializeGraph must run first: it builds the two low alarms and the three
 * process variables, then the drawing methods that read their display ranges, and then starts the
 * timer. On each tick InitializeData steps a random walk for temperature and level, and UpdateDraw
 * repaints. The alarms' transition events set heatOn and waterFillOn, which push the walks upward,
 * forming a simple on/off control loop.
 */
namespace SyneVo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using com.ixnerel.chart2dnet6;
    using com.ixnerel.rtgraphnet6;
	using System.Drawing.Drawing2D;

	using System.Drawing.Imaging;

    /// <summary>
	/// Summary description for WaterHeaterUserControl.
	/// </summary>
	public class WaterHeaterUserControl1 : ChartView
	{
		/// <summary>
		/// Owns the timer created in InitializeComponent, so Dispose releases it along with this
		/// container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Used when the chart title is built in InitializeCustomBarIndicator; the WaterHeaterTitle
		/// property changes it afterwards.
		/// </summary>
		string waterHeaterTitle="Zone 1";
		/// <summary>
		/// Starting values. Temperatures are shown in °F (the meter postfix) and the level under
		/// the tag "Gallons". temperatureSetpointValue is re-read from the setpoint process
		/// variable on every tick.
		/// </summary>
		double currentTemperatureValue1=110.0, temperatureSetpointValue=110.0, tankLevelValue=50, tankLevelSetpointValue=60;
		/// <summary>
		/// Each alarm limit is its setpoint minus its hysteresis: 110 - 2 = 108 for temperature and
		/// 60 - 30 = 30 for the tank level.
		/// </summary>
		double tempHysteresisValue=2, tankLevelHysteresisValue=30;

		RTProcessVar currentTemperature1, temperatureSetpoint, tankLevel;
		RTControlTrackBar temperatureSetpointTrackbar;
		RTAlarm templowalarm;
		RTAlarm tanklevellowalarm;

		/// <summary>
		/// Written only by the alarm transition handlers and read by InitializeData; both start
		/// false, so the first walk steps lean downward.
		/// </summary>
		bool heatOn;
		bool waterFillOn;

		/// <summary>
		/// Shared by the 3D frame drawn around the whole control.
		/// </summary>
		ChartAttribute facePlateAttrib=new ChartAttribute(Color.Silver, 3, DashStyle.Solid, Color.Silver);
	
		/// <summary>
		/// Kept so InitializeData can pass it the current setpoint, which its bar width depends on.
		/// </summary>
		CustomRTBarIndicator tempbarplot;
	
		RTBarIndicator waterlevelbarplot;

		ChartTitle charttitle;
		System.Windows.Forms.Timer timer1;
		

		/// <summary>
		/// Only builds the timer. The host must call InitializeGraph before the control shows or
		/// updates any data.
		/// </summary>
		public WaterHeaterUserControl1()
		{
			InitializeComponent();
		}

        private void InitializeBackgroundPanel()
        {
            Font titlefont = Form1.font10Bold;

            CartesianCoordinates plot_coordinate = new CartesianCoordinates();
            Rectangle2D r = new Rectangle2D(0.0, 0.0, 1.0, 1.0);
            // The coordinates span 0 to 1 in both directions, so the frame rectangle covers the
            // whole control.
            RT3DFrame bobj5 = new RT3DFrame( plot_coordinate, r, facePlateAttrib, 3);
            this.AddChartObject(bobj5);
          }

        private void InitializeWaterTank()
        {
            //set plot borders to inset point 
            const double wt_x1 = 0.15;
            // The plot area is given as fractions of the control: x from 0.15 to 0.25 and y from
            // 0.25 to 0.60.
            const double wt_y1 = 0.25;
            const double wt_x2 = 0.25;
            const double wt_y2 = 0.60;
            // The y range comes from the default display range of the tank level, 0 to 100. The
            // bar base below uses the same minimum, so the bar grows up from the bottom of the
            // plot.
            CartesianCoordinates plot_coordinate = new CartesianCoordinates(0.0, tankLevel.DefaultMinimumDisplayValue, 1.0, tankLevel.DefaultMaximumDisplayValue);
            plot_coordinate.SetGraphBorderDiagonal(wt_x1, wt_y1, wt_x2, wt_y2);

            Background bobj1 = new Background(plot_coordinate, 0, Color.White);
            this.AddChartObject(bobj1);

            ChartAttribute attrib = new ChartAttribute(Color.LightBlue, 1, DashStyle.Solid, Color.LightBlue);

            double barWidth=1.0;
            double barBase=tankLevel.DefaultMinimumDisplayValue;
            int barJust=0;
            int barOrient=1;

            // add linear axis
            LinearAxis laxis1 = new LinearAxis(plot_coordinate, ChartConstants.YAXIS);
            this.AddChartObject(laxis1);
            NumericAxisLabels labels1=new NumericAxisLabels(laxis1);
            this.AddChartObject(labels1);

            // Bound to tankLevel, so each SetCurrentValue in InitializeData moves this bar.
            waterlevelbarplot=new RTBarIndicator(plot_coordinate, tankLevel, barWidth, barBase, attrib, barJust, barOrient);
            // add alarm indicator
            RTAlarmIndicator alarmindicator=new RTAlarmIndicator(laxis1, waterlevelbarplot);
            this.AddChartObject(alarmindicator);

            ChartAttribute outlineAttrib=new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);
            ChartAttribute textAttribute=new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.White);

            // add numeric panel meter
            RTNumericPanelMeter pm1=new RTNumericPanelMeter(plot_coordinate, outlineAttrib);
            pm1.PanelMeterPosition=RTPanelMeter.PositionDefault;
            pm1.NumericTemplate.TextFont=Form1.font18Numeric;
            pm1.TextColor=System.Drawing.Color.SpringGreen;
            pm1.AlarmIndicatorColorMode=RTPlot.COLOR_INDICATOR_FILL;
            waterlevelbarplot.AddPanelMeter(pm1);

            // add alarm indicator panel meter
            RTAlarmPanelMeter apm1=new RTAlarmPanelMeter(plot_coordinate, outlineAttrib);
            // The alarm meter is placed relative to pm1, so pm1 must be created before this
            // reference is set.
            apm1.PanelMeterPosition=RTPanelMeter.PositionReferenceTop;
            apm1.AlarmTemplate.TextFont=Form1.font12Bold;
            apm1.SetPositionReference(pm1);
            apm1.AlarmIndicatorColorMode=RTPlot.COLOR_INDICATOR_FILL;
            waterlevelbarplot.AddPanelMeter(apm1);

            // add string panel meter - setpoint
            RTStringPanelMeter spm1=new RTStringPanelMeter(plot_coordinate, textAttribute, RTStringPanelMeter.STRING_TAG_NAME);
            spm1.PanelMeterPosition=RTPanelMeter.PositionScaleRight;
            spm1.StringTemplate.TextFont=Form1.font10;
            spm1.AlarmIndicatorColorMode=RTPlot.COLOR_INDICATOR_NONE;
            waterlevelbarplot.AddPanelMeter(spm1);

            // add the indicator plot
            this.AddChartObject(waterlevelbarplot);

        }


        /// <summary>
        /// Public, but it reads currentTemperature1, which exists only once InitializeGraph has
        /// created it, so it must not be called before then.
        /// </summary>
        public void InitializeCustomBarIndicator()
        {
            Font titlefont = Form1.font12Bold;

            //set plot borders to inset point 
            const double wt_x1 = 0.45;
            const double wt_y1 = 0.25;
            const double wt_x2 = 0.65;
            const double wt_y2 = 0.60;

            // The vertical range is the display range, 90 to 140, and not the wider 80 to 160
            // value limits.
            CartesianCoordinates plot_coordinate = new CartesianCoordinates(0.0, currentTemperature1.DefaultMinimumDisplayValue, 
                1.0, currentTemperature1.DefaultMaximumDisplayValue);
            plot_coordinate.SetGraphBorderDiagonal(wt_x1, wt_y1, wt_x2, wt_y2);

            Background bobj1 = new Background(plot_coordinate, 0, Color.White);
            this.AddChartObject(bobj1);

            ChartAttribute attrib = new ChartAttribute(Color.Green, 3, DashStyle.Solid, Color.Green);

            double barWidth=1.0;
            double barBase=currentTemperature1.DefaultMinimumDisplayValue;
            int barJust=0;
            int barOrient=1;

            // add linear axis
            LinearAxis laxis1 = new LinearAxis(plot_coordinate, ChartConstants.YAXIS);
            this.AddChartObject(laxis1);
            NumericAxisLabels labels1=new NumericAxisLabels(laxis1);
            this.AddChartObject(labels1);


            // The subclass makes the width of each drawn bar depend on the setpoint; the lines
            // below turn it into a segmented bar on a black background.
            tempbarplot=new CustomRTBarIndicator(plot_coordinate, currentTemperature1, barWidth, barBase, attrib, barJust, barOrient);
                tempbarplot.IndicatorBackground=new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.Black);
                tempbarplot.SegmentSpacing= 1.0;
                tempbarplot.SegmentWidth=1.0;
                tempbarplot.IndicatorSubType=RTBarIndicator.SubtypeSegmentedBar;
                tempbarplot.SegmentValueRoundMode=0;

            // add alarm indicator
            RTAlarmIndicator alarmindicator=new RTAlarmIndicator(laxis1, tempbarplot);
            this.AddChartObject(alarmindicator);


            ChartAttribute outlineAttrib=new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);
            ChartAttribute textAttribute=new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.White);

            // add numeric panel meter
            RTNumericPanelMeter pm1=new RTNumericPanelMeter(plot_coordinate, outlineAttrib);
            pm1.PanelMeterPosition=RTPanelMeter.PositionDefault;
            pm1.NumericTemplate.TextFont=Form1.font18Numeric;
            pm1.TextColor=System.Drawing.Color.SpringGreen;
            pm1.AlarmIndicatorColorMode=RTPlot.COLOR_INDICATOR_FILL;
            pm1.NumericTemplate.PostfixString="°F";
            tempbarplot.AddPanelMeter(pm1);

            // add alarm indicator panel meter
            RTAlarmPanelMeter apm1=new RTAlarmPanelMeter(plot_coordinate, outlineAttrib);
            apm1.PanelMeterPosition=RTPanelMeter.PositionReferenceTop;
            apm1.AlarmTemplate.TextFont=Form1.font12Bold;
            apm1.SetPositionReference(pm1);
            apm1.AlarmIndicatorColorMode=RTPlot.COLOR_INDICATOR_FILL;
            tempbarplot.AddPanelMeter(apm1);

            // add string panel meter
            RTStringPanelMeter spm1=new RTStringPanelMeter(plot_coordinate, textAttribute, RTStringPanelMeter.STRING_TAG_NAME);
            spm1.PanelMeterPosition=RTPanelMeter.PositionScaleRight;
            spm1.StringTemplate.TextFont=Form1.font10;
            spm1.AlarmIndicatorColorMode=RTPlot.COLOR_INDICATOR_NONE;
            tempbarplot.AddPanelMeter(spm1);

            this.AddChartObject(tempbarplot);

            // Placed on the temperature plot's coordinates and stored in a field so the
            // WaterHeaterTitle setter can change its text later.
            charttitle = new ChartTitle(plot_coordinate, titlefont, waterHeaterTitle, 0, 0);
            this.AddChartObject(charttitle);
        }


        public void InitializeTrackBarControl()
        {
            Font numericfont=Form1.font18Numeric;
            Font labelfont=Form1.font10;
            const double tb_x1=0.8;
            const double tb_y1=0.25;
            const double tb_x2=0.925;
            const double tb_y2=0.6;
            
            // Unit coordinates inside the border x 0.8 to 0.925 and y 0.25 to 0.6, so the 1 x 1
            // size below fills that area from its bottom-left corner.
            CartesianCoordinates trackbarcoords=new CartesianCoordinates(0.0, 0.0, 1.0, 1.0);
            trackbarcoords.SetGraphBorderDiagonal(tb_x1, tb_y1, tb_x2, tb_y2);
            ChartAttribute attrib = new ChartAttribute(Color.Black, 3, DashStyle.Solid, Color.SteelBlue);

            // The track bar's range is the temperature display range, 90 to 140, so its scale
            // matches the temperature bar.
            temperatureSetpointTrackbar=new RTControlTrackBar(currentTemperature1.DefaultMinimumDisplayValue, 
                currentTemperature1.DefaultMaximumDisplayValue, 1.0, 10, 10);
            temperatureSetpointTrackbar.Orientation = Orientation.Vertical;

            // Starts at the same setpoint used to seed temperatureSetpoint and the alarm limit, so
            // all three agree at startup.
            temperatureSetpointTrackbar.RTValue=temperatureSetpointValue;

            RTFormControlPanelMeter cpm=new RTFormControlPanelMeter(trackbarcoords, temperatureSetpointTrackbar, attrib);
            // Binds the control to temperatureSetpoint. InitializeData reads that variable's
            // CurrentValue on every tick, which is how the track bar's value reaches the alarm
            // limit and the custom bar width.
            cpm.RTDataSource=temperatureSetpoint;
            cpm.InternalAction=true;
            cpm.SetLocation(0.0, 0.0, ChartConstants.BOTTOM_LEFT);
            
            cpm.FormControlSize=new Dimension(1.0, 1.0);

            ChartAttribute outlineAttrib=new ChartAttribute(Color.SteelBlue, 3, DashStyle.Solid, Color.Black);
           	// Shows the setpoint above the track bar in whole degrees, for example 110°F, because
           	// DecimalPos is 0.
           	RTNumericPanelMeter pm1=new RTNumericPanelMeter(trackbarcoords, temperatureSetpoint, outlineAttrib);
            pm1.NumericTemplate.TextFont=numericfont;
            pm1.NumericTemplate.DecimalPos=0; 
            pm1.NumericTemplate.PostfixString="°F";
            pm1.PanelMeterPosition=RTPanelMeter.PositionReferenceTop;
            pm1.SetPositionReference(cpm);
            cpm.AddPanelMeter(pm1);

            ChartAttribute textAttribute=new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.White);
            // Shows the tag "Set" below the track bar; both meters are positioned relative to cpm.
            RTStringPanelMeter spm1=new RTStringPanelMeter(trackbarcoords, temperatureSetpoint, textAttribute, RTStringPanelMeter.STRING_TAG_NAME);
            spm1.SetPositionReference(cpm);
            spm1.StringTemplate.TextFont=labelfont;
            spm1.PanelMeterPosition=RTPanelMeter.PositionReferenceBottom;
            spm1.TextColor=Color.Black;
            cpm.AddPanelMeter(spm1);
 
            this.AddChartObject(cpm);
		}


		/// <summary>
		/// timebase sets the update rate. The alarms are built before the process variables that
		/// take them, and all three variables must exist before the drawing methods run.
		/// </summary>
		public void InitializeGraph(int timebase)
		{
			// define temperature setpoint alarm
			templowalarm=new RTAlarm(RTAlarm.LOW_VALUE_ALARM,temperatureSetpointValue-tempHysteresisValue);               //create the alarm
			templowalarm.AlarmMessage="Heat On";
			templowalarm.AlarmSymbolColor=Color.Red;
			templowalarm.AlarmTextColor=Color.Red;
			templowalarm.HysteresisValue=tempHysteresisValue;
            
            // define tank level low alarm
			tanklevellowalarm=new RTAlarm(RTAlarm.LOW_VALUE_ALARM,tankLevelSetpointValue-tankLevelHysteresisValue);               //create the alarm
			tanklevellowalarm.AlarmMessage="Water On";
			tanklevellowalarm.AlarmSymbolColor=Color.LightBlue; 
			tanklevellowalarm.AlarmTextColor=Color.LightBlue;
			tanklevellowalarm.HysteresisValue=tankLevelHysteresisValue;

			// current temperature object
			currentTemperature1=new RTProcessVar("Temp", new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green));  
            // Values may range from 80 to 160 while only 90 to 140 is drawn, so readings can pass
            // beyond the ends of the bar.
            currentTemperature1.MinimumValue = 80;
            currentTemperature1.MaximumValue = 160;
            currentTemperature1.DefaultMinimumDisplayValue = 90;
            currentTemperature1.DefaultMaximumDisplayValue=140;
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);
			// The alarm's transitions reach TemperatureAlarmEventProc through the handler below
			// and switch heating on or off.
			currentTemperature1.AddAlarm(templowalarm);                        // add alarm to RTProcessVar object	
			currentTemperature1.DatasetEnableUpdate=true;
			currentTemperature1.AutoTruncateDataset=true;
			currentTemperature1.AlarmTransitionEventHandler+=new RTAlarmEventDelegate(this.TemperatureAlarmEventProc);

			// temperature setpoint object
            temperatureSetpoint = new RTProcessVar("Set", new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green));
            temperatureSetpoint.MinimumValue = 80;
            temperatureSetpoint.MaximumValue = 160;
            temperatureSetpoint.DefaultMinimumDisplayValue = 90;
            temperatureSetpoint.DefaultMaximumDisplayValue = 140;
            temperatureSetpoint.SetCurrentValue(temperatureSetpointValue);

            temperatureSetpoint.DatasetEnableUpdate=true;
			temperatureSetpoint.AutoTruncateDataset=true;

            // water level in gallons object
            tankLevel = new RTProcessVar("Gallons", new ChartAttribute(System.Drawing.Color.LightBlue, 1, DashStyle.Solid, Color.LightBlue));
            tankLevel.MinimumValue = 0;
            tankLevel.MaximumValue = 100;

            tankLevel.DefaultMinimumDisplayValue = 0;
            tankLevel.DefaultMaximumDisplayValue = 100;

            tankLevel.SetCurrentValue(tankLevelValue);
            tankLevel.AddAlarm(tanklevellowalarm);
            // Each transition of the level alarm switches waterFillOn through
            // WaterLevelAlarmEventProc.
            tankLevel.AlarmTransitionEventHandler += new RTAlarmEventDelegate(this.WaterLevelAlarmEventProc);

            tankLevel.DatasetEnableUpdate = true;
            tankLevel.AutoTruncateDataset=true;

            // draw the gauges
            InitializeBackgroundPanel();
            InitializeWaterTank();
            InitializeCustomBarIndicator();
            InitializeTrackBarControl();

            // In design mode the timer stays off. Otherwise the interval is half the timebase,
            // with a floor of 200 ms and integer division: 1000 gives 500, while 300 gives 150 and
            // is raised to 200.
            if(!this.IsDesignMode)
            {
                timer1.Enabled=true;
                timer1.Interval=Math.Max(timebase/2, 200);
            }
               
                else
                    timer1.Enabled=false;
            

		}
		private void selector_button_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Saves the rendered chart as an image chosen in a file dialog. The default name is the
        /// control's Name, and nothing is written if the dialog is cancelled.
        /// </summary>
        public void SaveAsFile()
        {
            ChartView chart = this;

            String defaultfilename = this.Name;

            // create file dialog box.
           SaveFileDialog saveFileDialog1;
           saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            // set dialog box properties
            saveFileDialog1.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";

            saveFileDialog1.FileName = defaultfilename;

            // show file dialog box
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                defaultfilename=saveFileDialog1.FileName;

                FileInfo f=new FileInfo(defaultfilename);
                String extension=f.Extension;
                extension=extension.ToUpper();
                ImageFormat fmt;

                // The extension is upper-cased first, so ".png" and ".PNG" both pick PNG. Both
                // .JPG/.JPEG and .TIF/.TIFF are accepted, and any other extension falls back to
                // BMP.
                if(extension==".BMP")
                    fmt = ImageFormat.Bmp;
                else if ((extension==".JPG") || (extension==".JPEG"))
                    fmt = ImageFormat.Jpeg;
                else if (extension==".GIF")
                    fmt = ImageFormat.Gif;
                else if ((extension==".TIF") || (extension==".TIFF"))
                    fmt = ImageFormat.Tiff;
                else if (extension==".PNG")
                    fmt = ImageFormat.Png;
                else
                    fmt = ImageFormat.Bmp;

                // create a save file image for the ChartView component
                BufferedImage bimage = new BufferedImage(chart, fmt);
                bimage.Render();
                
                // save the image to the file and select type based on extension
                bimage.SaveImage(defaultfilename);
            }

        }

        /// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // 
            // timer1
            // 
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // WaterHeaterUserControl1
            // 
            this.Name = "WaterHeaterUserControl1";
            this.Size = new System.Drawing.Size(536, 672);

        }


		/// <summary>
		/// Advances the simulation by one step. It uses templowalarm, the process variables and
		/// tempbarplot, which exist only after InitializeGraph.
		/// </summary>
		void InitializeData()
		{
			// Picks up any change made through the track bar, then moves the alarm limit to 2
			// below it; a setpoint of 120 gives a limit of 118.
			temperatureSetpointValue=temperatureSetpoint.CurrentValue;
           templowalarm.AlarmLimitValue=temperatureSetpointValue-tempHysteresisValue;
            
            // update temperature value
			if(heatOn)
                currentTemperatureValue1 += (2.5 * (0.75 - ChartSupport.GetRandomDouble()));
            else
                currentTemperatureValue1 += (2.5 * (0.25 - ChartSupport.GetRandomDouble()));
            // In the walk above, a random draw of 0.5 adds 2.5 * 0.25 = +0.625 while heating and
            // 2.5 * -0.25 = -0.625 otherwise, so the low alarm's state sets the trend.
            currentTemperature1.SetCurrentValue(currentTemperatureValue1);

            // update water level value
			if(waterFillOn)
                tankLevelValue += (5 * (0.75 - ChartSupport.GetRandomDouble()));
            else
                tankLevelValue += (5 * (0.25 - ChartSupport.GetRandomDouble()));
            // Same walk with a step of 5: a draw of 0.5 adds +1.25 while filling and -1.25
            // otherwise.
            tankLevel.SetCurrentValue(tankLevelValue);

			// Lets the custom bar make its width depend on the distance from the new setpoint.
			tempbarplot.TemperatureSetpoint=temperatureSetpointValue;
		}
		
		/// <summary>
		/// The data step runs before the redraw, so each repaint shows the values just computed.
		/// </summary>
		private void timer1_Tick_1(object sender, System.EventArgs e)
        {
            if (this.IsDesignMode)
                return;
				InitializeData();

                UpdateDraw();
        }

        /// <summary>
        /// The alarm state is true while the low level alarm is active, and it drives waterFillOn.
        /// </summary>
        private void WaterLevelAlarmEventProc(object sender, RTAlarmEventArgs e)
        {
            waterFillOn = e.EventAlarm.AlarmState;
        }

        /// <summary>
        /// Heating follows the low temperature alarm, so heat is on while the temperature is in
        /// alarm below the setpoint minus hysteresis.
        /// </summary>
        private void TemperatureAlarmEventProc(System.Object sender, RTAlarmEventArgs e)
		{
            heatOn=e.EventAlarm.AlarmState;
		}

        /// <summary>
        /// Before InitializeGraph only the field is set, and the title is created from it later;
        /// afterwards the visible title text changes too.
        /// </summary>
        public string WaterHeaterTitle
        {
            get
            { return waterHeaterTitle; }
            set
            {
                waterHeaterTitle = value;
                if (charttitle != null)
                    charttitle.TextString = waterHeaterTitle;
            }
        }

        /// <summary>
        /// The stored value seeds the setpoint and the alarm when set before InitializeGraph. After
        /// startup the next tick overwrites the field with temperatureSetpoint.CurrentValue.
        /// </summary>
        public double TemperatureSetpointValue
        {
            get
            { return temperatureSetpointValue; }
            set
            {
                temperatureSetpointValue = value;
                if (temperatureSetpointTrackbar != null)
                    temperatureSetpointTrackbar.RTValue=temperatureSetpointValue;
            }
        }

        /// <summary>
        /// Bar indicator whose width depends on how far the value passed to GetCustomBarWidth lies
        /// from a setpoint; the offset is always 0.
        /// </summary>
        public class CustomRTBarIndicator : RTBarIndicator
        {
            /// <summary>
            /// Matches the control's starting setpoint and is replaced on every tick through
            /// TemperatureSetpoint.
            /// </summary>
            private double temperatureSetpoint=110;

            public CustomRTBarIndicator(PhysicalCoordinates transform, RTProcessVar datasource, double barwidth, double barbase, ChartAttribute attrib, int barjust, int barorient)
                : base (transform, datasource, barwidth, barbase, attrib, barjust, barorient)
            {
            }

           public override double GetCustomBarOffset(double v)
            {
                return (0);
            }

            public override double GetCustomBarWidth(double v)
            {
                double width=1.0;
                // The width falls by 0.04 per degree away from the setpoint and never goes below
                // 0.05. With BarWidth 1.0 and a setpoint of 110, v = 120 gives 1.0 - 0.4 = 0.6,
                // and v = 140 gives -0.2, which is raised to 0.05.
                width=Math.Max(0.05, BarWidth-Math.Abs(0.04*(v-temperatureSetpoint)));
                // Caps the result at 1.0, so a BarWidth larger than 1 still yields at most a
                // full-width bar.
                width=Math.Min(1.0, width);
                return (width);
            }


           public double TemperatureSetpoint
            {
                get
                { return temperatureSetpoint; }
                set
                {
                    temperatureSetpoint = value;
                }
            }
        }

	}
}
