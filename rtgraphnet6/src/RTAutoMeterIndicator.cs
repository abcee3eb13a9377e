using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
	/// <summary>
	///  Meter indicator element for use in RTGraphNet .Net applications.
	///  Manages a variety of single variable indicators. Uses a .Net control user interface.
	/// <para>
	/// <c>RTMeterIndicator</c> - An indicator which shows one process variable using a selection of graphic indicator elements
	/// including needle, arc and symbol. It has panel meter objects to display
	/// the process variable value, alarm state, tag and units.
	/// <para>
	/// Method overview:
	/// <para>
	/// <list type="table">
	/// <item>
	/// <term>1. Meter Indicator Element Colors</term>
	/// </item>
	/// <item>
	/// <term><c>NeedleLineColor</c> - Needle line color.</term>
	/// </item>
	/// <item>
	/// <term><c>NeedleFillColor</c> - Needle fill color.</term>
	/// </item>
	/// <item>
	/// <term>2. Meter Indicator Graphic Elements Widths</term>
	/// </item>
	/// <item>
	/// <term><c>NeedleLineWidth</c> - Needle line width.</term>
	/// </item>
	/// </list>
	/// </para>
	///  See also: <c>RTAutoIndicator</c>
	/// </para>
	/// </summary>
	public class RTAutoMeterIndicator : RTAutoIndicator
	{

		/// <summary>
		/// Meter indicator type: 0.RTMeterNeedleIndicator, 1.RTMeterArcIndicator, 2.RTMeterSymbolIndicator
		/// </summary>
		internal int indicatorType;

		/// <summary>
		/// Direction of the meter arc.
		/// </summary>
		internal bool arcDirection;

		/// <summary>
		/// Center of the meter arc.
		/// </summary>
		internal double centerX;

		/// <summary>
		/// Center of the meter arc.
		/// </summary>
		internal double centerY = -0.0;

		/// <summary>
		/// Meter axis element.
		/// </summary>
		internal RTMeterAxis meterAxis = new RTMeterAxis();

		/// <summary>
		/// Meter axis labels element.
		/// </summary>
		internal RTMeterAxisLabels meterAxisLab = new RTMeterAxisLabels();

		/// <summary>
		/// Coordinate system for meter indicator.
		/// </summary>
		internal RTMeterCoordinates meterFrame;

		/// <summary>
		/// Meter indicator element.
		/// </summary>
		internal RTMeterArcIndicator meterArcIndicator;

		/// <summary>
		/// Meter indicator element.
		/// </summary>
		internal RTMeterNeedleIndicator meterNeedleIndicator;

		/// <summary>
		/// Meter indicator element.
		/// </summary>
		internal RTMeterSymbolIndicator meterSymbolIndicator;

		/// <summary>
		/// Meter indicator element.
		/// </summary>
		internal RTMeterIndicator meterIndicator;

		#pragma warning disable CS0108, CS0114

		/// <summary>
		/// Start of the meter arc.
		/// </summary>
		internal double startArcAngle = 220.0;

		/// <summary>
		/// Extent of the meter arc.
		/// </summary>
		internal double arcExtent = 260.0;

		/// <summary>
		/// Radius of the meter arc.
		/// </summary>
		internal double arcRadius = 0.75;

		/// <summary>
		/// Creates a default instance of <c>RTAutoMeterIndicator</c>.
		/// </summary>
		public RTAutoMeterIndicator()
			: base()
		{
			#pragma warning disable CS0618
			InitializeComponent();

			defaultConstructor = true;
			InitDefaults();
		}

		/// <summary>
		/// Sets the coordinates of the chart frame.
		/// </summary>
		public void SetMeterFrame(double startarcangle, double arcextent, double startarcscale,
			double endarcscale, bool arcdirection, double x, double y,
			double arcradius)
		{
			// Only the fields are stored here. The coordinate system is rebuilt from them on the
			// next BuildChart, so nothing on screen changes until then.
			startArcAngle = startarcangle;
			arcExtent = arcextent;
			minIndicatorValue = startarcscale;
			maxIndicatorValue = endarcscale;
			arcDirection = arcdirection;
			centerX = x;
			centerY = y;
			arcRadius = arcradius;
		}

		/// <summary>
		/// Initializes the structures for the object.
		/// </summary>
		void InitDefaults()
		{
			// This first read comes from the inherited background, which is replaced a few lines
			// below. The width is read again after that, so that the panel meter nudges use the
			// new 3.0 border width.
			double linew = graphBackground.ChartObjAttributes.LineWidth;
			chartObjType = 5465;
			SetMinimumSize(new Size(25, 25));
			MinimumSize = new System.Drawing.Size(25, 25);

			// The frame is built from the field defaults so the axis and panel meters have a scale
			// to attach to. FormatOptions(0) later changes those fields, and UpdateMeterFrames
			// applies them to this same frame object on each build.
			this.meterFrame = new RTMeterCoordinates(startArcAngle, arcExtent,
				minIndicatorValue, maxIndicatorValue,
				arcDirection, centerX, centerY, arcRadius);

			// Normalized layout rectangle. It is cloned into the frame here and again on every
			// build, so the frame never shares this instance.
			graphBorder = new Rectangle2D(.1, 0.2, 0.8, 0.6);
			this.meterFrame.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();

			faceplateBackground = true;
			this.graphBackground = new Background(this.meterFrame, 0, Color.White); // The white background

			this.graphBackground.ChartObjAttributes = new ChartAttribute(Color.LightBlue, 3.0, DashStyle.Solid, Color.LightBlue);
			linew = graphBackground.ChartObjAttributes.LineWidth;

			// Initial structure for plot background.
			this.plotBackground = new Background(this.meterFrame, 1, Color.White);

			this.meterAxis = this.meterFrame.GetCompatibleAxis(meterNeedleIndicator);
			meterAxis.LineWidth = 2.0;
			meterAxis.MajorTickLineWidth = 2.0;
			meterAxis.MinorTickLineWidth = 1.0;
			meterAxis.ChartObjScale = this.meterFrame;

			this.meterAxisLab = this.meterAxis.GetCompatibleAxisLabels();
			meterAxisLab.SetTextFont(RTAutoIndicator.defaultAxisLabelsFont);
			meterAxisLab.ChartObjScale = this.meterFrame;

			// Default thresholds on the default scale are a low alarm at 20, a high alarm at 70
			// and a setpoint at 50. The setpoint alarm carries the "OK" message shown when neither
			// limit applies.
			lowAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM,
				20.0);
			lowAlarm.AlarmMessage = "Low Alarm";
			lowAlarm.AlarmSymbolColor = Color.Blue;
			lowAlarm.AlarmTextColor = Color.Blue;

			highAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 70.0);
			highAlarm.AlarmMessage = "High Alarm";
			highAlarm.AlarmSymbolColor = Color.Red;
			highAlarm.AlarmTextColor = Color.Red;

			setpointAlarm = new RTAlarm(0, 50.0);
			setpointAlarm.AlarmMessage = "OK";
			setpointAlarm.AlarmSymbolColor = Color.Green;

			// The alarms are added in a fixed order: low, high, then setpoint.
			alarmList.Add(lowAlarm);
			alarmList.Add(highAlarm);
			alarmList.Add(setpointAlarm);

			this.InitRTProcessVar();

			defaultDataValueFont = new Font(defaultFontString, 12, FontStyle.Bold);

			this.alarmPanelMeter = new RTAlarmPanelMeter(this.meterFrame, processVariable, panelMeterAttribute);
			alarmPanelMeter.PanelMeterPosition = 12;
			alarmPanelMeter.AlarmTemplate.TextBgMode = true;
			alarmPanelMeter.AlarmTemplate.LineColor = Color.SpringGreen;
			alarmPanelMeter.AlarmTemplate.TextFont = defaultAlarmFont;
			alarmPanelMeter.SetPositionReference(numericPanelMeter);
			alarmPanelMeter.PanelMeterNudge = new Point2D(0.0, -linew);
			alarmPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;

			this.numericPanelMeter = new RTNumericPanelMeter((PhysicalCoordinates)meterFrame, processVariable, panelMeterAttribute);
			numericPanelMeter.PanelMeterPosition = 36;
			numericPanelMeter.SetPositionReference(alarmPanelMeter);
			numericPanelMeter.NumericTemplate.TextBgMode = true;
			numericPanelMeter.NumericTemplate.LineColor = Color.SpringGreen;
			numericPanelMeter.NumericTemplate.TextFont = defaultDataValueFont;
			// Zero decimal places, so the readout shows whole numbers only. For example, 47.6 is
			// displayed with no fractional digits.
			numericPanelMeter.NumericTemplate.DecimalPos = 0;
			numericPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;

			this.tagPanelMeter = new RTStringPanelMeter((PhysicalCoordinates)meterFrame, processVariable, tagAttribute, RTStringPanelMeter.STRING_TAG_NAME); // 2 = show tag
			tagPanelMeter.PanelMeterPosition = 13;
			tagPanelMeter.StringTemplate.TextBgMode = true;
			tagPanelMeter.StringTemplate.TextFont = defaultTagFont;
			tagPanelMeter.PanelMeterNudge = new Point2D(0.0, linew);
			tagPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;

			this.unitsPanelMeter = new RTStringPanelMeter((PhysicalCoordinates)meterFrame, processVariable, tagAttribute, RTStringPanelMeter.STRING_UNITS);
			unitsPanelMeter.PanelMeterPosition = 100;
			unitsPanelMeter.StringTemplate.XJust = 1;
			unitsPanelMeter.StringTemplate.YJust = 0;
			unitsPanelMeter.SetLocation(0.0, 0.2);
			unitsPanelMeter.StringTemplate.TextBgMode = true;
			unitsPanelMeter.SetPositionReference(tagPanelMeter);
			unitsPanelMeter.StringTemplate.TextFont = defaultUnitsFont;
			unitsPanelMeter.PanelMeterNudge = new Point2D(0, 0);
			unitsPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
			unitsPanelMeter.Frame3DEnable = false;
			unitsPanelMeter.StringTemplate.TextBgMode = false;

			meterNeedleIndicator = new RTMeterNeedleIndicator(meterFrame, processVariable);
			meterArcIndicator = new RTMeterArcIndicator(meterFrame, processVariable);
			meterSymbolIndicator = new RTMeterSymbolIndicator(meterFrame, processVariable);
			// The needle is the element shown until IndicatorType selects another one at build
			// time.
			meterIndicator = meterNeedleIndicator;

			// This runs inside the constructor, so the aspect ratio comes from whatever Height and
			// Width the control has at that moment. Calling FormatOptions again after sizing
			// recomputes the radius.
			FormatOptions(0);
		}

		void UpdateMeterFrames()
		{
			// Reinitializes the existing frame object rather than creating a new one. Every
			// element that was handed meterFrame keeps a valid reference, and the reassignments
			// below keep each scale pointing at it.
			meterFrame.InitMeterCoordinates(startArcAngle, arcExtent,
				minIndicatorValue, maxIndicatorValue,
				arcDirection, centerX, centerY, arcRadius);
			graphBackground.ChartObjScale = this.meterFrame;
			plotBackground.ChartObjScale = this.meterFrame;
			// Track the graph plot frames so it can be changed directly
			meterAxis.ChartObjScale = this.meterFrame;
			meterAxisLab.ChartObjScale = this.meterFrame;
			meterNeedleIndicator.ChartObjScale = this.meterFrame;

			numericPanelMeter.ChartObjScale = this.meterFrame;
			alarmPanelMeter.ChartObjScale = this.meterFrame;
			tagPanelMeter.ChartObjScale = this.meterFrame;
			unitsPanelMeter.ChartObjScale = this.meterFrame;
		}

		/// <summary>
		/// Selects the meter indicator element for the given indicator type.
		/// </summary>
		void InitMeterNeedle(int indicatortype, Color colr)
		{
			// The type is stored even when it matches no case, so IndicatorType reads back the
			// value as given while the needle is the one drawn.
			indicatorType = indicatortype;
			if (this.processVariable == null)
				InitRTProcessVar();
			switch (indicatorType)
			{
				case 0:
					this.meterIndicator = this.meterNeedleIndicator;
					break;
				case 1:
					this.meterIndicator = this.meterArcIndicator;
					break;
				case 2:
					this.meterIndicator = this.meterSymbolIndicator;
					break;
				default:
					this.meterIndicator = meterNeedleIndicator;
					break;
			}

			// The chosen element is rebound to the frame and the process variable on every build.
			// Swapping IndicatorType between builds therefore needs no extra wiring.
			meterIndicator.SetChartObjScale(this.meterFrame);
			meterIndicator.SetRTDataSource(this.processVariable);
			// The axis follows the selected element, so ticks and labels line up with whichever of
			// needle, arc or symbol is drawn.
			meterAxis.MeterIndicator = meterIndicator;
			SetDefaultPlotAttributes(this.meterIndicator, colr);
		}

		/// <summary>
		/// Set meter format to one of several predefined types.
		/// </summary>
		///<param name="format">A valid meter format type.
		///</param>
		public override void FormatOptions(int format)
		{
			// The line width and the shift are scaled by the indicator's ResizeMultiplier. For
			// example, with a multiplier of 1.5, upShift becomes 6 and the side nudge in formats 6
			// to 9 becomes 12.
			double linew = graphBackground.ChartObjAttributes.LineWidth;
			double upShift = 4.0;
			// Radii are multiplied by Height/Width to keep the dial inside the control. For a
			// control 200 high and 400 wide, aspect is 0.5, so format 0 gives a radius of 0.5.
			// Width 0 makes this a double division yielding infinity or NaN, with no exception.
			double aspect = (double)Height / (double)Width;

			if (meterIndicator != null)
			{
				upShift = upShift * meterIndicator.ResizeMultiplier;
				linew = linew * meterIndicator.ResizeMultiplier;
			}

			// Only fields and panel settings are changed here; the dial is redrawn from them on
			// the next BuildChart. An unlisted format leaves everything unchanged. Panel
			// positions, justification and tick direction set by one format are not reset by
			// choosing another.
			switch (format)
			{
				// Formats 0 and 1 are the full dial, a 250 degree sweep starting at 215. The
				// odd-numbered format in each pair shrinks the radius and turns ticks and labels
				// with tick direction 2.
				case 0:
					startArcAngle = 215.0;
					arcExtent = 250.0;
					centerX = 0.0;
					centerY = -0.25;
					arcRadius = 1.0 * aspect;
					break;
				case 1:
					startArcAngle = 215.0;
					arcExtent = 250.0;
					centerX = 0.0;
					centerY = -0.5;
					arcRadius = 0.8 * aspect;
					meterAxis.SetAxisTickDir(2);
					// Labels take their direction from the axis just set, so ticks and labels
					// always face the same way.
					meterAxisLab.SetAxisLabelsDir(meterAxis.GetAxisTickDir());
					meterAxisLab.OverlapLabelMode = 0;
					meterAxisLab.AxisLabelsEnds = 7;
					break;
				// Formats 2 to 5 are half dials of 180 degrees. Formats 4 and 5 set arcDirection
				// true, move the centre up to 0.8 and place the units text below it.
				case 2:
					startArcAngle = 180.0;
					arcExtent = 180.0;
					centerX = 0.0;
					centerY = -0.5;
					arcRadius = 1.1 * aspect;
					break;
				case 3:
					startArcAngle = 180.0;
					arcExtent = 180.0;
					centerX = 0.0;
					centerY = -0.5;
					arcRadius = 0.8 * aspect;
					meterAxis.SetAxisTickDir(2);
					meterAxisLab.SetAxisLabelsDir(meterAxis.GetAxisTickDir());
					meterAxisLab.OverlapLabelMode = 0;
					meterAxisLab.AxisLabelsEnds = 7;
					break;
				case 4:
					arcDirection = true;
					startArcAngle = 180.0; // Start angle of the arc.
					arcExtent = 180.0; // Extent of the arc.
					centerX = 0.0;
					centerY = 0.8;
					arcRadius = 1.0 * aspect;
					unitsPanelMeter.SetLocation(0.0, -0.2);
					unitsPanelMeter.StringTemplate.YJust = 2;
					break;
				case 5:
					arcDirection = true;
					startArcAngle = 180.0; // Start angle of the arc.
					arcExtent = 180.0; // Extent of the arc.
					centerX = 0.0;
					centerY = 0.8;
					arcRadius = 0.8 * aspect;
					unitsPanelMeter.SetLocation(0.0, -0.2);
					unitsPanelMeter.StringTemplate.YJust = 2;
					meterAxis.SetAxisTickDir(2);
					meterAxisLab.SetAxisLabelsDir(meterAxis.GetAxisTickDir());
					meterAxisLab.OverlapLabelMode = 0;
					meterAxisLab.AxisLabelsEnds = 7;
					break;
				// Formats 6 to 9 use a 180 degree arc starting at 90 or 270 degrees. The value
				// readout is pushed sideways by twice upShift, away from the open side.
				case 6:
					startArcAngle = 90.0; // Start angle of the arc.
					arcExtent = 180.0; // Extent of the arc.
					centerX = 0.0;
					centerY = -0.0;
					numericPanelMeter.PanelMeterPosition = 47;
					numericPanelMeter.NumericTemplate.XJust = 2;
					numericPanelMeter.NumericTemplate.YJust = 1;
					numericPanelMeter.PanelMeterNudge = new Point2D(-upShift * 2.0, 0.0);
					arcRadius = 0.7 * aspect;
					unitsPanelMeter.PanelMeterPosition = 35;
					unitsPanelMeter.SetPositionReference(numericPanelMeter);
					break;
				case 7:
					startArcAngle = 90.0; // Start angle of the arc.
					arcExtent = 180.0; // Extent of the arc.
					centerX = 0.0;
					centerY = -0.0;
					numericPanelMeter.PanelMeterPosition = 47;
					numericPanelMeter.NumericTemplate.XJust = 2;
					numericPanelMeter.NumericTemplate.YJust = 1;
					numericPanelMeter.PanelMeterNudge = new Point2D(-upShift * 2.0, 0.0);
					unitsPanelMeter.PanelMeterPosition = 35;
					unitsPanelMeter.SetPositionReference(numericPanelMeter);
					arcRadius = 0.4 * aspect;
					meterAxis.SetAxisTickDir(2);
					meterAxisLab.SetAxisLabelsDir(meterAxis.GetAxisTickDir());
					meterAxisLab.OverlapLabelMode = 0;
					meterAxisLab.AxisLabelsEnds = 7;
					break;
				case 8:
					startArcAngle = 270.0; // Start angle of the arc.
					arcExtent = 180.0; // Extent of the arc.
					centerX = 0.0;
					centerY = -0.0;
					numericPanelMeter.PanelMeterPosition = 47;
					numericPanelMeter.NumericTemplate.XJust = 0;
					numericPanelMeter.NumericTemplate.YJust = 1;
					numericPanelMeter.PanelMeterNudge = new Point2D(upShift * 2.0, 0.0);
					arcRadius = 0.7 * aspect;
					unitsPanelMeter.PanelMeterPosition = 35;
					unitsPanelMeter.SetPositionReference(numericPanelMeter);
					break;
				case 9:
					startArcAngle = 270.0; // Start angle of the arc.
					arcExtent = 180.0; // Extent of the arc.
					centerX = 0.0;
					centerY = -0.0;
					numericPanelMeter.PanelMeterPosition = 47;
					numericPanelMeter.NumericTemplate.XJust = 0;
					numericPanelMeter.NumericTemplate.YJust = 1;
					numericPanelMeter.PanelMeterNudge = new Point2D(upShift * 2.0, 0.0);
					arcRadius = 0.35 * aspect;
					unitsPanelMeter.PanelMeterPosition = 35;
					unitsPanelMeter.SetPositionReference(numericPanelMeter);
					meterAxis.SetAxisTickDir(2);
					meterAxisLab.SetAxisLabelsDir(meterAxis.GetAxisTickDir());
					meterAxisLab.OverlapLabelMode = 0;
					meterAxisLab.AxisLabelsEnds = 7;
					break;
				// Formats 10 to 12 use a full 360 degree circle starting at 90 degrees with
				// arcDirection false.
				case 10:
					startArcAngle = 90.0; // Start angle of the arc.
					arcExtent = 360.0; // Extent of the arc.
					arcDirection = false;
					arcRadius = 0.7 * aspect;
					centerX = 0.0;
					centerY = 0.15;
					break;
				case 11:
					numericPanelMeter.PanelMeterPosition = 100;
					numericPanelMeter.NumericTemplate.XJust = 2;
					numericPanelMeter.NumericTemplate.YJust = 2;
					// Formats 11 and 12 move the numeric and alarm readouts away from their
					// earlier positions. In format 11 the alarm is lowered by the border width
					// plus twice upShift so the two do not overlap.
					numericPanelMeter.SetLocation(1.0, 0.2, 3);
					numericPanelMeter.PanelMeterNudge = new Point2D(-linew, 0);
					alarmPanelMeter.PanelMeterPosition = 100;
					alarmPanelMeter.AlarmTemplate.XJust = 2;
					alarmPanelMeter.AlarmTemplate.YJust = 0;
					alarmPanelMeter.SetLocation(1.0, 1.0, 3);
					alarmPanelMeter.PanelMeterNudge = new Point2D(-linew, -linew - 2.0 * upShift);
					startArcAngle = 90.0; // Start angle of the arc.
					arcExtent = 360.0; // Extent of the arc.
					arcDirection = false;
					arcRadius = 0.7 * aspect;
					centerX = -0.0;
					centerY = -0.0;
					break;
				case 12:
					numericPanelMeter.PanelMeterPosition = 47;
					numericPanelMeter.NumericTemplate.XJust = 1;
					numericPanelMeter.NumericTemplate.YJust = 2;
					numericPanelMeter.PanelMeterNudge = new Point2D(0.0, 2.0 * upShift);
					startArcAngle = 90.0; // Start angle of the arc.
					arcExtent = 360.0; // Extent of the arc.
					arcDirection = false;
					arcRadius = 0.8 * aspect;
					centerX = 0.0;
					centerY = -0.0;
					break;
			}
		}

		/// <summary>
		/// Sets the indicator's indicator element and chart attributes to default values.
		/// </summary>
		void SetDefaultPlotAttributes(RTMeterIndicator plot, Color colr)
		{
			// The line and the fill both take the supplied color, with filling switched on.
			plot.ChartObjAttributes.PrimaryColor = colr;
			plot.ChartObjAttributes.FillColor = colr;
			plot.ChartObjAttributes.FillFlag = true;
			plot.IndicatorBackgroundEnable = true;
		}

		/// <summary>
		/// Regenerates the chart with the current parameters.
		/// </summary>
		public override void BuildChart()
		{
			BuildChart(this);
		}

		void PreDrawGraphObjects()
		{
			// The flag is held true only while PreRender runs, so a Draw triggered during
			// pre-rendering does not start a nested build.
			buildFlag = true;
			base.PreRender();
			buildFlag = false;
		}

		/// <summary>
		/// Regenerates the chart with the current parameters.
		/// </summary>
		/// <param name="chartVu">Target chart view.</param>
		public void BuildChart(ChartView chartVu)
		{
			var linew = graphBackground.ChartObjAttributes.LineWidth;
			var upShift = 4.0;
			// Anti-aliased drawing is reapplied on every build.
			SmoothingMode = SmoothingMode.HighQuality;

			if (meterIndicator != null)
			{
				upShift = upShift * meterIndicator.ResizeMultiplier;
				linew = linew * meterIndicator.ResizeMultiplier;
			}

			// Intialize chart view for new chart data
			chartVu.ResetChartObjectList();
			// Panel meters are added again below on every build. Clearing the list first prevents
			// each rebuild from adding duplicates.
			meterIndicator.ResetPanelMeterList();

			// The indicator is selected before the frames are updated, so UpdateMeterFrames and
			// the panel meter additions act on the element chosen by the current IndicatorType.
			InitMeterNeedle(indicatorType, plotAttrib.FillColor);
			UpdateMeterFrames();
			meterFrame.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();

			BuildBackground(chartVu);
			var aspect = (double)Height / (double)Width;

			// The readouts are attached to the selected indicator, so they belong to whichever of
			// needle, arc or symbol is active.
			meterIndicator.AddPanelMeter(alarmPanelMeter);
			meterIndicator.AddPanelMeter(numericPanelMeter);
			meterIndicator.AddPanelMeter(tagPanelMeter);
			meterIndicator.AddPanelMeter(unitsPanelMeter);

			AddChartObject(meterIndicator);
			// The needle length follows the arc radius so the tip reaches the scale. It extends
			// 0.1 past the centre on the other side.
			meterNeedleIndicator.NeedleLength = arcRadius;
			meterNeedleIndicator.NeedleOverhang = 0.1;
			meterAxis.LineColor = Color.Black;
			// The axis is recalculated after the frame has taken the current minimum and maximum
			// values, so the ticks match the present scale.
			meterAxis.CalcAutoAxis();
			chartVu.AddChartObject((GraphObj)meterAxis);
			// The labels are bound to the axis only after it has been recalculated, so they use
			// the new tick positions.
			meterAxisLab.SetBaseAxis(meterAxis);
			chartVu.AddChartObject((GraphObj)this.meterAxisLab);
			PreDrawGraphObjects();
		}

		/// <summary>
		/// Updates the indicator with a new value for the process variable,
		/// with an option to dynamically update the chart. Normally, <c>updatedraw</c> is true.
		/// <para>
		/// Call with <c>updatedraw</c> = false, to accumulate the process variable
		/// value to draw at a subsequent time with another UpdateIndicator() call
		/// with <c>updatedraw</c> = true.
		/// </para>
		///</summary>
		///<param name="value">Current value of the process variable.</param>
		///<param name="updatedraw">
		/// <para><c>True</c> - Update the process variable in the control and redraw the
		/// graphic display, <c>False</c> - Update the process variable in the
		/// control but don't redraw the graphic display.</para>
		///</param>
		public void UpdateMeter(double value, bool updatedraw)
		{
			UpdateIndicator(value, updatedraw);
		}

		/// <summary>
		/// Redraws the chart after a resize event.
		/// </summary>
		///<param name="g">
		/// A valid GDI+ drawing context.
		/// </param>
		public override void Draw(Graphics g)
		{
			// A change in size forces a full rebuild, because the radii and nudges depend on the
			// control's dimensions.
			if (ObjectResized(DisplayRectangle.Width, DisplayRectangle.Height))
				buildFlag = false;

			if (!buildFlag)
				BuildChart(this);
			// The flag is set after building so that later paints reuse the built objects until
			// the next resize.
			buildFlag = true;
			base.Draw(g);
		}

		/// <summary>
		/// Gets the RTMeterCoordinates object for this chart.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTMeterCoordinates MeterFrame { get
			{
				return meterFrame;
			}
		}

		/// <summary>
		/// Gets the meter axis of this indicator.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Axis MeterAxis { get
			{
				return meterAxis;
			}
		}

		/// <summary>
		/// Gets the MeterAxisLabels associated with this indicator.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisLabels MeterAxisLab { get
			{
				return meterAxisLab;
			}
		}

		/// <summary>
		/// Gets the RTMeterNeedleIndicator associated with this indicator.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTMeterNeedleIndicator MeterNeedleIndicator { get
			{
				return meterNeedleIndicator;
			}
		}

		/// <summary>
		/// Gets the RTMeterArcIndicator associated with this indicator.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTMeterArcIndicator MeterArcIndicator { get
			{
				return meterArcIndicator;
			}
		}

		/// <summary>
		/// Gets the RTMeterSymbolIndicator associated with this indicator.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTMeterSymbolIndicator MeterSymbolIndicator { get
			{
				return meterSymbolIndicator;
			}
		}

		/// <summary>
		/// Gets or sets the LineColor of the needle.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color NeedleLineColor
		{
			get
			{
				return meterNeedleIndicator.ChartObjAttributes.GetLineColor();
			}
			set
			{
				meterNeedleIndicator.ChartObjAttributes.SetLineColor(value);
			}
		}

		/// <summary>
		/// Gets or sets the FillColor of the needle.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color NeedleFillColor
		{
			get
			{
				return meterNeedleIndicator.ChartObjAttributes.GetFillColor();
			}
			set
			{
				meterNeedleIndicator.ChartObjAttributes.SetFillColor(value);
			}
		}

		/// <summary>
		/// Gets or sets the LineWidth of the needle.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double NeedleLineWidth
		{
			get
			{
				return meterNeedleIndicator.ChartObjAttributes.GetLineWidth();
			}
			set
			{
				meterNeedleIndicator.ChartObjAttributes.SetLineWidth(value);
			}
		}

		/// <summary>
		/// Gets the setpointAlarm object for this indicator.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RTAlarm NoAlarm
		{
			// This returns the setpoint alarm, the one whose message is "OK".
			get
			{
				return setpointAlarm;
			}
		}

		/// <summary>
		/// Gets or sets the indicator type.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int IndicatorType
		{
			set
			{
				// The value is not range checked here. Any value other than 1 or 2 draws the
				// needle once the chart is rebuilt.
				indicatorType = value;
			}
			get
			{
				return indicatorType;
			}
		}

		/// <summary>
		/// Gets or sets the arc start angle of the meter arc.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double StartArcAngle
		{
			set
			{
				// None of the geometry setters below redraw anything. The new values reach the
				// frame only on the next BuildChart.
				startArcAngle = value;
			}
			get
			{
				return startArcAngle;
			}
		}

		/// <summary>
		/// Gets or sets the arc extent angle of the meter arc.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ArcExtent
		{
			set
			{
				arcExtent = value;
			}
			get
			{
				return arcExtent;
			}
		}

		/// <summary>
		/// Gets or sets the direction of the meter arc.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ArcDirection
		{
			set
			{
				arcDirection = value;
			}
			get
			{
				return arcDirection;
			}
		}

		/// <summary>
		/// Gets or sets the radius of the meter arc.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double ArcRadius
		{
			set
			{
				arcRadius = value;
			}
			get
			{
				return arcRadius;
			}
		}

		/// <summary>
		/// Gets or sets the X-coordinate of the arc center.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double CenterX
		{
			set
			{
				centerX = value;
			}
			get
			{
				return centerX;
			}
		}

		/// <summary>
		/// Gets or sets the Y-coordinate of the arc center.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double CenterY
		{
			set
			{
				centerY = value;
			}
			get
			{
				return centerY;
			}
		}
		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			#pragma warning disable CS0618
		}
		#endregion

		#pragma warning restore CS0108, CS0114
	}
}
