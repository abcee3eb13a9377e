namespace com.ixnerel.rtgraphnet6;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

/// <summary>
/// Create a R-T meter dial indicator. This indicator can be 
/// created in various state. The outer scale of the meter isis created with a RTMeterAxis object. To create a complete 
/// analog meter, set the MeterAxis property of this object to the RTMeterAxis object associated with the RTMeterIndicator  
/// </summary>
public class RTMeterNeedleIndicator : RTMeterIndicator
{
    /// <summary>
    /// Length of the needle base in relation to the length of the needle head.
    /// </summary>
    public double NeedleOverhang
    {
        set => needleOverhang = value;
        get => needleOverhang;
    }

    /// <summary>
    /// Radius in device units of the circle drawn at the pivot point of a
    /// QC_InstNeedle.
    /// </summary>
    public double PivotRadius
    {
        set => pivotRadius = value;
        get => pivotRadius;
    }

    /// <summary>
    /// Color used to draw the needle pivot.
    /// </summary>
    public Color PivotColor
    {
        set => pivotColor = value;
        get => pivotColor;
    }

    /// <summary>
    /// Flag to draw the pivot point.
    /// </summary>
    public bool PivotDrawFlag
    {
        set => pivotDrawFlag = value;
        get => pivotDrawFlag;
    }

    /// <summary>
    /// Width of the needle base measured in linear coordinate units of the needle coordinate system.
    /// </summary>
    public double NeedleBaseWidth
    {
        set => needleBaseWidth = value;
        get => needleBaseWidth;
    }

    /// <summary>
    /// Multiplier applied to needle base to get needle head width.
    /// </summary>
    public double NeedleHeadWidthMultiplier
    {
        set => needleHeadWidthMultiplier = value;
        get => needleHeadWidthMultiplier;
    }

    /// <summary>
    /// Multiplier applied to needle length to get needle head length.
    /// </summary>
    public double NeedleHeadLengthMultiplier
    {
        set => needleHeadLengthMultiplier = value;
        get => needleHeadLengthMultiplier;
    }

    /// <summary>
    /// Position of the needle head controid in relation to the origin.
    /// </summary>
    public double NeedleLength
    {
        set => needleLength = value;
        get => needleLength;
    }

    /// <summary>
    /// The angle, in degrees, of the tip of a pie wedge type of needle indicator.
    /// </summary>
    public double PieWedgeDegrees
    {
        set => pieWedgeDegrees = value;
        get => pieWedgeDegrees;
    }

    /// <summary>
    /// Length of the needle base in relation to the length of the needle head.
    /// </summary>
    internal double needleOverhang = 0.25;

    /// <summary> 
    /// Radius in device units of the circle drawn at the pivot point of a
    /// QC_InstNeedle.
    /// </summary>
    internal double pivotRadius = 4.0;

    /// <summary>
    /// Color used to draw the needle pivot.
    /// </summary>
    internal Color pivotColor = Color.Black;

    /// <summary>
    /// Flag to draw the pivot point.
    /// </summary>
    internal bool pivotDrawFlag = true;

    /// <summary>
    /// Width of the needle base measured in linear coordinate units of the needle coordinate system.
    /// </summary>
    internal double needleBaseWidth = 3;

    /// <summary>
    /// Multiplier applied to needle base to get needle head width.
    /// </summary>
    internal double needleHeadWidthMultiplier = 2.5;

    /// <summary>
    /// Multiplier applied to needle length to get needle head length.
    /// </summary>
    internal double needleHeadLengthMultiplier = 0.2;

    /// <summary>
    /// Position of the needle head controid in relation to the origin.
    /// </summary>
    internal double needleLength = 0.5;

    /// <summary>
    /// The angle, in degrees, of the tip of a pie wedge type of needle indicator.
    /// </summary>
    internal double pieWedgeDegrees = 10.0;

    /// <summary>
    /// Check error for any internal consistency problems.
    /// <returns>0 if no errors, > 0 if there are errors.</returns>
    /// </summary>
    public override int ErrorCheck(int nerror)
    {
        return base.ErrorCheck(nerror);
    }

    private void InitDefaults()
    {
        ChartObjType = 5331;
        indicatorSubtype = 1;
        ZOrder = 150;
    }

