/*
 * Draws a meter value as a band around a circular meter scale, either as one continuous arc or as
 * a row of separate segments. Draw checks that the object is enabled and error free, then
 * DrawMeterIndicator reads the channel value and DrawArcIndicator picks a renderer by
 * indicatorSubtype. DrawMeterArc paints a full background arc and then the value arc.
 * DrawArcWedges builds each segment as a closed GraphicsPath from an outer edge and an inner edge,
 * using the cap helpers. Radii are fractions of the frame's arc radius, and the one shared
 * GraphicsPath is reset between shapes so figures never merge.
 */
using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;

using System.Drawing.Drawing2D;


namespace com.ixnerel.rtgraphnet6
{
    //**     Description:
    //         The RTMeterArcIndicator class contains the methods draw different forms
    //         of arc indicators.

    public class RTMeterArcIndicator : RTMeterIndicator
    {
        /// <summary>
        /// IndicatorSubtype values: a plain meter arc, a segmented arc, or segmented wedges.
        /// </summary>
        public const int RTMETERARCINDICATOR = 1;
        public const int RTARCINDICATOR = 2;
        public const int RTWEDGEARCINDICATOR = 3;
        /// <summary>
        /// Cap styles of the segment ends: an arc along the radius, a straight line, or a rounded
        /// bulge.
        /// </summary>
        public const int roundnormal = 0;
        public const int butt = 1;
        public const int projectingsquare = 2;

        /// <summary>
        /// Both radii are fractions of the device arc radius, used by the continuous arc too. The
        /// three-argument constructor sets 0.5 and 0.9, not the 0.75 here. For example, a device
        /// radius of 200 with 0.5 and 0.75 gives a band from 100 to 150 pixels.
        /// </summary>
        internal double innerValueArcNormalized = 0.5;			// inner edge of segmented arc indicator
        internal double outerValueArcNormalized = 0.75;			// outer edge of segmented arc indicator
        /// <summary>
        /// Value units, converted to degrees by ValueToDegreesW. Width is the filled part of each
        /// step and spacing is the step between segment starts, so width 8 with spacing 10 leaves a
        /// gap of 2 units.
        /// </summary>
        internal double segmentWidth = 8.0;						// segment width
        internal double segmentSpacing = 10.0;						// segment frame start

        /// <summary>
        /// Passed unchanged to GetNumSegments to decide how the value maps to a count of lit
        /// segments.
        /// </summary>
        internal int segmentValueRoundMode = 1;

        /// <summary>
        /// Compared against roundnormal, butt and projectingsquare. In DrawArcWedges a value
        /// outside 0 to 2 adds no edge at all on that side of the segment.
        /// </summary>
        internal int outerArcCapStyle = 0;
        internal int innerArcCapStyle = 0;

        /// <summary>
        /// Adds no checks of its own. A nonzero result from the base makes Draw skip all drawing.
        /// </summary>
        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        /// <summary>
        /// Shared by every constructor so defaults are set before the frame and data source are
        /// attached.
        /// </summary>
        private void InitDefaults()
        {
            this.ChartObjType = 5333;
            indicatorSubtype = RTMETERARCINDICATOR;
            ZOrder = 150;
        }

        public RTMeterArcIndicator()
        {
            InitDefaults();
        }

        // copy constructor
        public void Copy(RTMeterArcIndicator source)
        {
            if (source != null)
            {

                base.Copy(source);
                innerValueArcNormalized = source.innerValueArcNormalized;
                outerValueArcNormalized = source.outerValueArcNormalized;
                segmentWidth = source.segmentWidth;
                segmentSpacing = source.segmentSpacing;

                if (source.indicatorBackground != null)
                    indicatorBackground = (ChartAttribute)(source.indicatorBackground.Clone());
                indicatorBackgroundEnable = source.indicatorBackgroundEnable;
                segmentValueRoundMode = source.segmentValueRoundMode;
                indicatorSubtype = source.indicatorSubtype;
                outerArcCapStyle = source.outerArcCapStyle;
                innerArcCapStyle = source.innerArcCapStyle;
            }
        }

        // clone data member using copy constructor
        public override System.Object Clone()
        {
            RTMeterArcIndicator newExt = new RTMeterArcIndicator();
            newExt.Copy(this);
            return newExt;
        }

        // initialize the data members of the arc indicator
        public void InitMeterArc(RTProcessVar datasource, double innerarc, double outerarc,
                                    ChartAttribute attrib)
        {
            SetRTDataSource(datasource);
            innerValueArcNormalized = innerarc;
            outerValueArcNormalized = outerarc;
            ChartObjAttributes = attrib;
        }


