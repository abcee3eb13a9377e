/*
 * Base for labels that show a real-time indicator's value as text. The text is placed relative to
 * a bar, the plot scale, the window or another reference object. Derived classes supply the label
 * through GetPanelMeterTemplate and draw it in DrawRTPanelMeter. CalcTextPosition takes the data
 * point and bar rectangle and writes justification, nudge and a physical location into a ChartText
 * template. InitRTPanelMeter binds the data source and attributes, then picks a text color that
 * contrasts with the fill. Hit testing and nearest-point queries go to the same template label.
 */
using com.ixnerel.chart2dnet6;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.ixnerel.rtgraphnet6
{
    public abstract class RTPanelMeter : RTSingleValueIndicator
    {
        private const int PanelMeterObjectType = 5340;
        /// <summary>
        /// Codes passed to the chart library: clipping mode, device or physical positioning, and
        /// the conversion direction. Also the axis index for ScaleInverted, the value compared with
        /// the plot's bar orientation, and the min, center or max justification for SetXJust and
        /// SetYJust.
        /// </summary>
        private const int ClippingMode = 2;
        private const int DevicePos = 0;
        private const int PhysicalPos = 1;
        private const int ConvertToPhysical = 1;
        private const int XAxis = 0;
        private const int YAxis = 1;
        private const int VerticalBars = 1;
        private const int JustifyMin = 0;
        private const int JustifyCenter = 1;
        private const int JustifyMax = 2;

        /// <summary>
        /// Modes for panelMeterPosition. CalcTextPosition handles every named mode explicitly
        /// except PositionDefault, which, like any unlisted value, is placed by the data-value
        /// rules together with DataValue, DataEdge and DataCenter.
        /// </summary>
        public const int PositionDataValue = 5;
        public const int PositionDefault = 6;
        public const int PositionPanelCenter = 7;
        public const int PositionMinOutside = 8;
        public const int PositionMinInside = 9;
        public const int PositionMaxOutside = 10;
        public const int PositionMaxInside = 11;
        public const int PositionScreenBottom = 12;
        public const int PositionScreenTop = 13;
        public const int PositionScreenLeft = 14;
        public const int PositionScreenRight = 15;
        public const int PositionDataEdge = 18;
        public const int PositionDataCenter = 19;
        public const int PositionBarCenter = 20;
        public const int PositionRectOutsideTop = 30;
        public const int PositionRectInsideTop = 31;
        public const int PositionRectInsideBottom = 32;
        public const int PositionRectOutsideBottom = 33;
        public const int PositionReferenceTop = 35;
        public const int PositionReferenceBottom = 36;
        public const int PositionReferenceLeft = 37;
        public const int PositionReferenceRight = 38;
        public const int PositionRectOnBottom = 39;
        public const int PositionRectOnTop = 40;
        public const int PositionAnchorTop = 43;
        public const int PositionAnchorBottom = 44;
        public const int PositionAnchorLeft = 45;
        public const int PositionAnchorRight = 46;
        public const int PositionAnchorCenter = 47;
        public const int PositionScaleTop = 48;
        public const int PositionScaleBottom = 49;
        public const int PositionScaleLeft = 50;
        public const int PositionScaleRight = 51;
        public const int PositionUserLocation = 100;

        /// <summary>
        /// Plot whose bar orientation and fill base value steer placement; when it is unset,
        /// vertical bars and a base of 0 are assumed.
        /// </summary>
        internal RTPlot rtPlotObj = default!;
        internal int panelMeterPosition = PositionDefault;
        /// <summary>
        /// Rectangle this meter occupies; a meter that uses this one as its position reference
        /// reads it as a device-coordinate rectangle.
        /// </summary>
        internal Rectangle2D panelMeterRectangle = new Rectangle2D();
        internal bool frame3DEnable = true;
        internal double panelMeterMinWidth = 8.0;
        /// <summary>
        /// Optional objects to place this meter beside; the meter reference is checked first, so
        /// the text reference is used only when no meter reference is set.
        /// </summary>
        internal RTPanelMeter panelMeterPositionReference = null!;
        internal ChartText chartTextPositionReference = null!;
        internal Rectangle2D indicatorRect = new Rectangle2D(0, 0, 1, 1);
        internal Rectangle2D positionReference = new Rectangle2D(0.0, 0.0, 1.0, 1.0);
        /// <summary>
        /// Extra offset in device units; CalcTextPosition scales it by ResizeMultiplier and
        /// converts it to physical units before adding it to the computed location.
        /// </summary>
        internal Point2D panelMeterNudge = new Point2D();
        internal int panelMeterChannel;
        internal Color contrastTextAlarmColor = System.Drawing.Color.Black;
        /// <summary>
        /// Brightness threshold from 0 to 1: fills darker than this get SpringGreen default text,
        /// and the rest get Black.
        /// </summary>
        internal double defaultTextBrightnessColor = 0.5;

        public RTPanelMeter()
        {
            InitDefaults();
        }

        /// <summary>
        /// A non-null source is passed to the base Copy; fields declared in this class are not
        /// copied here.
        /// </summary>
        public void Copy(RTPanelMeter source)
        {
            if (source != null)
                base.Copy(source);
        }

        /// <summary>
        /// Type, clipping and positioning defaults are set before the coordinate transform.
        /// </summary>
        public RTPanelMeter(PhysicalCoordinates transform)
        { 
            InitDefaults();
            SetChartObjScale(transform);
        }

        /// <summary>
        /// InitRTPanelMeter calls the abstract GetPanelMeterTemplate while this base constructor
        /// runs. A derived override therefore executes before the derived constructor body and must
        /// already return a usable label.
        /// </summary>
        public RTPanelMeter(PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib)
        { 
            InitDefaults();
            SetChartObjScale(transform);
            InitRTPanelMeter(datasource, attrib);
        }

        public RTPlot RTPlotObj
        {
            get { return rtPlotObj; }
            set { rtPlotObj = value; }
        }

        public int PanelMeterPosition
        {
            get
            {
                return panelMeterPosition;
            }
            set
            {
                panelMeterPosition = value;
            }
        }
        public bool Frame3DEnable
        {
            get
            {
                return frame3DEnable;
            }
            set
            {
                frame3DEnable = value;
            }
        }
        public Rectangle2D PanelMeterRectangle
        {
            get
            {
                return panelMeterRectangle;
            }
            set
            {
                panelMeterRectangle = value;
            }
        }
        public Rectangle2D PositionReference
        {
            get
            {
                return positionReference;
            }
            set
            {
                positionReference = value;
            }
        }
        public Rectangle2D IndicatorRect
        {
            get
            {
                return indicatorRect;
            }
            set
            {
                indicatorRect = value;
            }
        }
        public Point2D PanelMeterNudge
        {
            get
            {
                return panelMeterNudge;
            }
            set
            {
                panelMeterNudge = value;
            }
        }
        public double PanelMeterMinWidth
        {
            get
            {
                return panelMeterMinWidth;
            }
            set
            {
                panelMeterMinWidth = value;
            }
        }
        public int PanelMeterChannel
        {
            get
            {
                return panelMeterChannel;
            }
            set
            {
                panelMeterChannel = value;
            }
        }
        public Color ContrastTextAlarmColor
        {
            get
            {
                return contrastTextAlarmColor;
            }
            set
            {
                contrastTextAlarmColor = value;
            }
        }
        /// <summary>
        /// Each read calls GetPanelMeterTemplate again; settings made through it persist only if
        /// that method returns the same label object every time.
        /// </summary>
        public ChartLabel PanelMeterTemplate { get { return GetPanelMeterTemplate(); } }

        /// <summary>
        /// Setting one kind of reference does not clear the other; CalcTextPosition prefers the
        /// meter reference whenever both are set.
        /// </summary>
        public void SetPositionReference(RTPanelMeter panelreference)
        {
            panelMeterPositionReference = panelreference;
        }

        public void SetPositionReference(ChartText textreference)
        {
            chartTextPositionReference = textreference;
        }

        /// <summary>
        /// Picks an anchor point and, for most modes, the justification and nudge of paneltemplate,
        /// then adds panelMeterNudge and stores the point as the template's physical location.
        /// datapointpos supplies the current value, which decides the side of the bar in the data
        /// modes. barrect is the bar in physical coordinates.
        /// </summary>
        public void CalcTextPosition(
            Graphics g2,
            ChartText paneltemplate,
            Point2D datapointpos,
            Rectangle2D barrect)
        {
            double ttx = datapointpos.GetX();
            double tty = datapointpos.GetY();
            double xloc = 0.0;
            double yloc = 0.0;
            Rectangle2D tempr = new Rectangle2D(0, 0, 1, 1);
            Rectangle2D refrect = new Rectangle2D(0, 0, 1, 1);
            // Base gap between anchor and text, for example 6 when ResizeMultiplier is 2; it is
            // passed to SetTextNudge with a sign chosen per mode.
            double xynudge = 3.0 * ResizeMultiplier;

            // Falls back to the unit rectangle (0, 0, 1, 1) when neither reference is set or the
            // chosen one has no rectangle.
            if (panelMeterPositionReference != null)
            {
                if (panelMeterPositionReference.PanelMeterRectangle != null)
                    refrect = panelMeterPositionReference.PanelMeterRectangle;
            }
            else
            {
                if (chartTextPositionReference != null)
                {
                    if (chartTextPositionReference.BoundingBox != null)
                        refrect = chartTextPositionReference.BoundingBoxRect;
                }
            }

            // The reference rectangle is copied into tempr and converted from device to physical
            // coordinates only in the Reference modes below.
            tempr.SetFrame(refrect);

            int pos = panelMeterPosition;
            double fillbasevalue = 0.0;
            int orient = VerticalBars;
            // Without a plot, vertical bars and a fill base of 0 are assumed.
            if (rtPlotObj != null)
            {
                orient = rtPlotObj.GetBarOrient();
                fillbasevalue = rtPlotObj.GetFillBaseValue();
            }

            // Explicit modes are tested first and apply to either bar orientation; only BarCenter,
            // the Min/Max Inside/Outside modes and the data modes depend on orientation.
            if (pos == PositionUserLocation)
            {
                // User location keeps the template's current justification and nudge and uses the
                // object's stored physical location.
                Point2D loc = GetLocation(PhysicalPos);
                xloc = loc.X;
                yloc = loc.Y;
            }
            else if (pos == PositionPanelCenter)
            {
                // Centers on the bar rectangle; unlike AnchorCenter it also forces centered
                // justification, but it leaves the nudge as it was.
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyCenter);
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
            }
            else if (pos == PositionAnchorTop)
            {
                // Anchor modes only move the point to an edge midpoint or the center of the bar;
                // justification and nudge stay as already set on the template.
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY();
            }
            else if (pos == PositionAnchorBottom)
            {
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY() + barrect.GetHeight();
            }
            else if (pos == PositionAnchorLeft)
            {
                xloc = barrect.GetX();
                yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
            }
            else if (pos == PositionAnchorRight)
            {
                xloc = barrect.GetX() + barrect.GetWidth();
                yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
            }
            else if (pos == PositionAnchorCenter)
            {
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
            }
            else if (pos == PositionRectOutsideTop)
            {
                // Rect modes place the text at the top or bottom edge midpoint of the bar. Outside
                // variants justify to the max side and Inside variants to the min side; On
                // variants center the text on the edge with no nudge.
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMax);
                paneltemplate.SetTextNudge(
                    0.0,
                    xynudge);
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY();
            }
            else if (pos == PositionRectInsideTop)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMin);
                paneltemplate.SetTextNudge(
                    0.0,
                    0.0);
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY();
            }
            else if (pos == PositionRectOnTop)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(0.0, 0.0);
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY();
            }
            else if (pos == PositionRectInsideBottom)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMin);
                paneltemplate.SetTextNudge(
                    0.0,
                    -xynudge);
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY() + barrect.GetHeight();
            }
            else if (pos == PositionRectOutsideBottom)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMax);
                paneltemplate.SetTextNudge(
                    0.0,
                    xynudge);
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY() + barrect.GetHeight();
            }
            else if (pos == PositionRectOnBottom)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(0.0, 0.0);
                xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                yloc = barrect.GetY() + barrect.GetHeight();
            }
            else if (pos == PositionReferenceTop)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMax);
                paneltemplate.SetTextNudge(0.0, xynudge);
                // The reference rectangle is converted to physical coordinates here, and the text
                // goes at the midpoint of the named side, nudged away by xynudge.
                refrect = ChartObjScale.ConvertRect(ConvertToPhysical, tempr, DevicePos);
                xloc = refrect.GetX() + refrect.GetWidth() / 2.0;
                yloc = refrect.GetY();
            }
            else if (pos == PositionReferenceBottom)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMin);
                paneltemplate.SetTextNudge(0.0, -xynudge);
                refrect = ChartObjScale.ConvertRect(ConvertToPhysical, tempr, DevicePos);
                xloc = refrect.GetX() + refrect.GetWidth() / 2.0;
                yloc = refrect.GetY() + refrect.GetHeight();
            }
            else if (pos == PositionReferenceRight)
            {
                paneltemplate.SetXJust(JustifyMin);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(xynudge, 0.0);
                refrect = ChartObjScale.ConvertRect(ConvertToPhysical, tempr, DevicePos);
                xloc = refrect.GetX() + refrect.GetWidth();
                yloc = refrect.GetY() + refrect.GetHeight() / 2.0;
            }
            else if (pos == PositionReferenceLeft)
            {
                paneltemplate.SetXJust(JustifyMax);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(-xynudge, 0.0);
                refrect = ChartObjScale.ConvertRect(ConvertToPhysical, tempr, DevicePos);
                xloc = refrect.GetX();
                yloc = refrect.GetY() + refrect.GetHeight() / 2.0;
            }
            else if (pos == PositionScaleTop)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMax);
                paneltemplate.SetTextNudge(0.0, xynudge);
                // Scale modes use the midpoints and ends of the scale's start/stop range; ScaleTop
                // takes ScaleStartY as its y, while ScaleBottom takes ScaleStopY.
                xloc = ChartObjScale.GetScaleStartX() + (ChartObjScale.GetScaleStopX() - ChartObjScale.GetScaleStartX()) / 2.0;
                yloc = ChartObjScale.GetScaleStartY();
            }
            else if (pos == PositionScaleBottom)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMin);
                paneltemplate.SetTextNudge(0.0, -xynudge);
                xloc = ChartObjScale.GetScaleStartX() + (ChartObjScale.GetScaleStopX() - ChartObjScale.GetScaleStartX()) / 2.0;
                yloc = ChartObjScale.GetScaleStopY();
            }
            else if (pos == PositionScaleLeft)
            {
                paneltemplate.SetXJust(JustifyMax);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(-xynudge, 0.0);
                xloc = ChartObjScale.GetScaleStartX();
                yloc = ChartObjScale.GetScaleStartY() + (ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0;
            }
            else if (pos == PositionScaleRight)
            {
                paneltemplate.SetXJust(JustifyMin);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(xynudge, 0.0);
                xloc = ChartObjScale.GetScaleStopX();
                yloc = ChartObjScale.GetScaleStartY() + (ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0;
            }
            else if (pos == PositionScreenTop)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMax);
                paneltemplate.SetTextNudge(0.0, xynudge);
                // ScreenTop and ScreenBottom center horizontally in world coordinates. ScreenLeft
                // and ScreenRight take a world x edge but the scale's vertical midpoint.
                xloc = ChartObjScale.GetWorldX1() + (ChartObjScale.GetWorldX2() - ChartObjScale.GetWorldX1()) / 2.0;
                yloc = ChartObjScale.GetWorldY2();
            }
            else if (pos == PositionScreenBottom)
            {
                paneltemplate.SetXJust(JustifyCenter);
                paneltemplate.SetYJust(JustifyMin);
                paneltemplate.SetTextNudge(0.0, -xynudge);
                xloc = ChartObjScale.GetWorldX1() + (ChartObjScale.GetWorldX2() - ChartObjScale.GetWorldX1()) / 2.0;
                yloc = ChartObjScale.GetWorldY1();
            }
            else if (pos == PositionScreenLeft)
            {
                paneltemplate.SetXJust(JustifyMin);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(xynudge, 0.0);
                xloc = ChartObjScale.GetWorldX1();
                yloc = ChartObjScale.GetScaleStartY() + (ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0;
            }
            else if (pos == PositionScreenRight)
            {
                paneltemplate.SetXJust(JustifyMax);
                paneltemplate.SetYJust(JustifyCenter);
                paneltemplate.SetTextNudge(-xynudge, 0.0);
                xloc = ChartObjScale.GetWorldX2();
                yloc = ChartObjScale.GetScaleStartY() + (ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0;
            }
            else if (orient == VerticalBars)
            {
                // Horizontally at the bar's center and vertically at the middle of the scale
                // range, whatever the bar's height.
                if (pos == PositionBarCenter)
                {
                    paneltemplate.SetXJust(JustifyCenter);
                    paneltemplate.SetYJust(JustifyCenter);
                    paneltemplate.SetTextNudge(0.0, 0.0);
                    xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                    yloc = ChartObjScale.GetScaleStartY() + (ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0;
                }
                else if (pos == PositionMinOutside)
                {
                    // Min and Max modes pin y to the scale's start or stop value at the bar's
                    // horizontal center; the inside and outside variants differ in justification
                    // and nudge sign.
                    paneltemplate.SetXJust(JustifyCenter);
                    paneltemplate.SetYJust(JustifyMax);
                    paneltemplate.SetTextNudge(
                        0.0,
                        xynudge);
                    xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                    yloc = ChartObjScale.GetScaleStartY();
                }
                else if (pos == PositionMinInside)
                {
                    paneltemplate.SetXJust(JustifyCenter);
                    paneltemplate.SetYJust(JustifyMin);
                    paneltemplate.SetTextNudge(
                        0.0,
                        -xynudge);
                    xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                    yloc = ChartObjScale.GetScaleStartY();
                }
                else if (pos == PositionMaxOutside)
                {
                    paneltemplate.SetXJust(JustifyCenter);
                    paneltemplate.SetYJust(JustifyMin);
                    paneltemplate.SetTextNudge(
                        0.0,
                        -xynudge);
                    xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                    yloc = ChartObjScale.GetScaleStopY();
                }
                else if (pos == PositionMaxInside)
                {
                    paneltemplate.SetXJust(JustifyCenter);
                    paneltemplate.SetYJust(JustifyMax);
                    paneltemplate.SetTextNudge(
                        0.0,
                        xynudge);
                    xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                    yloc = ChartObjScale.GetScaleStopY();
                }
                else
                {
                    // The first case holds only for DataValue or DataCenter with a value at or
                    // above the fill base. Everything else takes the second case: values below the
                    // base, plus DataEdge, Default and unlisted modes at any value. Example:
                    // DataValue with y 5 and base 0 takes the first case, but DataEdge with y 5
                    // takes the second.
                    if ((tty >= fillbasevalue && pos == PositionDataValue) || (tty >= fillbasevalue && pos == PositionDataCenter))
                    {
                        // An inverted y axis swaps the justification and the nudge sign compared
                        // with a normal axis.
                        if (ChartObjScale.ScaleInverted(YAxis))
                        {
                            paneltemplate.SetXJust(JustifyCenter);
                            paneltemplate.SetYJust(JustifyMin);
                            paneltemplate.SetTextNudge(
                                0.0,
                                -xynudge);
                        }
                        else
                        {
                            paneltemplate.SetXJust(JustifyCenter);
                            paneltemplate.SetYJust(JustifyMax);
                            paneltemplate.SetTextNudge(
                                0.0,
                                xynudge);
                        }
                        // DataEdge and DataCenter anchor at barrect.GetY(); DataValue, Default and
                        // other modes anchor at GetY() + GetHeight().
                        if (pos == PositionDataEdge || pos == PositionDataCenter)
                            yloc = barrect.GetY();
                        else
                            yloc = barrect.GetY() + barrect.GetHeight();
                    }
                    else
                    {
                        if (ChartObjScale.ScaleInverted(YAxis))
                        {
                            paneltemplate.SetXJust(JustifyCenter);
                            paneltemplate.SetYJust(JustifyMax);
                            paneltemplate.SetTextNudge(
                                0.0,
                                xynudge);
                        }
                        else
                        {
                            paneltemplate.SetXJust(JustifyCenter);
                            paneltemplate.SetYJust(JustifyMin);
                            paneltemplate.SetTextNudge(
                                0.0,
                                -xynudge);
                        }
                        if (pos == PositionDataEdge || pos == PositionDataCenter)
                            yloc = barrect.GetY();
                        else
                            yloc = barrect.GetY() + barrect.GetHeight();
                    }
                    // Every data mode centers the text horizontally on the bar.
                    xloc = barrect.GetX() + barrect.GetWidth() / 2.0;
                }
            }
            else
            {
                // Horizontal with bar orientation
                if (pos == PositionBarCenter)
                {
                    // Mirror of the vertical rules with the axes swapped: x comes from the scale
                    // range or the bar edges, and y is the bar's vertical center.
                    paneltemplate.SetXJust(JustifyCenter);
                    paneltemplate.SetYJust(JustifyCenter);
                    paneltemplate.SetTextNudge(0.0, 0.0);
                    xloc = ChartObjScale.GetScaleStartX() + (ChartObjScale.GetScaleStopX() - ChartObjScale.GetScaleStartX()) / 2.0;
                    yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
                }
                else if (pos == PositionMinOutside)
                {
                    paneltemplate.SetXJust(JustifyMax);
                    paneltemplate.SetYJust(JustifyCenter);
                    paneltemplate.SetTextNudge(-xynudge, 0.0);
                    xloc = ChartObjScale.GetScaleStartX();
                    yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
                }
                else if (pos == PositionMinInside)
                {
                    paneltemplate.SetXJust(JustifyMin);
                    paneltemplate.SetYJust(JustifyCenter);
                    paneltemplate.SetTextNudge(xynudge, 0.0);
                    xloc = ChartObjScale.GetScaleStartX();
                    yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
                }
                else if (pos == PositionMaxOutside)
                {
                    paneltemplate.SetXJust(JustifyMin);
                    paneltemplate.SetYJust(JustifyCenter);
                    paneltemplate.SetTextNudge(xynudge, 0.0);
                    xloc = ChartObjScale.GetScaleStopX();
                    yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
                }
                else if (pos == PositionMaxInside)
                {
                    paneltemplate.SetXJust(JustifyMax);
                    paneltemplate.SetYJust(JustifyCenter);
                    paneltemplate.SetTextNudge(-xynudge, 0.0);
                    xloc = ChartObjScale.GetScaleStopX();
                    yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
                }
                else
                {
                    // Uses the data point's x value against the fill base, and the x axis
                    // inversion, in place of y.
                    if ((ttx >= fillbasevalue && pos == PositionDataValue) || (ttx >= fillbasevalue && pos == PositionDataCenter))
                    {
                        if (ChartObjScale.ScaleInverted(XAxis))
                        {
                            paneltemplate.SetXJust(JustifyMin);
                            paneltemplate.SetYJust(JustifyCenter);
                            paneltemplate.SetTextNudge(xynudge, 0.0);
                        }
                        else
                        {
                            paneltemplate.SetXJust(JustifyMax);
                            paneltemplate.SetYJust(JustifyCenter);
                            paneltemplate.SetTextNudge(-xynudge, 0.0);
                        }
                        if (pos == PositionDataEdge || pos == PositionDataCenter)
                            xloc = barrect.GetX();
                        else
                            xloc = barrect.GetX() + barrect.GetWidth();
                    }
                    else
                    {
                        if (ChartObjScale.ScaleInverted(XAxis))
                        {
                            paneltemplate.SetXJust(JustifyMax);
                            paneltemplate.SetYJust(JustifyCenter);
                            paneltemplate.SetTextNudge(-xynudge, 0.0);
                        }
                        else
                        {
                            paneltemplate.SetXJust(JustifyMin);
                            paneltemplate.SetYJust(JustifyCenter);
                            paneltemplate.SetTextNudge(xynudge, 0.0);
                        }
                        if (pos == PositionDataEdge || pos == PositionDataCenter)
                            xloc = barrect.GetX();
                        else
                            xloc = barrect.GetX() + barrect.GetWidth();
                    }
                    yloc = barrect.GetY() + barrect.GetHeight() / 2.0;
                }
            }
            // The user nudge applies in every mode, user location included. For example, a nudge
            // of (4, −2) with ResizeMultiplier 1.5 becomes (6, −3) device units before conversion
            // to a physical offset.
            Dimension nudgedim = new Dimension(ResizeMultiplier * panelMeterNudge.X, ResizeMultiplier * panelMeterNudge.Y);
            Dimension tdim = ChartObjScale.ConvertDimension(ConvertToPhysical, nudgedim, DevicePos);
            xloc += tdim.Width;
            yloc += tdim.Height;
            // Stored in physical coordinates, matching the PhysicalPos position type set in
            // InitDefaults.
            paneltemplate.SetLocation(
                xloc,
                yloc,
                PhysicalPos);
        }

        /// <summary>
        /// The attributes must be assigned before InitDefaultTextColors, which reads their fill
        /// color.
        /// </summary>
        public void InitRTPanelMeter(RTProcessVar datasource, ChartAttribute attrib)
        {
            SetRTDataSource(datasource);
            ChartObjAttributes = attrib;
            InitDefaultTextColors();
        }

        /// <summary>
        /// Same as the other overload, with the coordinate transform set first.
        /// </summary>
        public void InitRTPanelMeter(PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib)
        {
            SetChartObjScale(transform);
            SetRTDataSource(datasource);
            ChartObjAttributes = attrib;
            InitDefaultTextColors();
        }

        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        internal void InitDefaultTextColors()
        {
            // Brightness is the mean of the red, green and blue channels on a 0 to 1 scale. A fill
            // of (40, 40, 40) gives 120/765 ≈ 0.16, below 0.5, so the text is SpringGreen; (200,
            // 200, 200) gives about 0.78 and Black text.
            Color fillcolor = ChartObjAttributes.FillColor;
            double trueBrightness = (fillcolor.R + fillcolor.G + fillcolor.B) / (255.0 + 255.0 + 255.0);
            // The background color follows the fill color, but background drawing is switched off.
            PanelMeterTemplate.TextBgMode = false;
            PanelMeterTemplate.TextBgColor = ChartObjAttributes.FillColor;
            if (trueBrightness < defaultTextBrightnessColor)
                PanelMeterTemplate.LineColor = System.Drawing.Color.SpringGreen;
            else
                PanelMeterTemplate.LineColor = System.Drawing.Color.Black;
            // Each initialization also turns the 3D frame back on.
            Frame3DEnable = true;
        }

        /// <summary>
        /// Every constructor runs this first to set the type code, clipping mode and physical
        /// positioning.
        /// </summary>
        private void InitDefaults()
        {
            ChartObjType = PanelMeterObjectType;
            ChartObjClipping = ClippingMode;
            PositionType = PhysicalPos;
        }

        /// <summary>
        /// Each derived meter renders its label here.
        /// </summary>
        public abstract void DrawRTPanelMeter(Graphics g2,GraphicsPath path);

        /// <summary>
        /// Must return the label that positioning, color defaults and hit testing act on;
        /// CheckIntersection treats a null result as no hit.
        /// </summary>
        public abstract ChartLabel GetPanelMeterTemplate();

        /// <summary>
        /// A hit on the label always reports the current process value at index 0 with zero
        /// distance; the result is written into nearestpoint.
        /// </summary>
        public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
        {
            // nptemp is scratch space for the intersection test; on a miss nearestpoint is left
            // unchanged and false is returned.
            bool retval = false;
            NearestPointData nptemp = new NearestPointData();

            if (CheckIntersection(testpoint, nptemp) == true)
            {
                nearestpoint.NearestPointValid = true;
                nearestpoint.ActualPoint = RTDataSource.CurrentPointValue;
                nearestpoint.NearestPoint = RTDataSource.CurrentPointValue;
                nearestpoint.NearestPointMinDistance = 0.0;
                nearestpoint.NearestPointIndex = 0;
                retval = true;
            }
            return retval;
        }

        public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
        {
            // The hit test relies entirely on the label's own intersection test.
            ChartLabel mylabel = GetPanelMeterTemplate();
            bool retval = false;
            if (mylabel != null)
                retval = mylabel.CheckIntersection(testpoint, np);
            return retval;
        }

    }
}
