namespace com.ixnerel.rtgraphnet6;

using com.ixnerel.chart2dnet6;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

///<summary>class RTProcessVar : A data sampler producing the data points which are to be plotted. Multiple process variable objects are usually combined and handled by a process variable array object.
///</summary>
///<remarks>
/// <para marktype="changed" vers="3.0" resolution="no">class RTProcessVar : A data sampler producing the data points which are to be plotted. Multiple process variable objects are usually combined and handled by a process variable array object.
///</para>
///</remarks>	
public class RTProcessVar : ChartObj
{
    /// <summary>
    /// Stays null until it is assigned, passed to a constructor, or DatasetEnableUpdate is set to
    /// true; while it is null, updates only change the current and previous values.
    /// </summary>
    internal TimeSimpleDataset processVarDataset;
    internal bool datasetEnableUpdate = false;
    internal double currentValue;
    internal double timeStamp;
    internal double prevCurrentValue;
    internal double prevTimeStamp;
    internal string uniqueIdentifier = "";
    internal bool goodValue = true;
    internal string tagName = "Tag01";
    internal string shortDescription = "";
    internal string detailedDescription = "";
    internal string unitsString = "";
    /// <summary>
    /// The limits start at the full double range, so clamping in SetCurrentValue has no effect
    /// until MinimumValue or MaximumValue is set.
    /// </summary>
    internal double minimumValue = -double.MaxValue;
    internal double maximumValue = double.MaxValue;
    internal double defaultMinimumDisplayValue;
    internal double defaultMaximumDisplayValue = 100.0;
    internal double accuracy;
    internal ChartAttribute defaultAttribute = new ChartAttribute(System.Drawing.Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Green);
    private ArrayList alarmList = new ArrayList(4);
    /// <summary>
    /// Cleared by every add or delete of an alarm so that the next CheckAlarms re-sorts the list
    /// before scanning it.
    /// </summary>
    internal bool alarmsSorted = false;
    private bool autoTruncateDataset = false;
    /// <summary>
    /// Truncation runs when the point count reaches this value and cuts the dataset down to
    /// autoTruncateMinCount. With 1000 and 500, the 1000th point trims the dataset back to its
    /// newest 500 points.
    /// </summary>
    private int autoTruncateMaxCount = 1000;
    private int autoTruncateMinCount = 500;
    private bool autoScaleFlag = true;
    internal bool alarmCheckEnable = true;
    internal bool alarmStateEventEnable = true;
    internal bool alarmTransitionEventEnable = true;
    private bool yMode = false;

  /// <summary>
    /// Event handlers for parameters in EventArgs object and general function to raise the event
    /// </summary>
    public event RTAlarmEventDelegate AlarmStateEventHandler;
    public event RTAlarmEventDelegate AlarmTransitionEventHandler;
    public event RTDatasetTruncateDelegate RTDatasetTruncateEventHandler;
    public event RTProcessVarUpdateDelegate RTProcessVarUpdateEventHandler;

    /// <summary>
    /// The event args are built before the enable flag is tested, so an args object is made even
    /// when the event is suppressed.
    /// </summary>
    protected virtual void OnAlarmStateEvent(RTAlarm alarm, int alarmindex)
    {
        RTAlarmEventArgs e = new RTAlarmEventArgs(this, alarm, alarmindex);
        if(alarmStateEventEnable)
        {
            if (AlarmStateEventHandler != null)
                AlarmStateEventHandler(this, e);
        }
    }


    protected virtual void OnAlarmTransitionEvent(RTAlarm alarm, int alarmindex)
    {
        RTAlarmEventArgs e = new RTAlarmEventArgs(this, alarm, alarmindex);
        if (alarmTransitionEventEnable)
        {
            if (AlarmTransitionEventHandler != null)
                AlarmTransitionEventHandler(this, e);
        }
    }
    /// <summary>
    /// Default Constructor.
    /// </summary>
    public RTProcessVar()
    : base()
    {
        InitDefaults();
    }

    /// <summary>
    /// Constructor setting process variable name and basic attribute.
    /// </summary>
    /// <param name="tagname">Process variable unique tagname,required.</param>
    /// <param name="defaultattribute">Basic attribute of how to draw the process variable if no alarm conditions are set true,required.</param>
    public RTProcessVar(string tagname, ChartAttribute defaultattribute)
    : base()
    {
        InitDefaults();
        tagName = tagname;
        // Clones the attribute so that later changes to the caller's object do not change how this
        // variable is drawn.
        defaultAttribute = (ChartAttribute)defaultattribute.Clone();
    }

    /// <summary>
    /// Constructor setting process variable dataset and basic attribute.
    /// </summary>
    /// <param name="dataset">Data object for an RTProcessVar. An RTProcessVar can be tied to a TimeSimpleDataset.</param>
    /// <param name="defaultattribute">Basic attribute of how to draw the process variable if no alarm conditions are set true,required.</param>
    public RTProcessVar(TimeSimpleDataset dataset, ChartAttribute defaultattribute) : base()
   {
       InitDefaults();
       processVarDataset = dataset;
       // The tag name comes from the dataset, so a null dataset throws here.
       tagName = processVarDataset.DataName;
       defaultAttribute = (ChartAttribute)defaultattribute.Clone();
   }

