using System;
using System.Collections;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// RTMeterAxisLabels draws the values of the major ticks of an <see cref="RTMeterAxis">RTMeterAxis</see> around the
    /// meter's arc, each at the end of its tick and justified away from it, as <see cref="RTMeterStringAxisLabels">RTMeterStringAxisLabels</see>
    /// places its strings. The labels go outside the arc when the labels' direction is the outward tick direction (2) and
    /// inside otherwise. The numbers get as many decimals as the spacing of the labelled ticks needs. AxisLabelsEnds
    /// decides, as for other axis labels, whether a label may sit at the start (1) and at the end (2) of the scale; on a
    /// full circle both ends fall on the same place.
    /// </summary>
    public class RTMeterAxisLabels : NumericAxisLabels
    {
        /// <summary> AxisLabelsEnds bits: a label may sit at the start of the scale, at the end of the scale. </summary>
        private const int LabelMinEnd = 1;
        private const int LabelMaxEnd = 2;
        /// <summary> Tick direction of ticks pointing out from the arc, where the labels go outside. </summary>
        private const int TickDirOutward = 2;

        // Sectors of the dial, counter-clockwise from 0 degrees at the right, with the justification and nudge of a
        // label in each. Outside the arc the text grows away from the centre, inside it toward the centre; labels level
        // with the centre are nudged further along the radius.
        private static readonly double[] outerSectorEnds = { 37.5, 67.5, 112.5, 142.5, 217.5, 247.5, 292.5, 322.5, 360.0 };
        private static readonly int[] outerXJust = { ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN };
        private static readonly int[] outerYJust = { ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_CENTER };
        private static readonly double[] outerNudgeX = { 4, 2, 0, -2, -2, -2, 0, 2, 4 };
        private static readonly double[] outerNudgeY = { 0, -2, -2, -2, 0, 2, 2, 2, 0 };
        private static readonly double[] innerSectorEnds = { 20.0, 37.5, 67.5, 112.5, 142.5, 160.0, 200.0, 217.5, 247.5, 292.5, 322.5, 340.0, 360.0 };
        private static readonly int[] innerXJust = { ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX };
        private static readonly int[] innerYJust = { ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_MAX, ChartObj.JUSTIFY_CENTER, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_MIN, ChartObj.JUSTIFY_CENTER };
        private static readonly double[] innerNudgeX = { -2, -2, -2, 0, 2, 2, 2, 2, 2, 0, -2, -2, -2 };
        private static readonly double[] innerNudgeY = { 0, 0, 2, 2, 2, 0, 0, 0, -2, -2, -2, 0, 0 };

        /// <summary> Creates meter labels; the axis and the coordinate system are set later. </summary>
        public RTMeterAxisLabels()
        {
            InitDefaults();
        }

        private void InitDefaults()
        {
            ChartObjType = 5335;
            // Drawn with the axis, above the dial face.
            ZOrder = 100;
            SetTextFont(GraphObj.DefaultChartFont);
        }

        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        public void Copy(RTMeterAxisLabels source)
        {
            if (source != null)
            {
                // Defaults are applied first so that the base copy overrides them.
                InitDefaults();
                base.Copy(source);
            }
        }

        public override Object Clone()
        {
            RTMeterAxisLabels c = new RTMeterAxisLabels();
            c.Copy(this);
            return c;
        }

        /// <summary> Creates labels for <paramref name="baseaxis"/>, in its coordinate system and on the side its ticks point to. </summary>
        public RTMeterAxisLabels(RTMeterAxis baseaxis)
        {
            InitDefaults();
            BaseAxis = baseaxis;
            // With no axis, the label direction and scale are not set here and must be supplied before drawing.
            if (BaseAxis != null)
            {
                SetAxisLabelsDir(BaseAxis.GetAxisTickDir());
                SetChartObjScale(BaseAxis.GetChartObjScale());
            }
        }

        /// <summary>
        /// Sets the justification and nudge that keep a label at dial angle <paramref name="rangle"/> clear of its tick.
        /// </summary>
        void SetMeterLabelsTextJust(ChartText text, double rangle, bool outer)
        {
            // Maps the angle into 0..360, so -30 becomes 330.
            rangle = ((rangle % 360.0) + 360.0) % 360.0;
            double[] ends = outer ? outerSectorEnds : innerSectorEnds;
            int n = 0;
            while (n < ends.Length - 1 && rangle >= ends[n])
                n++;
            if (outer)
            {
                text.SetXJust(outerXJust[n]);
                text.SetYJust(outerYJust[n]);
                text.SetTextNudge(outerNudgeX[n], outerNudgeY[n]);
            }
            else
            {
                text.SetXJust(innerXJust[n]);
                text.SetYJust(innerYJust[n]);
                text.SetTextNudge(innerNudgeX[n], innerNudgeY[n]);
            }
        }

        /// <summary>
        /// Decimals needed to show <paramref name="value"/> exactly, at most ten.
        /// </summary>
        static int CalcDecimals(double value)
        {
            int decimals = 0;
            double scaled = Math.Abs(value);
            if (double.IsInfinity(scaled) || double.IsNaN(scaled))
                return 0;
            while (decimals < 10 && Math.Abs(scaled - Math.Round(scaled)) > 1e-6 * Math.Max(1.0, scaled))
            {
                decimals++;
                scaled *= 10;
            }
            return decimals;
        }

        /// <summary>
        /// Places one label at the stop point of each labelled tick. The single NumericLabel is reused for every label,
        /// so each iteration sets its value, location and justification again.
        /// </summary>
        void CalcMeterAxisLabels(Graphics g2)
        {
            int np = 0;
            RTMeterAxis axis = BaseAxis as RTMeterAxis;
            if (axis == null)
                return;
            RTMeterCoordinates ptr = (RTMeterCoordinates)ChartObjScale;

            // The labelled ticks lie at the origin plus whole multiples of the major spacing, so those two set the
            // decimals shown.
            double majorspace = Math.Abs(axis.AxisTickSpace) * Math.Max(1, axis.AxisMinorTicksPerMajor);
            NumericLabel org = new NumericLabel();
            org.Copy(this);
            org.DecimalPos = Math.Max(CalcDecimals(majorspace), CalcDecimals(axis.AxisTickOrigin));
            org.SetChartObjClipping(ChartObjClipping);

            double lo = Math.Min(ptr.StartArcScale, ptr.EndArcScale);
            double hi = Math.Max(ptr.StartArcScale, ptr.EndArcScale);
            double near = 0;
            if (AxisEndpointNearDiv > 0)
                near = (hi - lo) / AxisEndpointNearDiv;
            int ntickoffset = Math.Max(1, axis.GetAxisMajorNthTick());
            bool outer = AxisLabelsDir == TickDirOutward;
            Point2D start = new Point2D();
            Point2D stop = new Point2D();

            ArrayList ticks = axis.AxisTicksArrayList;
            for (int tasknum = 0; tasknum < ticks.Count; tasknum++)
            {
                TickMark tick = (TickMark)ticks[tasknum];
                // np counts only ticks flagged for labels, so the Nth-tick thinning ignores unlabelled ticks.
                if (!tick.GetTickLabelFlag())
                    continue;
                if ((np++ % ntickoffset) != 0) // draw only every Nth tick
                    continue;
                double x = tick.GetTickLocation();
                if ((x - lo) <= near && (AxisLabelsEnds & LabelMinEnd) == 0)
                    continue;
                if ((hi - x) <= near && (AxisLabelsEnds & LabelMaxEnd) == 0)
                    continue;

                axis.CalcTickPoints(x, true, start, stop);
                org.SetNumericValue(x);
                org.SetLocation(stop.X, stop.Y, ChartObj.DEV_POS);
                SetMeterLabelsTextJust(org, ptr.ValueToDegrees(x), outer);
                org.Draw(g2);
                // Accumulates each label's rectangle into the labels' bounding box, which Draw resets before this pass.
                BoundingBox.AddRectangle(org.GetBoundingBox().GetRectangleF());
            }
        }

        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != 1)
                return;
            if (ErrorCheck(0) != 0)
                return;

            // The transform and current font must be set before labels are measured and drawn, because label sizes
            // depend on the resized font.
            PrePlot(g2);
            ChartObjScale.ChartTransform(g2);
            ChartObjScale.SetCurrentFont(GetResizedTextFont());

            BoundingBox.Reset();
            CalcMeterAxisLabels(g2);
        }
    }
}
