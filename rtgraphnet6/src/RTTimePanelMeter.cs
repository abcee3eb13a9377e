/*
 * Shows the primary channel's current time stamp in a text frame whose width does not change as
 * the time changes. Draw checks the enable flag and ErrorCheck, calls PrePlot, then runs
 * DrawRTPanelMeter. That method sizes the box from a sample time, sets the real time on the
 * template, places the text against IndicatorRect and draws it through a reused RTTextFrame. The
 * template is shared state: sizing overwrites its time value, so the real time must be set after
 * sizing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// A panel meter that shows the time stamp of the primary channel's current value, as a time of day or a
    /// date chosen by the TimeFormat of its <see cref="TimeTemplate"/>, in a text frame.
    /// </summary>
    public class RTTimePanelMeter : RTPanelMeter
    {
        ChartTimeLabel timeTemplate = new ChartTimeLabel();
        /// <summary>
        /// Created on the first draw and re-initialised on each later draw.
        /// </summary>
        RTTextFrame textframe;

        public override int ErrorCheck(int nerror)
        {
            return (base.ErrorCheck(nerror));
        }

        private void InitDefaults()
        {
            ChartObjType = 5346;
            ChartObjClipping = 2;
        }

        public void Copy(RTTimePanelMeter source)
        {
            if (source != null)
            {
                base.Copy(source);
            }
        }

        public override Object Clone()
        {
            // Builds a meter on the same scale, data source and attributes, then copies the base
            // state into it.
            RTTimePanelMeter retval = new RTTimePanelMeter(ChartObjScale, RTDataSource, ChartObjAttributes);
            retval.Copy(this);
            return (retval);
        }

        public RTTimePanelMeter(PhysicalCoordinates transform, RTProcessVar datasource, ChartAttribute attrib) : base()
        {
            InitDefaults();
            this.SetChartObjScale(transform);
            InitRTPanelMeter(datasource, attrib);
        }

        /// <summary>
        /// Returns the width of the sample label when any channel is non-null, never below 5 and
        /// capped at maxLength. For example, with BarOrient 1, a graph 400 wide and 4 channels, the
        /// cap is 100, so a 120-wide label gives 100. With no channels the result is 5.
        /// </summary>
        protected double CalcTimeFrameMinWidth(Graphics g2)
        {
            ChartTimeLabel ctl = timeTemplate;
            double temp = 5;
            double minLength = 5;
            double maxLength = 500;
            RTProcessVar pv;
            if (this.BarOrient == 1)
            {
                // Math.Max keeps a zero channel count from dividing by zero.
                maxLength = base.ChartObjScale.GetGraphRect().GetWidth() / Math.Max(1, this.numChannels);
            }
            // The font is resized before measuring, so the width matches the drawn text.
            timeTemplate.SetResizedTextFont();
            for (int i = 0; i < numChannels; i++)
            {
                pv = GetRTProcessVar(i);
                if (pv != null)
                {
                    // The box is sized from a time with two-digit hours in both the 24 and 12 hour
                    // clocks and a two-digit month and day, so its width stays steady as the time
                    // changes.
                    ctl.SetTimeValue(new ChartCalendar(new DateTime(2088, 12, 28, 22, 58, 58)));
                    String label = ctl.GetTextString();
                    temp = ctl.ChartObjScale.GetStringX(g2, label);
                    if (temp > minLength)
                        minLength = temp;
                }
            }
            minLength = Math.Min(minLength, maxLength);
            return (minLength);
        }

        public override void DrawRTPanelMeter(Graphics g2, GraphicsPath path)
        {
            RTProcessVar pv = this.RTDataSource;
            if (pv == null)
                return;

            double minLength = 0;

            minLength = CalcTimeFrameMinWidth(g2);
            // PanelMeterMinWidth is the floor on the width.
            minLength = Math.Max(minLength, PanelMeterMinWidth);

            // Must follow CalcTimeFrameMinWidth, which left the sample time in the template.
            // Setting it earlier would draw the sample date.
            ChartCalendar timeStamp = GetCurrentProcessTimeValue(primaryChannel);

            ChartTimeLabel ctl = this.timeTemplate;
            ctl.TimeValue = timeStamp;

            Point2D point = new Point2D(pv.TimeStamp, pv.CurrentValue);

            CalcTextPosition(g2, timeTemplate, point, base.IndicatorRect);

            // The template's line colour is saved here and put back after the frame is drawn.
            Color savecolor = ctl.LineColor;

            if (textframe == null)
                textframe = new RTTextFrame(base.ChartObjScale, ctl, ChartObjAttributes);
            else
                textframe.InitTextFrame(this.ChartObjScale, ctl, ChartObjAttributes);
            textframe.Frame3DEnable = this.Frame3DEnable;
            textframe.MinTextBoxWidth = minLength;
            textframe.TightenTextBox = true;
            textframe.SetChartObjScale(GetChartObjScale());
            textframe.SetResizeMultiplier(ResizeMultiplier);
            textframe.SetChartObjEnable(GetChartObjEnable());
            textframe.Draw(g2);

            // The drawn frame's rectangle becomes this meter's rectangle.
            this.panelMeterRectangle = textframe.TextFrame.FrameRect;

            ctl.LineColor = savecolor;
            // Resets the shared scale to this meter's attributes and clipping area for whatever
            // draws next.
            ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
            ChartObjScale.SetClippingArea(ChartObjClipping);
        }

        public override void SetResizeMultiplier(double multiplier)
        {
            ResizeMultiplier = multiplier;
            // The setter accepts null, so the template is checked before it is resized.
            if (timeTemplate != null)
                timeTemplate.SetResizeMultiplier(ResizeMultiplier);
        }

        public override void Draw(Graphics g2)
        {
            // Draws only when the enable value is exactly 1, and skips on any nonzero error code.
            if (GetChartObjEnable() != 1)
                return;
            if (ErrorCheck(0) != 0)
                return;
            PrePlot(g2);
            DrawRTPanelMeter(g2, ThePath);
        }

        /// <summary>
        /// The label the time is drawn with. Its TimeFormat chooses a time of day or a date.
        /// </summary>
        public ChartTimeLabel TimeTemplate
        {
            get { return timeTemplate; }
            // A new template is not resized until SetResizeMultiplier is called again.
            set { timeTemplate = value; InitDefaults(); }
        }

        public override ChartLabel GetPanelMeterTemplate()
        {
            return (timeTemplate);
        }
    }
}
