// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System.Collections;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Several y series (groups) over one set of x values.
    /// </summary>
    public class GroupDataset : ChartDataset
    {
        internal ArrayList groups = new ArrayList();

        public GroupDataset() { }

        /// <summary>A named dataset of ngroups groups of npoints points.</summary>
        public GroupDataset(string name, int ngroups, int npoints)
        {
            dataName = name;
            for (int i = 0; i < ngroups; i++)
                groups.Add(new DoubleArray());
            ResizeBuffers(npoints);
        }

        public double GetYDataValue(int group, int index)
        {
            return ((DoubleArray)groups[group])[index];
        }

        public double GetYGroupDataValue(int group, int index)
        {
            return GetYDataValue(group, index);
        }

        /// <summary>Adds a group with the given y values.</summary>
        public void AddGroup(double[] y)
        {
            groups.Add(new DoubleArray(y));
        }

        /// <summary>Appends x with one y value per group.</summary>
        public void AddGroupDataPoints(double x, double[] y)
        {
            int n = NumberDatapoints;
            ResizeBuffers(n + 1);
            xData[n] = x;
            for (int i = 0; i < groups.Count && i < y.Length; i++)
                ((DoubleArray)groups[i])[n] = y[i];
        }

        /// <summary>Replaces the x values with a copy of x.</summary>
        public void SetXData(DoubleArray x)
        {
            xData = x.Copy();
            validData.Resize(xData.Length);
        }

        public int NumberGroups
        {
            get { return groups.Count; }
        }

        internal override void ResizeBuffers(int n)
        {
            base.ResizeBuffers(n);
            foreach (DoubleArray group in groups)
                group.Resize(n);
        }

        internal override double[] AxisValues(int axis)
        {
            if (axis == ChartDataset.XAXIS)
                return xData.GetElements();
            ArrayList values = new ArrayList();
            foreach (DoubleArray group in groups)
                values.AddRange(group.GetElements());
            return (double[])values.ToArray(typeof(double));
        }

        internal override void CloneInternals()
        {
            base.CloneInternals();
            ArrayList copies = new ArrayList();
            foreach (DoubleArray group in groups)
                copies.Add(group.Copy());
            groups = copies;
        }
    }
}
