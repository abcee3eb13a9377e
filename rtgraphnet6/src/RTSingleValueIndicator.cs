using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// This class is an abstract class that contains code needed by single-value indictor classes.
    /// Single value indicators are classes that display a single number in some graphical form,
    /// such as a bar (thermometer) widget or pieslice (gauge) widget. These classes are derived
    /// from this base class.
    /// </summary>
    /// <remarks>
    /// There is no need to use this class directly. Since the class is abstract, only derived classes
    /// can use these constructors.
    /// </remarks>
    public abstract class RTSingleValueIndicator : RTPlot
    {
        /// <summary>
        /// ErrorCheck code for an indicator without a data source.
        /// </summary>
        private const int EMPTY_NODATASET = 530;
        private const int SingleValueIndicatorTag = 5100;
        /// <summary>
        /// Null until SetRTDataSource is called; ErrorCheck rejects that state, and GetDataset
        /// dereferences it without a check.
        /// </summary>
        internal RTProcessVar rtDataSource;
        int alarmIndicatorColorMode = COLOR_INDICATOR_NONE;

        private void InitDefaults()
        {
            ChartObjType = SingleValueIndicatorTag;
        }

        #region ErrorChecking
        /// <summary>
        /// This function performs an error check on the class.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            // Checks stop at the first failure: a missing data source yields EMPTY_NODATASET and
            // skips the process variable's own check. The result always goes through the base
            // check.
            if (nerror == ChartConstants.NOERROR)
            {
                if (rtDataSource == null)
                    nerror = EMPTY_NODATASET;
                if (nerror == ChartConstants.NOERROR)
                    nerror = rtDataSource.ErrorCheck(nerror);
            }
            return base.ErrorCheck(nerror);
        }
        #endregion //* ErrorChecking */

        #region Copying
        /// <summary>
        /// This function allows one class instance to copy the data of another
        /// class instance.
        /// PARAMETERS: source - a class instance whose data is to copied.
        /// </summary>
        public void Copy(RTSingleValueIndicator source)
        {
            // The data source is copied into this object's own RTProcessVar, created if needed,
            // rather than shared with the source. A null source data source leaves the existing
            // one in place.
            if (source != null)
            {
                base.Copy(source);
                alarmIndicatorColorMode = source.alarmIndicatorColorMode;
                if (source.rtDataSource != null)
                {
                    if (rtDataSource == null)
                        rtDataSource = new RTProcessVar();
                    rtDataSource.Copy(source.rtDataSource);
                }
            }
        }
        #endregion //* Copying */

        #region Constructors

        /// <summary>
        /// This function performs the initialization of a class instance with a virtual
        /// ScreenRectangle bounding box whose UL corner is at (0.0,0.0), has a width of 1.0
        /// and a height of 1.0. The window system origin (0.0,0.0) is at the bottom left
        /// corner of the window. The X-coordinates increase from left-to-right, the 
        /// Y-coordinates increase from bottom-to-top. If you want to change these coordinate
        /// conventions, the member function SetScreenProperties() can be called to reverse
        /// the sense of the coordinate axes and to specify a screen rectangle size and origin.
        /// This same function is used to change the screen size after the object has been
        /// constructed. Note: Since this class is abstract, it cannot be used directly, only
        /// derived classes can use this constructor.
        /// </summary>
        public RTSingleValueIndicator()
        {
            InitDefaults();
        }

        #endregion
        #region VirtualImplementations
        /// <summary>
        /// This function tests if a data point is valid within the current scaling of the
        /// coordinate transform. Invalid points are points that result in a math error when
        /// scaled, such as log(0). They also include points that fall oustide the current scale
        /// if bounds checking is enabled. This function is used by the Draw function to determine
        /// what subset of the data points to draw and also in automatic axis scaling to only include
        /// valid points in the calculation of the axis min/max.
        /// Parameters: x - the x data point
        ///             y - the y data point
        ///             valid - boolean flag used to test invalid points.
        ///             valid  = true  - the x, y data are considered valid by default.
        ///             valid  = false - the x, y data are considered invalid.
        /// </summary>
        public override bool CheckValidPoint(double x, double y, bool valid)
        {
            // An already-invalid point stays invalid; a valid one must also pass the scale's own
            // check.
            bool retval = valid;
            if (valid)
                if (ChartObjScale.CheckValidPoint(x, y) == false)
                    retval = false;
            return retval;
        }
        #endregion //* VirtualImplementations */

        /// <summary>
        /// This function calculates the bounding rectangle of a range bar.
        /// </summary>
        protected void CalcBarRect(double x, double y, Rectangle2D rect)
        {
            double xval, yval, barwidth, barheight, offset;
            // Offset shifts the bar across its thickness: half the width for centre, the full
            // width for right, none for left. With BarWidth 4 and centre justification a vertical
            // bar at x 10 starts at x 8.
            if (this.BarJust == BAR_JUST_CENTER)
            {
                offset = (this.BarWidth / 2.0);
            }
            else if (this.BarJust == BAR_JUST_RIGHT)
            {
                offset = this.BarWidth;
            }
            else
            {
                offset = 0.0;
            }

            // corner x and corner y are determined by location of barbase
            // given in FillBaseValue and the BarJust property.
            if (this.BarOrient == ChartObj.HORIZ_DIR)
            {
                // The bar runs from FillBaseValue to the reading, so a reading below the base
                // gives a negative width (horizontal) or height (vertical).
                xval = this.FillBaseValue;
                yval = (y - offset);
                barheight = this.BarWidth;
                barwidth = x - this.FillBaseValue;
            }
            else
            {
                yval = this.FillBaseValue;
                xval = (x - offset);
                barheight = y - this.FillBaseValue;
                barwidth = this.BarWidth;
            }
            rect.SetFrame(xval, yval, barwidth, barheight);
        }

        /// <summary>
        /// Determines if and how alarm levels will be applied to change the color of the indicator
        /// object. Constants are:   RTIndicatorConstants.NONE - no change colors(Default)
        ///   RTIndicatorConstants.TEXT_COLOR - change the text color
        /// RTIndicatorConstants.OBJECT_COLOR - change the color fill color of the object
        /// </summary>
        public int AlarmIndicatorColorMode
        {
            get { return alarmIndicatorColorMode; }
            set { alarmIndicatorColorMode = value; }
        }

        /// <summary>
        /// Convenience method to get the current process value from the primary channel.
        /// </summary>
        public double CurrentProcessValue
        {
            get {return GetCurrentProcessValue(primaryChannel);}
        }

        /// <summary>
        /// Sets the data source for this plot to a RTPProcessvar.
        /// </summary>
        public void SetRTDataSource(RTProcessVar pv)
        {
            this.rtDataSource = pv;
            // An indicator of this kind always monitors exactly one channel.
            numChannels = 1;
        }

        /// <summary>
        /// Accesses the data source for this plot as a RTProcessVar.
        /// </summary>
        public RTProcessVar RTDataSource
        {
            // Returns null before a data source is set, unlike GetDataset, which throws.
            get { return GetRTProcessVar(); }
            set { SetRTDataSource(value); }
        }

        /// <summary>
        /// Returns the process variable, if any, being monitored by the indicator if the indicator is
        /// indicating a process variable. 
        /// If not defined, returns null.
        /// </summary>
        public override RTProcessVar GetRTProcessVar()
        {
            return rtDataSource;
        }

        /// <summary>
        /// Returns the process variable, if any, being monitored by the indicator if the indicator is
        /// indicating a process variable. 
        /// If not defined, returns null.
        /// </summary>
        public override RTProcessVar GetRTProcessVar(int channel)
        {
            // The channel argument is ignored because there is only one data source.
            return this.rtDataSource;
        }

        /// <summary>
        /// Returns the SimpleDataset being monitored by the indicator.
        /// The function returns null if no dataset, or the function is not implemented by
        /// the specified indicator.
        /// </summary>
        public override ChartDataset GetDataset()
        {
            return this.rtDataSource.ProcessVarDataset;
        }
    }
}
