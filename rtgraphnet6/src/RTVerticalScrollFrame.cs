/*
 * Keeps a chart frame's scale in step with real-time process variables, with time stamps setting
 * the Y limits and process values setting the X limits. Draw calls RescaleFrame when automatic
 * rescaling is on. RescaleFrame gathers time stamps and history values from the process variables
 * that qualify for autoscaling, picks new limits according to the X and Y scroll modes, and writes
 * them to ChartObjScale only when a mode asks for a change. Every scale change sits between
 * SaveAxesIntercepts and RescaleAxesToTransform, so axes bound to the same transform keep their
 * intercepts and are recomputed. The frame draws nothing itself and never reports a hit for point
 * queries.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
	[Serializable()]
	public class RTVerticalScrollFrame : RTMultiValueIndicator
	{
			# region ========== scrollScaleModeX ==========

		/// <summary>
		/// X scroll mode; the default 0 leaves the X limits untouched in RescaleFrame and stops
		/// RescaleAxesToTransform from recomputing X axes.
		/// </summary>
		internal int scrollScaleModeX;

		# endregion ========== scrollScaleModeX ==========

			# region ========== scrollScaleModeY ==========

		/// <summary>
		/// Y scroll mode; the default 12 scrolls the Y limits forward by a margin once the newest
		/// time stamp passes the top of the frame.
		/// </summary>
		internal int scrollScaleModeY = 12;

		# endregion ========== scrollScaleModeY ==========

			# region ========== autoScaleRoundXMode ==========

		internal int autoScaleRoundXMode;

		# endregion ========== autoScaleRoundXMode ==========

			# region ========== autoScaleRoundYMode ==========

		internal int autoScaleRoundYMode;

		# endregion ========== autoScaleRoundYMode ==========

			# region ========== timeStampMode ==========

		/// <summary>
		/// 0 makes RescaleFrame read current time stamps and search values from timeMin; any other
		/// value makes it search the last startxcount history points instead.
		/// </summary>
		internal int timeStampMode;

		# endregion ========== timeStampMode ==========

			# region ========== scrollFrameUpdateCount ==========

		/// <summary>
		/// The parameterless RescaleFrame overwrites this with the largest dataset point count,
		/// compares that with minSamplesForAutoScale, then adds one.
		/// </summary>
		internal int scrollFrameUpdateCount;

		# endregion ========== scrollFrameUpdateCount ==========

			# region ========== maxDisplayHistory ==========

		/// <summary>
		/// Upper bound on the number of history points searched; RescaleFrame uses the smaller of
		/// this and the shortest dataset's point count.
		/// </summary>
		internal int maxDisplayHistory = 300;

		# endregion ========== maxDisplayHistory ==========

			# region ========== minSamplesForAutoScale ==========

		/// <summary>
		/// The history-based modes 1, 2 and 3 change nothing until the longest dataset holds at
		/// least this many points.
		/// </summary>
		internal int minSamplesForAutoScale = 100;

		# endregion ========== minSamplesForAutoScale ==========

			# region ========== scrollRescaleMargin ==========

		/// <summary>
		/// Fraction of frameExtent that Y mode 12 jumps ahead when the data runs past the top of
		/// the frame.
		/// </summary>
		internal double scrollRescaleMargin = 0.95;

		# endregion ========== scrollRescaleMargin ==========

			# region ========== frameExtent ==========

		/// <summary>
		/// Fixed Y span of the frame; the constructors set it from the initial scale, and Y modes
		/// 12 and 14 use it to place ymin or ymax.
		/// </summary>
		internal double frameExtent = 100.0;

		# endregion ========== frameExtent ==========

			# region ========== timeMax ==========

		/// <summary>
		/// Y limits that RescaleFrame writes to the scale; timeMin is also the start value for the
		/// X value search when timeStampMode is 0.
		/// </summary>
		internal double timeMax = 100.0;

		# endregion ========== timeMax ==========

			# region ========== timeMin ==========

		internal double timeMin = 0.0;

		# endregion ========== timeMin ==========

			# region ========== autoRescaleFrame ==========

		/// <summary>
		/// When true, every Draw call runs the parameterless RescaleFrame.
		/// </summary>
		internal bool autoRescaleFrame = true;

		# endregion ========== autoRescaleFrame ==========

			# region ========== autoScaleMinimumXRange ==========

		/// <summary>
		/// Smallest X span the X autoscale modes allow; a narrower span is widened to this width.
		/// </summary>
		internal double autoScaleMinimumXRange;

		# endregion ========== autoScaleMinimumXRange ==========

			# region ========== private InitDefaults() ==========

		/// <summary>
		/// Shared by every constructor; the parameterized ones then replace the fresh
		/// CartesianCoordinates with the scale they receive.
		/// </summary>
		private void InitDefaults()
		{
			ChartObjType = 5351;

			timeStampMode = 0;

			ZOrder = 20;

			ChartObjScale = new CartesianCoordinates();

		}

		# endregion ========== private InitDefaults() ==========

			# region ========== public Copy(RTVerticalScrollFrame source) ==========

		/// <summary>
		/// A null source leaves this object unchanged; base.Copy runs first so the inherited state
		/// is set before the frame's own fields.
		/// </summary>
		public void Copy(RTVerticalScrollFrame source)
		{
			if (source == null)
				return;

			base.Copy(source);

			this.maxDisplayHistory = source.maxDisplayHistory;
			this.scrollScaleModeX = source.scrollScaleModeX;
			this.scrollScaleModeY = source.scrollScaleModeY;
			this.autoScaleRoundXMode = source.autoScaleRoundXMode;
			this.autoScaleRoundYMode = source.autoScaleRoundYMode;
			this.frameExtent = source.frameExtent;
			this.timeMax = source.timeMax;
			this.timeMin = source.timeMin;
			this.timeStampMode = source.timeStampMode;
			this.autoScaleMinimumXRange = source.autoScaleMinimumXRange;

			this.ChartObjComponent = source.ChartObjComponent;
		}

		# endregion ========== public Copy(RTVerticalScrollFrame source) ==========

			# region ========== public override Object Clone() ==========

		/// <summary>
		/// The new instance first gets its defaults from the parameterless constructor, then Copy
		/// overwrites them with this object's values.
		/// </summary>
		public override Object Clone()
		{
			RTVerticalScrollFrame c = new RTVerticalScrollFrame();
			c.Copy(this);
			return (c);
		}

		# endregion ========== public override Object Clone() ==========

			# region ========== public RTVerticalScrollFrame() ==========

		public RTVerticalScrollFrame() : base()
		{
			InitDefaults();
		}
		# endregion ========== public RTVerticalScrollFrame() ==========

			# region ========== public RTVerticalScrollFrame(ChartView component, RTProcessVar processvar, PhysicalCoordinates initialscale, int scrollmode) ==========

		/// <summary>
		/// Registers the process variable as the data source, then takes the frame's Y span from
		/// the initial scale and its minimum X span as one hundred-thousandth of GetWorkingRangeX;
		/// for example, 1000 gives 0.01.
		/// </summary>
		public RTVerticalScrollFrame(ChartView component, RTProcessVar processvar, PhysicalCoordinates initialscale, int scrollmode)
			: base()
		{
			InitDefaults();

			SetRTDataSource(processvar);
			ChartObjComponent = component;
			AddProcessVar(processvar);

			// The initial scale itself becomes ChartObjScale, so the rescaling methods change the
			// object the caller passed in.
			ChartObjScale = initialscale;
			frameExtent = CalcFrameExtent(ChartObjScale);

			scrollScaleModeY = scrollmode;

			autoScaleMinimumXRange = initialscale.GetWorkingRangeX() / 100000.0;
		}
		# endregion ========== public RTVerticalScrollFrame(ChartView component, RTProcessVar processvar, PhysicalCoordinates initialscale, int scrollmode) ==========

			# region ========== public RTVerticalScrollFrame(ChartView component, RTProcessVar processvar, PhysicalCoordinates initialscale, int autoscalexmode, int scrollymode) ==========

		/// <summary>
		/// Same as the previous constructor, but also sets the X scroll mode, so RescaleFrame can
		/// change the X limits as well as the Y limits.
		/// </summary>
		public RTVerticalScrollFrame(ChartView component, RTProcessVar processvar, PhysicalCoordinates initialscale, int autoscalexmode, int scrollymode)
			: base()
		{
			InitDefaults();

			SetRTDataSource(processvar);
			ChartObjComponent = component;
			AddProcessVar(processvar);

			ChartObjScale = initialscale;
			frameExtent = CalcFrameExtent(ChartObjScale);

			scrollScaleModeX = autoscalexmode;
			scrollScaleModeY = scrollymode;
			autoScaleMinimumXRange = initialscale.GetWorkingRangeX() / 100000.0;

		}
		# endregion ========== public RTVerticalScrollFrame(ChartView component, RTProcessVar processvar, PhysicalCoordinates initialscale, int autoscalexmode, int scrollymode) ==========

			# region ========== public RTVerticalScrollFrame(ChartView component, PhysicalCoordinates initialscale,  int scrollmode) ==========

		/// <summary>
		/// Builds a frame with no process variable yet; until one is added, the search helpers
		/// return 0.
		/// </summary>
		public RTVerticalScrollFrame(ChartView component, PhysicalCoordinates initialscale, int scrollmode)
			: base()
		{
			InitDefaults();

			ChartObjComponent = component;
			ChartObjScale = initialscale;
			frameExtent = CalcFrameExtent(ChartObjScale);

			scrollScaleModeY = scrollmode;
			autoScaleMinimumXRange = initialscale.GetWorkingRangeX() / 100000.0;
		}
		# endregion ========== public RTVerticalScrollFrame(ChartView component, PhysicalCoordinates initialscale,  int scrollmode) ==========

			# region ========== public RTVerticalScrollFrame(ChartView component, PhysicalCoordinates initialscale, int autoscalexmode, int scrollymode) ==========

		/// <summary>
		/// Like the previous constructor, but also sets the X scroll mode.
		/// </summary>
		public RTVerticalScrollFrame(ChartView component, PhysicalCoordinates initialscale, int autoscalexmode, int scrollymode)
			: base()
		{
			InitDefaults();

			ChartObjComponent = component;
			ChartObjScale = initialscale;
			frameExtent = CalcFrameExtent(ChartObjScale);

			scrollScaleModeY = scrollymode;
			scrollScaleModeX = autoscalexmode;
			autoScaleMinimumXRange = initialscale.GetWorkingRangeX() / 100000.0;

		}
		# endregion ========== public RTVerticalScrollFrame(ChartView component, PhysicalCoordinates initialscale, int autoscalexmode, int scrollymode) ==========

			# region ========== public double CalcFrameExtent(PhysicalCoordinates transform) ==========

		/// <summary>
		/// Span of the Y scale; for example, ScaleMinY 20 and ScaleMaxY 80 give 60.
		/// </summary>
		public double CalcFrameExtent(PhysicalCoordinates transform)
		{
			return (transform.ScaleMaxY - transform.ScaleMinY);
		}

		# endregion ========== public double CalcFrameExtent(PhysicalCoordinates transform) ==========

			# region ========== public void RescaleAxesToCurrentTransform() ==========

		/// <summary>
		/// Recomputes the axes bound to this frame's own scale.
		/// </summary>
		public void RescaleAxesToCurrentTransform()
		{
			RescaleAxesToTransform(ChartObjScale);
		}

		# endregion ========== public void RescaleAxesToCurrentTransform() ==========

			# region ========== public void RescaleAxesToTransform(PhysicalCoordinates transform) ==========

		/// <summary>
		/// Goes through every chart object in the view and recomputes and redraws only the axes
		/// attached to the given transform.
		/// </summary>
		public void RescaleAxesToTransform(PhysicalCoordinates transform)
		{
			int i, ChartObjCount = ChartObjComponent.GetChartObjectsArrayList().Count;

			GraphObj c = null;
			Axis a;
			Point2D np = new Point2D();
			Point2D pp = new Point2D();
			for (i = 0; i < ChartObjCount; i++)
			{
				c = (GraphObj)ChartObjComponent.GetChartObjectsArrayList()[i];
				if (c == null)
					continue;

				// Only objects with one of these five type codes go on; the next lines cast them
				// to Axis.
				if ((c.GetChartObjType() != 100) && (c.GetChartObjType() != 101) && (c.GetChartObjType() != 104) && (c.GetChartObjType() != 102) && (c.GetChartObjType() != 103))
					continue;
				if (c.GetChartObjScale() != transform)
					continue;
				a = (Axis)c;

				// An axis is not recomputed when the scroll mode for its direction is 0: AxisType
				// 1 is paired with the Y mode and AxisType 0 with the X mode.
				if (!((a.AxisType == 1) && (scrollScaleModeY == 0)) && !((a.AxisType == 0) && (scrollScaleModeX == 0)))
					a.CalcAutoAxis();
				// Puts back the intercept that SaveAxesIntercepts stored before the scale changed.
				a.RestoreAxisNormIntercept();
				int enableold = a.ChartObjEnable;
				// The axis is drawn with a null Graphics while its enable value is temporarily 2,
				// and the previous value is put back afterwards so the axis keeps its own setting.
				a.ChartObjEnable = 2;
				a.Draw(null);
				a.ChartObjEnable = enableold;
			}
		}
		# endregion ========== public void RescaleAxesToTransform(PhysicalCoordinates transform) ==========

		# region ========== public void SaveAxesIntercepts(PhysicalCoordinates transform) ==========

		/// <summary>
		/// Stores each matching axis's intercept in normalized form; call it before changing the
		/// transform so RescaleAxesToTransform can put the intercepts back.
		/// </summary>
		public void SaveAxesIntercepts(PhysicalCoordinates transform)
		{
			int i, ChartObjCount = ChartObjComponent.GetChartObjectsArrayList().Count;

			GraphObj c = null;
			for(i=0; i<ChartObjCount;i++)
			{
				c=(GraphObj)ChartObjComponent.GetChartObjectsArrayList()[i];
				if (c == null)
					continue;

				if ((c.GetChartObjType() != 100) && (c.GetChartObjType() != 101) && (c.GetChartObjType() != 104) && (c.GetChartObjType() != 102) && (c.GetChartObjType() != 103))
					continue;
				if (c.GetChartObjScale() != transform)
					continue;

				((Axis)c).CalcAxisNormIntercept();

			}
		}
		# endregion ========== public void SaveAxesIntercepts(PhysicalCoordinates transform) ==========
		#region ---------- Miscellaneous ----------

		/// <summary>
		/// Returns the process variables that may take part in autoscaling: not null, AutoScaleFlag
		/// set, and holding a dataset.
		/// </summary>
		internal ArrayList GetProcessVarShortList()
		{
			RTProcessVar process_var;
			ArrayList s = new ArrayList();

			for (int i = 0; i < rtDataSource.Count; i++)
			{
				process_var = rtDataSource[i];
				if ((process_var != null) && (process_var.AutoScaleFlag) && (process_var.ProcessVarDataset != null))
				{
					s.Add(process_var);
				}
			}
			return s;
		}

		/// <summary>
		/// Largest point count among the eligible datasets, or 0 if none are eligible; for example,
		/// counts 40, 120 and 90 give 120.
		/// </summary>
		internal int GetProcessVarMaxCount()
		{
			int max = 0;
			int count = 0;
			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				max = count = ((RTProcessVar)processvarlist[0]).ProcessVarDataset.NumberDatapoints;
				for (int i = 1; i < processvarlist.Count; i++)
				{
					count = ((RTProcessVar)processvarlist[i]).ProcessVarDataset.NumberDatapoints;

					if (count > max)
					{
						max = count;
					}
				}
			}
			return (max);
		}

		/// <summary>
		/// Smallest point count among the eligible datasets, or 0 if none are eligible; for
		/// example, counts 40, 120 and 90 give 40.
		/// </summary>
		internal int GetProcessVarMinCount()
		{
			int min = 0;
			int count = 0;
			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				min = count = ((RTProcessVar)processvarlist[0]).ProcessVarDataset.NumberDatapoints;
				for (int i = 1; i < processvarlist.Count; i++)
				{
					count = ((RTProcessVar)processvarlist[i]).ProcessVarDataset.NumberDatapoints;

					if (count < min)
					{
						min = count;
					}
				}
			}
			return (min);
		}

		/// <summary>
		/// Reads the Y data value that lies backcount points before each dataset's last point and
		/// returns the smallest of these.
		/// </summary>
		internal double GetProcessVarTimeValue(int backcount)
		{
			double time = 0.0;
			double mintime = 0.0;
			int DataCount, startindx;
			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				RTProcessVar process_var = ((RTProcessVar)processvarlist[0]);
				DataCount = process_var.ProcessVarDataset.NumberDatapoints;
				// Clamping to DataCount - 1 keeps the index at 0 or above; for example, DataCount
				// 10 with backcount 3 reads index 6, and backcount 50 reads index 0.
				startindx = Math.Min(backcount, DataCount - 1);
				mintime = process_var.ProcessVarDataset.GetYDataValue(DataCount - startindx-1);
				for (int i = 1; i < processvarlist.Count; i++)
				{
					process_var = ((RTProcessVar)processvarlist[i]);
					DataCount = process_var.ProcessVarDataset.NumberDatapoints;
					startindx = Math.Min(backcount, DataCount - 1);
					time = process_var.ProcessVarDataset.GetYDataValue(DataCount - startindx-1);
					if (time < mintime)
					{
						mintime = time;
					}
				}
			}
			return (mintime);
		}

		/// <summary>
		/// Largest of each eligible variable's maximum time stamp over the last backcount points,
		/// or 0 if none are eligible.
		/// </summary>
		internal double GetMaxProcessVarTimeValue(int backcount)
		{
			double timestamp = 0.0;
			double timestampmax = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				timestampmax = ((RTProcessVar)processvarlist[0]).GetMaxTimeStampValue(backcount);
				for (int i = 1; i < processvarlist.Count; i++)
				{
					timestamp = ((RTProcessVar)processvarlist[i]).GetMaxTimeStampValue(backcount);

					if (timestamp > timestampmax)
					{
						timestampmax = timestamp;
					}
				}
			}
			return timestampmax;
		}

		/// <summary>
		/// Smallest of each eligible variable's minimum time stamp over the last backcount points,
		/// or 0 if none are eligible.
		/// </summary>
		internal double GetMinProcessVarTimeValue(int backcount)
		{
			double timestamp = 0.0;
			double timestampmin = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				timestampmin = ((RTProcessVar)processvarlist[0]).GetMinTimeStampValue(backcount);
				for (int i = 1; i < processvarlist.Count; i++)
				{
					timestamp = ((RTProcessVar)processvarlist[i]).GetMinTimeStampValue(backcount);
					if (timestamp < timestampmin)
					{
						timestampmin = timestamp;
					}
				}
			}
			return timestampmin;
		}

		/// <summary>
		/// Largest current TimeStamp among the eligible variables, with no history search; 0 if
		/// none are eligible.
		/// </summary>
		internal double GetMaxProcessVarTimeValue()
		{
			double timestamp = 0.0;
			double timestampmax = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				timestampmax = ((RTProcessVar)processvarlist[0]).TimeStamp;
				for (int i = 1; i < processvarlist.Count; i++)
				{
					timestamp = ((RTProcessVar)processvarlist[i]).TimeStamp;

					if (timestamp > timestampmax)
					{
						timestampmax = timestamp;
					}
				}
			}
			return timestampmax;
		}

		/// <summary>
		/// Smallest current TimeStamp among the eligible variables; 0 if none are eligible.
		/// </summary>
		internal double GetMinProcessVarTimeValue()
		{
			double timestamp = 0.0;
			double timestampmin = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				timestampmin = ((RTProcessVar)processvarlist[0]).TimeStamp;
				for (int i = 1; i < processvarlist.Count; i++)
				{
					timestamp = ((RTProcessVar)processvarlist[i]).TimeStamp;
					if (timestamp < timestampmin)
					{
						timestampmin = timestamp;
					}
				}
			}
			return timestampmin;
		}

		/// <summary>
		/// The double overload passes a start value (timeMin in RescaleFrame) to
		/// GetMaxHistoryValue, while the int overload below passes a point count.
		/// </summary>
		internal double GetMaxProcessVarValue(double starty)
		{
			double value = 0.0;
			double valuemax = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				valuemax = ((RTProcessVar)processvarlist[0]).GetMaxHistoryValue(starty);
				for (int i = 1; i < processvarlist.Count; i++)
				{
					value = ((RTProcessVar)processvarlist[i]).GetMaxHistoryValue(starty);

					if (value > valuemax)
					{
						valuemax = value;
					}
				}
			}
			return valuemax;
		}

		internal double GetMaxProcessVarValue(int backcount)
		{
			double value = 0.0;
			double valuemax = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				valuemax = ((RTProcessVar)processvarlist[0]).GetMaxHistoryValue(backcount);
				for (int i = 1; i < processvarlist.Count; i++)
				{
					value = ((RTProcessVar)processvarlist[i]).GetMaxHistoryValue(backcount);

					if (value > valuemax)
					{
						valuemax = value;
					}
				}
			}
			return valuemax;
		}

		/// <summary>
		/// Smallest history value across the eligible variables, searched from the start value
		/// starty; 0 if none are eligible.
		/// </summary>
		internal double GetMinProcessVarValue(double starty)
		{
			double value = 0.0;
			double valuemin = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				valuemin = ((RTProcessVar)processvarlist[0]).GetMinHistoryValue(starty);
				for (int i = 1; i < processvarlist.Count; i++)
				{
					value = ((RTProcessVar)processvarlist[i]).GetMinHistoryValue(starty);

					if (value < valuemin)
					{
						valuemin = value;
					}
				}
			}
			return valuemin;
		}

		/// <summary>
		/// Smallest history value across the eligible variables over the last backcount points; 0
		/// if none are eligible.
		/// </summary>
		internal double GetMinProcessVarValue(int backcount)
		{
			double value = 0.0;
			double valuemin = 0.0;

			ArrayList processvarlist = GetProcessVarShortList();
			if (processvarlist.Count > 0)
			{
				valuemin = ((RTProcessVar)processvarlist[0]).GetMinHistoryValue(backcount);
				for (int i = 1; i < processvarlist.Count; i++)
				{
					value = ((RTProcessVar)processvarlist[i]).GetMinHistoryValue(backcount);

					if (value < valuemin)
					{
						valuemin = value;
					}
				}
			}
			return valuemin;
		}
		# endregion
		#region ---------- Frame and scale methods ----------

		/// <summary>
		/// Sets the frame to exact limits, rounding mode 0 on both axes, with the axis intercepts
		/// saved before and restored after; it always returns true.
		/// </summary>
		public bool RescaleFrame(double minx, double miny, double maxx, double maxy)
		{
			int roundoffxmode = 0, roundoffymode = 0;
			SaveAxesIntercepts(ChartObjScale);
			ChartObjScale.SetScaleX(minx, maxx);
			ChartObjScale.SetScaleY(miny, maxy);
			ChartObjScale.AutoScale(roundoffxmode, roundoffymode);
			RescaleAxesToTransform(ChartObjScale);
			scrollFrameUpdateCount++;

			return true;
		}

		/// <summary>
		/// Works out new limits from the current scale and the process data according to the scroll
		/// modes, and returns true only if the scale was changed.
		/// </summary>
		public bool RescaleFrame()
		{
			int roundoffxmode = 0, roundoffymode = 0;
			int scount = rtDataSource.Count;
			double ymin = 0.0, ymax = 100.0;
			double xmin = 0.0, xmax = 100.0;
			bool fxscale = false, fyscale = false;
			double timestampmax;
			// Worked out outside the lock; for example, maxDisplayHistory 300 with a shortest
			// dataset of 120 points gives 120.
			int startxcount = Math.Min(maxDisplayHistory, GetProcessVarMinCount());

			// The lock makes concurrent calls on the same frame run one at a time, since each
			// reads and writes the shared scale and fields.
			lock (this)
			{
				SaveAxesIntercepts(ChartObjScale);

				ymin = ChartObjScale.ScaleMinY;
				ymax = ChartObjScale.ScaleMaxY;
				xmin = ChartObjScale.ScaleMinX;
				xmax = ChartObjScale.ScaleMaxX;


				timeMax = ymax;
				timeMin = ymin;
				// Get longest dataset to determine if we should autoscale or not
				scrollFrameUpdateCount = GetProcessVarMaxCount();

				if (scount>0)
				{
					switch (scrollScaleModeX)
					{
						// X mode 2 moves only xmin to the smallest value; if the span gets too
						// narrow, xmin is placed autoScaleMinimumXRange below xmax.
						case 2:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale)
						{
							if (timeStampMode == 0)
							{
								xmin = GetMinProcessVarValue(timeMin);
							}
							else
							{
								xmin = GetMinProcessVarValue(startxcount);
							}
							if (Math.Abs(xmax - xmin) <= autoScaleMinimumXRange)
							{
								xmin = xmax - autoScaleMinimumXRange;
							}
							fxscale = true;
						}
						break;

						// X mode 3 moves only xmax to the largest value, and widens upward from
						// xmin when the span is too narrow.
						case 3:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale)
						{
							if (timeStampMode == 0)
							{
								xmax = GetMaxProcessVarValue(timeMin);
							}
							else
							{
								xmax = GetMaxProcessVarValue(startxcount);
							}
							if (Math.Abs(xmax - xmin) <= autoScaleMinimumXRange)
							{
								xmax = xmin + autoScaleMinimumXRange;
							}
							fxscale = true;
						}
						break;

						// X mode 1 moves both ends; a span too narrow is widened around its
						// midpoint, so with xmin = xmax = 5 and a minimum of 0.001 the limits
						// become 4.9995 and 5.0005.
						case 1:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale)
						{
							if (timeStampMode == 0)
							{
								xmin = GetMinProcessVarValue(timeMin);
								xmax = GetMaxProcessVarValue(timeMin);
							}
							else
							{
								xmin = GetMinProcessVarValue(startxcount);
								xmax = GetMaxProcessVarValue(startxcount);
							}
							if (Math.Abs(xmax - xmin) <= autoScaleMinimumXRange)
							{
								double xmid = (xmin + xmax) / 2.0;
								xmin = xmid - (autoScaleMinimumXRange / 2.0);
								xmax = xmid + (autoScaleMinimumXRange / 2.0);
							}
							fxscale = true;
						}
						break;

						// Mode 16 requests a rescale with no sample threshold, reusing the current
						// limits.
						case 16:
						fxscale = true;
						break;
					}

					switch (scrollScaleModeY)
					{
						case 16:
						fyscale = true;
						break;

						// Y modes 2, 3 and 1 move the bottom, the top, or both ends to the history
						// time stamps, once enough samples exist.
						case 2:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale)
						{
							ymin = GetMinProcessVarTimeValue(startxcount);
							fyscale = true;
						}
						break;

						case 3:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale)
						{
							ymax = GetMaxProcessVarTimeValue(startxcount);
							fyscale = true;
						}
						break;

						case 1:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale)
						{
							ymin = GetMinProcessVarTimeValue(startxcount);
							ymax = GetMaxProcessVarTimeValue(startxcount);
							fyscale = true;
						}
						break;

						// Y mode 12 only jumps when the newest time passes ymax; with extent 100,
						// margin 0.95, ymax 100 and a newest time of 101, ymax becomes max(101,
						// 195) = 195 and ymin becomes 95.
						case 12:
						if (timeStampMode == 0)
						{
							timestampmax = GetMaxProcessVarTimeValue();
						}
						else
						{
							timestampmax = GetMaxProcessVarTimeValue(startxcount);
						}
						if (timestampmax > ymax)
						{
							ymax = Math.Max(timestampmax, ymax + (frameExtent * scrollRescaleMargin));
							fyscale = true;
						}
						// This runs even when no jump happens, so the bottom always stays one
						// frame extent below the top.
						ymin = ymax - frameExtent;
						break;

						// Y mode 13 keeps ymin and moves ymax to the newest time stamp on every
						// call.
						case 13:
						if (timeStampMode == 0)
						{
							ymax = GetMaxProcessVarTimeValue();
						}
						else
						{
							ymax = GetMaxProcessVarTimeValue(startxcount);
						}
						fyscale = true;
						break;

						// Y mode 14 fits both ends to the data; with timeStampMode 0 the top is at
						// least frameExtent and the bottom is the time value startxcount points
						// back.
						case 14:
						if (timeStampMode == 0)
						{
							ymax = GetMaxProcessVarTimeValue();
							ymax = Math.Max(ymax, frameExtent);
							ymin = GetProcessVarTimeValue(startxcount);
						}
						else
						{
							ymax = GetMaxProcessVarTimeValue(startxcount);
							ymin = GetMinProcessVarTimeValue(startxcount);
						}
						fyscale = true;
						break;
					}

					// The computed Y limits go into timeMin and timeMax, because the rescale below
					// sets the Y scale from these fields and not from ymin and ymax.
					timeMax = ymax;
					timeMin = ymin;
				}

				// True if an X or a Y mode asked for a change; with no process variables both
				// flags stay false and the scale is left alone.
				bool result = (fxscale || fyscale);

				// regenerate graph only if it's to be updated, otherwise just increment update count
				if (fxscale || fyscale)
				{
					// Inversion is read before AutoScale so it can be put back afterwards.
					bool xinverted = ChartObjScale.ScaleInverted(0);
					bool yinverted = ChartObjScale.ScaleInverted(1);

					// Y is always set once any rescale happens, even if only an X mode asked for
					// it.
					ChartObjScale.SetScaleY(timeMin, timeMax);
					roundoffymode = autoScaleRoundYMode;

					// X limits and X rounding are applied only when an X mode asked for them;
					// otherwise roundoffxmode stays 0.
					if ((fxscale) && (scrollScaleModeX != 0))
					{
						ChartObjScale.SetScaleX(xmin, xmax);
						roundoffxmode = autoScaleRoundXMode;
					}

					ChartObjScale.AutoScale(roundoffxmode, roundoffymode);

					// need to restore inverted property, will be overwritten during autoscale
					if(xinverted)
					{
						if(!ChartObjScale.ScaleInverted(0))
							ChartObjScale.InvertScaleX();
					}

					if(yinverted)
					{
						if(!ChartObjScale.ScaleInverted(1))
							ChartObjScale.InvertScaleY();
					}

					// reset autoscale values to build in bias appropriate for the scrolling mode
					if (scrollScaleModeX == 3)
					{
						// Mode 3 grows the top only, so the start is pinned to xmin, or to xmax on
						// an inverted axis, undoing any rounding AutoScale put on that end.
						if (ChartObjScale.ScaleInverted(0))
						{
							ChartObjScale.ScaleStartX = xmax;
						}
						else
						{
							ChartObjScale.ScaleStartX = xmin;
						}
					}
					else if (scrollScaleModeX == 2)
					{
						// Mode 2 grows the bottom only, so the stop is pinned to xmax, or to xmin
						// on an inverted axis.
						if (ChartObjScale.ScaleInverted(0))
						{
							ChartObjScale.ScaleStopX = xmin;
						}
						else
						{
							ChartObjScale.ScaleStopX = xmax;
						}
					}
					// Recomputes the axes after the scale change, pairing with the
					// SaveAxesIntercepts call at the start of the lock.
					RescaleAxesToTransform(ChartObjScale);
				}
				// Runs whether or not the scale changed.
				scrollFrameUpdateCount++;

				return result;
			}
		}

		# endregion
			# region ========== Draw() Method ==========

		/// <summary>
		/// Draws nothing itself; when the object is enabled with value 1 and ErrorCheck(0) reports
		/// 0, it only rescales the frame, if automatic rescaling is on.
		/// </summary>
		public override void Draw(Graphics g2)
		{
			if (GetChartObjEnable() != 1)
				return;

			if (ErrorCheck(0) != 0)
				return;

			if (autoRescaleFrame)
				RescaleFrame();
		}

		# endregion ========== Draw() Method ==========
			#region ---------- nearest point and intersection methods ----------

		/// <summary>
		/// The frame has no drawn points, so nearest-point searches never select it.
		/// </summary>
		public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
		{
			return false;
		}

		/// <summary>
		/// Never reports an intersection, so hit tests pass over the frame.
		/// </summary>
		public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
		{
			return false;
		}

		# endregion
		#region ---------- properties ----------

		/// <summary>
		/// User programmable parameter that determines the margin that used for scrolling the frame when scrolling in vertical wrap modes.
		/// </summary>
		/// <remarks>
		/// frame wrapping modes set with the ScrollScaleModeY property. Margin value should always be between 0.0 and 1.0.
		/// </remarks>
		public double ScrollRescaleMargin
		{
			// Stores any value unchecked; it is read only by Y mode 12.
			set { scrollRescaleMargin = value; }
			get { return scrollRescaleMargin; }
		}

		/// <summary>
		/// User programmable parameter that determines how the frame is rescaled in the X-axis when new data is added.
		/// </summary>
		public int ScrollScaleModeX
		{
			// Read by RescaleFrame and RescaleAxesToTransform on the next rescale; 0 leaves X
			// alone.
			set { scrollScaleModeX = value; }
			get { return scrollScaleModeX; }
		}

		/// <summary>
		/// User programmable parameter that determines whether the frame is scrolled in the Y-axis when new data is added.
		/// </summary>
		public int ScrollScaleModeY
		{
			set { scrollScaleModeY = value; }
			get { return scrollScaleModeY; }
		}

		/// <summary>
		/// Rounding mode used for the X-axis when the frame is autoscaled.
		/// </summary>
		public int AutoScaleRoundXMode
		{
			set { autoScaleRoundXMode = value; }
			get { return autoScaleRoundXMode; }
		}

		/// <summary>
		/// Rounding mode used for the Y-axis when the frame is autoscaled.
		/// </summary>
		public int AutoScaleRoundYMode
		{
			set { autoScaleRoundYMode = value; }
			get { return autoScaleRoundYMode; }
		}

		/// <summary>
		/// Selects how time limits are found when the frame scrolls: 0 uses the current time stamps of the process variables,
		/// other values search the time stamps in the display history.
		/// </summary>
		public int TimeStampMode
		{
			// Also chooses how X values are searched: 0 searches from timeMin, other values search
			// the last startxcount points.
			set { timeStampMode = value; }
			get { return timeStampMode; }
		}

		/// <summary>
		/// Number of samples required in the process variable before rescaling of the frame can occur. This is useful to prevent frame rescaling from being dominated by startup
		/// conditions in which there may be drastic changes in process conditions.
		/// </summary>
		public int MinSamplesForAutoScale
		{
			// Compared with the longest dataset's point count, not the shortest.
			set { minSamplesForAutoScale = value; }
			get { return minSamplesForAutoScale; }
		}

		/// <summary>
		/// This property establishes how many points in the history are used for autoscaling of the frame.
		/// </summary>
		public int MaxDisplayHistory
		{
			// Caps the history depth; the shortest dataset can lower it further.
			set { maxDisplayHistory = value; }
			get { return maxDisplayHistory; }
		}

		/// <summary>
		/// Determinses whether to autoscale the frame after every possible time whenever the process variable is updated.
		/// Set this to trur to automatically scale the frame whenever process variable data is updated, or set to false to
		/// stop scaling the frame when the process variable is updated.  If you are adding multiple datapoints at once, you can
		/// just turn this off and run the RescaleFrame() method once to scale the frame after all values are updated.
		/// </summary>
		public bool AutoRecaleFrame
		{
			set { autoRescaleFrame = value; }
			get { return autoRescaleFrame; }
		}

		/// <summary>
		/// Returns the difference between the minimum and maximum frame extent. This value is normally fixed at the value set in the initialization of the
		/// frame, but may be changed by the user.
		/// </summary>
		public double FrameExtent
		{
			// Changing this affects Y modes 12 and 14 from the next rescale; the scale is not
			// updated right away.
			set { frameExtent = value; }
			get { return frameExtent; }
		}

		/// <summary>
		/// User programmable parameter that is the minimum x range of transform. If it becomes smaller than this value when
		/// autoscaling then the transform limits are widened to this range.  This is
		/// only used if you are autoscaling the X-axis of a frame.
		/// </summary>
		public double AutoScaleMinimumXRange
		{
			// The constructors set this to one hundred-thousandth of the initial X working range;
			// any value set here replaces that.
			set { autoScaleMinimumXRange = value; }
			get { return autoScaleMinimumXRange; }
		}

		#endregion
	}
}
