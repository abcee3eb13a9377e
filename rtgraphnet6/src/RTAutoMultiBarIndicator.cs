using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
//  2D chart package import
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// Summary description for RTAutoMultiBarIndicator.
    /// </summary>
    /// 
    /// <remarks>
    /// This indicator provides a complex multi-input bar indicator with scales and user-assignable alarms. It is designed for 
    ///  use with continuous quantities, normally analog data from a continuous process.
    /// 
    /// The display can be passed a multiple dimensioned array, in (channel,indicator quantity value) format.  Typically there would 
    /// one or more channels and one indicator quantity (Like temperature, flow rate, or speed). or 
    /// one channel 
    /// and multiple indicator quantities, both in value and bar count. The value of the quantity(s) being indicated 
    /// is or are represented by the size of the bar(s) and/or alarm symbol(s), depending on the bar graph format.
    /// 
    /// Up to 3 individual alarms can be used with this indicator, representing alarms below a low limit, 
    /// above a high limit, and a normal band within the range. 
    /// The alarm messages, message colors, and alarm set points can be assigned by the user.
    /// 
    /// The designer can choose how the alarm is displayed. The color of the bar or bars may change working with the 
    /// alarm conditions, and/or a separate alarm arrow may be displayed. See RTAlarmIndicator for more information 
    /// about the alarm colors and set point definitions. By default the alarm range initially is (20,50,70).
    /// 
    /// It is possible to switch from high to low alarms by swapping the values
    /// of low and high alarm set points: that is, if currently low alarm < normal alarm < high alarm, then 
    /// set low to 60 and high to 30. 
    /// 
    /// There can be an indefinite number of bars. 
    /// 
    /// A numeric panel meter and/or a panel meter
    /// can be enabled along with a string panel meter, and a panel meter, as seen in the sample graphic. 
    /// The string panel meter displays the main title, x axis title, and y axis title.
    /// The alarm panel meter displays the current
    /// alarm condition, and the numeric panel meter displays the current data value associated with 
    /// the indicator quantity. 
    /// 
    /// <p>TIP: Most attributes of this indicator, such as tick marks, grid color, 
    /// plot color, plot thickness, tick mark color,  font types and colors, number formats (i.e., integer, 
    /// exponential) etc. can be changed via 
    /// <i><b>properties</b></i><p>
    /// <p align="center"><img src="../../../../images/multibarindicator.gif"></p>
    /// </remarks>

    public class RTAutoMultiBarIndicator : RTAutoBarIndicator
    {
        /// <summary>
        /// Bar graph format that shows the alarms only.
        /// </summary>
        private const int ALARM_ONLY = 0;

        internal RTMultiBarIndicator multiBarPlot;
        internal RTMultiAlarmIndicator multiAlarmIndicator;
        internal ChartAttribute[] plotAttribArray;

        // Required designer variable.
        private Container components = null;
        /// <summary>
        /// Default constructor for RTAutoMultiBarIndicator.
        /// </summary>
        public RTAutoMultiBarIndicator()
        {
            InitializeComponent();
            defaultConstructor = true;
            // The x range 0 to 1 is the space the bars are divided into, and the y range is the
            // indicator's value range. The border frame is cloned so later frame edits do not
            // change graphBorder.
            coordinateSystem = new CartesianCoordinates(0, minIndicatorValue, 1, maxIndicatorValue);
            coordinateSystem.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
        }
        private void InitDefaults(int num)
        {

            chartObjType = 5464;
            plotAreaViewportFraction = 0.8;
            SetMinimumSize(new Size(25, 25));
            this.MinimumSize = new Size(25, 25);

            // Graphics defaults
            graphBackground = new Background(coordinateSystem, 0, Color.White);
            graphBackground.ChartObjAttributes = new ChartAttribute(Color.LightBlue, 3, DashStyle.Solid,
               Color.LightBlue);
            plotBackground = new Background(coordinateSystem, 1, Color.White);

            xAxis = coordinateSystem.GetCompatibleAxis(0);
            xAxis.ChartObjScale = coordinateSystem;
            yAxis = coordinateSystem.GetCompatibleAxis(1);
            yAxis.ChartObjScale = coordinateSystem;
            xAxisLab = xAxis.GetCompatibleAxisLabels();
            xAxisLab.SetTextFont(defaultAxisLabelsFont);
            xAxisLab.ChartObjScale = coordinateSystem;
            xAxis2 = coordinateSystem.GetCompatibleAxis(0);
            yAxis2 = coordinateSystem.GetCompatibleAxis(1);
            yAxisLab = yAxis.GetCompatibleAxisLabels();
            yAxisLab.SetTextFont(defaultAxisLabelsFont);
            yAxisLab.ChartObjScale = coordinateSystem;
            xAxisTitle = new AxisTitle(xAxis, defaultAxisLabelsFont, "");
            yAxisTitle = new AxisTitle(yAxis, defaultAxisLabelsFont, "");
            xGrid = new Grid(xAxis, yAxis, 0, 0);
            yGrid = new Grid(xAxis, yAxis, 1, 0);
            mainTitle.SetTextFont(defaultMainTitleFont);

            // Initalize alarm lines
            lowAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 20);
            lowAlarm.AlarmMessage = "Low Alarm";
            lowAlarm.AlarmSymbolColor = Color.Blue;
            lowAlarm.AlarmTextColor = Color.Blue;
            highAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 70);
            highAlarm.AlarmMessage = "High Alarm";
            highAlarm.AlarmSymbolColor = Color.Red;
            highAlarm.AlarmTextColor = Color.Red;
            setpointAlarm = new RTAlarm(3, 50);
            setpointAlarm.AlarmMessage = "";
            setpointAlarm.AlarmSymbolColor = Color.Green;
            setpointAlarm.AlarmTextColor = Color.Green;
            // The alarms are added in the order low, high, setpoint.
            alarmList.Add(lowAlarm);
            alarmList.Add(highAlarm);
            alarmList.Add(setpointAlarm);


            InitRTProcessVar(num);
            // All four panel meters start bound to the first process variable, so InitRTProcessVar
            // must create at least one.
            RTProcessVar process_var = (RTProcessVar)processVariableArray[0];
            numericPanelMeter = new RTNumericPanelMeter(coordinateSystem, process_var, panelMeterAttribute);
            alarmPanelMeter = new RTAlarmPanelMeter(coordinateSystem, process_var, panelMeterAttribute);
            tagPanelMeter = new RTStringPanelMeter(coordinateSystem, process_var, tagAttribute, RTStringPanelMeter.STRING_TAG_NAME);
            unitsPanelMeter = new RTStringPanelMeter(coordinateSystem, process_var, tagAttribute,
                RTStringPanelMeter.STRING_UNITS);

            numericPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMinOutside;
            numericPanelMeter.NumericTemplate.TextBgMode = true;
            numericPanelMeter.NumericTemplate.LineColor = Color.SpringGreen;
            numericPanelMeter.NumericTemplate.TextFont = defaultDataValueFont;
            numericPanelMeter.NumericTemplate.DecimalPos = 0;
            numericPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            alarmPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
            alarmPanelMeter.AlarmTemplate.TextBgMode = true;
            alarmPanelMeter.AlarmTemplate.LineColor = Color.SpringGreen;
            alarmPanelMeter.AlarmTemplate.TextFont = defaultAlarmFont;
            // The alarm panel is placed relative to the numeric panel, and the units panel
            // relative to the tag panel. Each reference must exist before its position is used.
            alarmPanelMeter.SetPositionReference(numericPanelMeter);
            alarmPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;

            tagPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMaxOutside;
            tagPanelMeter.StringTemplate.TextBgMode = true;
            tagPanelMeter.StringTemplate.TextFont = defaultTagFont;
            tagPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;

            unitsPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
            unitsPanelMeter.StringTemplate.TextBgMode = true;
            unitsPanelMeter.SetPositionReference(tagPanelMeter);
            unitsPanelMeter.StringTemplate.TextFont = defaultUnitsFont;
        }

        /// <summary>
        /// Initializes the size and orientation parameters of the indicator, giving it a lot of control over
        /// the ultimate size and shape.
        /// 
        /// <para>See <see cref="RTMultiBarIndicator">RTMultiBarIndicator</see> for information on orientation 
        /// and format.
        /// </para>
        /// </summary>
        /// <param name="orientation">Vertical or horizontal orientation.</param>
        /// <param name="bargraphformat">Alarm only, bar only, or bar and alarm graph.</param>
        /// <param name="colr"> Color of the bars</param>
        /// <param name="num">Initial number of bars.</param>
        public void InitMultiBarIndicator(int orientation, int bargraphformat, Color colr, int num)
        {

            InitDefaults(num);
            // One attribute per bar, all starting in the same colour. InitColors later replaces
            // entries by index, so this array must have at least as many entries as there are
            // channels.
            plotAttribArray = new ChartAttribute[num];
            for (int i = 0; i < num; i++)
            {
                plotAttribArray[i] = new ChartAttribute(colr, 0, DashStyle.Solid, colr);
            }
            // The format is clamped to at most 1, so any larger format value passed in is reduced
            // to 1 before the bars are built.
            graphFormat = Math.Min(1, bargraphformat);
            barOrientation = orientation;
            if (processVariableArray == null)
                InitRTProcessVar(num);
            // Each bar gets an equal share of the unit-wide x range set up in the constructor.
            // Example: 4 bars give 0.25 each. A num of zero would make this infinite.
            barWidth = 1.0 / num;
            //create the bar plot and assign the default plot attributes. Make copy of array so it is not modified
            RTProcessVar[] pva = new RTProcessVar[processVariableArray.Count];
            processVariableArray.CopyTo(pva);
            multiBarPlot = new RTMultiBarIndicator(coordinateSystem, pva,
                barWidth * defaultBarWidthFraction, barWidth,
                0, plotAttribArray, ChartObj.JUSTIFY_MIN, barOrientation);
            SetFormatSpecificParameters(orientation, bargraphformat);
        }

        // This function sets the format specific configuration for bar graph indicators.
        // It sets the bar width pixels.
        // This must be called both the first time the bar indicator is set up and all
        // time the bar indicator is updated to a new data set.
        private void SetFormatSpecificParameters(int orientation, int format)
        {

            // barWidthPixels is the span given to all bars together, measured across the bars:
            // control width for vertical bars and height for horizontal ones. Example: 0.8 of a
            // 300-pixel-wide control gives 240 pixels. A fraction of zero leaves the previous
            // value in place.
            if (plotAreaViewportFraction != 0)
            {
                if (orientation == ChartObj.VERT_DIR)
                    barWidthPixels = plotAreaViewportFraction * this.DisplayRectangle.Width;
                else
                    barWidthPixels = plotAreaViewportFraction * this.DisplayRectangle.Height;
            }
        }

        // This function assigns the default attributes to any bar plot.
        // Mostly these are based on the the orientation of the bar graph
        private void SetDefaultPlotAttributes(RTBarIndicator plot, Color colr)
        {

            plot.ChartObjAttributes.PrimaryColor = colr;
            plot.ChartObjAttributes.FillColor = colr;
            if (barOrientation == ChartObj.VERT_DIR)
                plot.SegmentSpacing = (coordinateSystem.ScaleMaxY - coordinateSystem.ScaleMinY) / 10.0;
            else
                plot.SegmentSpacing = (coordinateSystem.ScaleMaxX - coordinateSystem.ScaleMinX) / 10.0;
            plot.SegmentWidth = 0.7 * plot.SegmentSpacing;
            plot.SegmentValueRoundMode = 2;
            plot.SegmentCornerRadius = 0.0;
            plot.IndicatorSubType = RTBarIndicator.SubtypeBar;
            plot.IndicatorBackgroundEnable = true;
        }

        /// <summary>
        /// Sets the color of the bars.
        /// </summary>
        /// <param name="colors">Array of colors for the the plots.</param>
        public void InitColors(Color[] colors)
        {

            // Only as many colours as there are both colours and channels are applied. Any extra
            // colours are ignored, and channels with no colour keep their current attribute.
            int num_plots = Math.Min(colors.Length, processVariableArray.Count);
            for (int i = 0; i < num_plots; i++)
                plotAttribArray[i] = new ChartAttribute(colors[i], 0, DashStyle.Solid, colors[i]);
            multiBarPlot.MakeMultiValueAttribArray(plotAttribArray, num_plots);
        }
        // This function prepares the default chart canvas and processes all chart primitives in preparation for
        // drawing the graphics. It is called before the axis scales are established in BuildChart().
        internal void PreDrawGraphObjects()
        {
            buildFlag = true;
            PreRender();
            buildFlag = false;
        }
        /// <summary>
        /// Sets the names/tags of the indicator quantitiy and the unit of measure (i.e., temp, deg f).
        /// </summary>
        /// <param name="title">The name/tag of the indicator quantity (i.e., temp) used in the indicator, and placed 
        /// in the maintitle string.
        /// </param>
        /// <param name="units">The unit of measure (i.e., deg f).</param>
        public void InitStrings(string title, string units)
        {
            mainTitle.TextString = title;
            unitsString = units;
            // This overload also writes the tag and units onto processVariable. The array overload
            // below sets only each channel's tag name.
            processVariable.TagName = title;
            processVariable.UnitsString = units;
        }
        /// <summary>
        /// Sets the names/tags of the individual indicator quantities, the names of the groups (in mainTitle and unitsString), and the unit of measure (i.e., temp, deg f).
        /// </summary>
        /// <param name="title">The name/tag of the indicator group (i.e., measurement system) used in the indicator, and placed 
        /// in the maintitle string.
        /// </param>
        /// <param name="units">The unit of measure for the group (i.e., deg f).</param>
        /// <param name="tags">The names of the individual indicators (i.e., temp).</param>
        public void InitStrings(string title, string units, string[] tags)
        {
            mainTitle.TextString = title;
            unitsString = units;
            // Tags are applied only up to the smaller of the tag count and the channel count.
            // Extra tags are ignored and extra channels keep their names.
            int num_strings = Math.Min(tags.Length, processVariableArray.Count);
            int i;
            for (i = 0; i < num_strings; i++)
            {
                ((RTProcessVar)processVariableArray[i]).TagName = tags[i];
            }

        }
        /// <summary>
        /// This function is called when the graphics must be created from scratch.
        /// All the graphics objects used by ChartView must be added to the chartVu display list here.
        /// The primary graphics objects (axes, axis labels, titles etc.) were initialized 
        /// to the default axes and scales using the InitDefaults function. They can be deleted or replaced by 
        /// creating new equivalent graphics objects and adding them here.
        /// 
        /// This function is called when the indicator changes size, but is not called when the indicator is redrawn to take
        /// care of display events.
        /// </summary>
        /// <param name="chartVu">The <see cref="chart2dnet6::ChartView">ChartView</see> that will draw the indicator.</param>
        public void BuildChart(ChartView chartVu)
        {

            // calculate size of objects based on size initSize methods.
            double backgroundlinethickness = graphBackground.ChartObjAttributes.LineWidth;
            double gapw = 4.0;

            // If BuildChart runs before any InitMultiBarIndicator call, a default of four bars in
            // the current plot colour is created, so the layout code below always has a plot to
            // work with.
            if (multiBarPlot == null)
            {
                // assume 4 plots
                InitMultiBarIndicator(barOrientation, graphFormat, plotAttrib.FillColor, 4);
            }
            if (multiBarPlot != null)
            {
                // Gaps and the background border grow with the plot's resize multiplier, so
                // spacing keeps in step with the scaled bars.
                gapw = gapw * multiBarPlot.ResizeMultiplier;
                backgroundlinethickness = backgroundlinethickness * multiBarPlot.ResizeMultiplier;
            }
            else
                return;

            // The display list and the plot's panel-meter list are cleared before anything is
            // added. Without this, each rebuild would add the axes, grids and panel meters a
            // second time.
            chartVu.ResetChartObjectList();
            multiBarPlot.ResetPanelMeterList();
            UpdateCoordinateSystems();

            // First Make sure we have good bar indicator parameters
            graphFormat = Math.Min(1, graphFormat);
            SetFormatSpecificParameters(barOrientation, graphFormat);

            if (multiBarPlot != null)
            {
                multiBarPlot.ChartObjScale = coordinateSystem;
                multiBarPlot.BarEndBulb = barEndBulb;
                if (multiBarPlot.ChartObjAttributes.Gradient != null)
                    multiBarPlot.ChartObjAttributes.Gradient.ChartObjScale = coordinateSystem;
            }
            coordinateSystem.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();

            BuildBackground(chartVu);

            chartVu.AddChartObject(plotBackground);

            // Add axis and grid.
            xAxis.LineColor = Color.Black;
            xAxis.CalcAutoAxis();
            chartVu.AddChartObject(xAxis);
            xAxisLab.SetBaseAxis(xAxis);
            chartVu.AddChartObject(xAxisLab);
            chartVu.AddChartObject(xAxisTitle);

            yAxis.CalcAutoAxis();
            yAxis.LineColor = Color.Black;
            chartVu.AddChartObject(yAxis);
            yAxisLab.SetBaseAxis(yAxis);
            chartVu.AddChartObject(yAxisLab);
            chartVu.AddChartObject(yAxisTitle);


            // Average pixel width of one bar: the bar-to-spacing ratio times the plot-area pixels,
            // split across channels. Example: BarWidth 0.8, BarSpacing 1.0, 400 pixels and 4
            // channels give 0.8 * 400 / 4 = 80 pixels. It sets the tick length of the interior
            // axes so their ticks span about one bar.
            double avg_bar_width_pixels = multiBarPlot.BarWidth / multiBarPlot.BarSpacing * barWidthPixels / multiBarPlot.NumChannels;
            if (interiorAxis == true)
            {
                if (barOrientation == ChartObj.HORIZ_DIR)
                {
                    xAxis2 = (LinearAxis)xAxis.Clone();
                    for (int i = 0; i < multiBarPlot.numChannels; i++)
                    {
                        LinearAxis newaxis = (LinearAxis)xAxis2.Clone();
                        // Each interior axis crosses at the centre of channel i's slot: the axis
                        // minimum plus i slots plus half a slot. Example: minimum 0, spacing 0.25,
                        // i = 2 gives 0.625.
                        newaxis.AxisIntercept = yAxis.AxisMin + i * multiBarPlot.barSpacing + multiBarPlot.barSpacing / 2;
                        newaxis.AxisTickDir = ChartObj.AXISOUTSIDE;
                        newaxis.AxisLineEnable = false;
                        newaxis.LineColor = Color.White;
                        newaxis.ChartObjEnable = ChartObj.ENABLED;
                        newaxis.AxisMajorTickLength = avg_bar_width_pixels;
                        newaxis.AxisMinorTickLength = newaxis.AxisMajorTickLength / 2;
                        chartVu.AddChartObject(newaxis);
                    }
                }
                else
                {
                    yAxis2 = (LinearAxis)yAxis.Clone();
                    for (int i = 0; i < multiBarPlot.numChannels; i++)
                    {
                        LinearAxis newaxis = (LinearAxis)yAxis2.Clone();
                        // Same centring as the horizontal case, measured along the x axis because
                        // the bars stand vertically here.
                        newaxis.AxisIntercept = xAxis.AxisMin + i * multiBarPlot.barSpacing + multiBarPlot.barSpacing / 2;
                        newaxis.AxisTickDir = ChartObj.AXISOUTSIDE;
                        newaxis.AxisLineEnable = false;
                        newaxis.LineColor = Color.White;
                        newaxis.ChartObjEnable = ChartObj.ENABLED;
                        newaxis.AxisMajorTickLength = avg_bar_width_pixels;
                        newaxis.AxisMinorTickLength = newaxis.AxisMajorTickLength / 2;
                        chartVu.AddChartObject(newaxis);
                    }
                }

            }

            yGrid.ChartObjClipping = ChartObj.ENABLED;
            chartVu.AddChartObject(yGrid);
            xGrid.ChartObjClipping = ChartObj.ENABLED;
            chartVu.AddChartObject(xGrid);

            // A new alarm indicator is created on every rebuild, bound to the y axis and the
            // current bar plot, so it always matches the channel count.
            multiAlarmIndicator = new RTMultiAlarmIndicator(yAxis, multiBarPlot);
            chartVu.AddChartObject(multiAlarmIndicator);

            // The units panel meter is not added to the plot. Only its alarm colour mode is set
            // here.
            multiBarPlot.AddPanelMeter(numericPanelMeter);
            multiBarPlot.AddPanelMeter(alarmPanelMeter);
            multiBarPlot.AddPanelMeter(tagPanelMeter);
            unitsPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;

            chartVu.AddChartObject(multiBarPlot);

            mainTitle.SetTextNudge(0, gapw);
            chartVu.AddChartObject(mainTitle);


            // Set the graph border frame
            if (barOrientation == ChartObj.VERT_DIR)
            {
                if (graphFormat == ALARM_ONLY)
                {
                    // Turn off axis and axis labels.
                    xAxis.ChartObjEnable = ChartObj.DISABLED;
                    xAxisLab.ChartObjEnable = ChartObj.DISABLED;
                    xAxisTitle.ChartObjEnable = ChartObj.DISABLED;
                    xGrid.ChartObjEnable = ChartObj.DISABLED;

                    numericPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMinOutside;
                    if (numericPanelMeter.ChartObjEnable == ChartObj.ENABLED)
                        alarmPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
                    else
                    {   // numeric panel meter disabled move the alarm to its place
                        alarmPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMinOutside;
                    }
                    alarmPanelMeter.SetPositionReference(numericPanelMeter);
                    tagPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMaxOutside;
                    tagPanelMeter.PanelMeterNudge = new Point2D(0, -yAxisLab.TextFont.Size / 2.0f);

                    // The objects are rendered once before the axis-label rectangle is measured,
                    // because GetAxisRect needs the label sizes from a render pass. buildFlag is
                    // held true during that pass.
                    PreDrawGraphObjects();
                    Rectangle2D axislabrect = GetAxisRect(yAxisLab);
                    double lx = 0;
                    if (yAxisTitle.ChartObjEnable == ChartObj.ENABLED)
                        lx = axislabrect.Width + backgroundlinethickness + 1.5 * yAxisTitle.TextFont.Height;
                    else
                        lx = axislabrect.Width + backgroundlinethickness;
                    // The left edge leaves room for the y-axis labels, plus the title when it is
                    // shown. The right edge is the left edge plus barWidthPixels, both as
                    // fractions of the control width.
                    coordinateSystem.GraphBorderFrame.X = lx / DisplayRectangle.Width;
                    coordinateSystem.GraphBorderFrame.SetX2((lx + barWidthPixels) / DisplayRectangle.Width);

                    // The top margin is built up in pixels from half a label font, the border, the
                    // title height and the tag panel, then turned into a fraction of the height.
                    lx = yAxisLab.TextFont.Size / 2.0 + backgroundlinethickness + gapw;
                    if (ObjEnabled(mainTitle) &&
                        mainTitle.TextString.Length > 0)
                        lx += mainTitle.BoundingBoxRect.Height;
                    if (ObjEnabled(tagPanelMeter))
                        lx += (tagPanelMeter.PanelMeterRectangle.Height - tagPanelMeter.PanelMeterNudge.Y) + gapw;
                    else
                        lx += gapw;

                    coordinateSystem.GraphBorderFrame.Y = lx / DisplayRectangle.Height;
                    lx = gapw + backgroundlinethickness;
                    avg_bar_width_pixels = multiBarPlot.BarWidth / multiBarPlot.BarSpacing * barWidthPixels / multiBarPlot.NumChannels;
                    // In alarm-only format, the space for an end bulb replaces the space for the
                    // panel meters, while the bar-and-alarm branch below adds both. The bulb term
                    // is taken as an absolute value, so a bulb offset larger than its scale factor
                    // still adds space.
                    if (barEndBulb)
                        lx += 3 * gapw + Math.Abs(avg_bar_width_pixels * (multiBarPlot.barEndBulbScaleFactor - multiBarPlot.BarEndBulbOffset));
                    else
                    {
                        if (ObjEnabled(numericPanelMeter))
                            lx += numericPanelMeter.PanelMeterRectangle.Height + gapw;
                        if (ObjEnabled(alarmPanelMeter))
                            lx += alarmPanelMeter.PanelMeterRectangle.Height + gapw;
                    }
                    // The bottom margin is never less than one label font plus the gap and the
                    // border, so labels at the scale minimum are not clipped.
                    lx = Math.Max(lx, gapw + backgroundlinethickness + yAxisLab.TextFont.Size);
                    // SetY2 takes the far edge as a fraction, so the bottom margin is subtracted
                    // from 1. Example: a 60-pixel margin on a 300-pixel control gives 0.8.
                    coordinateSystem.GraphBorderFrame.SetY2(1.0 - (lx / DisplayRectangle.Height));
                }
                else
                {
                    // Here we are concerned with driving the top of the vertical bar
                    // Turn off axis and axis labels.
                    xAxis.ChartObjEnable = ChartObj.DISABLED;
                    xAxisLab.ChartObjEnable = ChartObj.DISABLED;
                    xAxisTitle.ChartObjEnable = ChartObj.DISABLED;
                    xGrid.ChartObjEnable = ChartObj.DISABLED;

                    // vertical bar indicator
                    numericPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMinOutside;
                    // With an end bulb, the numeric panel is pushed down past the bulb, three gaps
                    // plus the bulb's pixel size, so the two do not overlap.
                    if (multiBarPlot.BarEndBulb)
                        numericPanelMeter.PanelMeterNudge =
                        new Point2D(0, 3 * gapw + avg_bar_width_pixels * (multiBarPlot.BarEndBulbScaleFactor - multiBarPlot.BarEndBulbOffset));
                    else
                        numericPanelMeter.PanelMeterNudge = new Point2D(0, 0);
                    if (numericPanelMeter.ChartObjEnable == ChartObj.ENABLED)
                        alarmPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
                    else
                    {   // numeric panel meter disabled move the alarm arrow to its place
                        alarmPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMinOutside;
                        if (multiBarPlot.BarEndBulb)
                            alarmPanelMeter.PanelMeterNudge =
                            new Point2D(0, 3 * gapw + avg_bar_width_pixels * (multiBarPlot.BarEndBulbScaleFactor - multiBarPlot.BarEndBulbOffset));
                        else
                            alarmPanelMeter.PanelMeterNudge = new Point2D(0, 0);
                    }
                    alarmPanelMeter.SetPositionReference(numericPanelMeter);
                    tagPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMaxOutside;
                    tagPanelMeter.PanelMeterNudge = new Point2D(0, -yAxisLab.TextFont.Size / 2.0f);

                    PreDrawGraphObjects();
                    Rectangle2D axislabrect = GetAxisRect(yAxisLab);
                    double lx = 0;
                    if (yAxisTitle.ChartObjEnable == ChartObj.ENABLED)
                        lx = axislabrect.Width + backgroundlinethickness + 1.5 * yAxisTitle.TextFont.Height;
                    else
                        lx = axislabrect.Width + backgroundlinethickness;
                    coordinateSystem.GraphBorderFrame.X = lx / DisplayRectangle.Width;
                    coordinateSystem.GraphBorderFrame.SetX2((lx + barWidthPixels) / DisplayRectangle.Width);

                    lx = yAxisLab.TextFont.Size / 2.0 + backgroundlinethickness + gapw;
                    if (ObjEnabled(mainTitle) &&
                        mainTitle.TextString.Length > 0)
                        lx += mainTitle.BoundingBoxRect.Height;
                    if (ObjEnabled(tagPanelMeter))
                        lx += (tagPanelMeter.PanelMeterRectangle.Height - tagPanelMeter.PanelMeterNudge.Y) + gapw;
                    else
                        lx += gapw;

                    coordinateSystem.GraphBorderFrame.Y = lx / DisplayRectangle.Height;
                    lx = gapw + backgroundlinethickness;
                    avg_bar_width_pixels = multiBarPlot.BarWidth / multiBarPlot.BarSpacing * barWidthPixels / multiBarPlot.NumChannels;
                    if (barEndBulb)
                        lx += 3 * gapw + Math.Abs(avg_bar_width_pixels * (multiBarPlot.barEndBulbScaleFactor - multiBarPlot.BarEndBulbOffset));
                    if (ObjEnabled(numericPanelMeter))
                        lx += numericPanelMeter.PanelMeterRectangle.Height + gapw;
                    if (ObjEnabled(alarmPanelMeter))
                        lx += alarmPanelMeter.PanelMeterRectangle.Height + gapw;

                    lx = Math.Max(lx, gapw + backgroundlinethickness + yAxisLab.TextFont.Size);
                    coordinateSystem.GraphBorderFrame.SetY2(1.0 - (lx / DisplayRectangle.Height));
                }
            }
            else
            {

                yAxis.ChartObjEnable = ChartObj.DISABLED;
                yAxisLab.ChartObjEnable = ChartObj.DISABLED;
                yAxisTitle.ChartObjEnable = ChartObj.DISABLED;
                yGrid.ChartObjEnable = ChartObj.DISABLED;
                // The return value is discarded here. The layout below uses panel-meter and font
                // sizes instead of the label rectangle.
                GetAxisRect(xAxisLab);
                numericPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMaxOutside;
                if (numericPanelMeter.ChartObjEnable == ChartObj.ENABLED)
                    alarmPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceRight;
                else
                {   // numeric panel meter disabled move the alarm to its place
                    alarmPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMaxOutside;
                }
                alarmPanelMeter.SetPositionReference(numericPanelMeter);
                tagPanelMeter.PanelMeterPosition = RTPanelMeter.PositionMinOutside;
                PreDrawGraphObjects();

                avg_bar_width_pixels = multiBarPlot.BarWidth / multiBarPlot.BarSpacing * barWidthPixels / multiBarPlot.NumChannels;
                double lx = backgroundlinethickness + gapw;
                // In the horizontal layout the tag panel sits at the bottom right and is moved
                // left past the end bulb. The nudge is not wrapped in an absolute value, unlike
                // the margin computed above.
                if (barEndBulb)
                    tagPanelMeter.PanelMeterNudge = new Point2D(-(2 * gapw + avg_bar_width_pixels * (multiBarPlot.BarEndBulbScaleFactor - multiBarPlot.BarEndBulbOffset)), 0);
                else
                    tagPanelMeter.PanelMeterNudge = new Point2D(0, 0);
                if (ObjEnabled(tagPanelMeter)) // panel meter x offset building
                    lx = lx + tagPanelMeter.PanelMeterRectangle.Width + gapw;

                if (multiBarPlot.BarEndBulb)
                    lx = lx + backgroundlinethickness + gapw + Math.Abs(avg_bar_width_pixels * (multiBarPlot.BarEndBulbScaleFactor - multiBarPlot.BarEndBulbOffset));

                // The left margin in the horizontal layout is at least two y-label fonts plus the
                // gap and the border.
                lx = Math.Max(lx, gapw + backgroundlinethickness + 2.0 * yAxisLab.TextFont.Size);
                coordinateSystem.GraphBorderFrame.X = ((double)(lx)) / DisplayRectangle.Width;

                // Set the size for the width, or horizontal direction
                lx = gapw + backgroundlinethickness;
                if (ObjEnabled(numericPanelMeter)) // panel meter x offset building
                    lx = lx + numericPanelMeter.PanelMeterRectangle.Width + gapw;
                if (ObjEnabled(alarmPanelMeter)) // panel meter x offset building
                    lx = lx + alarmPanelMeter.PanelMeterRectangle.Width + gapw;

                lx = Math.Max(lx, gapw + backgroundlinethickness + 2.0 * yAxisLab.TextFont.Size);
                coordinateSystem.GraphBorderFrame.SetX2(1.0 - (lx / DisplayRectangle.Width));

                // Set the size for the height, or vertical direction, plus the size of the graph title string
                lx = gapw + backgroundlinethickness + multiAlarmIndicator.ChartObjAttributes.SymbolSize;
                if (ObjEnabled(mainTitle) &&
                    mainTitle.TextString.Length > 0)
                    lx += mainTitle.BoundingBoxRect.Height;
                coordinateSystem.GraphBorderFrame.Y = ((double)(lx)) / DisplayRectangle.Height;
                // The bar band height is barWidthPixels, which SetFormatSpecificParameters takes
                // from the control height when bars are horizontal.
                coordinateSystem.GraphBorderFrame.SetY2((lx + barWidthPixels) / DisplayRectangle.Height);
            }
        }

        /// <summary>
        /// Updates the graphics object that contains the indicator bar graph, and 
        /// updates the rectangular bar and arrow. 
        /// 
        /// <para>Assigns the new data positions to the lower and upper edges of this bar, and repositions
        /// the arrow to the correct place. Then calls ChartView.Invalidate() to force a redraw of the chart area.
        /// </para>
        /// 
        /// <para>The chart and all associated variables should be locked before calling this function.</para>
        /// 
        /// <para>Normally this function is called by the control manager (namely, MultiBarIndicatorControl) and not called by the user. When it 
        /// is necessary to lock the chart, use MultiBarIndicatorControl.PauseChart and MultiBarIndicatorControl.RestartChart before and after
        /// this function is called. (Note: using the MultiBarIndicatorControl functions calls ChartView.Invalidate()
        /// automatically.)
        /// </para>
        /// </summary>
        /// <param name="values">Array containing the new indicator values.</param>
        /// <param name="updatedraw">If true forces a complete recalculation and layout of the indicator. Normally not needed
        /// but can be used if the array size is changed.</param>
        public void UpdateMultiBarGraph(double[] values, bool updatedraw)
        {
            this.UpdateIndicator(values, updatedraw);
        }
        /// <summary>
        /// Draws the graphics contained in the graphics objects in the graphics display list. The object display list
        /// is managed by ChartView and the graphics objects are added to the display list by our BuildChart function.
        /// This function can be called directly to force a redraw of the indicator. Note that this function is safer to call
        /// than ChartView.Invalidate() because it properly rebuilds the graphics if needed.
        /// </summary>
        /// <param name="g">Graphics device context (allows ChartView to draw to gui surface).</param>
        public override void Draw(System.Drawing.Graphics g)
        {
            // Check if the object has been resized and rebuild the chart if 
            // necessary.
            if (ObjectResized(this.DisplayRectangle.Width, this.DisplayRectangle.Height) == true)
                buildFlag = false;
            if (buildFlag == false)
                BuildChart(this);
            // Set after BuildChart because PreDrawGraphObjects inside the build leaves buildFlag
            // false, and leaving it false would rebuild on every paint.
            buildFlag = true;
            base.Draw(g);
        }
