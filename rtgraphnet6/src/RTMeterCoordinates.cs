namespace com.ixnerel.rtgraphnet6;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

/// <summary>
/// Coordinate system for QCMeterIndicator
/// 1. <b> StartArcAngle</b>: the angular location to place the start of the arc in degrees.
/// 2. <b> ArcExtent</b>: the angular extent of the arc in degrees.
/// 3. <b> StartArcScale</b>: the data values corresponding to the start angle of the arc.
/// </summary>
public class RTMeterCoordinates : PolarCoordinates
{
    /// <summary>
    /// Flag to command a specific direction of sweep for the arc. False=counterclockwise, true=clockwise.
    /// </summary>
    internal bool arcDirectionPositive;

    /// <summary>
    /// Value of data to correspond with the start angle of the arc.
    /// </summary>
    internal double startArcScale;

    /// <summary>
    /// X coordinate to position the center of the arc.
    /// </summary>
    internal double arcCenterX;

    /// <summary>
    /// Y coordinate to position the center of the arc.
    /// </summary>
    internal double arcCenterY;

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
        ChartObjType = 5221;
        UseDeviceARC = true;
    }

    /**
     * 
     * Copy the contents of one RTMeterCoordinates object into another.
     * @param source - object with contents to be copied.
     *
     */
    public void Copy(RTMeterCoordinates source)
    {
        if (source != null)
        {
            // The base copy runs first, and then the arc-specific fields are overwritten with the
            // source values.
            base.Copy((PolarCoordinates)source);
            startArcAngle = source.startArcAngle;
            arcExtent = source.arcExtent;
            arcDirectionPositive = source.arcDirectionPositive;
            startArcScale = source.startArcScale;
            endArcScale = source.endArcScale;
            arcRadius = source.arcRadius;
            arcCenterX = source.arcCenterX;
            arcCenterY = source.arcCenterY;
        }
    }

    /** 
    * Clone this object.
    */
    public override Object Clone()
    {
        RTMeterCoordinates copy = new RTMeterCoordinates();
        copy.Copy(this);
        return copy;
    }

    /// <summary>
    /// The angular location of the start of the arc, in degrees.
    /// </summary>
    internal double startArcAngle = 180.0;

    /// <summary>
    /// A value of 180 creates a half circle, 90 a quarter.
    /// </summary>
    internal double arcExtent = 180.0;

    /// <summary>
    /// Value of the data to correspond with the end 
    /// angle of the arc.
    /// </summary>
    internal double endArcScale = 10.0;

    /// <summary>
    /// Coordinate system for a QCMeterIndicator.
    /// </summary>
    public RTMeterCoordinates()
    {
        InitDefaults();
    }

    /// <summary>
    /// Create a new QCMeterCoordinates object with the center of the defining ellipse and the viewport position 
    /// physically located at the center of the physical coordinate system.
    /// <param name="startarcangle">   A double value specifying the starting angle in degrees.</param>
    /// <param name="arcextent">       A double value specifying the arc's angular extent in degrees.</param>
    /// <param name="startarcscale">   Double value for arc start angle</param>
    /// <param name="endarcscale">     Double value for arc end angle</param>
    /// <param name="arcdirection">    False: counterclockwise, true: clockwise.</param>
    /// <param name="arcradius">       Double value verify radius of arc.</param>
    /// </summary>
    public RTMeterCoordinates(double startarcangle, double arcextent, double startarcscale, double endarcscale,
      bool arcdirection, double arcradius)
    {
        InitDefaults();
        // The bounds run from -1 to 1 on both axes, so the arc center sits at the physical origin;
        // the other constructor shifts these bounds by the center offset instead.
        SetCoordinateBounds(-1.0, -1.0, 1.0, 1.0);
        startArcAngle = startarcangle;
        arcExtent = arcextent;
        arcDirectionPositive = arcdirection;
        startArcScale = startarcscale;
        endArcScale = endarcscale;
        arcRadius = arcradius;
    }

    /// <summary>
    /// Create a new QCMeterCoordinates object with the center of the defining ellipse and the viewport position  
    /// physically located at the specified coordinates.
    /// <param name="startarcangle">   a double value specifying the starting angle in degrees.</param>
    /// <param name="arcextent">   a double value specifying the arc's angular extent in degrees.</param>
    /// <param name="startarcscale">   Double value for arc start angle</param>
    /// <param name="endarcscale">     Double value for arc end angle</param>
    /// <param name="arcdirection">    False: counterclockwise, true: clockwise.</param>
    /// <param name="x">   double value indicating the physical x coordinate where the center of the defining ellipse will located.</param>
    /// <param name="y">   double value indicating the physical y coordinate where the center of the defining ellipse will located.</param>
    /// <param name="arcradius">   double value indicating the radius of the arc.</param>
    /// </summary>
    public RTMeterCoordinates(double startarcangle, double arcextent, double startarcscale, double endarcscale,
      bool arcdirection, double x, double y, double arcradius)
    {
        InitDefaults();
        arcCenterX = x;
        arcCenterY = y;
        // Shifting the bounds by the negative of the center moves the polar origin to (x, y); for
        // x = 0.2 the x bounds become -1.2 to 0.8.
        SetCoordinateBounds(-1.0 - x, -1.0 - y, 1.0 - x, 1.0 - y);
        startArcAngle = startarcangle;
        arcExtent = arcextent;
        arcDirectionPositive = arcdirection;
        startArcScale = startarcscale;
        endArcScale = endarcscale;
        arcRadius = arcradius;
    }

    /// <summary>
    /// Redefine the physical coordinates for a specific viewport corner and reference point.
    /// <param name="startarcangle">   A double value specifying the starting angle in degrees.</param>
    /// <param name="arcextent">   A double value specifying the arc's angular extent in degrees.</param>
    /// <param name="startarcscale">   Double value for arc start angle</param>
    /// <param name="endarcscale">     Double value for arc end angle</param>
    /// <param name="arcdirection">    False: counterclockwise, true: clockwise.</param>
    /// <param name="x">   Double value indicating the physical x coordinate 
    /// where the center of the defining ellipse will located.</param>
    /// <param name="y">   Double value indicating the physical y coordinate 
    /// where the center of the defining ellipse will located.</param>
    /// <param name="arcradius"> Double value specifying the radius of the arc.</param>
    /// </summary>
    public void InitMeterCoordinates(double startarcangle, double arcextent, double startarcscale, double endarcscale,
      bool arcdirection, double x, double y, double arcradius)
    {
        arcCenterX = x;
        arcCenterY = y;
        // This uses the same bounds shift as the positioned constructor, but InitDefaults is not
        // called here, so the object type and device-arc settings keep their current values.
        SetCoordinateBounds(-1.0 - x, -1.0 - y, 1.0 - x, 1.0 - y);
        startArcAngle = startarcangle;
        arcExtent = arcextent;
        arcDirectionPositive = arcdirection;
        startArcScale = startarcscale;
        endArcScale = endarcscale;
        arcRadius = arcradius;
    }

    /// <summary>
    /// Convert a data value to a angular position in degrees.
    /// <param name="value"> Double value to convert from a physical location to a linear scale value. </param> 
    /// <returns> Double value indicating the angle to specify in degrees.  </returns> 
    /// </summary>
    public double ValueToDegreesW(double value)
    {
        double degvalue;
        double lengthvalue = endArcScale - startArcScale;
        // Unlike ValueToDegrees, the start of the scale is not subtracted, so the result is an
        // angular span measured from zero rather than a position on the arc. With a 0 to 10 scale
        // and a 180 degree extent, a value of 5 gives 90 degrees.
        double normalizedvalue = (double)(value / lengthvalue);

        // Both branches compute the same product, so the sweep direction does not change the
        // result of this method.
        if (arcDirectionPositive)
        {
            degvalue = normalizedvalue * arcExtent;
        }
        else
        {
            degvalue = normalizedvalue * arcExtent;
        }
        return (degvalue);
    }

    /// <summary>
    /// Convert a data value to a angular position in degrees.
    /// <param name="value">  double value to convert from a physical location to a 
    /// linear scale value. </param> 
    /// <returns> double value indicating the angle to specify in degrees. </returns> 
    /// </summary>
    public double ValueToDegrees(double value)
    {
        double degvalue;
        double lengthvalue = endArcScale - startArcScale;
        // The value is normalized against the scale span, so the start of the scale maps to 0 and
        // the end maps to 1. If the start and end scale are equal, this divides by zero and yields
        // infinity or NaN.
        double normalizedvalue = (double)((value - startArcScale) / (lengthvalue));

        // Flip the flag below to switch the direction of the indicator scale.
        if (arcDirectionPositive)
        {
            // Clockwise adds the offset to the start angle. With a start angle of 180, an extent
            // of 180 and a 0 to 10 scale, a value of 5 gives 270 degrees.
            degvalue = startArcAngle + (normalizedvalue * arcExtent);
        }
        else
        {
            // Counterclockwise subtracts the offset, so with the same settings a value of 5 gives
            // 90 degrees.
            degvalue = startArcAngle - (normalizedvalue * arcExtent);
        }
        return (degvalue);
    }

    /// <summary>
    /// Draw an arc between the speified degree values on the passed GraphicsPath object.
    /// Delayed draw.
    /// <param name="g2">          Graphics context to draw the arc in.</param>
    /// <param name="path">        Graphic path object to draw the arc with.</param>
    /// <param name="startdegrees"> Beginning angle in degrees.</param>
    /// <param name="enddegrees">   Ending angle in degrees</param>
    /// <param name="innerpercent"> Inner radius of the arc as a fraction of the total radius.</param>
    /// <param name="outerpercent"> Outer radius of the arc as a fraction of the total radius.</param>
    /// </summary>
    public void DrawArcDegrees(Graphics g2, GraphicsPath path, double startdegrees, double enddegrees,
      double innerpercent, double outerpercent)
    {
        // The radius is converted from scale units to device units once. The inner and outer edges
        // of the band are then fractions of that converted radius, so 0.8 and 1.0 draw a band over
        // the outer fifth of the dial.
        double outerrad = ConvertRadius(0, arcRadius, 1) * outerpercent;
        double innerrad = ConvertRadius(0, arcRadius, 1) * innerpercent;
        Point2D cp = new Point2D();
        double ar = GetGraphAspectRatio();
        double ri = innerrad;
        double ro = outerrad;
        ConvertCoord(cp, 0, new Point2D(), 1);
        Rectangle2D front = new Rectangle2D(cp.X - outerrad, cp.Y - ro, 2.0 * outerrad, 2.0 * ro);
        Rectangle2D back = new Rectangle2D(cp.X - innerrad, cp.Y - ri, 2.0 * innerrad, 2.0 * ri);
        // The extent is signed, so an end angle smaller than the start angle sweeps the band the
        // other way.
        double ext = enddegrees - startdegrees;
        Arc2D frontarc = new Arc2D(front, startdegrees, ext, 0);
        // The inner arc is traced from the end angle back to the start angle. This lets the outer
        // and inner arcs join into one closed ring segment instead of crossing.
        Arc2D backarc = new Arc2D(back, enddegrees, -ext, 0);
        // The start and sweep angles are negated when passed to GraphicsPath. GDI+ measures angles
        // clockwise with y pointing down, while Arc2D angles run counterclockwise.
        path.AddArc((float)frontarc.GetX(), (float)frontarc.GetY(), (float)frontarc.GetWidth(),
          (float)frontarc.GetHeight(), (float)-(frontarc.StartAngle), (float)-frontarc.ExtentAngle);
        path.AddArc((float)backarc.GetX(), (float)backarc.GetY(), (float)backarc.GetWidth(),
          (float)backarc.GetHeight(), (float)-backarc.StartAngle, -(float)backarc.ExtentAngle);
        // Closing the figure adds the two radial edges that join the ends of the outer and inner
        // arcs.
        path.CloseFigure();
        DrawFillPath(g2, path);
        // The path is reset after filling so the caller's shared path is empty for the next shape.
        path.Reset();

    }

    /// <summary>
    /// Create a RTMeterAxis object compatible with the coordinate system, Useful for creating a RTMeterAxis object that is 
    /// located at the same position and at the same scale as the associated RTMeterCoordinate object.
    /// </summary>
    /// <param name="meter"> RTMeterIndicator object  associated with this coordinate system.</param>
    /// <returns> Instant of RTMeterAxis.</returns>
    public RTMeterAxis GetCompatibleAxis(RTMeterIndicator meter)
    {
        return new RTMeterAxis(this, meter);
    }

    /// <summary>
    /// The angular location of the start of the arc, in degrees.
    /// </summary>
    public double StartArcAngle
    {
        set => startArcAngle = value;
        get => startArcAngle;
    }

    /// <summary>
    /// A value of 180 creates a half circle, 90 a quarter.
    /// </summary>
    public double ArcExtent
    {
        set => arcExtent = value;
        get => arcExtent;
    }

    /// <summary>
    /// Flag to command a specific direction of sweep for the arc. False=counterclockwise, true=clockwise.
    /// </summary>
    public bool ArcDirectionPositive
    {
        set => arcDirectionPositive = value;
        get => arcDirectionPositive;
    }

    /// <summary>
    /// Value of data to correspond with the start angle of the arc.
    /// </summary>
    public double StartArcScale
    {
        set => startArcScale = value;
        get => startArcScale;
    }

    /// <summary>
    /// Value of data to correspond with the end angle of the arc.
    /// </summary>
    public double EndArcScale
    {
        set => endArcScale = value;
        get => endArcScale;
    }

    /// <summary>
    /// Value specifying the radius of the arc.
    /// </summary>
    public double ArcRadius
    {
        set => arcRadius = value;
        get => arcRadius;
    }

    /// <summary>
    /// X coordinate of the center of the arc.
    /// </summary>
    public double ArcCenterX
    {
        set => arcCenterX = value;
        get => arcCenterX;
    }

    /// <summary>
    /// Y coordinate of the center of the arc.
    /// </summary>
    public double ArcCenterY
    {
        set => arcCenterY = value;
        get => arcCenterY;
    }

    /// <summary>
    /// The radius QCMeterObj, as a percentage of the smaller of height/width of the chart's physical coordinate system. 
    /// </summary>
    internal double arcRadius = 0.66;
}