    /// <summary>
    /// This is the standard method of creating a deep copy.  To use it: Create a new RTProcessVar object and
    /// set its data to be same type stored in the object you want to clone. Call Copy making sure to carefully
    /// write a Copy method that duplicates all relevant data in the object. Don't forget to call the base object's Copy method.
    /// You don't have to use this method however, and you don't have to provide them for each result you write, but its recommended.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public override Object Clone()
    {
        RTProcessVar newobj = new RTProcessVar();
        newobj.Copy(this);
        return (Object)newobj;
    }
    private void InitDefaults()
     {
         ChartObjType = 5010;
     }

    /// <summary>
    /// Make this process variable a copy of source.
    /// </summary>
    /// <param name="source">Process variable which the current process variable should be set equal to.</param>
    public void Copy(RTProcessVar source)
    {

        if (source != null)
        {
            // The base copy runs first, then every field of this class is overwritten from source.
            base.Copy(source);
			currentValue = source.currentValue;
            timeStamp = source.timeStamp;
            prevCurrentValue = source.prevCurrentValue;
            prevTimeStamp = source.prevTimeStamp;
            if (source.processVarDataset != null)
                processVarDataset = (TimeSimpleDataset)source.ProcessVarDataset.Clone();
            datasetEnableUpdate = source.datasetEnableUpdate;
            goodValue = source.goodValue;
            uniqueIdentifier = source.uniqueIdentifier;
            tagName = source.tagName;
            shortDescription = source.shortDescription;
            detailedDescription = source.detailedDescription;
            unitsString = source.unitsString;
            minimumValue = source.minimumValue;
            maximumValue = source.maximumValue;
            defaultMinimumDisplayValue = source.defaultMinimumDisplayValue;
            defaultMaximumDisplayValue = source.defaultMaximumDisplayValue;
            accuracy = source.accuracy;
            defaultAttribute = (ChartAttribute)source.defaultAttribute.Clone();

            alarmCheckEnable = source.alarmCheckEnable;
            alarmStateEventEnable = source.alarmStateEventEnable;
            alarmTransitionEventEnable = source.alarmTransitionEventEnable;
            yMode = source.yMode;

            /*Copy the list of alarms from the source alarm list.Initialize the target alarmList to the same size
             * as the source list. For each alarm in the source list, make a copy of the alarm and add it to the new target alarm list
             */
            if (alarmList != null)
            {
                // The list is rebuilt from fresh RTAlarm copies, so the two variables never share
                // alarm objects. alarmsSorted is not copied, so the first check on the copy sorts
                // the alarms again.
                alarmList = new ArrayList(4);
                for (int i = 0; i < source.alarmList.Count; i++)
                {
                    RTAlarm alarm = (RTAlarm)source.alarmList[i];
                    RTAlarm newalarm = new RTAlarm();
                    newalarm.Copy(alarm);
                    this.alarmList.Add(newalarm);
                }
            }
        }
    }
    /// <summary>
    /// Sets the type-specfic error code property  <see cref="ChartObj.ErrorCode"/> to the error state of the object. The magnitude parameter determines how throrough the checking is.
    /// </summary>
    /// <param name="nerror">An integer that determines how thorough the error checking.  If nerror = 0 then just perform some simple tests otherwise do some error checking on all elements of the class that are used in the creation
    /// of the type-specific object.</param>
    /// <returns>An integer that is equivalent to the error state of the class when tested.  An unintialized or improperly initialized error message has a value matching the errormarker.</returns>
    public override int ErrorCheck(int nerror)
    {
        return nerror;
    }

   /// <summary>
   /// Retrieves the timestamp for the current value into a ChartCalendar object.
   /// </summary>
   /// <returns>A ChartCalendar object.</returns>
    public ChartCalendar GetCalendarTimeStamp()
    {
        ChartCalendar gv = new ChartCalendar();
        // Converts the millisecond timestamp to long, which drops any fractional part of a
        // millisecond.
        ChartCalendar.SetCalendarMsecs(gv, (long)timeStamp);
        return gv;
    }

    /*Add the point to the dataset and record whether it is a valid value.*/
    private void UpdateDataset(double timestamp, double pv, bool goodvalue)
    {
        if (datasetEnableUpdate && processVarDataset != null)
        {
            // In normal mode time goes on x and the value on y. YMode swaps the two, so GetPVValue
            // and GetTimeValue must read the point the same way.
            if (!yMode)
                processVarDataset.AddDataPoint(timestamp, pv);
            else
                processVarDataset.AddDataPoint(pv, timestamp);

            // The flag is written to the slot of the point just added, so it assumes AddDataPoint
            // always adds exactly one point at the end.
            processVarDataset.ValidData[processVarDataset.NumberDatapoints - 1] = goodvalue;
            if (autoTruncateDataset && (processVarDataset.NumberDatapoints >= autoTruncateMaxCount))
            {
                // The trimmed dataset already holds only the newest autoTruncateMinCount points
                // when the event fires. The event args carry the removed points as the new
                // dataset.
                TimeSimpleDataset newdataset = TruncateProcessVarDataset(autoTruncateMinCount);
                RTDatasetTruncateArgs e = new RTDatasetTruncateArgs(this, processVarDataset, newdataset);
                // The truncate event is raised only when truncation actually happened, not on
                // every update.
                if (RTDatasetTruncateEventHandler != null)
                    RTDatasetTruncateEventHandler(this, e);
            }
        }
    }

