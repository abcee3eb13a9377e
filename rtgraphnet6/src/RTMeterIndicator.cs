namespace com.ixnerel.rtgraphnet6;

using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

/// <summary>
/// Base class for creating R-T meter indicators. This class creates the background for the indicator, concrete class types QCMeterNeedleIndicator create the needle for the indicator on top of this background.
/// </summary>
public abstract class RTMeterIndicator : RTSingleValueIndicator
{
    /// <summary>
    /// Axis object associated with this meter indicator.
    /// </summary>
    internal RTMeterAxis meterAxis;

    /// <summary>
    /// Enable sthe drawing of a background around the dynamic area to which the indicator is going to draw in.
    /// </summary>
    internal bool indicatorBackgroundEnable;

    /// <summary>
    /// Check error for any internal consistency problems.
    /// <returns>0 if no errors, > 0 if there are errors.</returns>
    /// </summary>
    public override int ErrorCheck(int nerror)
    {
        return base.ErrorCheck(nerror);
    }

    private void InitDefaults()
    {
        ZOrder = 150;
        ChartObjType = 5330;
    }

    /// <summary>
    /// Normalized value of dial when under range (shows as minimum value).
    /// </summary>
    internal double underRangeNormalizedValue = -0.1;

    /// <summary>
    /// Normalized value of dial when over-range (shows as maximum value).
    /// </summary>
    internal double overRangeNormalizedValue = 0.1;

    /// <summary>
    /// Style of indicator to draw.
    /// </summary>
    internal int indicatorSubtype = 1;

    internal ChartAttribute indicatorBackground = new ChartAttribute(Color.Black, 1.0, DashStyle.Solid, Color.Black);

    /// <summary>
    /// Create a R-T meter indicator.
    /// </summary>
    public RTMeterIndicator()
    {
        InitDefaults();
    }

    /**
     * Copy the contents of one RTMeterIndicator object into another.
     * @param source - object with contents to be copied.
     */
    public void Copy(RTMeterIndicator source)
    {
        if (source != null)
        {
            base.Copy(source);
            underRangeNormalizedValue = source.underRangeNormalizedValue;
            overRangeNormalizedValue = source.overRangeNormalizedValue;
            // The axis reference is shared with the source, not copied, while the background
            // attribute is cloned.
            meterAxis = source.meterAxis;
            indicatorSubtype = source.indicatorSubtype;
            // A null source background keeps this object's existing background rather than setting
            // it to null.
            if (source.indicatorBackground != null)
            {
                indicatorBackground = (ChartAttribute)source.indicatorBackground.Clone();
            }
            indicatorBackgroundEnable = source.indicatorBackgroundEnable;
        }
    }

    /// <summary>
    /// Initialize a new meter indicator.
    /// <param name="frame">   QCMeterCoordinates for this object.</param>
    /// <param name="datasource"> Associated data.</param>
    /// <param name="attrib">  New attribute object.</param>
    /// </summary>
    public void InitRTMeterIndicator(RTMeterCoordinates frame, RTProcessVar datasource, ChartAttribute attrib)
    {
        // InitDefaults resets ZOrder and the object type, so a Z-order set earlier is lost when
        // this runs.
        InitDefaults();
        SetChartObjScale(frame);
        SetRTDataSource(datasource);
        ChartObjAttributes = attrib;
    }

    /// <summary>
    /// Clamp the position of an indicator to fit to the bounds of thee dial coordinate system.
    /// <param name="mvalue">  Raw process variable value as an indicator.</param> 
    /// <returns> Indicator value clamped to fit within the meter's coordinate system. </returns>
    /// </summary>
    protected double ClampIndicatorPosition(double mvalue)
    {
        double retval;
        double outputvalue = mvalue;
        RTMeterCoordinates meterframe = (RTMeterCoordinates)GetChartObjScale();
        double scalerange = meterframe.endArcScale - meterframe.StartArcScale;
        // The alarm margins are fractions of the scale span. On a 0 to 100 scale with the -0.1 and
        // 0.1 defaults, readings are held within -10 and 110, just past each end of the dial.
        double underrangevalue = meterframe.StartArcScale + scalerange * underRangeNormalizedValue;
        double overrangevalue = meterframe.EndArcScale + scalerange * overRangeNormalizedValue;
        // The two limits are checked separately and in order. If a negative span puts the under
        // limit above the over limit, the over-range check runs last and wins.
        if (mvalue < underrangevalue)
        {
            outputvalue = underrangevalue;
        }

        if (mvalue > overrangevalue)
        {
            outputvalue = overrangevalue;
        }

        retval = outputvalue;
        return retval;
    }

    /// <summary>
    /// Specifies the RTMeterAxis object associated with this indicator. This axis object is an analog meter scale that will area will be  
    /// drawn underneath the dynamic indicator area. The layout of the RTMeterAxis object is set to look at the same coordinate system
    /// as the dynamic indicator object.
    /// </summary> 
    public RTMeterAxis MeterAxis
    {
        set => meterAxis = value;
        get => meterAxis;
    }

    /// <summary>
    /// Normalized value of dial when under range (shows as minimum value).
    /// </summary>
    public double UnderRangeNormalizedValue
    {
        set => underRangeNormalizedValue = value;
        get => underRangeNormalizedValue;
    }

    /// <summary>
    /// Normalized value of dial when over-range (shows as maximum value).
    /// </summary>
    public double OverRangeNormalizedValue
    {
        set => overRangeNormalizedValue = value;
        get => overRangeNormalizedValue;
    }

    /// <summary>
    /// Specifies the different styles of meter indicators to draw.
    /// </summary>
    public int IndicatorSubtype
    {
        set => indicatorSubtype = value;
        get => indicatorSubtype;
    }

    /// <summary>
    /// Attributes used when drawing the indicator background.
    /// </summary>
    public ChartAttribute IndicatorBackground
    {
        set => indicatorBackground = value;
        get => indicatorBackground;
    }

    /// <summary>
    ///  Flag enabled drawing a qood background behind the indicator and data string.
    /// </summary>
    public bool IndicatorBackgroundEnable
    {
        set => indicatorBackgroundEnable = value;
        get => indicatorBackgroundEnable;
    }
}
