using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
  public class RTNumericPanelMeter : RTPanelMeter
  {
    private const int CHART_RT_NUMERICPANELMETER = 5341;
    private RTTextFrame textframe;

    private NumericLabel numericTemplate = new NumericLabel();

    public RTNumericPanelMeter()
    {
      // object constructor
      InitDefaults();
      InitDefaultTextColors();
    }

    public void Copy(RTNumericPanelMeter source)
    {
      //do nothing for a null source
      if (source == null)
        return;

      base.Copy(source);
    }

    public override Object Clone()
    {
      var ref2 = new RTNumericPanelMeter(); ref2.Copy(this); return ref2;
    }

    public override int ErrorCheck(int nerror)
    {
      return base.ErrorCheck(nerror);
    }

    private void InitDefaults()
    {
      ChartObjType = CHART_RT_NUMERICPANELMETER;

      // This is required to get a frame, if any, drawn outside the graphing area.
      ChartObjClipping = ChartObj.CLIP_NONE;

      PositionType = ChartObj.PHYS_POS;
    }

    public RTNumericPanelMeter(PhysicalCoordinates transform)
    {
      // object constructor
      InitDefaults();
      SetChartObjScale(transform);

      InitDefaultTextColors();
    }

    public RTNumericPanelMeter(PhysicalCoordinates transform, ChartAttribute attrib)
    {
      // object constructor
      InitDefaults();
      var testgauge = new RTProcessVar();
      SetChartObjScale(transform);
      InitRTPanelMeter(testgauge, attrib);
    }

    public RTNumericPanelMeter(PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib)
    {
      // object constructor
      InitDefaults();
      SetChartObjScale(transform);
      InitRTPanelMeter(datasource, attrib);
    }

    /// <summary>
    /// Sizes the frame to fit the wider of the formatted minimum and maximum display values. When
    /// BarOrient is 1, the width is capped at the graph width divided by the channel count,
    /// otherwise at 500.
    /// </summary>
    protected double CalcValueFrameMinWidth(Graphics g2, double minvalue, double maxvalue)
    {
      // This is the shared template itself, not a copy, so setting its numeric value here changes
      // the template.
      var tempvalue = numericTemplate;
      double maxallowedvaluewidth = 500;

      if (BarOrient == 1)
        maxallowedvaluewidth = ((WorkingCoordinates)ChartObjScale).GetGraphRect().GetWidth() / Math.Max(1, numChannels);

      tempvalue.SetNumericValue(minvalue);
      string tmax = tempvalue.GetTextString();
      double minvaluewidth = ((UserCoordinates)tempvalue.ChartObjScale).GetStringX(g2, tmax);

      tempvalue.SetNumericValue(maxvalue);
      tmax = tempvalue.GetTextString();
      double maxvaluewidth = ((UserCoordinates)tempvalue.ChartObjScale).GetStringX(g2, tmax);

      double framewidth = Math.Min(Math.Max(minvaluewidth, maxvaluewidth), maxallowedvaluewidth);

      return framewidth;
    }

    /// <summary>
    /// Routine used to calculate all parameters and draw a numeric panel meter.
    /// </summary>
    /// <param name="g2">
    /// Graphics handle for the device context.
    /// </param>
    /// <param name="path">
    /// GraphicsPath for the graph.
    /// </param>
    public override void DrawRTPanelMeter(Graphics g2, GraphicsPath path)
    {
      RTProcessVar rtpv;
      var attrib = ChartObjAttributes;
      Color orgfillcolor = attrib.FillColor;
      // The user's template is changed temporarily while drawing. Its colour is restored below,
      // but its numeric value keeps the last value drawn.
      var tempvalue = numericTemplate;
      tempvalue.SetResizedTextFont();

      double framewidth;
      rtpv = RTDataSource;

      if (rtpv != null)
      {
        framewidth = CalcValueFrameMinWidth(g2, rtpv.DefaultMinimumDisplayValue, rtpv.DefaultMaximumDisplayValue);
        framewidth = Math.Max(framewidth, PanelMeterMinWidth);
        double currentvalue = GetCurrentProcessValue(primaryChannel);

        //Set temporary template value numeric label's value = the current process value
        tempvalue.NumericValue = currentvalue;

        string text = tempvalue.GetTextString();

        var point = new Point2D(rtpv.TimeStamp, rtpv.CurrentValue);

        CalcTextPosition(g2, numericTemplate, point, IndicatorRect);

        // Make copies of the colors for tempvalue and the value frame
        Color tempvaluecolor = tempvalue.LineColor;

        // Color the text based on the alarm level it is at
        if (AlarmIndicatorColorMode == COLOR_INDICATOR_TEXT)
          tempvalue.LineColor = GetAlarmTextColor(primaryChannel, currentvalue, tempvalue.LineColor);
        else if (AlarmIndicatorColorMode == COLOR_INDICATOR_FILL)
        {
          // In fill mode, when the fill colour differs from the normal fill, the text switches to
          // the contrast colour so it stays readable on the alarm fill.
          attrib.FillColor = GetAlarmFillColor(primaryChannel, currentvalue);

          if (attrib.FillColor != orgfillcolor)
            tempvalue.LineColor = contrastTextAlarmColor;
        }

        // The text frame is created once and reinitialised on later draws, so it is not rebuilt on
        // every draw.
        if (textframe == null)
          textframe = new RTTextFrame(ChartObjScale, tempvalue, attrib);
        else
          textframe.InitTextFrame(ChartObjScale, tempvalue, attrib);

        textframe.Frame3DEnable = Frame3DEnable;
        textframe.MinTextBoxWidth = framewidth;
        textframe.TightenTextBox = true;
        textframe.SetChartObjEnable(GetChartObjEnable());
        textframe.SetChartObjScale(GetChartObjScale());
        textframe.SetResizeMultiplier(ResizeMultiplier);
        textframe.Draw(g2);

        ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
        ChartObjScale.SetClippingArea(ChartObjClipping);

        // Getting the values back the way they were when the user's template is called again!!!
        tempvalue.LineColor = tempvaluecolor;
        panelMeterRectangle = textframe.TextFrame.FrameRect;
      }

      // attrib is the same object as ChartObjAttributes, so the alarm fill has to be undone here
      // or it would stay in effect after the alarm clears.
      attrib.FillColor = orgfillcolor;
    }

    public override void SetResizeMultiplier(double multiplier)
    {
      ResizeMultiplier = multiplier;

      if (numericTemplate != null)
        numericTemplate.SetResizeMultiplier(ResizeMultiplier);
    }

    /// <summary> User overriden virtual function call which is used to draw this chart object. This function is called when using Layout's, if the ChartObjEnable flag in the chart object
    /// is turned on, and if error checking finds no errors. It can also be called directly to draw the chart object. </summary>
    /// <param name="g2">  graphics handle for the device context to draw the graph in</param>
    public override void Draw(Graphics g2)
    {
      if (GetChartObjEnable() != ChartObj.TURN_ON)
        return;

      if (ErrorCheck(ChartObj.NO_ERROR) != ChartObj.NO_ERROR)
        return;

      PrePlot(g2);

      DrawRTPanelMeter(g2, ThePath);
    }

    public NumericLabel NumericTemplate
    {
      get
      {
        return numericTemplate;
      }

      // Assigning a new template reapplies the defaults, which resets the object type, clipping
      // and position type.
      set
      {
        numericTemplate = value;
        InitDefaults();
      }
    }

    public Color TextColor
    {
      get
      {
        return numericTemplate.LineColor;
      }

      set
      {
        numericTemplate.LineColor = value;
      }
    }

    public override ChartLabel GetPanelMeterTemplate()
    {
      return numericTemplate;
    }
  }
}
