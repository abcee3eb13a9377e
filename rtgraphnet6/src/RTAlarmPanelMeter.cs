using System;
using System.Collections;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    ///  Subclass of <see cref="RTPanelMeter"/> that displays alarm strings, coloring, and fill colors.  
    /// <para />
    /// </summary>
    public class RTAlarmPanelMeter : RTPanelMeter
    {
        private const int RT_AlarmPanelMeter = 5346;
        /// <summary>
        /// The textframe that encloses the alarm text 
        /// <para />
        /// </summary>
        RTTextFrame textframe;

        /// <summary>
        /// width of the indicator panel meter in scale units
        /// </summary>
        private double minValueWidth;

        /// <summary>
        /// Method that determines the validity of the RTAlarmPanelIndicator. If errors are found the 
        /// return value  specifies the error (see <see cref="ErrorMessages.ErrorMessage(int)"/>)
        /// </summary>
        public override int ErrorCheck(int nerror) {
            return base.ErrorCheck(nerror);
        }

        private void InitDefaults() {
            ChartObjType = RT_AlarmPanelMeter;
            ChartObjClipping = ChartObj.PLOT_AREA_CLIPPING;
            PositionType = ChartObj.PHYS_POS;
        }

        StringLabel alarmTemplate = new StringLabel();

        /// <summary>
        /// Creates a new RTAlarmPanelIndicator, <see cref="InitRTIndicator"/>
        /// <para />
        /// 
        /// </summary>
        public RTAlarmPanelMeter() {
            InitDefaults();
            InitDefaultTextColors();
        }

        /// <summary>
        /// Copies the parameters of the named RTAlarmPanelIndicator into this RTAlarmPanelIndicator
        /// </summary>
        /// <param name="source"> The indicator that provides the source parameters.</param>
        public void Copy(RTAlarmPanelMeter source) {
            if (source != null) {
                base.Copy(source);
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance. Clone of the object. This method returns an
        /// identical copy of the RTAlarmPanelIndicator.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override Object Clone() {
            RTAlarmPanelMeter result = new RTAlarmPanelMeter();
            result.Copy(this);
            return result;
        }

        /// <summary>
        /// Creates a new RTAlarmPanelIndicator using the specified <see cref="PhysicalCoordinates"/>. 
        /// <para />
        ///  
        /// </summary>
        /// <param name="transform">The <see cref="PhysicalCoordinates"/> that is used to draw the object.</param>
        public RTAlarmPanelMeter(PhysicalCoordinates transform) {
            InitDefaults();
            SetChartObjScale(transform);
            InitDefaultTextColors();
        }


        /// <summary>
        /// Creates a new RTAlarmPanelIndicator using the specified parameters
        /// </summary>
        /// <param name="transform">The <see cref="PhysicalCoordinates"/> used to draw the object.</param>
        /// <param name="attrib">The ChartAttributes used to draw the object.</param>
        /// 
        public RTAlarmPanelMeter(PhysicalCoordinates transform, ChartAttribute attrib) {
            InitDefaults();
            RTProcessVar pv = new RTProcessVar();
            SetChartObjScale(transform);
            InitRTPanelMeter(pv, attrib);
        }

        /// <summary>
        /// Creates a RTAlarmPanelIndicator and initialize it using the specified parameters  
        /// </summary>
        /// <param name="transform">The <see cref="PhysicalCoordinates"/> used to draw the object.</param>
        /// <param name="datasource">The data source for the indicator.</param>
        /// <param name="attrib">The <see cref="ChartAttribute"/> used to draw the object.</param>
        ///  
        public RTAlarmPanelMeter(PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib) {
            InitDefaults();
            SetChartObjScale(transform);
            InitRTPanelMeter(datasource, attrib);
        }
        
        /// <summary>
        /// Gets the minimum width of alarm string, in scale (user coordinate) units.
        /// <para />
        /// </summary>
        /// <param name="g2"></param>
        /// <returns></returns>
        protected double CalcAlarmFrameMinWidthx(Graphics g2) {
            StringLabel localtemplate = alarmTemplate;

            double temp;
            // A 5-unit floor still gives an empty or missing alarm list a nonzero width.
            double minwidth = 5;
            double maxwidth = 5;
            Dimension d = new Dimension();

            // minwidth will be set by Paramters.PanelMeterMinWidth 
            // calculate how many pixels the bar (for strip charts) takes up.
            // any more than that and it will be clipped
            double scmax = 500; /* default, 500 user units*/

            if (BarOrient == ChartObj.VERT_DIR) {
                // In horizontal layout the cap is the graph width shared among the channels.
                // Math.Max guards against zero channels; for example, a width of 600 with 3
                // channels caps the width at 200.
                scmax = ((WorkingCoordinates)ChartObjScale).GetGraphRect().GetWidth() /
                        Math.Max(1, numChannels);
            }
            RTProcessVar pv = GetRTProcessVar();
            string alarmstr = "";
            int numalarms = 0;
            if (pv != null) {
                ArrayList alarmList = pv.AlarmList;
                numalarms = alarmList.Count;
                for (int ix = 0; ix < numalarms; ix++) {
                    // The widest of all alarm messages is used, not the current one, so the frame
                    // keeps one size as the alarm state changes.
                    alarmstr = ((RTAlarm)alarmList[ix]).AlarmMessage;
                    temp = localtemplate.ChartObjScale.GetStringX(g2, alarmstr);
                    if (temp > maxwidth) maxwidth = temp;
                }
            }
            // The width is capped so the frame cannot outgrow the space allowed; any longer text
            // is clipped.
            maxwidth = Math.Min(maxwidth, scmax);
            return maxwidth;
        }

        /// <summary>
        /// Draws the RTAlarmPanelIndicator.
        /// </summary>
        public override void DrawRTPanelMeter(Graphics g2, System.Drawing.Drawing2D.GraphicsPath path) {
            // This is the live attributes object, not a copy. FillColor is restored at the end so
            // the temporary alarm fill does not stay.
            ChartAttribute newAttrib = ChartObjAttributes;
            Color originalColor = newAttrib.FillColor;
            RTProcessVar rt;
            Rectangle2D txtComputedFrame = new Rectangle2D();
            StringLabel localtemplate = alarmTemplate;
            rt = RTDataSource;
            if (rt != null) {
                double yp_value = GetCurrentProcessValue(primaryChannel);
                string alarmstr = GetAlarmString(primaryChannel, yp_value);
                alarmTemplate.SetResizedTextFont();
                localtemplate.TextString = alarmstr;
                Point2D pt = new Point2D(rt.TimeStamp, rt.CurrentValue);
                CalcTextPosition(g2, alarmTemplate, pt, IndicatorRect);
                // The template's line color is saved and restored below, because the alarm colors
                // are only for this draw.
                Color tempColor = localtemplate.LineColor;
                if (AlarmIndicatorColorMode == COLOR_INDICATOR_TEXT) {
                    localtemplate.LineColor = GetAlarmTextColor(primaryChannel, yp_value, localtemplate.LineColor);
                }
                else if (AlarmIndicatorColorMode == COLOR_INDICATOR_FILL) {
                    newAttrib.FillColor = GetAlarmFillColor(primaryChannel, yp_value);
                    // When the fill has taken an alarm color, the text switches to the contrast
                    // color so it stays readable.
                    if (newAttrib.FillColor != originalColor) {
                        localtemplate.LineColor = contrastTextAlarmColor;
                    }
                }
                // One text frame is reused across draws and only re-initialized, instead of being
                // rebuilt every frame.
                if (textframe == null) {
                    textframe = new RTTextFrame(ChartObjScale, localtemplate, newAttrib);
                }
                else {
                    textframe.InitTextFrame(ChartObjScale, localtemplate, newAttrib);
                }
                textframe.Frame3DEnable = Frame3DEnable;


                // the minimum width keeps the panel meter from changing its size when values
                // that create slightly different length strings alternate
                minValueWidth = CalcAlarmFrameMinWidthx(g2);
                // The configured panel meter minimum wins if it is larger than the measured
                // alarm-text width.
                minValueWidth = Math.Max(minValueWidth, PanelMeterMinWidth);
                textframe.MinTextBoxWidth = minValueWidth;
                textframe.SetChartObjEnable(GetChartObjEnable());
                textframe.SetResizeMultiplier(ResizeMultiplier);
                textframe.Draw(g2);
                ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
                ((WorkingCoordinates)(ChartObjScale)).SetClippingArea(ChartObjClipping);
                localtemplate.LineColor = tempColor;
                txtComputedFrame = textframe.TextFrame.FrameRect;
                // The drawn frame rectangle is stored as the meter rectangle for later use.
                panelMeterRectangle = txtComputedFrame;
            }
            newAttrib.FillColor = originalColor;
            return;
        }

        public override void SetResizeMultiplier(double multiplier) {
            ResizeMultiplier = multiplier;
            if (alarmTemplate != null) {
                alarmTemplate.SetResizeMultiplier(ResizeMultiplier);
            }
        }


        /// <summary>
        /// The method to draw the RTAlarmPanelIndicator on the specified surface.
        /// </summary>
        /// <param name="g2"> The Graphics context used to draw the indicator.</param>
        public override void Draw(Graphics g2) {
            if (GetChartObjEnable() != ChartObj.ENABLE) {
                return;
            }
            int errorno = base.ErrorCheck(ChartObj.NO_ERROR);
            if (errorno != ChartObj.NO_ERROR) {
                return;
            }
            PrePlot(g2);
            DrawRTPanelMeter(g2, ThePath);
        }

        /// <summary>
        /// The StringLabel Use as a temnplate to draw the panel meter
        /// </summary>
        public StringLabel AlarmTemplate {
            get { return alarmTemplate; }
            set {
                alarmTemplate = value;
                // A new template resets the type, clipping and position defaults. A null value is
                // stored as is.
                InitDefaults();
            }
        }

        /// <summary>
        /// Gets the ChartLabel descendent for the RTAlarmPanelMeter.
        /// </summary>
        public override ChartLabel GetPanelMeterTemplate() {
            return alarmTemplate;
        }

        /// <summary>
        ///  the text color for the process value in the panel meter.
        /// <para />
        /// </summary>
        public Color TextColor {
            get { return alarmTemplate.LineColor; }
            set { alarmTemplate.LineColor = value; }
        }
    }
}
