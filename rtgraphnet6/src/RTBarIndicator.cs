/*
 * Draws a real-time indicator for one process value as a solid bar, a segmented bar, a reduced
 * segmented bar or a pointer symbol, laid out horizontally or vertically. Draw returns early when
 * the object is disabled or ErrorCheck reports an error; otherwise it calls PrePlot and then
 * DrawBarIndicator. DrawBarIndicator reads the primary channel's current value and can swap in the
 * alarm colour. It builds each shape in the shared path, fills it only when the object is enabled,
 * and resets the path before the next shape. Segments are counted from FillBaseValue outward in
 * steps of segmentSpacing, and the two virtual hooks let subclasses vary each segment's offset and
 * thickness by position.
 */
using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6;

//  Class definition for the RTBarIndicator class/
public class RTBarIndicator : RTSingleValueIndicator {
	/// <summary>
	/// Subtype codes held in indicatorSubType. The two segmented codes share one drawing branch and
	/// differ only in which lit segments get filled.
	/// </summary>
	public const int SubtypeBar = 1;
	public const int SubtypeSegmentedBar = 2;
	private const int SubtypeSegmentedBarReduced = 3;
	private const int SubtypePointerTriangle = 4;
	/// <summary>
	/// When AlarmIndicatorColorMode equals this value, the alarm fill colour replaces both the fill
	/// and the primary colour of the drawn shape.
	/// </summary>
	private const int AlarmColorModeFull = 1;
	private const int ObjectEnabled = 1;
	private const int ClipDrawObject = 1;
	/// <summary>
	/// A pointerSymbolNum equal to NoPointerSymbol picks the default for the orientation:
	/// HorizontalPointerSymbol or VerticalPointerSymbol.
	/// </summary>
	private const int NoPointerSymbol = 0;
	private const int HorizontalPointerSymbol = 8;
	private const int VerticalPointerSymbol = 5;
	private const int BulbSymbol = 11;
	private const int HorizontalOrient = 0;
	private const int JustifyCenter = 1;
	private const int JustifyMax = 2;
	/// <summary>
	/// Coordinate-system selectors. In ConvertDimension and ConvertCoord the first argument is the
	/// target system and the last is the source.
	/// </summary>
	private const int DeviceCoords = 0;
	private const int WorldCoords = 1;

	public override int ErrorCheck(int nerror) {
		int errorval;
		errorval = base.ErrorCheck(nerror);
		return errorval;
	}

	private void InitDefaults() {
		ChartObjType = 5200;
	}

	/// <summary>
	/// Holds one of the Subtype codes. The barOffset field below places the bar across the value
	/// axis: as Y for a horizontal bar and as X for a vertical one.
	/// </summary>
	private int indicatorSubType = 1;
	/* bar with solid fill */
	private double barOffset;
	/// <summary>
	/// segmentWidth is the length of each segment along the value axis, and segmentSpacing is the
	/// step between segment starts, both in world units. With the defaults 8 and 10, each lit
	/// segment leaves a 2-unit gap.
	/// </summary>
	internal double segmentWidth = 8;
	internal double segmentCornerRadius;
	internal double segmentSpacing = 10;
	/// <summary>
	/// Fill for the unlit track drawn behind the bar, segments or pointer. It is drawn only while
	/// indicatorBackgroundEnable is true.
	/// </summary>
	internal ChartAttribute indicatorBackground = new ChartAttribute(Color.Black, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Black);

	internal bool indicatorBackgroundEnable = true;
	/// <summary>
	/// Passed unchanged to GetNumSegments each time segments are counted, for both the lit run and
	/// the background passes.
	/// </summary>
	internal int segmentValueRoundMode = 2;

	/// <summary>
	/// In CalcBulbSymbol, barEndBulbScaleFactor multiplies the bar's device-unit width to give the
	/// bulb symbol size. barEndBulbOffset moves the bulb away from FillBaseValue by that fraction
	/// of the bar width.
	/// </summary>
	internal bool barEndBulb = false;
	internal double barEndBulbScaleFactor = 1.3;
	internal double barEndBulbOffset = 0.4;
	internal int pointerSymbolNum;
	/// <summary>
	/// Replaced by a fresh symbol from CalcBulbSymbol each time a solid bar with BarEndBulb is
	/// drawn, so changes made to the old object through BarBulbSymbol do not reach that drawing.
	/// </summary>
	internal ChartSymbol barBulbSymbol = new ChartSymbol();

