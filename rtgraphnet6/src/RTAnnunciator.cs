using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// Class used to display an annunciator: a rectangle filled with the alarm color of the current value 
    /// of the associated RTProcessVar, with the indicator strings drawn inside it. The annunciator 
    /// appears at the specified coordinate. 
    /// </summary>
    public class RTAnnunciator : RTSingleValueIndicator
    {
        /// <summary>
        /// ErrorCheck code for an annunciator without an AnnunciatorRect.
        /// </summary>
        private const int RT_MESSAGE_SET = 540;
        private const int RT_AnnunciatorType = 5230;
        /// <summary>
        /// Method that determines the validity of the RTAnnunciator. If errors are found the return value
        /// specifies the error (see <see cref="ErrorMessages.ErrorMessage(int)"/>)
        /// </summary>
        public override int ErrorCheck(int nerror) {
            if (nerror == ChartObj.NO_ERROR) {
                // A missing rectangle turns a passing check into RT_MESSAGE_SET. An error already
                // passed in is left as it is.
                if (annunciatorRect == null) {
                    nerror = RT_MESSAGE_SET;
                }
            }

            return base.ErrorCheck(nerror);
        }

        private void InitDefaults() {
            ChartObjType = RT_AnnunciatorType;
            ChartObjClipping = ChartObj.PLOT_AREA_CLIPPING;           
        }

        /// <summary>
        /// The annunciatorRect will contain the rectangle used to define the bounds of th annunciator - it's expected that
        /// this rect will contain the entire AnnunciatorRect.
        /// <para />
        ///
        /// </summary>
        Rectangle2D annunciatorRect = new Rectangle2D(0, 0, 1, 1);

        internal Boolean frame3DEnable = true;
 

        /// <summary>
        /// Creates a new RTAnnunciatorPlot, <see cref="InitRTAnnunciatorPlot"/>
        /// Example
        /// <para />
        ///  public RTAnnunciator AnnunciatorPlot = new RTAnnunciator();
        /// </summary>
        public RTAnnunciator() {
            InitDefaults();
        }

        /// <summary>
        /// Copies the parameters of the named RTAnnunciatorPlot into this RTAnnunciator
        /// </summary>
        /// <param name="source"> The RTAnnunciator that provides the source parameters.</param>
        public void Copy(RTAnnunciator source) {
            if (source != null) {
                base.Copy(source);
                // The rectangle is cloned so that later changes to the source do not move this
                // copy.
                annunciatorRect = (Rectangle2D)source.annunciatorRect.Clone();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance. Clone of the object. This method returns an
        /// identical copy of the RTAnnunciator.
        /// <para />
        ///  RTAnnunciatorPlot theMeter; theMeter = (RTAnnunciatorPlot) ((RTAnnunciatorPlot) 
        ///  GetRTBasePlot(index)).Clone();
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override Object Clone() {
            RTAnnunciator result = new RTAnnunciator();
            result.Copy(this);
            return result;
        }

        /// <summary>
        /// Creates a new RTAnnunciatorPlot using the specified <seealso cref="PhysicalCoordinates"/>. The remaining
        /// parameters for the annunciator are initialized to default values (see <seealso cref="InitRTAnnunciatorPlot"/>) and can be
        /// changed as needed.
        /// <para />
        /// Example
        /// <para />
        /// public RTAnnunciator AnnunciatorPlot = RTAnnunciatorPlot(thePlot.GetScale())
        /// </summary>
        /// <param name="transform">The <seealso cref="PhysicalCoordinates"/> are used to draw the annunciator.</param>
        public RTAnnunciator(PhysicalCoordinates transform) {
            InitDefaults();
            SetChartObjScale(transform);
        }

        /// <summary>
        /// Creates a new RTAnnunciatorPlot using the specified parameters for the annunciator and draws using the
        /// specified coordinates.
        /// <para />
        /// Example
        /// <para />
        /// public AnnunciatorRect = new Rectangle2D(1.0,1.0,5.0,5.0);
        /// public RTAnnunciator thePlot = RTAnnunciatorPlot(thePlot.GetScale(), rect,attrib);
        /// </summary>
        /// <param name="transform">The <seealso cref="PhysicalCoordinates"/> are used to draw the annunciator.</param>
        /// <param name="datasource">The RTProcess data manager that provides the value and alarm data for the annunciator display</param>
        /// <param name="annunpos">The position of the annunciator in the scale coordinates given by 'scale'</param>
        /// <param name="attrib">The <seealso cref="ChartAttribute"/> determine color of the bar and border.</param>
        public RTAnnunciator(PhysicalCoordinates transform, RTProcessVar datasource, Rectangle2D annunpos,
            ChartAttribute attrib) {
            InitDefaults();
            SetChartObjScale(transform);
            InitRTAnnunciatorPlot(datasource, annunpos, attrib);
        }

        /// <summary>
        /// Sets the RTAnnunciator using the specified parameters. The annunciatorRect stores the rectangle for the annunciator
        /// in the current scale coordinates and the attrib portion of the annunciator sets the color for the frame and fill color.
        /// </summary>
        public void InitRTAnnunciatorPlot(RTProcessVar datasource, Rectangle2D annunpos, ChartAttribute attrib) {
            SetRTDataSource(datasource);
            // A copy is kept, so the caller can reuse annunpos. The fill base is set to the
            // rectangle's Y.
            annunciatorRect = (Rectangle2D)annunpos.Clone();
            FillBaseValue = annunpos.Y;
            ChartObjAttributes = attrib;
        }

        private void DrawRTAnnunciatorPlot(Graphics g2, System.Drawing.Drawing2D.GraphicsPath path) {
            BarDatapointValue dpv = new BarDatapointValue();
            Point2D extnd = new Point2D();
            RTProcessVar rt = GetRTProcessVar();
            if (annunciatorRect != null) {
                double val;
                val = rt.CurrentValue;
                // The fill is the alarm symbol color of the current value, so the box changes
                // color as the value crosses limits.
                Color alarmPenColor = GetAlarmSymbolColor(primaryChannel, rt.CurrentValue);
                ChartAttribute newAttrib = (ChartAttribute)ChartObjAttributes.Clone();
                newAttrib.FillColor = alarmPenColor;
                newAttrib.FillFlag = true;
                ChartObjScale.SetCurrentAttributes(newAttrib);
                ChartObjScale.WRectangle(path, annunciatorRect.GetX(), annunciatorRect.GetY(), 
                    annunciatorRect.GetWidth(), annunciatorRect.GetHeight());
                // The 3D frame needs device coordinates. ConvertRect uses the position type, so
                // both user and device rectangles work.
                Rectangle2D rect = ChartObjScale.ConvertRect(PhysicalCoordinates.DEVICE, annunciatorRect, GetPositionType());
                RT3DFrame barFrame = new RT3DFrame(ChartObjScale, rect, newAttrib);
                barFrame.SetResizeMultiplier(ResizeMultiplier);
                // the 3D frame is only drawn when enabled.
                if (frame3DEnable) {
                    barFrame.Draw(g2);
                }
                // The base attributes are restored so the alarm fill does not reach later drawing
                // that uses this scale.
                ChartObjScale.SetCurrentAttributes(ChartObjAttributes);


                /* for display, inset from the box so the border isn't covered up*/
                Dimension inset = ChartObjScale.ConvertDimension(PhysicalCoordinates.WORLD,
                                      new Dimension((double)(ChartObjAttributes.LineWidth + 2),-(double)(ChartObjAttributes.LineWidth + 2)));                
               
                Rectangle2D extnded = new Rectangle2D(annunciatorRect.X + inset.Width, annunciatorRect.Y + inset.Height, 
                   annunciatorRect.Width - 2 * inset.Width, 
                    annunciatorRect.Height - 2 * inset.Height);

                
                DrawRTIndicatorStrings(g2, primaryChannel, extnded);
            }
        }

        /// <summary>
        /// The method to draw this RTAnnunciator graph object on the specified surface.
        /// </summary>
        /// <param name="g2"> The Graphics context used to draw the annunciator.</param>
        /// 
        public override void Draw(Graphics g2) {
            if (GetChartObjEnable() != ChartObj.ENABLE) {
                return;
            }
            int errorno = base.ErrorCheck(ChartObj.NO_ERROR);
            if (errorno != ChartObj.NO_ERROR) {
                return;
            }
            PrePlot(g2);
            DrawRTAnnunciatorPlot(g2, ThePath);
        }

        /// <summary>
        /// The method to determine if this RTAnnunciator graph object was impacted by the specified test point.
        /// If it did impact them then this method initializes the appropriate fields for the graph object  to support
        /// selection by the Graph object.
        /// </summary>
        /// <param name="testpoint">The point in device coordinates to test for intersection.</param>
        /// <param name="np">The NearestPoint structure to receive the nearest point information</param> 
        /// <returns>The method returns the index of the nearest point to the test point along with
        /// the distance in the parameter nearestpoint </returns>
        public override Boolean CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint) {
            Boolean test = false;
            // A null argument gets a scratch object, so the test still runs but its result is
            // discarded.
            NearestPointData mynp = nearestpoint ?? new NearestPointData();
            if (CheckIntersection(testpoint, mynp)) {
                mynp.NearestPointValid = true;
                mynp.ActualPoint = rtDataSource.CurrentPointValue;
                mynp.NearestPoint = rtDataSource.CurrentPointValue;
                mynp.NearestPointMinDistance = 0;
                mynp.NearestPointIndex = 0;
                    test = true;
            }
            return test;
        }

        /// <summary>
        /// The method to determine if this RTAnnunciator graph object was impacted by the specified test point.
        /// If it did impact them then this method initializes the appropriate fields for the graph object  to support
        /// selection by the GraphObj.
        /// </summary>
        /// <param name="testpoint">The point to test for intersection.</param>
        /// <param name="np">the nearest point in this RTAnnunciator to the test point(if the test intersected). If the
        /// test did not intersect then this parameter is undefined.</param>
        /// <returns>boolean indicating whether the test point intersected the annunciator</returns>
        /// 

        public override Boolean CheckIntersection(Point2D testpoint, NearestPointData np) {
            Boolean test = false;
            double currentprocessvalue = GetCurrentProcessValue(primaryChannel);
            // This read is never used, but it still requires a data source to be set.
            double currentprocesstimestamp = rtDataSource.TimeStamp;
            // convert annunciatorRecte to device coordinates - handle both user and device
            Rectangle2D annunRectDevice = ChartObjScale.ConvertRect(PhysicalCoordinates.DEVICE, annunciatorRect, GetPositionType());

            // Coordinates are cut to integers for the test, so fractional positions round toward
            // zero.
            if (annunRectDevice.Contains((int)testpoint.GetX(), (int)testpoint.GetY())) {
                test = true;
                // A hit reports the current point with distance 0 and index 0, because the
                // annunciator shows only one value.
                np.NearestPointValid = true;
                np.NearestPoint = rtDataSource.CurrentPointValue;
                np.ActualPoint = rtDataSource.CurrentPointValue;
                np.NearestPointMinDistance = 0;
                np.NearestPointIndex = 0;
            }

            return (test);
        }


        /// <summary>
        /// Gets the RTProcessVar associated with the annunciator. The associated RTProcessVar
        /// performs the key function of providing the access to the all the variables  that have been monitored. The
        /// RTProcessVar takes care of the common chores for each RTProcessVar - alarm checking and notifications.
        /// </summary>
        public override RTProcessVar GetRTProcessVar() {
            return rtDataSource;
        }

        /// <summary>
        /// Gets the RTProcessVar associated with the process var listed at index in the RTScope object 
        /// for this RTAnnunciator. This is the RTProcessVar that the RTAnnunciator uses to update.
        /// </summary>
        public override RTProcessVar GetRTProcessVar(int channel) {
            // One data source serves every channel, so the channel argument is ignored.
            return rtDataSource;
        }

        /// <summary>
        /// Gets the data set associated with current channel.  
        /// </summary>
        public override ChartDataset GetDataset() {
            return rtDataSource.ProcessVarDataset;
        }

        /// <summary>
        /// Gets the bounding recangle of the object in the WorkingCoordinates. The units for the bounding rectangle are
        /// either user coordinates at constructon or device coordinates  after calling the <see
        /// cref="RTSingleValueIndicator.SetCoordinateType"/> method.
        /// </summary>
        public Rectangle2D AnnunciatorRect {
            get { return annunciatorRect; }
            // Null is ignored, which keeps the rectangle set for ErrorCheck. Other values are
            // cloned so the caller can reuse theirs.
            set { if (value != null) { annunciatorRect = (Rectangle2D)value.Clone(); } }
        }

        public Boolean Frame3DEnable {
            get { return frame3DEnable; }
            set { frame3DEnable = value; }
        }
  

    }
}
