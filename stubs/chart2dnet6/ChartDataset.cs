// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Base of the datasets: a name, the x values and a validity flag per point. XData and
    /// ValidData are the dataset's own buffers, so changing them changes the dataset.
    /// </summary>
    public partial class ChartDataset
    {
        internal string dataName = "";
        internal DoubleArray xData = new DoubleArray();
        internal BoolArray validData = new BoolArray();

        /// <summary>A copy of the same runtime type with buffers of its own.</summary>
        public virtual object Clone()
        {
            ChartDataset copy = (ChartDataset)MemberwiseClone();
            copy.CloneInternals();
            return copy;
        }

        /// <summary>Largest x (ChartDataset.XAXIS) or y value, NaN without points.</summary>
        public double GetDatasetMax(int axis)
        {
            double max = double.NaN;
            foreach (double v in AxisValues(axis))
                if (double.IsNaN(max) || v > max)
                    max = v;
            return max;
        }

        /// <summary>Smallest x (ChartDataset.XAXIS) or y value, NaN without points.</summary>
        public double GetDatasetMin(int axis)
        {
            double min = double.NaN;
            foreach (double v in AxisValues(axis))
                if (double.IsNaN(min) || v < min)
                    min = v;
            return min;
        }

        public double GetXDataValue(int index) { return xData[index]; }

        /// <summary>Removes all points.</summary>
        public void ResetBuffer()
        {
            ResizeBuffers(0);
        }

        public BoolArray ValidData
        {
            get { return validData; }
        }

        public DoubleArray XData
        {
            get { return xData; }
        }

        public int NumberDatapoints
        {
            get { return xData.Length; }
        }

        public string DataName
        {
            get { return dataName; }
            set { dataName = value; }
        }

        /// <summary>Keeps the first n points (new points are 0 and valid).</summary>
        internal virtual void ResizeBuffers(int n)
        {
            int old = xData.Length;
            xData.Resize(n);
            validData.Resize(n);
            for (int i = old; i < n; i++)
                validData[i] = true;
        }

        /// <summary>The values of the x axis (ChartDataset.XAXIS) or of the y data.</summary>
        internal virtual double[] AxisValues(int axis)
        {
            return xData.GetElements();
        }

        internal virtual void CloneInternals()
        {
            xData = xData.Copy();
            validData = validData.Copy();
        }
    }
}