    public RTBarIndicator() {
		InitDefaults();
	}

	/// <summary>
	/// Copies base-class state, then the fields listed below. The background attributes and the
	/// bulb symbol are cloned so the two indicators do not share them. A null source leaves this
	/// object unchanged.
	/// </summary>
	public void Copy(RTBarIndicator source) {
        if (source == null) return;
        base.Copy((RTSingleValueIndicator)source);
        indicatorSubType = source.indicatorSubType;
        barOffset = source.barOffset;
        segmentWidth = source.segmentWidth;
        segmentSpacing = source.segmentSpacing;
        indicatorBackground = (ChartAttribute)source.indicatorBackground.Clone();    /* alarm indicator bar background attributes */
        indicatorBackgroundEnable = source.indicatorBackgroundEnable;                /* enable/disable drawing of the background */
        segmentValueRoundMode = source.segmentValueRoundMode;
        pointerSymbolNum = source.pointerSymbolNum;
        barEndBulb = source.barEndBulb;
        barEndBulbScaleFactor = source.barEndBulbScaleFactor;
        barEndBulbOffset = source.barEndBulbOffset;
        // A null bulb on the source keeps this object's own bulb.
        if (source.barBulbSymbol != null) barBulbSymbol = (ChartSymbol)source.barBulbSymbol.Clone();
    }

    //  Override members of base class
    public override Object Clone() {
		// Built through the parameterless constructor, so the copy takes ChartObjType from
		// InitDefaults and everything else from Copy.
		RTBarIndicator scopy = new RTBarIndicator();
		scopy.Copy(this);
		return scopy;
	}

    //  Constructor 
    public RTBarIndicator(PhysicalCoordinates transform) {
		InitDefaults();
		SetChartObjScale(transform);
	}

	public RTBarIndicator(PhysicalCoordinates transform, RTProcessVar datasource, double barwidth,
		double barbase, ChartAttribute attrib, int barjust, int barorient) {
		InitDefaults();
		/* save the coordinate system to draw in */
		SetChartObjScale(transform);
		SetBarOrient(barorient);
		InitRTBarIndicator(datasource, barwidth, barbase, attrib, barjust);
	}

	/// <summary>
	/// Binds the data source and sets the bar width, the base value the bar fills from, the
	/// justification and the attributes. CalcBarRect and the segment counts read these at draw
	/// time.
	/// </summary>
	public void InitRTBarIndicator(RTProcessVar datasource, double barwidth,
		double barbase, ChartAttribute attrib, int barjust) {
		SetRTDataSource(datasource);
		BarWidth = barwidth;
		FillBaseValue = barbase;
		BarJust = barjust;
		ChartObjAttributes = attrib;
	}

    /// <summary>
    /// Builds the bulb symbol at the base end of a solid bar, centred across the bar. The
    /// justification offset moves the rectangle corner x or y to the bar's centre line. For
    /// example, the default justification adds BarWidth/2, and JustifyMax subtracts it. The bar
    /// width is taken to device units, squared on its across-bar side and converted back, so both
    /// size and offset follow the bar's on-screen thickness.
    /// </summary>
    protected ChartSymbol CalcBulbSymbol(double x, double y) {
		double xx, yy, xoffset, sz;
		switch (BarJust) {
			case JustifyCenter:
				xoffset = 0;
				break;
			case JustifyMax:
				xoffset = -BarWidth / 2;
				break;
			default:
				xoffset = BarWidth / 2;
				break;
		}
		sz = 8;
		// Only the side measured across the bar is kept: the height for a horizontal bar and the
		// width for a vertical one.
		Dimension sizedim = ChartObjScale.ConvertDimension(DeviceCoords, new Dimension(BarWidth, BarWidth), WorldCoords); /* convert world size to device units */
        if (BarOrient == HorizontalOrient)
			sz = sizedim.Height;
		else
			sz = sizedim.Width;
        sizedim.SetSize(sz, sz);
        // Converted back to world units so the offset from FillBaseValue is measured in the value
        // axis's own units.
        Dimension worldsize = ChartObjScale.ConvertDimension(WorldCoords, sizedim, DeviceCoords);
        double symbolsize = barEndBulbScaleFactor * sz;
        // A horizontal bar runs along X, so the centring offset applies to Y and the bulb sits
        // along X from FillBaseValue. A vertical bar swaps the two axes.
        if (BarOrient == HorizontalOrient) {
			yy = y + xoffset;
			xx = FillBaseValue + worldsize.Width * barEndBulbOffset;
		}
		else {
			xx = x + xoffset;
			yy = FillBaseValue + worldsize.Height * barEndBulbOffset;
		}

        ChartSymbol symbol = new ChartSymbol(ChartObjScale, BulbSymbol, ChartObjAttributes);
        symbol.ChartObjClipping = ClipDrawObject;
        symbol.SymbolSize = symbolsize;

        symbol.SetLocation(xx, yy, WorldCoords);
        symbol.ZOrder = ZOrder - 1;
        return symbol;
    }

