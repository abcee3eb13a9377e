// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Collections;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Rows of doubles, each row a DoubleArray that can be changed through the indexer.
    /// </summary>
    public class DoubleArray2D
    {
        internal ArrayList rows = new ArrayList();

        /// <summary>Appends col[i] to row i, adding rows as needed.</summary>
        public void AddColumn(double[] col)
        {
            int ncols = NumColumns;
            for (int i = 0; i < col.Length; i++)
            {
                if (i >= rows.Count)
                    rows.Add(new DoubleArray());
                DoubleArray row = (DoubleArray)rows[i];
                row.Resize(ncols);
                row.Add(col[i]);
            }
        }

        public void AddRow(double[] row)
        {
            rows.Add(new DoubleArray(row));
        }

        public DoubleArray this[int i]
        {
            get { return (DoubleArray)rows[i]; }
        }

        /// <summary>The length of the longest row.</summary>
        public int NumColumns
        {
            get
            {
                int n = 0;
                foreach (DoubleArray row in rows)
                    n = Math.Max(n, row.Length);
                return n;
            }
        }

        public int NumRows
        {
            get { return rows.Count; }
        }
    }
}
