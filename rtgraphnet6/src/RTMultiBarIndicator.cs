using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    public class RTMultiBarIndicator : RTMultiValueIndicator
    {
        /// <summary>
        /// IndicatorSubType values, and the PointerSymbolNum that picks the orientation's default
        /// pointer.
        /// </summary>
        public const int INDICATOR_LINE = 1;
        public const int INDICATOR_SEGMENTED = 2;
        public const int INDICATOR_BLOCK = 3;
        public const int INDICATOR_NUMERIC = 4;
        public const int NO_SYMBOL_USED = 0;
        /// <summary>
        /// Bar offset in user coordinates in X when bar orientation is vertical, and Y when orientation is horizontal.
        /// </summary>
        private double barOffset;

        /// <summary>
        /// New indicators draw as a plain line bar until the subtype is changed.
        /// </summary>
        private int indicatorSubType = INDICATOR_LINE;

        /// <summary>
        /// The segment width is normally smaller than segmentSpacing, which leaves a visible gap
        /// between segments. With 8 and 10 the gap is 2 units.
        /// </summary>
        internal double segmentWidth = 8;

        internal double segmentSpacing = 10;

        internal ChartAttribute indicatorBackground = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.Black);

        internal bool indicatorBackgroundEnable = true;

        /// <summary>
        /// This mode is passed to GetNumSegments and decides how a value is rounded to a whole
        /// segment count.
        /// </summary>
        internal int segmentValueRoundMode = 2;
        internal double segmentCornerRadius = 0.0;
        // Line indicator bar end bulb.
        internal bool barEndBulb = false;

        /// <summary>
        /// This multiplies the bar's device width to give the bulb symbol size.
        /// </summary>
        internal double barEndBulbScaleFactor = 1.3;

        /// <summary>
        /// This is the fraction of the bar width that the bulb is moved from the fill base along
        /// the value axis.
        /// </summary>
        internal double barEndBulbOffset = 0.4;

        internal ChartSymbol barBulbSymbol = new ChartSymbol(); // for RTMultiBarIndicator only
        internal int pointerSymbolNum = 0;

        /// <summary>
        /// Check and repair property settings.
        /// </summary>
        /// <param name="nerror">Number of errors.</param>
        /// <returns></returns>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        /// <summary>
        /// Initialize default properties for RTMultiBarIndicator constructors.
		/// </summary>
        private void InitDefaults()
        {
            ChartObjType = 5201;
            ChartObjClipping = 2;
        }

        /// <summary>
        /// Constructor for class RTMultiBarIndicator.
        /// </summary>
        public RTMultiBarIndicator()
            : base()
        {
            InitDefaults();
        }

        /// <summary>
        /// Copy parameters from one RTMultiBarIndicator object to this RTMultiBarIndicator.
        /// </summary>
        /// <param name="source">Source RTMultiBarIndicator object.</param>
        public void Copy(RTMultiBarIndicator source)
        {
            if (source != null)
            {
                base.Copy(source);

                indicatorSubType = source.indicatorSubType;

                barOffset = source.barOffset;

                segmentWidth = source.segmentWidth;

                segmentSpacing = source.segmentSpacing;

                // The background attribute is assigned by reference, so both objects share the
                // same instance.
                indicatorBackground = source.indicatorBackground;

                indicatorBackgroundEnable = source.indicatorBackgroundEnable;

                segmentValueRoundMode = source.segmentValueRoundMode;

                segmentCornerRadius = source.segmentCornerRadius;

                // Used when indicatorSubType == INDICATOR_NUMERIC
                pointerSymbolNum = source.pointerSymbolNum;

                //for RTMultiBarIndicator
                barEndBulb = source.barEndBulb;
                barEndBulbScaleFactor = source.barEndBulbScaleFactor;
                barEndBulbOffset = source.barEndBulbOffset;
                if (source.barBulbSymbol != null)
                {
                    // The bulb symbol is cloned so that the copy and the source do not share it.
                    // If the source has none, the copy keeps its own symbol.
                    barBulbSymbol = (ChartSymbol)source.barBulbSymbol.Clone();
                }
            }
        }

        /// <summary>
        /// Copy data from one cloned RTMultiBarIndicator object to this RTMultiBarIndicator.
        /// </summary>
        /// <returns>A deep copy is made of the RTMultiBarIndicator</returns>
        public override Object Clone()
        {
            RTMultiBarIndicator mbplot = new RTMultiBarIndicator();
            mbplot.Copy(this);

            return mbplot;
        }

        /// <summary>
        /// Constructor for RTMultiBarIndicator with a coordinate transform and the data specified in the XYDataSource.
        /// Initialization functions must be called at some point, since the constructors using XYDataSource data do
        /// not initialize the object variables.
        /// </summary>
        /// <param name="transform">Coordinate transform.</param>
        public RTMultiBarIndicator(PhysicalCoordinates transform) : base()
        {
            InitDefaults();
            SetChartObjScale(transform);
        }

        /// <summary>
        /// Constructor for RTMultiBarIndicator with a coordinate transform and the data specified in the datasource RTProcessVar[]. (see also <seealso cref="RTMultiProcessVar"/>)
        /// </summary>
        /// <param name="transform">Coordinate transform.</param>
        /// <param name="datasource">Array of RTProcessVar objects that serve as the bar graph data source.</param>
        /// <param name="barwidth">Bar width in User coordinates.</param>
        /// <param name="barspacing">Bar to bar spacing in User coordinates.</param>
        /// <param name="barbase">Fill baseline in User coordinates for the bars.</param>
        /// <param name="attribs">ChartAttribute[] array of attributes controlling color of the bar segment fills ChartAttribute[] index corresponds RTProcessVar[] index.</param>
        /// <param name="barjust">Bar justification: <see cref="RTMultiValueIndicator.BARLEFT"/>, <see cref="RTMultiValueIndicator.BARJUSTIFIED"/>, or <see cref="RTMultiValueIndicator.BARRIGHT"/></param>
        /// <param name="barorient">Bar orientation: <see cref="RTObj.HORIZONTAL"/> or <see cref="RTObj.VERTICAL"/></param>
        public RTMultiBarIndicator(PhysicalCoordinates transform, RTProcessVar[] datasource, double barwidth, double barspacing, double barbase, ChartAttribute[] attribs, int barjust, int barorient)
            : base()
        {
            InitDefaults();
            SetChartObjScale(transform);
            SetBarOrient(barorient);
            InitRTMultiBarPlot(datasource, barwidth, barspacing, barbase, attribs, barjust);
        }

        /// <summary>
        /// Constructor for RTMultiBarIndicator with a coordinate transform and the data specified in the datasource RTMultiProcessVar.(see also <seealso cref="RTMultiProcessVar"/>)
        /// </summary>
        /// <param name="transform">Coordinate transform.</param>
        /// <param name="datasource"> RTMultiProcessVar serve as the bar graph data source.</param>
        /// <param name="barwidth">Bar width in User coordinates.</param>
        /// <param name="barspacing">Bar to bar spacing in User coordinates.</param>
        /// <param name="barbase">Fill baseline in User coordinates for the bars.</param>
        /// <param name="attribs">ChartAttribute[] array of attributes controlling color of the bar segment fills ChartAttribute[] index corresponds RTProcessVar[] index.</param>
        /// <param name="barjust">Bar justification: BARLEFT, BARJUSTIFIED, or BARRIGHT</param>
        /// <param name="barorient">Bar orientation: HORIZONTAL or VERTICAL</param>
        public RTMultiBarIndicator(PhysicalCoordinates transform, RTMultiProcessVar datasource, double barwidth, double barspacing, double barbase, ChartAttribute[] attribs, int barjust, int barorient)
            : base()
        {
            InitDefaults();
            SetChartObjScale(transform);
            SetBarOrient(barorient);
            // A null datasource throws here, because GetProcessVarArray is called on it without a
            // check.
            InitRTMultiBarPlot(datasource.GetProcessVarArray(), barwidth, barspacing, barbase, attribs, barjust);
        }

        /// <summary>
        /// Initialize the bar graph plot parameters.
        /// </summary>
        /// <param name="datasource">Array of RTProcessVar objects that serve as the bar graph data source.</param>
        /// <param name="barwidth">Bar width in User coordinates.</param>
        /// <param name="barspacing">Bar to bar spacing in User coordinates.</param>
        /// <param name="barbase">Fill baseline in User coordinates for the bars.</param>
        /// <param name="attribs">ChartAttribute[] array of attributes controlling color of the bar segment fills ChartAttribute[] index corresponds RTProcessVar[] index.</param>
        /// <param name="barjust">Bar justification: BARLEFT, BARJUSTIFIED, or BARRIGHT</param>
        public void InitRTMultiBarPlot(RTProcessVar[] datasource, double barwidth, double barspacing, double barbase, ChartAttribute[] attribs, int barjust)
        {
            SetRTDataSource(datasource);

            barSpacing = barspacing;
            BarWidth = barwidth;
            FillBaseValue = barbase;
            BarJust = barjust;

            // This runs after the data source is set, so the attribute array is built with the
            // current channel count.
            MakeMultiValueAttribArray(attribs, numChannels);
        }

        /// <summary>
        /// If barEndBulb property is true, this function is called to calculate
        /// symbol size and position during each draw. The symbol shows the current position of
        /// the tip of a line.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="attrib"></param>
        /// <returns></returns>
        protected ChartSymbol CalcBulbSymbol(double x, double y, ChartAttribute attrib)
        {
            double xloc, yloc, barloc;
            // barloc shifts the bulb across the bar to follow the justification: 0 for BARLEFT,
            // minus half the width for BARJUSTIFIED, plus half for the others.
            if (BarJust == ChartObj.JUSTIFY_MIN)
            {
                barloc = 0;
            }
            else if (BarJust == BAR_JUST_CENTER)
            {
                barloc = -BarWidth / 2;
            }
            else
            {
                barloc = BarWidth / 2;
            }
            double resizeGraph = 8;
            // The bar width is taken to device units in both directions. The size along the cross
            // axis is then used as a square side, so the bulb stays round whatever the axis
            // scaling.
            Dimension tempSizeGraph = ChartObjScale.ConvertDimension(ChartObj.DEV_POS, new Dimension(BarWidth, BarWidth), ChartObj.PHYS_POS);
            if (BarOrient == HORIZONTAL)
            {
                resizeGraph = tempSizeGraph.Height;
            }
            else
            {
                resizeGraph = tempSizeGraph.Width;
            }
            tempSizeGraph.SetSize(resizeGraph, resizeGraph);
            // The square device size is converted back to physical units. This gives the bar width
            // measured along the value axis, which is used to offset the bulb.
            Dimension physSizeGraph = ChartObjScale.ConvertDimension(ChartObj.PHYS_POS, tempSizeGraph, ChartObj.DEV_POS);
            double bSymSize = 8;
            if (BarOrient == HORIZONTAL)
            {
                yloc = y + barloc;
                // The symbol size is the bar's device width times the scale factor. With a factor
                // of 1.3 and a 20-pixel bar it is 26.
                bSymSize = barEndBulbScaleFactor * resizeGraph;
                // The bulb sits at the fill base, pushed along the value axis by a fraction of the
                // bar width. With barEndBulbOffset 0.4 and a bar 10 units wide, it is 4 units past
                // the base.
                xloc = FillBaseValue + physSizeGraph.Width * barEndBulbOffset;

            }
            else
            {
                yloc = FillBaseValue + physSizeGraph.Height * barEndBulbOffset;
                bSymSize = barEndBulbScaleFactor * resizeGraph;
                xloc = x + barloc;
            }

            ChartSymbol theBarBulbSymbol = new ChartSymbol(ChartObjScale, 11, attrib)
            {
                ChartObjClipping = 1,
                SymbolSize = bSymSize
            };
            theBarBulbSymbol.SetLocation(xloc, yloc, ChartObj.PHYS_POS);
            // The bulb is placed one Z level below the indicator.
            theBarBulbSymbol.ZOrder = ZOrder - 1;
            return theBarBulbSymbol;
        }

        private void DrawMultiBarIndicator(Graphics g2, System.Drawing.Drawing2D.GraphicsPath path)
        {
            BarDatapointValue bar = new BarDatapointValue();
            Point2D theDataPoint = new Point2D();
            double temperature, hMinBarOffset;
            Rectangle2D barRect = new Rectangle2D();

            int i = 0;
            ChartAttribute tempatttrib;

            var processValue = 0.0;
            for (int n = 0; n < numChannels; n++)
            {
                // The attribute is cloned so that alarm colouring below changes only this draw and
                // not the stored segment attribute.
                tempatttrib = (ChartAttribute)GetSegmentAttributes(i).Clone();

                processValue = GetCurrentProcessValue(n);

                // In segment alarm mode the fill and line colours both take the alarm colour that
                // matches this channel's current value.
                if (alarmIndicatorColorMode == COLOR_INDICATOR_FILL)
                {
                    tempatttrib.FillColor = GetAlarmFillColor(n, processValue);
                    tempatttrib.PrimaryColor = tempatttrib.FillColor;
                }

                ((UserCoordinates)ChartObjScale).SetCurrentAttributes(tempatttrib);
                if (BarOrient == HORIZONTAL)
                {
                    temperature = processValue;
                    // Each bar sits centred in its own slot of width barSpacing, starting at
                    // barOffset. With barOffset 0, barSpacing 10 and BarWidth 6, bar 0 starts at 2
                    // and bar 1 starts at 12, leaving a 4-unit gap between them.
                    hMinBarOffset = barOffset + (barSpacing - BarWidth) / 2 + i * barSpacing;

                    CalcBarRect(temperature, hMinBarOffset, barRect);

                    if (indicatorSubType == INDICATOR_NUMERIC)
                    {
                        if (indicatorBackgroundEnable == true)
                        {
                            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                            ChartObjScale.WRectangle(path, ChartObjScale.ScaleStartX, hMinBarOffset, ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX, BarWidth);
                            if (GetChartObjEnable() == ChartObj.ENABLE)
                                ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                            // Reset the path so the next fill does not draw the background shape
                            // again.
                            path.Reset();
                        }

                        // This is the fallback pointer symbol when pointerSymbolNum is
                        // NO_SYMBOL_USED. The vertical case uses a different fallback.
                        int theLocalSymbolNum = 8;

                        if (pointerSymbolNum != NO_SYMBOL_USED)
                            theLocalSymbolNum = pointerSymbolNum;

                        RTSymbol indicatorPointerSymbol = new RTSymbol(ChartObjScale, theLocalSymbolNum, tempatttrib);
                        // The pointer is placed at the value along X and at the bar's slot offset
                        // along Y.
                        indicatorPointerSymbol.SetLocation(temperature, hMinBarOffset);
                        indicatorPointerSymbol.SetChartObjClipping(1);
                        indicatorPointerSymbol.SetChartObjEnable(GetChartObjEnable());
                        indicatorPointerSymbol.SetResizeMultiplier(ResizeMultiplier);
                        indicatorPointerSymbol.Draw(g2);

                    }
                    else if (indicatorSubType == INDICATOR_LINE)
                    {
                        if (barEndBulb == true)
                        {
                            // The bulb is rebuilt on every draw and replaces barBulbSymbol. A
                            // symbol assigned through BarBulbSymbol is therefore overwritten while
                            // barEndBulb is true.
                            barBulbSymbol = CalcBulbSymbol(barRect.GetX(), barRect.GetY(), tempatttrib);
                            barBulbSymbol.Draw(g2);
                        }
                        // The background track is filled after the bulb and before the bar. The
                        // bar is painted over the track.
                        if (indicatorBackgroundEnable == true)
                        {
                            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                            // The track spans the full X scale at the bar's Y position and height.
                            // It shows the whole range the bar could fill.
                            ChartObjScale.WRectangle(path, ChartObjScale.ScaleStartX, barRect.Y, ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX, barRect.GetHeight());
                            if (GetChartObjEnable() == ChartObj.ENABLE)
                                ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                            path.Reset();
                        }
                        ((UserCoordinates)ChartObjScale).SetCurrentAttributes(tempatttrib);
                        ChartObjScale.WRectangle(path, barRect.GetX(), barRect.GetY(), barRect.GetWidth(), barRect.GetHeight());
                        if (GetChartObjEnable() == ChartObj.ENABLE)
                            ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);

                    }
                    else if ((indicatorSubType == INDICATOR_BLOCK) || (indicatorSubType == INDICATOR_SEGMENTED))
                    {
                        int nums = GetNumSegments(FillBaseValue, temperature, segmentSpacing, segmentValueRoundMode);
                        // This is the number of segments that fit across the full X scale. With a
                        // scale of 0 to 100 and a spacing of 10 it gives 10. It only bounds the
                        // loop below.
                        int numSegments = (int)Math.Round(Math.Abs((ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX) / segmentSpacing));
                        double deltaSeg = segmentSpacing;
                        double wS = segmentWidth;

                        double dp_X = ChartObjScale.ScaleStartX;
                        double dp_Y = barRect.GetY();

                        if (indicatorBackgroundEnable == true)
                        {
                            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                            // The background is drawn in two passes from the fill base, first
                            // toward ScaleStopX, then toward ScaleStartX. The track therefore
                            // lines up with the value segments on both sides of the base.
                            nums = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStopX, segmentSpacing, segmentValueRoundMode);
                            dp_X = FillBaseValue;

                            for (int j = 0; j < nums; j++)
                            {
                                ChartObjScale.WRoundedRectangle(path, dp_X, GetCustomBarOffset(dp_X) + barRect.GetY(), wS, GetCustomBarWidth(dp_X), segmentCornerRadius);
                                if (GetChartObjEnable() == ChartObj.ENABLE)
                                    ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                                dp_X = dp_X + deltaSeg;
                                path.Reset();
                            }

                            nums = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStartX, segmentSpacing, segmentValueRoundMode);
                            dp_X = FillBaseValue;
                            // A negative width makes the segments of the second background pass
                            // extend toward the scale start.
                            wS = -wS;

                            for (int j = 0; j < nums; j++)
                            {
                                ChartObjScale.WRoundedRectangle(path, dp_X, GetCustomBarOffset(dp_X) + barRect.GetY(), wS, GetCustomBarWidth(dp_X), segmentCornerRadius);
                                if (GetChartObjEnable() == ChartObj.ENABLE)
                                    ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                                dp_X = dp_X - deltaSeg;
                                path.Reset();
                            }
                        }
                        nums = GetNumSegments(FillBaseValue, temperature, segmentSpacing, segmentValueRoundMode);
                        numSegments = (int)Math.Round(Math.Abs((ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX) / segmentSpacing));
                        deltaSeg = segmentSpacing;
                        wS = segmentWidth;

                        dp_X = FillBaseValue;
                        dp_Y = barRect.GetY();

                        // special case if datapoint is under the fill base line
                        if (temperature < FillBaseValue)
                        {
                            // When the value is below the fill base, the step and the segment
                            // width are both made negative. Segments then grow from the base down
                            // toward the value instead of up past it.
                            deltaSeg = -deltaSeg;
                            wS = -wS;
                        }
                        ((UserCoordinates)ChartObjScale).SetCurrentAttributes(tempatttrib);
                        for (int j = 0; j < numSegments; j++)
                        {
                            bool doPlotSeg = false;
                            // nums is the number of segments between the base and the value.
                            // numSegments caps the loop at the number of segments that fit across
                            // the whole scale.
                            if (j >= nums)
                                break;

                            if (indicatorSubType == INDICATOR_SEGMENTED)
                                doPlotSeg = true;
                            else
                            {
                                // Block mode draws only the last segment counted, so a single
                                // block marks the value. Segmented mode draws every segment from
                                // the base to the value.
                                if (j == (nums - 1))
                                    doPlotSeg = true;
                            }

                            if (doPlotSeg)
                            {
                                ChartObjScale.WRoundedRectangle(path, dp_X, GetCustomBarOffset(dp_X) + barRect.GetY(), wS, GetCustomBarWidth(dp_X), segmentCornerRadius);
                                if (GetChartObjEnable() == ChartObj.ENABLE)
                                    ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);

                            }

                            dp_X = dp_X + deltaSeg;

                            if (GetChartObjEnable() == ChartObj.ENABLE)
                                ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                            path.Reset();
                        }
                    }
                }
                else
                {
                    temperature = processValue;
                    hMinBarOffset = barOffset + (barSpacing - BarWidth) / 2 + i * barSpacing;

                    CalcBarRect(hMinBarOffset, temperature, barRect);

                    if (indicatorSubType == INDICATOR_NUMERIC)
                    {
                        if (indicatorBackgroundEnable == true)
                        {
                            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                            ChartObjScale.WRectangle(path, hMinBarOffset, ChartObjScale.ScaleStartY, BarWidth, ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY);
                            if (GetChartObjEnable() == ChartObj.ENABLE)
                                ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                            path.Reset();
                        }

                        int theLocalSymbolNum = 5;

                        if (pointerSymbolNum != NO_SYMBOL_USED)
                            theLocalSymbolNum = pointerSymbolNum;

                        RTSymbol indicatorPointerSymbol = new RTSymbol(ChartObjScale, theLocalSymbolNum, tempatttrib);
                        indicatorPointerSymbol.SetLocation(hMinBarOffset, temperature);
                        indicatorPointerSymbol.SetChartObjClipping(1);
                        indicatorPointerSymbol.SetResizeMultiplier(ResizeMultiplier);
                        indicatorPointerSymbol.SetChartObjEnable(GetChartObjEnable());
                        indicatorPointerSymbol.Draw(g2);
                    }
                    else if (indicatorSubType == INDICATOR_LINE)
                    {

                        if (barEndBulb == true)
                        {
                            barBulbSymbol = CalcBulbSymbol(barRect.GetX(), barRect.GetY(), tempatttrib);
                            barBulbSymbol.Draw(g2);
                        }
                        if (indicatorBackgroundEnable == true)
                        {
                            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                            ChartObjScale.WRectangle(path, barRect.X, ChartObjScale.ScaleStartY, barRect.Width, ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY);
                            if (GetChartObjEnable() == ChartObj.ENABLE)
                                ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                            path.Reset();
                        }
                        ((UserCoordinates)ChartObjScale).SetCurrentAttributes(tempatttrib);
                        ChartObjScale.WRectangle(path, barRect.GetX(), barRect.GetY(), barRect.GetWidth(), barRect.GetHeight());
                        if (GetChartObjEnable() == ChartObj.ENABLE)
                            ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                    }
                    else if ((indicatorSubType == INDICATOR_BLOCK) || (indicatorSubType == INDICATOR_SEGMENTED))
                    {
                        // The segment count depends on how far the value is from the base. A value
                        // equal to the base can give zero segments, and then nothing is filled.
                        int numsDisp = GetNumSegments(FillBaseValue, processValue, segmentSpacing, segmentValueRoundMode);
                        double vdp_X = barRect.GetX();
                        double vdp_Y = ChartObjScale.ScaleStartY;
                        int numSegments = (int)Math.Round(Math.Abs((ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY) / segmentSpacing));
                        double vdeltaSeg = segmentSpacing;
                        double vws = segmentWidth;

                        if (indicatorBackgroundEnable == true)
                        {
                            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                            numsDisp = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStopY, segmentSpacing, segmentValueRoundMode);
                            vdp_Y = FillBaseValue;
                            for (int j = 0; j < numsDisp; j++)
                            {

                                ChartObjScale.WRoundedRectangle(path, GetCustomBarOffset(vdp_Y) + vdp_X, vdp_Y, GetCustomBarWidth(vdp_Y), vws, segmentCornerRadius);
                                if (GetChartObjEnable() == ChartObj.ENABLE)
                                    ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                                vdp_Y = vdp_Y + vdeltaSeg;
                                path.Reset();
                            }

                            numsDisp = GetNumSegments(FillBaseValue, ChartObjScale.ScaleStartY, segmentSpacing, segmentValueRoundMode);
                            vdp_Y = FillBaseValue;
                            // A negative width lets the second background pass extend below the
                            // fill base.
                            vws = -segmentWidth;
                            for (int j = 0; j < numsDisp; j++)
                            {

                                ChartObjScale.WRoundedRectangle(path, GetCustomBarOffset(vdp_Y) + vdp_X, vdp_Y, GetCustomBarWidth(vdp_Y), vws, segmentCornerRadius);
                                if (GetChartObjEnable() == ChartObj.ENABLE)
                                    ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                                vdp_Y = vdp_Y - vdeltaSeg;
                                path.Reset();

                            }
                        }

                        ((UserCoordinates)ChartObjScale).SetCurrentAttributes(tempatttrib);
                        numsDisp = GetNumSegments(FillBaseValue, processValue, segmentSpacing, segmentValueRoundMode);
                        vdp_X = barRect.GetX();
                        vdp_Y = FillBaseValue;
                        // As in the horizontal case, the cap counts the segments that fit across
                        // the whole Y scale.
                        numSegments = (int)Math.Round(Math.Abs((ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY) / segmentSpacing));
                        vdeltaSeg = segmentSpacing;
                        vws = segmentWidth;

                        // This mirrors the horizontal case. Values below the base step and draw
                        // downward from FillBaseValue.
                        if (processValue < FillBaseValue)
                        {
                            vdeltaSeg = -vdeltaSeg;
                            vws = -vws;
                        }

                        for (int j = 0; j < numSegments; j++)
                        {
                            bool doPlotSeg = false;

                            if (j >= numsDisp)
                                break;

                            if (indicatorSubType == INDICATOR_SEGMENTED)
                                doPlotSeg = true;
                            else
                            {
                                if (j == (numsDisp - 1))
                                    doPlotSeg = true;
                            }

                            if (doPlotSeg)
                            {
                                ChartObjScale.WRoundedRectangle(path, GetCustomBarOffset(vdp_Y) + vdp_X, vdp_Y, GetCustomBarWidth(vdp_Y), vws, segmentCornerRadius);
                                if (GetChartObjEnable() == ChartObj.ENABLE)
                                    ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                            }

                            vdp_Y = vdp_Y + vdeltaSeg;
                            path.Reset();

                        }
                    }
                }
                Rectangle2D tempBarRect = (Rectangle2D)barRect.Clone();
                i++;
                // The path is cleared before the labels are drawn, so no shape left over from this
                // bar carries into the next channel.
                path.Reset();
                // The labels for channel n are placed relative to this bar's rectangle.
                DrawRTIndicatorStrings(g2, n, barRect);
            }
        }

        /// <summary>
        /// Draw the RTMultiBarIndicator. When using live data sources the RTRecord data must already be
        /// present during the call to PrePlot().
        /// </summary>
        /// <param name="g2">Graphics2D context used for drawing.</param>
        public override void Draw(System.Drawing.Graphics g2)
        {
            if (GetChartObjEnable() != ChartObj.ENABLE)
                return;

            // Any error count other than zero skips the draw completely.
            if (ErrorCheck(0) != 0)
                return;

            // PrePlot runs first so that the scale and the current values are ready before the
            // bars are computed.
            PrePlot(g2);

            DrawMultiBarIndicator(g2, ThePath);
        }

        /// <summary>
        /// Find the nearest "data point" to screen point
        /// RTMultiBarIndicator is in user coordinates, upper left corner located at the top of the bar -- this
        /// is the earliest point in time as a result of the bar adding to left or right, and the top of the bar
        /// denotes the dataset value.
        /// </summary>
        /// <param name="testpoint">Test point in Graph coordinates.</param>
        /// <param name="nearestpoint">Nearest point results.</param>
        /// <returns>Return true if there is a valid Point2D found.</returns>
        public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
        {
            bool valid = false;
            // The result depends only on whether the test point falls inside a bar. No distance
            // search is done.
            if (CheckIntersection(testpoint, nearestpoint))
                valid = true;
            return valid;
        }

        /// <summary>
        /// RTMultiBarIndicator is in user coordinates, upper left corner located at the top of the bar -- this
        /// is the earliest point in time as a result of the bar adding to left or right, and the top of the bar
        /// denotes the dataset value.
        /// </summary>
        /// <param name="testpoint"></param>
        /// <returns></returns>
        public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
        {
            bool valid = false;
            double temperature = 0;
            double x = 0;
            double y = 0;

            Rectangle2D barRect = new Rectangle2D();

            // The test point is kept in user units for ActualPoint. The hit test itself is done in
            // device units on the converted rectangle.
            Point2D testPointUser = ChartObjScale.ConvertCoord(ChartObj.PHYS_POS, testpoint, ChartObj.DEV_POS);
            for (var n = 0; n < NumChannels; n++)
            {
                temperature = GetCurrentProcessValue(n);

                if (BarOrient == HORIZONTAL)
                {
                    y = temperature;
                    x = barOffset + (barSpacing - BarWidth) / 2 + n * barSpacing;
                }
                else
                {
                    x = temperature;
                    y = barOffset + (barSpacing - BarWidth) / 2 + n * barSpacing;
                }

                CalcBarRect(y, x, barRect);

                // check to see if the point falls within the indicator bar
                ChartObjScale.ConvertRect(barRect, ChartObj.DEV_POS, barRect, ChartObj.PHYS_POS);
                // The coordinates are truncated to int before the containment test, so fractional
                // device positions round toward zero.
                if (barRect.Contains((int)testpoint.GetX(), (int)testpoint.GetY()))
                {
                    valid = true;
                    np.NearestPointValid = true;
                    np.NearestPoint.SetLocation(y, x);
                    np.ActualPoint.SetLocation(testPointUser);
                    np.NearestPointMinDistance = 0;
                    np.NearestGroupIndex = n;
                    np.NearestPointIndex = 0;
                    // Only the first bar that contains the point is reported. NearestPointIndex is
                    // always 0, and the channel is given by NearestGroupIndex.
                    break;
                }
            }
            return valid;
        }

        /// <summary>
        /// An overridable function for derived classes that require a special offset for a segmented bar.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public virtual double GetCustomBarOffset(double v)
        {
            // The base implementation returns the same offset for every value, which gives a
            // straight bar. Derived classes can vary it along the bar.
            return 0.0;
        }

        /// <summary>
        /// An overridable function for derived classes that require a special width for a segmented bar.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public virtual double GetCustomBarWidth(double v)
        {
            // The base implementation gives a constant width. Derived classes can taper the
            // segments by value.
            return BarWidth;
        }

        /// <summary>
        /// Set or getter the visible segment width in UserCoordinates..
        /// </summary>
        public double SegmentWidth
		{
			get
			{
				return segmentWidth;
			}

            set { segmentWidth = value;}
		}

		/// <summary>
		/// set or getter for the segment spacing in bar plots.
		/// </summary>
		public double SegmentSpacing
		{
			get { return segmentSpacing;}

            set { segmentSpacing = value ;}
		}

		/// <summary>
		/// Set or getter for the IndicatorBackground property.
		/// </summary>
        public ChartAttribute IndicatorBackground
        {
            set
            {
                // A null value is ignored and the previous background attribute is kept.
                if (value != null)
                    indicatorBackground = value;
            }
            get { return indicatorBackground;}

        }

		/// <summary>
		/// Set or getter for the IndicatorBackgroundEnable property.
		/// </summary>
		public bool IndicatorBackgroundEnable
        {
            get { return indicatorBackgroundEnable; }
            set { indicatorBackgroundEnable = value; }
		}

		/// <summary>
		/// set or get the SegmentValueRoundMode property.
		/// </summary>
		public int SegmentValueRoundMode
        {
            set { segmentValueRoundMode = value; }
            get { return segmentValueRoundMode;}
		}

		/// <summary>
		/// set or get the BarOffset value.
		/// </summary>
		public double BarOffset
        {
            set { barOffset = value; }
            get { return barOffset;}
		}

		/// <summary>
		/// Set or get the IndicatorSubType property.
		/// </summary>
		public int IndicatorSubType
		{
			get { return indicatorSubType;}

            set { indicatorSubType = value; }
		}

		/// <summary>
		/// Set or get the PointerSymbolNum property.
		/// </summary>
		public int PointerSymbolNum
		{
			get { return pointerSymbolNum;}

            set { pointerSymbolNum = value; }
		}

		/// <summary>
		/// set or get the SegmentCornerRadius property.
		/// </summary>
		public double SegmentCornerRadius
		{
			get { return segmentCornerRadius;}

			set {segmentCornerRadius = value;}
		}

		/// <summary>
		/// Set or get the MultiBarIndicator BarEndBulb property.
		/// </summary>
		public bool BarEndBulb
		{
			get { return barEndBulb; }
			set {barEndBulb = value;}
		}

		/// <summary>
		/// Set or get the BarEndBulbScaleFactor property.
		/// </summary>
        public double BarEndBulbScaleFactor
        {
            get { return barEndBulbScaleFactor; }
            set { barEndBulbScaleFactor = value; }
		}

		/// <summary>
		/// Set or get the BarEndBulbOffset property.
		/// </summary>
		public double BarEndBulbOffset
		{
			get{ return barEndBulbOffset;}
			set { barEndBulbOffset = value;}
		}

		/// <summary>
		/// Set or get the BarBulbSymbol property.
		/// </summary>
		public ChartSymbol BarBulbSymbol
		{
			get { return barBulbSymbol;}
			set { barBulbSymbol = value;}
		}
	}
}
