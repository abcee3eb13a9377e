/*
 * Draws the x axis of a sweep graph as two pieces that share one plot width. The left piece is the
 * given axis, cut at the current sweep point maxXValue. The right piece is a clone whose own
 * coordinate transform is shifted back by one full x span, so the area past the sweep point
 * carries the previous sweep's values. The constructors clone the axis, the optional y axis and
 * the grids, and bind every clone to that shifted transform. Each Draw re-derives the shifted
 * range from the left scale, trims labels at the seam and draws both pieces, while SetMaxXValue or
 * SetMaxXTimeValue moves the seam.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    public class RTDualScaleSweepGraphAxis : GraphObj
	{
	private Axis leftXAxis;
	private Axis leftYAxis;
	private Axis rightXAxis;
	private Axis rightYAxis;
	private Grid leftXAxisGrid;
	private Grid leftYAxisGrid;
	private Grid rightXAxisGrid;
	private Grid rightYAxisGrid;
	/// <summary>
	/// Copy of the left axis's scale, shared by every right-hand clone; Draw resets its x range to
	/// the left range moved back by one span.
	/// </summary>
	private PhysicalCoordinates rightAxisTransform; 
	private AxisLabels leftXAxisLabels;
	private AxisLabels rightXAxisLabels;
	/// <summary>
	/// X value where the current sweep ends and the left axis stops; it starts at the left scale's
	/// stop value.
	/// </summary>
	private double maxXValue;
	public RTDualScaleSweepGraphAxis (Axis xaxis, Axis yaxis,
		AxisLabels xaxislabels, 
		Grid xaxisgrid, Grid yaxisgrid)
		{
		leftXAxis = xaxis;
		leftYAxis = yaxis;
		ChartObjScale = xaxis.ChartObjScale;
		// The right axis gets its own copy of the scale, so shifting its x range leaves the left
		// axis untouched.
		rightAxisTransform = (PhysicalCoordinates) ((ChartObj) leftXAxis.ChartObjScale).Clone();
		rightXAxis = (Axis) ((ChartObj) leftXAxis).Clone();
		rightXAxis.ChartObjScale = rightAxisTransform;
		if(leftYAxis != null)
			{
			rightYAxis = (Axis) ((ChartObj) leftYAxis).Clone();
			rightYAxis.ChartObjScale = rightAxisTransform;
			// The right y axis is placed at the x stop of the right transform.
			rightYAxis.AxisIntercept = rightAxisTransform.ScaleStopX;
			}
		// A grid is cloned only when both axes and that grid are given; otherwise it stays null
		// and every later step for it is skipped.
		if(yaxis != null && xaxis != null && xaxisgrid != null)
			{
			leftXAxisGrid = xaxisgrid;
			rightXAxisGrid = (Grid) ((ChartObj) leftXAxisGrid).Clone();
			rightXAxisGrid.SetGridAxis(rightXAxis);
			rightXAxisGrid.SetGridXAxis(rightXAxis);
			rightXAxisGrid.SetGridYAxis(rightYAxis);
			rightXAxisGrid.ChartObjScale = rightAxisTransform;
			}
		if(yaxis != null && xaxis != null && yaxisgrid != null)
			{
			leftYAxisGrid = yaxisgrid;
			rightYAxisGrid = (Grid) ((ChartObj) yaxisgrid).Clone();
			rightYAxisGrid.SetGridAxis(rightYAxis);
			rightYAxisGrid.SetGridXAxis(rightXAxis);
			rightYAxisGrid.SetGridYAxis(rightYAxis);
			rightYAxisGrid.ChartObjScale = rightAxisTransform;
			}
		leftXAxisLabels = xaxislabels;
		rightXAxisLabels = rightXAxis.GetCompatibleAxisLabels();
		rightXAxisLabels.ChartObjScale = rightAxisTransform;
		maxXValue = leftXAxis.ChartObjScale.ScaleStopX;
		InitDefaults();
		}
	public RTDualScaleSweepGraphAxis (Axis primaryaxis, AxisLabels primaryaxislabels)
		{
		leftXAxis = primaryaxis;
		ChartObjScale = primaryaxis.ChartObjScale;
		rightAxisTransform = (PhysicalCoordinates) ((ChartObj) leftXAxis.ChartObjScale).Clone();
		rightXAxis = (Axis) ((ChartObj) leftXAxis).Clone();
		rightXAxis.ChartObjScale = rightAxisTransform;
		leftXAxisLabels = primaryaxislabels;
		rightXAxisLabels = rightXAxis.GetCompatibleAxisLabels();
		rightXAxisLabels.ChartObjScale = rightAxisTransform;
		maxXValue = leftXAxis.ChartObjScale.ScaleStopX;
		InitDefaults();
		}
	private void InitDefaults()
		{
		ChartObjType = 106;
		SetZOrder(100);
		}
		/// <summary>
		/// Reports the error state of the left axis.
		/// </summary>
		public override int ErrorCheck(int nerror)
		{
		return ((ChartObj) leftXAxis).ErrorCheck(nerror);
		}
	/// <summary>
	/// Copies into this object's existing pieces, so the left and right x axes, the transform and
	/// both label objects must be non-null; a grid is copied only where this object has one.
	/// </summary>
	public void Copy(RTDualScaleSweepGraphAxis source)
		{
		if (source != null)
			{
			InitDefaults();
			this.leftXAxis.Copy(source.leftXAxis);
		 	this.rightXAxis.Copy(source.rightXAxis);
			if(this.leftXAxisGrid != null)
				this.leftXAxisGrid.Copy(source.leftXAxisGrid);
			if(this.rightXAxisGrid != null)
		 		this.rightXAxisGrid.Copy(source.rightXAxisGrid);
		 	this.rightAxisTransform.Copy(source.rightAxisTransform);
		 	this.leftXAxisLabels.Copy(source.leftXAxisLabels);
		 	this.rightXAxisLabels.Copy(source.rightXAxisLabels);
			if(this.rightYAxisGrid != null)
		 		this.rightYAxisGrid.Copy(source.rightYAxisGrid);
			if(this.leftYAxisGrid != null)
		 		this.leftYAxisGrid.Copy(source.leftYAxisGrid);
			this.maxXValue = source.maxXValue;
			}
		}
	/// <summary>
	/// The clone is built on this object's own left axis and labels, so both objects refer to the
	/// same left axis objects; the clone has no y axis or grids, so Copy skips them.
	/// </summary>
	public override Object  Clone()
		{
		RTDualScaleSweepGraphAxis retval = new RTDualScaleSweepGraphAxis(this.leftXAxis,this.leftXAxisLabels);
		retval.Copy(this);
		return(retval);
		}
	/// <summary>
	/// Converts value through the right transform into the coordinates used by the tick starts.
	/// Marks the first type-0 tick whose start lies within 1 unit of it as type 1 and returns true.
	/// Returns false if none matches or a null entry comes first.
	/// </summary>
	private bool CheckForMajorTickMarkAtValue(Axis axis, double value)
		{
		TickMark tickMark = null;
		int k = 0;
		bool retval = false;
		Point2D point = new Point2D(value, 0.0);
		point = this.rightAxisTransform.ConvertCoord(0, point, 1);

		for(int i=0;i<axis.AxisTicksArrayList.Count;i++)
			{
			k = i;
			tickMark = (TickMark) axis.AxisTicksArrayList[k];
			if(tickMark == null)
				break;
			if(tickMark.TickType == 0)
				{
				if(Math.Abs(point.X - tickMark.TickStart.X) < 1.0)
					{
					retval = true;
					tickMark.TickType = 1;
					break;
					}
				}
			}
		return retval;
		}
	/// <summary>
	/// Clears LabelFlag on ticks at or below value when startmin is true, or above value when it is
	/// false; returns whether any flag changed.
	/// </summary>
	private bool RemoveExtraTickMarks(Axis axis, bool startmin, double value)
		{
		TickMark tickMark = null;
		int k = 0;
		bool retval = false;

		for(int i=0;i<axis.AxisTicksArrayList.Count;i++)
			{
			k = i;
			tickMark = (TickMark) axis.AxisTicksArrayList[k];
			if(tickMark == null)
				break;
			if(startmin)
				{
				if(tickMark.TickLocation <= value)
					{
					if(tickMark.LabelFlag)
						{
						tickMark.LabelFlag = false;
						retval = true;
						}
					}
				}
			else
				{
				if(tickMark.TickLocation > value)
					{
					if(tickMark.LabelFlag)
						{
						tickMark.LabelFlag = false;
						retval = true;
						}
					}
				}
			}
		return retval;
		}
	public override void  Draw(Graphics g2)
		{
		double deltaX;
		double leftXAxisMax,leftXAxisMin;

		leftXAxis.ChartObjEnable = 1;
		leftXAxisLabels.ChartObjEnable = 1;

		// Without a y axis, as from the single-axis constructor, the y axis steps are skipped.
		if(rightYAxis != null)
			rightYAxis.ChartObjEnable = 2;

		// Viewport and clipping follow the left axis on every draw, so the right piece fills the
		// same plot area.
		rightAxisTransform.SetUserViewport(leftXAxis.ChartObjScale.GetUserViewport());
		rightAxisTransform.SetClippingBounds(leftXAxis.ChartObjScale.GetClippingBounds());
		
		this.leftXAxis.CalcAutoAxis();
		this.leftXAxis.AxisMax = maxXValue;
		
		// deltaX is the full x span, and the right transform runs from the left start minus deltaX
		// to the left start. For example, a left scale of 100..200 gives a right scale of 0..100.
		deltaX = leftXAxis.ChartObjScale.ScaleMaxX - leftXAxis.ChartObjScale.ScaleMinX;
		
		rightAxisTransform.ScaleStartY = leftXAxis.ChartObjScale.ScaleStartY;
		rightAxisTransform.ScaleStopY = (leftYAxis != null ? leftYAxis : leftXAxis).ChartObjScale.ScaleStopY;
		
		if(this.ChartObjScale.ScaleInverted(0))
			{
			rightAxisTransform.ScaleStopX = leftXAxis.ChartObjScale.ScaleStopX - deltaX;
			rightAxisTransform.ScaleStartX = rightAxisTransform.ScaleStopX  + deltaX;
			}
		else
			{
			rightAxisTransform.ScaleStartX = leftXAxis.ChartObjScale.ScaleStartX - deltaX;
			rightAxisTransform.ScaleStopX = rightAxisTransform.ScaleStartX + deltaX;
			}
		
		// Stops when the sweep point is at or before the left axis start, before the right pieces
		// are enabled.
		if(maxXValue <= this.leftXAxis.AxisMin)
				return;

		rightXAxis.ChartObjEnable = 1;
		rightXAxisLabels.ChartObjEnable = 1;
		if(rightXAxisGrid != null)
			rightXAxisGrid.ChartObjEnable = 1;
		if(rightYAxisGrid != null)
			rightYAxisGrid.ChartObjEnable = 1;

		if(this.ChartObjScale.ScaleInverted(0))
			{
			rightAxisTransform.ScaleStopX = leftXAxis.ChartObjScale.ScaleStopX - deltaX;
			rightAxisTransform.ScaleStartX = rightAxisTransform.ScaleStopX + deltaX;
			}
		else
			{
			rightAxisTransform.ScaleStartX = leftXAxis.ChartObjScale.ScaleStartX - deltaX;
			rightAxisTransform.ScaleStopX = rightAxisTransform.ScaleStartX + deltaX;
			}

		rightXAxis.CalcAutoAxis();
		if(rightYAxis != null)
			rightYAxis.CalcAutoAxis();
		
		if(this.ChartObjScale.ScaleInverted(0))
			{
			// The right axis runs from maxXValue - deltaX to its scale's end. With the 100..200
			// example and maxXValue 150, it covers 50..100, drawn over the pixels where the left
			// scale has 150..200. The tick origin on the next line starts its ticks at that seam
			// value.
			rightXAxis.AxisMin = maxXValue - deltaX + 0;
			rightXAxis.AxisMax = rightAxisTransform.ScaleMaxX;
			}
		else
			{
			rightXAxis.AxisMin = maxXValue - deltaX + 0;
			rightXAxis.AxisMax = rightAxisTransform.ScaleMaxX;
			}
		rightXAxis.AxisTickOrigin = maxXValue - deltaX;
		rightXAxisLabels.CalcAutoAxisLabels();
		rightXAxisLabels.AxisLabelsEnds = 5;
		rightXAxisLabels.AxisEndpointNearDiv = 100;
		rightXAxisLabels.ResizeMultiplier = leftXAxisLabels.ResizeMultiplier;
		rightXAxisLabels.TextFont = leftXAxisLabels.TextFont;
		if(rightXAxisGrid != null)
			rightXAxisGrid.ResizeMultiplier = leftXAxisGrid.ResizeMultiplier;

		leftXAxisLabels.CalcAutoAxisLabels();
		rightXAxisLabels.AxisLabelsEnds = 1;
		// Each piece is drawn only when its axis range exceeds 100 units.
		if((leftXAxis.AxisMax - leftXAxis.AxisMin) > 100.0)
			{
			leftXAxisMax = leftXAxis.AxisMax;
			leftXAxisMin = leftXAxis.AxisMin;
			leftXAxis.Draw(g2);
			// Labels past the left axis end are switched off after the axis draws and before its
			// labels draw.
			RemoveExtraTickMarks(leftXAxis, false, leftXAxis.AxisMax);
			leftXAxisLabels.Draw(g2);
			if(leftYAxisGrid != null)
				leftYAxisGrid.Draw(g2);
			}
		if((rightXAxis.AxisMax - rightXAxis.AxisMin) > 100.0)
			{
			leftXAxisMax = leftXAxis.AxisMax;
			leftXAxisMin = leftXAxis.AxisMin;
			rightXAxis.Draw(g2);
			// On the right piece, labels at or below the seam value are switched off, so the seam
			// carries only the left piece's label.
			RemoveExtraTickMarks(rightXAxis, true, (maxXValue - deltaX));
			rightXAxisLabels.Draw(g2);

			// Ticks at the seam and at maxXValue are retyped after the right labels are drawn and
			// before the right grid.
			CheckForMajorTickMarkAtValue(rightXAxis, (maxXValue - deltaX));
			CheckForMajorTickMarkAtValue(rightXAxis, maxXValue);
			
			if(rightXAxisGrid != null)
				rightXAxisGrid.Draw(g2);

			if(rightYAxis != null)
				rightYAxis.Draw(g2);
			if(rightYAxisGrid != null)
				rightYAxisGrid.Draw(g2);
			}
		
		// The pieces enabled at the start of a complete draw are switched off again here.
		leftXAxis.ChartObjEnable = 0;
		leftXAxisLabels.ChartObjEnable = 0;
		rightXAxis.ChartObjEnable = 0;
		rightXAxisLabels.ChartObjEnable = 0;
		if(rightXAxisGrid != null)
			rightXAxisGrid.ChartObjEnable = 0;
		if(rightYAxisGrid != null)
			rightYAxisGrid.ChartObjEnable = 0;
		}
	public void SetMaxXValue(double x)
		{
		maxXValue = x;
		}
	public void SetMaxXTimeValue(ChartCalendar x)
		{
		// Calendar values are stored as milliseconds, so the seam uses the same units as a
		// time-based x scale.
		maxXValue = x.GetCalendarMsecs();
		}
		public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
		{
		return(DefaultCheckIntersection(testpoint, np));
		}
	}
}
