/*
 * Rescales the X and Y range of a chart's coordinate system from the real-time process variables
 * it holds, then recalculates and redraws every axis bound to that coordinate object. When the
 * frame is drawn while enabled and auto-rescale is on, RescaleFrame reads the variables that have
 * AutoScaleFlag set and a dataset. It combines their time stamps, X values and history values into
 * new bounds, chosen by the X and Y scroll modes. It then applies the bounds through SetScaleX,
 * SetScaleY and AutoScale. Axis intercepts are saved before the scale changes and restored as the
 * axes are redrawn, so SaveAxesIntercepts must run before RescaleAxesToTransform.
 */
using System;
using System.Collections;
using System.Resources;

using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6 {
	public class RTScrollFrame:RTMultiValueIndicator{
		/// <summary>
		/// Scroll modes of ScrollScaleModeX and ScrollScaleModeY; a Y mode of 0 leaves the Y scale
		/// alone. TimeStampMode CHART_FRAME_TIMESTAMP_CURRENTTIME takes the newest time from each
		/// variable's TimeStamp.
		/// </summary>
		public const int CHART_SCROLL_AXIS_AUTO_FULL = 1;
		public const int CHART_SCROLL_AXIS_AUTO_FORWARD = 2;
		public const int CHART_SCROLL_AXIS_AUTO_BACK = 3;
		public const int CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP = 12;
		public const int CHART_SCROLL_AXIS_FIXWIDTH_WITH_FIXED_STARTTIME = 13;
		public const int CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_ENDTIME = 14;
		public const int CHART_SCROLL_AXIS_KEEP_FIXED = 16;
		public const int CHART_FRAME_TIMESTAMP_CURRENTTIME = 0;
		/// <summary>
		/// Object type code that InitDefaults assigns to ChartObjType.
		/// </summary>
		private const int CHART_SCROLLFRAME = 5350;
		/// <summary>
		/// The default of 0 matches no case in RescaleFrame's Y switch. It also makes
		/// RescaleAxesToTransform skip CalcAutoAxis for Y axes.
		/// </summary>
		internal int scrollScaleModeY = 0;
		internal int autoScaleRoundXMode = 1;
		internal int timeStampMode  = CHART_FRAME_TIMESTAMP_CURRENTTIME;
		/// <summary>
		/// Caps how many trailing points the history queries look back: RescaleFrame uses the
		/// smaller of this and the shortest variable's point count, so 300 and variables with 50
		/// and 400 points give 50.
		/// </summary>
		internal int maxDisplayHistory = 300; 
		/// <summary>
		/// RescaleFrame overwrites this with the largest point count among the auto-scaled
		/// variables, then adds one after rescaling; the auto modes compare it with
		/// minSamplesForAutoScale.
		/// </summary>
		internal int scrollFrameUpdateCount = 0; // number of samples added
		internal int scrollScaleModeX = CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP;
		/// <summary>
		/// Together with timeMax, holds the X range that RescaleFrame writes to the scale; timeMin
		/// is also the start point for the Y history queries in CURRENTTIME mode.
		/// </summary>
		internal double timeMin = 0; // minimum sortindex value in the processvar array list
		/// <summary>
		/// Smallest Y span the auto Y modes allow. The constructors set it to the working Y range
		/// divided by 100000, so a range of 200 gives 0.002.
		/// </summary>
		internal double autoScaleMinimumYRange;
		internal int autoScaleRoundYMode = 1;
		/// <summary>
		/// Auto modes 1, 2 and 3 on either axis do nothing until the longest auto-scaled variable
		/// holds at least this many points.
		/// </summary>
		internal int minSamplesForAutoScale = 100;
		/// <summary>
		/// In the rolling-timestamp X mode, when data passes the right edge, the end jumps ahead by
		/// at least frameExtent times this factor, so the scale is not reset on every new sample.
		/// </summary>
		internal double scrollRescaleMargin = 0.95;
		/// <summary>
		/// Width of the X window used by the fixed-width modes; the constructors measure it from
		/// the initial scale.
		/// </summary>
		internal double frameExtent = 100;
		internal double timeMax = 100; // maximum sortindex value in the processvar array list
		/// <summary>
		/// Draw calls RescaleFrame only while this is true.
		/// </summary>
		internal bool autoRescaleFrame = true;
    // error checking store the error code in nerror again for stateful error checking
    public override int ErrorCheck(int nerror)
    {
      return base.ErrorCheck(nerror);
    }

		/// <summary>
		/// Constructors call this first, so a coordinate object passed in replaces the default
		/// CartesianCoordinates set here.
		/// </summary>
		private void InitDefaults()
		{
			ChartObjType=CHART_SCROLLFRAME;
			ZOrder=ChartConstants.CHART_ZORDER_SCROLLFRAME;
			ChartObjScale=new CartesianCoordinates();
		}
		/// <summary>
		/// After the base copy, copies the modes, rounding settings, extent, current time range and
		/// minimum Y range; a null source leaves this object unchanged.
		/// </summary>
		public void Copy(RTScrollFrame source)
		{
			if(source!=null)
			{	
				base.Copy(source);
				this.maxDisplayHistory = source.maxDisplayHistory;
                this.scrollScaleModeX=source.scrollScaleModeX;
				this.scrollScaleModeY=source.scrollScaleModeY;
				this.autoScaleRoundXMode=source.autoScaleRoundXMode;
				this.autoScaleRoundYMode=source.autoScaleRoundYMode;
				this.frameExtent=source.frameExtent;
				this.timeMax=source.timeMax;
				this.timeMin=source.timeMin;
				this.timeStampMode=source.timeStampMode;
				this.autoScaleMinimumYRange=source.autoScaleMinimumYRange;
				this.ChartObjComponent=source.ChartObjComponent;
			}
		
		}
		/// <summary>
		/// Builds the copy through the parameterless constructor, so it starts from InitDefaults
		/// before Copy overwrites fields.
		/// </summary>
		public override Object Clone()
		{
			RTScrollFrame chartcopy=new RTScrollFrame();
			chartcopy.Copy(this);
			return chartcopy;
		}

      public RTScrollFrame()
		{
		  InitDefaults();
		}

		/// <summary>
		/// The variable becomes the data source and the first monitored variable. initialscale must
		/// be a WorkingCoordinates, or the cast that sets the minimum Y range throws
		/// InvalidCastException.
		/// </summary>
		public RTScrollFrame(ChartView component,
			RTProcessVar processvar, 
			PhysicalCoordinates initialscale,
			int scrollmode) {

			InitDefaults();
			this.SetRTDataSource(processvar);
			this.ChartObjComponent=component;
			this.AddProcessVar(processvar);
			ChartObjScale = initialscale;
			// Measured after ChartObjScale is replaced, so the extent matches the caller's scale
			// and not the default one.
			frameExtent = CalcFrameExtent(ChartObjScale);
			scrollScaleModeX = scrollmode;
			autoScaleMinimumYRange = (((WorkingCoordinates)initialscale).GetWorkingRangeY() / 100000.0);

		}
		public RTScrollFrame(ChartView component,
			RTProcessVar processvar, 
			PhysicalCoordinates initialscale,
			int scrollxmode, int autoscaleymode) {
			InitDefaults();
			this.SetRTDataSource(processvar);
			this.ChartObjComponent=component;
			this.AddProcessVar(processvar);
			ChartObjScale = initialscale;
			frameExtent = CalcFrameExtent(ChartObjScale);
			scrollScaleModeX = scrollxmode;
			scrollScaleModeY = autoscaleymode;
			autoScaleMinimumYRange = (((WorkingCoordinates)initialscale).GetWorkingRangeY() / 100000.0);
		}
		/// <summary>
		/// No variable is attached here; until one is added, the short list is empty and
		/// RescaleFrame leaves the scale unchanged.
		/// </summary>
		public RTScrollFrame(ChartView component, 
			PhysicalCoordinates initialscale, int scrollmode) {
			InitDefaults();
			this.ChartObjComponent=component;
			ChartObjScale = initialscale;
			frameExtent = CalcFrameExtent(ChartObjScale);
			scrollScaleModeX = scrollmode;
			autoScaleMinimumYRange = (((WorkingCoordinates)initialscale).GetWorkingRangeY() / 100000.0);
		}
		public RTScrollFrame(ChartView component, 
			PhysicalCoordinates initialscale, int scrollxmode,
			int autoscaleymode) {
			InitDefaults();
			this.ChartObjComponent=component;
			ChartObjScale = initialscale;
			frameExtent = CalcFrameExtent(ChartObjScale);
			scrollScaleModeX = scrollxmode;
			scrollScaleModeY = autoscaleymode;
		
			autoScaleMinimumYRange = (((WorkingCoordinates)initialscale).GetWorkingRangeY() / 100000.0);
		}
		
		
		public double ScrollRescaleMargin {
			get {
				return scrollRescaleMargin;
			}
			set {
				this.scrollRescaleMargin = value;
			} 
		}
		public int ScrollScaleModeX {
			get {
				return scrollScaleModeX;
			}
			set {
				this.scrollScaleModeX = value;
			} 
		}
		
		public int ScrollScaleModeY {
			get {
				return scrollScaleModeY;
			}
			set {
				this.scrollScaleModeY = value;
			} 
		}
		public int AutoScaleRoundXMode {
			get {
				return autoScaleRoundXMode;
			}
			set {
				this.autoScaleRoundXMode = value;
			} 
		}
		
		public int AutoScaleRoundYMode {
			get {
				return autoScaleRoundYMode;
			}
			set {
				this.autoScaleRoundYMode = value;
			} 
		}
		public int TimeStampMode {
			get {
				return timeStampMode;
			}
			set {
				this.timeStampMode = value;
			} 
		}
		public int MinSamplesForAutoScale {
			get {
				return minSamplesForAutoScale;
			}
			set {
				this.minSamplesForAutoScale = value;
			} 
		}
		
		public int MaxDisplayHistory {
			get {
				return maxDisplayHistory;
			}
			set {
				this.maxDisplayHistory = value;
			} 
		}
		
		
		/// <summary>
		/// Turning this off stops Draw from rescaling; RescaleFrame can still be called directly.
		/// </summary>
		public bool AutoRecaleFrame {
			get {
				return autoRescaleFrame;
			}
			set {
				this.autoRescaleFrame = value;
			} 
		}
		
		
		/// <summary>
		/// Setting this does not change the scale; the new width is used by the next RescaleFrame
		/// in the fixed-width X modes.
		/// </summary>
		public double FrameExtent {
			get {
				return frameExtent;
			}
			set {
				this.frameExtent = value;
			} 
		}
		
		
		public double AutoScaleMinimumYRange {
			get {
				return autoScaleMinimumYRange;
			}
			set {
				this.autoScaleMinimumYRange = value;
			} 
		}
		/// <summary>
		/// Width of the X scale, e.g. 0 to 100 gives 100.
		/// </summary>
		public double CalcFrameExtent(PhysicalCoordinates transform)
		{
			return transform.ScaleMaxX - transform.ScaleMinX;
		}
		public void RescaleAxesToCurrentTransform()
		{
			RescaleAxesToTransform(ChartObjScale);
		}
		/// <summary>
		/// Walks the view's chart objects and handles only the five axis types whose coordinate
		/// object is this same transform instance, compared by reference. Each axis's auto ticks
		/// are recalculated unless its direction's scroll mode is 0. The intercept saved earlier is
		/// restored in every case, then the axis is drawn without a Graphics.
		/// </summary>
		public void RescaleAxesToTransform(PhysicalCoordinates transform)
		{
			int i;
			GraphObj graphobj = null;
			// The count is read once; the list is fetched again on each pass.
			int listcount=ChartObjComponent.GetChartObjectsArrayList().Count;

			for (i = 0; i < listcount; i++) {
				graphobj =(GraphObj) ChartObjComponent.GetChartObjectsArrayList()[i];
				if(graphobj!=null){
					if((graphobj.GetChartObjType()==ChartObj.CHART_AXISRECT)||
						(graphobj.GetChartObjType()==ChartObj.CHART_AXISRECTTEXT)||
						(graphobj.GetChartObjType()==ChartObj.CHART_AXISTMDY)||
						(graphobj.GetChartObjType()==ChartObj.CHART_AXISTC)||
						(graphobj.GetChartObjType()==ChartObj.CHART_AXISWEEKDAY)){
						if(graphobj.GetChartObjScale()==transform){
              			Axis ca;
                        ca =(Axis) graphobj;
						// CalcAutoAxis is skipped for a Y axis when the Y mode is 0 and for an X
						// axis when the X mode is 0.
						if(!((ca.AxisType==ChartConstants.Y_AXIS)&&(scrollScaleModeY==0))){
							if(!((ca.AxisType==ChartConstants.X_AXIS)&&(scrollScaleModeX==0))){
								ca.CalcAutoAxis();
							}					
						}
						// Puts back the intercept that SaveAxesIntercepts stored before the scale
						// changed.
						ca.RestoreAxisNormIntercept();
						// The axis's own enable value is restored after the forced draw.
						int previousV=ca.ChartObjEnable;
						ca.ChartObjEnable=2;
						ca.Draw((Graphics)null);
						ca.ChartObjEnable = previousV;
						}
					}
				}
			}
		}
		/// <summary>
		/// Stores the current intercept of each matching axis so RescaleAxesToTransform can restore
		/// it; both RescaleFrame overloads call this before changing the scale.
		/// </summary>
		public void SaveAxesIntercepts(PhysicalCoordinates transform)
		{
			int i;
			GraphObj graphobj = null;
			int listcount=ChartObjComponent.GetChartObjectsArrayList().Count;
			for (i = 0; i < listcount; i++) {
				graphobj =(GraphObj) ChartObjComponent.GetChartObjectsArrayList()[i];
				if(graphobj!=null){
					if((graphobj.GetChartObjType()==ChartObj.CHART_AXISRECT)||(graphobj.GetChartObjType()==ChartObj.CHART_AXISRECTTEXT)||(graphobj.GetChartObjType()==ChartObj.CHART_AXISTMDY)||(graphobj.GetChartObjType()==ChartObj.CHART_AXISTC)||(graphobj.GetChartObjType()==ChartObj.CHART_AXISWEEKDAY)){
						if(graphobj.GetChartObjScale()==transform){
						    ((Axis) graphobj).CalcAxisNormIntercept();
						}
					}
				}
			}
		}
		// ProcessVar ArrayList based statistics and sample count
		// Used by RescaleFrame and related routines.
		internal ArrayList GetProcessVarShortList() {
			// Variables with AutoScaleFlag off, with no dataset, or that are null entries are left
			// out, so they never affect the computed bounds.
			RTProcessVar rvar;
			ArrayList plist=new ArrayList();
			int pcount = rtDataSource.Count;

			for (int i = 0; i < pcount; i++) {
				rvar=(RTProcessVar) rtDataSource[i];
				if ((rvar != null) &&
					(rvar.AutoScaleFlag == true) &&
					(rvar.ProcessVarDataset != null))
					plist.Add(rvar);
			}
			return plist;
		}
		/// <summary>
		/// Largest NumberDatapoints among the auto-scaled variables, or 0 when there are none.
		/// </summary>
		internal int GetProcessVarMaxCount() {
			int pcount = 0;
			int tempcount = 0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				pcount=tempcount=((RTProcessVar) plist[0]).ProcessVarDataset.NumberDatapoints;
				for (int i = 1; i < plist.Count; i++) {
					tempcount = ((RTProcessVar) plist[i]).ProcessVarDataset.NumberDatapoints;
					if (tempcount > pcount)
						pcount = tempcount;
				}
			}
			return pcount;
		}

		/// <summary>
		/// Smallest point count, or 0 when there are none; RescaleFrame uses it to bound how far
		/// the history queries look back.
		/// </summary>
		internal int GetProcessVarMinCount() {
			int pcount = 0;
			int tempcount = 0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				pcount=tempcount=((RTProcessVar) plist[0]).ProcessVarDataset.NumberDatapoints;
				for (int i = 1; i < plist.Count; i++) {
					tempcount = ((RTProcessVar) plist[i]).ProcessVarDataset.NumberDatapoints;
					if (tempcount < pcount)
						pcount = tempcount;
				}
			}	
			return pcount;

		}
		/// <summary>
		/// Reads, for each variable, the X value backcount points before its newest point and
		/// returns the smallest; returns 0.0 when no variable qualifies.
		/// </summary>
		internal double GetProcessVarTimeValue(int backcount) {
			double rvar = 0.0;
			double minval = 0.0;
			int pcount = 0;
			int backcountf = 0;

			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				RTProcessVar temprvar=(RTProcessVar) plist[0];
				pcount = temprvar.ProcessVarDataset.NumberDatapoints;
				// backcount is clamped to one less than the point count before indexing back from
				// the end. Example: 50 points and backcount 10 read index 39.
				backcountf = Math.Min(backcount, pcount - 1);
				minval = temprvar.ProcessVarDataset.GetXDataValue(pcount - backcountf-1);
				for (int i = 1; i < plist.Count; i++) {
					RTProcessVar temprvar1=(RTProcessVar) plist[i];
					pcount = temprvar1.ProcessVarDataset.NumberDatapoints;
					backcountf = Math.Min(backcount, pcount - 1);
					rvar = temprvar1.ProcessVarDataset.GetXDataValue(pcount - backcountf-1);
					// Keeps the smallest X value across the variables.
					if (rvar < minval)
                        minval = rvar;
				}
			}
			return minval;
		}
		/// <summary>
		/// Largest of each variable's GetMaxTimeStampValue over the last backcount points; 0.0 when
		/// the list is empty.
		/// </summary>
		internal double GetMaxProcessVarTimeValue(int backcount) {
			double rvar = 0.0;
			double maxval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				maxval = ((RTProcessVar) plist[0]).GetMaxTimeStampValue(backcount);
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]).GetMaxTimeStampValue(backcount);
					if (rvar > maxval)
						maxval = rvar;
				}
			}	
			return maxval;
		}

		/// <summary>
		/// Smallest of each variable's GetMinTimeStampValue over the last backcount points; 0.0
		/// when the list is empty.
		/// </summary>
		internal double GetMinProcessVarTimeValue(int backcount) {
			double rvar = 0.0;
			double minval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				minval = ((RTProcessVar) plist[0]).GetMinTimeStampValue(backcount);
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]).GetMinTimeStampValue(backcount);
					if (rvar < minval)
						minval = rvar;
				}
			}	
			return minval;
		}

		/// <summary>
		/// Uses each variable's latest TimeStamp instead of its dataset, and returns the largest.
		/// </summary>
		internal double GetMaxProcessVarTimeValue() {
			RTProcessVar rvar;
			double maxval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				rvar = ((RTProcessVar) plist[0]);
				maxval = rvar.TimeStamp;
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]);
					if (rvar.TimeStamp > maxval)
						maxval = rvar.TimeStamp;
				}
			}	
			return maxval;
		}

		internal double GetMinProcessVarTimeValue() {
			RTProcessVar rvar;
			double minval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				rvar = ((RTProcessVar) plist[0]);
				minval = rvar.TimeStamp;
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]);
					if (rvar.TimeStamp < minval)
						minval = rvar.TimeStamp;
				}
			}	
			return minval;
		}

		/// <summary>
		/// The double overload reads history from the X value startx onward, while the int overload
		/// counts points back; passing an int selects the count version.
		/// </summary>
		internal double GetMaxProcessVarValue(double startx) {
			double rvar = 0.0;
			double maxval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				maxval = ((RTProcessVar) plist[0]).GetMaxHistoryValue(startx);
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]).GetMaxHistoryValue(startx);
					if (rvar > maxval)
						maxval = rvar;
				}
			}	
			return maxval;
		}

		internal double GetMaxProcessVarValue(int backcount) {
			double rvar = 0.0;
			double maxval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				maxval = ((RTProcessVar) plist[0]).GetMaxHistoryValue(backcount);
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]).GetMaxHistoryValue(backcount);
					if (rvar > maxval)
						maxval = rvar;
				}
			}
			return maxval;
		}

		internal double GetMinProcessVarValue(double startx) {
			double rvar = 0.0;
			double minval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				minval = ((RTProcessVar) plist[0]).GetMinHistoryValue(startx);
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]).GetMinHistoryValue(startx);
					if (rvar < minval)
						minval = rvar;
				}
			}
			return minval;
		}

		internal double GetMinProcessVarValue(int backcount) {
			double rvar = 0.0;
			double minval = 0.0;
			ArrayList plist=GetProcessVarShortList();
			if(plist.Count>0){
				minval = ((RTProcessVar) plist[0]).GetMinHistoryValue(backcount);
				for (int i = 1; i < plist.Count; i++) {
					rvar = ((RTProcessVar) plist[i]).GetMinHistoryValue(backcount);
					if (rvar < minval)
						minval = rvar;
				}
			}
			return minval;
		}
		/// <summary>
		/// Applies the given bounds directly, ignoring the scroll modes, and passes 0 for both
		/// rounding modes instead of the AutoScaleRound settings; it always returns true.
		/// </summary>
		public bool RescaleFrame(double minx, double miny, double maxx, double maxy)
		{
			int xround = 0, yround = 0;
			SaveAxesIntercepts(ChartObjScale);			
			ChartObjScale.SetScaleX(minx,maxx);
			ChartObjScale.SetScaleY(miny,maxy);
      ChartObjScale.AutoScale(xround,yround);
      RescaleAxesToTransform(ChartObjScale);

			// The auto overload replaces this count with the largest point count on its next call.
			scrollFrameUpdateCount++;
			return true;
		}
		/// <summary>
		/// Returns true when either axis was rescaled. With no auto-scaled variables, neither
		/// switch runs and the scale stays as it is.
		/// </summary>
		public bool RescaleFrame() {
			int plistcount = GetProcessVarShortList().Count;
			double yminfinal = 0, ymaxfinal = 100, xmini = 0, xmaxi = 100;
			bool rescaleFrameX=false;
			bool rescaleFrameY=false,autoscaleFlag=false;
			// Computed before the lock, like the short-list count above.
			int availablesamplecount = Math.Min(maxDisplayHistory, GetProcessVarMinCount());

			// Serializes rescaling of this frame between threads that call RescaleFrame on it.
			lock (this)
			{
				SaveAxesIntercepts(ChartObjScale);
				// Bounds start at the current scale, so any bound a mode does not compute keeps
				// its present value.
				yminfinal = ChartObjScale.ScaleMinY;
				ymaxfinal = ChartObjScale.ScaleMaxY;
				xmini = ChartObjScale.ScaleMinX;
				double xmax;
				xmaxi = xmax = ChartObjScale.ScaleMaxX;
				timeMax = xmaxi;
				timeMin = xmini;
				// Example: with minSamplesForAutoScale 100 and a longest variable of 80 points,
				// modes 1 to 3 do nothing on this pass.
				scrollFrameUpdateCount = GetProcessVarMaxCount();
				if (plistcount > 0) {
					switch (scrollScaleModeX) {
					// Reapplies the current range unchanged, apart from rounding in AutoScale.
					case CHART_SCROLL_AXIS_KEEP_FIXED:
						rescaleFrameX = true;
						break;
					// Moves only the lower X bound, to the oldest time stamp within the recent
					// samples; the upper bound stays put.
					case CHART_SCROLL_AXIS_AUTO_FORWARD:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale) {
							// find smallest sortindex value in data history
							xmini = GetMinProcessVarTimeValue(availablesamplecount);
							rescaleFrameX = true;
						}
						break;
					// Moves only the upper X bound, to the newest time stamp within the recent
					// samples.
					case CHART_SCROLL_AXIS_AUTO_BACK:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale) {
							xmaxi = GetMaxProcessVarTimeValue(availablesamplecount);
							rescaleFrameX = true;
						}
						break;
					case CHART_SCROLL_AXIS_AUTO_FULL:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale) {
							xmini = GetMinProcessVarTimeValue(availablesamplecount);
							xmaxi = GetMaxProcessVarTimeValue(availablesamplecount);
							rescaleFrameX = true;
						}
						break;
					// Example: extent 100, margin 0.95, scale 0 to 100, newest stamp 101 gives
					// xmaxi max(101, 195) = 195 and xmini 95. A newest stamp of 90 changes
					// nothing, and xmini stays 0.
					case CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_TIMESTAMP:
						if (timeStampMode == CHART_FRAME_TIMESTAMP_CURRENTTIME)
							xmax = GetMaxProcessVarTimeValue();
						else
							xmax = GetMaxProcessVarTimeValue(availablesamplecount);
						if (xmax > xmaxi) {
							xmaxi = Math.Max(xmax, xmaxi + (frameExtent * scrollRescaleMargin));
							rescaleFrameX = true;
						}
						xmini = xmaxi - frameExtent;
						break;
					// The lower bound keeps its current value while the upper follows the newest
					// time, so the window widens as data arrives.
					case CHART_SCROLL_AXIS_FIXWIDTH_WITH_FIXED_STARTTIME:
						if (timeStampMode == CHART_FRAME_TIMESTAMP_CURRENTTIME)
							xmaxi = GetMaxProcessVarTimeValue();
						else
							xmaxi = GetMaxProcessVarTimeValue(availablesamplecount);
						rescaleFrameX = true;
						break;
					// In CURRENTTIME mode the upper bound is at least frameExtent, so with extent
					// 100 and newest stamp 40 the window still ends at 100. The lower bound is the
					// oldest X value within the recent samples.
					case CHART_SCROLL_AXIS_FIXWIDTH_WITH_ROLLING_ENDTIME:
						if (timeStampMode == CHART_FRAME_TIMESTAMP_CURRENTTIME) {
							xmaxi = GetMaxProcessVarTimeValue();
							xmaxi = Math.Max(xmaxi, (frameExtent));
							xmini = GetProcessVarTimeValue(availablesamplecount);
						} else {
							xmaxi = GetMaxProcessVarTimeValue(availablesamplecount); // Max time stamp
							xmini = GetMinProcessVarTimeValue(availablesamplecount); // Min time stamp
						}
						rescaleFrameX = true;
						break;
					}
					// Set even when no X mode matched, because SetScaleX below always uses these
					// values.
					timeMax = xmaxi;
					timeMin = xmini;
					// A mode of 0, or any value not listed, leaves the Y bounds at the current
					// scale.
					switch (scrollScaleModeY) {
					case CHART_SCROLL_AXIS_KEEP_FIXED:
						rescaleFrameY = true;
						break;
					case CHART_SCROLL_AXIS_AUTO_FORWARD:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale) {
							if (timeStampMode == CHART_FRAME_TIMESTAMP_CURRENTTIME)
								yminfinal = GetMinProcessVarValue(timeMin);
							else
								yminfinal = GetMinProcessVarValue(availablesamplecount);
							// The fixed upper bound is kept and the lower is pulled down; e.g.
							// ymax 10, data minimum 10 and minimum range 0.002 give yminfinal
							// 9.998.
							if (Math.Abs(ymaxfinal - yminfinal) <= autoScaleMinimumYRange)
								yminfinal = ymaxfinal - autoScaleMinimumYRange;
							rescaleFrameY = true;
						}
						break;
					case CHART_SCROLL_AXIS_AUTO_BACK:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale) {
							if (timeStampMode == CHART_FRAME_TIMESTAMP_CURRENTTIME)
								ymaxfinal = GetMaxProcessVarValue(timeMin);
							else
								ymaxfinal = GetMaxProcessVarValue(availablesamplecount);
							// The fixed lower bound is kept and the upper is pushed up to reach
							// the minimum span.
							if (Math.Abs(ymaxfinal - yminfinal) <= autoScaleMinimumYRange)
								ymaxfinal = yminfinal + autoScaleMinimumYRange;
							rescaleFrameY = true;
						}
						break;
					case CHART_SCROLL_AXIS_AUTO_FULL:
						if (scrollFrameUpdateCount >= minSamplesForAutoScale) {
							if (timeStampMode == CHART_FRAME_TIMESTAMP_CURRENTTIME) {
								yminfinal = GetMinProcessVarValue(timeMin);
								ymaxfinal = GetMaxProcessVarValue(timeMin);
							} else {
								yminfinal = GetMinProcessVarValue(availablesamplecount);
								ymaxfinal = GetMaxProcessVarValue(availablesamplecount);
							}
							// Widens about the midpoint; both values at 5 with minimum range 0.002
							// give 4.999 to 5.001.
							if (Math.Abs(ymaxfinal - yminfinal) <= autoScaleMinimumYRange) {
								double midpointy = (yminfinal + ymaxfinal) / 2.0;
								yminfinal = midpointy - (autoScaleMinimumYRange / 2.0);
								ymaxfinal = midpointy + (autoScaleMinimumYRange / 2.0);
							}
							rescaleFrameY = true;
						}
						break;
					}
				}
				{
					autoscaleFlag = (rescaleFrameX || rescaleFrameY);
					if (rescaleFrameX || rescaleFrameY) {
						bool xmaxorg;
						bool ymaxorg;
						int xround=0,yround=0;
						// Records whether X (index 0) and Y (index 1) are inverted before the
						// scale is reset. If an axis was inverted before and is not afterward, it
						// is inverted again below.
						xmaxorg=ChartObjScale.ScaleInverted(0);
						ymaxorg=ChartObjScale.ScaleInverted(1);
						// X is rewritten even when only Y triggered, using either the current
						// range or the mode's result.
						ChartObjScale.SetScaleX(timeMin, timeMax); 
						xround=autoScaleRoundXMode;
                        // When Y is not rescaled, yround stays 0, so AutoScale gets no Y rounding
                        // mode.
                        if(rescaleFrameY&&(scrollScaleModeY!=0))
						{	
							ChartObjScale.SetScaleY(yminfinal,ymaxfinal);
							yround=autoScaleRoundYMode;
						}
						ChartObjScale.AutoScale(xround,yround);
						// After rounding, the end of Y that this mode does not compute is set back
						// to its pre-rounding value. Only the data-driven end can move.
						if (scrollScaleModeY == CHART_SCROLL_AXIS_AUTO_BACK) {
							if (ChartObjScale.ScaleInverted(1) == false)
								ChartObjScale.ScaleStartY = yminfinal;
							else
								ChartObjScale.ScaleStartY = ymaxfinal;
						} else if (scrollScaleModeY == CHART_SCROLL_AXIS_AUTO_FORWARD) {
							if (ChartObjScale.ScaleInverted(1) == false)
								ChartObjScale.ScaleStopY = ymaxfinal;
							else
								ChartObjScale.ScaleStopY = yminfinal;

						}
						if((xmaxorg)&&(ChartObjScale.ScaleInverted(0)==false))
							ChartObjScale.InvertScaleX();
						if((ymaxorg)&&(ChartObjScale.ScaleInverted(1)==false))
							ChartObjScale.InvertScaleY();
						// Axes are recalculated only when at least one direction was rescaled.
						RescaleAxesToTransform(ChartObjScale);
					}
					// Incremented on every call, including passes with no data.
					scrollFrameUpdateCount++;
				}
			}
			return autoscaleFlag;
		}
		// for display, the GRAPH layer resources get drawn on every scroll update
		//including the CHART_SCROLLFRAME object first.  The RescaleFrame routine
		//is triggered by this object if autoRescaleFrame is true.
		public override void Draw(Graphics g2)
		{		
			// Runs only with enable value 1; a nonzero result from ErrorCheck skips rescaling.
			if(GetChartObjEnable()==1){
				if(ErrorCheck(0)!=0)
					return;
				if(autoRescaleFrame)
					RescaleFrame();
			}
		}
		// not implemeted
		public override bool CalcNearestPoint(Point2D testpoint,int nmode,NearestPointData nearestpoint){
			return false;

		}
		public override bool CheckIntersection(Point2D testpoint,NearestPointData np){return false;}

	}
}
