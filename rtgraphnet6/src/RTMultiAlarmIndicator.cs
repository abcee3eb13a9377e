/***************************************************************************/
// This class draws alarm levels and rectangles for RTProcessVar alarms.
/***************************************************************************/


using System;
using System.Collections;
using System.Drawing;
using com.ixnerel.chart2dnet6;


namespace com.ixnerel.rtgraphnet6
{
   

    #region Alarm Indicator classes for 2D plot shapes with value axes drawn along axis edges

    /// <summary>
    /// This class manages the drawing and updating of RTAlarm user defined alarm levels and
    /// bounding rectangles.  The user can define "Warning", "Fault", "Normal" alarms levels
    /// for each channel.  They can be drawn either as lines, filled rectangles or with symbols.
    /// </summary>

    public class RTMultiAlarmIndicator : GraphObj
    {
        Axis primaryAxis;
        RTMultiValueIndicator multiBarPlot;
        /// <summary>
        /// Checks to see if values in object are within proper ranges.
        /// </summary>
        /// <param name="nerror">Integer valu passed to be combined with the error signal that is returned (to be passed back out later).</param>
        /// <returns>Error Status = nerror | error value.</returns>
        public override int ErrorCheck(int nerror)
        {
            // Check for base chart object errors.
            return (base.ErrorCheck(nerror));
        }
        private void InitDefaults()
        {
            ChartObjType = 5210;

        }

        /// <summary>
        /// The capacity of 4 is only a starting size. The list grows with the number of alarms.
        /// </summary>
        ArrayList alarmLimitSymbols = new ArrayList(4);
        int alarmColorBackgroundAlpha = 127;
        int alarmDisplayMode = RTALARM_DRAW_ALL_CHANNELS;
        int alarmIndicatorMode = RTALARM_USE_SYMBOLS;
        /// <summary>
        /// AlarmDisplayMode values, and AlarmIndicatorMode values.
        /// </summary>
        public const int RTALARM_SINGLE_CHANNEL = 0;
        public const int RTALARM_DRAW_ALL_CHANNELS = 1;
        public const int RTALARM_USE_NO_INDICATOR = 0;
        public const int RTALARM_USE_SYMBOLS = 1;
        public const int RTALARM_USE_LINES = 2;
        public const int RTALARM_USE_FILLED_BOX = 3;

        /// <summary>
        /// Initializes a new instance of the RTMultiAlarmIndicator class.
        /// </summary>
        public RTMultiAlarmIndicator()
        {
            InitDefaults();
        }

        /// <summary>
        /// Copy the properties of the source object into the current instance.
        /// </summary>
        /// <param name="source">Source RTAlarmIndicator object.</param>
        public void Copy(RTMultiAlarmIndicator source)
        {
            if (source != null)
            {
                // The axis and the indicator are shared by reference, not duplicated. The symbol
                // list is not copied because it is rebuilt on every draw.
                primaryAxis = source.primaryAxis;
                multiBarPlot = source.multiBarPlot;
                alarmColorBackgroundAlpha = source.alarmColorBackgroundAlpha;
                alarmDisplayMode = source.alarmDisplayMode;
                alarmIndicatorMode = source.alarmIndicatorMode;
                // The base properties are copied after the fields of this class.
                base.Copy(source);
            }
        }

        /// <summary>
        /// Returns a new instance of this object that is a copy of the
        /// original object.
        /// </summary>
        /// <returns>A copy of the object.</returns>
        public override Object Clone()
        {
            RTMultiAlarmIndicator newobj  = new RTMultiAlarmIndicator();
            newobj.Copy(this);
            return newobj;
        }