    /*Set the point at index in the dataset and record whether it is a valid value.*/
    private void UpdateDataset(int index, double timestamp, double pv, bool goodvalue)
    {
        if (datasetEnableUpdate && processVarDataset != null)
        {
            if (!yMode)
                processVarDataset.SetDataPoint(index, timestamp, pv);
            else
                processVarDataset.SetDataPoint(index, pv, timestamp);
            processVarDataset.ValidData[index] = goodvalue;
        }
    }

    /// <summary>
    /// Reads a point back in the same axis order that UpdateDataset stored it in.
    /// </summary>
    internal double GetPVValue(Point2D p)
    {
        double retval = 0.0;
        if (!yMode)
            retval = p.Y;
        else
            retval = p.X;
        return retval;
    }


	internal double GetTimeValue(Point2D p)
    {
        double retval = 0.0;
        if (!yMode)
            retval = p.X;
        else
            retval = p.Y;
        return retval;
    }

    /// <summary>
    /// Sets the value of the process variable at a specified timestamp.
    /// </summary>
    /// <param name="timestamp">Timestamp in milliseconds that describes when the process variable was at the specified value.</param>
    /// <param name="pv">Value of the process variable.</param>
    public virtual void SetCurrentValue( double timestamp,double pv)
    {
        // A bad timestamp or value does not reject the update. The last accepted one is used
        // instead and GoodValue is set to false, so the stored history keeps its continuity.
        bool goodtimestamp = ChartSupport.BGoodValue(timestamp);
        bool goodvalue = ChartSupport.BGoodValue(pv);
        goodValue = true;
        if (!goodtimestamp)
        {
            timestamp = timeStamp;
            goodValue = false;
        }
        if (!goodvalue)
        {
            goodValue = false;
            pv = currentValue;
        } 
        // The previous values are moved back before the new current value is written, so
        // prevTimeStamp and prevCurrentValue hold the sample before this one.
        prevCurrentValue = currentValue;
        prevTimeStamp = timeStamp;

        // Only currentValue is clamped. The dataset, the alarm check and the update event all
        // receive the unclamped pv. For example, with MaximumValue set to 100, a reading of 120
        // gives CurrentValue 100, but the dataset and alarms see 120.
        currentValue = Math.Max(pv, minimumValue);
        currentValue = Math.Min(currentValue, maximumValue);
        timeStamp = timestamp;

        UpdateDataset( timestamp,pv, goodValue);
        // Alarms run after the dataset update and before the update event, so update handlers see
        // alarm states that have already been refreshed.
        if (alarmCheckEnable)
            CheckAlarms(pv);
        if (RTProcessVarUpdateEventHandler != null)
        {
            RTProcessVarUpdateArgs e = new RTProcessVarUpdateArgs(this, processVarDataset, timestamp, pv);
            RTProcessVarUpdateEventHandler(this, e);
        }
    }

    /// <summary>
    /// Sets the value of the process variable at the current timestamp.
    /// </summary>
    /// <param name="pv">Value of the process variable.</param>
    public virtual void SetCurrentValue(double pv)
    {
	       // Uses the time at the moment of the call, taken from a new ChartCalendar.
	       double timestamp = ChartCalendar.GetCalendarMsecs(new ChartCalendar());
           SetCurrentValue(timestamp, pv);
    }

    /// <summary>
    /// Sets the value of the process variable  at a specified timestamp.
    /// </summary>
    /// <param name="ts">System.TimeSpan object that specifies when the process variable was at the specified value.</param>
    /// <param name="pv">Value of the process variable.</param>
    public virtual void SetCurrentValue(TimeSpan ts, double pv)
    {

        // TimeSpan is taken as a plain millisecond count, not as an offset from any calendar date.
        double timestamp = (double)ts.TotalMilliseconds;
       SetCurrentValue( timestamp, pv);
    }

    /// <summary>
    /// Sets the value of the process variable  at a specified timestamp.
    /// </summary>
    /// <param name="gv">ChartCalendar object that specifies when the process variable was at the specified value.</param>
    /// <param name="pv">Value of the process variable.</param>
    public virtual void SetCurrentValue(ChartCalendar gv, double pv)
    {
        double timestamp = ChartCalendar.GetCalendarMsecs(gv);
        SetCurrentValue(timestamp, pv);
    }


    /// <summary>
    /// Sets the value of the process variable  at a specified timestamp.
    /// </summary>
    /// <param name="dt">System.DateTime object that specifies when the process variable was at the specified value.</param>
    /// <param name="pv">Value of the process variable.</param>
    public virtual void SetCurrentValue(DateTime dt, double pv)
    {
         double timestamp = ChartCalendar.GetCalendarMsecs(new ChartCalendar(dt));
        SetCurrentValue(timestamp, pv);
    }
    /// <summary>
    /// Returns true if alarms have been sorted and false otherwise.
    /// </summary>
    public bool AlarmSortedFlag
    {
        get
        {
            return (alarmsSorted);
        }
    }

