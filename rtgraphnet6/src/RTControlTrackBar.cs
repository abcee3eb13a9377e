/*
 * Wraps a WinForms TrackBar so it can be driven with double values. The double range, steps, tick
 * spacing and value live in the rt fields. Each change is mapped onto the integer base control by
 * multiplying by scaleFactor, which is the inverse of the small step. Every constructor and range
 * setter runs ErrorCheck to repair degenerate settings and then rebuilds the base range. Each
 * paint pushes the value to the base control, and a user scroll copies the base value back.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
public class RTControlTrackBar : TrackBar 
	{
	internal double rtMinimum = 0;
	internal double rtMaximum = 100;
	internal double rtLargeChange = 10;
	internal double rtSmallChange = 1;
	internal double rtTickFrequency = 10;
	internal double rtValue;
	/// <summary>
	/// Multiplier from double units to base control integers; it is set to 1/rtSmallChange, so one
	/// small step becomes one integer unit.
	/// </summary>
	internal double scaleFactor = 1.0;
	/// <summary>
	/// Repairs the settings in place. Equal min and max become a 100-wide range, and zero steps
	/// become 1/100 and 1/10 of the range. Tick spacing is widened so no more than 100 ticks fit: a
	/// range of 0..1000 with tick 1 gives 1000 &gt; 100, so the tick becomes 10.
	/// </summary>
	public int ErrorCheck(int nerror)
		{
		int retval = 0;
	
		if ((rtMinimum == rtMaximum))
			{
			if (rtMinimum == 0.0)
				{
				rtMaximum = 100.0;
				}
			else if (rtMaximum == 0.0)
				{
				rtMinimum = 100.0;
				}
			else
				rtMaximum = rtMinimum + 100.0;
			}
		if (rtSmallChange == 0.0)
			{
			rtSmallChange = (rtMaximum - rtMinimum)/100.0;
			}
		if (rtLargeChange == 0.0)
			{
			rtLargeChange = (rtMaximum - rtMinimum)/10.0;
			}
		if (rtTickFrequency == 0.0)
			rtTickFrequency = rtLargeChange;
		if (((rtMaximum - rtMinimum)/rtTickFrequency) > 100.0)
			{
			rtTickFrequency = (rtMaximum - rtMinimum)/100.0;
			}
		return (retval);
		}
	private void InitDefaults()
		{
		}
	public void Copy(RTControlTrackBar source)
		{
		if (source != null)
			{
			this.rtMinimum = source.rtMinimum;
			this.rtMaximum = source.rtMaximum;
			this.rtLargeChange = source.rtLargeChange;
			this.rtSmallChange = source.rtSmallChange;
			this.rtTickFrequency = source.rtTickFrequency;
			this.rtValue = source.rtValue;
			this.scaleFactor = source.scaleFactor;
			}
		}
	public RTControlTrackBar() : base()
		{
		InitializeFormControlTrackbar();
		}
	/// <summary>
	/// The double settings are multiplied by scaleFactor and truncated to int. With min 0, max 1
	/// and small 0.01, the scale is 100 and the base range is 0..100 with small change 1.
	/// </summary>
	private void InitializeFormControlTrackbar (double minvalue,  double maxvalue, double largechange, double smallchange, double tickfrequency)
		{
	
		scaleFactor = 1.0/smallchange;
		base.Minimum = (int) (minvalue*scaleFactor);
		base.Maximum = (int)(maxvalue*scaleFactor);	
		base.LargeChange = (int)(largechange*scaleFactor);
		base.SmallChange = (int)(smallchange*scaleFactor);
		base.TickFrequency = (int)(tickfrequency*scaleFactor);
		}
	private void InitializeFormControlTrackbar ()
		{
		this.ErrorCheck(0);
		InitializeFormControlTrackbar (rtMinimum, rtMaximum, rtLargeChange, rtSmallChange, rtTickFrequency);
		InitDefaults();
		}
	/// <summary>
	/// Derives the steps from the range: 0..50 gives large change 5, small change 0.5 and tick
	/// spacing 5, so scaleFactor is 2.
	/// </summary>
	public RTControlTrackBar (double minvalue,  double maxvalue)
		{
		rtMinimum = minvalue;
		rtMaximum = maxvalue; 
		rtLargeChange = (rtMaximum-rtMinimum)/10.0; 
		rtSmallChange = (rtMaximum-rtMinimum)/100.0;
		rtTickFrequency = rtLargeChange;
		InitializeFormControlTrackbar();
		}
	public RTControlTrackBar (double minvalue,  double maxvalue, double largechange, double smallchange, double tickfrequency)
		{
		rtMinimum = minvalue;
		rtMaximum = maxvalue; 
		rtLargeChange = largechange; 
		rtSmallChange = smallchange;
		rtTickFrequency = tickfrequency;
		InitializeFormControlTrackbar();
		}
	/// <summary>
	/// Pushes rtValue into the base control before each paint, so the thumb shows the last value
	/// set from code.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e)
		{
		SetRTValue(rtValue);
		base.OnPaint(e);
		}
	protected override void OnScroll(EventArgs e)
		{
		// A move by the user changes only the base control; rtValue follows it, so the push in
		// OnPaint doesn't put the thumb back.
		rtValue = base.Value/scaleFactor;
		base.OnScroll(e);
		}
	/// <summary>
	/// Each range setter rebuilds the base control range; scaleFactor follows rtSmallChange,
	/// including when ErrorCheck replaces a zero step.
	/// </summary>
	public double RTMinimum
		{
		set 
			{ 
			rtMinimum = value;
			InitializeFormControlTrackbar();
			}
		get
			{
			return (rtMinimum);
			}
		}
	public double RTMaximum 
		{
		set
			{
			rtMaximum = value;
			InitializeFormControlTrackbar();
			}
		get
			{
			return (rtMaximum);
			}
		}
	public double RTLargeChange 
		{
		set
			{
			rtLargeChange = value;
			InitializeFormControlTrackbar(); 
			}
		get
			{
			return (rtLargeChange);
			}
		}
	public double RTSmallChange 
		{
		set
			{
			rtSmallChange = value;
			InitializeFormControlTrackbar();
			}
		get
			{
			return (rtSmallChange);
			}
		}
	public double RTTickFrequency 
		{
		set
			{
			rtTickFrequency = value;
			InitializeFormControlTrackbar(); 
			}
		get
			{
			return (rtTickFrequency);
			}
		}
		/// <summary>
		/// Converts r to base integers by truncation and clamps it into the base range; an
		/// ArgumentException from the Value setter is ignored.
		/// </summary>
		protected void SetRTValue(double r)
		{
		int val;
	     val = (int) (r*scaleFactor);
	    val = Math.Min(val, base.Maximum);
	    val = Math.Max(val, base.Minimum);
		try{
			base.Value = val;
			}
		catch(ArgumentException){}
		}
	/// <summary>
	/// The setter clamps to rtMinimum..rtMaximum before storing. While the control is visible, the
	/// getter reads the base control back, so the result is quantized to the small step: 0.257 set
	/// with scale 100 becomes 25 and reads back as 0.25.
	/// </summary>
	public double RTValue 
		{
		set
			{ 
			rtValue = value;
			double val = Math.Min(rtValue, rtMaximum);
	    		val = Math.Max(val, rtMinimum);
			rtValue =  val;
			SetRTValue(rtValue); 
			}
		get
			{
			double retval = rtValue;
			if(this.Visible)
				retval = base.Value/scaleFactor;
			return (retval);
			}
		}
	}
}
