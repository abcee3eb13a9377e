using System;
using System.Drawing.Drawing2D;
using System.Collections;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
  /// <summary>
  /// Simulates a process control variable (PCV). A PCV is a variable whose value is the result of
  ///  an outside process or measurement, instead of being calculated locally. The value of this variable
  ///  may be controlled by some device, or other process, and so is referred to as a controlled, or process variable.
  ///  For example the value of an temperaturesensor is controlled by the surrounding air temperature.
  ///  A device like a live bar graph display or digital panel meter would normally get the value for its variable
  ///  by downloading the current value of the variable via a communications protocol.
  ///  In a real implementation of this class, the function which sets the value of this class would act like the
  ///  bridge to the real-world: i.e. it would make a call to a high-level GET function to get the value of the
  ///  real-world variable. This function would be written to match the communications API for the application.
  /// </summary>
  public class RTMultiProcessVar : ChartObj
  {
    private const int CHART_RT_MULTIPROCESSVAR = 5012;
    /// <summary>
    /// Entries are kept in insertion order; index i here lines up with element i of the value array
    /// passed to SetCurrentValue, and entry 0 drives auto-truncation and supplies the shared x
    /// data.
    /// </summary>
    internal ArrayList processVarList = new ArrayList(4);
    internal bool datasetEnableUpdate;

    //Defines an unique identifier for this variable. It can be used by a application to link this variable to a source of
    // data. It can be used to split up a string into multiple numeric values.
    internal string uniqueIdentifier = "";

    // defines a short name for this process variable. Normally this is a short name that would appear in a tag name
    // database for a process control system.
    internal string tagName = "MPV01";

    // Defines a short description of a process variable. This description can be used in any user interface
    // screens related to the monitoring or control of the application.
    internal string shortDescription = "";

    // Defines a detailed description of a process variable. This description can be used in any user interface
    // screens related to the monitoring or control of the application.
    internal string detailedDescription = "";

    /// <summary>
    /// Time of the latest update in calendar milliseconds; GetCalendarTimeStamp casts it to long,
    /// so any fraction of a millisecond is dropped.
    /// </summary>
    internal double timeStamp;
    internal double prevTimeStamp;
    /// <summary>
    /// Trimming starts once channel 0 holds AutoTruncateMaxCount points and cuts every channel back
    /// to AutoTruncateMinCount, so the minimum should stay below the maximum.
    /// </summary>
    private bool autoTruncateDataset = false;
    private int autoTruncateMaxCount = 200;
    private int autoTruncateMinCount = 100;

    public event RTGroupDatasetTruncateDelegate RTGroupDatasetTruncateEventHandler = null;

    public RTMultiProcessVar()
    {
      // object constructor
      InitDefaults();
    }

    public RTMultiProcessVar(String tagname, RTProcessVar[] processvars)
    {
      // object constructor
      InitDefaults();
      tagName = tagname;

      for (int i = 0; i < processvars.Length; i++)
        AddProcessVar(processvars[i]);
    }

    /// <summary>
    /// Returns the new number of entries, which is also one more than the index the variable was
    /// stored at. Null entries are accepted, and the loops that read entries skip them.
    /// </summary>
    public int AddProcessVar(RTProcessVar pv)
    {
      processVarList.Add(pv);

      return processVarList.Count;
    }

    public void ResetProcessVar()
    {
      processVarList.Clear();
    }

    public override Object Clone()
    {
      var ref2 = new RTMultiProcessVar(); ref2.Copy(this); return ref2;
    }

    private void InitDefaults()
    {
      ChartObjType = CHART_RT_MULTIPROCESSVAR;
    }

    /// <summary>
    /// Copies the scalar fields only. The process variable list and the truncation settings are not
    /// copied, so a clone starts with no channels and with truncation turned off.
    /// </summary>
    public void Copy(RTMultiProcessVar source)
    {
      //do nothing for a null source
      if (source == null)
        return;

      base.Copy(source);

      timeStamp = source.timeStamp;
      prevTimeStamp = source.prevTimeStamp;
      datasetEnableUpdate = source.datasetEnableUpdate;
      uniqueIdentifier = source.uniqueIdentifier;
      tagName = source.tagName;
      shortDescription = source.shortDescription;
      detailedDescription = source.detailedDescription;
    }

    public override int ErrorCheck(int nerror)
    {
      return nerror;
    }

    public ChartCalendar GetCalendarTimeStamp()
    {
      var reference = new ChartCalendar();
      ChartCalendar.SetCalendarMsecs(reference, (long)timeStamp);
      return reference;
    }

    public RTProcessVar GetProcessVar(int i)
    {
      return (RTProcessVar)processVarList[i];
    }

    public TimeSimpleDataset GetProcessVarDataset(int i)
    {
      RTProcessVar pv = GetProcessVar(i);
      TimeSimpleDataset ds = null;

      if (pv != null)
        ds = pv.ProcessVarDataset;

      return ds;
    }

    /// <summary>
    /// pv must hold at least as many values as there are process variables, otherwise the indexer
    /// throws; extra values are ignored.
    /// </summary>
    public virtual void SetCurrentValue(double timestamp, double[] pv)
    {
      var discardedgroup = new TimeGroupDataset();
      var keptgroup = new TimeGroupDataset();

      // The previous stamp has to be saved before the new one is stored, or PrevTimeStamp would
      // end up equal to TimeStamp.
      prevTimeStamp = timeStamp;
      this.timeStamp = timestamp;

      RTProcessVar rtpv;
      for (int i = 0; i < processVarList.Count; i++)
      {
        rtpv = GetProcessVar(i);

        if (rtpv != null)
          rtpv.SetCurrentValue(timestamp, pv[i]);
      }

      // Only channel 0 is tested against the limit, which assumes every channel gets a point on
      // every call and so grows in step with it.
      if (processVarList.Count > 0)
      {
        rtpv = GetProcessVar(0);

        // With max 200 and min 100, the 200th update trims every channel to 100 points, and the
        // next trim comes 100 updates later.
        if (autoTruncateDataset && rtpv.ProcessVarDataset.NumberDatapoints >= autoTruncateMaxCount)
        {
          discardedgroup.DataName = TagName;
          keptgroup.DataName = TagName;

          // Unlike the update loop above, this loop does not check for null entries, so a null
          // process variable here throws.
          for (int i = 0; i < processVarList.Count; i++)
          {
            rtpv = GetProcessVar(i);
            // discardedgroup is built from the datasets returned by the truncate call, and
            // keptgroup from each variable's dataset after the truncate call.
            TimeSimpleDataset newds = rtpv.TruncateProcessVarDataset(autoTruncateMinCount);

            if (i == 0)
            {
              discardedgroup.SetXData(newds.XData);
              keptgroup.SetXData((rtpv.ProcessVarDataset).XData);
            }

            DoubleArray ydata = (newds).YData;
            discardedgroup.AddGroup(ydata.GetElements());
            ydata = ((rtpv.ProcessVarDataset)).YData;
            keptgroup.AddGroup(ydata.GetElements());
          }

          // The event arguments are built even when no handler is attached. Handlers receive both
          // group datasets with the tag name as their data name.
          var e = new RTGroupDatasetTruncateArgs(this, keptgroup, discardedgroup);

          if (RTGroupDatasetTruncateEventHandler != null)
            RTGroupDatasetTruncateEventHandler(this, e);
        }
      }
    }

    /// <summary>
    /// Channel 0 supplies the x values for the whole group, so every channel's dataset should have
    /// the same point count and times. A null entry throws here.
    /// </summary>
    public TimeGroupDataset GetGroupDataset()
    {
      TimeSimpleDataset pvds;
      DoubleArray xdata, ydata;

      var tgds = new TimeGroupDataset();

      tgds.DataName = TagName;

      for (int i = 0; i < processVarList.Count; i++)
      {
        pvds = GetProcessVarDataset(i);

        if (i == 0)
        {
          xdata = (pvds).XData;
          tgds.SetXData(xdata);
        }

        ydata = ((pvds)).YData;
        tgds.AddGroup(ydata.GetElements());
      }

      return tgds;
    }

    public RTProcessVar[] GetProcessVarArray()
    {
      var pvarray = new RTProcessVar[processVarList.Count];

      for (int i = 0; i < processVarList.Count; i++)
        pvarray[i] = (RTProcessVar)processVarList[i];

      return pvarray;
    }

    /// <summary>
    /// Stamps the values with the current calendar time in milliseconds.
    /// </summary>
    public virtual void SetCurrentValue(double[] pv)
    {
      double ctime = ChartCalendar.GetCalendarMsecs(new ChartCalendar());
      SetCurrentValue(ctime, pv);
    }

    public virtual void SetCurrentValue(ChartCalendar gv, double[] pv)
    {
      double ctime = ChartCalendar.GetCalendarMsecs(gv);
      SetCurrentValue(ctime, pv);
    }

    public double[] CurrentValue
    {
      get
      {
        RTProcessVar rtpv;
        double[] pv = new double[processVarList.Count];

        for (int i = 0; i < processVarList.Count; i++)
        {
          rtpv = GetProcessVar(i);

          if (rtpv != null)
            pv[i] = rtpv.CurrentValue;
        }

        return pv;
      }
    }

    public double TimeStamp
    {
      get
      {
        return timeStamp;
      }
    }

    public double PrevTimeStamp
    {
      get
      {
        return prevTimeStamp;
      }
    }

    public double[] PrevCurrentValue
    {
      get
      {
        RTProcessVar rtpv;
        double[] pv = new double[processVarList.Count];

        for (int i = 0; i < processVarList.Count; i++)
        {
          rtpv = GetProcessVar(i);

          if (rtpv != null)
            pv[i] = rtpv.PrevCurrentValue;
        }

        return pv;
      }
    }

    // defines a short name for this process variable. Normally this is a short name that would appear in a tag name
    // database for a process control system.
    public string TagName
    {
      get
      {
        return tagName;
      }

      set
      {
        tagName = value;
      }
    }

    //Defines an unique identifier for this variable. It can be used by a application to link this variable to a source of data.
    // It can be used to split up a string into multiple numeric values.
    public string UniqueIdentifier
    {
      get
      {
        return uniqueIdentifier;
      }

      set
      {
        uniqueIdentifier = value;
      }
    }

    // Defines a short description of a process variable. This description can be used in any user interface screens related to the monitoring or control of the application.
    public string ShortDescription
    {
      get
      {
        return shortDescription;
      }

      set
      {
        shortDescription = value;
      }
    }

    // Defines a detailed description of a process variable.
    // This description can be used in any user interface screens related to the monitoring or control of the application.
    public string DetailedDescription
    {
      get
      {
        return detailedDescription;
      }

      set
      {
        detailedDescription = value;
      }
    }

    public ArrayList ProcessVarList
    {
      get
      {
        return processVarList;
      }
    }

    /// <summary>
    /// Setting this pushes the flag to every variable already in the list; variables added later
    /// keep their own setting.
    /// </summary>
    public bool DatasetEnableUpdate
    {
      get
      {
        return datasetEnableUpdate;
      }

      set
      {
        RTProcessVar pv = null;

        for (int i = 0; i < processVarList.Count; i++)
        {
          pv = (RTProcessVar)processVarList[i];
          if (pv != null)
            pv.DatasetEnableUpdate = value;
        }

        datasetEnableUpdate = value;
      }
    }

    public bool AutoTruncateDataset
    {
      get
      {
        return autoTruncateDataset;
      }

      set
      {
        autoTruncateDataset = value;
      }
    }

    public int AutoTruncateMaxCount
    {
      get
      {
        return autoTruncateMaxCount;
      }

      set
      {
        autoTruncateMaxCount = value;
      }
    }

    public int AutoTruncateMinCount
    {
      get
      {
        return autoTruncateMinCount;
      }

      set
      {
        autoTruncateMinCount = value;
      }
    }

    public int Count
    {
      get
      {
        return processVarList.Count;
      }
    }

    /// <summary>
    /// An index beyond the end returns null on get and is ignored on set. A negative index is still
    /// passed through to the list, which throws.
    /// </summary>
    public RTProcessVar this[int index]
    {
      get
      {
        RTProcessVar arrayitem = null;

        if (index < processVarList.Count)
          arrayitem = (RTProcessVar)processVarList[index];

        return arrayitem;
      }

      set
      {
        if (index < processVarList.Count)
          processVarList[index] = value;
      }
    }
  }
}
