using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// This class implements a panel meter that displays a text string associated with a process variable,
    /// such as its tag name, units, unique identifier, short or long description, or a user-supplied string.
    /// The text is drawn inside a text frame, whose colors can change with the alarm state of the process variable.
    /// </summary>
    public class RTStringPanelMeter : RTPanelMeter
    {
        #region ErrorChecking
        /// <summary>
        /// This function performs an error check on the class.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }
        #endregion
        /// <summary>
        /// StringType values, see <see cref="StringType"/>.
        /// </summary>
        public const int STRING_USER = 1;
        public const int STRING_TAG_NAME = 2;
        public const int STRING_UNITS = 3;
        public const int STRING_UNIQUE_IDENTIFIER = 4;
        public const int STRING_SHORT_DESCRITPTION = 5;
        public const int STRING_LONG_DESCRITPTION = 6;
        private const int StringPanelMeterTag = 5347;

        /// <summary>
        /// Defaults to showing the tag name; an unknown value falls back to the template's own
        /// text.
        /// </summary>
        int stringType = STRING_TAG_NAME;
        StringLabel stringTemplate = new StringLabel();
        RTTextFrame textframe = null;
        /// <summary>
        /// Setting FrameWidthString reruns InitDefaults, resetting the type tag, clipping and
        /// position type.
        /// </summary>
        string frameWidthString = "";

        private void InitDefaults()
        {
            ChartObjType = StringPanelMeterTag;
            ChartObjClipping = 2;
            PositionType = ChartObj.PHYS_POS;
        }

        /// <summary>
        /// This function performs the initialization of a class instance with a virtual
        /// ScreenRectangle bounding box whose UL corner is at (0.0,0.0), has a width of 1.0
        /// and a height of 1.0. The window system origin (0.0,0.0) is at the bottom left
        /// corner of the window. The X-coordinates increase from left-to-right, the 
        /// Y-coordinates increase from bottom-to-top. If you want to change these coordinate
        /// conventions, the member function SetScreenProperties() can be called to reverse
        /// the sense of the coordinate axes and to specify a screen rectangle size and origin.
        /// This same function is used to change the screen size after the object has been
        /// constructed.
        /// </summary>
        public RTStringPanelMeter()
        {
            InitDefaults();
            InitDefaultTextColors();
        }
        #region Copying
        /// <summary>
        /// This function allows one object class instance to copy the data of another
        /// object class instance.
        /// PARAMETERS: source - a reference to an object whose data is to copied.
        /// </summary>
        public void Copy(RTStringPanelMeter source)
        {
            if (source != null)
            {
                base.Copy(source);
                stringType = source.stringType;
                if (source.stringTemplate != null)
                    stringTemplate = (StringLabel)source.stringTemplate.Clone();
                frameWidthString = source.frameWidthString;
            }
        }
        /// <summary>
        /// This function creates and returns a copy of this class instance.
        /// </summary>
        public override Object Clone()
        {
            RTStringPanelMeter retobj;
            retobj = new RTStringPanelMeter();
            retobj.Copy(this);
            return retobj;
        }
        #endregion /* Copying */

        #region Constructors

        /// <summary>
        /// This function performs the initialization of a class instance with a caller-supplied
        /// DisplayTransform.
        /// PARAMETERS: transform - a reference to a class derived from world coordinates
        /// </summary>
        public RTStringPanelMeter(PhysicalCoordinates transform)
        {
            InitDefaults();
            SetChartObjScale(transform);
            InitDefaultTextColors();
        }

        /// <summary>
        /// Gets a fresh empty process variable, so the displayed strings come from an unnamed
        /// variable until a real one is set.
        /// </summary>
        public RTStringPanelMeter(PhysicalCoordinates transform, ChartAttribute attrib)
        {
            InitDefaults();
            RTProcessVar pv = new RTProcessVar();
            SetChartObjScale(transform);
            InitRTPanelMeter(pv, attrib);
        }

        public RTStringPanelMeter(PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib)
        {
            InitDefaults();
            SetChartObjScale(transform);
            InitRTPanelMeter(datasource, attrib);
        }


        public RTStringPanelMeter(PhysicalCoordinates transform, ChartAttribute attrib, int stringtype)
        {
            InitDefaults();
            RTProcessVar pv = new RTProcessVar();
            SetChartObjScale(transform);
            InitRTPanelMeter(pv, attrib);
            stringType = stringtype;
        }

        public RTStringPanelMeter(PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib, int stringtype)
        {
            InitDefaults();
            SetChartObjScale(transform);
            InitRTPanelMeter(datasource, attrib);
            stringType = stringtype;
        }


        #endregion

        #region Attributes
        /// <summary>
        /// Returns the text width in the template's scale units, never less than 10. It also writes
        /// the chosen string into the template, so this must run before the text is positioned and
        /// drawn.
        /// </summary>
        internal double CalcFrameMinWidth(System.Drawing.Graphics g2)
        {
            double width = 10.0;
            double w = 10.0;
            string tempstr = stringTemplate.TextString;
            RTProcessVar pv = GetRTProcessVar();
            if (pv != null)
            {
                switch (stringType)
                {
                    case STRING_TAG_NAME:
                        tempstr = pv.TagName;
                        break;
                    case STRING_UNITS:
                        tempstr = pv.UnitsString;
                        break;
                    case STRING_UNIQUE_IDENTIFIER:
                        tempstr = pv.UniqueIdentifier;
                        break;
                    case STRING_SHORT_DESCRITPTION:
                        tempstr = pv.ShortDescription;
                        break;
                    case STRING_LONG_DESCRITPTION:
                        tempstr = pv.DetailedDescription;
                        break;
                    case STRING_USER:
                        tempstr = stringTemplate.TextString;
                        break;
                    default:
                        tempstr = stringTemplate.TextString;
                        break;
                }
            }
            // With no process variable the template keeps its current text.
            stringTemplate.SetTextString(tempstr);
            w = stringTemplate.ChartObjScale.GetStringX(g2, tempstr);
            if (w > width)
                width = w;
            return width;
        }
        #endregion

        public override void DrawRTPanelMeter(System.Drawing.Graphics g2, GraphicsPath path)
        {
            ChartAttribute attrib = this.ChartObjAttributes;
            Color fillcolor = attrib.FillColor;
            // The font is resized before measuring so the width matches the drawn text.
            stringTemplate.SetResizedTextFont();

            RTProcessVar pv = GetRTProcessVar(primaryChannel);
            double value = 0.0;
            if (pv != null)
                value = pv.CurrentValue;
            double minwidth = CalcFrameMinWidth(g2);
            minwidth = System.Math.Max(this.PanelMeterMinWidth, minwidth);

            //  Now figure out where label should go
            Point2D pt = new Point2D(pv != null ? pv.TimeStamp : 0.0, value);
            this.CalcTextPosition(g2, this.stringTemplate, pt, IndicatorRect);

            // alarm calculations here, change the text color and/or fill color 
            Color saveTextColor = stringTemplate.LineColor;
            if (AlarmIndicatorColorMode == COLOR_INDICATOR_TEXT)
            {
                stringTemplate.LineColor = this.GetAlarmTextColor(primaryChannel, value, stringTemplate.LineColor);
            }
            else
                if (AlarmIndicatorColorMode == COLOR_INDICATOR_FILL)
            {
                attrib.FillColor = this.GetAlarmFillColor(primaryChannel, value);
                // When the alarm fill differs from the normal fill, the text switches to the
                // contrast colour so it stays readable on it.
                if (attrib.FillColor != fillcolor)
                    stringTemplate.LineColor = contrastTextAlarmColor;
            }
            // The frame is created once and reinitialised on later draws so each draw reuses one
            // object.
            if (textframe == null)
                textframe = new RTTextFrame(ChartObjScale, stringTemplate, attrib);
            else
                textframe.InitTextFrame(ChartObjScale, stringTemplate, attrib);
            textframe.Frame3DEnable = this.Frame3DEnable;
            textframe.MinTextBoxWidth = minwidth;
            textframe.SetChartObjScale(this.GetChartObjScale());
            textframe.SetResizeMultiplier(this.ResizeMultiplier);
            textframe.SetChartObjEnable(this.GetChartObjEnable());
            textframe.Draw(g2);
            // The frame drawing changes the scale's current attributes and clipping, so both are
            // reset for the next object drawn with this scale.
            ChartObjScale.SetCurrentAttributes(ChartObjAttributes); //restore the default attributes
            ChartObjScale.SetClippingArea(ChartObjClipping);
            // The rectangle of the last drawn frame is saved before colours are restored, for
            // later use by the panel meter.
            panelMeterRectangle = textframe.TextFrame.FrameRect;
            stringTemplate.LineColor = saveTextColor;
            attrib.FillColor = fillcolor;
        }


        /// <summary>
        /// This function is called to change the scaling of the indicator. Changes the width/height of bounding rectangle of the
        /// indicator, automatically adjusting any label strings for the scale change.
        /// </summary>
        public override void SetResizeMultiplier(double multiplier)
        {
            ResizeMultiplier = multiplier;
            // The new multiplier is passed on to the text template so the label scales along with
            // the meter.
            if (stringTemplate != null)
                stringTemplate.SetResizeMultiplier(ResizeMultiplier);
        }

        #region Virtual_Implementations
        /// <summary>
        /// This function draws the custom RTPanelmeter for the RTStringPanelmeter class. The info
        /// for drawing is contained in a Rectangle2D. The path for clipping
        /// purposes is in the graphicPath.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g2)
        {
            int enabled = GetChartObjEnable();
            if (enabled != ENABLED)
                return;
            // check the base data structure for validity
            if (ErrorCheck(ChartObj.NO_ERROR) != 0)
                return;
            PrePlot(g2);
            DrawRTPanelMeter(g2, ThePath);
        }
        #endregion /* VirtualImplementations */

        #region Properties
        /// <summary>
        /// Accesses the template used to draw the text string inside the RTStringPanelMeter class.
        /// </summary>
        public StringLabel StringTemplate
        {
            get { return stringTemplate; }
            set { stringTemplate = value; }
        }

        /// <summary>
        /// Accesses the sample text string for the frame width. Setting it also restores the default settings of the panel meter.
        /// </summary>
        public String FrameWidthString
        {
            get { return frameWidthString; }
            set { frameWidthString = value; InitDefaults(); }
        }

        /// <summary>
        /// Sets the type of string that the RTStringPanelMeter class will display as its data. Constants are:
        /// RTIndicatorConstants.STRING_TAG_NAME - the process variable's tag name
        /// RTIndicatorConstants.STRING_UNITS - the process variable's units
        /// RTIndicatorConstants.STRING_UNIQUE_IDENTIFIER - the process variable's unique identifier.
        ///   Used by software/hardware to uniquely identify the channel.
        /// RTIndicatorConstants.STRING_SHORT_DESCRITPTION - the process variable's short description
        /// RTIndicatorConstants.STRING_LONG_DESCRITPTION - the process variable's long description.
        /// RTIndicatorConstants.STRING_USER - A user-supplied  text string.
        /// </summary>
        public int StringType
        {
            get { return stringType; }
            set { stringType = value; }
        }

        /// <summary>
        /// Accesses the template for the label used to display the reading in the indicator. This
        /// is a convenience function, the same as the StringTemplate property.
        /// </summary>
        public override ChartLabel GetPanelMeterTemplate()
        {
            return stringTemplate;
        }

        /// <summary>
        /// Accesses the text color used to draw the text for the text frame.
        /// </summary>
        public Color TextColor
        {
            get { return stringTemplate.LineColor; }
            set { stringTemplate.LineColor = value; }
        }

        #endregion
    }
}