    /**
     * Copy the contents of one MeterNeedle object into another.
     * @param source - object with contents to be copied.
     */
    public void Copy(RTMeterNeedleIndicator source)
    {
        if (source != null)
        {
            base.Copy(source);
            needleOverhang = source.needleOverhang;
            pivotRadius = source.pivotRadius;
            pivotColor = source.pivotColor;
            pivotDrawFlag = source.pivotDrawFlag;
            needleBaseWidth = source.needleBaseWidth;
            needleLength = source.needleLength;
            pieWedgeDegrees = source.pieWedgeDegrees;
            needleHeadWidthMultiplier = source.needleHeadWidthMultiplier;
            needleHeadLengthMultiplier = source.needleHeadLengthMultiplier;
        }
    }

    /**
     *  Clone this object.
     */
    public override Object Clone()
    {
        RTMeterNeedleIndicator copy = new RTMeterNeedleIndicator();
        copy.Copy(this);
        return copy;
    }

    /// <summary>
    /// Create a new Meter with all default values.
    /// </summary>
    public RTMeterNeedleIndicator()
    {
        InitDefaults();
    }

    /// <summary>
    /// Create a new Meter graph type.
    /// <param name="frame">   The ChartFrame coordinate system that bounds the graph.</param>
    /// <param name="datasource"> The reference to the dataCollector holding the method of plotting the data.</param>
    /// </summary>
    public RTMeterNeedleIndicator(RTMeterCoordinates frame, RTProcessVar datasource)
    {
        InitDefaults();
        SetChartObjScale(frame);
        InitMeterNeedle(datasource, 0.66, 0.05, 3.0, new ChartAttribute());
    }

    /// <summary>
    /// Create a new QCMeterNeedleIndicator graph type.
    /// <param name="frame">   The ChartFrame coordinate system that bounds the graph.</param>
    /// <param name="datasource">  A reference to the dataCollector holding the method of plotting the data.</param>
    /// <param name="needlelength">    Double value specifying the length between the pivot point of the needle 
    /// and head controid of the needle.</param>
    /// <param name="needleoverhang">  Double value indicating the length of the overhang behind the pivot point of the needle.</param>
    /// <param name="needlewidth">     Double value setting the width of the base of the needle.</param>
    /// <param name="attrib">     ChartAttribute object specifying the needle colors and appearance.</param>
    /// </summary>
    public RTMeterNeedleIndicator(RTMeterCoordinates frame, RTProcessVar datasource, double needlelength,
      double needleoverhang, double needlewidth, ChartAttribute attrib)
    {
        InitDefaults();
        SetChartObjScale(frame);
        InitMeterNeedle(datasource, needlelength, needleoverhang, needlewidth, attrib);
    }

    /// <summary>
    /// Initialize a new Meter Needle.
    /// <param name="datasource">  Data to be plotted.</param>
    /// <param name="needlelength">    Length of needle form pivot point to controid of the head of needle.</param>
    /// <param name="needleoverhang">  Length of the back overhang behind the pivot point.</param>
    /// <param name="needlewidth">     Width of the needle base.</param>
    /// <param name="attrib">  Attribure object specifying how to draw the needle.</param>
    /// </summary>
    public void InitMeterNeedle(RTProcessVar datasource, double needlelength, double needleoverhang,
      double needlewidth, ChartAttribute attrib)
    {
        SetRTDataSource(datasource);
        needleLength = needlelength;
        needleBaseWidth = needlewidth;
        needleOverhang = needleoverhang;
        ChartObjAttributes = attrib;
    }

    public void AutoCalcMeterNeedle()
    {
        double r = ((RTMeterCoordinates)GetChartObjScale()).ArcRadius;
        // The radius is converted to device units so the tick length, which is in device units,
        // can be subtracted from it directly.
        var r1 = ((PolarCoordinates)ChartObjScale).ConvertRadius(0, r, 1);
        if (meterAxis != null)
            if (meterAxis.GetAxisTickDir() == 0)
            {
                // When the ticks point inward (tick direction 0), the needle is shortened by one
                // scaled major tick length so its tip stops at the inner ends of the ticks. The
                // subtraction is done in device units, and the result is converted back to scale
                // units.
                r1 = r1 - meterAxis.GetAxisMajorTickLength()* ResizeMultiplier;
            }
        r = ((PolarCoordinates)ChartObjScale).ConvertRadius(1, r1, 0);
        needleLength =  r;
    }

