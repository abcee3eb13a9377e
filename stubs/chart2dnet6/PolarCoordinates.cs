// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Polar positions (radius in scale units, angle in radians counterclockwise) about the
    /// physical origin. With UseDeviceARC the radius is laid out with one device factor for x
    /// and y (the smaller of the two), so dials stay round whatever the plot's proportions.
    /// </summary>
    public class PolarCoordinates : PhysicalCoordinates
    {
        internal bool useDeviceARC;

        public PolarCoordinates()
        {
            SetCoordinateBounds(-1.0, -1.0, 1.0, 1.0);
        }

        /// <summary>
        /// Converts a radius between device pixels (ChartObj.DEV_POS) and scale units (any
        /// other id).
        /// </summary>
        public double ConvertRadius(int desttype, double r, int srctype)
        {
            bool srcdevice = srctype == ChartObj.DEV_POS;
            bool destdevice = desttype == ChartObj.DEV_POS;
            if (srcdevice == destdevice)
                return r;
            double factor = DeviceArcs ? PolarRadiusFactor() : Math.Abs(DeviceUnitsPerX());
            if (destdevice)
                return r * factor;
            return factor == 0 ? 0 : r / factor;
        }

        public void Copy(PolarCoordinates source)
        {
            if (source == null)
                return;
            base.Copy(source);
            useDeviceARC = source.useDeviceARC;
        }

        public bool UseDeviceARC
        {
            get { return useDeviceARC; }
            set { useDeviceARC = value; }
        }

        internal override bool DeviceArcs
        {
            get { return useDeviceARC; }
        }
    }
}
