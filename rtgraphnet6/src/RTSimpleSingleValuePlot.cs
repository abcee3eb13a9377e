using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// Class for representing a time series in a strip chart display. Basically just a stock
    /// SimplePlot.
    /// </summary>
    public class RTSimpleSingleValuePlot : RTSingleValueIndicator
    {
        private const int SimpleSingleValuePlotTag = 5120;
        /// <summary>
        /// Owned by this object and disposed in the finalizer only when it has been assigned;
        /// nothing shown assigns it, so it stays null unless set elsewhere.
        /// </summary>
        System.Drawing.Graphics localGraphicsContext = null;
        internal SimplePlot plotTemplate;
        /// <summary>
        /// Zero means no end-of-data line is drawn; any non-zero value is passed unchanged to
        /// DrawEndOfPlotLine as the marker style.
        /// </summary>
        internal int endOfPlotLineMarker;
        internal bool sweepMode=false;

        private void InitDefaults()
        {
            ChartObjType = SimpleSingleValuePlotTag;
            // Clipping mode 2 is set for every instance by InitDefaults, so each constructor gets
            // the same clipping before any scale is attached.
            ChartObjClipping = 2;
        }

        #region ErrorChecking
        /// <summary>
        /// This function performs an error check on the class.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }
        #endregion

        #region Copying
        /// <summary>
        /// Copies the base indicator state, plus plotTemplate (shared by reference),
        /// endOfPlotLineMarker and sweepMode.
        /// </summary>
        public void Copy(RTSimpleSingleValuePlot source)
        {
            if (source != null)
            {
                base.Copy(source);
                plotTemplate = source.plotTemplate;
                endOfPlotLineMarker = source.endOfPlotLineMarker;
                sweepMode = source.sweepMode;
            }
        }

        /// <summary>
        /// The clone shares the source's plot template.
        /// </summary>
        public override Object Clone()
        {
            RTSimpleSingleValuePlot retobj;
            retobj = new RTSimpleSingleValuePlot();
            retobj.Copy(this);
            return retobj;
        }
        #endregion

        #region Constructors

        public RTSimpleSingleValuePlot()
        {
            InitDefaults();
        }

        ~RTSimpleSingleValuePlot()
        {
            if (localGraphicsContext != null)
            {
                localGraphicsContext.Dispose();
            }
        }

        /// <summary>
        /// This function initializes the plot region.
        /// </summary>
        ///
        public RTSimpleSingleValuePlot(PhysicalCoordinates transform)
        {
            InitDefaults();
            SetChartObjScale(transform);
        }

        /// <summary>
        /// This function initializes the plot region.
        /// </summary>
        public RTSimpleSingleValuePlot(PhysicalCoordinates transform, SimplePlot plottemplate, RTProcessVar datasource)
        {
            InitDefaults();
            SetChartObjScale(transform);
            plotTemplate = plottemplate;
            // Fast clipping is forced on the template so points outside the scale are clipped
            // rather than drawn past the plot area.
            plotTemplate.SetFastClipMode(GraphObj.ISCLIPPED);

            SetCoordinateSwap(plotTemplate.GetCoordinateSwap());
            SetRTDataSource(datasource);

            ChartDataset measuredData = plotTemplate.GetDataset();
            // A template that already carries real data wins: the process variable is pointed at
            // the template's dataset. Otherwise the template is given the process variable's
            // dataset, so both always share one dataset. The template's dataset must be a
            // TimeSimpleDataset or the cast throws.
            if ((measuredData != null) && (measuredData.DataName != "NULL DATASET"))
                RTDataSource.ProcessVarDataset = (TimeSimpleDataset)plotTemplate.GetDataset();
            else
                plotTemplate.SetDataset(RTDataSource.ProcessVarDataset);

            // The template is rescaled after the dataset swap so it draws in the same coordinates
            // as this indicator.
            plotTemplate.SetChartObjScale(transform);
        }

        /// <summary>
        /// This function initializes the plot region.
        /// </summary>
        public RTSimpleSingleValuePlot(SimplePlot plottemplate, RTProcessVar datasource)
        {
            InitDefaults();
            SetChartObjScale(plottemplate.GetChartObjScale());
            plotTemplate = plottemplate;
            SetCoordinateSwap(plotTemplate.GetCoordinateSwap());
            plotTemplate.SetFastClipMode(GraphObj.ISCLIPPED);
            SetRTDataSource(datasource);
            ChartDataset measuredData = plotTemplate.GetDataset();
            // As in the three-argument constructor, an empty template dataset is replaced by the
            // process variable's dataset, so both always share one dataset.
            if ((measuredData != null) && (measuredData.DataName != "NULL DATASET"))
                RTDataSource.ProcessVarDataset = (TimeSimpleDataset)plotTemplate.GetDataset();
            else
                plotTemplate.SetDataset(RTDataSource.ProcessVarDataset);
        }


        #endregion

        #region VirtualImplementations
        /// <summary>
        /// X of the last data point, swapped with Y when the template swaps coordinates. GetDataset
        /// dereferences the data source, so this needs a non-null RTDataSource; with zero points
        /// the index is -1.
        /// </summary>
        double GetMarkerXValue()
        {
            double retval = 0.0;
            TimeSimpleDataset measuredData = (TimeSimpleDataset)GetDataset();
            if (measuredData != null)
            {
                if (!plotTemplate.GetCoordinateSwap())
                    retval = measuredData.GetXDataValue(measuredData.NumberDatapoints - 1);
                else
                    retval = ((SimpleDataset)measuredData).GetYDataValue(measuredData.NumberDatapoints - 1);
            }
            return retval;
        }

        double GetMarkerYValue()
        {
            double retval = 0.0;
            TimeSimpleDataset measuredData = (TimeSimpleDataset)GetDataset();
            if (measuredData != null)
            {
                if (!plotTemplate.GetCoordinateSwap())
                    retval = ((SimpleDataset)measuredData).GetYDataValue(measuredData.NumberDatapoints - 1);
                else
                    retval = measuredData.GetXDataValue(measuredData.NumberDatapoints - 1);
            }
            return retval;
        }

        /// <summary>
        /// Keeps points whose X lies in (start, stop], plus the first point past stop so the line
        /// reaches the right edge. For X values 1..6 with start 2 and stop 4 the result holds 3, 4
        /// and 5. Points at or before start are dropped, and the loop assumes X rises with the
        /// index.
        /// </summary>
        SimpleDataset GetTruncatedDateset(TimeSimpleDataset ds, double start, double stop)
        {
            SimpleDataset truncds = new SimpleDataset();
            double xval = 0;
            for (int i=0; i<ds.NumberDatapoints; i++)
            {
                xval = ds.GetXDataValue(i);
                if(xval <= start)
                    continue;
                truncds.AddDataPoint(xval, ds.GetYDataValue(i));
                if (xval > stop)
                    break;
            }

            return truncds; 
        }

        /// <summary>
        /// The template is drawn first with the real scale; sweep mode then redraws the most recent
        /// span over it using a shifted scale, and the marker and strings come last so they sit on
        /// top.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g2)
        {
            int enabled = GetChartObjEnable();
            if (enabled != ENABLED)
                return;

            // check the base data structure for validity
            if (ErrorCheck(ChartObj.NO_ERROR) != 0)
                return;
            PrePlot(g2);
            // Swap is refreshed on every draw because the template's swap setting can change after
            // construction.
            SetCoordinateSwap(plotTemplate.GetCoordinateSwap());
            plotTemplate.Draw(g2);

            if (sweepMode == true)
            {
                // The current scale is cloned before any edits; its start and stop are restored at
                // the end so the sweep pass leaves the indicator's scale unchanged.
                double plotspan = ChartObjScale.ScaleMaxX - ChartObjScale.ScaleMinX;
                PhysicalCoordinates tempScale = (PhysicalCoordinates)ChartObjScale.Clone();
                double currenttime = RTDataSource.TimeStamp;
                // A zero time stamp means no sample yet, so nothing after this is drawn: no second
                // pass, no end-of-data line and no strings.
                if (currenttime == 0.0)
                    return;
                // The scale is temporarily set to [currenttime - span, old min], in the order that
                // matches an inverted or normal X axis. With span 60, min 100 and time 130 it
                // becomes [70, 100].
                double leftseam = currenttime - plotspan;
                double rightseam = tempScale.ScaleMinX;

                if (ChartObjScale.ScaleInverted(WorkingCoordinates.X_COORDINATE) == true)
                {
                    ChartObjScale.ScaleStartX = rightseam;
                    ChartObjScale.ScaleStopX = leftseam;
                }
                else
                {
                    ChartObjScale.ScaleStartX = leftseam;
                    ChartObjScale.ScaleStopX = rightseam;
                }

                // Uses the temporary min and max, so only the data in the last plot span is picked
                // up.
                SimpleDataset truncds = GetTruncatedDateset(rtDataSource.ProcessVarDataset, ChartObjScale.ScaleMinX, ChartObjScale.ScaleMaxX);

                // The scale is moved back by one span, so the truncated data is drawn one span to
                // the left of where it was sampled. With start 100 and span 60 the start becomes
                // 40.
                if (ChartObjScale.ScaleInverted(WorkingCoordinates.X_COORDINATE) == true)
                {
                    ChartObjScale.ScaleStopX = tempScale.ScaleStopX-plotspan;
                }
                else
                {
                    ChartObjScale.ScaleStartX = tempScale.ScaleStartX-plotspan;
                }
                // At least two points are needed to form a line segment.
                if (truncds.NumberDatapoints > 1)
                {
                    // The template's own dataset is restored right after drawing so the shared
                    // process-variable dataset stays attached.
                    SimpleDataset savedds = plotTemplate.TheDataset;
                    plotTemplate.SetDataset(truncds);
                    plotTemplate.Draw(g2);
                    plotTemplate.SetDataset(savedds);
                }
                ChartObjScale.ScaleStartX = tempScale.ScaleStartX;
                ChartObjScale.ScaleStopX = tempScale.ScaleStopX;
            }

            // Uses the last data point as the marker position, after the sweep has restored the
            // scale.
            if (endOfPlotLineMarker != 0)
                DrawEndOfPlotLine(g2, ThePath, GetMarkerXValue(), GetMarkerYValue(), endOfPlotLineMarker);

            // Width and height come from the restored scale and are negative on an inverted axis.
            Rectangle2D rect = new Rectangle2D(ChartObjScale.ScaleStartX,
                ChartObjScale.ScaleStartY,
                ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX,
                ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY);
            DrawRTIndicatorStrings(g2, primaryChannel, rect);
        }

        /// <summary>
        /// This function computes the nearest point on the graph to the testpoint. Useful for cursors
        /// and searching algorithms.
        /// PARAMETERS: testpoint - a reference to the point being tested for. Values are in user
        ///      coordinates.
        ///      nmode - if nmode=NEAREST_POINT_MODE_XYDATA, the function looks for xdata,ydata pairs
        ///        that have the same X value as testpoint and returns the nearest such XY pair.
        ///      if nmode=NEAREST_POINT_MODE_DATAPOINT,the function looks for the adjacent XY pairs
        ///        that form a line segment the testpoint is within 'BREAK_DISTANCE' and returns the
        ///        nearest XY endpoint.
        ///      if nmode=NEAREST_POINT_MODE_LEFT_XYDATA, the function looks for xdata,ydata pairs
        ///        that have the the first X value less than or equal to testpoint and returns the nearest such
        ///        XY pair.
        ///      if nmode=NEAREST_POINT_MODE_RIGHT_XYDATA, the function looks for xdata,ydata pairs
        ///        that have the the first X value greater than or equal to testpoint and
        ///        returns the nearest such XY pair.
        ///      nearestpoint - a reference to a NearestPointData class object. The data fileds inside
        ///        nearestpoint are filled in by the function.
        /// </summary>
        public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
        {
            bool retval = false;
            retval = plotTemplate.CalcNearestPoint(testpoint, nmode, nearestpoint);
            return retval;
        }

        /// <summary>
        /// This function determines if the test-point is "near" the graph. Useful for extracting info about
        /// a graph via a mouse click.
        /// PARAMETERS: testpoint - a reference to the point being tested for. Values are in user
        ///      coordinates.
        ///      np - a reference to a NearestPointData class object. The data fileds inside
        ///      np are filled in by the function.
        /// </summary>
        public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
        {
            bool retval = false;
            retval = plotTemplate.CheckIntersection(testpoint, np);
            return retval;
        }

        #endregion /* Virtual implementations */

        #region Properties

        /// <summary>
        /// Accesses the template used to form the series of points that form the plot. The template is a @C chartobjects::SimplePlot
        /// class.
        /// </summary>
        public SimplePlot PlotTemplate
        {
            get { return plotTemplate; }
            set {if(value !=null) plotTemplate = value; }
        }

        /// <summary>
        /// The type of line, if any, to draw at the current reading to show the end of the data in the display
        /// Constants are:   RTIndicatorConstants.EOP_NO_LINE - no line drawn to mark the end.(Default)
        /// RTIndicatorConstants.EOP_VERT_CURSOR_LINE - A verticle line ending at the current data reading is drawn whose attributes
        ///   are controlled by the EndPlotAttributes property.
        /// RTIndicatorConstants.EOP_VERT_FULLAXIS_LINE - A verticle line extending the full plot height at the current data reading is drawn whose attributes
        ///   are controlled by the EndPlotAttributes property.
        /// RTIndicatorConstants.EOP_HORIZ_CURSOR_LINE - A horizontal line ending at the current data reading is drawn whose attributes
        ///   are controlled by the EndPlotAttributes property.
        /// RTIndicatorConstants.EOP_HORIZ_FULLAXIS_LINE - A horizontal line extending the full plot width at the current data reading is drawn whose attributes
        ///   are controlled by the EndPlotAttributes property.
        /// </summary>
        public int EndOfPlotLineMarker
        {
            get { return endOfPlotLineMarker; }
            set { endOfPlotLineMarker = value; }
        }

        /// <summary>
        /// Determines if the plot is drawn in sweep mode. When sweepMode=true, the data that falls within
        /// one plot span before the current time stamp is drawn a second time, shifted back by one plot span.
        /// Default is false.
        /// </summary>
        public bool SweepMode
        {
            get { return sweepMode; }
            set { sweepMode = value; }
        }

        #endregion /* Properties */
    }
}
