using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// RTMeterAxis is the scale of an analog meter: an arc along the dial of an <see cref="RTMeterCoordinates">RTMeterCoordinates</see>
    /// system with tick marks across it. It spans the arc's scale, StartArcScale to EndArcScale. A tick is drawn every
    /// AxisTickSpace from AxisTickOrigin, and every AxisMinorTicksPerMajor-th tick is a major tick, which gets a label from
    /// <see cref="RTMeterAxisLabels">RTMeterAxisLabels</see>: a spacing of 0.2 with 5 ticks per major puts a labelled tick on
    /// every whole number. The ticks point in from the arc (tick direction 0), across it (1) or out from it (2).
    /// With <see cref="ShowAlarms"/> the alarm ranges of the meter indicator's process variable are marked along the arc in
    /// their alarm colours.
    /// <example>
    /// <code>
    /// RTMeterAxis meteraxis = new RTMeterAxis(metercoordinates, needle);
    /// meteraxis.SetAxisTickSpace(5);
    /// meteraxis.SetAxisMinorTicksPerMajor(4);
    /// meteraxis.ShowAlarms = true;
    /// chartview.AddChartObject(meteraxis);
    /// chartview.AddChartObject(new RTMeterAxisLabels(meteraxis));
    /// </code>
    /// </example>
    /// </summary>
    public class RTMeterAxis : Axis
    {
        /// <summary> Tick directions: in from the arc toward the centre, across the arc, out from the arc. </summary>
        private const int TickDirInward = 0;
        private const int TickDirAcross = 1;
        private const int TickDirOutward = 2;
        /// <summary> Tick types of the tick list. </summary>
        private const int MajorTick = 0;
        private const int MinorTick = 1;

        /// <summary> Meter indicator whose process variable's alarms are shown. Property <see cref="MeterIndicator"/>. </summary>
        internal RTMeterIndicator meterIndicator;

        /// <summary> Mark the alarm ranges along the arc. Property <see cref="ShowAlarms"/>. </summary>
        internal bool showAlarms;

        /// <summary> Line width of the major ticks. Property <see cref="MajorTickLineWidth"/>. </summary>
        internal double majorTickLineWidth = 1.0;

        /// <summary> Line width of the minor ticks. Property <see cref="MinorTickLineWidth"/>. </summary>
        internal double minorTickLineWidth = 1.0;

        /// <summary>
        /// Adds no checks of its own. Any error code passes straight through to the base check.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        private void InitDefaults()
        {
            ChartObjType = 5334;
            // Above the dial face and below the needles, which use 150.
            ZOrder = 100;
        }

        /// <summary> Makes a copy of an RTMeterAxis, <paramref name="source"/> is the original RTMeterAxis object. </summary>
        public void Copy(RTMeterAxis source)
        {
            if (source != null)
            {
                base.Copy((Axis)source);
                // The indicator is shared, not copied, as RTMeterIndicator shares its axis.
                meterIndicator = source.meterIndicator;
                showAlarms = source.showAlarms;
                majorTickLineWidth = source.majorTickLineWidth;
                minorTickLineWidth = source.minorTickLineWidth;
            }
        }

        /// <summary> Makes a copy of an RTMeterAxis and returns a reference to the newly copied object. </summary>
        public override object Clone()
        {
            RTMeterAxis retval = new RTMeterAxis();
            retval.Copy(this);
            return retval;
        }

        /// <summary> Creates a meter axis; its coordinate system is set later through ChartObjScale. </summary>
        public RTMeterAxis()
        {
            InitDefaults();
        }

        /// <summary>
        /// Creates a meter axis on the dial of <paramref name="transform"/> for the indicator <paramref name="meter"/>,
        /// with ticks fitted to the arc's scale.
        /// </summary>
        public RTMeterAxis(RTMeterCoordinates transform, RTMeterIndicator meter)
        {
            InitDefaults();
            SetChartObjScale(transform);
            meterIndicator = meter;
            CalcAutoAxis();
        }

        /// <summary>
        /// Fits the axis to the arc's scale: AxisMin and AxisMax become StartArcScale and EndArcScale, and the ticks are
        /// chosen so that the labelled ticks fall on 1, 2 or 5 times a power of ten, at most ten intervals apart, with
        /// five ticks per labelled tick (four for a spacing of 2).
        /// </summary>
        public new void CalcAutoAxis()
        {
            if (ChartObjScale == null)
                return;
            RTMeterCoordinates frame = (RTMeterCoordinates)ChartObjScale;
            AxisMin = frame.StartArcScale;
            AxisMax = frame.EndArcScale;
            double range = Math.Abs(AxisMax - AxisMin);
            if (!(range > 0) || double.IsInfinity(range))
                range = 1.0;
            double raw = range / 10.0;
            double mag = Math.Pow(10.0, Math.Floor(Math.Log10(raw)));
            double m = raw / mag;
            double major;
            int ticks;
            if (m <= 1.0) { major = 1.0; ticks = 5; }
            else if (m <= 2.0) { major = 2.0; ticks = 4; }
            else if (m <= 5.0) { major = 5.0; ticks = 5; }
            else { major = 10.0; ticks = 5; }
            major = major * mag;
            AxisMinorTicksPerMajor = ticks;
            AxisTickSpace = major / ticks;
            // The origin is a labelled value, so the labelled ticks keep to multiples of their spacing.
            AxisTickOrigin = Math.Floor(Math.Min(AxisMin, AxisMax) / major) * major;
        }

        /// <summary>
        /// Creates labels for this axis: numbers at the major ticks, placed around the arc.
        /// </summary>
        public new RTMeterAxisLabels GetCompatibleAxisLabels()
        {
            return new RTMeterAxisLabels(this);
        }

        /// <summary>
        /// Device points where the tick at <paramref name="value"/> starts and stops. The start is on the arc side
        /// and the stop on the side the labels go, so the labels are anchored at the stop of the major ticks.
        /// </summary>
        internal void CalcTickPoints(double value, bool major, Point2D start, Point2D stop)
        {
            RTMeterCoordinates frame = (RTMeterCoordinates)ChartObjScale;
            double len = (major ? AxisMajorTickLength : AxisMinorTickLength) * ResizeMultiplier;
            double rd = frame.ConvertRadius(ChartObj.DEV_POS, frame.ArcRadius, ChartObj.PHYS_POS);
            Point2D center = new Point2D();
            frame.ConvertCoord(center, ChartObj.DEV_POS, new Point2D(), ChartObj.PHYS_POS);
            double rad = ChartSupport.ToRadians(frame.ValueToDegrees(value));
            // Device y grows downward, so a positive angle points up the screen.
            double dx = Math.Cos(rad);
            double dy = -Math.Sin(rad);
            double r1 = rd;
            double r2 = rd - len;
            if (AxisTickDir == TickDirOutward)
                r2 = rd + len;
            else if (AxisTickDir == TickDirAcross)
            {
                r1 = rd + len / 2.0;
                r2 = rd - len / 2.0;
            }
            start.SetLocation(center.X + r1 * dx, center.Y + r1 * dy);
            stop.SetLocation(center.X + r2 * dx, center.Y + r2 * dy);
        }

        /// <summary>
        /// Fills the bands of the low and high alarm ranges of the indicator's process variable, between the arc and
        /// the reach of the ticks. A low alarm covers the scale from its start up to the limit, a high alarm from the
        /// limit up to the end of the scale.
        /// </summary>
        private void DrawAlarmRanges(Graphics g2, RTMeterCoordinates frame, double lo, double hi, double rd)
        {
            if (meterIndicator == null)
                return;
            RTProcessVar pv = meterIndicator.GetRTProcessVar();
            if (pv == null || !(rd > 0))
                return;
            double len = Math.Max(AxisMajorTickLength, AxisMinorTickLength) * ResizeMultiplier;
            double inner = (rd - len) / rd;
            double outer = 1.0;
            if (AxisTickDir == TickDirOutward)
            {
                inner = 1.0;
                outer = (rd + len) / rd;
            }
            else if (AxisTickDir == TickDirAcross)
            {
                inner = (rd - len / 2.0) / rd;
                outer = (rd + len / 2.0) / rd;
            }
            ArrayList alarmlist = pv.AlarmList;
            for (int i = 0; i < alarmlist.Count; i++)
            {
                RTAlarm alarm = (RTAlarm)alarmlist[i];
                if (alarm == null)
                    continue;
                double start;
                double end;
                if (alarm.AlarmType == RTAlarm.LOW_VALUE_ALARM)
                {
                    start = lo;
                    end = Math.Min(hi, alarm.AlarmLimitValue);
                }
                else if (alarm.AlarmType == RTAlarm.HIGH_VALUE_ALARM)
                {
                    start = Math.Max(lo, alarm.AlarmLimitValue);
                    end = hi;
                }
                else
                    continue;
                // A limit outside the scale leaves nothing of the range on the dial.
                if (!(end > start))
                    continue;
                ChartAttribute attrib = new ChartAttribute(alarm.AlarmSymbolColor, 1.0, DashStyle.Solid, alarm.AlarmSymbolColor);
                attrib.SetFillFlag(true);
                ChartObjScale.SetCurrentAttributes(attrib);
                frame.DrawArcDegrees(g2, ThePath, frame.ValueToDegrees(start), frame.ValueToDegrees(end), inner, outer);
            }
        }

        /// <summary>
        /// Draws the alarm ranges, the arc and the ticks, and keeps the ticks in the axis' tick list: their values,
        /// types, label flags (the major ticks) and start points.
        /// </summary>
        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != 1)
                return;
            if (ErrorCheck(0) != 0)
                return;
            PrePlot(g2);
            RTMeterCoordinates frame = (RTMeterCoordinates)ChartObjScale;
            double lo = Math.Min(frame.StartArcScale, frame.EndArcScale);
            double hi = Math.Max(frame.StartArcScale, frame.EndArcScale);
            double rd = frame.ConvertRadius(ChartObj.DEV_POS, frame.ArcRadius, ChartObj.PHYS_POS);

            // The alarm bands go first, so the arc and the ticks are drawn over them.
            if (showAlarms)
                DrawAlarmRanges(g2, frame, lo, hi, rd);

            if (AxisLineEnable && rd > 0)
            {
                Point2D center = new Point2D();
                frame.ConvertCoord(center, ChartObj.DEV_POS, new Point2D(), ChartObj.PHYS_POS);
                double startdegrees = frame.ValueToDegrees(frame.StartArcScale);
                double enddegrees = frame.ValueToDegrees(frame.EndArcScale);
                // GDI+ measures angles clockwise with y down, so both angles are negated, as in DrawArcDegrees.
                ThePath.AddArc((float)(center.X - rd), (float)(center.Y - rd), (float)(2.0 * rd), (float)(2.0 * rd),
                    (float)-startdegrees, (float)-(enddegrees - startdegrees));
                ChartObjScale.DrawPath(g2, ChartAttribute.GetCachedPen(LineColor, LineWidth * ResizeMultiplier), ThePath);
                ThePath.Reset();
            }

            ArrayList ticks = new ArrayList();
            double space = Math.Abs(AxisTickSpace);
            int ticksPerMajor = Math.Max(1, AxisMinorTicksPerMajor);
            if (space > 0 && (hi - lo) / space <= 10000)
            {
                double eps = space * 1e-9;
                long k0 = (long)Math.Ceiling((lo - AxisTickOrigin) / space - 1e-9);
                long k1 = (long)Math.Floor((hi - AxisTickOrigin) / space + 1e-9);
                Pen majorpen = ChartAttribute.GetCachedPen(LineColor, majorTickLineWidth * ResizeMultiplier);
                Pen minorpen = ChartAttribute.GetCachedPen(LineColor, minorTickLineWidth * ResizeMultiplier);
                for (long k = k0; k <= k1; k++)
                {
                    double v = AxisTickOrigin + k * space;
                    if (Math.Abs(v) < eps)
                        v = 0;
                    // Counting from the origin, every ticksPerMajor-th tick is major; k may be negative.
                    bool major = (k % ticksPerMajor) == 0;
                    Point2D start = new Point2D();
                    Point2D stop = new Point2D();
                    CalcTickPoints(v, major, start, stop);
                    ticks.Add(new TickMark(v, major ? MajorTick : MinorTick, major, start, stop));
                    if (AxisTicksEnable)
                    {
                        ThePath.AddLine((float)start.X, (float)start.Y, (float)stop.X, (float)stop.Y);
                        ChartObjScale.DrawPath(g2, major ? majorpen : minorpen, ThePath);
                        ThePath.Reset();
                    }
                }
            }
            AxisTicksArrayList = ticks;
        }

        /// <summary> Property - Mark the alarm ranges of the <see cref="MeterIndicator"/>'s process variable along the arc,
        /// each in its alarm symbol colour. </summary>
        public bool ShowAlarms
        {
            get { return showAlarms; }
            set { showAlarms = value; }
        }

        /// <summary> Property - Line width of the major ticks, in device units before resizing. </summary>
        public double MajorTickLineWidth
        {
            get { return majorTickLineWidth; }
            set { majorTickLineWidth = value; }
        }

        /// <summary> Property - Line width of the minor ticks, in device units before resizing. </summary>
        public double MinorTickLineWidth
        {
            get { return minorTickLineWidth; }
            set { minorTickLineWidth = value; }
        }

        /// <summary> Property - The meter indicator read against this axis; its process variable's alarms are the ones
        /// <see cref="ShowAlarms"/> marks. </summary>
        public RTMeterIndicator MeterIndicator
        {
            get { return meterIndicator; }
            set { meterIndicator = value; }
        }
    }
}
