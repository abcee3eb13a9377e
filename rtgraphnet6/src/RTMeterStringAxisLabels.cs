/*
 * Draws text labels around a circular meter axis, one for each labelled tick that the Nth-tick
 * filter keeps. Draw checks the enable flag and errors, sets up the transform and font, and clears
 * the bounding box. It then hands off to CalcMeterAxisLabels. That method walks the base axis tick
 * list and maps each tick value to an angle on the arc. For each label it fills a reusable
 * StringLabel with the text and places it at the tick's stop point. meterLabelTextOrient and the
 * label direction decide how the label is justified and rotated before it is drawn and added to
 * the bounding box.
 */
using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
	/// <summary>
	/// Adds one field to StringAxisLabels, the orientation mode. Text, format, scale and
	/// bounding-box state come from the base class.
	/// </summary>
	public class RTMeterStringAxisLabels : StringAxisLabels
	{
		private const int RTMETER_STRINGAXIS = 5223;
		// 0 = labels are not rotated
		// 1 = labels are rotated by the tick angle
		// 2 = labels are rotated by the tick angle + 180 degrees
		// 3 = labels are rotated by the tick angle - 90 degrees
	internal int meterLabelTextOrient;

		/// <summary>
		/// Leaves BaseAxis unset, so CalcMeterAxisLabels draws nothing until MeterAxis is assigned.
		/// </summary>
		public RTMeterStringAxisLabels()
		{ InitDefaults(); }

		private void InitDefaults()
		{
			base.ChartObjType = RTMETER_STRINGAXIS;
			SetTextFont(GraphObj.DefaultChartFont);
		}

		public override int ErrorCheck(int nerror)
		{ return base.ErrorCheck(nerror); }

		/// <summary>
		/// Defaults are reset first and base state is copied over them. The orientation is copied
		/// last because the base Copy does not know about it. A null source leaves this object
		/// untouched.
		/// </summary>
		public void Copy(RTMeterStringAxisLabels source)
		{
			if(source != null)
			{
				InitDefaults();
				base.Copy(source);
				meterLabelTextOrient = source.meterLabelTextOrient;
			}
		}
		public override Object Clone()
		{ RTMeterStringAxisLabels c=new RTMeterStringAxisLabels(); c.Copy(this); return c; }

		/// <summary>
		/// Takes the label direction from the axis tick direction, so labels sit on the same side
		/// of the arc as the ticks. It also shares the axis scale, which CalcMeterAxisLabels casts
		/// to RTMeterCoordinates.
		/// </summary>
		public RTMeterStringAxisLabels(RTMeterAxis baseaxis)
		{

			InitDefaults();
			base.BaseAxis = baseaxis;

			if (this.BaseAxis != null)
			{
				SetAxisLabelsDir(this.BaseAxis.GetAxisTickDir());
				SetChartObjScale(this.BaseAxis.GetChartObjScale());
			}

		}
 
		/// <summary>
		/// Anchors a label that sits outside the arc, based on the label's angle in degrees. For
		/// example, 90 gives centered X, JUSTIFY_MIN Y and a nudge of (0,-2), while 180 gives
		/// JUSTIFY_MAX X, centered Y and a nudge of (-2,0).
		/// </summary>
		void SetOuterLabelsTextJust(ChartText text, double rangle)
		{
			// Adding 360 folds angles from -360 up to 0 into range, so -30 becomes 330. Angles
			// below -360 stay negative, match no band, and leave the text's justification as it
			// was.
			rangle = ((rangle + 360) % 360);
			// Mode 0 keeps the text unrotated, so the anchor corner changes in bands of roughly 30
			// to 75 degrees around the circle, and a small nudge pushes the text off the tick end.
			if (meterLabelTextOrient == 0)
			{
				if ((rangle >= 0) && (rangle < 37.5))
				{
					text.SetXJust(ChartObj.JUSTIFY_MIN);
					text.SetYJust(ChartObj.JUSTIFY_CENTER);
					text.SetTextNudge(4, 0);
				}
				else
				{
					if ((rangle >= 37.5) && (rangle < 67.5))
					{
						text.SetXJust(ChartObj.JUSTIFY_MIN);
						text.SetYJust(ChartObj.JUSTIFY_MIN);
						text.SetTextNudge(2, -2);
					}
					else
					{
						if ((rangle >= 67.5) && (rangle < 112.5))
						{
							text.SetXJust(ChartObj.JUSTIFY_CENTER);
							text.SetYJust(ChartObj.JUSTIFY_MIN);
							text.SetTextNudge(0, -2);
						}
						else
						{
							if ((rangle >= 112.5) && (rangle < 142.5))
							{
								text.SetXJust(ChartObj.JUSTIFY_MAX);
								text.SetYJust(ChartObj.JUSTIFY_MIN);
								text.SetTextNudge(-2, -2);
							}
							else
							{
								if ((rangle >= 142.5) && (rangle < 217.5))
								{
									text.SetXJust(ChartObj.JUSTIFY_MAX);
									text.SetYJust(ChartObj.JUSTIFY_CENTER);
									text.SetTextNudge(-2, 0);
								}
								else
								{
									if ((rangle >= 217.5) && (rangle < 247.5))
									{
										text.SetXJust(ChartObj.JUSTIFY_MAX);
										text.SetYJust(ChartObj.JUSTIFY_MAX);
										text.SetTextNudge(-2, 2);
									}
									else
									{
										if ((rangle >= 247.5) && (rangle < 292.5))
										{
											text.SetXJust(ChartObj.JUSTIFY_CENTER);
											text.SetYJust(ChartObj.JUSTIFY_MAX);
											text.SetTextNudge(0, 2);
										}
										else
										{
											if ((rangle >= 292) && (rangle < 322.5))
											{
												text.SetXJust(ChartObj.JUSTIFY_MIN);
												text.SetYJust(ChartObj.JUSTIFY_MAX);
												text.SetTextNudge(2, 2);
											}
											else
											{
												if (rangle >= 322.5)
												{
													text.SetXJust(ChartObj.JUSTIFY_MIN);
													text.SetYJust(ChartObj.JUSTIFY_CENTER);
													text.SetTextNudge(4, 0);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if (meterLabelTextOrient == 1)
			{
				// The rotated modes use fixed anchors with no nudge, since CalcMeterAxisLabels
				// turns the text to follow the tick angle.
				text.SetYJust(ChartObj.JUSTIFY_CENTER);
				text.SetXJust(ChartObj.JUSTIFY_MAX);
			}
			else if (meterLabelTextOrient == 2)
			{
				text.SetYJust(ChartObj.JUSTIFY_CENTER);
				text.SetXJust(ChartObj.JUSTIFY_MIN);
			}
			else if (meterLabelTextOrient == 3)
			{
				text.SetYJust(ChartObj.JUSTIFY_MIN);
				text.SetXJust(ChartObj.JUSTIFY_CENTER);
			}
 
		}

		/// <summary>
		/// Mirrors the outer layout for labels inside the arc, flipping anchors and nudges so the
		/// text extends toward the center. For example, 90 gives JUSTIFY_MAX Y with a nudge of
		/// (0,2), the opposite of the outer case.
		/// </summary>
		void SetInnerLabelsTextJust(ChartText text, double rangle)
		{
			rangle = ((rangle + 360) % 360);
			if (meterLabelTextOrient == 0)
			{
				if ((rangle >= 0) && (rangle < 20))
				{
					text.SetXJust(ChartObj.JUSTIFY_MAX);
					text.SetYJust(ChartObj.JUSTIFY_CENTER);
					text.SetTextNudge(-2.0, 0.0);
				}
				if ((rangle >= 20) && (rangle < 37.5))
				{
					text.SetXJust(ChartObj.JUSTIFY_MAX);
					text.SetYJust(ChartObj.JUSTIFY_MAX);
					text.SetTextNudge(-2.0, 0.0);
				}
				else
				{
					if ((rangle >= 37.5) && (rangle < 67.5))
					{
						text.SetXJust(ChartObj.JUSTIFY_MAX);
						text.SetYJust(ChartObj.JUSTIFY_MAX);
						text.SetTextNudge(-2, 2);
					}
					else
					{
						if ((rangle >= 67.5) && (rangle < 112.5))
						{
							text.SetXJust(ChartObj.JUSTIFY_CENTER);
							text.SetYJust(ChartObj.JUSTIFY_MAX);
							text.SetTextNudge(0, 2);
						}
						else
						{
							if ((rangle >= 112.5) && (rangle < 142.5))
							{
								text.SetXJust(ChartObj.JUSTIFY_MIN);
								text.SetYJust(ChartObj.JUSTIFY_MAX);
								text.SetTextNudge(2, 2);
							}
							else
							{
								if ((rangle >= 142.5) && (rangle < 160))
								{
									text.SetXJust(ChartObj.JUSTIFY_MIN);
									text.SetYJust(ChartObj.JUSTIFY_MAX);
									text.SetTextNudge(2, 0);
								}
								else
								{
									if ((rangle >= 160) && (rangle < 200))
									{
										text.SetXJust(ChartObj.JUSTIFY_MIN);
										text.SetYJust(ChartObj.JUSTIFY_CENTER);
										text.SetTextNudge(2, 0);
									}
									else
									{
										if ((rangle >= 200) && (rangle < 217.5))
										{
											text.SetXJust(ChartObj.JUSTIFY_MIN);
											text.SetYJust(ChartObj.JUSTIFY_MIN);
											text.SetTextNudge(2, 0);
										}
										else
										{
											if ((rangle >= 217.5) && (rangle < 247.5))
											{
												text.SetXJust(ChartObj.JUSTIFY_MIN);
												text.SetYJust(ChartObj.JUSTIFY_MIN);
												text.SetTextNudge(2, -2);
											}
											else
											{
												if ((rangle >= 247.5) && (rangle < 292.5))
												{
													text.SetXJust(ChartObj.JUSTIFY_CENTER);
													text.SetYJust(ChartObj.JUSTIFY_MIN);
													text.SetTextNudge(0, -2);
												}
												else
												{
													if ((rangle >= 292) && (rangle < 322.5))
													{
														text.SetXJust(ChartObj.JUSTIFY_MAX);
														text.SetYJust(ChartObj.JUSTIFY_MIN);
														text.SetTextNudge(-2, -2);
													}
													else
													{
														if ((rangle >= 322.5) && (rangle < 340))
														{
															text.SetXJust(ChartObj.JUSTIFY_MAX);
															text.SetYJust(ChartObj.JUSTIFY_MIN);
															text.SetTextNudge(-2, 0);
														}
														else
														{
															if (rangle >= 340)
															{
																text.SetXJust(ChartObj.JUSTIFY_MAX);
																text.SetYJust(ChartObj.JUSTIFY_CENTER);
																text.SetTextNudge(-2, 0);
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if (meterLabelTextOrient == 1)
			{
				text.SetYJust(ChartObj.JUSTIFY_CENTER);
				text.SetXJust(ChartObj.JUSTIFY_MAX);
			}
			else if (meterLabelTextOrient == 2)
			{
				text.SetYJust(ChartObj.JUSTIFY_CENTER);
				text.SetXJust(ChartObj.JUSTIFY_MIN);
			}
			else if (meterLabelTextOrient == 3)
			{
				// Mode 3 anchors at JUSTIFY_MAX Y here, where the outer case uses JUSTIFY_MIN, so
				// the rotated text falls on the inner side of the tick.
				text.SetYJust(ChartObj.JUSTIFY_MAX);
				text.SetXJust(ChartObj.JUSTIFY_CENTER);
			}
		}

		/// <summary>
		/// An outward tick direction (AXIS_MAX) puts labels outside the arc. Any other is treated as
		/// inside.
		/// </summary>
		void SetMeterLabelsTextJust(ChartText text, double rangle)
		{
			if (AxisLabelsDir == ChartObj.AXIS_MAX)
				SetOuterLabelsTextJust(text, rangle);
			else
				SetInnerLabelsTextJust(text, rangle);
		}

		/// <summary>
		/// Draws every kept label and grows BoundingBox as it goes. np counts labelled ticks only,
		/// and nlabel counts the labels drawn so far, which FormatAxisLabel receives.
		/// </summary>
		void CalcMeterAxisLabels(Graphics g2)
		{
			int np=0, nlabel=0; 
			Point2D stop=new Point2D();
        
			RTMeterCoordinates ptr = (RTMeterCoordinates)ChartObjScale;

			if (BaseAxis == null)
				return;

			// One StringLabel, seeded from this object's settings, is reused for every tick.
			// Location, justification and rotation are overwritten on each pass, and text is set
			// by FormatAxisLabel.
			StringLabel org = new StringLabel();
			org.Copy(this);

			int ntickoffset = BaseAxis.GetAxisMajorNthTick();
			TickMark tick;

			int ntask = BaseAxis.GetAxisTicksArrayList().Count;
			org.SetChartObjClipping(ChartObjClipping);
			for (int tasknum = 0; tasknum < ntask; tasknum++)
			{
				tick = (TickMark)BaseAxis.GetAxisTicksArrayList()[tasknum];

				stop = tick.GetTickStop();

				if (tick.GetTickLabelFlag()) // an input tic mark label
				{
					// If the major Nth tick is 2, labelled ticks 0, 2 and 4 are drawn with nlabel
					// 0, 1 and 2.
					if ((np % ntickoffset) == 0) // draw only every Nth tick
					{
						// Maps the tick value linearly onto the arc. For example, with a scale of
						// 0 to 100, a start angle of 225, an extent of 270 and a negative
						// direction, a tick at 25 gives 0.25, which becomes 225 - 67.5 = 157.5
						// degrees.
						double arclength = ptr.endArcScale - ptr.StartArcScale;
						double x = tick.GetTickLocation();
						x = (x - ptr.StartArcScale) / arclength;
						if (ptr.ArcDirectionPositive)
							x = ptr.StartArcAngle + (ptr.ArcExtent * x);
						else
							x = ptr.StartArcAngle - (ptr.ArcExtent * x);
                   
						FormatAxisLabel(org, nlabel);

						org.SetLocation(stop.GetX(), stop.GetY(), ChartObj.DEV_POS);

						// Justification is set before rotation. In mode 0 no rotation is set, so
						// the label keeps whatever rotation it copied from this object.
						SetMeterLabelsTextJust(org, x);
						if (meterLabelTextOrient == 1)
							org.SetTextRotation(x);
						else if (meterLabelTextOrient == 2)
							org.SetTextRotation(x + 180);
						else if (meterLabelTextOrient == 3)
							org.SetTextRotation(x - 90);

						org.Draw(g2);
						// Each drawn label's rectangle is merged in, so the box ends up enclosing
						// all labels from this pass.
						BoundingBox.AddRectangle(org.GetBoundingBox().GetRectangleF());

						nlabel++;
					}
					np++;
				}
			}
		}

		/// <summary>
		/// Sets the label font and primary color.
		/// </summary>
		public void SetAxisLabels(Font font, int decimalpos, Color labcolor)
		{
			SetTextFont(font);
		    ChartObjAttributes.SetPrimaryColor(labcolor);
		}

		public override void Draw(Graphics g2)
		{
			if (GetChartObjEnable() != ChartObj.ENABLE)
				return;

			if (ErrorCheck(ChartObj.NO_ERROR) != ChartObj.NO_ERROR)
				return;

			PrePlot(g2);
			ChartObjScale.ChartTransform(g2);
			ChartObjScale.SetCurrentFont(GetResizedTextFont());

			// Cleared before recalculation so the box holds only the labels from the current draw.
			BoundingBox.Reset();
			CalcMeterAxisLabels(g2);
		}

		public RTMeterAxis MeterAxis
		{
			get{return (RTMeterAxis)BaseAxis;}
			set{BaseAxis = value;}
		}

		/// <summary>
		/// Values 0 to 3 are described on the field. Any other value leaves justification untouched
		/// and applies no rotation.
		/// </summary>
		public int MeterLabelTextOrient
		{
			get {return meterLabelTextOrient;}
			set {meterLabelTextOrient = value;}
		}
	}
}
