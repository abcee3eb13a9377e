/*
 * Abstract base for indicators that show several process variables at once, one channel per
 * RTProcessVar in the shared rtDataSource container. Callers fill the container through
 * SetRTDataSource or AddProcessVar, and the inherited numChannels and primaryChannel then select
 * which entries the accessors read. Every per-channel accessor returns null when the channel is
 * past the end of the list or its slot is empty. MakeMultiValueAttribArray builds one drawing
 * attribute per channel from caller attributes or the variables' defaults.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
  // The base class for indicators that display the values of several process variables.
  public abstract class RTMultiValueIndicator : RTPlot
  {
    private const int CHART_RT_MULTIVALUEINDICATOR = 5300;
    /// <summary>
    /// Copied by Copy; subclasses compare it against COLOR_INDICATOR_TEXT or COLOR_INDICATOR_FILL
    /// to decide whether an alarm recolours the text or the fill.
    /// </summary>
    internal int alarmIndicatorColorMode;

    /// <summary>
    /// Starts as an empty container, so AddProcessVar works before any data source is set; the
    /// RTDataSource setter can replace it with null, which ErrorCheck reports as 530.
    /// </summary>
    internal RTMultiProcessVar rtDataSource = new RTMultiProcessVar();

    public RTMultiValueIndicator()
    {
      // object constructor
      InitDefaults();
    }

    private void InitDefaults()
    {
      ChartObjType = CHART_RT_MULTIVALUEINDICATOR;
    }

    public override int ErrorCheck(int nerror)
    {
      // An error code already passed in takes precedence and reaches the base check unchanged.
      if (nerror == 0)
      {
        if (rtDataSource == null)
          nerror = 530;
      }

      return base.ErrorCheck(nerror);
    }

    public void Copy(RTMultiValueIndicator source)
    {
      //do nothing for a null source
      if (source == null)
        return;

      base.Copy(source);
      alarmIndicatorColorMode = source.alarmIndicatorColorMode;
    }

    public override bool CheckValidPoint(double x, double y, bool valid)
    {
      return valid && ChartObjScale.CheckValidPoint(x, y);
    }

    public void AddProcessVar(RTProcessVar pv)
    {
      rtDataSource.AddProcessVar(pv);
    }

    public void ResetProcessVar()
    {
      rtDataSource.ResetProcessVar();
    }

    /// <summary>
    /// Replaces only the primary channel's slot, and only if that slot already exists, yet
    /// numChannels becomes 1 either way; on an empty list nothing is stored but the count is still
    /// 1.
    /// </summary>
    public void SetRTDataSource(RTProcessVar pv)
    {
      if (rtDataSource != null && primaryChannel < rtDataSource.Count)
        rtDataSource[primaryChannel] = pv;

      numChannels = 1;
    }

    /// <summary>
    /// Clears the list and re-adds in array order, so channel i is pv[i] and numChannels equals
    /// pv.Length.
    /// </summary>
    public void SetRTDataSource(RTProcessVar[] pv)
    {
      rtDataSource.ResetProcessVar();

      for (int i = 0; i < pv.Length; i++)
        rtDataSource.AddProcessVar(pv[i]);

      numChannels = pv.Length;
    }

    public double[] GetCurrentProcessValues()
    {
      var value = new double[numChannels];
      RTProcessVar pv = GetRTProcessVar();
      int j = 0;

      for (int i = 0; i < numChannels; i++)
      {
        value[j] = GetCurrentProcessValue(i);
        j++;
      }

      return value;
    }

    public ChartDataset GetDataset(int channel)
    {
      ChartDataset ds = null;
      RTProcessVar pv = null;

      if (rtDataSource != null && channel < rtDataSource.Count && rtDataSource[channel] != null)
      {
        pv = (RTProcessVar)rtDataSource[channel];

        if (pv != null)
          ds = pv.ProcessVarDataset;
      }

      return ds;
    }

    /// <summary>
    /// Channel i takes a clone of attribs[i] when present; otherwise the variable's
    /// DefaultAttribute is used as is, not cloned; with no variable, a green solid width-1
    /// attribute. With two attribs and three channels, channel 2 falls back.
    /// </summary>
    internal void MakeMultiValueAttribArray(ChartAttribute[] attribs, int nchannels)
    {
      var attriblist = new ChartAttribute[nchannels];
      RTProcessVar pv = null;

      for (int i = 0; i < nchannels; i++)
      {
        if (attribs != null && i < attribs.Length)
        {
          if (attribs[i] != null)
            attriblist[i] = (ChartAttribute)attribs[i].Clone();
        }

        if (attriblist[i] == null)
        {
          pv = rtDataSource[i];

          if (pv != null)
            attriblist[i] = pv.DefaultAttribute;
          else
            attriblist[i] = new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green);
        }
      }

      InitSegmentAttributes(attriblist, nchannels);
    }

    public override ChartDataset GetDataset()
    {
      RTProcessVar pv = null;
      ChartDataset cds = null;

      if (rtDataSource != null && primaryChannel < rtDataSource.Count && rtDataSource[primaryChannel] != null)
      {
        pv = (RTProcessVar)rtDataSource[primaryChannel];

        if (pv != null)
          cds = pv.ProcessVarDataset;
      }

      return cds;
    }

    public override RTProcessVar GetRTProcessVar()
    {
      RTProcessVar pv = null;

      if (rtDataSource != null && primaryChannel < rtDataSource.Count)
        pv = (RTProcessVar)rtDataSource[primaryChannel];

      return pv;
    }

    public override RTProcessVar GetRTProcessVar(int channel)
    {
      RTProcessVar pv = null;

      if (rtDataSource != null && channel < rtDataSource.Count)
        pv = (RTProcessVar)rtDataSource[channel];

      return pv;
    }

    protected void CalcBarRect(double x, double y, Rectangle2D rect)
    {
      double xloc;
      double yloc;
      double width;
      double height;
      double offset;

      if (BarJust == BAR_JUST_CENTER)
        offset = BarWidth / 2;
      else if (BarJust == BAR_JUST_RIGHT)
        offset = BarWidth;
      else
        offset = 0;

      // BarOrient 0 draws horizontally from FillBaseValue to x; e.g. BarWidth 4, centred, x 10, y
      // 5, base 0 gives frame (0, 3, 10, 4). A value below the base yields a negative width or
      // height.
      if (BarOrient == 0)
      {
        xloc = FillBaseValue;
        yloc = y - offset;
        width = x - FillBaseValue;
        height = BarWidth;
      }
      else
      {
        xloc = x - offset;
        yloc = FillBaseValue;
        width = BarWidth;
        height = y - FillBaseValue;
      }

      rect.SetFrame(xloc, yloc, width, height);
    }

    public RTMultiProcessVar RTDataSource
    {
      get
      {
        return rtDataSource;
      }

      set
      {
        rtDataSource = value;
      }
    }

    public double CurrentProcessValue
    {
      get
      {
        return GetCurrentProcessValue(primaryChannel);
      }
    }

    public int AlarmIndicatorColorMode
    {
      get
      {
        return alarmIndicatorColorMode;
      }

      set
      {
        alarmIndicatorColorMode = value;
      }
    }
  }
}