        void AutoInitRTAlarmSymbols()
        {
            RTAlarm alarmObj;
            RTSymbol alarmsym = null;

            // The symbols are rebuilt on every draw. Clearing first stops them from accumulating
            // across redraws.
            alarmLimitSymbols.Clear();

            RTProcessVar process = multiBarPlot.GetRTProcessVar(multiBarPlot.PrimaryChannel);  // get current process and color
            // The list is sorted before it is read on every redraw. This keeps the neighbour
            // lookups used for bands in value order even if alarms were added or changed since the
            // last draw.
            process.SortAlarmObjectsByValue();
            ArrayList alarmlist = process.AlarmList;
            // get the number of symbols to be displayed
            for (int i = 0; i < alarmlist.Count; i++)
            {
                alarmObj = (RTAlarm)alarmlist[i];           //  symbolized alarm returns null

                if (alarmObj != null)
                {
                    if (multiBarPlot.BarOrient == 0)   // Horizontal orientation
                    {
                        int symIdentifier = 0;
                        double xPos = alarmObj.AlarmLimitValue;
                        ChartAttribute alarmatts = new ChartAttribute();
                        alarmatts.SetColor(alarmObj.AlarmSymbolColor);
                        alarmatts.SetFillFlag(true);
                        alarmatts.SetFillColor(alarmObj.AlarmSymbolColor);

                        // Only alarm types 1, 2 and 3 get a symbol. Any other type reaches
                        // continue and adds nothing to the list.
                        if (alarmObj.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                        {
                            symIdentifier = RTSymbol.RT_ARROW_UP;
                        }
                        else
                        if (alarmObj.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                        {
                            symIdentifier = RTSymbol.RT_ARROW_DOWN;
                        }
                        else
                        if (alarmObj.AlarmType == 3)
                        {
                            symIdentifier = RTSymbol.RT_ARROW_UPDOWN;
                        }
                        else
                        {
                            symIdentifier = 0;
                            continue;
                        }
                        alarmsym = new RTSymbol(ChartObjScale, symIdentifier, alarmatts);
                        // In single-channel mode the symbol is pinned at the limit value along the
                        // top edge of the scale, not beside any particular bar.
                        alarmsym.SetLocation(xPos, ChartObjScale.GetStop(1));
                        // Clipping keeps a symbol whose limit lies outside the axis range from
                        // being drawn outside the plot area.
                        alarmsym.SetChartObjClipping(1);
                        alarmLimitSymbols.Add(alarmsym);
                    }

                    else   //vertical orientation
                    {
                        int symIdentifier = 0;
                        double yPos = alarmObj.AlarmLimitValue;
                        ChartAttribute alarmatts = new ChartAttribute();
                        alarmatts.SetColor(alarmObj.AlarmSymbolColor);
                        alarmatts.SetFillFlag(true);
                        alarmatts.SetFillColor(alarmObj.AlarmSymbolColor);

                        if (alarmObj.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                        {
                            symIdentifier = RTSymbol.RT_ARROW_RIGHT;
                        }
                        else
                            if (alarmObj.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                        {
                            symIdentifier = RTSymbol.RT_ARROW_LEFT;
                        }
                        else
                            if (alarmObj.AlarmType == 3)
                        {
                            symIdentifier = RTSymbol.RT_ARROW_LEFTRIGHT;
                        }
                        else
                        {
                            symIdentifier = 0;
                            continue;
                        }
                        alarmsym = new RTSymbol(ChartObjScale, symIdentifier, alarmatts);
                        // In vertical orientation the symbol is pinned at the right edge of the
                        // scale, at the limit value.
                        alarmsym.SetLocation(ChartObjScale.GetStop(0), yPos);
                        alarmsym.SetChartObjClipping(1);
                        alarmLimitSymbols.Add(alarmsym);
                    }   // End vertical orientation code
                }
            }
        }

        void AutoInitAllRTAlarmSymbols()
        {
            RTAlarm alarmObj;
            double xPos = 0;
            double yPos = 0;
            RTSymbol alarmsym = null;
            // The list is cleared once before the channel loop, so it ends up holding the symbols
            // of all channels together.
            alarmLimitSymbols.Clear();                      // gets rid of any previously added symbols

            ArrayList alarmlist = null;
            for (int k = 0; k < multiBarPlot.NumChannels; k++)
            {
                RTProcessVar process = multiBarPlot.GetRTProcessVar(k);  // get current process and color
                process.SortAlarmObjectsByValue();
                alarmlist = process.AlarmList;

                // get the number of symbols to be displayed
                for (int i = 0; i < alarmlist.Count; i++)
                {
                    alarmObj = (RTAlarm)alarmlist[i];           //  symbolized alarm returns null
                    if (alarmObj != null)
                    {
                        if (multiBarPlot.BarOrient == 0)   // Horizontal orientation
                        {
                            int symIdentifier = 0;
                            xPos = alarmObj.AlarmLimitValue;
                            ChartAttribute alarmatts = new ChartAttribute();
                            alarmatts.SetColor(alarmObj.AlarmSymbolColor);
                            alarmatts.SetFillFlag(true);
                            alarmatts.SetFillColor(alarmObj.AlarmSymbolColor);

                            if (alarmObj.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                            {
                                symIdentifier = RTSymbol.RT_ARROW_UP;
                            }
                            else
                           if (alarmObj.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                            {
                                symIdentifier = RTSymbol.RT_ARROW_DOWN;
                            }
                            else
                           if (alarmObj.AlarmType == 3)
                            {
                                symIdentifier = RTSymbol.RT_ARROW_UPDOWN;
                            }
                            else
                            {
                                symIdentifier = 0;
                                continue;
                            }
                            alarmsym = new RTSymbol(ChartObjScale, symIdentifier, alarmatts);
                            // The symbol sits at the far edge of channel k's bar, with the bar
                            // centred in its slot of width BarSpacing. For example, BarWidth 4 and
                            // BarSpacing 10 give 4 + 3 + 10k, so channel 0 is at 7 and its bar
                            // spans 3 to 7 inside the slot 0 to 10.
                            yPos = multiBarPlot.BarWidth + (multiBarPlot.BarSpacing - multiBarPlot.BarWidth) / 2 + k * multiBarPlot.BarSpacing;
                            alarmsym.SetLocation(xPos, yPos);   // initial plot symbol just draw along value axis

                            alarmsym.SetChartObjClipping(1);
                            alarmLimitSymbols.Add(alarmsym);
                        }

                        else   // vertical orientation
                        {
                            int symIdentifier = 0;
                            yPos = alarmObj.AlarmLimitValue;
                            ChartAttribute alarmatts = new ChartAttribute();
                            alarmatts.SetColor(alarmObj.AlarmSymbolColor);
                            alarmatts.SetFillFlag(true);
                            alarmatts.SetFillColor(alarmObj.AlarmSymbolColor);

                            if (alarmObj.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                            {
                                symIdentifier = RTSymbol.RT_ARROW_RIGHT;
                            }
                            else
                                if (alarmObj.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                            {
                                symIdentifier = RTSymbol.RT_ARROW_LEFT;
                            }
                            else
                                if (alarmObj.AlarmType == 3)
                            {
                                symIdentifier = RTSymbol.RT_ARROW_LEFTRIGHT;
                            }
                            else
                            {
                                symIdentifier = 0;
                                continue;
                            }
                            alarmsym = new RTSymbol(ChartObjScale, symIdentifier, alarmatts);
                            // This uses the same slot arithmetic as the horizontal case, on the x
                            // axis. With BarWidth 4 and BarSpacing 10, channel 2 is at 4 + 3 + 20
                            // = 27.
                            xPos = multiBarPlot.BarWidth + (multiBarPlot.BarSpacing - multiBarPlot.BarWidth)/ 2 + k * multiBarPlot.BarSpacing;
                            alarmsym.SetLocation(xPos, yPos);
                            alarmsym.SetChartObjClipping(1);
                            alarmLimitSymbols.Add(alarmsym);
                        }   // End vertical orientation code
                    }
                }
            }

        }




        /// <summary>
        /// Initializes a new instance of the RTMultiAlarmIndicator class.
        /// </summary>
        /// <param name="sourceaxis">Primary axis.</param>
        /// <param name="multibar">Data channel object.</param>
        public RTMultiAlarmIndicator(Axis sourceaxis, RTMultiValueIndicator multibar)
        {
            InitDefaults();
            primaryAxis = sourceaxis;
            // All limit values and bar positions are in the world units of this axis's scale.
            SetChartObjScale(sourceaxis.GetChartObjScale());
            multiBarPlot = multibar;
        }

        /// <summary>
        /// Calculate plot coordinates representing alarm limit area for the current process.  For usage with RTMultiValueIndicator plots. 
        /// </summary>
        /// <param name="g2">Graphics object used to draw plot into a memory buffer.</param>
        void AutoInitRTBarAlarmAreas(Graphics g2)
        {
            RTAlarm alarmObj;
            Color color = System.Drawing.Color.Green;
            double alarmstart = 0, alarmstop = 0; ;
            double graphMin = primaryAxis.GetAxisMin(), graphMax = primaryAxis.GetAxisMax(); 

            if (alarmIndicatorMode == RTALARM_USE_NO_INDICATOR)
                return;

            RTProcessVar process = multiBarPlot.GetRTProcessVar(multiBarPlot.PrimaryChannel);  // get current process and color
            // The sort must come before the loop, because the band start and stop values are taken
            // from adjacent entries.
            process.SortAlarmObjectsByValue();
            ArrayList alarmlist = process.AlarmList;
            // get the number of symbols to be displayed
            for (int i = 0; i < alarmlist.Count; i++)
            {
                alarmObj = (RTAlarm)alarmlist[i];           //  symbolized alarm returns null

                if (alarmObj != null)
                {
                    double limitVal = alarmObj.AlarmLimitValue;
                    color = alarmObj.AlarmSymbolColor;
                    // The band keeps the alarm's RGB and replaces its alpha. The default 127 of
                    // 255 is about half opacity, so the bars stay visible through the fill.
                    color = Color.FromArgb(alarmColorBackgroundAlpha, color.R, color.G, color.B); // fade color to 50% opacity

                    ChartAttribute newatts = new ChartAttribute();
                    // The outline uses the alarm colour unchanged. Only the fill is made
                    // translucent.
                    newatts.SetColor(alarmObj.AlarmSymbolColor);
                    newatts.SetFillFlag(true);
                    newatts.SetFillColor(color);


                    // Bands depend on neighbouring limits, so the list must already be ordered by
                    // limit value. A type 1 band runs from the previous band's stop, or the axis
                    // minimum for the first entry, up to this limit. With limits 10 and 20 both of
                    // type 1 and an axis minimum of 0, the bands are 0 to 10 and then 10 to 20.
                    if (alarmObj.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                    {
                        if (i == 0)
                            alarmstart = graphMin;
                        else
                            alarmstart = alarmstop;

                        alarmstop = limitVal;
                    }
                    else
                        if (alarmObj.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                    {
                        alarmstart = limitVal;
                        if (i == alarmlist.Count - 1)
                            alarmstop = graphMax;
                        else
                            alarmstop = ((RTAlarm)alarmlist[i + 1]).AlarmLimitValue;
                    }
                    else

                    {
                        if (i == 0)
                            alarmstart = graphMin;
                        else
                            alarmstart = ((RTAlarm)alarmlist[i - 1]).AlarmLimitValue;

                        if (i == alarmlist.Count - 1)
                            alarmstop = graphMax;
                        else
                            alarmstop =  ((RTAlarm)alarmlist[i +1]).AlarmLimitValue;
                    }

                    ChartObjScale.SetCurrentAttributes(newatts);

                    Rectangle2D alarmRegion = new Rectangle2D();
                    if (multiBarPlot.BarOrient == 0)
                    {
                        // functions to set single alarm rectangle
                        alarmRegion.SetFrameFromDiagonal(alarmstart, ChartObjScale.ScaleStartY, alarmstop, ChartObjScale.ScaleStopY);
                    }
                    else
                    {
                        alarmRegion.SetFrameFromDiagonal(ChartObjScale.ScaleStartX,alarmstart, ChartObjScale.ScaleStopX, alarmstop);
                    }
                    ChartObjScale.WRectangle(ThePath, alarmRegion.GetX(), alarmRegion.GetY(), alarmRegion.GetWidth(), alarmRegion.GetHeight());
                    ChartObjScale.SetClippingArea(2);
                    ChartObjScale.DrawFillPath(g2, ThePath);
                    // The shared path is reset after each fill. Otherwise the next rectangle would
                    // be drawn together with all earlier ones.
                    ThePath.Reset();
                }
            }

        }
        /// <summary>
        /// Calculate plot coordinates representing alarm limit areas for all current processes.   For usage with RTMultiValueIndicator plots.
        /// </summary>
        /// <param name="g2">Graphics object used to draw plot into a memory buffer.</param>
        void AutoInitAllRTAlarmAreas(Graphics g2)
        {
            RTAlarm alarmObj;
            Color color = System.Drawing.Color.Green;
            double alarmstart = 0, alarmstop = 0; ;
            double graphMin = primaryAxis.GetAxisMin(), graphMax = primaryAxis.GetAxisMax();
            double xPos = 0;
            double yPos = 0;
            if (alarmIndicatorMode == RTALARM_USE_NO_INDICATOR)
                return;

            ArrayList alarmlist = null;
            for (int k = 0; k < multiBarPlot.NumChannels; k++)
            {
 
                RTProcessVar process = multiBarPlot.GetRTProcessVar(k);  // get current process and color
                process.SortAlarmObjectsByValue();
                alarmlist = process.AlarmList;
                // get the number of symbols to be displayed
                for (int i = 0; i < alarmlist.Count; i++)
                {
                    alarmObj = (RTAlarm)alarmlist[i];           //  symbolized alarm returns null

                    if (alarmObj != null)
                    {
                        double limitVal = alarmObj.AlarmLimitValue;
                        color = alarmObj.AlarmSymbolColor;
                        color = Color.FromArgb(alarmColorBackgroundAlpha, color.R, color.G, color.B); // fade color to 50% opacity

                        ChartAttribute newatts = new ChartAttribute();
                        newatts.SetColor(alarmObj.AlarmSymbolColor);
                        newatts.SetFillFlag(true);
                        newatts.SetFillColor(color);

                        // This uses the same banding rules as the single-channel version. Here
                        // every type other than 1 and 2 is treated as the between-neighbours case.
                        if (alarmObj.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                        {
                            if (i == 0)
                                alarmstart = graphMin;
                            else
                                alarmstart = alarmstop;

                            alarmstop = limitVal;
                        }
                        else
                            if (alarmObj.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                        {
                            alarmstart = limitVal;
                            if (i == alarmlist.Count - 1)
                                alarmstop = graphMax;
                            else
                                alarmstop = ((RTAlarm)alarmlist[i + 1]).AlarmLimitValue;
                        }
                        else
                        {
                            if (i == 0)
                                alarmstart = graphMin;
                            else
                                alarmstart = ((RTAlarm)alarmlist[i - 1]).AlarmLimitValue;

                            if (i == alarmlist.Count - 1)
                                alarmstop = graphMax;
                            else
                                alarmstop =  ((RTAlarm)alarmlist[i +1 ]).AlarmLimitValue;

                        }

                        ChartObjScale.SetCurrentAttributes(newatts);

                        Rectangle2D alarmRegion = new Rectangle2D();
                        if (multiBarPlot.BarOrient == 0)
                        {
                            // Each channel's band covers its whole slot, k * BarSpacing up to the
                            // next slot boundary, and is not narrowed to the bar width. With
                            // BarSpacing 10, channel 1 spans 10 to 20.
                            yPos = k * multiBarPlot.BarSpacing;
                            // functions to set single alarm rectangle
                            alarmRegion.SetFrameFromDiagonal(alarmstart, yPos, alarmstop, yPos +  multiBarPlot.BarSpacing);
                        }
                        else
                        {
                            xPos = k * multiBarPlot.BarSpacing;
                            alarmRegion.SetFrameFromDiagonal(xPos, alarmstart, xPos + multiBarPlot.BarSpacing, alarmstop);
                        }
                        ChartObjScale.SetClippingArea(2);
                        ChartObjScale.WRectangle(ThePath, alarmRegion.GetX(), alarmRegion.GetY(), alarmRegion.GetWidth(), alarmRegion.GetHeight());
                        ChartObjScale.DrawFillPath(g2,ThePath);
                        ThePath.Reset();

                    }
                }
            }
        }

        void AutoInitRTBarAlarmLines(Graphics g2)
        {
            RTAlarm alarmObj;
            Color color = Color.Green;

            if (alarmIndicatorMode == RTALARM_USE_NO_INDICATOR)
                return;

            RTProcessVar process = multiBarPlot.GetRTProcessVar(multiBarPlot.PrimaryChannel);  // get current process and color
            process.SortAlarmObjectsByValue();
            ArrayList alarmlist = process.AlarmList;
            for (int i = 0; i < alarmlist.Count; i++)
            {
                alarmObj = (RTAlarm)alarmlist[i];           //  symbolized alarm returns null

                if (alarmObj != null)
                {
                    color = alarmObj.AlarmSymbolColor;
                    ChartAttribute newatts;
                    // A clone of the object's attributes is taken so the line keeps the object's
                    // pen settings. Changing its colour then leaves the object's own attributes
                    // untouched.
                    newatts = (ChartAttribute)GetChartObjAttributes().Clone();      // get ChartObjAttribute of parent object
                    newatts.SetColor(color);
                    newatts.SetFillFlag(false);
                    double limitVal = alarmObj.AlarmLimitValue;
                    ChartObjScale.SetCurrentAttributes(newatts);
                    if (multiBarPlot.BarOrient == 0)
                    {
                        // In horizontal orientation, limits are vertical lines crossing the full
                        // height of the scale.
                        ChartObjScale.WLineAbs(ThePath, limitVal, ChartObjScale.ScaleStartY, limitVal, ChartObjScale.ScaleStopY);
                    }
                    else
                        ChartObjScale.WLineAbs(ThePath, ChartObjScale.ScaleStartX,limitVal,  ChartObjScale.ScaleStopX, limitVal);
                    ChartObjScale.SetClippingArea(2);
                    ChartObjScale.DrawPath(g2, newatts.GetCurrentPen(), ThePath);
                    // The path is reset so that each limit line is stroked on its own.
                    ThePath.Reset();
                }
            }
        }

        /// <summary>
        /// Calculate plot coordinates representing alarm limit lines for all current processes.   For usage with RTMultiValueIndicator plots.
        /// </summary>
        /// <param name="g2">Graphics object used to draw plot into a memory buffer.</param>
        void AutoInitAllRTAlarmLines(Graphics g2)
        {
            RTAlarm alarmObj;
            double xPos = 0;
            double yPos = 0;
            // This clears the symbol list even though this method draws lines, so symbols from an
            // earlier symbol mode are not kept.
            alarmLimitSymbols.Clear();                      // gets rid of any previously added symbols
            Color color = Color.Green;

            ArrayList alarmlist = null;
            for (int k = 0; k < multiBarPlot.NumChannels; k++)
            {

                RTProcessVar process = multiBarPlot.GetRTProcessVar(k);  // get current process and color
                process.SortAlarmObjectsByValue();
                alarmlist = process.AlarmList;
                // get the number of symbols to be displayed
                for (int i = 0; i < alarmlist.Count; i++)
                {
                    alarmObj = (RTAlarm)alarmlist[i];           //  symbolized alarm returns null
                    if (alarmObj != null)
                    {
                        double limitVal = alarmObj.AlarmLimitValue;
                        color = alarmObj.AlarmSymbolColor;
                        ChartAttribute newatts = new ChartAttribute();
                        newatts = (ChartAttribute)GetChartObjAttributes().Clone();      // get ChartObjAttribute of parent object
                        newatts.SetColor(color);
                        newatts.SetFillFlag(false);
                        if (multiBarPlot.BarOrient == 0)
                        {
                            // yPos is the bar's far edge, found as for the symbols. The line runs
                            // back by BarWidth to the near edge, so it covers only the bar. With
                            // BarWidth 4 and BarSpacing 10, channel 0 runs from 7 to 3.
                            yPos = multiBarPlot.BarWidth + (multiBarPlot.BarSpacing - multiBarPlot.BarWidth)/2 + k * multiBarPlot.BarSpacing;
                            ChartObjScale.WLineAbs(ThePath, limitVal, yPos, limitVal, yPos - multiBarPlot.BarWidth);
                        }
                        else
                        {
                            // This uses the same bar-edge arithmetic on the x axis. The line spans
                            // exactly the bar's width at the limit value.
                            xPos = multiBarPlot.BarWidth + (multiBarPlot.BarSpacing - multiBarPlot.BarWidth)/2 + k * multiBarPlot.BarSpacing;
                            ChartObjScale.WLineAbs(ThePath, xPos, limitVal, xPos - multiBarPlot.BarWidth, limitVal);
                        }
                        ChartObjScale.SetClippingArea(2);
                        ChartObjScale.DrawPath(g2, newatts.GetCurrentPen(), ThePath);
                        ThePath.Reset();
                    }
                }
            }
        }



        void DrawAlarmIndicators(Graphics g2)
        {
             switch (alarmIndicatorMode)
            {
                case RTALARM_USE_NO_INDICATOR:
                    return;
                case RTALARM_USE_SYMBOLS:
                    // The symbol list is refilled only for the two display modes named here. Any
                    // other value draws whatever the list already holds.
                    if (alarmDisplayMode == RTALARM_DRAW_ALL_CHANNELS)
                        AutoInitAllRTAlarmSymbols();                // function to update alarm level symbol values for all channels
                    else
                    if (alarmDisplayMode == RTALARM_SINGLE_CHANNEL)
                        AutoInitRTAlarmSymbols();               // function to update alarm level symbols

                    for (int i = 0; i < alarmLimitSymbols.Count; i++)
                    {
                        RTSymbol sym = (RTSymbol)alarmLimitSymbols[i];     // get each plot symbol
                        // The object's resize multiplier is passed on so symbols scale along with
                        // the rest of the chart.
                        sym.SetResizeMultiplier(ResizeMultiplier);
                        sym.Draw(g2);                       // draw each symbol

                    }
                    return;
                case RTALARM_USE_LINES:
                    if (alarmDisplayMode == RTALARM_DRAW_ALL_CHANNELS)
                        AutoInitAllRTAlarmLines(g2);           // function to draw alarm levels lines for all channel
                    else
                        AutoInitRTBarAlarmLines(g2);               // function to draw alarm level lines
                    return;
                case RTALARM_USE_FILLED_BOX:
                    if (alarmDisplayMode == RTALARM_DRAW_ALL_CHANNELS)
                        AutoInitAllRTAlarmAreas(g2); // function to draw multiple rectangles for all channels representing alarms
                    else
                    { AutoInitRTBarAlarmAreas(g2);       // function to draw multiple rectangles representing alarms
                    }
                    return;
            }
        }

        /// <summary>
        /// Draws plot onto screen
        /// </summary>
        /// <param name="g2">Graphics object.</param>
        override public void Draw(Graphics g2)
        {
             // Nothing is drawn unless the object is enabled, and nothing is drawn when the error
             // check reports a problem.
             if (GetChartObjEnable() != ChartObj.ON) return;  // true = object is drawn, false - it isn't

            if (ErrorCheck(0) != ChartObj.NO_ERROR) return;

            // PrePlot runs before any indicator drawing, which uses the chart scale and path.
            PrePlot(g2);
            DrawAlarmIndicators(g2);
        }

        /// <summary>
        /// Checks to see if a screen point represents a selection of a object. For example mouse selection of an object.
        /// </summary>
        /// <param name="testpoint">Location to be tested, generally a mouse location in SCREEN coordinates</param>
        /// <param name="np">pointer to NearestPointData object containing information about which point in which data set was 'hit'.</param>
        /// <returns>True if a hit occured, false if the point does not intersect the object</returns>
        public override bool CheckIntersection(com.ixnerel.chart2dnet6.Point2D testpoint, com.ixnerel.chart2dnet6.NearestPointData np)
        {
            // The indicator is never reported as hit, so it cannot be selected with the mouse.
            return (false);
        }

        public int AlarmDisplayMode { get { return (alarmDisplayMode); } set { alarmDisplayMode = value; } }
        public int AlarmIndicatorMode { get { return (alarmIndicatorMode); } set { alarmIndicatorMode = value; } }
        /// <summary>
        /// The value becomes the alpha channel in Color.FromArgb, which throws ArgumentException
        /// outside 0 to 255.
        /// </summary>
        public int AlarmColorBackgroundAlpha { get { return (alarmColorBackgroundAlpha); } set { alarmColorBackgroundAlpha = value; } }
        
    }
        #endregion
    }
