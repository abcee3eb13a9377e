/*
 * Shows the elapsed time of the primary channel as text in a framed box, reusing one
 * ElapsedTimeLabel as the text template. Draw checks enable and errors, runs PrePlot, then calls
 * DrawRTPanelMeter. That method sizes the box from a two-day sample label and sets the template's
 * time. It then places the text near the indicator rectangle and draws a reused RTTextFrame, whose
 * rectangle becomes the meter's area.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    public class RTElapsedTimePanelMeter: RTPanelMeter
	{
	ElapsedTimeLabel elapsedTimeTemplate = new ElapsedTimeLabel();
	RTTextFrame textframe;
	public override int ErrorCheck(int nerror)
		{
		return(base.ErrorCheck(nerror));
		}
	private void InitDefaults()
		{
		ChartObjType = 5345;
		ChartObjClipping = 2;
		}
	public RTElapsedTimePanelMeter () : base()
		{
		InitDefaults();
		InitDefaultTextColors();
		}
	public void Copy(RTElapsedTimePanelMeter source)
		{
		if (source != null)
			{
			base.Copy(source);
			}
		}
	public override Object  Clone()
		{
		RTElapsedTimePanelMeter retval = new RTElapsedTimePanelMeter();
		retval.Copy(this);
		return(retval);
		}
	public RTElapsedTimePanelMeter (PhysicalCoordinates transform) : base()
		{
		InitDefaults();
		this.SetChartObjScale(transform);
		InitDefaultTextColors();
		}
	/// <summary>
	/// Unlike the transform-only constructors, the constructors taking an attribute call
	/// InitRTPanelMeter and skip InitDefaultTextColors; this one supplies a new process variable.
	/// </summary>
	public RTElapsedTimePanelMeter (PhysicalCoordinates transform, ChartAttribute attrib) : base()
		{
		InitDefaults();
		RTProcessVar pv = new RTProcessVar();
		this.SetChartObjScale(transform);
		InitRTPanelMeter(pv, attrib);
		}
	public RTElapsedTimePanelMeter (PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib) : base()
		{
		InitDefaults();
		this.SetChartObjScale(transform);
		InitRTPanelMeter(datasource, attrib);
		}
	/// <summary>
	/// Measures a two-day elapsed-time label as a wide sample, once for each non-null channel,
	/// keeping the widest result but at least 5. The result is capped at 500, or, when BarOrient is
	/// 1, at the graph width per channel. For example, a 600-wide graph with 3 channels caps it at
	/// 200, and Math.Max keeps zero channels from dividing by zero.
	/// </summary>
	protected double CalcTimeFrameMinWidth(Graphics g2)
		{
		ElapsedTimeLabel etl = elapsedTimeTemplate;
		double temp = 5;
		double minLength = 5;
		double maxLength = 500;
		RTProcessVar pv;
		System.TimeSpan ts;
		if(this.BarOrient == 1)
			{
			maxLength = base.ChartObjScale.GetGraphRect().GetWidth()/Math.Max(1,this.numChannels);
			}
		elapsedTimeTemplate.SetResizedTextFont();
		for(int i=0;i<numChannels;i++)
			{
			pv = GetRTProcessVar(i);
			if(pv != null)
				{
				ts = System.TimeSpan.FromDays(2.0);  // Approximately longest time (2 days) 
				etl.SetTimeValue(ts);
				String label = etl.GetTextString();
				temp = etl.ChartObjScale.GetStringX(g2, label);
				if(temp > minLength)
					minLength = temp;
				}
			}
		minLength = Math.Min(minLength, maxLength);
		return(minLength);
		}
	public override void DrawRTPanelMeter(Graphics g2, GraphicsPath path)
		{
		RTProcessVar pv = this.RTDataSource;
		if(pv == null)
			return;
	
		double minLength = 0;
		
		minLength = CalcTimeFrameMinWidth(g2);
		// The box is at least as wide as both the sample label and PanelMeterMinWidth.
		minLength = Math.Max(minLength, PanelMeterMinWidth);
		
		System.TimeSpan elapsedTime = GetCurrentProcessElapsedTimeValue(primaryChannel);
		
		ElapsedTimeLabel etl = this.elapsedTimeTemplate;
		etl.TimeValue = elapsedTime;
		
		String labelString = elapsedTimeTemplate.GetTextString();
		// The text is anchored at the data source's time stamp and current value, placed relative
		// to IndicatorRect.
		Point2D point = new Point2D(pv.TimeStamp, pv.CurrentValue);
		
		CalcTextPosition(g2, elapsedTimeTemplate, point, base.IndicatorRect);
		
		Color savecolor = etl.LineColor;
		
		// The frame is created on the first draw and reinitialised with the current scale, label
		// and attributes on later draws.
		if(textframe == null)
			textframe = new RTTextFrame(base.ChartObjScale, etl, ChartObjAttributes);
		else
			textframe.InitTextFrame(this.ChartObjScale, etl, ChartObjAttributes);
		textframe.Frame3DEnable = this.Frame3DEnable;
		textframe.MinTextBoxWidth = minLength;
		textframe.TightenTextBox = true;
		textframe.SetChartObjScale(GetChartObjScale());
		textframe.SetResizeMultiplier(ResizeMultiplier);
		textframe.SetChartObjEnable(GetChartObjEnable());
		textframe.Draw(g2);
		
		// Records the drawn frame's rectangle as the meter's area.
		this.panelMeterRectangle = textframe.TextFrame.FrameRect;
		
		// After the frame has drawn, the saved line color is restored and the scale's attributes
		// and clipping are reset to this meter's.
		etl.LineColor = savecolor;
		ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
		ChartObjScale.SetClippingArea(ChartObjClipping);
		}
	/// <summary>
	/// Forwards the multiplier to the template so its text scales with the meter.
	/// </summary>
	public override void SetResizeMultiplier(double multiplier)
        {
    	ResizeMultiplier = multiplier;
    	if(elapsedTimeTemplate != null)
    		elapsedTimeTemplate.SetResizeMultiplier(ResizeMultiplier);
        }
	public override void Draw(Graphics g2)
		{
		if(GetChartObjEnable() != 1)
			return;
		if(ErrorCheck(0) != 0)
			return;
		PrePlot(g2);
		DrawRTPanelMeter(g2, ThePath);
		}
	public ElapsedTimeLabel TimeTemplate
        {
		get{return elapsedTimeTemplate;}
		// Replacing the template reruns InitDefaults, which resets the object type and clipping.
		set{elapsedTimeTemplate = value; InitDefaults();}
        }
	public override ChartLabel GetPanelMeterTemplate()
        {
		return(elapsedTimeTemplate);
        }
	/// <summary>
	/// The text color is stored as the template's line color.
	/// </summary>
	public Color TextColor
    	{
		get{return(elapsedTimeTemplate.LineColor);}
		set{elapsedTimeTemplate.LineColor = value;}
    	}
	}
}
