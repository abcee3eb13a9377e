using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// RTTextFrame draws the text of a panel meter template inside a box. The box is placed where the template's
    /// location, justification and nudge put the text, and the text is drawn centred in it. With
    /// <see cref="Frame3DEnable"/> the box is drawn as an <see cref="RT3DFrame">RT3DFrame</see>, filled with the fill
    /// colour and bevelled in the primary colour; without it only the text is drawn. Either way
    /// <see cref="TextFrame"/> holds the box in device coordinates, which panel meters keep as their rectangle.
    /// <example>
    /// <code>
    /// if (textframe == null)
    ///     textframe = new RTTextFrame(ChartObjScale, template, attrib);
    /// else
    ///     textframe.InitTextFrame(ChartObjScale, template, attrib);
    /// textframe.MinTextBoxWidth = minwidth;
    /// textframe.Draw(g2);
    /// panelMeterRectangle = textframe.TextFrame.FrameRect;
    /// </code>
    /// </example>
    /// </summary>
    public class RTTextFrame : GraphObj
    {

        /// <summary> The text drawn in the box. It belongs to the panel meter and is only borrowed while drawing. </summary>
        internal ChartText textTemplate;

        /// <summary> The box around the text, in device coordinates. Property <see cref="TextFrame"/>. </summary>
        internal RT3DFrame textFrame = new RT3DFrame();

        /// <summary> Draw the box as a 3D frame. Property <see cref="Frame3DEnable"/>. </summary>
        internal bool frame3DEnable = true;

        /// <summary> Fit the box closely around the text. Property <see cref="TightenTextBox"/>. </summary>
        internal bool tightenTextBox;

        /// <summary> Smallest width of the text inside the box, in device units. Property <see cref="MinTextBoxWidth"/>. </summary>
        internal double minTextBoxWidth;

        /// <summary>
        /// Adds no checks of its own. Any error code passes straight through to the GraphObj check.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        private void InitDefaults()
        {
            ChartObjType = 5341;
        }

        /// <summary> Makes a copy of an RTTextFrame, <paramref name="source"/> is the original RTTextFrame object. </summary>
        public void Copy(RTTextFrame source)
        {
            if (source != null)
            {
                base.Copy((GraphObj)source);
                // The template is shared, because it belongs to the panel meter, while the frame is
                // copied so the two boxes can be placed apart.
                textTemplate = source.textTemplate;
                if (source.textFrame != null)
                    textFrame = (RT3DFrame)source.textFrame.Clone();
                frame3DEnable = source.frame3DEnable;
                tightenTextBox = source.tightenTextBox;
                minTextBoxWidth = source.minTextBoxWidth;
            }
        }

        /// <summary> Makes a copy of an RTTextFrame and returns a reference to the newly copied object. </summary>
        public override object Clone()
        {
            RTTextFrame retval = new RTTextFrame(ChartObjScale, textTemplate, ChartObjAttributes);
            retval.Copy(this);
            return retval;
        }

        /// <summary>
        /// Constructor. Sets the coordinate system (<paramref name="transform"/>), the text drawn in the box
        /// (<paramref name="template"/>) and the attributes of the box (<paramref name="attrib"/>).
        /// </summary>
        public RTTextFrame(PhysicalCoordinates transform, ChartText template, ChartAttribute attrib)
        {
            InitDefaults();
            InitTextFrame(transform, template, attrib);
        }

        /// <summary>
        /// Sets the coordinate system, the text and the box attributes again; panel meters call it on every draw.
        /// The template is given the same coordinate system, so the location the panel meter set on it is read in
        /// the panel meter's coordinates.
        /// </summary>
        public void InitTextFrame(PhysicalCoordinates transform, ChartText template, ChartAttribute attrib)
        {
            SetChartObjScale(transform);
            SetChartObjAttributes(attrib);
            textTemplate = template;
            if (textTemplate != null)
                textTemplate.SetChartObjScale(transform);
            textFrame.SetChartObjScale(transform);
            textFrame.SetChartObjAttributes(attrib);
        }

        /// <summary>
        /// Works out the box from the text size, the margins and the bevel, places it at the template's anchor
        /// according to the template's justification, draws it, and then draws the text centred in it. The
        /// template's location, justification, nudge and clipping are put back afterwards.
        /// </summary>
        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != 1)
                return;
            if (ErrorCheck(0) != 0)
                return;
            if (textTemplate == null)
                return;
            PrePlot(g2);

            Font font = textTemplate.GetResizedTextFont();
            string text = textTemplate.GetTextString();
            ChartObjScale.SetCurrentFont(font);
            double textwidth = ChartObjScale.GetStringX(g2, text);
            double textheight = font.GetHeight(g2);
            // The bevel is drawn inward from the box edge, so the box grows by it on every side.
            double bevel = 0;
            if (frame3DEnable)
                bevel = LineWidth * ResizeMultiplier;
            double xmargin;
            double ymargin;
            if (tightenTextBox)
            {
                // A tight box leaves two pixels beside the text and nothing above and below, because
                // the line height already holds the space above and below the characters.
                xmargin = 2.0 * ResizeMultiplier;
                ymargin = 0.0;
            }
            else
            {
                xmargin = textheight / 4.0;
                ymargin = textheight / 8.0;
            }
            double width = Math.Max(textwidth, minTextBoxWidth) + 2.0 * (xmargin + bevel);
            double height = textheight + 2.0 * (ymargin + bevel);

            // The anchor is the template's location plus its nudge, both in device units.
            Point2D anchor = textTemplate.GetLocation(ChartObj.DEV_POS);
            double nudgex = 0;
            double nudgey = 0;
            if (textTemplate.TextNudge != null)
            {
                nudgex = textTemplate.TextNudge.X;
                nudgey = textTemplate.TextNudge.Y;
            }
            double ax = anchor.X + nudgex;
            double ay = anchor.Y + nudgey;

            // Justification tells which side of the box the anchor is on. A minimum x justification puts
            // the anchor on the left edge, a minimum y justification on the bottom edge, since device y
            // grows downward.
            double x = ax;
            if (textTemplate.XJust == ChartObj.JUSTIFY_CENTER)
                x = ax - width / 2.0;
            else if (textTemplate.XJust == ChartObj.JUSTIFY_MAX)
                x = ax - width;
            double y = ay - height;
            if (textTemplate.YJust == ChartObj.JUSTIFY_CENTER)
                y = ay - height / 2.0;
            else if (textTemplate.YJust == ChartObj.JUSTIFY_MAX)
                y = ay;

            textFrame.SetRect(x, y, width, height);
            if (frame3DEnable)
            {
                textFrame.ChartObjClipping = ChartObjClipping;
                textFrame.SetChartObjEnable(GetChartObjEnable());
                textFrame.SetResizeMultiplier(ResizeMultiplier);
                textFrame.Draw(g2);
            }

            // The text is drawn centred in the box, and the template is then put back as the panel meter
            // left it.
            int savepostype = textTemplate.GetPositionType();
            Point2D saveloc = textTemplate.GetLocation(savepostype);
            int savexjust = textTemplate.XJust;
            int saveyjust = textTemplate.YJust;
            int saveclipping = textTemplate.ChartObjClipping;
            textTemplate.SetXJust(ChartObj.JUSTIFY_CENTER);
            textTemplate.SetYJust(ChartObj.JUSTIFY_CENTER);
            textTemplate.SetTextNudge(0, 0);
            textTemplate.ChartObjClipping = ChartObjClipping;
            textTemplate.SetLocation(x + width / 2.0, y + height / 2.0, ChartObj.DEV_POS);
            textTemplate.Draw(g2);
            textTemplate.SetLocation(saveloc.X, saveloc.Y, savepostype);
            textTemplate.SetXJust(savexjust);
            textTemplate.SetYJust(saveyjust);
            textTemplate.SetTextNudge(nudgex, nudgey);
            textTemplate.ChartObjClipping = saveclipping;
        }

        /// <summary> Property - Draw the box as a 3D frame. When false only the text is drawn, but the box is still
        /// worked out and held in <see cref="TextFrame"/>. </summary>
        public bool Frame3DEnable
        {
            get { return frame3DEnable; }
            set { frame3DEnable = value; }
        }

        /// <summary> Property - Fit the box closely around the text, leaving two pixels beside it and no space above
        /// and below it. </summary>
        public bool TightenTextBox
        {
            get { return tightenTextBox; }
            set { tightenTextBox = value; }
        }

        /// <summary> Property - Smallest width of the text area inside the box, in device units. Panel meters set it
        /// to the width of their widest text, so the box keeps its size as the text changes. </summary>
        public double MinTextBoxWidth
        {
            get { return minTextBoxWidth; }
            set { minTextBoxWidth = value; }
        }

        /// <summary> Property - The box around the text. Its FrameRect is in device coordinates. </summary>
        public RT3DFrame TextFrame
        {
            get { return textFrame; }
        }
    }
}