#region "Property Accessors"
        /// <summary>
        /// Returns the array of ChartAttributes used to draw each set in the indicator.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartAttribute[] PlotAttribArray
        {
            get { return plotAttribArray; }
        }
        /// <summary>
        ///  Allows the user to directly set the attribute of a given bar. In this case, 
        /// set the attributes of the bar itself, that is the lines that make up the bar,
        /// and the bar color.
        /// </summary>
        /// <param name="bar">Subscript of the bar/channel on which to apply the new attributes.</param>
        /// <param name="attrib">New attributes: color of bar for doing color gradient bar, attributes
        /// of the bar lines, and bar color.</param>
        public void SetBarAttributes(int bar, ChartAttribute attrib)
        {
            // The bar index is passed straight to the plot. No range check is done here.
            multiBarPlot.SetSegmentAttributes(bar, attrib);
        }
        /// <summary>
        /// Allows the user to directly set the attribute of a given bar. In this case, 
        /// return the attributes of the bar itself, that is the lines that make up the bar,
        /// and the bar color.
        /// </summary>
        /// <param name="bar">Subscript of the bar/channel.</param>
        /// <returns>Attributes of the bar: color of bar for doing color gradient bar, attributes
        /// of the bar lines, and bar color. </returns>
        public ChartAttribute GetBarAttributes(int bar)
        {
            return multiBarPlot.GetSegmentAttributes(bar);
        }
        /// <summary>
        /// Multiplot bar plot that uses constant width bars to display the indicator quantity.
        /// <para>See <see cref="RTMultiBarIndicator">RTMultiBarIndicator</see></para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTMultiBarIndicator MultiBarPlot
        {
            get { return multiBarPlot; }
        }
        /// <summary>
        /// The <see cref="RTMultiAlarmIndicator">RTMultiAlarmIndicator</see> that displays the alarm indicator information that is set in 
        /// the <see cref="RTAlarm">RTAlarm</see> objects in the base <see cref="RTAlarmIndicator">RTAlarmIndicator</see> class. Most of the attributes of the bar are controlled
        /// here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTMultiAlarmIndicator MultiAlarmIndicator
        {
            get { return multiAlarmIndicator; }
        }
#endregion
        ///<summary>
        /// Disposes of the resources (other than memory) used by the 
        /// System::Windows::Forms::Control .
        ///</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to 
        /// release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
#region Visual Studio .NET Generated Code
        /// <summary>
        /// This functionality is no longer supported in Visual Studio .NET, rather
        /// the code is generated automatically.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
#endregion
    }
}
