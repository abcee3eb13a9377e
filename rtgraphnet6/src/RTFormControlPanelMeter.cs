///<summary>
///RTFormControlPanelMeter.cs class - draws object that displays a float value as an RTFormControl with indicated value displayed
///as a meter
///</summary>

using System;
using System.Collections;

using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// Hosts Windows Forms controls (track bars, scroll bars, buttons, radio buttons and
    /// RTControlTrackBar) inside a panel meter, wrapping each one in an RTFormControl held in
    /// formControlList, where the list position is the channel number. Each constructor fills that
    /// list, applies defaults, and subscribes value-change handlers; AddInternalObjects then places
    /// the controls, hidden, in the chart component. Each Draw runs PrePlot and DrawRTPanelMeter,
    /// which picks the control for PanelMeterChannel and runs CalcFormControlPosition twice to set
    /// the location and panelMeterRectangle. It then sizes the control according to
    /// controlSizeMode, draws it and makes it visible. While internalAction is true, drawing copies
    /// each control's value into the matching RTProcessVar and draws the indicator strings, and
    /// value-change events copy the value and invalidate the component so that it repaints.
    /// </summary>
    public class RTFormControlPanelMeter : RTPanelMeter
    {
        /// <summary>
        /// ControlSizeMode values: the control takes the panel size, the panel size but no less
        /// than the recommended minimum, or keeps its own size in pixels.
        /// </summary>
        public const int FORM_CONTROL_SIZE_MODE_FORCED_SIZE = 0;
        /// <summary>
        /// Mode 1 takes the control size from recommendedMinimumSizes, using the row that
        /// RTFormControl.GetControlIndexValue returns for the control. InstallEventHandlers reads
        /// this mode at construction, and DrawRTPanelMeter reads it on every draw.
        /// </summary>
        public const int FORM_CONTROL_SIZE_MODE_MIN_RECOMMENDED = 1;
        /// <summary>
        /// Any mode other than 0 or 1, including this one, reaches the final else branch in
        /// DrawRTPanelMeter. There the control keeps its own ControlSize, and panelMeterRectangle
        /// is resized to match it.
        /// </summary>
        public const int CONTROL_SZ_PIXELS = 2;
        /// <summary>
        /// Gap, in device units before resizing, between the control and what it is placed against.
        /// </summary>
        private const double PANEL_METER_XSPACING = 3.0;
        /// <summary>
        /// Object type code that InitDefaults stores in ChartObjType.
        /// </summary>
        private const int RTFORMCONTROLMETER = 5348;

        /// <summary>
        /// Always reports no error and ignores nerror, so the error check in Draw never stops
        /// drawing.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return 0;
        }
        /// <summary>
        /// Initialize global chart attribute defaults
        /// </summary>
        private void InitDefaults()
        {
            // Runs after the base constructor, so these values replace the base class defaults for
            // this meter.
            ChartObjType = RTFORMCONTROLMETER;
            ChartObjClipping = ChartObj.ON;
            // With the user-location default, CalcFormControlPosition takes the control origin
            // from this object's own physical location instead of from the indicator rectangle.
            panelMeterPosition = PositionUserLocation;
            // Physical coordinates are the unit system that DrawRTPanelMeter uses when it converts
            // the frame size of the control.
            PositionType = ChartObj.PHYS_POS;
            // Frame3DEnable is copied into the RTFormControl on every draw, just before the
            // control is drawn.
            Frame3DEnable = true;
            CompositeGraphObj = true;
        }

        // --------------------------------------------------------------------
        // Protected attributes 
        // --------------------------------------------------------------------
        internal ArrayList formControlList = new ArrayList();
        // Recommended min sizes are for minimum allowed size, or a recommended "natural" size

        internal Dimension[] recommendedMinimumSizes =
                   {new Dimension(40.0, 40.0), // none = 0
                    new Dimension(100.0, 42.0), // Trackbar Horiz 
                    new Dimension(100.0, 40.0), // Horiz Scrollbar MSDN says 21 is minimum, but worked with 40
                    new Dimension(40.0, 100.0), // Trackbar Vert
                    new Dimension(40.0, 40.0), // Vert Scrollbar MSDN says 21 is minimum, but worked with 40
                    new Dimension(40.0, 40.0), // Checkbox 
                    new Dimension(40.0, 40.0), // Radiobutton none
                    new Dimension(100.0, 100.0) // RT Trackbar none
                    };
        /// <summary>
        /// Control size in device units that the first CalcFormControlPosition pass uses to center
        /// the control. In MIN_RECOMMENDED mode InstallEventHandlers replaces it with the table
        /// row, and for vertical track bars it swaps that row's width and height. When several
        /// controls are listed, the last control processed decides the value.
        /// </summary>
        internal Dimension formDeviceSize = new Dimension(40.0, 40.0);
        /// <summary>
        /// Width and height, in physical units, of IndicatorRect. That rectangle is the bar
        /// rectangle from which the panel rectangle, and in FORCED_SIZE mode the control size, are
        /// derived.
        /// </summary>
        internal Dimension formControlSize = new Dimension(1.0, 1.0);
        /// <summary>
        /// Default forced mode: on each draw the control is resized to panelMeterRectangle, and
        /// AutoSize is turned off first for track bars.
        /// </summary>
        internal int controlSizeMode = FORM_CONTROL_SIZE_MODE_FORCED_SIZE;

        //  Default = GlobalConstants.FORM_CONTROL_SIZE_MODE_FORCED_SIZE means that Panel will force size of the Form Control to the size of the panel.
        // Setting to GlobalConstants.FORM_CONTROL_SIZE_MODE_MIN_RECOMMENDED also means that Panel will force size of the Form Control to the size of the panel, but won't go below
        // recommended minimum size from table above

        private bool internalAction = true;

        // --------------------------------------------------------------------
        // Public constructors
        // --------------------------------------------------------------------

        public RTFormControlPanelMeter():base()
        {
            // Only defaults are set here; the control list stays empty, so DrawRTPanelMeter
            // returns without drawing until controls are supplied.
            InitDefaults();
        }


        /// <summary>
        ///  Copies attributes of the RTFormControlPanelMeter.
        /// </summary>
        /// <param name="source"></param>
        public void Copy(RTFormControlPanelMeter source)
        {
            // Copies only what base.Copy copies. A null source leaves this object unchanged.
            if ((source != null))
            {
                base.Copy(source);
            }
        }

        /// <summary>
        /// Makes a clone of a RTFormControlPanelMeter object.
        /// </summary>
        /// <returns>Returns an exact clone of this object.</returns>
        public override Object Clone()
        {
            // The clone comes from the parameterless constructor, so it starts with an empty
            // control list and no subscribed handlers before Copy applies the base attributes.
            RTFormControlPanelMeter copy = new RTFormControlPanelMeter();
            copy.Copy(this);
            return (Object)copy;
        }

        /// <summary>
        /// Subscribes this meter to each listed control and adjusts formDeviceSize by control type.
        /// Track bars, scroll bars and RTControlTrackBar route ValueChanged to
        /// trackBar_ValueChanged; Button and RadioButton route Click to button_Click. Calling it a
        /// second time would add a second subscription for every control.
        /// </summary>
        private void InstallEventHandlers()
        {
            // Starting value only; the loop overwrites it for each control.
            int controlType = (int)RTFormControl.FORM_CONTROL_SIMPLE;
            // Constructors call this while internalAction still has its initializer value true.
            // Changing InternalAction later does not add or remove subscriptions.
            if (internalAction)
            {
                int n = formControlList.Count;
                for (int i = 0; i < n; i++)
                {
                    // Uses the wrapped Windows Forms control, not the RTFormControl wrapper,
                    // because the events and the type lookup work on the control itself.
                    Control cntrl = ((RTFormControl)formControlList[i]).FormControl;

                    // The returned type code selects which event to subscribe to and which cast is
                    // valid for this control.
                    controlType = RTFormControl.GetControlType(cntrl);

                    // In forced mode formDeviceSize keeps its earlier value. Only the vertical
                    // track bar branches below change it.
                    if (controlSizeMode == FORM_CONTROL_SIZE_MODE_MIN_RECOMMENDED)
                        formDeviceSize = recommendedMinimumSizes[RTFormControl.GetControlIndexValue(cntrl)];

                    // TrackBar and RTControlTrackBar get the same handler as the scroll bars, so
                    // every value change ends in trackBar_ValueChanged.
                    if (controlType == RTFormControl.FORM_CONTROL_TRACKBAR)
                    {
                        TrackBar trckbar = (TrackBar)cntrl;
                        ((TrackBar)cntrl).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                        // The swap is applied in every size mode, not only MIN_RECOMMENDED.
                        if (trckbar.Orientation == Orientation.Vertical)
                        {
                            // Transposes the table row for a vertical track bar: width gets the
                            // row height and height gets the row width, so a 100 x 42 row becomes
                            // 42 x 100.
                            formDeviceSize.SetSize(recommendedMinimumSizes[RTFormControl.GetControlIndexValue(cntrl)].Height, recommendedMinimumSizes[RTFormControl.GetControlIndexValue(cntrl)].Width);
                        }
                    }
                    else if (controlType == RTFormControl.FORM_CONTROL_VERTSCROLLBAR)
                        ((VScrollBar)cntrl).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                    else if (controlType == RTFormControl.FORM_CONTROL_HORZSCROLLBAR)
                        ((HScrollBar)cntrl).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                    else if (controlType == RTFormControl.FORM_CONTROL_BUTTON)
                        ((Button)cntrl).Click += new System.EventHandler(button_Click);
                    else if (controlType == RTFormControl.FORM_CONTROL_RADIOBUTTON)
                        ((RadioButton)cntrl).Click += new System.EventHandler(button_Click);
                    else if (controlType == RTFormControl.FORM_CONTROL_RT_TRACKBAR)
                    {
                        // Same handling as TrackBar: subscribe to ValueChanged and swap the table
                        // size when the bar is vertical.
                        RTControlTrackBar trckbar = (RTControlTrackBar)cntrl;
                        ((RTControlTrackBar)cntrl).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                        if (trckbar.Orientation == Orientation.Vertical)
                        {
                            // Same transposition as the TrackBar case: the table row's height
                            // becomes the width and its width becomes the height.
                            formDeviceSize.SetSize(recommendedMinimumSizes[RTFormControl.GetControlIndexValue(cntrl)].Height, recommendedMinimumSizes[RTFormControl.GetControlIndexValue(cntrl)].Width);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Initializes instance of RTFormControlPanelMeter without form controls.
        /// </summary>
        /// <param name="transform">Coordinate transform that panel meter will use.</param>
        public RTFormControlPanelMeter(PhysicalCoordinates transform) :
            base()
        {
            // No controls are attached here, so no handlers are installed, and DrawRTPanelMeter
            // returns at once until FormControlList is given entries.
            InitDefaults();
            // Sets only the coordinate transform; chart attributes keep their defaults.
            this.SetChartObjScale(transform);
        }

        /// <summary>
        /// Initializes instance of RTFormControlPanelMeter from a single form control.
        /// </summary>
        /// <param name="transform">Coordinate transform that panel meter will use.</param>
        /// <param name="formcontrol">Form control that the panel meter will measure and display</param>
        /// <param name="attrib">Chart attributes of the panel meter.</param>
        public RTFormControlPanelMeter(PhysicalCoordinates transform,
                                     Control formcontrol,
                                     ChartAttribute attrib) :
            base()
        {
            // The wrapper shares this meter's transform and attributes, and becomes channel 0.
            RTFormControl rtfc = new RTFormControl(transform, formcontrol, attrib);
            formControlList.Add(rtfc); // Add to array of controls
            // InitDefaults runs after the list is filled; it does not touch formControlList.
            InitDefaults();
            // Must follow the list insertion, because InstallEventHandlers only subscribes
            // controls already present in formControlList.
            this.InstallEventHandlers();
            this.SetChartObjScale(transform);
            // Attributes are applied last, after the defaults, so they win over anything
            // InitDefaults set.
            this.SetChartObjAttributes(attrib);
        }

        /// <summary>
        /// Initializes instance of RTFormControlPanelMeter from a single form control.
        /// </summary>
        /// <param name="transform">Coordinate transform that panel meter will use.</param>
        /// <param name="datasource">Data source for panel meter operation. Needed to designate the number of indicators</param>
        /// <param name="formcontrol">Form control that the panel meter will measure and display</param>
        /// <param name="attrib">Chart attributes of the panel meter.</param>
        public RTFormControlPanelMeter(PhysicalCoordinates transform, RTProcessVar datasource,
                                     Control formcontrol,
                                     ChartAttribute attrib) :
            base()
        {
            InitRTPanelMeter(datasource, attrib);   // Init the number of indicators from the data source. This must be set before you install the event handlers

            // The control is wrapped after InitRTPanelMeter, and this overload does not call
            // SetChartObjAttributes afterwards. attrib reaches the meter only through
            // InitRTPanelMeter and the wrapper.
            RTFormControl rtfc = new RTFormControl(transform, formcontrol, attrib);
            formControlList.Add(rtfc); // Add to array of controls

            // Runs after InitRTPanelMeter, so its defaults, such as the user-location position,
            // replace any matching values that call set.
            InitDefaults();
            this.InstallEventHandlers();
            this.SetChartObjScale(transform);
        }
        /// <summary>
        /// Initializes instance of RTFormControlPanelMeter from an array of form controls.
        /// </summary>
        /// <param name="transform">Coordinate transform that panel meter will use.</param>
        /// <param name="formcontrolarray">Array of form controls that the panel meter will measure and display</param>
        /// <param name="attrib">Chart attributes of the panel meter.</param>
        public RTFormControlPanelMeter(PhysicalCoordinates transform,
                                     ArrayList formcontrolarray,
                                     ChartAttribute attrib) :
            base()
        {
            // A null list throws here. Each element must be a Control, otherwise the cast below
            // throws InvalidCastException.
            int n = formcontrolarray.Count;

            // List order sets channel order: element i becomes the control drawn for
            // PanelMeterChannel i and is matched to process variable i through FindControlIndex.
            for (int i = 0; i < n; i++)
            {
                RTFormControl rtfc = new RTFormControl(transform, (Control)formcontrolarray[i], attrib);
                formControlList.Add(rtfc); // Add to array of controls
            }
            // As in the other constructors: defaults first, then handlers for every wrapped
            // control, then the transform and attributes.
            InitDefaults();
            this.InstallEventHandlers();
            this.SetChartObjScale(transform);
            this.SetChartObjAttributes(attrib);
        }
        /// <summary>
        /// CalcValueFrameMinWidth() Protected class method
        /// Calculated the "width" of the indicator. This doesn't make any sense here, but we need to include
        /// a redundant function to conform to the PanelMeter parent class
        /// 
        /// Doesn't make sense, but required for backward compatibility. 
        /// </summary>
        protected double CalcValueFrameMinWidth(System.Drawing.Graphics g2,
                                                        double minvalue,
                                                        double maxvalue)
        {

            // The result is 100, or less for a vertical bar when the graph width per channel is
            // smaller.
            double minbarwidth = 100.0;
            double maxbarwidth = 200.0;

            // For a vertical bar the limit is the graph width divided by the channel count. With a
            // width of 600 and 4 channels that is 150, so the result stays 100; with 8 channels it
            // is 75, which becomes the result.
            if (BarOrient == ChartObj.VERT_DIR)
                maxbarwidth = ChartObjScale.GetGraphRect().GetWidth() / Math.Max(1, numChannels);
            // For horizontal bars maxbarwidth stays 200, so the result is 100.
            return Math.Min(minbarwidth, maxbarwidth);

        }

        /// <summary>
        /// CalcFormControlPosition: Protected class method
        /// Calculates the location of the form control and the panel meter rectangle.
        /// </summary>
        protected void CalcFormControlPosition(System.Drawing.Graphics g2, Point2D datapointpos,
                                            Rectangle2D barrect,
                                            Dimension controlsize)
        {

            // The data point is read only by the PositionDefault, DataValue, DataEdge and
            // DataCenter branches, where it is compared against the fill base value.
            double xpos = datapointpos.GetX();
            double ypos = datapointpos.GetY();
            double ximageoffset = 0.0;
            double yimageoffset = 0.0;
            // Both boxes start as unit rectangles. boundingbox is replaced only for the Reference
            // positions when a reference object supplies a rectangle.
            Rectangle2D controlBoundbox = new Rectangle2D(0.0, 0.0, 1.0, 1.0);
            Rectangle2D boundingbox = new Rectangle2D(0.0, 0.0, 1.0, 1.0);


            // Gap scaled by the resize multiplier: a multiplier of 2 gives 6 device units.
            double xspacing = PANEL_METER_XSPACING * ResizeMultiplier;


            // Extra offset in device units chosen by each position case. It is added to the nudge
            // after the switch, so each case sets only the side and sign of the gap.
            Dimension zerosize = new Dimension(0.0, 0.0);
            // The control size passed in is in device units; it is converted below.
            Dimension indicatorsize = controlsize;


            // Without a plot object, positions outside the switch's named cases behave as for a
            // vertical bar with a fill base of 0.
            int barorient = ChartObj.VERT_DIR;
            double fillbase = 0.0;
            if (rtPlotObj != null)
            {
                barorient = rtPlotObj.GetBarOrient();
                fillbase = rtPlotObj.GetFillBaseValue();
            }

            // Only the four Reference positions read a reference box. A panel meter reference
            // takes precedence over a chart text reference; with neither, the unit rectangle
            // stays.
            if ((panelMeterPosition == PositionReferenceTop ||
                panelMeterPosition == PositionReferenceBottom ||
                panelMeterPosition == PositionReferenceRight ||
                panelMeterPosition == PositionReferenceLeft))
            {
                if (panelMeterPositionReference != null)
                {

                    if (panelMeterPositionReference.PanelMeterRectangle != null)
                    {
                        boundingbox = panelMeterPositionReference.PanelMeterRectangle;
                    }
                }
                else if ((chartTextPositionReference != null))
                {
                    if (chartTextPositionReference.BoundingBox != null)
                    {
                        boundingbox = chartTextPositionReference.BoundingBoxRect;
                    }
                }

            }
            //  Convert device dimension of the control to chart dimension
            Dimension externaldevicedim = ChartObjScale.ConvertDimension(ChartObj.PHYS_POS, indicatorsize, ChartObj.DEV_POS);
            // The control size in physical units. Subtracting half of it from a midpoint centers
            // the control on that point.
            double controlwidth = externaldevicedim.Width;
            double controlheight = externaldevicedim.Height;
            // The reference box is in device units and is converted to physical units inside the
            // Reference cases.
            controlBoundbox.SetFrame(boundingbox);
            // Each case sets the control origin in physical coordinates, and most of them also set
            // the gap in zerosize. The origin is adjusted by the nudge and gap, and is converted
            // to device units, after the switch.
            switch (this.panelMeterPosition)
            {


                // The current physical location is used as is; barrect and the control size play
                // no part here.
                case PositionUserLocation:
                    {
                        Point2D pos = GetLocation(ChartObj.PHYS_POS);
                        ximageoffset = pos.X;
                        yimageoffset = pos.Y;

                        break;
                    }

                // Centers the control in barrect. With x = 10, width = 20 and a control width of
                // 4, the result is 10 + 10 - 2 = 18.
                case PositionPanelCenter:
                    {
                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = barrect.GetY() + barrect.GetHeight() / 2.0 - controlheight / 2.0;

                        break;
                    }

                // Centered horizontally on the bar, with y at the bar's Y value and no gap.
                case PositionRectOutsideTop:
                    {
                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0; ;
                        yimageoffset = barrect.GetY();
                        break;
                    }
                // Centered horizontally, with y at the bar's Y plus its height and no gap.
                case PositionRectOutsideBottom:
                    {
                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = barrect.GetY() + barrect.GetHeight();

                        break;
                    }


                // x at the bar's left edge and y at its vertical midpoint; the control is not
                // shifted to center it on that point.
                case PositionAnchorLeft:
                    {
                        ximageoffset = barrect.GetX();
                        yimageoffset = barrect.GetY() + barrect.GetHeight() / 2.0;

                        break;
                    }

                // x at the bar's right edge and y at its vertical midpoint, with no centering
                // shift.
                case PositionAnchorRight:
                    {
                        ximageoffset = barrect.GetX() + barrect.GetWidth();
                        yimageoffset = barrect.GetY() + barrect.GetHeight() / 2.0;

                        break;
                    }

                // Horizontally centered, while y is the bar's midpoint without subtracting half
                // the control height.
                case PositionAnchorCenter:
                    {
                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = barrect.GetY() + barrect.GetHeight() / 2.0;
                        break;
                    }

                // Same point as PositionRectOutsideTop; only the positive vertical gap differs.
                case PositionRectInsideTop:
                    {
                        zerosize.SetSize(0, xspacing);

                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0; ;
                        yimageoffset = barrect.GetY();
                        break;
                    }


                // Same point as PositionRectOutsideTop, with no gap.
                case PositionAnchorTop:
                    {
                        zerosize.SetSize(0, 0);

                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0; ;
                        yimageoffset = barrect.GetY();
                        break;
                    }

                // Identical to PositionAnchorTop: same point and no gap.
                case PositionRectOnTop:
                    {
                        zerosize.SetSize(0, 0);

                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0; ;
                        yimageoffset = barrect.GetY();
                        break;
                    }




                // Same point as PositionRectOutsideBottom, with a negative vertical gap.
                case PositionRectInsideBottom:
                    {
                        zerosize.SetSize(0, -xspacing);
                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = barrect.GetY() + barrect.GetHeight();

                        break;
                    }

                // Same point as PositionRectInsideBottom, but with a positive gap.
                case PositionRectOnBottom:
                    {
                        zerosize.SetSize(0, xspacing);
                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = barrect.GetY() + barrect.GetHeight();

                        break;
                    }

                // Same point as the other bottom cases, with no gap.
                case PositionAnchorBottom:
                    {
                        ximageoffset = barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = barrect.GetY() + barrect.GetHeight();

                        break;
                    }
                // Converts the device reference box to physical units and centers the control over
                // it, at the box's Y value.
                case PositionReferenceTop:
                    {
                        zerosize.SetSize(0, xspacing);

                        controlBoundbox = ChartObjScale.ConvertRect(ChartObj.PHYS_POS,
                                                                 controlBoundbox,
                                                                 ChartObj.DEV_POS);
                        ximageoffset = controlBoundbox.GetX() + controlBoundbox.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = controlBoundbox.GetY();

                        break;

                    }
                // After conversion, y is the box's Y plus its height minus the control height, so
                // one edge of the control lines up with the far edge of the box.
                case PositionReferenceBottom:
                    {
                        zerosize.SetSize(0, -xspacing);
                        controlBoundbox = ChartObjScale.ConvertRect(ChartObj.PHYS_POS,
                                                                 controlBoundbox,
                                                                 ChartObj.DEV_POS);

                        ximageoffset = controlBoundbox.GetX() + controlBoundbox.GetWidth() / 2.0 - controlwidth / 2.0;
                        yimageoffset = controlBoundbox.GetY() + controlBoundbox.GetHeight() - controlheight;

                        break;
                    }


                // x at the right edge of the reference box and y at its Y plus its height, with a
                // positive horizontal gap.
                case PositionReferenceRight:
                    {
                        zerosize.SetSize(xspacing, 0);

                        controlBoundbox = ChartObjScale.ConvertRect(ChartObj.PHYS_POS,
                                                                 controlBoundbox,
                                                                 ChartObj.DEV_POS);
                        ximageoffset = controlBoundbox.GetX() + controlBoundbox.GetWidth();
                        yimageoffset = controlBoundbox.GetY() + controlBoundbox.GetHeight();

                        break;
                    }

                // x is the box's left edge minus the control width, so the control ends at that
                // edge; the gap is negative.
                case PositionReferenceLeft:
                    {
                        zerosize.SetSize(-xspacing, 0);
                        controlBoundbox = ChartObjScale.ConvertRect(ChartObj.PHYS_POS,
                                                                 controlBoundbox,
                                                                 ChartObj.DEV_POS);

                        ximageoffset = controlBoundbox.GetX() - controlwidth;
                        yimageoffset = controlBoundbox.GetY() + controlBoundbox.GetHeight();

                        break;
                    }
                // Centered across the scale's X range at the scale's start Y. With a scale X range
                // of 0 to 10 and a control width of 2, x = 0 + 5 - 1 = 4.
                case PositionScaleTop:
                    {

                        zerosize.SetSize(0, xspacing);
                        ximageoffset = (this.ChartObjScale.GetScaleStartX() +
                                    (this.ChartObjScale.GetScaleStopX() - ChartObjScale.GetScaleStartX()) / 2.0 - controlwidth / 2.0);
                        yimageoffset = this.ChartObjScale.GetScaleStartY();
                        break;
                    }

                // Same horizontal centering as PositionScaleTop, but at the scale's stop Y with a
                // negative gap.
                case PositionScaleBottom:
                    {

                        zerosize.SetSize(0, -xspacing);
                        ximageoffset = (this.ChartObjScale.GetScaleStartX() +
                                    (this.ChartObjScale.GetScaleStopX() - ChartObjScale.GetScaleStartX()) / 2.0 - controlwidth / 2.0);
                        yimageoffset = this.ChartObjScale.GetScaleStopY();
                        break;

                    }
                // The control ends at the scale's start X, and y is the midpoint of the scale's Y
                // range without a half-height shift.
                case PositionScaleLeft:
                    {
                        zerosize.SetSize(-xspacing, 0);
                        ximageoffset = (this.ChartObjScale.GetScaleStartX() - controlwidth);
                        yimageoffset = (this.ChartObjScale.GetScaleStartY() +
                                    (this.ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0);

                    }
                    break;
                // x starts at the scale's stop X, at the vertical midpoint of the scale, with a
                // positive gap.
                case PositionScaleRight:
                    {
                        zerosize.SetSize(xspacing, 0);
                        ximageoffset = (this.ChartObjScale.GetScaleStopX());
                        yimageoffset = (this.ChartObjScale.GetScaleStartY() +
                                    (this.ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0);
                        break;
                    }
                // Uses the world range instead of the scale range: centered between the world X
                // limits at WorldY2.
                case PositionScreenTop:
                    {
                        zerosize.SetSize(0, xspacing);
                        ximageoffset = (this.ChartObjScale.GetWorldX1() + (this.ChartObjScale.GetWorldX2() - ChartObjScale.GetWorldX1()) / 2.0 - controlwidth / 2.0);
                        yimageoffset = this.ChartObjScale.GetWorldY2();

                    }
                    break;
                // Same centering across the world X range, at WorldY1 with a negative gap.
                case PositionScreenBottom:
                    {
                        zerosize.SetSize(0, -xspacing);
                        ximageoffset = (this.ChartObjScale.GetWorldX1() + (this.ChartObjScale.GetWorldX2() - ChartObjScale.GetWorldX1()) / 2.0 - controlwidth / 2.0);
                        yimageoffset = this.ChartObjScale.GetWorldY1();

                    }
                    break;

                // Here, unlike the scale cases, y is centered by subtracting half the control
                // height; x is WorldX1.
                case PositionScreenLeft:
                    {

                        zerosize.SetSize(xspacing, 0);
                        yimageoffset = (this.ChartObjScale.GetWorldY1() + (this.ChartObjScale.GetWorldY2() - ChartObjScale.GetWorldY1()) / 2.0 - controlheight / 2.0);
                        ximageoffset = (this.ChartObjScale.GetWorldX1());

                    }
                    break;
                // Mirrors PositionScreenLeft at WorldX2, with a negative horizontal gap.
                case PositionScreenRight:
                    {
                        zerosize.SetSize(-xspacing, 0);
                        yimageoffset = (this.ChartObjScale.GetWorldY1() + (this.ChartObjScale.GetWorldY2() - ChartObjScale.GetWorldY1()) / 2.0 - controlheight / 2.0);
                        ximageoffset = (this.ChartObjScale.GetWorldX2());

                    }
                    break;


                // All remaining positions depend on the bar orientation read from the plot object,
                // or on VERT_DIR when there is none.
                default:
                    {
                        // Vertical bar: positions are taken along the Y scale, and the control is
                        // centered horizontally on barrect.
                        if (barorient == ChartObj.VERT_DIR)
                        {
                            switch (this.panelMeterPosition)
                            {
                                // Centered on the bar horizontally and placed at the midpoint of
                                // the scale's Y range.
                                case PositionBarCenter:
                                    {
                                        zerosize.SetSize(0, 0);
                                        ximageoffset = (barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0);
                                        yimageoffset = (this.ChartObjScale.GetScaleStartY() +
                                                    (this.ChartObjScale.GetScaleStopY() - ChartObjScale.GetScaleStartY()) / 2.0);

                                    }
                                    break;

                                // At the scale's start Y. The Outside and Inside variants differ
                                // only in the sign of the vertical gap, and the Min and Max pairs
                                // use opposite signs.
                                case PositionMinOutside:
                                    {
                                        zerosize.SetSize(0, xspacing);
                                        ximageoffset = (barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0);
                                        yimageoffset = (this.ChartObjScale.GetScaleStartY());
                                    }
                                    break;
                                // Same point as PositionMinOutside, with the opposite gap sign.
                                case PositionMinInside:
                                    {
                                        zerosize.SetSize(0, -xspacing);
                                        ximageoffset = (barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0);
                                        yimageoffset = (this.ChartObjScale.GetScaleStartY());
                                    }
                                    break;

                                // At the scale's stop Y with a negative gap; PositionMaxInside
                                // below uses a positive one.
                                case PositionMaxOutside:
                                    {
                                        zerosize.SetSize(0, -xspacing);
                                        ximageoffset = (barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0);
                                        yimageoffset = (this.ChartObjScale.GetScaleStopY());
                                    }
                                    break;
                                // Same point as PositionMaxOutside, with a positive gap.
                                case PositionMaxInside:
                                    {
                                        zerosize.SetSize(0, xspacing);
                                        ximageoffset = (barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0);
                                        yimageoffset = (this.ChartObjScale.GetScaleStopY());
                                    }
                                    break;

                                // Data-driven positions: the first branch is taken for
                                // PositionDefault or DataEdge when the data y is below the fill
                                // base, and for DataValue or DataCenter when it is at or above the
                                // fill base. Any other position ends in the else branch. For
                                // example, y = 5, fill base 0 and PositionDataValue take the first
                                // branch.
                                default:
                                    {
                                        if (((ypos < fillbase) && (panelMeterPosition == PositionDefault)) ||
                                           ((ypos >= fillbase) && (panelMeterPosition == PositionDataValue)) ||

                                           ((ypos < fillbase) && (panelMeterPosition == PositionDataEdge)) ||
                                           ((ypos >= fillbase) && (panelMeterPosition == PositionDataCenter)))
                                        {
                                            // An inverted Y axis flips the sign of the gap, so the
                                            // gap keeps the same direction on screen.
                                            if (ChartObjScale.ScaleInverted(ChartObj.Y_AXIS) != false)
                                                zerosize.SetSize(0, -xspacing);
                                            else
                                                zerosize.SetSize(0, xspacing);
                                            ximageoffset = (barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0);


                                            // DataEdge and DataCenter put the control at barrect's
                                            // Y, while the other positions use barrect's Y plus
                                            // its height. The two branches differ only in the gap
                                            // sign.
                                            if ((panelMeterPosition == PositionDataEdge) ||
                                                 (panelMeterPosition == PositionDataCenter))
                                                yimageoffset = (barrect.GetY());
                                            else
                                                yimageoffset = (barrect.GetY() + barrect.GetHeight());


                                        }
                                        else
                                        {
                                            // The gap signs are the reverse of the first branch,
                                            // for the same axis inversion.
                                            if (ChartObjScale.ScaleInverted(ChartObj.Y_AXIS) != false)
                                                zerosize.SetSize(0, xspacing);
                                            else
                                                zerosize.SetSize(0, -xspacing);

                                            if ((panelMeterPosition == PositionDataEdge) ||
                                                    (panelMeterPosition == PositionDataCenter))
                                                yimageoffset = (barrect.GetY());
                                            else
                                                yimageoffset = (barrect.GetY() + barrect.GetHeight());
                                        }

                                        // Gives the else branch the same horizontal centering that
                                        // the first branch already set.
                                        ximageoffset = (barrect.GetX() + barrect.GetWidth() / 2.0 - controlwidth / 2.0);

                                    }
                                    break;

                            }
                        }
                        else
                        { // horizontal bar

                            // Horizontal bar: positions are taken along the X scale, and y is the
                            // vertical midpoint of barrect.
                            switch (this.panelMeterPosition)
                            {

                                // Centered across the scale's X range, at the bar's vertical
                                // midpoint, with no gap.
                                case PositionBarCenter:
                                    {
                                        zerosize.SetSize(0, 0);
                                        ximageoffset = (this.ChartObjScale.GetScaleStartX() +
                                                    (this.ChartObjScale.GetScaleStopX() - ChartObjScale.GetScaleStartX()) / 2.0 - controlwidth / 2.0);
                                        yimageoffset = (barrect.GetY() + barrect.GetHeight() / 2.0);

                                    }
                                    break;
                                // The control ends at the scale's start X, outside the scale, with
                                // a negative gap.
                                case PositionMinOutside:
                                    {
                                        zerosize.SetSize(-xspacing, 0);
                                        ximageoffset = (this.ChartObjScale.GetScaleStartX() - controlwidth);
                                        yimageoffset = (barrect.GetY() + barrect.GetHeight() / 2.0);
                                    }
                                    break;
                                // The control starts at the scale's start X, inside the scale,
                                // with a positive gap.
                                case PositionMinInside:
                                    {
                                        zerosize.SetSize(xspacing, 0);
                                        ximageoffset = (this.ChartObjScale.GetScaleStartX());
                                        yimageoffset = (barrect.GetY() + barrect.GetHeight() / 2.0);
                                    }
                                    break;
                                // The control starts at the scale's stop X, outside the scale,
                                // with a positive gap.
                                case PositionMaxOutside:
                                    {
                                        zerosize.SetSize(xspacing, 0);
                                        ximageoffset = (this.ChartObjScale.GetScaleStopX());
                                        yimageoffset = (barrect.GetY() + barrect.GetHeight() / 2.0);
                                    }
                                    break;

                                // The control ends at the scale's stop X, inside the scale, with a
                                // negative gap.
                                case PositionMaxInside:
                                    {
                                        zerosize.SetSize(-xspacing, 0);
                                        ximageoffset = (this.ChartObjScale.GetScaleStopX() - controlwidth);
                                        yimageoffset = (barrect.GetY() + barrect.GetHeight() / 2.0);
                                    }
                                    break;

                                // The same four-way test as for vertical bars, but on the data x
                                // value. Here the gap signs are the reverse of the vertical case
                                // and flip again when the X axis is inverted.
                                default:
                                    {
                                        if (((xpos < fillbase) && (panelMeterPosition == PositionDefault)) ||
                                            ((xpos >= fillbase) && (panelMeterPosition == PositionDataValue)) ||

                                            ((xpos < fillbase) && (panelMeterPosition == PositionDataEdge)) ||
                                            ((xpos >= fillbase) && (panelMeterPosition == PositionDataCenter)))
                                        {
                                            if (ChartObjScale.ScaleInverted(ChartObj.X_AXIS) != false)
                                                zerosize.SetSize(xspacing, 0);
                                            else
                                                zerosize.SetSize(-xspacing, 0);

                                            // DataEdge and DataCenter use barrect's left X, while
                                            // the others use its right edge. The half-width shift
                                            // below then centers the control on that edge.
                                            if ((panelMeterPosition == PositionDataEdge) ||
                                                 (panelMeterPosition == PositionDataCenter))
                                                ximageoffset = (barrect.GetX());
                                            else
                                                ximageoffset = (barrect.GetX() + barrect.GetWidth());

                                        }
                                        else
                                        {
                                            if (ChartObjScale.ScaleInverted(ChartObj.X_AXIS) != false)
                                                zerosize.SetSize(-xspacing, 0);
                                            else
                                                zerosize.SetSize(xspacing, 0);

                                            // Same edge choice as in the first branch; only the
                                            // gap sign differs.
                                            if ((panelMeterPosition == PositionDataEdge) ||
                                                    (panelMeterPosition == PositionDataCenter))
                                                ximageoffset = (barrect.GetX());
                                            else
                                                ximageoffset = (barrect.GetX() + barrect.GetWidth());
                                        }

                                        // Centers the control on the chosen edge for both
                                        // branches, e.g. an edge at 12 and a control width of 4
                                        // give x = 10.
                                        ximageoffset = ximageoffset - controlwidth / 2.0;
                                        yimageoffset = (barrect.GetY() + barrect.GetHeight() / 2.0);

                                    }
                                    break;
                            }
                        }
                    }
                    break;
            }
            //  Convert nudge offset from device to chart coordinates
            Dimension nudgesize = new Dimension(ResizeMultiplier * panelMeterNudge.X + zerosize.Width, ResizeMultiplier * (panelMeterNudge.Y) + zerosize.Height);
            // Nudge and gap are in device units: the nudge is scaled by the resize multiplier and
            // the case gap is added. With a nudge of (2, 0), a multiplier of 1.5 and a gap of (0,
            // 4.5), the sum is (3, 4.5), which is then converted to physical units.
            Dimension convertednudgesize = ChartObjScale.ConvertDimension(ChartObj.PHYS_POS, nudgesize, ChartObj.DEV_POS);

            // The panel rectangle size comes from barrect, not from the control size; the control
            // size affects only the position.
            Dimension originalsize = new Dimension(barrect.Width, barrect.Height);
            // Physical bar size converted to device units, the units of panelMeterRectangle.
            Dimension convertedbarsize = ChartObjScale.ConvertDimension(ChartObj.DEV_POS, originalsize, ChartObj.PHYS_POS);
            double border = LineWidth;

            // The Y axis in physical chart coordinates points opposite to device Y, so the
            // converted height comes back with the wrong sign. Flipping it lets the rectangle
            // below start at convertedpos.Y minus a positive height.
            convertedbarsize.Height = -convertedbarsize.Height;     // negative, because physical Y axis is upside down

            // Applied after the switch, so every position case, including the user location, gets
            // the nudge and the case gap.
            ximageoffset += convertednudgesize.Width;
            yimageoffset += convertednudgesize.Height;

            Point2D newpos = new Point2D(ximageoffset, yimageoffset);
            // Device coordinates of the final point. They become the corner of
            // panelMeterRectangle, whose top is this Y minus the flipped height.
            Point2D convertedpos = ChartObjScale.ConvertCoord(ChartObj.DEV_POS, newpos, ChartObj.PHYS_POS);


            // Stores the physical position; DrawRTPanelMeter reads it back in device units to
            // place the control. The panel rectangle is then rebuilt in device units.
            SetLocation(newpos, ChartObj.PHYS_POS);

            // Set the location of the panel meter, just because you can.


            panelMeterRectangle = new Rectangle2D(convertedpos.X,
                                                     convertedpos.Y - convertedbarsize.Height,
                                                    convertedbarsize.Width, convertedbarsize.Height);
        }
        /// <summary>
        /// Positions, sizes and draws the form control of the current channel, then updates the panel meter.
        /// </summary>
        /// <param name="g2"></param>
        /// <param name="path"></param>

        public override void DrawRTPanelMeter(System.Drawing.Graphics g2, System.Drawing.Drawing2D.GraphicsPath path)
        {
            // The channel picks one control from formControlList, so each channel draws only its
            // own control.
            int channel = this.PanelMeterChannel;
            RTFormControl formControl = null;


            // Out-of-range channels, including any channel while the list is empty, return without
            // drawing anything.
            if (channel >= formControlList.Count)
                return;
            // The list holds RTFormControl wrappers, so the cast matches what the constructors
            // add.
            formControl = (RTFormControl)formControlList[channel];


            // The control goes into the plot object's component when there is one, otherwise into
            // this meter's component.
            if (rtPlotObj != null)
            {
                formControl.SetChartObjComponent(rtPlotObj.ChartObjComponent);
            }
            else
            {
                formControl.SetChartObjComponent(ChartObjComponent);
            }
            double border = this.LineWidth;

            // Passed to CalcFormControlPosition, where only the data-driven positions compare it
            // with the fill base.
            Point2D datapointpos = new Point2D();
            Dimension pvmdims = ChartObjScale.ConvertDimension(ChartObj.PHYS_POS, formControl.Frame3D.FrameSize,
                                                              PositionType);
            // Physical location used as the corner of IndicatorRect, the bar rectangle for
            // positioning.
            Point2D chartobjpos = GetLocation(ChartObj.PHYS_POS);

            //  Calc stuff that doesn't need the graph object - bar center etc.
            if (formControl != null)
                formControl.SetResizeMultiplier(this.ResizeMultiplier);

            // The indicator rectangle combines the current location with formControlSize; its
            // size, converted to device units, becomes the panelMeterRectangle size.
            IndicatorRect = new Rectangle2D(chartobjpos.X, chartobjpos.Y, formControlSize.Width, formControlSize.Height);

            // First pass: centers with formDeviceSize and fills panelMeterRectangle from the
            // IndicatorRect size.
            Dimension controlsize = formDeviceSize;
            CalcFormControlPosition(g2, datapointpos,
                        IndicatorRect, controlsize);


            // Second pass: repeats the placement using the panel rectangle size as the control
            // size, so the centering offsets match the size the control gets in forced mode.
            controlsize.SetSize(this.panelMeterRectangle.Width, this.panelMeterRectangle.Height);
            CalcFormControlPosition(g2, datapointpos,
                        IndicatorRect, controlsize);



            // Device position of the meter. Moving it up by the control height puts the control's
            // top edge where panelMeterRectangle starts.
            Point2D cpos = this.GetLocation(ChartObj.DEV_POS);

            cpos.Y -= controlsize.Height;


            // The size mode is applied after cpos is computed, so the vertical offset always uses
            // the panel rectangle height from the second pass.
            int controlType = RTFormControl.GetControlType(formControl.FormControl);
            if (controlSizeMode == FORM_CONTROL_SIZE_MODE_MIN_RECOMMENDED)
            {
                // In this mode the control takes its table row, whatever the panel rectangle size
                // is.
                formControl.ControlSize = recommendedMinimumSizes[RTFormControl.GetControlIndexValue(formControl.FormControl)];
            }
            else if (controlSizeMode == FORM_CONTROL_SIZE_MODE_FORCED_SIZE)
            {
                // Need to set autoresize false or else setting height and width doesn't work
                if (controlType == RTFormControl.FORM_CONTROL_TRACKBAR)
                {
                    ((TrackBar)formControl.FormControl).AutoSize = false;
                }
                else if (controlType == RTFormControl.FORM_CONTROL_RT_TRACKBAR)
                {
                    ((RTControlTrackBar)formControl.FormControl).AutoSize = false;
                }
                // The control takes exactly the device size of the panel rectangle.
                formControl.ControlSize = new Dimension(this.panelMeterRectangle.Width, this.panelMeterRectangle.Height);
            }
            else
            {
                // In pixel mode the rectangle follows the control's own size, reversing the
                // direction used by the other modes.
                panelMeterRectangle.Width = formControl.ControlSize.Width;
                panelMeterRectangle.Height = formControl.ControlSize.Height;
            }
            // Places the control at the device point computed above; the size set just before
            // applies from this point.
            formControl.SetLocation(cpos, ChartObj.DEV_POS);

            formControl.Frame3DEnable = frame3DEnable;  // User can control whether the 3D frame is visible or not
            formControl.Draw(g2);               // Draw the control

            formControl.FormControl.Visible = true;   // Now make control visible

            // Runs on every draw while internalAction is true, copying the control's current value
            // into its process variable and drawing the indicator strings with this graphics
            // object.
            if (internalAction)
                this.UpdatePanelMeter(g2, formControl.FormControl);

        }

        /// <summary>
        /// Draw method for RTFormControl
        /// </summary>
        public override void Draw(Graphics g2)
        {

            // A disabled object draws nothing, and the control's visibility is left unchanged.
            if (GetChartObjEnable() != ChartObj.ON)
                return;

            // ErrorCheck here returns 0, so this return is not taken.
            if (ErrorCheck(0) != 0)
                return;

            // PrePlot runs before positioning so that the drawing state is ready for
            // DrawRTPanelMeter.
            this.PrePlot(g2);

            DrawRTPanelMeter(g2, this.ThePath);

        }
        /// <summary>
        /// Assigning a new list does not subscribe handlers to its controls or add them to the
        /// container; only the constructors and AddInternalObjects do that.
        /// </summary>
        public ArrayList FormControlList
        {
            get { return formControlList; }
            set { formControlList = value; }
        }
        /// <summary>
        /// Size, in physical units, of IndicatorRect, the bar rectangle from which the panel
        /// rectangle and, in forced mode, the control size are derived.
        /// </summary>
        public Dimension FormControlSize
        {
            get { return formControlSize; }
            set { formControlSize = value; }
        }


        /// <summary>
        /// Pushes the value of one control into its process variable and draws the indicator
        /// strings for it. The control index found by FindControlIndex selects both the process
        /// variable and the wrapper. The bar orientation is set from the control's orientation
        /// before drawing.
        /// </summary>
        private void UpdatePanelMeter(System.Drawing.Graphics g2, Control cntrl)
        {

            System.Drawing.Graphics localg2 = null;


            // A type code of FORM_CONTROL_SIMPLE skips all of the work below.
            int controlType = RTFormControl.GetControlType(cntrl);
            System.Drawing.Rectangle controlRect = new System.Drawing.Rectangle();
            // Buttons, and radio buttons, keep this empty box because no branch below sets one,
            // yet strings are still drawn with it.
            Rectangle2D controlBoundbox = new Rectangle2D();


            if (controlType != RTFormControl.FORM_CONTROL_SIMPLE)
            {
                // The position in formControlList is also the index of the process variable.
                int index = this.FindControlIndex(cntrl);
                RTProcessVar variable = this.GetRTProcessVar(index);
                // Each branch sets BarOrient to match the control so that the indicator strings
                // follow its direction.
                if (controlType == RTFormControl.FORM_CONTROL_TRACKBAR)
                {
                    TrackBar trckbar = (TrackBar)cntrl;
                    // Process the normalized value
                    if (trckbar.Orientation == Orientation.Vertical)
                    {
                        BarOrient = ChartObj.VERT_DIR;
                    }
                    else
                    {
                        BarOrient = ChartObj.HORIZ_DIR;
                    }
                    int n = trckbar.Value;
                    // Bounds are in device pixels; the box is converted to physical units before
                    // drawing.
                    controlRect = trckbar.Bounds;
                    controlBoundbox = new Rectangle2D(controlRect);

                    if (variable != null)
                    {
                        // The integer value of the track bar is widened to double for the process
                        // variable.
                        variable.SetCurrentValue((double)trckbar.Value);
                    }
                }
                else if (controlType == RTFormControl.FORM_CONTROL_HORZSCROLLBAR)
                {
                    HScrollBar sbr = (HScrollBar)cntrl;
                    BarOrient = ChartObj.HORIZ_DIR;
                    int n = sbr.Value;
                    // Same pattern as the track bar, with a fixed horizontal orientation.
                    controlRect = sbr.Bounds;
                    controlBoundbox = new Rectangle2D(controlRect);

                    if (variable != null)
                    {
                        variable.SetCurrentValue((double)sbr.Value);
                    }
                }
                else if (controlType == RTFormControl.FORM_CONTROL_VERTSCROLLBAR)
                {
                    VScrollBar sbr = (VScrollBar)cntrl;
                    BarOrient = ChartObj.VERT_DIR;
                    int n = sbr.Value;
                    // Same pattern, with a fixed vertical orientation.
                    controlRect = sbr.Bounds;
                    controlBoundbox = new Rectangle2D(controlRect);

                    if (variable != null)
                    {
                        variable.SetCurrentValue((double)sbr.Value);
                    }
                }
                else if (controlType == RTFormControl.FORM_CONTROL_RADIOBUTTON)
                {
                    // Radio buttons update no process variable; only their background changes
                    // here.
                    RadioButton btn = (RadioButton)cntrl;
                    System.Drawing.Color controlColor = ((RTFormControl)formControlList[index]).ChartObjAttributes.FillColor;
                    // Checked shows the shadow of the fill color, while unchecked shows the fill
                    // color itself.
                    if (btn.Checked == true)
                        btn.BackColor = RT3DFrame.CalcShadowColor(controlColor);
                    else
                        btn.BackColor = controlColor;
                }
                else if (controlType == RTFormControl.FORM_CONTROL_RT_TRACKBAR)
                {
                    // The RT track bar supplies a double RTValue, and its box comes from the
                    // wrapper's FrameRect instead of the control bounds.
                    RTControlTrackBar trckbar = (RTControlTrackBar)cntrl;
                    RTFormControl cntrl1 = (RTFormControl)this.FormControlList[index];

                    // Process the normalized value
                    if (trckbar.Orientation == Orientation.Vertical)
                    {
                        BarOrient = ChartObj.VERT_DIR;
                    }
                    else
                    {
                        BarOrient = ChartObj.HORIZ_DIR;
                    }
                    double n = trckbar.RTValue;
                    controlBoundbox = new Rectangle2D(cntrl1.FrameRect);

                    if (variable != null)
                    {
                        variable.SetCurrentValue(trckbar.RTValue);
                    }

                }



                // Without a component nothing is drawn, but the process variable has already been
                // updated.
                if (base.ChartObjComponent != null)
                {
                    // A null g2 means no paint is in progress, so a graphics object is created
                    // from the component and disposed after use.
                    if (g2 == null)
                        localg2 = base.ChartObjComponent.CreateGraphics();
                    else
                        localg2 = g2;
                    controlBoundbox = ChartObjScale.ConvertRect(ChartObj.PHYS_POS,
                                                                 controlBoundbox,
                                                                 ChartObj.DEV_POS);

                    // The box has been converted to physical units for this call.
                    DrawRTIndicatorStrings(localg2, index, controlBoundbox);
                    if (g2 == null)
                        localg2.Dispose();

                }
            }
        }


        /// <summary>
        /// Shares the value-copy steps of UpdatePanelMeter but draws no strings. It requests a
        /// repaint of the component instead, so the new value is shown on the next paint.
        /// </summary>
        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            int controlType = RTFormControl.GetControlType(sender);

            Rectangle2D controlBoundbox = new Rectangle2D();

            if (controlType != RTFormControl.FORM_CONTROL_SIMPLE)
            {
                // The index from FindControlIndex selects the process variable.
                int index = this.FindControlIndex((Control)sender);
                RTProcessVar variable = this.GetRTProcessVar(index);
                // Radio buttons and buttons never reach this handler, because they only subscribe
                // to Click.
                if (controlType == RTFormControl.FORM_CONTROL_TRACKBAR)
                {
                    TrackBar trckbar = (TrackBar)sender;
                    // Process the normalized value
                    if (trckbar.Orientation == Orientation.Vertical)
                    {
                        BarOrient = ChartObj.VERT_DIR;
                    }
                    else
                    {
                        BarOrient = ChartObj.HORIZ_DIR;
                    }
                    int n = trckbar.Value;
                    // Box from the control bounds; this handler does not use it for drawing.
                    System.Drawing.Rectangle controlRect = trckbar.Bounds;
                    controlBoundbox = new Rectangle2D(controlRect);

                    if (variable != null)
                    {
                        // Copies the new track bar value into the process variable as a double.
                        variable.SetCurrentValue((double)trckbar.Value);
                    }
                }
                else if (controlType == RTFormControl.FORM_CONTROL_HORZSCROLLBAR)
                {
                    HScrollBar sbr = (HScrollBar)sender;
                    BarOrient = ChartObj.HORIZ_DIR;
                    int n = sbr.Value;
                    System.Drawing.Rectangle controlRect = sbr.Bounds;
                    controlBoundbox = new Rectangle2D(controlRect);

                    if (variable != null)
                    {
                        // The scroll bar value goes to the process variable in the same way as for
                        // the track bar.
                        variable.SetCurrentValue((double)sbr.Value);
                    }
                }
                else if (controlType == RTFormControl.FORM_CONTROL_VERTSCROLLBAR)
                {
                    VScrollBar sbr = (VScrollBar)sender;
                    BarOrient = ChartObj.VERT_DIR;
                    int n = sbr.Value;
                    System.Drawing.Rectangle controlRect = sbr.Bounds;
                    controlBoundbox = new Rectangle2D(controlRect);

                    if (variable != null)
                    {
                        // Same copy for the vertical scroll bar.
                        variable.SetCurrentValue((double)sbr.Value);
                    }
                }
                else if (controlType == RTFormControl.FORM_CONTROL_RT_TRACKBAR)
                {
                    RTControlTrackBar trckbar = (RTControlTrackBar)sender;
                    RTFormControl cntrl1 = (RTFormControl)this.FormControlList[index];
                    // Process the normalized value
                    if (trckbar.Orientation == Orientation.Vertical)
                    {
                        BarOrient = ChartObj.VERT_DIR;
                    }
                    else
                    {
                        BarOrient = ChartObj.HORIZ_DIR;
                    }
                    double n = trckbar.RTValue;
                    // The RT track bar uses the wrapper frame, as in UpdatePanelMeter.
                    controlBoundbox = new Rectangle2D(cntrl1.FrameRect);

                    if (variable != null)
                    {
                        // The double RTValue is stored without any conversion.
                        variable.SetCurrentValue(trckbar.RTValue);
                    }

                }

                if (base.ChartObjComponent != null)
                {
                    // Invalidation schedules a repaint instead of drawing inside the event.
                    base.ChartObjComponent.Invalidate();
                }
            }
        }
        /// <summary>
        /// Adds each wrapped control to the chart component while hidden. DrawRTPanelMeter is the
        /// only code shown that sets Visible to true, and it does so after sizing and placing the
        /// control.
        /// </summary>
        public override void AddInternalObjects()
        {
            int n = FormControlList.Count;
            for (int i = 0; i < n; i++)
            {
                RTFormControl controlobj = (RTFormControl)FormControlList[i];
                controlobj.FormControl.Visible = false;
                controlobj.AddFormControlToContainer(this.ChartObjComponent);
            }

        }

        // Find Index in controls array from control
        private int FindControlIndex(Control obj)
        {
            // Linear search by reference over the wrappers. It returns -1 when the control is
            // absent; if the same control appears twice, the later index wins because the loop
            // does not stop early.
            int n = FormControlList.Count;
            int ichan = -1;

            for (int i = 0; i < n; i++)
            {
                if (((RTFormControl)FormControlList[i]).FormControl == obj)
                {
                    ichan = i;
                }
            }
            return ichan;
        }
        private void button_Click(object sender, EventArgs e)
        {
            // Only the control type is read; a click here changes no process variable and
            // invalidates nothing.
            int controlType = RTFormControl.GetControlType(sender);
        }
        /// <summary>
        /// Read by InstallEventHandlers during construction and by DrawRTPanelMeter on every draw.
        /// Setting it to false later stops the value update during drawing, but handlers already
        /// subscribed keep updating process variables.
        /// </summary>
        public bool InternalAction { get { return internalAction; } set { internalAction = value; } }
        /// <summary>
        /// Read at construction, to choose formDeviceSize, and on every draw, to choose how the
        /// control and panel rectangle are sized.
        /// </summary>
        public int ControlSizeMode { get { return controlSizeMode; } set { controlSizeMode = value; } }

        /// <summary>
        /// Method used by the Chart Builder Dialog to get a ChartLabel object that can be used to test the formatting of a string and set the size of panelmeters
        /// </summary>
        /// <returns>ChartLabel object to support sizing or formatting strings for panelmeter</returns>

        public override ChartLabel GetPanelMeterTemplate()
        {
            // This meter supplies no label template and returns null.
            return null;
        }

    }



}
