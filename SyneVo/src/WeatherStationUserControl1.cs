namespace SyneVo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using com.ixnerel.chart2dnet6;
    using com.ixnerel.rtgraphnet6;
	using System.Drawing.Drawing2D;

	using System.Drawing.Imaging;

    /// <summary>
	/// Temperature, pressure and wind speed gauges of a weather station.
	/// </summary>
	public class WeatherStationUserControl1 : ChartView
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Temperature in °F, pressure in inHg and wind speed in mph. These are starting values
		/// only: each tick moves the process variables made from them.
		/// </summary>
		double temperatureValue=65.0, pressureValue=30.0, windSpeedValue=10.0;

		RTProcessVar temperature, pressure, windSpeed;

		ChartAttribute facePlateAttrib=new ChartAttribute(Color.Silver, 3, DashStyle.Solid, Color.Silver);

		System.Windows.Forms.Timer timer1;

		/// <summary>
		/// InitializeGraph must be called after construction. The constructor only creates the
		/// timer, so the gauges do not exist until then.
		/// </summary>
		public WeatherStationUserControl1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// One needle gauge in the horizontal band x1 to x1 + 0.3 of the view, with its scale
		/// (a tick every tickspace, every fourth one labelled), tag name, units and value readout.
		/// </summary>
		private void InitializeGauge(RTProcessVar pv, double x1, double tickspace)
		{
			ChartAttribute needleattrib = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.Black);
			RTMeterCoordinates metercoordinates = new RTMeterCoordinates(225, 270, pv.DefaultMinimumDisplayValue,
				pv.DefaultMaximumDisplayValue, false, 0, -0.1, 0.70);
			RT3DFrame frame = new RT3DFrame(metercoordinates, new Rectangle2D(x1, 0.2, 0.3, 0.5),
				new ChartAttribute(Color.LightBlue, 2, DashStyle.Solid, Color.White), 3);
			this.AddChartObject(frame);
			metercoordinates.SetGraphBorderDiagonal(x1 + 0.02, 0.25, x1 + 0.28, 0.6);

			RTMeterNeedleIndicator needle = new RTMeterNeedleIndicator(metercoordinates, pv);
			needle.SetChartObjAttributes(needleattrib);
			needle.NeedleLength = 0.65;

			ChartAttribute textattrib = new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.White);
			RTStringPanelMeter unitsmeter = new RTStringPanelMeter(metercoordinates, pv, textattrib, RTStringPanelMeter.STRING_UNITS);
			unitsmeter.PanelMeterPosition = RTPanelMeter.PositionAnchorCenter;
			unitsmeter.PanelMeterNudge = new Point2D(0, -8);
			unitsmeter.TextColor = Color.Black;
			unitsmeter.StringTemplate.TextFont = Form1.font12Bold;
			unitsmeter.Frame3DEnable = false;
			needle.AddPanelMeter(unitsmeter);

			RTStringPanelMeter tagmeter = new RTStringPanelMeter(metercoordinates, pv, textattrib, RTStringPanelMeter.STRING_TAG_NAME);
			tagmeter.PanelMeterPosition = RTPanelMeter.PositionAnchorBottom;
			tagmeter.StringTemplate.XJust = ChartObj.JUSTIFY_CENTER;
			tagmeter.PanelMeterNudge = new Point2D(0, -8);
			tagmeter.TextColor = Color.Black;
			tagmeter.StringTemplate.TextFont = Form1.font12Bold;
			tagmeter.Frame3DEnable = false;
			needle.AddPanelMeter(tagmeter);

			RTNumericPanelMeter valuemeter = new RTNumericPanelMeter(metercoordinates, pv,
				new ChartAttribute(Color.SteelBlue, 1, DashStyle.Solid, Color.Black));
			valuemeter.PanelMeterPosition = RTPanelMeter.PositionAnchorTop;
			valuemeter.PanelMeterNudge = new Point2D(0, -8);
			valuemeter.NumericTemplate.TextFont = Form1.font12Numeric;
			valuemeter.NumericTemplate.DecimalPos = 1;
			needle.AddPanelMeter(valuemeter);
			this.AddChartObject(needle);

			RTMeterAxis meteraxis = new RTMeterAxis(metercoordinates, needle);
			meteraxis.SetChartObjAttributes(needleattrib);
			meteraxis.SetAxisTickDir(0);
			meteraxis.SetAxisTickSpace(tickspace);
			meteraxis.SetAxisMinorTicksPerMajor(4);
			meteraxis.ShowAlarms = true;
			needle.MeterAxis = meteraxis;
			this.AddChartObject(meteraxis);

			RTMeterAxisLabels meterlabels = new RTMeterAxisLabels(meteraxis);
			meterlabels.SetTextFont(Form1.font10);
			meterlabels.SetAxisLabelsDir(meteraxis.GetAxisTickDir());
			this.AddChartObject(meterlabels);
		}

		/// <summary>
		/// A process variable shown from min to max, with one alarm, starting at value.
		/// </summary>
		private RTProcessVar NewProcessVar(string tag, string units, double min, double max, int alarmtype, double limit, double value)
		{
			RTProcessVar pv = new RTProcessVar(tag, new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green));
			pv.UnitsString = units;
			pv.DefaultMinimumDisplayValue = min;
			pv.DefaultMaximumDisplayValue = max;
			pv.MinimumValue = min;
			pv.MaximumValue = max;
			pv.AddAlarm(new RTAlarm(alarmtype, limit));
			pv.SetCurrentValue(value);
			return pv;
		}

		/// <summary>
		/// The process variables must exist before the gauges, because the gauges read their
		/// display ranges.
		/// </summary>
		public void InitializeGraph(int timebase)
		{
			temperature = NewProcessVar("Temperature", "°F", -20, 120, RTAlarm.HIGH_VALUE_ALARM, 95, temperatureValue);
			pressure = NewProcessVar("Pressure", "inHg", 28, 32, RTAlarm.LOW_VALUE_ALARM, 29.2, pressureValue);
			windSpeed = NewProcessVar("Wind Speed", "mph", 0, 100, RTAlarm.HIGH_VALUE_ALARM, 60, windSpeedValue);

			CartesianCoordinates faceplate = new CartesianCoordinates();
			this.AddChartObject(new RT3DFrame(faceplate, new Rectangle2D(0, 0, 1, 1), facePlateAttrib, 3));
			InitializeGauge(temperature, 0.02, 5);
			InitializeGauge(pressure, 0.35, 0.125);
			InitializeGauge(windSpeed, 0.68, 5);
			this.AddChartObject(new ChartTitle(faceplate, Form1.font14Bold, "Weather Station", ChartObj.CHART_HEADER, ChartObj.CENTER_GRAPH));

			// In design mode the timer stays off, so no simulated ticks run inside the designer.
			if (!IsDesignMode)
			{
				timer1.Interval = timebase;
				timer1.Enabled = true;
			}
		}

		/// <summary>
		/// One simulation step: each value takes a small random step. The process variable holds
		/// it inside its dial's range, and the next step starts from there.
		/// </summary>
		void InitializeData()
		{
			temperature.SetCurrentValue(temperature.CurrentValue + 2.0 * (0.5 - ChartSupport.GetRandomDouble()));
			pressure.SetCurrentValue(pressure.CurrentValue + 0.05 * (0.5 - ChartSupport.GetRandomDouble()));
			windSpeed.SetCurrentValue(windSpeed.CurrentValue + 6.0 * (0.5 - ChartSupport.GetRandomDouble()));
		}

		/// <summary>
		/// Shows a save dialog and renders the control to an image file in the format its
		/// extension names (BMP for any other). Cancelling the dialog writes nothing.
		/// </summary>
		public void SaveAsFile()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
			dlg.FileName = Name;
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			ImageFormat gs;
			switch (System.IO.Path.GetExtension(dlg.FileName).ToUpper())
			{
				case ".JPG": case ".JPEG": gs = ImageFormat.Jpeg; break;
				case ".GIF": gs = ImageFormat.Gif; break;
				case ".TIF": case ".TIFF": gs = ImageFormat.Tiff; break;
				case ".PNG": gs = ImageFormat.Png; break;
				default: gs = ImageFormat.Bmp; break;
			}
			BufferedImage im = new BufferedImage(this, gs);
			im.Render();
			im.SaveImage(dlg.FileName);
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (IsDesignMode)
				return;
			InitializeData();
			this.UpdateDraw();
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
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // WeatherStationUserControl1
            // 
            this.Name = "WeatherStationUserControl1";
            this.Size = new System.Drawing.Size(1048, 672);
        }
	}
}
