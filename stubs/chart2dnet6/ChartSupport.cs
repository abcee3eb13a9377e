// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Small static helpers.
    /// </summary>
    public class ChartSupport
    {
        private static Random random = new Random();

        /// <summary>True for a real number (not NaN, not infinite).</summary>
        public static bool BGoodValue(double v)
        {
            return !double.IsNaN(v) && !double.IsInfinity(v);
        }

        /// <summary>True when the object's runtime type has exactly this full name.</summary>
        public static bool IsType(object o, string typename)
        {
            return o != null && o.GetType().FullName == typename;
        }

        /// <summary>A random number in [0, 1).</summary>
        public static double GetRandomDouble()
        {
            lock (random)
                return random.NextDouble();
        }

        public static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