    /// <summary>
    /// Sorts alarm objects in the order of their alarm limit values.
    /// </summary>
    public void SortAlarmObjectsByValue()
    {
        RTAlarm alarm = null;
        int sortindex;
        int na;
        int i;

        // if alarms have been sorted, just return

        if (alarmsSorted)
            return;

        na = alarmList.Count;

        // The array is allocated before the count check, so a list with zero or one alarm returns
        // without being marked sorted and is checked again on every call.
        AlarmSort [] sortindexvalue = new AlarmSort[na];

        if( na < 2)
            return;

        for (i = 0; i < na; i++)
        {
            alarm = (RTAlarm)alarmList[i];

            if (alarm != null)
            {
                // A null entry leaves its slot null, and Array.Sort would then compare against
                // null and fail. The loop assumes the list has no null alarms.
                sortindexvalue[i] = new AlarmSort(i, alarm.AlarmLimitValue);
            }

        }

        // The sort is ascending by alarm limit value. Equal limits compare as 0, so their relative
        // order is not guaranteed.
        Array.Sort(sortindexvalue);   

        // The entries are read from a snapshot, because alarmList is overwritten in place during
        // the reorder.
        ArrayList temparray = (ArrayList)alarmList.Clone();
        for (i = 0; i < na; i++)
        {
            /* Update the Alarm List with the sorted pointers */
            sortindex = sortindexvalue[i].IndexKey;
            alarm = (RTAlarm)temparray[sortindex];
            if(alarm != null)
                alarmList[i] = alarm;
        }
        alarmsSorted = true;
   }

    // test for alarm state transition and locked states

    private int CalcAlarmTransition(int alarmtype, bool alarmstate, bool prevalarmstate)
    {
        int alarmtransition = 0;
        if (alarmstate)
        {
            if (alarmtype == 1)
            {
                if (alarmstate != prevalarmstate)
                    alarmtransition = 4;
                else
                    alarmtransition = 5;
            }
            else if (alarmtype == 2)
            {
                if (alarmstate != prevalarmstate)
                    alarmtransition = 1;
                else
                    alarmtransition = 2;
            }
        }
        else
        {
            if (alarmtype == 1)
            {
                if (alarmstate != prevalarmstate)
                    alarmtransition = 6;
                else
                    alarmtransition = 0;
                }
            else if (alarmtype == 2)
            {
                if (alarmstate != prevalarmstate)
                    alarmtransition = 3;
                else
                    alarmtransition = 0;

            }

        }
        return (alarmtransition);
    }

    /// <summary>
    /// Only the codes for entering (1 and 4) and leaving (3 and 6) count as events. The codes for
    /// held states (2 and 5) never raise a transition event. This method is virtual, so a subclass
    /// can change which codes raise events.
    /// </summary>
    public virtual bool TransitionEventCondition(int transitionevent)
    {
        bool event_happened = false;
        switch( transitionevent)
        {
            case 6:
            case 3:
            case 4:
            case 1:
             event_happened = true; 
            break;
         default:
            break;

        }
        return (event_happened);
    }

