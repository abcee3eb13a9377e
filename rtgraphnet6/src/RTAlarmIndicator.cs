using System;
using com.ixnerel.chart2dnet6;
using System.Collections;
using System.Drawing;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    ///  Hold the alarm indicator state, sets it's indicator mode, and performs the draw operation
    ///  for the alarm indicators of an RTPlot.
    ///  To add an alarm indicator do the following:
    ///  <para />
    ///           RTAlarmIndicator indicator;
    ///           indicator=new RTAlarmIndicator();
    ///           indicator.InitRTAlarmIndicator( hasAxis, thePlot ); 
    ///  <para />
    ///  Where hasAxis is the Axis displaying the alarms and thePlot is the RTPlot which contains 
    ///  the processvar used to determine the alarm limits.
    /// </summary>
    public class RTAlarmIndicator : GraphObj
    {
        /// <summary>
        /// AlarmIndicatorMode values, see <see cref="AlarmIndicatorMode"/>.
        /// </summary>
        public const int RT_ALARM_NONE = 0;
        public const int RT_ALARM_SYMBOLS = 1;
        public const int RT_ALARM_BARLINE = 2;
        public const int RT_ALARM_BACKGROUND = 3;
        private const int RT_AlarmIndicator = 5220;

        /// <summary>
        /// Method that determines the validity of the RTAlarmIndicator. If errors are found the return value
        /// specifies the error (see <see cref="ErrorMessages.ErrorMessage(int)"/>)
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        /// <summary>
        /// Method that initializes some of the defaults parameters of the RTRAlarmIndicator
        /// </summary>
        private void InitDefaults()
        {
            ChartObjType = RT_AlarmIndicator;
            ChartObjClipping = ChartObj.PLOT_AREA_CLIPPING;
            PositionType = ChartObj.PHYS_POS;
        }

        /// <summary>
        /// Defaults so a parameterless indicator can be drawn before InitRTAlarmIndicator is
        /// called; the two InitRTAlarmIndicator overloads and constructors replace them.
        /// </summary>
        Axis primaryAxis = new LinearAxis();
        RTPlot primaryPlot = new RTSimpleSingleValuePlot();

        //Graphics objects for alarm symbols
        ArrayList alarmLimitSymbols = new ArrayList(4);

        // Alpha of the alarm color background when using AlarmIndicatorTypes.RT_ALARM_BACKGROUND    
        internal int alarmColorBackgroundAlpha = 127;

        /// <summary>
        /// Draw dispatches on this mode. Values outside the four known modes draw nothing.
        /// </summary>
        internal int alarmIndicatorMode = RT_ALARM_SYMBOLS;

        /// <summary>
        /// Creates a new RTAlarmIndicator using the current locaiton.
        /// <para />
        /// Example:
        /// <para />
        ///  public RTAlarmIndicator myIndicator = new RTAlarmIndicator();
        /// </summary>
        public RTAlarmIndicator()
        {
            InitDefaults();
        }

        /// <summary>
        /// Copies the parameters of the named RTAlarmIndicator into this RTAlarmIndicator object. The alarm indicators
        /// are not copied, so you'll need to perform an <seealso cref="RTAlarmIndicator.InitRTAlarmIndicator"/> for the new
        /// alarm indicator.
        /// </summary>
        /// <param name="source"> The alarm indicator that provides the source parameters.</param>
        public void Copy(RTAlarmIndicator source)
        {
            if (source != null)
            {
                // The axis and plot are shared by reference with the source, not duplicated, so
                // both indicators follow the same plot's alarm list.
                primaryAxis = source.primaryAxis;
                primaryPlot = source.primaryPlot;
                alarmColorBackgroundAlpha = source.alarmColorBackgroundAlpha;
                alarmIndicatorMode = source.alarmIndicatorMode;
                base.Copy(source);
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// This method returns an identical copy of the RTAlarmIndicator.
        /// <para/>
        /// Example:
        /// <para/>
        /// RTAlarmIndicator theAlarmIndicator; <para />
        /// theAlarmIndicator = (RTAlarmIndicator) ((RTAlarmIndicator) GetRTAlarmIndicator(index)).Clone();
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override Object Clone()
        {
            RTAlarmIndicator result = new RTAlarmIndicator();
            result.Copy(this);
            return result;
        }

        /// <summary>
        /// Create a new RTAlarmIndictor using the specified <seealso cref="PhysicalCoordinates"/>. 
        /// <para />
        /// Example:
        /// <para />
        /// public RTAlarmIndicator myIndicator =  new RTAlarmIndicator(myxaxis.GetScale());
        /// </summary>
        /// <param name="transform">The <seealso cref="PhysicalCoordinates"/> used to draw the alarm indicator</param>
        public RTAlarmIndicator(PhysicalCoordinates transform) {
            InitDefaults();
            SetChartObjScale(transform);
        }

        /// <summary>
        /// Rebuilds the symbol list from scratch on every draw, so symbols always match the current
        /// alarm list and any earlier symbols are discarded.
        /// </summary>
        private void AutoInitRTAlarmSymbols() {
            alarmLimitSymbols.Clear();
            RTProcessVar pv = primaryPlot.GetRTProcessVar();
            // Sorting by limit value puts the symbols in ascending limit order, the same order the
            // area and line drawing walk.
            pv.SortAlarmObjectsByValue();
            RTSymbol symbol;
            ArrayList alarmList = pv.AlarmList;
            // Horizontal bars or swapped coordinates put the value axis on x, so limits are marked
            // along x instead of y.
            bool horizInd = primaryPlot.BarOrient == ChartObj.HORIZ_DIR ||
                            primaryPlot.GetCoordinateSwap();
            for (int ix = 0; ix < alarmList.Count; ix++) {
                RTAlarm ra = (RTAlarm)alarmList[ix];
                if (ra != null) {
                    // For each alarm set the color, symbols and placement of the symbols based on the 
                    // alarm type. 
                    if (horizInd) {
                        int symboltype;
                        double xp_value = ra.AlarmLimitValue;
                        // Each symbol gets its own copy of the attributes, so recoloring it never
                        // changes the indicator's shared attributes.
                        ChartAttribute newAttrib = (ChartAttribute)ChartObjAttributes.Clone();
                        newAttrib.SetColor(ra.AlarmSymbolColor);
                        newAttrib.SetFillFlag(true);
                        newAttrib.SetFillColor(ra.AlarmSymbolColor);
                        if (ra.AlarmType == RTAlarm.LOW_VALUE_ALARM) {
                            symboltype = RTSymbol.RT_ARROW_UP;
                        }
                        else if (ra.AlarmType == RTAlarm.HIGH_VALUE_ALARM) {
                            symboltype = RTSymbol.RT_ARROW_DOWN;
                        } else if (ra.AlarmType == 3) {
                            symboltype = RTSymbol.RT_ARROW_UPDOWN;
                        } else {
                            // bad type, skip over it.
                            continue;
                        }
                        symbol = new RTSymbol(ChartObjScale, symboltype, newAttrib);
                        // The symbol sits at the limit value on x, pinned to the top end of the y
                        // scale.
                        symbol.SetLocation(xp_value, ChartObjScale.GetStop(PhysicalCoordinates.YAXIS));
                        symbol.SetChartObjClipping(ChartObj.PLOT_AREA_CLIPPING);
                        alarmLimitSymbols.Add(symbol);
                    }
                    else {
                        int symboltype;
                        double yp_value = ra.AlarmLimitValue;
                        ChartAttribute newAttrib = (ChartAttribute)ChartObjAttributes.Clone();
                        newAttrib.SetColor(ra.AlarmSymbolColor);
                        newAttrib.SetFillFlag(true);
                        newAttrib.SetFillColor(ra.AlarmSymbolColor);
                        if (ra.AlarmType == RTAlarm.LOW_VALUE_ALARM) {
                            symboltype = RTSymbol.RT_ARROW_RIGHT;
                        }
                        else if (ra.AlarmType == RTAlarm.HIGH_VALUE_ALARM) { 
                            symboltype = RTSymbol.RT_ARROW_LEFT;
                        } else if (ra.AlarmType == 3) {
                            symboltype = RTSymbol.RT_ARROW_LEFTRIGHT;
                        } else {
                            // bad type, skip over it.
                            continue;
                        }
                        symbol = new RTSymbol(ChartObjScale, symboltype, newAttrib);
                        // The symbol sits at the limit value on y, pinned to the right end of the
                        // x scale.
                        symbol.SetLocation(ChartObjScale.GetStop(PhysicalCoordinates.XAXIS), yp_value);
                        symbol.SetChartObjClipping(ChartObj.PLOT_AREA_CLIPPING);
                        alarmLimitSymbols.Add(symbol);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Draws one shaded band per alarm, between a limit and its neighbour or the axis end.
        /// Relies on the list being sorted so that neighbouring entries bound each band.
        /// </summary>
        private void AutoInitRTBarAlarmAreas(Graphics g2) {
            double plotStartpos = 0, plotStoppos = 0;
            if (alarmIndicatorMode == RT_ALARM_NONE) {
                return;
            }
            // For RTBarPlot types show the region taht is above or below the alarm limit value. 
            RTProcessVar pv = primaryPlot.GetRTProcessVar();
            pv.SortAlarmObjectsByValue();
            ArrayList alarmList = pv.AlarmList;
            bool horizInd = primaryPlot.BarOrient == ChartObj.HORIZ_DIR ||
                            primaryPlot.GetCoordinateSwap();
            for (int ix = 0; ix < alarmList.Count; ix++) {
                RTAlarm ra = (RTAlarm)alarmList[ix];

                if (ra != null) {
                    double val = ra.AlarmLimitValue;
                    Color alarmcolor = ra.AlarmSymbolColor;
                    // get a background alarm fill color with a lighter tint.
                    alarmcolor = Color.FromArgb(alarmColorBackgroundAlpha, alarmcolor.R, alarmcolor.G, alarmcolor.B);
                    ChartAttribute newAttrib = new ChartAttribute();
                    newAttrib.SetColor(ra.AlarmSymbolColor);
                    newAttrib.SetFillFlag(true);
                    newAttrib.SetFillColor(alarmcolor);
                    if (ra.AlarmType == RTAlarm.LOW_VALUE_ALARM) {

                        // A top alarm shades from the axis minimum, or from the previous band's
                        // end, up to its own limit. With limits 20 and 80 on axis 0..100, a top
                        // alarm at 20 shades 0..20.
                        if (ix == 0)
                            plotStartpos = primaryAxis.GetAxisMin();
                        else
                            plotStartpos = plotStoppos;
                        plotStoppos = val;
                    }
                    else if (ra.AlarmType == RTAlarm.HIGH_VALUE_ALARM) {
                        // A bottom alarm shades from its limit up to the next limit, or to the
                        // axis maximum if it is last. For example, a bottom alarm at 80 that is
                        // last shades 80..100.
                        plotStartpos = val;
                        if (ix == (alarmList.Count - 1))
                            plotStoppos = primaryAxis.GetAxisMax();
                        else {
                            // This reads the next entry without a null check, although the loop
                            // skips null entries only for the current one.
                            plotStoppos = ((RTAlarm)alarmList[ix + 1]).AlarmLimitValue;
                        }


                    } else {
                        // fill from previous alarm point to the next alarm point.
                        if (ix == 0) {
                            plotStartpos = primaryAxis.GetAxisMin();
                        } else {
                            plotStartpos = ((RTAlarm)alarmList[ix - 1]).AlarmLimitValue;
                        }
                        if (ix == alarmList.Count - 1)
                            plotStoppos = primaryAxis.GetAxisMax();
                        else
                            plotStoppos = ((RTAlarm)alarmList[ix + 1]).AlarmLimitValue;
                    }

                    ChartObjScale.SetCurrentAttributes(newAttrib);
                    Rectangle2D rect = new Rectangle2D();
                    if (horizInd) {
                        rect.SetFrameFromDiagonal(plotStartpos, ChartObjScale.ScaleStartY, plotStoppos,
                          ChartObjScale.ScaleStopY);
                    } else {
                        rect.SetFrameFromDiagonal(ChartObjScale.ScaleStartX, plotStartpos, ChartObjScale.ScaleStopX,
                          plotStoppos);

                    }
                    ChartObjScale.WRectangle(ThePath, rect.GetX(),
                    rect.GetY(), rect.GetWidth(), rect.GetHeight());
                    ((UserCoordinates)(ChartObjScale)).DrawFillPath(g2, ThePath);
                    // Resetting the shared path stops each band from being refilled together with
                    // every later band.
                    ThePath.Reset();
                }

            }
            return;
        }

        private void AutoInitRTBarAlarmLines(Graphics g2) {
            if (alarmIndicatorMode == RT_ALARM_NONE) {
                return;
            }
            // Draw a line at each alarm limit value. 
            RTProcessVar pv = primaryPlot.GetRTProcessVar();
            pv.SortAlarmObjectsByValue();
            ArrayList alarmList = pv.AlarmList;
            bool horizInd = primaryPlot.BarOrient == ChartObj.HORIZ_DIR ||
                            primaryPlot.GetCoordinateSwap();
            for (int ix = 0; ix < alarmList.Count; ix++) {
                RTAlarm ra = (RTAlarm)alarmList[ix];

                if (ra != null) {
                    Color alarmcolor = ra.AlarmSymbolColor;
                    // Cloned so that setting the line color and turning fill off never change the
                    // indicator's own attributes.
                    ChartAttribute newAttrib = (ChartAttribute)GetChartObjAttributes().Clone();
                    newAttrib.SetColor(alarmcolor);
                    newAttrib.SetFillFlag(false);
                    double val = ra.AlarmLimitValue;
                    ChartObjScale.SetCurrentAttributes(newAttrib);
                    if (horizInd) {
                        // The full-height line at the limit value runs from the y scale start to
                        // its stop.
                        ChartObjScale.WLineAbs(ThePath, val, ChartObjScale.ScaleStartY, val,
                        ChartObjScale.ScaleStopY);
                    } else {
                        ChartObjScale.WLineAbs(ThePath, ChartObjScale.ScaleStartX, val, ChartObjScale.ScaleStopX,
                          val);
                    }
                    ((UserCoordinates)(ChartObjScale)).DrawPath(g2, newAttrib.GetCurrentPen(), ThePath);
                    ThePath.Reset();
                }

            }
            return;
        }


        /// <summary>
        /// Creates a new RTAlarmIndictor using the specified <seealso cref="Axis"/> for mapping the 
        /// alarm indicators. The remaining parameters are initialized to default values and can be changed as needed.
        /// <para />
        /// Example <para />
        /// public Axis primaryXAxis = new abScatterXAxis(-1, 2);
        /// <para />
        /// public RTAlarmIndicator myIndicator = new RTAlarmIndicator(primaryXAxis, myPlot);
        /// </summary>
        /// <param name="sourceaxis">The Axis used to convert from the scale coordinates (x,y) to physical device coordinates.
        ///                       This axis should be the one containing the plot.</param>
        /// <param name="rtplot">The RTPlot associated with the alarm region</param>
        public RTAlarmIndicator(Axis sourceaxis, RTPlot rtplot) {
            InitDefaults();
            primaryAxis = sourceaxis;
            // The indicator draws in the axis's own scale, so limit values map exactly where the
            // plot draws.
            SetChartObjScale(sourceaxis.GetChartObjScale());
            primaryPlot = rtplot;
        }

        /// <summary>
        ///  Initialization method, sets the axis and the plot whose alarm list is indicated.
        /// </summary>
        /// <param name="sourceaxis">the Axis that will be used to draw the object.</param>
        /// <param name="rtplot">the RTPlot to associate with.</param>
        public void InitRTAlarmIndicator(Axis sourceaxis, RTPlot rtplot) {
            primaryAxis = sourceaxis;
            SetChartObjScale(sourceaxis.GetChartObjScale());
            primaryPlot = rtplot;
        }

        /// <summary>
        /// Creates a new RTAlarmIndictor using the specified <seealso cref="PhysicalCoordinates"/>. The remaining
        /// parameters are initialized to default values and can be changed as needed.
        /// <para />
        /// Example
        /// <para />
        /// public RTAlarmIndicator myIndicator = new RTAlarmIndicator(myxaxis.GetScale(), myPlot)
        /// </summary>
        /// <param name="transform">PhysicalCoordinates used to draw the object. This should be the PhysicalCoordinates 
        /// that the plot is using to draw.</param>
        /// <param name="rtplot">The RTPlot associated with the alarm region</param>
        public RTAlarmIndicator(PhysicalCoordinates transform, RTPlot rtplot) {
            // No axis is set here, so the axis defaults to a new LinearAxis. Background bands then
            // take their open-ended limits from that default axis.
            InitDefaults();
            SetChartObjScale(transform);
            primaryPlot = rtplot;
        }

        /// <summary>
        /// Initialization method, sets the coordinates and the plot whose alarm list is indicated.
        /// </summary>
        /// <param name="transform">The drawing surface.</param>
        /// <param name="rtplot">the RTPlot to associate with.</param>
        public void InitRTAlarmIndicator(PhysicalCoordinates transform, RTPlot rtplot) {
            SetChartObjScale(transform);
            primaryPlot = rtplot;
        }

        private void DrawAlarmIndicators(Graphics g2) {
            // Look in the associated RTProcessVar, find out what the limit values are and display accordingly.
            switch (alarmIndicatorMode) {
                // RT_ALARM_NONE leaves the cached symbols untouched, so AlarmLimitSymbols can
                // still hold the last list that was built.
                case RT_ALARM_NONE: {
                        return;
                    }
                case RT_ALARM_SYMBOLS: {
                        AutoInitRTAlarmSymbols();
                        for (int ix = 0; ix < alarmLimitSymbols.Count; ix++) {
                            RTSymbol sym = (RTSymbol)alarmLimitSymbols[ix];
                            // The current resize multiplier is applied just before drawing,
                            // because the symbols are recreated each time.
                            sym.SetResizeMultiplier(ResizeMultiplier);
                            sym.Draw(g2);
                        }
                        return;
                    }
                case RT_ALARM_BARLINE: {
                        AutoInitRTBarAlarmLines(g2);
                        return;
                    }
                case RT_ALARM_BACKGROUND: {
                        AutoInitRTBarAlarmAreas(g2);
                        return;
                    }
                default: {
                        return;
                    }
            };


        }



        /// <summary>
        /// The method to draw this RTAlarmIndicator on the specified surface.
        /// </summary>
        /// <param name="g2"> The Graphics context used to draw the alarm region.</param>
        public override void Draw(Graphics g2) {
            if (GetChartObjEnable() != ChartObj.ENABLE) {
                return;
            }
            // This calls the base check, not the override, though the override only forwards to
            // it.
            int errorno = base.ErrorCheck(ChartObj.NO_ERROR);
            if (errorno != ChartObj.NO_ERROR) {
                return;
            }
            // PrePlot must run before any drawing so that the scale and clipping are ready.
            PrePlot(g2);
            DrawAlarmIndicators(g2);
        }

        /// <summary>
        /// Alarm indicators are not intended to be used interactively and so will always return false for the 
        /// checkintersection method.
        /// </summary>
        /// <param name="testpoint">the test point used to determine if the graph object was selected by the user.</param>
        /// <param name="np">the nearest point in this graph object to the test point (if the test intersected). If the
        /// test did not intersect then this parameter is undefined.</param> <returns>boolean indicating whether the
        /// test point intersected the graph object</returns>
        public override Boolean CheckIntersection(Point2D testpoint, NearestPointData np) {
            // Never selectable: hit testing always reports a miss.
            return false;
        }

        /// <summary>
        /// Get/Set the alarm indicator mode.
        /// <para />
        /// RT_ALARM_NONE = 0 - none of the alarm indicators should be displayed RT_ALARM_SYMBOLS = 1 - arrows and symbols are shown
        /// <para />
        /// RT_ALARM_BARLINE = 2 - bar/lines are just shown (no shaded areas) RT_ALARM_BACKGROUND = 3 - shows shaded areas where
        /// the alarm has been violated
        /// </summary>
        public int AlarmIndicatorMode {
            get { return alarmIndicatorMode; }
            set { alarmIndicatorMode = value; }
        }

        /// <summary>
        /// The size of the alarm symbols used within the AlarmIndicator.
        /// </summary>
        public double SymbolSize {
            get { return ChartObjAttributes.SymbolSize; }
            set { ChartObjAttributes.SymbolSize = value; }
        }

        public int AlarmColorBackgroundAlpha {
            get { return alarmColorBackgroundAlpha; }
            set { alarmColorBackgroundAlpha = value; }
        }

        /// <summary> 
        /// The primary axis associated with the RTAlarmIndicator.
        /// </summary>
        public Axis PrimaryAxis {
            get { return primaryAxis; }
            set { primaryAxis = value; }
        }

        /// <summary>
        /// The RTPlot whose process variable provides the alarms of the RTAlarmIndicator.
        /// </summary>
        public RTPlot PrimaryPlot {
            get { return primaryPlot; }
            set { primaryPlot = value; }
        }

        /// <summary>
        /// A live reference to the internal list. It is refilled on each symbol-mode draw, so
        /// callers should not keep its contents.
        /// </summary>
        public ArrayList AlarmLimitSymbols {
            get { return alarmLimitSymbols; }
        }
    }


}
