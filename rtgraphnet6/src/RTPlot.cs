using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing;
using com.ixnerel.chart2dnet6;
using Color = System.Drawing.Color;
using Graphics = System.Drawing.Graphics;

namespace com.ixnerel.rtgraphnet6 
{
    public abstract class RTPlot:ChartPlot
    {
        internal int primaryChannel = 0;
        internal int numChannels = 0;
        /// <summary>
        /// AlarmIndicatorColorMode values: alarms recolour nothing, the text, or the fill.
        /// </summary>
        public const int COLOR_INDICATOR_NONE = 0;
        public const int COLOR_INDICATOR_TEXT = 1;
        public const int COLOR_INDICATOR_FILL = 2;
/// <summary>
/// Gets the current process measurement for the 'primary' process variable (real-time data channel).
/// </summary>
/// <returns>The real-time data channel being monitored by this chart.</returns>
public abstract RTProcessVar GetRTProcessVar();
/// <summary>
/// Gets the current process measurement for the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <returns></returns>
public abstract RTProcessVar GetRTProcessVar(int channel);

		/// <summary>
		/// Static field initializers run in textual order, so InitDLLList reads trialVersion before
		/// trialVersion's own initializer runs and always sees the default false.
		/// </summary>
		internal static bool initDllListFlag = InitDLLList();
		private static bool trialVersion = false;

