// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// One series of (x, y) points.
    /// </summary>
    public class SimpleDataset : ChartDataset
    {
        internal DoubleArray yData = new DoubleArray();

        public SimpleDataset() { }

        public double GetYDataValue(int index) { return yData[index]; }

        public Point2D GetDataPoint(int index)
        {
            return new Point2D(xData[index], yData[index]);
        }

        /// <summary>Appends the point, marked valid.</summary>
        public void AddDataPoint(double x, double y)
        {
            int n = NumberDatapoints;
            ResizeBuffers(n + 1);
            xData[n] = x;
            yData[n] = y;
        }

        /// <summary>Keeps the first n points; 0 empties the dataset.</summary>
        public void Resize(int n)
        {
            ResizeBuffers(n);
        }

        public void SetDataPoint(int index, double x, double y)
        {
            xData[index] = x;
            yData[index] = y;
        }

        public DoubleArray YData
        {
            get { return yData; }
        }

        internal override void ResizeBuffers(int n)
        {
            base.ResizeBuffers(n);
            yData.Resize(n);
        }

        internal override double[] AxisValues(int axis)
        {
            return axis == ChartDataset.XAXIS ? xData.GetElements() : yData.GetElements();
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            yData = yData.Copy();
        }
    }
}