    /// <summary>
    /// Walks the limits, which are sorted from low to high, from both ends at once. It checks type
    /// 1 alarms from the lowest limit upward and type 2 alarms from the highest limit downward,
    /// stops at the first alarm found active, and returns its index, or -1 if none is active.
    /// </summary>
    private int CheckAlarms(double pvalue)
    {
        RTAlarm alarm;
        bool alarmstate = false, prevalarmstate = false, state_change = false;
        int i= 0,alarmtransition = 0;
        int saindex = -1;
        i = alarmList.Count;

        /*Sort alarm objects in the order from the smallest to largest alarm limit value */
        SortAlarmObjectsByValue();

        for (int ia = 0; ia < i; ia++)
        {

            alarm = (RTAlarm)alarmList[ia];
            // CheckAlarm is expected to update AlarmState and PrevAlarmState, since the transition
            // is computed from the alarm's own stored states and not from the local result.
            alarmstate = alarm.CheckAlarm(pvalue);
            alarmtransition = CalcAlarmTransition(alarm.AlarmType, alarm.AlarmState, alarm.PrevAlarmState);
            /*Send out a High Alarm or Low Alarm on state transition event if the
              * alarm state transition flag is set to yes */
            if (TransitionEventCondition(alarmtransition))
            {
                OnAlarmTransitionEvent(alarm, ia);
            }
            if (alarm.AlarmType == RTAlarm.LOW_VALUE_ALARM)
            {
                if (alarmstate)
                {
                    saindex = ia;
                    OnAlarmStateEvent(alarm, saindex);
                    // After a break, the alarms left unscanned in this pass have no CheckAlarm
                    // call, so their states are not updated on this sample.
                    break;
                }
             }
            // This is the mirror index from the top end. With 4 alarms, ia = 0 pairs with index 3
            // and ia = 1 pairs with index 2. Once the indices cross, alarms are checked a second
            // time. With an odd count the middle alarm is checked twice.
            alarm = (RTAlarm)alarmList[i-ia-1];
            alarmstate = alarm.CheckAlarm(pvalue);
            /*Send out a High Alarm or Low Alarm on state transition event if the
              * alarm state transition flag is set to yes */
            alarmtransition = CalcAlarmTransition(alarm.AlarmType, alarm.AlarmState, alarm.PrevAlarmState);
            if (TransitionEventCondition(alarmtransition))
            {
                OnAlarmTransitionEvent(alarm, i-ia-1);
            }
            if (alarm.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
            {
                if (alarmstate)
                {
                    saindex = i-ia-1;
                    OnAlarmStateEvent(alarm, saindex);
                    break;
                }
            }
        }
        return (saindex);
    }

    /// <summary>
    /// Adds an alarm object to the list of alarms associated with this process variable.
    /// </summary>
    /// <param name="alarmobj">RTAlarm alarm object to be added.</param>
    public void AddAlarm(RTAlarm alarmobj)
    {
        if (alarmList == null)
             alarmList = new ArrayList(4);
        // Adding an alarm binds it to this variable; the alarm object is shared with the caller,
        // not copied.
        alarmobj.ProcessVar = this;
        alarmList.Add(alarmobj);
        alarmsSorted = false;
    }

    /// <summary>
    /// Makes a clone of an alarm object and adds the clone to the list of alarms for this process variable.
    /// </summary>
    /// <param name="alarmobj">RTAlarm alarm object to be added.</param>
    /// <returns>Returns the RTAlarm clone that was added.</returns>
    public RTAlarm AddCloneAlarm(RTAlarm alarmobj)
    {
        RTAlarm newalarm = null;
        if (alarmobj != null)
        {
            newalarm = (RTAlarm)alarmobj.Clone();
            if (alarmList == null)
                alarmList = new ArrayList(4);
            newalarm.ProcessVar = this;
            alarmList.Add(newalarm);
            alarmsSorted = false;
        }
        return (newalarm);
    }

    /// <summary>
    /// Deletes the specified alarm from the alarm list.
    /// </summary>
    /// <param name="alarmobj">RTAlarm alarm object to be deleted</param>
    /// <returns>Returns true if alarm delete and false otherwise.</returns>
    public bool DeleteAlarm(RTAlarm alarmobj)
    {
        RTAlarm alarm;

        int nalarms = alarmList.Count;

        if (alarmobj != null)
        {
            for (int ia = 0; ia < nalarms; ia++)
            {
                alarm = (RTAlarm)alarmList[ia];
                // Matches by reference, not by equal settings, so a clone of an alarm is not
                // removed. Only the first match is removed.
                if (alarm == alarmobj)
                {
                    alarmList.RemoveAt(ia);
                    alarmsSorted = false;
                    return (true);
                }
            }
        }
        return (false);
    }

    /// <summary>
    /// Gets the point at the back count index of the data set. Will return the most recent point value for a backcount = 0 and 2nd most recent point for backcount = 1.
    /// </summary>
    /// <param name="backcount">Get the value of the process variable buffer at this index</param>
    /// <returns>The contents of the process variable buffer at <b>backcount</b>.</returns>
    public Point2D GetHistoryPoint(int backcount)
    {
        int dbufind;
        Point2D pt = new Point2D(0.0, 0.0);
        if (processVarDataset != null && processVarDataset.NumberDatapoints > 0)
        {
           // A backcount past the oldest point reads the oldest point. With 5 points, backcount 9
           // gives index 5 - 4 - 1 = 0. An empty dataset returns (0, 0).
           backcount = Math.Min(processVarDataset.NumberDatapoints - 1, backcount);
           dbufind = processVarDataset.NumberDatapoints;
           pt = processVarDataset.GetDataPoint(dbufind-backcount-1);
        }
        return pt;
    }

    /// <summary>
    /// Gets the pv value of the point at the back count index of the data set. 
    /// </summary>
    /// <param name="backcount">Get the value of the process variable buffer at this index</param>
    /// <returns>The contents of the process variable buffer at <b>backcount</b>.</returns>
    public double GetHistoryValue(int backcount)
    {

        // This dereferences the dataset without a null check, unlike the other history readers.
        backcount = Math.Min(processVarDataset.NumberDatapoints, backcount);
        Point2D pt=GetHistoryPoint( backcount);
        return GetPVValue(pt);
    }

     /// <summary>
     /// Returns the average pv value of the process variable. This is done by averaging the pv points from backcount = 0 up to the current point minus the backcount.
     /// </summary>
     /// <param name="backcount">Minumum buffer index of the dataset used to find the average pv value.</param>
     /// <returns>Re the average value of the process variable.</returns>
    public double GetAverageHistoryValue(int backcount)
    {

        // If backcount is 0, or the dataset is empty, this divides 0 by 0 and returns NaN.
        double av = 0;
        if(processVarDataset != null)
           backcount = Math.Min(processVarDataset.NumberDatapoints, backcount);
        // Averages the newest backcount points. With points 1, 2, 3, 4 (newest last) and backcount
        // 2, the result is (4 + 3) / 2 = 3.5.
        for (int i = 0; i < backcount; i++)
             av = av + GetHistoryValue(i);
		av = av / backcount;
        return av;
    }

    /// <summary>
    /// Gets the minimum time stamp value of the process variable. This is done by checking the time stamp of each point from backcount = 0 up to the current point minus the backcount.
    /// </summary>
    /// <param name="backcount">Minumum buffer index of the dataset used to find the minumum time stamp value.</param>
    /// <returns>Returns the minimum time stamp value.</returns>
    public double GetMinTimeStampValue(int backcount)
    {
        Point2D pt;
        double minvalue = 0.0, value;
        // The newest point seeds the result, so it counts even when backcount is 0.
        pt = GetHistoryPoint(0);
        minvalue = GetTimeValue(pt);

        if (processVarDataset != null)
            backcount = Math.Min(processVarDataset.NumberDatapoints, backcount);
        for (int i = 0; i < backcount; i++)
        {
            pt = GetHistoryPoint(i);
            value = GetTimeValue(pt);
            if (value < minvalue)
                minvalue = value;
        }
        return minvalue;
    }


    /// <summary>
    /// Gets the maximum time stamp value of the process variable. This is done by checking the time stamp of each point from backcount = 0 up to the current point minus the backcount.
    /// </summary>
    /// <param name="backcount">Minumum buffer index of the dataset used to find the maximum time stamp value.</param>
    /// <returns>Returns the maximum time stamp value.</returns>
    public double GetMaxTimeStampValue(int backcount)
    {
        Point2D pt;
        double maxvalue = 0.0, value;
        pt = GetHistoryPoint(0);
        maxvalue = GetTimeValue(pt);

        if (processVarDataset != null)
            backcount = Math.Min(processVarDataset.NumberDatapoints, backcount);
        for (int i = 0; i < backcount; i++)
        {
            pt = GetHistoryPoint(i);
            value = GetTimeValue(pt);
            if (value > maxvalue)
                maxvalue = value;
        }
        return maxvalue;
    }

    /// <summary>
    /// Returns the maximum pv value of the process variable. This is done by checking the pv of each point from backcount = 0 up to the current point minus the backcount.
    /// </summary>
    /// <param name="backcount">Minumum buffer index of the dataset used to find the maximum value.</param>
    /// <returns>Returns the maximum pv value of the process variable.</returns>
    public double GetMaxHistoryValue(int backcount)
    {
        Point2D pt;
        double maxvalue = 0.0, value;
        pt = GetHistoryPoint(0);
        maxvalue = GetPVValue(pt);

        if (processVarDataset != null)
            backcount = Math.Min(processVarDataset.NumberDatapoints, backcount);
        for (int i = 0; i < backcount; i++)
        {
            pt = GetHistoryPoint(i);
            value = GetPVValue(pt);
            if (value > maxvalue)
                maxvalue = value;
        }
        return maxvalue;
    }

    /// <summary>
    /// Returns the maximum pv value of the process variable for all pv history values until the point is less than or equal to the mintimevalue.
    /// </summary>
    /// <param name="mintimevalue">The timestamp value of the minimum index of the dataset that should be used when determining the maximum pv value.</param>
    /// <returns>Returns the maximum pv value of the process variable.</returns>
    public double GetMaxHistoryValue(double mintimevalue)
    {
        bool done = false;
        Point2D pt;
        double maxvalue = 0.0, value;
        int ia = 0;
        // The newest point seeds the maximum, and the scan starts one step back. The loop goes
        // through at least one more point before checking its end condition.
        pt = GetHistoryPoint(ia);
        maxvalue = GetPVValue(pt);
        ia++;
        do
        {
            pt = GetHistoryPoint(ia);
            value = GetPVValue(pt);
            if (value > maxvalue)
                maxvalue = value;
            ia++;
            // The scan stops at the first point at or older than mintimevalue, and includes that
            // point, or stops when it reaches the oldest point.
            if ((GetTimeValue(pt) <= mintimevalue) || (ia >= processVarDataset.NumberDatapoints))
                done = true;
        } while (!done);
        return maxvalue;
    }

    /// <summary>
    /// Returns the minimum pv value of the process variable. This is done by checking the pv of each point from backcount = 0 up to the current point minus the backcount.
    /// </summary>
    /// <param name="backcount">Minumum buffer index of the dataset used to find the maximum value.</param>
    /// <returns>Returns the minimum pv value of the process variable.</returns>
    public double GetMinHistoryValue(int backcount)
    {
        Point2D pt;
        double minvalue = 0.0, value;
        pt = GetHistoryPoint(0);
        minvalue = GetPVValue(pt);

        if (processVarDataset != null)
            backcount = Math.Min(processVarDataset.NumberDatapoints, backcount);
        for (int i = 0; i < backcount; i++)
        {
            pt = GetHistoryPoint(i);
            value = GetPVValue(pt);
            if (value < minvalue)
                minvalue = value;
        }
        return minvalue;
    }

    /// <summary>
    /// Returns the minimum pv value of the process variable for all pv history values until the point is less than or equal to the mintimevalue.
    /// </summary>
    /// <param name="mintimevalue">The timestamp value of the minimum index of the dataset that should be used when determining the minum pv value.</param>
    /// <returns>Returns the minimum pv value of the process variable.</returns>
    public double GetMinHistoryValue(double mintimevalue)
    {
        bool done = false;
        Point2D pt;
        double minvalue = 0.0, value;
        int ia =0;
        // Unlike the max version, this starts scanning at index 0, so the newest point is read
        // twice. The result is the same.
        pt = GetHistoryPoint(0);
        minvalue = GetPVValue(pt);
        do
        {
            pt = GetHistoryPoint(ia);
            value = GetPVValue(pt);
            if (value < minvalue)
                minvalue = value;
            ia++;
            if ((GetTimeValue(pt) <= mintimevalue) || (ia >= processVarDataset.NumberDatapoints))
                done = true;
        }
        while (!done);
        return minvalue;
    }

    /*Reduce the number of process variable points to newsize, keeping the most recent points at the start of the array. Return
     * a dataset object with the removed points */
    public TimeSimpleDataset TruncateProcessVarDataset(int newsize)
    {
        TimeSimpleDataset olddataset = null;
        int oldsize = 0;

        if (processVarDataset != null)
        {
            oldsize = processVarDataset.NumberDatapoints;
            olddataset = (TimeSimpleDataset)processVarDataset.Clone();
            if (oldsize >= newsize)
            {

                DoubleArray xdatabuffer = processVarDataset.XData;
                DoubleArray ydatabuffer = processVarDataset.YData;
                BoolArray validbuffer = processVarDataset.ValidData;

                // For example, with 1000 points and newsize 500, sizediff is 500. The clone
                // shrinks to the 500 oldest points and the source slides points 500 through 999
                // down to 0 through 499.
                int sizediff = Math.Max(0,oldsize - newsize);
                olddataset.Resize(sizediff);

                // The copy runs forward, which is safe because each source index is at or after
                // its target index.
                for (int i = 0; i < Math.Min(oldsize, newsize); i++)
                {
                    xdatabuffer[i] = xdatabuffer[i + sizediff];
                    ydatabuffer[i] = ydatabuffer[i + sizediff];
                    validbuffer[i] = validbuffer[i + sizediff];
                }

                // Resizing after the shift keeps the newest points and drops the stale tail.
                processVarDataset.Resize(newsize);
            }
            else
                olddataset.Resize(0); 
        }
        return olddataset;
    }

    /// <summary>
    /// Deletes all alarm objects from the process variable.
    /// </summary>
    public void ResetAlarmList()
    {
        // Clears the list but not alarmsSorted. With an empty list, CheckAlarms does nothing, so
        // this has no effect on alarm checks.
        alarmList.Clear();
    }
    /// <summary>
    /// Pairs each alarm limit with the alarm's original position, so Array.Sort can reorder the
    /// positions by limit value.
    /// </summary>
    private class AlarmSort : IComparable
    {
        private double alarmValue;
        private int indexKey;

        public AlarmSort(int indexkey, double alarmvalue)
        {
            indexKey = indexkey;
            alarmValue = alarmvalue;
        }
        
        /*This function must provide a natural sorting order for the objects*/
        public int CompareTo(object o)
        {
            int val = 0;

            AlarmSort a = (AlarmSort)o;
            // Orders ascending by alarmValue. NaN values compare as equal to everything.
            if (a.alarmValue < this.alarmValue) val = 1;
            if (a.alarmValue > this.alarmValue) val = -1;

            return val;
        }

        public int IndexKey
        {
            get
            {
                return indexKey;
            }
            set
            {
                indexKey = value;
            }
        }
        
        public double AlarmValue
        {
            get
            {
                return alarmValue;
            }
            set
            {
                alarmValue = value;
            }
        }

    }

    /// <summary>
    /// Gets the internal list of RTAlarm objects.
    /// </summary>
    public ArrayList AlarmList
    {
        get
        {
            return (alarmList);
        }
    }

    /// <summary>
    /// Gets the last value of the process variable.
    /// </summary>
    public double CurrentValue
    {
        get
        {
            return (currentValue);
        }
      
    }

     /// <summary>
    /// Gets the current value of the process variable as a Point2D point.
    /// </summary>
    public Point2D CurrentPointValue
    {
        get
        {
            // The point is built as (value, time), whatever YMode is set to.
            return (new Point2D(currentValue, timeStamp));
        }
    }

    /// <summary>
    /// Gets the current timestamp in milliseconds used to create the timestamp value for the data objects.
    /// </summary>
    public double TimeStamp
    {
        get
        {
            return (timeStamp);
        }

    }

    /// <summary>
    /// Gets the previous timestamp in milliseconds used to create the timestamp value for the data objects.
    /// </summary>
    public double PrevTimeStamp
    {
        get
        {
            return (prevTimeStamp);
        }

    }

    /// <summary>
    /// Gets the previous value of the process variable.
    /// </summary>
    public double PrevCurrentValue
    {
        get
        {
            return (prevCurrentValue);
        }
    }

    /// <summary>
    /// Gets and sets a process variable identifier (usually provided from the PLC or Historian data sources).
    /// </summary>
    public string TagName
    {
        get
        {
            return (tagName);
        }
        set
        {
            tagName = value;
        }
    }

    /// <summary>
    /// Gets and sets the process variable units.
    /// </summary>
    public string UnitsString
    {
        get
        {
            return (unitsString);
        }
        set
        {
            unitsString = value;
        }
    }

    /// <summary>
    /// Gets and sets a unique identifier string for the process variable.
    /// </summary>
    public string UniqueIdentifier
    {
        get
        {
            return (uniqueIdentifier);
        }
        set
        {
            uniqueIdentifier = value;
        }
    }

    /// <summary>
    /// Gets and sets the short description.
    /// </summary>
    public string ShortDescription
    {
        get
        {
            return (shortDescription);
        }
        set
        {
            shortDescription = value;
        }
    }

    /// <summary>
    /// Gets and sets the detailed description.
    /// </summary>
    public string DetailedDescription
    {
        get
        {
            return (detailedDescription);
        }
        set
        {
            detailedDescription = value;
        }
    }

    /// <summary>
    /// Gets and sets the TimeSimpleDataset object that is tied to this class.
    /// </summary>
    public TimeSimpleDataset ProcessVarDataset
    {
        get
        {
            return (processVarDataset);
        }
        set
        {
            processVarDataset = value;
        }
    }

    /// <summary>
    /// Gets and sets the bool flag that states whether a dataset, if set, should be updated each time the state of the process variable is changed.
    /// </summary>
    public bool DatasetEnableUpdate
    {
        get
        {
            return (datasetEnableUpdate);
        }
        set
        {
            // Turning updates on with no dataset creates an empty dataset named after the current
            // tag. Later changes to the tag name do not rename it.
            if ((processVarDataset == null) && value)
                processVarDataset = new TimeSimpleDataset(tagName, 0);
            datasetEnableUpdate = value;
        }
    }

    /// <summary>
    /// Gets and sets the minimum acceptable value of the process variable.
    /// </summary>
    public double MinimumValue
    {
        get
        {
            return (minimumValue);
        }
        set
        {
            minimumValue = value;
        }
    }

    /// <summary>
    /// Gets and sets the maximum acceptable value of the process variable.
    /// </summary>
    public double MaximumValue
    {
        get
        {
            return (maximumValue);
        }
        set
        {
            maximumValue = value;
        }
    }

    /// <summary>
    /// Gets and sets the default minimum display value.
    /// </summary>
    public double DefaultMinimumDisplayValue
    {
        get
        {
            return (defaultMinimumDisplayValue);
        }
        set
        {
            defaultMinimumDisplayValue = value;
        }
    }

    /// <summary>
    /// Gets and sets the default maximum display value of the process variable.
    /// </summary>
    public double DefaultMaximumDisplayValue
    {
        get
        {
            return (defaultMaximumDisplayValue);
        }
        set
        {
            defaultMaximumDisplayValue = value;
        }
    }

    /// <summary>
    /// Enables/disables the sending of alarm state events for the process variable. If true, after each update of the process variable a check for a high or low alarm state will be made.
    /// </summary>
    public bool AlarmStateEventEnable
    {
        get
        {
            return (alarmStateEventEnable);

        }
        set
        {
            alarmStateEventEnable = value;
        }
    }

    /// <summary>
    /// Enables/disables the sending of alarm transition state events for the process variable. If true, after each update of the process variable a check for a high or low alarm transition state will be made.
    /// </summary>
    public bool AlarmTransitionEventEnable
    {
        get
        {
            return (alarmTransitionEventEnable);

        }
        set
        {
            alarmTransitionEventEnable = value;
        }
    }

    /// <summary>
    /// Enables/disables the checking of the process variable to send an alarm state event for the process variable. If true, after each update of the process variable a check to determine if the process variable is in an alarm state will be made.
    /// </summary>
    public bool AlarmCheckEnable
    {
        get
        {
            return (alarmCheckEnable);

        }
        set
        {
            alarmCheckEnable = value;
        }
    }


    /// <summary>
    /// Gets and sets the status of the last process variable value update. If false, the previous valid value was used.
    /// </summary>
    public bool GoodValue
    {
        get
        {
            return (goodValue);
        }
        set
        {
            goodValue = value;
        }
    }

    /// <summary>
    /// Gets and sets the default attribute of representing the process variable on the chart.
    /// </summary>
    public ChartAttribute DefaultAttribute
    {
        get
        {
            return (defaultAttribute);
        }
        set
        {
            // Stores the caller's object by reference, unlike the constructors, which clone it.
            defaultAttribute = value;
        }
    }

    /// <summary>
    /// Gets and sets the boolean flag that states whether the process variable dataset, if set, should be auto truncated after the dataset gets to a specified autotruncate count or not.
    /// </summary>
    public bool AutoTruncateDataset
    {
        get
        {
            return (autoTruncateDataset);
        }
        set
        {
            autoTruncateDataset = value;
        }
    }

    /// <summary>
    /// Gets and sets the dataset count that is used to determine whether the process variable dataset should be auto truncated after the dataset gets to a specified autotruncate count or not.
    /// </summary>
    public int AutoTruncateMaxCount
    {
        get
        {
            return (autoTruncateMaxCount);
        }
        set
        {
            // There is no check that this stays above AutoTruncateMinCount. If it is at or below
            // that value, every update at or above the max count truncates again.
            autoTruncateMaxCount = value;
        }
    }

    /// <summary>
    /// Gets and sets the dataset count that is used as the new number of datapoints in the dataset after the process variable dataset should be auto truncated after the dataset gets to a specified autotruncate count or not.
    /// </summary>
    public int AutoTruncateMinCount
    {
        get
        {
            return (autoTruncateMinCount);
        }
        set
        {
            autoTruncateMinCount = value;
        }
    }

    /// <summary>
    /// Get and sets the autoscaleflag which determines if the process variable dataset range will be updated by the process variable dataset range.
    /// </summary>
    public bool AutoScaleFlag
    {
        get
        {
            return (autoScaleFlag);
        }
        set
        {
            autoScaleFlag = value;
        }
    }

    /// <summary>
    /// Get and sets the value of the process variable transposed mode. If true the value occurs on the x axis and timestamp on the y axis.
    /// </summary>
    public bool YMode
    {
        get
        {
            return (yMode);
        }
        set
        {
            yMode = value;
        }
    }


    } // end class RTProcessVar