    private void DrawSimpleNeedle(Graphics g2, GraphicsPath path, double radius, double currentvalue)
    {

        // The reading is clamped first, so out-of-range values put the needle just past the end of
        // the dial instead of spinning it around the arc.
        double cvalue = ClampIndicatorPosition(currentvalue);
        double angle = ((RTMeterCoordinates)GetChartObjScale()).ValueToDegrees(cvalue);
        Point2D cp = new Point2D();
        double r = ((PolarCoordinates)ChartObjScale).ConvertRadius(0, radius, 1);
        double rad = ChartSupport.ToRadians(angle);

        double ar = ChartObjScale.GetGraphAspectRatio();
        double width = needleBaseWidth * ResizeMultiplier;
        Point2D org = new Point2D();
        Point2D A = new Point2D();
        Point2D B = new Point2D();
        ChartObjScale.ConvertCoord(org, 0, new Point2D(), 1);
        // The tip is placed in polar scale coordinates (the radius and the angle in radians) and
        // then converted to device coordinates.
        cp.SetLocation(radius, rad);
        ChartObjScale.ConvertCoord(cp, 0, cp, 2);

        // Points A and B form the needle base. It sits behind the pivot at the overhang fraction
        // of the device radius, offset by half the width on each side of the needle line. The y
        // terms flip sign because device y grows downward. With an overhang of 0.25 and r = 100,
        // the base is 25 device units behind the pivot.
        A.X = org.X - needleOverhang * r * Math.Cos(rad) + width * Math.Sin(rad);
        A.Y = org.Y + needleOverhang * r * Math.Sin(rad) + width * Math.Cos(rad);

        B.X = org.X - needleOverhang * r * Math.Cos(rad) - width * Math.Sin(rad);
        B.Y = org.Y + needleOverhang * r * Math.Sin(rad) - width * Math.Cos(rad);

        // These three lines make a triangle from the base edge AB to the tip.
        path.AddLine((float)A.X, (float)A.Y, (float)B.X, (float)B.Y);
        path.AddLine((float)B.X, (float)B.Y, (float)cp.X, (float)cp.Y);
        path.AddLine((float)cp.X, (float)cp.Y, (float)A.X, (float)A.Y);
        // The needle is filled before the pivot is drawn, so the pivot disc is painted on top of
        // the needle.
        ChartObjScale.DrawFillPath(g2, path);
        path.Reset();

        if (pivotDrawFlag)
        {
            // The pivot uses its own solid attribute, which replaces the needle or alarm colouring
            // for this fill only.
            ChartAttribute att = new ChartAttribute(pivotColor, 1.0, DashStyle.Solid, pivotColor);
            ChartObjScale.SetCurrentAttributes(att);
            cp.SetLocation(0.0, 0.0);
            ChartObjScale.ConvertCoord(cp, 0, cp, 2);
            // The pivot radius is in device units, so the disc keeps the same pixel size whatever
            // the scale.
            Arc2D frontarc = new Arc2D(new Rectangle2D(cp.GetX() - pivotRadius, cp.GetY() - pivotRadius,
             2.0 * pivotRadius, 2.0 * pivotRadius), 0.0, 360, 2);
            path.AddArc((float)frontarc.GetX(), (float)frontarc.GetY(), (float)frontarc.GetWidth(),
              (float)frontarc.GetHeight(), (float)-(frontarc.StartAngle), (float)-frontarc.ExtentAngle);
            ChartObjScale.DrawFillPath(g2, path);
            path.Reset();
        }
    }

