// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A number shown with DecimalPos digits after the decimal point, followed by PostfixString.
    /// </summary>
    public class NumericLabel : ChartLabel
    {
        internal double numericValue = 0.0;
        internal int decimalPos = 0;
        internal string postfixString = "";

        public NumericLabel()
        {
        }

        public void SetNumericValue(double v)
        {
            numericValue = v;
        }

        internal override string FormatTextString()
        {
            return numericValue.ToString("F" + Math.Max(0, decimalPos)) + postfixString;
        }

        internal override void CopyLabel(ChartText source)
        {
            NumericLabel label = source as NumericLabel;
            if (label != null)
            {
                numericValue = label.numericValue;
                decimalPos = label.decimalPos;
                postfixString = label.postfixString;
            }
        }

        public double NumericValue
        {
            get { return numericValue; }
            set { numericValue = value; }
        }

        public int DecimalPos
        {
            get { return decimalPos; }
            set { decimalPos = value; }
        }

        public string PostfixString
        {
            get { return postfixString; }
            set { postfixString = value; }
        }
    }
}
