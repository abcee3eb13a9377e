// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// Root of every chart object: a type tag, error checking and copying.
    /// </summary>
    public partial class ChartObj
    {
        internal int chartObjType;

        public ChartObj() { }

        /// <summary>
        /// Checks the object; a plain chart object has nothing to check, so the caller's
        /// error value comes back unchanged.
        /// </summary>
        public virtual int ErrorCheck(int nerror) { return nerror; }

        public int GetChartObjType() { return chartObjType; }

        /// <summary>
        /// A copy of the same runtime type; CloneInternals gives the copy its own mutable parts.
        /// </summary>
        public virtual object Clone()
        {
            ChartObj copy = (ChartObj)MemberwiseClone();
            copy.CloneInternals();
            return copy;
        }

        /// <summary>
        /// Called on a fresh memberwise copy made by Clone; classes replace the shared
        /// references the copy must not share with its source.
        /// </summary>
        internal virtual void CloneInternals() { }

        public void Copy(ChartObj source)
        {
            if (source != null)
                chartObjType = source.chartObjType;
        }

        public int ChartObjType
        {
            get { return chartObjType; }
            set { chartObjType = value; }
        }
    }
}