        // class constructor
        public RTMeterArcIndicator(RTMeterCoordinates frame, RTProcessVar datasource)
        {
            InitDefaults();
            SetChartObjScale(frame);
            InitMeterArc(datasource, 0.5, 0.9, new ChartAttribute());
        }

        // class constructor
        public RTMeterArcIndicator(RTMeterCoordinates frame, RTProcessVar datasource, double innerarc, double outerarc,
            ChartAttribute attrib)
        {
            InitDefaults();
            SetChartObjScale(frame);
            InitMeterArc(datasource, innerarc, outerarc, attrib);
        }

        // Given a center position and corresponding arc radius, return the chord radius for cap at specified degrees
        private double GetOuterCapRadius(Point2D centerpos, double radiusmajordev, double degrees, double wedgewidthdegrees)
        {
            // The y term is subtracted because device y grows downward, so angles here run
            // counterclockwise in the usual math sense.
            double x1 = centerpos.GetX() + radiusmajordev * Math.Cos(ChartSupport.ToRadians(degrees));
            double y1 = centerpos.GetY() - radiusmajordev * Math.Sin(ChartSupport.ToRadians(degrees));

            double x2 = centerpos.GetX() + radiusmajordev * Math.Cos(ChartSupport.ToRadians(degrees - wedgewidthdegrees));
            double y2 = centerpos.GetY() - radiusmajordev * Math.Sin(ChartSupport.ToRadians(degrees - wedgewidthdegrees));

            double centerx = (x1 + x2) / 2.0;
            double centery = (y1 + y2) / 2.0;
            double chordradius = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2)) / 2.0;
            return chordradius;
        }

        // Outer Cap has same arc indicator radius
        private void AddOuterCapRadius(GraphicsPath path, Point2D centerpos, double radiusmajordev, double degrees, double wedgewidthdegrees)
        {
            double x1 = centerpos.GetX() + radiusmajordev * Math.Cos(ChartSupport.ToRadians(degrees));
            double y1 = centerpos.GetY() - radiusmajordev * Math.Sin(ChartSupport.ToRadians(degrees));
            double x2 = centerpos.GetX() + radiusmajordev * Math.Cos(ChartSupport.ToRadians(degrees - wedgewidthdegrees));
            double y2 = centerpos.GetY() - radiusmajordev * Math.Sin(ChartSupport.ToRadians(degrees - wedgewidthdegrees));
            if (outerArcCapStyle == 1)
            {
                path.AddLine((float)x1, (float)y1, (float)x2, (float)y2);
                return;
            }
            else
                if (outerArcCapStyle == 0)
            {
                Rectangle2D bounds = new Rectangle2D(centerpos.GetX() - radiusmajordev, centerpos.GetY() - radiusmajordev, 2 * radiusmajordev, 2 * radiusmajordev);
                Arc2D theArc = new Arc2D(bounds, degrees, -wedgewidthdegrees, 0);
                // Angles are negated because GraphicsPath.AddArc measures clockwise while the
                // angles here run counterclockwise. The negative extent therefore becomes a
                // positive, clockwise sweep.
                path.AddArc(
                    (float)theArc.GetX(),
                    (float)theArc.GetY(),
                    (float)theArc.GetWidth(),
                    (float)theArc.GetHeight(),
                    (float)-theArc.StartAngle,
                    (float)-theArc.ExtentAngle);
                return;
            }
            else
            {
                // Round bulge: a half circle whose diameter is the chord between the two end
                // points, centered on the chord's midpoint.
                double centerx = (x1 + x2) / 2.0;
                double centery = (y1 + y2) / 2.0;
                double chordradius = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2)) / 2.0;
                Rectangle2D capbounds = new Rectangle2D(centerx - chordradius, centery - chordradius, 2 * chordradius, 2 * chordradius);
                capbounds.NormalizeHW();

                // The radial direction through the chord midpoint is degrees − width/2. Starting
                // 90° past it and sweeping −180° passes through it, so the bulge points outward.
                // For degrees 90 and width 10, the sweep runs from 175° down to −5°, crossing 85°.
                Arc2D captheArc = new Arc2D(capbounds, degrees + 90.0 - wedgewidthdegrees / 2.0, -180.0, 0);
                path.AddArc(
                    (float)captheArc.GetX(),
                    (float)captheArc.GetY(),
                    (float)captheArc.GetWidth(),
                    (float)captheArc.GetHeight(),
                    (float)-captheArc.StartAngle,
                    (float)-captheArc.ExtentAngle);
                return;
            }
        }

        /// <summary>
        /// Mirror of AddOuterCapRadius on the inner radius, traced in the opposite direction. It
        /// starts where the outer edge ended, so the closed figure outlines the segment without
        /// crossing itself.
        /// </summary>
        private void AddInnerCapRadius(GraphicsPath path, Point2D centerpos, double radiusminordev, double degrees, double wedgewidthdegrees)
        {
            double x1 = centerpos.GetX() + radiusminordev * Math.Cos(ChartSupport.ToRadians(degrees));
            double y1 = centerpos.GetY() - radiusminordev * Math.Sin(ChartSupport.ToRadians(degrees));
            double x2 = centerpos.GetX() + radiusminordev * Math.Cos(ChartSupport.ToRadians(degrees - wedgewidthdegrees));
            double y2 = centerpos.GetY() - radiusminordev * Math.Sin(ChartSupport.ToRadians(degrees - wedgewidthdegrees));
            if (innerArcCapStyle == 1)
            {
                // Drawn from the second point back to the first, reversing the outer edge's
                // direction.
                path.AddLine((float)x2, (float)y2, (float)x1, (float)y1);
                return;
            }
            else
                if (innerArcCapStyle == 0)
            {
                Rectangle2D bounds = new Rectangle2D(centerpos.GetX() - radiusminordev, centerpos.GetY() - radiusminordev, 2 * radiusminordev, 2 * radiusminordev);
                // Starts at degrees minus the width with a positive extent, running back toward
                // the segment's start angle.
                Arc2D theArc = new Arc2D(bounds, degrees - wedgewidthdegrees, wedgewidthdegrees, 0);
                path.AddArc(
                    (float)theArc.GetX(),
                    (float)theArc.GetY(),
                    (float)theArc.GetWidth(),
                    (float)theArc.GetHeight(),
                    (float)-theArc.StartAngle,
                    (float)-theArc.ExtentAngle);
                return;
            }
            else
            {
                double centerx = (x2 + x1) / 2.0;
                double centery = (y2 + y1) / 2.0;

                double chordradius = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 2.0;
                Rectangle2D capbounds = new Rectangle2D(centerx - chordradius, centery - chordradius, 2 * chordradius, 2 * chordradius);
                capbounds.NormalizeHW();

                // Starts 90° before the radial direction and sweeps −180°, passing through the
                // direction opposite the radial one. The bulge therefore points toward the meter
                // center.
                Arc2D captheArc = new Arc2D(capbounds, degrees - 90.0 - wedgewidthdegrees / 2.0, -180.0, 0);
                path.AddArc(
                    (float)captheArc.GetX(),
                    (float)captheArc.GetY(),
                    (float)captheArc.GetWidth(),
                    (float)captheArc.GetHeight(),
                    (float)-captheArc.StartAngle,
                    (float)-captheArc.ExtentAngle);
                return;
            }
        }

        // draws the arc as evenly spaced segments, each closed with caps at its ends
        // Line caps are drawn to get good appearance. Using standard caps with a large line thickness makes the cap edges look sharp instead of smooth
        private void DrawArcWedges(Graphics g2, GraphicsPath path, double currentvalue)
        {
            RTMeterCoordinates frame = (RTMeterCoordinates)GetChartObjScale();
            double radiusmajor = frame.ArcRadius;

            double clampedvalue = ClampIndicatorPosition(currentvalue);
            
            double degrees = frame.ValueToDegrees(clampedvalue);
            double wedgewidth = frame.ValueToDegreesW(segmentWidth);
            double spacingwidth = frame.ValueToDegreesW(segmentSpacing);
            // The radius is converted once to device units and reused for every segment.
            double radiusdev = ((PolarCoordinates)ChartObjScale).ConvertRadius(0, radiusmajor, 1);
            double radiusmajordev = radiusdev * outerValueArcNormalized;
            double radiusminordev = radiusdev * innerValueArcNormalized;

            double grapharearatio = ChartObjScale.GetGraphAspectRatio();
            int numsegments;

            // A clone is filled so alarm coloring never changes the shared ChartObjAttributes. The
            // alarm color uses the unclamped value.
            ChartAttribute innerstring = (ChartAttribute)(ChartObjAttributes.Clone());
            if (AlarmIndicatorColorMode == COLOR_INDICATOR_FILL)
            {
                Color seriescolor = GetAlarmFillColor(primaryChannel, currentvalue);
                innerstring.FillColor = seriescolor;
                innerstring.PrimaryColor = innerstring.FillColor;
            }
            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(innerstring);

            Point2D xworld = new Point2D();
            // Converts the physical origin to device pixels. This point is the center used for
            // every segment.
            ChartObjScale.ConvertCoord(xworld, ChartObj.DEV_POS, new Point2D(), ChartObj.PHYS_POS);
            Point2D center = xworld;
            numsegments = GetNumSegments(frame.StartArcAngle, degrees, spacingwidth, segmentValueRoundMode);
            // The angle is reset to the arc start after counting segments, and it steps down by
            // spacingwidth for each wedge.
            degrees = frame.StartArcAngle;

            // The wedge count covers the whole arc regardless of the value. For example, an extent
            // of 240° and a spacing of 12° give 20 wedges.
            int numwedges = (int)Math.Round(Math.Abs(frame.ArcExtent / spacingwidth));

            path.Reset();
            for (int i = 0; i < numwedges; i++)
            {
                bool drawstringareflag = false;
                // With no background, wedges past the lit count have nothing to fill, so the loop
                // stops early.
                if (i >= numsegments && indicatorBackgroundEnable == false)
                    break;  // done

                GetOuterCapRadius(center, radiusmajordev, degrees, wedgewidth);
                switch (outerArcCapStyle)
                {
                    case roundnormal:
                        AddOuterCapRadius(path, center, radiusmajordev, degrees, wedgewidth);
                        break;
                    case butt:
                        AddOuterCapRadius(path, center, radiusmajordev, degrees, wedgewidth);
                        break;
                    case projectingsquare:
                        AddOuterCapRadius(path, center, radiusmajordev, degrees, wedgewidth);
                        break;
                }
                switch (innerArcCapStyle)
                {
                    case roundnormal:
                        AddInnerCapRadius(path, center, radiusminordev, degrees, wedgewidth);
                        break;
                    case butt:
                        AddInnerCapRadius(path, center, radiusminordev, degrees, wedgewidth);
                        break;
                    case projectingsquare:
                        AddInnerCapRadius(path, center, radiusminordev, degrees, wedgewidth);
                        break;
                }


                // Closing joins the end of the inner edge back to the start of the outer edge.
                path.CloseFigure();
                degrees -= spacingwidth;
                // In the segmented arc, wedges before numsegments keep the value attributes. Once
                // the count is reached the background is set, and it stays set for the remaining
                // wedges.
                if (indicatorSubtype == RTARCINDICATOR)
                { // draw whole wedge area uniformly
                    drawstringareflag = true;
                    if (i >= numsegments && indicatorBackgroundEnable == true)
                        ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                }
                else
                    if (i != numsegments - 1) // fill in remaining area with background color
                {
                    if (indicatorBackgroundEnable == true)
                    {
                        ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                        drawstringareflag = true;
                    }
                }
                else
                { // draw only wedge that contains value;
                    ((UserCoordinates)ChartObjScale).SetCurrentAttributes(innerstring);
                    drawstringareflag = true;

                }
                if (drawstringareflag == true)
                    ((UserCoordinates)ChartObjScale).DrawFillPath(g2, path);
                // Reset after every wedge so each one is filled as its own path.
                path.Reset();
            }
        }


        /// <summary>
        /// The background spans the whole scale from start to EndArcScale. The value arc goes from
        /// the start to the clamped value, drawn afterward so it lies on top.
        /// </summary>
        private void DrawMeterArc(Graphics g2, GraphicsPath path, double currentvalue)
        {
            RTMeterCoordinates frame = (RTMeterCoordinates)GetChartObjScale();

            double clampedvalue = ClampIndicatorPosition(currentvalue);
            
            double degrees = frame.ValueToDegrees(frame.EndArcScale);
            ChartAttribute innerstring;
            innerstring = (ChartAttribute)(ChartObjAttributes.Clone());
            if (AlarmIndicatorColorMode == COLOR_INDICATOR_FILL)
            {
                Color seriescolor = GetAlarmFillColor(primaryChannel, currentvalue);
                innerstring.FillColor = seriescolor;
                innerstring.PrimaryColor = innerstring.FillColor;
            }

            if (indicatorBackgroundEnable == true)
            {
                ((UserCoordinates)ChartObjScale).SetCurrentAttributes(indicatorBackground);
                frame.DrawArcDegrees(g2, path, frame.StartArcAngle, degrees, innerValueArcNormalized, outerValueArcNormalized);
                path.Reset();
            }
            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(innerstring);
            degrees = frame.ValueToDegrees(clampedvalue);
            frame.DrawArcDegrees(g2, path, frame.StartArcAngle, degrees, innerValueArcNormalized, outerValueArcNormalized);
            path.Reset();
        }


        /// <summary>
        /// A subtype outside the three constants draws nothing.
        /// </summary>
        private void DrawArcIndicator(Graphics g2, GraphicsPath path, double currentvalue)
        {
            RTMeterCoordinates frame = (RTMeterCoordinates)GetChartObjScale();

            double endarc = frame.endArcScale;
            double startarc = frame.StartArcScale;
            double currentarcdegrees = frame.ValueToDegrees(currentvalue);
            path.Reset();
            switch (indicatorSubtype)
            {
                case RTMETERARCINDICATOR:
                    DrawMeterArc(g2, path, currentvalue);
                    break;
                case RTARCINDICATOR:
                    DrawArcWedges(g2, path, currentvalue);
                    break;
                case RTWEDGEARCINDICATOR:
                    DrawArcWedges(g2, path, currentvalue);
                    break;
            }
        }

        /// <summary>
        /// The value is read once per draw and shared by the arc and the text. The text rectangle
        /// is a square of the arc radius around the physical origin.
        /// </summary>
        private void DrawMeterIndicator(Graphics g2, GraphicsPath path)
        {
            double currentvalue;

            RTMeterCoordinates frame = (RTMeterCoordinates)GetChartObjScale();
            currentvalue = GetCurrentProcessValue(primaryChannel);
            ((UserCoordinates)ChartObjScale).SetCurrentAttributes(ChartObjAttributes);
            DrawArcIndicator(g2, path, currentvalue);

            Rectangle2D viewrect = new Rectangle2D(-frame.ArcRadius, -frame.ArcRadius, 2.0 * frame.ArcRadius, 2.0 * frame.ArcRadius);
            DrawRTIndicatorStrings(g2, primaryChannel, viewrect);
            path.Reset();

        }

        // draw chart attribute
        // virtual public void Draw(Graphics g2)
        // * Method Description :
        // *      draw chart attribute
        public override void Draw(Graphics g2)
        {
            if (GetChartObjEnable() != 1)
                return;

            if (ErrorCheck(0) != 0)
                return;
            PrePlot(g2);

            DrawMeterIndicator(g2, ThePath);
        }


        // virtual public bool CalcNearestPoint(Graphics g2, Point2D testpoint, int nmode,
        //    NearestPointData nearestpoint)
        // * Method Description :
        // *    Calculate CalcNearestPoint on path
        public override bool CalcNearestPoint(Point2D testpoint, int nmode,
            NearestPointData nearestpoint)
        {
            return false;
        }


        // virtual public bool CheckIntersection(Point2D testpoint, NearestPointData np)
        // * Method Description :
        // *    Check if testpoint is within mins and maxes
        public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
        {
            return false;
        }

        /// <summary>
        /// No range check is made; the inner value is not required to stay below the outer one.
        /// </summary>
        public double InnerValueArcNormalized
        {
            set { innerValueArcNormalized = value; }
            get { return innerValueArcNormalized; }
        }

        public double OuterValueArcNormalized
        {
            set { outerValueArcNormalized = value; }
            get { return outerValueArcNormalized; }
        }

        /// <summary>
        /// Read on every draw, so a change takes effect the next time the indicator is drawn.
        /// </summary>
        public double SegmentWidth
        {
            set { segmentWidth = value; }
            get { return segmentWidth; }
        }

        public double SegmentSpacing
        {
            set { segmentSpacing = value; }
            get { return segmentSpacing; }
        }

        /// <summary>
        /// Only DrawArcWedges uses this, through GetNumSegments.
        /// </summary>
        public int SegmentValueRoundMode
        {
            set { segmentValueRoundMode = value; }
            get { return segmentValueRoundMode; }
        }

        /// <summary>
        /// Only the segmented subtypes read the cap styles; the continuous arc ignores them.
        /// </summary>
        public int OuterArcCapStyle
        {
            set { outerArcCapStyle = value; }
            get { return outerArcCapStyle; }
        }

        public int InnerArcCapStyle
        {
            set { innerArcCapStyle = value; }
            get { return innerArcCapStyle; }
        }

    }
}	// end namespace