    private void DrawArrowNeedle(Graphics g2, GraphicsPath path, double radius, double currentvalue)
    {

        double cvalue = ClampIndicatorPosition(currentvalue);
        double angle = ((RTMeterCoordinates)GetChartObjScale()).ValueToDegrees(cvalue);
        Point2D cp = new Point2D();
        double r = ((PolarCoordinates)ChartObjScale).ConvertRadius(0, radius, 1);
        double rad = ChartSupport.ToRadians(angle);

        double ar = ChartObjScale.GetGraphAspectRatio();
        double width = needleBaseWidth * ResizeMultiplier;
        Point2D org = new Point2D();
        Point2D A = new Point2D();
        Point2D B = new Point2D();
        ChartObjScale.ConvertCoord(org, 0, new Point2D(), 1);
        cp.SetLocation(radius, rad);
        ChartObjScale.ConvertCoord(cp, 0, cp, 2);
        Arrow arrow = new Arrow();
        // The arrow spans both the length to the tip and the overhang, so the total is r times (1
        // + overhang).
        double needlelength = r * (1.0 + needleOverhang);

        ChartShape arrowshape = new ChartShape(ChartObjScale);
        arrow.SetArrowScaleFactor(1.0);
        // The natural arrow length is the shaft plus a head that is the head-length multiplier
        // fraction of the shaft. sf1 then scales this to the needle length, and the widths are
        // divided by sf1 so they come out as width after scaling.
        double tlength = arrow.ArrowShaftLength * (1.0 + needleHeadLengthMultiplier);
        arrow.ArrowHeadLength = arrow.ArrowShaftLength * needleHeadLengthMultiplier;
        double sf1 = needlelength / tlength;
        double headwidth = width / sf1;
        arrow.ArrowShaftHalfWidth = headwidth;
        double headwidthmul = needleHeadWidthMultiplier * headwidth;
        arrow.ArrowHeadHalfWidth = headwidthmul;

        arrow.SetArrowScaleFactor(sf1);
        arrowshape.SetShapeObj(arrow.GetArrowShape());
        arrowshape.SetLocation(cp.X, cp.Y);
        arrowshape.SetPositionType(0);
        arrowshape.SetShapeCoordsType(0);
        // The arrow shape is rotated by the needle angle in degrees and anchored at the tip point
        // computed above.
        arrowshape.SetShapeRotation(angle);
        arrowshape.ChartObjAttributes = ChartObjAttributes;
        arrowshape.DrawShape(g2, path);

        A.X = org.X - needleOverhang * r * Math.Cos(rad) + width * Math.Sin(rad);
        A.Y = org.Y + needleOverhang * r * Math.Sin(rad) + width * Math.Cos(rad);

        B.X = org.X - needleOverhang * r * Math.Cos(rad) - width * Math.Sin(rad);
        B.Y = org.Y + needleOverhang * r * Math.Sin(rad) - width * Math.Cos(rad);
        // A and B are computed here but not used after this point; the reset drops whatever
        // DrawShape left in the path.
        path.Reset();
        if (pivotDrawFlag)
        {
            ChartAttribute att = new ChartAttribute(pivotColor, 1.0, DashStyle.Solid, pivotColor);
            ChartObjScale.SetCurrentAttributes(att);
            cp.SetLocation(0.0, 0.0);
            ChartObjScale.ConvertCoord(cp, 0, cp, 2);
            Arc2D frontarc = new Arc2D(new Rectangle2D(cp.GetX() - pivotRadius, cp.GetY() - pivotRadius,
             2.0 * pivotRadius, 2.0 * pivotRadius), 0.0, 360, 2);
            path.AddArc((float)frontarc.GetX(), (float)frontarc.GetY(), (float)frontarc.GetWidth(),
              (float)frontarc.GetHeight(), (float)-(frontarc.StartAngle), (float)-frontarc.ExtentAngle);
            ChartObjScale.DrawFillPath(g2, path);
            path.Reset();
        }
    }

    private void DrawPieWedgeNeedle(Graphics g2, GraphicsPath path, double radius, double currentvalue)
    {
        double cvalue = ClampIndicatorPosition(currentvalue);
        double angle = ((RTMeterCoordinates)GetChartObjScale()).ValueToDegrees(cvalue);
        Point2D cp = new Point2D();
        double r = ((PolarCoordinates)ChartObjScale).ConvertRadius(0, radius, 1);
        double rad = ChartSupport.ToRadians(angle);

        double ar = ChartObjScale.GetGraphAspectRatio();
        cp.SetLocation(radius, rad);
        ChartObjScale.ConvertCoord(cp, 0, cp, 2);
        double sf = needleOverhang;
        // The vertical radius is scaled by the aspect ratio so the wedge keeps the shape of the
        // dial on a non-square plot area.
        double yw = r * ar;
        // The bounding box grows by the overhang fraction, so the wedge reaches past the needle
        // radius. With r = 100 and an overhang of 0.25, the box is 250 units wide.
        Arc2D arc = new Arc2D(new Rectangle2D(cp.GetX() - r - r * sf, cp.GetY() - yw - yw * sf,
         2.0 * (r + r * sf), 2.0 * (yw + yw * sf)), angle - pieWedgeDegrees / 2.0, pieWedgeDegrees, 2);
        ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
        // This draws on a new path rather than the caller's path, so the caller's path is left
        // unchanged by the wedge.
        path = new GraphicsPath();
        // GDI+ measures angles clockwise, so the start angle is mirrored. The wedge is centered on
        // the needle angle, with half the wedge width on each side.
        path.AddPie(arc.GetRectangle(), (float)(180.0 - angle - pieWedgeDegrees / 2.0), (float)pieWedgeDegrees);
        ChartObjScale.DrawFillPath(g2, path);
        path.Reset();
        if (pivotDrawFlag)
        {
            ChartAttribute att = new ChartAttribute(pivotColor, 1.0, DashStyle.Solid, pivotColor);
            ChartObjScale.SetCurrentAttributes(att);
            cp.SetLocation(0.0, 0.0);
            ChartObjScale.ConvertCoord(cp, 0, cp, 2);
            Arc2D frontarc = new Arc2D(new Rectangle2D(cp.GetX() - pivotRadius, cp.GetY() - pivotRadius,
             2.0 * pivotRadius, 2.0 * pivotRadius), 0.0, 360, 2);
            path.AddArc((float)frontarc.GetX(), (float)frontarc.GetY(), (float)frontarc.GetWidth(),
              (float)frontarc.GetHeight(), (float)-(frontarc.StartAngle), (float)-frontarc.ExtentAngle);
            ChartObjScale.DrawFillPath(g2, path);
            path.Reset();
        }
    }

