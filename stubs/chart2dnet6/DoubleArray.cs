// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A growable buffer of doubles: its length is the number of elements set; setting an
    /// element past the end grows it.
    /// </summary>
    public class DoubleArray
    {
        internal double[] data;
        internal int length;

        internal DoubleArray() : this(0) { }

        internal DoubleArray(int capacity)
        {
            data = new double[Math.Max(capacity, 8)];
        }

        internal DoubleArray(double[] values) : this(values.Length)
        {
            Array.Copy(values, data, values.Length);
            length = values.Length;
        }

        /// <summary>A copy of the elements.</summary>
        public double[] GetElements()
        {
            double[] copy = new double[length];
            Array.Copy(data, copy, length);
            return copy;
        }

        public double this[int i]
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

        internal int Length
        {
            get { return length; }
        }

        internal void Add(double v)
        {
            this[length] = v;
        }

        /// <summary>Keeps the first n elements; new elements are 0.</summary>
        internal void Resize(int n)
        {
            ResizeBuffer(ref data, ref length, n);
        }

        /// <summary>
        /// Makes length n, growing data when it is too small; the elements from the old length
        /// on are cleared.
        /// </summary>
        internal static void ResizeBuffer<T>(ref T[] data, ref int length, int n)
        {
            if (n > data.Length)
                Array.Resize(ref data, Math.Max(n, data.Length * 2));
            if (n > length)
                Array.Clear(data, length, n - length);
            length = n;
        }

        internal DoubleArray Copy()
        {
            return new DoubleArray(GetElements());
        }
    }
}
