// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Collections;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Labels taken from a list of strings: label number index shows string number index (an
    /// empty text where the list has none).
    /// </summary>
    public class StringAxisLabels : AxisLabels
    {
        internal ArrayList axisLabelStrings = new ArrayList();

        public StringAxisLabels() { }

        /// <summary>
        /// Hands in the label strings: string number index is the text of label number index.
        /// </summary>
        public void SetAxisLabelStrings(string[] labelstrings)
        {
            axisLabelStrings = new ArrayList(labelstrings);
        }

        internal override void CopyLabel(ChartText source)
        {
            if (source is StringAxisLabels)
                axisLabelStrings = (ArrayList)((StringAxisLabels)source).axisLabelStrings.Clone();
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            axisLabelStrings = (ArrayList)axisLabelStrings.Clone();
        }

        /// <summary>
        /// Puts the text of label number index into label.
        /// </summary>
        public void FormatAxisLabel(ChartText label, int index)
        {
            label.TextString = LabelText(0, index);
        }

        internal override string LabelText(double v, int index)
        {
            if (index >= 0 && index < axisLabelStrings.Count && axisLabelStrings[index] != null)
                return axisLabelStrings[index].ToString();
            return "";
        }
    }
}