    private void DrawNeedle(Graphics g2, GraphicsPath path, double currentvalue)
    {
        RTMeterCoordinates meterframe = (RTMeterCoordinates)GetChartObjScale();

        path.Reset();
        // Subtype 3 is an arrow, 2 is a pie wedge, and 1 or any other value falls back to the
        // simple needle.
        switch (indicatorSubtype)
        {
            case 3:
                DrawArrowNeedle(g2, path, needleLength, currentvalue);
                break;
            case 1:
                DrawSimpleNeedle(g2, path, needleLength, currentvalue);
                break;
            case 2:
                DrawPieWedgeNeedle(g2, path, needleLength, currentvalue);
                break;
            default:
                DrawSimpleNeedle(g2, path, needleLength, currentvalue);
                break;
        }

        return;
    }

    private void DrawMeterIndicator(Graphics g2, GraphicsPath path)
    {
        double currentvalue;

        Rectangle2D indicatorrect;
        RTMeterCoordinates meterframe = (RTMeterCoordinates)GetChartObjScale();

        // The label rectangle is the dial's bounding square in scale units, centered on the pivot.
        indicatorrect = new Rectangle2D(-meterframe.ArcRadius, -meterframe.ArcRadius, 2.0 * meterframe.ArcRadius,
          2.0 * meterframe.ArcRadius);
        currentvalue = GetCurrentProcessValue(primaryChannel);
        // The attributes are cloned so the alarm colour changes the fill for this frame only and
        // never changes the stored attributes.
        ChartAttribute attrib = (ChartAttribute)ChartObjAttributes.Clone();
        if (AlarmIndicatorColorMode == 1)
        {
            // In alarm colour mode 1, both the fill and the outline take the alarm colour for the
            // current value.
            attrib.FillColor = GetAlarmFillColor(primaryChannel, currentvalue);
            attrib.PrimaryColor = attrib.FillColor;
        }
        // The strings are drawn before the needle, so the needle paints over any text that
        // overlaps it.
        DrawRTIndicatorStrings(g2, primaryChannel, indicatorrect);
        ChartObjScale.SetCurrentAttributes(attrib);
        DrawNeedle(g2, path, currentvalue);
        path.Reset();
    }

    public override void Draw(Graphics g2)
    {
        // Disabled objects and objects that fail the error check draw nothing and leave the
        // graphics unchanged.
        if (GetChartObjEnable() != 1)
        {
            return;
        }

        if (ErrorCheck(0) != 0)
        {
            return;
        }

        // PrePlot must run before drawing so the coordinate conversions used by the needle are set
        // up for this frame.
        PrePlot(g2);
        DrawMeterIndicator(g2, ThePath);
    }

    /// <summary>
    /// Calculates the nearest point to a point in device units for this object. Since this object has no drawn geometry, the result will always 
    /// be false. The (x,y) value is simply drawn in the background anywhere the entire coordinate system is defined in.
    /// <param name="testpoint">   Point to test if it is near the curve.</param>
    /// <param name="nmode">       Calculation method to use to find nearest point.</param>
    /// <param name="nearestpoint"> NearestPointData object contains the nearest point and distance away.</param>
    /// </summary>
    public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
    {
        return false;
    }

    /// <summary>
    /// Calculate if point in device units intersects this object. Since indicators don't have any intersection area, this object will always 
    /// return false for this method.
    /// </summary>
    /// <param name="testpoint"> Point2D object to test for intersection.</param>
    /// <param name="np">   NearestPointData to return data to.</param>
    /// <returns> True if point intersects this object, false otherwise</returns>
    public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
    {
        return false;
    }
}
