// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Numbers at the ticks, with as many decimals as the tick spacing needs (spacing 0.25 gives
    /// two, spacing 5 none).
    /// </summary>
    public class NumericAxisLabels : AxisLabels
    {
        internal int decimalPos;

        public NumericAxisLabels() { }

        public NumericAxisLabels(Axis axis)
        {
            InitAxisLabels(axis);
        }

        internal override void CalcLabelFormat()
        {
            decimalPos = 0;
            if (BaseAxis == null)
                return;
            double space = Math.Abs(BaseAxis.AxisTickSpace);
            if (!(space > 0) || double.IsInfinity(space))
                return;
            double scaled = space;
            while (decimalPos < 10 && Math.Abs(scaled - Math.Round(scaled)) > 1e-6 * Math.Max(1.0, Math.Abs(scaled)))
            {
                decimalPos++;
                scaled *= 10;
            }
        }

        internal override string LabelText(double v, int index)
        {
            double space = (BaseAxis != null) ? Math.Abs(BaseAxis.AxisTickSpace) : 0;
            if (Math.Abs(v) < space * 1e-9)
                v = 0;
            return v.ToString("F" + decimalPos);
        }
    }
}