		private static bool InitDLLList()
		{
			if (trialVersion)
				com.ixnerel.chart2dnet6.ChartView.AddDLL(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			return true;
		}
/// <summary>
/// RT Plot object. Base class for all real-time data charts. This class should not be instantiated
/// </summary>
public RTPlot()
{
    InitDefaults();
}


		private void InitDefaults()
		{
			ChartObjType = 5110;
			ChartObjClipping = 1;
		}
/// <summary>
/// Checks various object parameters to ensure that they are valid for later processing and display. 
/// </summary>
/// <param name="nerror">Error code</param>
/// <returns>Error code. Zero for no error.</returns>
public override int ErrorCheck(int nerror) {
    return base.ErrorCheck(nerror);
}
/// <summary>
/// Method to copy a source object into a target object, can be used in place of Object.Clone().
/// </summary>
/// <param name="source">Object to be copied from</param>
public void Copy(RTPlot source)
{
    if (source != null)
    {
        base.Copy((ChartPlot)source);
        this.barSpacing = source.barSpacing;
        this.primaryChannel = source.primaryChannel;
        this.numChannels = source.numChannels;
        // ArrayList.Clone is shallow. The copy gets its own list but shares the same RTPanelMeter
        // objects, and their RTPlotObj still refers to the source plot. When the source list is
        // null, this plot keeps its existing list.
        if (source.panelMeterList != null)
            this.panelMeterList = (ArrayList)source.panelMeterList.Clone();
    }
}
/// <summary>
/// Gets the current process measurement for the specified process variable (real-time data channel). (Depricated, used for backward compatibility.)
/// </summary>
/// <param name="channel"></param>
/// <returns></returns>
public double GetCurrentProcessValue(int channel)
{
    // Returns 0 when the channel has no process variable, which callers cannot tell apart from a
    // measured 0.
    double value = 0;
    RTProcessVar rtvar = GetRTProcessVar(channel);
    if (rtvar != null)
        value = rtvar.CurrentValue;
    return value;
}

/// <summary>
/// Gets the current process measurement for the 'primary' process variable (real-time data channel). (Depricated, used for backward compatibility.)
/// </summary>
/// <returns></returns>
public double GetCurrentProcessValue()
{
    return GetCurrentProcessValue(this.primaryChannel);
}
/// <summary>
/// Gets the current process measurement timestamp for the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <returns></returns>
public ChartCalendar GetCurrentProcessTimeValue(int channel)
{
    ChartCalendar timestruct = new ChartCalendar();
    RTProcessVar rtvar = GetRTProcessVar(channel);
    if (rtvar != null)
        timestruct.SetCalendarMsecs((long)rtvar.TimeStamp);
    return timestruct;
}
/// <summary>
/// Gets the current process measurement elapsed time (time since start of data collection) for the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <returns></returns>
public TimeSpan GetCurrentProcessElapsedTimeValue(int channel)
{
    TimeSpan elapsedtime = new TimeSpan();
    RTProcessVar rtvar = GetRTProcessVar(channel);
    if (rtvar != null)
        elapsedtime = TimeSpan.FromMilliseconds((long)rtvar.TimeStamp);
    return elapsedtime;
}
/// <summary>
/// Gets the current elapsed time (time since start of data collection) process measurement for the 'primary' process variable (real-time data channel).
/// </summary>
/// <returns></returns>
public TimeSpan GetCurrentProcessElapsedTimeValue()
{
    return GetCurrentProcessElapsedTimeValue(this.primaryChannel);
}
/// <summary>
/// Gets the current process measurement timestamp for the 'primary' process variable (real-time data channel).
/// </summary>
/// <returns></returns>
public ChartCalendar GetCurrentProcessTimeValue()
{
    return GetCurrentProcessTimeValue(this.primaryChannel);
}

/// <summary>
/// Sorts the alarm values associated with RTProcessVar object so they are in ascending value order.
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
protected void SortAlarmObjectsByValue(int channel)
{
    RTProcessVar rtvar = null;
    rtvar = GetRTProcessVar(channel);
    if (rtvar != null)
        rtvar.SortAlarmObjectsByValue();
}
/// <summary>
/// Returns the alarm color associated with a process value.
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <param name="pvalue">Process value</param>
/// </summary>
/// <see cref="GetChannelAlarm"/>
/// <see cref="GetAlarmFillColor"/>
/// <see cref="GetAlarmTextColor"/>
/// <see cref="GetAlarmString"/>
/// <see cref="GetSetpointString"/>
public Color GetAlarmSymbolColor(int channel, double pvalue)
{
    ChartAttribute ca = (ChartAttribute)GetSegmentAttributes(channel).Clone();
    // The segment line colour is used unless an alarm matches pvalue.
    Color retcolor = ca.GetLineColor();

    RTAlarm currentalarm = GetChannelAlarm(channel, pvalue);
    if (currentalarm != null)
        retcolor = currentalarm.AlarmSymbolColor;
    return retcolor;
}

/// <summary>
/// Release for future use
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <param name="pvalue"></param>
/// <returns></returns>
protected Color GetAlarmFillColor(int channel, double pvalue)
    {
        ChartAttribute ca = (ChartAttribute)GetSegmentAttributes(channel).Clone();
        // Falls back to the segment fill colour when no alarm matches. A matching alarm supplies
        // its symbol colour.
        Color retcolor = ca.GetFillColor();
        RTAlarm currentalarm = GetChannelAlarm(channel, pvalue);
        if (currentalarm != null)
            retcolor = currentalarm.AlarmSymbolColor;
        return retcolor;
    }
/// <summary>
/// Returns the alarm string color associated with a process value.
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <param name="pvalue">Process value</param>
/// </summary>
/// <see cref="GetChannelAlarm"/>
/// <see cref="GetAlarmFillColor"/>
/// <see cref="GetAlarmSymbolColor"/>
/// <see cref="GetAlarmString"/>
/// <see cref="GetSetpointString"/>
protected Color GetAlarmTextColor(int channel, double pvalue, Color defaulttextcolor)
{
    ChartAttribute ca = (ChartAttribute)GetSegmentAttributes(channel).Clone();
    // The caller's colour is returned when no alarm matches pvalue.
    Color retcolor = defaulttextcolor;
    RTAlarm currentalarm = GetChannelAlarm(channel, pvalue);
    if (currentalarm != null)
        retcolor = currentalarm.AlarmTextColor;
    return retcolor;
}



        // check to see if alarm has been exceeded for specified channel
/// <summary>
/// Gets the current RTAlarm object associated for the current process value of of the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <param name="pvalue">Process value</param>
/// <returns></returns>
/// <see cref="GetAlarmSymbolColor"/>
/// <see cref="GetAlarmFillColor"/>
/// <see cref="GetAlarmTextColor"/>
/// <see cref="GetAlarmString"/>
/// <see cref="GetSetpointString"/>
    protected RTAlarm GetChannelAlarm(int channel, double pvalue)
    {

        RTProcessVar rtvar = null;
        ChartAttribute ca = (ChartAttribute)GetSegmentAttributes(channel).Clone();
        ca.GetLineColor();
        RTAlarm retalarm = null;

        rtvar = GetRTProcessVar(channel);
        if (rtvar != null)
        {
            rtvar.SortAlarmObjectsByValue();    // make sure the alarm list is in ascending order
            ArrayList alarmlist = rtvar.AlarmList;
            int numalarms = alarmlist.Count;
            // GetCurrentAlarm sorts the same list, so its index matches alarmlist as read here.
            int currentalarm = GetCurrentAlarm(channel, pvalue);


            // Filters out the -1 "no alarm" result, so callers get null instead of an index error.
            if ((currentalarm >= 0) && (currentalarm < numalarms))
                retalarm = (RTAlarm)alarmlist[currentalarm];
        }
        return retalarm;
    }

/// <summary>
/// Gets the Setpoint Alarm string associated with the specified process variable (real-time data channel).
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// </summary>
/// <returns></returns>
/// <see cref="GetChannelAlarm"/>
/// <see cref="GetAlarmSymbolColor"/>
/// <see cref="GetAlarmFillColor"/>
/// <see cref="GetAlarmTextColor"/>
/// <see cref="GetAlarmString"/>
    protected string GetSetpointString(int channel)
    {
        RTAlarm currentalarm = null;

        RTProcessVar rtvar = null;
        rtvar = GetRTProcessVar(channel);

        String alarmstring = "";

        if (rtvar != null)
        {
            ArrayList alarmlist = rtvar.AlarmList;
            int numalarms = alarmlist.Count;
            // The list is not sorted here, so the first type 3 alarm in the current list order is
            // used. A sort done by another call can change which one that is.
            for (int i = 0; i < numalarms; i++)
            {
                currentalarm = (RTAlarm)alarmlist[i];
                if (currentalarm.AlarmType == 3)
                {
                    alarmstring = currentalarm.AlarmMessage;
                    break;
                }

            }
        }
        return alarmstring;
    }
/// <summary>
/// Gets the Alarm string associated with the process value for the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <param name="pvalue">Process value</param>
/// <returns></returns>
/// <see cref="GetChannelAlarm"/>
/// <see cref="GetAlarmSymbolColor"/>
/// <see cref="GetAlarmFillColor"/>
/// <see cref="GetAlarmTextColor"/>
/// <see cref="GetSetpointString"/>
    protected string GetAlarmString(int channel, double pvalue)
    {
        // The first setpoint (type 3) message is the fallback when no alarm matches pvalue. The
        // result is empty when there is no setpoint alarm either.
        String alarmstring = GetSetpointString(channel);
        RTAlarm alarm = GetChannelAlarm(channel, pvalue);
        if (alarm != null)
            alarmstring = alarm.AlarmMessage;
        return alarmstring;
    }
/// <summary>
/// Gets the alarm sequence number associated with the process value for the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <param name="pvalue">Process value</param>
/// <returns></returns>
    protected int GetCurrentAlarm(int channel, double pvalue)
    {
        RTProcessVar rtvar = null;

        // Stays -1 when there is no process variable, no alarms, or no type 1 or type 2 alarm
        // accepts pvalue.
        int currentalarm = -1;

        rtvar = GetRTProcessVar(channel);

        if (rtvar != null)
        {
            // The index returned refers to the list in this sorted order, and callers use it to
            // index AlarmList directly.
            rtvar.SortAlarmObjectsByValue();        // make sure the alarm list is in ascending order
            RTAlarm alarm;

            ArrayList alarmlist = rtvar.AlarmList;
            int numalarms = alarmlist.Count;


            // Each pass checks two slots of the sorted list. It looks at index i from the low end
            // for a type 1 alarm, then at index numalarms-i-1 from the high end for a type 2
            // alarm. The first hit ends the search, so a type 1 match at i wins over a type 2
            // match the scan would only reach later. With four alarms the slots checked are 0, 3,
            // 1, 2, 2, 1, 3, 0.
            for (int i = 0; i < numalarms; i++)
            {
                alarm = (RTAlarm)alarmlist[i];
                if (alarm.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                {
                    if(alarm.CheckAlarm(pvalue))
                    {
                        currentalarm = i;
                        break;
                    }
                }

                alarm = (RTAlarm)alarmlist[numalarms - i - 1];
                if (alarm.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                {
                    if(alarm.CheckAlarm(pvalue))
                    {
                        currentalarm = numalarms - i - 1;
                        break;
                    }
                }



            }
        }
        return currentalarm;
    }
/// <summary>
/// Gets the process identification tag string associated with the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <returns></returns>
    public String GetChannelTagString(int channel)
    {
        string retstring = "";
        RTProcessVar rtvar = GetRTProcessVar(channel);
        if (rtvar != null)
            retstring = rtvar.TagName;
        return retstring;
    }
/// <summary>
/// Gets the process measurement units string associated with the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <returns></returns>
    public String GetChannelUnitsString(int channel)
    {
        string retstring = "";
        RTProcessVar rtvar = GetRTProcessVar(channel);
        if (rtvar != null)
            retstring = rtvar.UnitsString;
        return retstring;
    }
/// <summary>
/// Gets the current alarm string associated with the specified process variable (real-time data channel).
/// </summary>
/// <param name="channel">The real-time data channel being monitored by this chart.</param>
/// <returns></returns>
    public string GetChannelAlarmString(int channel)
    {
        double pvalue = GetCurrentProcessValue(channel);
        return GetAlarmString(channel, pvalue);
    }
/// <summary>
/// Gets the current real-time data channel process value for the specified channel.
/// </summary>
/// <param name="channel">The real-time data channel being queried.</param>
/// <returns></returns>
    public double GetChannelNumericValue(int channel)
    {
        return GetCurrentProcessValue(channel);
    }
/// <summary>
/// Calculates the nummber of bar segments used in the bar graph depending on the current process value and segment size. The number of segments is calculated either by rounding, 
/// or by truncating. In the rounding algorithm, the current process value indicator will lie either in the center of a segment, or lie squarely on the boundary between segments. 
/// In the truncation algorithm, the process value indicator will always lie on a segment boundary.
/// </summary>
/// <param name="baseline">The baseline value of the bar chart representation, that is the first value of the bar graph.</param>
/// <param name="newvalue">New real-time data channel process value.</param>
/// <param name="segmentspacing">The size of the bar graph segment in process value units (not pixel size).</param>
/// <param name="mode">The mode of how the ratio between the difference between baseline and newvalue, and segment size is to be calculated. 0: ROUNDALGORITHM, value is calculated
/// using Math.Round(); 1: TRUNCATEALGORITHM, value is calculated
/// by truncation; 2: CEILALGORITHM, value is calculated using Math.Ceiling()</param>
/// <returns></returns>
    protected int GetNumSegments(double baseline, double newvalue, double segmentspacing, int mode)
    {

        // segmentspacing must be non-zero for the division to give a usable count.
        int numsegs = 0;


        // Every mode divides the absolute distance, so a value below the baseline gives the same
        // count as one the same distance above it. For example, baseline 0, newvalue -7.5 and
        // segmentspacing 2 give a ratio of 3.75. That yields 3 segments in mode 1 and 4 in modes 0
        // and 2.
        switch (mode)
        {
            case 1:
                numsegs = (int)(Math.Abs(baseline - newvalue) / segmentspacing);
                break;
            case 0:
                // Math.Round defaults to round-half-to-even, so a ratio of 2.5 gives 2 and 3.5
                // gives 4.
                numsegs = (int)Math.Round(Math.Abs(baseline - newvalue) / segmentspacing);
                break;
            case 2:
                numsegs = (int)Math.Ceiling(Math.Abs(baseline - newvalue) / segmentspacing);
                break;
            // Any mode other than 0, 1 or 2 truncates like mode 1.
            default:
                numsegs = (int)(Math.Abs(baseline - newvalue) / segmentspacing);
                break;
        }
        return numsegs;
    }

/// <summary>
/// Updates data and draws all associated RTPanelMeter objects.
/// </summary>
/// <param name="g2">Graphics object for drawing the FloatBar graph..</param>
/// <param name="channel">The real-time data channel being queried.</param>
/// <param name="barrect">Rectangle2D object for the inside region defining the boundaries of the above bar charts.</param>
    protected void DrawRTIndicatorStrings(Graphics g2, int channel, Rectangle2D barrect)
    {
        // Each meter is re-pointed at this channel's process variable, rectangle, channel number
        // and multiplier before every draw. A meter shared between channels or plots therefore
        // draws with the values of the current call.
        for (int i = 0; i < this.panelMeterList.Count; i++)
        {
            RTPanelMeter rtp = (RTPanelMeter)this.panelMeterList[i];
            rtp.RTDataSource = GetRTProcessVar(channel);
            rtp.IndicatorRect = barrect;
            rtp.PanelMeterChannel = channel;
            rtp.SetResizeMultiplier(ResizeMultiplier);
            rtp.Draw(g2);
        }

    }


/// <summary>
/// Method to draw the end of trace polyline segments.
/// </summary>
/// <param name="g2">Graphics object to draw end of line segment.</param>
/// <param name="path">Path object to use for end of line drawing.</param>
/// <param name="xvalue">X-coordinate of the center of line end marker.</param>
/// <param name="yvalue">Y-coordinate of the center of line end marker.</param>
/// <param name="markertype">The type of end of line segment to draw. 1 for a vertical line through xvalue, 2 for a horizontal line through yvalue, 5 for both lines.</param>
protected void DrawEndOfPlotLine(Graphics g2, GraphicsPath path, double xvalue, double yvalue, int markertype)
    {
        // Nothing is drawn when the plot is disabled or fails its error check.
        if (GetChartObjEnable() != 1)
            return;
        if (ErrorCheck(0) != 0)
            return;

        // Set before the path is built so the pen fetched below carries this plot's attributes.
        ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
        // Clears whatever the path already held, so earlier geometry is not drawn again with this
        // marker.
        path.Reset();
        if (markertype == 1)
        {
            ChartObjScale.WStepLineAbs(path, xvalue, ChartObjScale.ScaleStartY, xvalue, ChartObjScale.ScaleStopY, 0);
            ChartObjScale.DrawPath(g2, ChartObjScale.GetCurrentAttributes().GetCurrentPen(), path);
        }
        else if (markertype == 2)
        {
            ChartObjScale.WStepLineAbs(path, ChartObjScale.ScaleStartX, yvalue, ChartObjScale.ScaleStopX, yvalue, 0);
            ChartObjScale.DrawPath(g2, ChartObjScale.GetCurrentAttributes().GetCurrentPen(), path);
        }
        else if (markertype == 5)
        {
            // Type 5 puts both lines into one path and strokes it once. Marker types other than 1,
            // 2 and 5 draw nothing.
            ChartObjScale.WStepLineAbs(path, xvalue, ChartObjScale.ScaleStartY, xvalue, ChartObjScale.ScaleStopY, 0);
            ChartObjScale.WStepLineAbs(path, ChartObjScale.ScaleStartX, yvalue, ChartObjScale.ScaleStopX, yvalue, 0);
            ChartObjScale.DrawPath(g2, ChartObjScale.GetCurrentAttributes().GetCurrentPen(), path);
        }

    }
/// <summary>
/// Get the RTChart data range minimum value.
/// </summary>
/// <returns></returns>
    protected double GetMinRTPlotValue()
    {
        double minval = 0;
        // BarOrient 0 takes the range from the X scale, and any other value uses the Y scale.
        if (BarOrient == 0)
            minval = ChartObjScale.GetScaleStartX();
        else
            minval = ChartObjScale.GetScaleStartY();
        return minval;
    }
/// <summary>
/// Gets the RTChart data range maximum value.
/// </summary>
/// <returns></returns>
    protected double GetMaxRTPlotValue()
    {
        double maxval = 10;
        if (BarOrient == 0)
            maxval = ChartObjScale.GetScaleStopX();
        else
            maxval = ChartObjScale.GetScaleStopY();
        return maxval;
    }

    // For real time bar graphs, bar seperation is in segments, not graph units
/// <summary>
/// Gets or sets the space between bars in real-time data charts, is in the same units as the bars, e.g. segments.
/// </summary>
/// <value>Space between bars in segment units (not pixels!)</value>
    public double BarSpacing
    {
        get
        {
            return barSpacing;
        }
        set
        {
            barSpacing = value;
        }
    }
/// <summary>
/// Gets or sets the 'primary' real-time data process variable (channel). e.g. for bar graphs, the channel which is plotted vertically if it is a vertical bar chart.  
/// </summary>
/// <value>The real-time data channel being monitored by this chart.</value>
    public int PrimaryChannel
    {
        get
        {
            return primaryChannel;
        }
        set
        {
            primaryChannel = value;
        }
    }
/// <summary>
/// Gets the number of real-time data channels being monitored by this chart.
/// </summary>
/// <value>Number of real-time data channels associated with this chart.</value>
    public int NumChannels
    {
        get
        {
            return numChannels;
        }
    }

    internal double barSpacing = 1.0F;

    internal ArrayList panelMeterList = new ArrayList(5); // holds panel meter objects associated with this plot.
/// <summary>
/// Gets or sets the list of RTPanelMeter objects associated with this real-time data chart. The RTPanelMeter object display the current process value, alarm value etc. in a number of different formats. e.g. LED, analog multimeter, etc.
/// </summary>
/// <value>ArrayList of RTPanelMeter objects.</value>
    public ArrayList PanelMeterList
    {
        get
        {
            return panelMeterList;
        }
        set
        {
            panelMeterList = value;
        }
    }
/// <summary>
/// Adds an RTPanelMeter object to the list of objects associated with this real-time data chart. The RTPanelMeter object display the current process value, alarm value etc. in a number of different formats. e.g. LED, analog multimeter, etc.
/// </summary>
/// <param name="panel">RTPanelMeter object to add.</param>
    public void AddPanelMeter(RTPanelMeter panel)
    {
        // The meter keeps a back reference to this plot. Adding the same meter twice lists it
        // twice, so it is drawn twice per update.
        panel.RTPlotObj = this;
        panelMeterList.Add(panel);
    }
/// <summary>
/// Clears the list of RTPanelMeter objects associated with this real-time data chart.
/// </summary>
    public void ResetPanelMeterList()
    {
        panelMeterList.Clear();
    }
/// <summary>
/// Sets the resize multiplier and calls all panel objects SetResizeMultiplier methods.
/// </summary>
/// <param name="multiplier">Increase (greater than 1.0) or decrease (less than 1.0) the size of the chart through magnification or contraction, respectively. Default resize multipliers are set to 1.0, no scaling.</param>
    public override void SetResizeMultiplier(double multiplier)
    {
        ResizeMultiplier = multiplier;
        // Meters added after this call pick up the multiplier at their next
        // DrawRTIndicatorStrings.
        for (int i = 0; i < this.panelMeterList.Count; i++)
        {
            ((RTPanelMeter)this.panelMeterList[i]).SetResizeMultiplier(ResizeMultiplier);
        }
    }
    }
}