    //  Draw the bar, segments or pointer of the indicator
    private void DrawBarIndicator(Graphics g2, System.Drawing.Drawing2D.GraphicsPath path) {
		// Works on a copy of the attributes so the alarm colour never changes ChartObjAttributes.
		// fillrect is always computed from the solid-bar rectangle and is passed to
		// DrawRTIndicatorStrings at the end, whatever the subtype. Subtype codes with no branch
		// draw only those strings.
		int i;
		double xx = 0.0, yy = 0.0, left, top;
        Rectangle2D fillrect = new Rectangle2D();
		ChartAttribute templateAttrib;
		double value;
        int numseg;
        int numsegtemp;

        double tempBarWidth;
		double tempBarOffset;

		templateAttrib = (ChartAttribute)ChartObjAttributes.Clone();   /* get bar color */
		value = GetCurrentProcessValue(primaryChannel);

		/* Change normal color to alarm color if present */
		if (AlarmIndicatorColorMode == AlarmColorModeFull) {
			// The fill and the outline both take the alarm colour chosen for the current value.
			templateAttrib.FillColor = GetAlarmFillColor(primaryChannel, value);
			templateAttrib.PrimaryColor = templateAttrib.FillColor;
		}
		if (BarOrient == HorizontalOrient) {
			xx = value;
			yy = BarOffset;
			// The segmented branch uses only fillrect's Y, so its segments line up across the axis
			// with where the solid bar would be.
			CalcBarRect(xx, yy, fillrect);
			// Pointer style: a track spanning the whole X scale at the bar offset, with the
			// pointer symbol drawn at the value position on it.
			if (indicatorSubType == SubtypePointerTriangle)
            {
                // draw background
                if (indicatorBackgroundEnable)
                {
                    ChartObjScale.SetCurrentAttributes(indicatorBackground);        // user coordinates
                    ChartObjScale.WRectangle(path,
                          ChartObjScale.ScaleStartX, yy, ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX,
                          BarWidth);
                    if (GetChartObjEnable() == ObjectEnabled)
                        ChartObjScale.DrawFillPath(g2, path);
                    path.Reset();
                }

                int symnum = HorizontalPointerSymbol;
                if (pointerSymbolNum != NoPointerSymbol)
                    symnum = pointerSymbolNum;

                RTSymbol pSymbol = new RTSymbol(ChartObjScale, symnum, templateAttrib);
                pSymbol.SetLocation(xx, yy);
                pSymbol.SetChartObjClipping(ClipDrawObject);
                pSymbol.SetChartObjEnable(GetChartObjEnable());
                pSymbol.SetResizeMultiplier(ResizeMultiplier);
                pSymbol.Draw(g2);
            }
            else if (indicatorSubType == SubtypeBar)
            {
                // The bulb is drawn before the track and the bar, so those paint over any overlap.
                if (BarEndBulb)
                {
                    barBulbSymbol = CalcBulbSymbol(fillrect.GetX(), fillrect.GetY());  /* set up bulb series symbol */
                    barBulbSymbol.Draw(g2);
                }

                if (indicatorBackgroundEnable)
                {
                    ChartObjScale.SetCurrentAttributes(indicatorBackground);        // user coordinates
                    // The track keeps the bar's Y and height but spans the full X scale, so the
                    // unfilled part of the range shows behind the bar.
                    ChartObjScale.WRectangle(path,
                          ChartObjScale.ScaleStartX, fillrect.Y, ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX,
                          fillrect.GetHeight());
                    if (GetChartObjEnable() == ObjectEnabled)
                        ChartObjScale.DrawFillPath(g2, path);
                    path.Reset();
                }

                ChartObjScale.SetCurrentAttributes(templateAttrib);
                ChartObjScale.WRectangle(path, fillrect.GetX(), fillrect.GetY(),
                      fillrect.GetWidth(), fillrect.GetHeight());
                if (GetChartObjEnable() == ObjectEnabled)
                    ChartObjScale.DrawFillPath(g2, path);
                path.Reset();
            }
            else if (indicatorSubType == SubtypeSegmentedBar
                || indicatorSubType == SubtypeSegmentedBarReduced)
            {  // segmented bar
                numseg = GetNumSegments(FillBaseValue, xx, segmentSpacing, segmentValueRoundMode);      // segments currently lit in bar
                numsegtemp = (int)Math.Round(Math.Abs((ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX) / segmentSpacing));       //  number segments total 
                tempBarOffset = segmentSpacing;
                tempBarWidth = segmentWidth;
                left = ChartObjScale.ScaleStartX;
                // The background is drawn as segments in two passes starting at FillBaseValue. The
                // first pass steps toward ScaleStopX. The second steps toward ScaleStartX with a
                // negative width, so each rectangle extends below its start. This keeps background
                // segments on the same grid as the lit ones.
                if (indicatorBackgroundEnable)
                {
                    ChartObjScale.SetCurrentAttributes(indicatorBackground);
                    numseg = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStopX, segmentSpacing, segmentValueRoundMode);
                    left = FillBaseValue;

                    for (i = 0; i < numseg; i++)
                    {
                        // GetCustomBarOffset shifts each segment across the axis from the bar's Y,
                        // and GetCustomBarWidth gives its thickness, both evaluated at the
                        // segment's start position.
                        ChartObjScale.WRoundedRectangle(path, left, GetCustomBarOffset(left) + fillrect.GetY(),
                                                                  tempBarWidth, GetCustomBarWidth(left), segmentCornerRadius);
                        if (GetChartObjEnable() == ObjectEnabled)
                            ChartObjScale.DrawFillPath(g2, path);
                        left = left + tempBarOffset;
                        path.Reset();
                    }
                    numseg = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStartX, segmentSpacing, segmentValueRoundMode);
                    left = FillBaseValue;
                    tempBarWidth = -segmentWidth;
         
                    for (i = 0; i < numseg; i++)
                    {
                        ChartObjScale.WRoundedRectangle(path, left, GetCustomBarOffset(left) + fillrect.GetY(),
                                                                    tempBarWidth, GetCustomBarWidth(left), segmentCornerRadius);
                        if (GetChartObjEnable() == ObjectEnabled)
                            ChartObjScale.DrawFillPath(g2, path);
                        left -= tempBarOffset;
                        path.Reset();
                    }
                }
                // numseg bounds the lit segments. numsegtemp caps the loop at the number of
                // spacings that fit in the X scale.
                numseg = GetNumSegments(FillBaseValue, xx, segmentSpacing, segmentValueRoundMode);      // segments currently lit in bar
                numsegtemp = (int)Math.Round(Math.Abs((ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX) / segmentSpacing));       //  number segments total 
                tempBarOffset = segmentSpacing;
                tempBarWidth = segmentWidth;

                left = (FillBaseValue);
                // A value below the base flips the step and the width, so segments march downward.
                // With base 50, value 20 and spacing 10, segments start at 50, 40 and 30, and each
                // extends 8 units downward.
                if (xx < FillBaseValue)
                {
                    tempBarOffset = -tempBarOffset;
                    tempBarWidth = -tempBarWidth;
                }

                ChartObjScale.SetCurrentAttributes(templateAttrib);             // set fill color
                // The loop ends at whichever is smaller, numseg or numsegtemp. The full segmented
                // subtype fills every lit segment. The reduced subtype fills only index numseg-1,
                // the segment farthest from the base. left still advances every step so that
                // segment lands in its true place.
                for (i = 0; i < numsegtemp; i++)
                {     // draw all segments
                    bool drawit = false;
                    if (i >= numseg) break;
                    if (indicatorSubType == SubtypeSegmentedBar)
                        drawit = true;
                    else if (i == numseg - 1)
                        drawit = true;
                    if (drawit == true)
                    {        // reduced params -- draw only the last segment
                        ChartObjScale.WRoundedRectangle(path, left, GetCustomBarOffset(left) + fillrect.GetY(),
                                                              tempBarWidth, GetCustomBarWidth(left), segmentCornerRadius);
                        if (GetChartObjEnable() == ObjectEnabled)
                            ChartObjScale.DrawFillPath(g2, path);
                    }
                    left = left + tempBarOffset;
                    path.Reset();
                }
            }
        }
        else { //  vertical bar
            // In the vertical layout BarOffset is X and the value is Y. Segments grow along Y, and
            // the custom offset and width apply across X.
            xx = BarOffset;
			yy = value;
			CalcBarRect(xx, yy, fillrect);
			// Pointer style: a track BarWidth wide at the bar's X, spanning the whole Y scale,
			// with the pointer symbol at the value.
			if (indicatorSubType == SubtypePointerTriangle) {
				/* draw background */
				if (indicatorBackgroundEnable) {
					ChartObjScale.SetCurrentAttributes(indicatorBackground);        // user coordinates
					ChartObjScale.WRectangle(path,
						xx, ChartObjScale.ScaleStartY, BarWidth,
						ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY);
					if (GetChartObjEnable() == ObjectEnabled)
						ChartObjScale.DrawFillPath(g2, path);
					path.Reset();
				}
				int symnum = VerticalPointerSymbol;
				if (pointerSymbolNum != NoPointerSymbol)
					symnum = pointerSymbolNum;

				RTSymbol pSymbol = new RTSymbol(ChartObjScale, symnum, templateAttrib);
				pSymbol.SetLocation(xx, yy);
				pSymbol.SetChartObjClipping(ClipDrawObject);
				pSymbol.SetChartObjEnable(GetChartObjEnable());
				pSymbol.SetResizeMultiplier(ResizeMultiplier);
				pSymbol.Draw(g2);
			}
            else if(indicatorSubType == SubtypeBar) 
            {
                if (BarEndBulb) {
                    barBulbSymbol = CalcBulbSymbol(fillrect.GetX(), fillrect.GetY());  /* set up bulb series symbol */

                    barBulbSymbol.Draw(g2);
                }
  				if (indicatorBackgroundEnable) {
   				    // The track keeps the bar's X and width but covers the full Y scale.
   				    ChartObjScale.SetCurrentAttributes(indicatorBackground);        // user coordinates
				    ChartObjScale.WRectangle(path,
					    fillrect.X, ChartObjScale.ScaleStartY, fillrect.Width,
					    ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY);
				    if (GetChartObjEnable() == ObjectEnabled)
					    ChartObjScale.DrawFillPath(g2, path);
				    path.Reset();
			    }
			    ChartObjScale.SetCurrentAttributes(templateAttrib);
			    ChartObjScale.WRectangle(path, fillrect.GetX(), fillrect.GetY(),
				    fillrect.GetWidth(), fillrect.GetHeight());
			    if (GetChartObjEnable() == ObjectEnabled)
				    ChartObjScale.DrawFillPath( g2, path);
                path.Reset();
            }
            else if (indicatorSubType == SubtypeSegmentedBar
                        || indicatorSubType == SubtypeSegmentedBarReduced) {   // segmented bar
               
                 // left comes from the bar rectangle's X. In vertical segments the custom offset
                 // is added to X, GetCustomBarWidth sets the horizontal size and tempBarWidth sets
                 // the vertical length.
                 numseg = GetNumSegments(FillBaseValue, yy, segmentSpacing, segmentValueRoundMode);      // segments currently lit in bar
                left = fillrect.GetX();
                top = ChartObjScale.ScaleStartY;
                numsegtemp = (int)Math.Round(Math.Abs((ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY) / segmentSpacing));       //  number segments total 
                tempBarOffset = segmentSpacing;
                tempBarWidth = segmentWidth;
                // These are the same two background passes as in the horizontal case: upward
                // toward ScaleStopY, then downward toward ScaleStartY with a negative length.
                if (indicatorBackgroundEnable) {
                    ChartObjScale.SetCurrentAttributes(indicatorBackground);
                    numseg = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStopY, segmentSpacing, segmentValueRoundMode);
                    top = FillBaseValue;

                    for (i = 0; i < numseg; i++) {
                        ChartObjScale.WRoundedRectangle(path, GetCustomBarOffset(top) + left, top,
                            GetCustomBarWidth(top), tempBarWidth, segmentCornerRadius);
                        if (GetChartObjEnable() == ObjectEnabled)
                            ChartObjScale.DrawFillPath(g2, path);
                        top = top + tempBarOffset;
                        path.Reset();
                    }
                    numseg = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStartY, segmentSpacing, segmentValueRoundMode);
                    top = FillBaseValue;
                    tempBarWidth = -segmentWidth;
               
                    for (i = 0; i < numseg; i++) {
                        ChartObjScale.WRoundedRectangle(path, GetCustomBarOffset(top) + left, top,
                            GetCustomBarWidth(top), tempBarWidth, segmentCornerRadius);
                        if (GetChartObjEnable() == ObjectEnabled)
                            ChartObjScale.DrawFillPath(g2, path);
                        top = top - tempBarOffset;
                        path.Reset();
                    }
                }

                numseg = GetNumSegments(FillBaseValue, yy, segmentSpacing, segmentValueRoundMode);      // segments currently lit in vertical bar
                left = fillrect.GetX();
                top = FillBaseValue;
                // In the vertical case the bound counts the whole Y scale, from ScaleStartY to
                // ScaleStopY. A scale from 0 to 100 with spacing 10 allows at most 10 segments.
                numsegtemp = (int)Math.Round(Math.Abs
                    ((ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY) / segmentSpacing));       //  number segments total 
                tempBarOffset = segmentSpacing;
                tempBarWidth = segmentWidth;
                // A value below FillBaseValue makes both the step and the segment length negative,
                // so lit segments stack downward from the base.
                if (yy < FillBaseValue) {
                    tempBarOffset = -tempBarOffset;
                    tempBarWidth = -tempBarWidth;
                }

                ChartObjScale.SetCurrentAttributes(templateAttrib);             // set fill color
                // Same rule as the horizontal loop: the reduced subtype fills only the outermost
                // lit segment, while top keeps advancing each step.
                for (i = 0; i < numsegtemp; i++) {     // draw all segments
                    bool drawit = false;
                    if (i >= numseg) break;
                    if (indicatorSubType == SubtypeSegmentedBar)
                        drawit = true;
                    else if (i == numseg - 1)
                        drawit = true;
     
                    if (drawit == true) {        // reduced params -- draw only the last segment
                        ChartObjScale.WRoundedRectangle(path, GetCustomBarOffset(top) + left, 
                            top, GetCustomBarWidth(top), tempBarWidth, segmentCornerRadius);
                        if (GetChartObjEnable() == ObjectEnabled)
                            ChartObjScale.DrawFillPath(g2, path);
                    }
                    top = top + tempBarOffset;
                    path.Reset();
                }
            }
        }
        DrawRTIndicatorStrings(g2, primaryChannel, fillrect);
    }

    //  Draw the indicator at the current annotation point.
    public override void Draw(Graphics g2) {
        // Nothing is drawn when the object is disabled or ErrorCheck returns a nonzero code.
        // PrePlot runs before any drawing into the shared ThePath.
        if (GetChartObjEnable() != ObjectEnabled) return;
        if (ErrorCheck(0) != 0) return;
        PrePlot(g2);
        DrawBarIndicator(g2, ThePath);

    }

    //  Determine if a point intersects an indicator bar
    public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint) {
		// A null nearestpoint is replaced by a local object, so in that case only the return value
		// reports the hit. On a hit the result is the data source's current point with zero
		// distance and index 0. This overwrites what CheckIntersection stored.
		bool flag = false;
		NearestPointData np = nearestpoint ?? new NearestPointData();
		if (CheckIntersection(testpoint, np)) {
			np.NearestPointValid = true;
			np.ActualPoint = RTDataSource.CurrentPointValue;
			np.NearestPoint = RTDataSource.CurrentPointValue; ;
			np.NearestPointMinDistance = 0.0;
			np.NearestPointIndex = 0;
			flag = true;
		}
		return flag;
	}

    /// <summary>
    /// Rebuilds the bar rectangle for the current value in world units, converts it to device units
    /// and tests the test point, truncated to integers, against it. On a hit np receives the test
    /// point converted to world units and the bar's (value, offset) pair, swapped for vertical
    /// bars. np is written only on a hit, but it must then be non-null.
    /// </summary>
    public override bool CheckIntersection(Point2D testpoint, NearestPointData np) {
        bool flag = false;
        double barV = GetCurrentProcessValue(primaryChannel);
        double xx = barV;
        double yy = barOffset;
        Rectangle2D r1 = new Rectangle2D();   // used to calculate bar rectangle in user coordinates
        Point2D temppoint = ChartObjScale.ConvertCoord(WorldCoords, testpoint, DeviceCoords);
        barV = GetCurrentProcessValue(primaryChannel);
        if (BarOrient == HorizontalOrient) {
            xx = barV;
            yy = barOffset;
        }
        else {
            xx = barOffset;
            yy = barV;
        }
        CalcBarRect(xx, yy, r1);                                        // get the user coordinate rectangle

        // convert the user coordinate bar rectangle to device coordinates
        ChartObjScale.ConvertRect(r1, 0, r1, 1);

        Rectangle2D r2 = new Rectangle2D(r1);
        if (r2.Contains((int)testpoint.GetX(), (int)testpoint.GetY())) {
            flag = true;
            np.NearestPointValid = true;
            np.ActualPoint = temppoint;
            np.NearestPoint = new Point2D(xx, yy);
            np.NearestPointMinDistance = 0.0;
            np.NearestPointIndex = 0;
        }
        return flag;
    }

    //  For segmented bars:

    public virtual double GetCustomBarOffset(double v) {
        // Subclass hook: the shift across the bar applied to a segment that starts at position v
        // on the value axis. Zero keeps every segment aligned with the bar.
        return 0;
    }

    /// <summary>
    /// Subclass hook: the thickness of a segment that starts at v. Returning BarWidth keeps
    /// segments uniform; varying it by v lets segments taper along the scale.
    /// </summary>
    public virtual double GetCustomBarWidth(double v) {
        return BarWidth;
    }

    /// <summary>
    /// For segmented bars:
    /// </summary>
    public double SegmentWidth {
        get {
            return segmentWidth;
        }
        set {
            segmentWidth = value;
        }
    }

    public double SegmentSpacing {
        get {
            return segmentSpacing;
        }
        set {
            segmentSpacing = value;
        }
    }

    /// <summary>
    /// A null value is ignored, so the background attributes are never null after construction.
    /// </summary>
    public ChartAttribute IndicatorBackground {
        get {
            return indicatorBackground;
        }
        set {
            if (value != null)
                indicatorBackground = value;
        }
    }

    public bool IndicatorBackgroundEnable {
        get {
            return indicatorBackgroundEnable;
        }
        set {
            indicatorBackgroundEnable = value;
        }

    }

    public int SegmentValueRoundMode {
        get {
            return segmentValueRoundMode;
        }
        set {
            segmentValueRoundMode = value;
        }
    }

    /// <summary>
    /// Read by DrawBarIndicator and, through the field, by CheckIntersection to place the bar
    /// across the value axis.
    /// </summary>
    public double BarOffset {
        get {
            return barOffset;
        }
        set {
            barOffset = value;
        }
    }

    public int PointerSymbolNum {
        get {
            return pointerSymbolNum;
        }
        set {
            pointerSymbolNum = value;
        }
    }

    /// <summary>
    /// The value is not checked. A code matching none of the four subtypes draws no shape, only the
    /// indicator strings.
    /// </summary>
    public int IndicatorSubType {
        get {
            return indicatorSubType;
        }
        set {
            indicatorSubType = value;
        }
    }

    /// <summary>
    /// Passed as the corner radius to every rounded segment rectangle, both background and lit.
    /// Zero gives square corners.
    /// </summary>
    public double SegmentCornerRadius {
        get {
            return segmentCornerRadius;
        }
        set {
            segmentCornerRadius = value;
        }
    }

    public bool BarEndBulb {
        get {
            return barEndBulb;
        }
        set {
            barEndBulb = value;
        }
    }

    public double BarEndBulbScaleFactor {
        get {
            return barEndBulbScaleFactor;
        }
        set {
            barEndBulbScaleFactor = value;
        }
    }

    public double BarEndBulbOffset {
        get {
            return barEndBulbOffset;
        }
        set {
            barEndBulbOffset = value;
        }
    }

    /// <summary>
    /// Any symbol set here is replaced the next time a solid bar with BarEndBulb draws.
    /// </summary>
    public ChartSymbol BarBulbSymbol {
        get {
            return barBulbSymbol;
        }
        set {
            barBulbSymbol = value;
        }
    }
}
