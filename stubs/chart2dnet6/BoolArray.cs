// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A growable buffer of bools: its length is the number of elements set; setting an
    /// element past the end grows it.
    /// </summary>
    public class BoolArray
    {
        internal bool[] data = new bool[8];
        internal int length;

        public bool this[int i]
        {
            get
            {
                if (i < 0 || i >= length)
                    throw new IndexOutOfRangeException();
                return data[i];
            }
            set
            {
                if (i >= length)
                    Resize(i + 1);
                data[i] = value;
            }
        }

        /// <summary>Keeps the first n elements; new elements are false.</summary>
        internal void Resize(int n)
        {
            DoubleArray.ResizeBuffer(ref data, ref length, n);
        }

        internal BoolArray Copy()
        {
            BoolArray copy = new BoolArray();
            copy.Resize(length);
            Array.Copy(data, copy.data, length);
            return copy;
        }
    }
}
