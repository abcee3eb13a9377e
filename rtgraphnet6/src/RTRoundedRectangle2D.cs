using System;
using System.Drawing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// RTRoundedRectangle2D is a rectangle in double precision coordinates with rounded corners.The drawing class RTRoundedRectangle2D uses double precision coordinates. The
    /// rectangle with rounded corners is a regular rectangle with the corners rounded to the given
    /// radius. A rectangle with rounded corners is defined by an x and y origin (the top left hand
    /// corner), a width and a height, and a corner radius. The rectangle is defined to span the
    /// region: x &lt;= X &lt;= x + width y &lt;= Y &lt;= y + height There are four key points:  the 4 edges of the rectangle. The corner radius defines the rounding factor of
    /// the corners. The object
    /// @Ref{RTRoundedRectangle2D} is the class that defines a rounded rectangle.
    /// 
    /// <example>
    /// RTRoundedRectangle2D transforms a rectangle in double precision coordinates to points on the display surface:
    ///
    /// <code>
    /// RTRoundedRectangle2D roundRectangle=new RTRoundedRectangle2D(.1, .1, .8,.8, 0.3, PhysicalCoordinates.DataPos); 
    /// roundRectangle.SetChartObjAttributes(new ChartAttributes(Color.FromArgb(250,128, 1)));
    /// plotView.DrawGraphObj(roundRectangle);
    /// </code>
    ///
    /// @IMAGE:RTRoundRectangle2DImage.jpg
    /// </example>
    ///
    /// @Ref{ChartObj}
    /// </summary>
    public class RTRoundedRectangle2D : GraphObj
    {
        private Rectangle2D rect = new Rectangle2D();
        private double cornerRadius = 5;


        /// <summary>
        /// Sets the default object type and clipping mode of the object.
        /// </summary>

        void InitDefaults()
        {
            // This is the fixed type code that identifies this shape to the charting base classes.
            ChartObjType = 5360;
            ChartObjClipping = 1;
        }

        /// <summary>
        /// Checks the field values in the object to determine if they are valid. 
        /// </summary>
        /// 
        /// <param name="nerror">
        /// The value passed in should be zero if no errors are encountered by the 
        /// parent. Allows chaining of individual class ErrorCheck methods in the case
        /// where an object contains other objects that are contained in member
        /// variables.
        /// </param>
        /// <returns>
        /// Error number that can be passed into the next ErrorCheck.
        /// Use <c>Ch2DErrorLog</c> class to find a textual description of errors.
        /// </returns>

        public override int ErrorCheck(int nerror)
        {
            if (nerror == 0)
            {
                // A missing rectangle and a negative radius both report error 2030. An earlier
                // error passed in is kept unchanged.
                if (rect == null) nerror = 2030;
                else if (cornerRadius < 0) nerror = 2030;
            }
            return(base.ErrorCheck(nerror));
        }


        /// <summary>
        /// Copy the field values of the object passed into this one. Uses a low level
        /// copy that does not create garbage. Useful as a helper method for the method
        /// Clone.
        /// </summary>
        /// <param name="source">
        /// Object from which field values are copied.
        /// </param>

        public void Copy(RTRoundedRectangle2D source)
        {

            if (source != null)
            {          
                // The base members are copied first, then the rectangle values and the radius.
                base.Copy(source);      // copy all the base class members
// Copy the other members of this class
                if (rect != null)
                    rect.Copy(source.rect);

                cornerRadius = source.cornerRadius;
            }
        }


        /// <summary>
        /// Create a copy of this object to be later used (e.g. Copy). Clone can create
        /// an object when none exists and copy into it. Useful when a copy method is
        /// not available. 
        /// </summary>
        /// 
        /// <returns>
        /// Object that may be subsequently typecast to class. 
        /// </returns>

        public override Object Clone()
        {
            // The clone receives all members of this object through Copy.
            RTRoundedRectangle2D result = new RTRoundedRectangle2D();
            result.Copy(this);
            return result;

        }

        /// <summary>
        /// Configures the field values in the object by passing in data. 
        /// </summary>
        /// 
        /// <param name="xx"> x- position in graph coordinates of rectangle </param>
        /// <param name="yy"> y- position in graph coordinates of rectangle </param>
        /// <param name="ww"> width in graph coordinates of rectangle </param>
        /// <param name="hh"> height in graph coordinates of rectangle</param>
        /// <param name="corner">corner radius of the rectangle </param>
        /// <param name="postype"> Use @Ref{PhysicalCoordinates.DataPos} to scale in physical units or  @Ref{PhysicalCoordinates.DataPos} to scale in graph units. </param>

        public void SetRoundedRect(double xx, double yy, double ww, double hh, double corner, int postype)
        {
                rect.X = xx;
                rect.Y = yy;
                rect.Width = ww;
                rect.Height = hh;
                // Setting through the property applies the lower bound of 0 to the radius.
                CornerRadius = corner;
                
                SetPositionType(postype);
        }



        /// <summary>
        /// Empty constructor that has the effect of creating an empty object. Not
        /// useful.
        /// </summary>

        public RTRoundedRectangle2D()
        {
            InitDefaults();
        }
        /// <summary>
        /// Constructor that calls @Ref{SetRoundedRect} to initialize the object. <b> NOTE OFF NULL VALUE FOR TRANSFORM </b> DO NOT NULL. TO CHANGE THE CHART TO WHICH
        ///THE OBJECT IS DRAWN, use the @Ref{ChartObj.SetChartObjScale} method. which can accept a NULL transform.
        /// </summary>
        /// 
        /// <param name="transform"> @Ref{PhysicalCoordinates} used to convert graph data to physical data. Use this instead of null which is now outdated. </param>
        /// <param name="xx"> x- position in graph coordinates of rectangle </param>
        /// <param name="yy"> y- position in graph coordinates of rectangle </param>
        /// <param name="ww"> width in graph coordinates of rectangle </param>
        /// <param name="hh"> height in graph coordinates of rectangle</param>
        /// <param name="corner">corner radius of the rectangle </param>
        /// <param name="postype"> Use @Ref{PhysicalCoordinates.DataPos} to scale in physical units or  @Ref{PhysicalCoordinates.DataPos} to scale in graph units. </param>
       
        public RTRoundedRectangle2D(PhysicalCoordinates transform, double xx, double yy, double ww, double hh, double corner, int postype)
         {        
              InitDefaults();
              // The scale is set before the geometry, because GetPath later converts through
              // ChartObjScale.
              SetChartObjScale(transform);
              SetRoundedRect(xx, yy, ww, hh, corner, postype);            
         }
        /// <summary>
        /// Constructor that calls @Ref{SetRoundedRect} to initialize the object. <b> NOTE OFF NULL VALUE FOR TRANSFORM </b> DO NOT NULL. TO CHANGE THE CHART TO WHICH THE OBJECT IS DRAWN
        ///DO NOT SPECIFY THE @Ref{PhysicalCoordinates} to use in the constructor, instead use the @Ref{ChartObj.SetChartObjScale} method.
        /// </summary>
        /// 
        /// <param name="transform"> @Ref{PhysicalCoordinates} used to convert graph data to physical data. Use this instead of null which is now outdated. </param>
        /// <param name="r">  a rounded rectangle whose attributes are used construct the object. </param>
        /// <param name="postype"> Use @Ref{PhysicalCoordinates.DataPos} to scale in physical units or  @Ref{PhysicalCoordinates.DataPos} to scale in graph units.</param>
	   
        public RTRoundedRectangle2D(PhysicalCoordinates transform, RTRoundedRectangle2D r, int postype)
         {        
              SetChartObjScale(transform);
              InitDefaults();
              // Only the geometry is taken from r. Its scale and position type are replaced by the
              // arguments.
              SetRoundedRect(r.X, r.Y, r.Width, r.Height, r.CornerRadius, postype);            
         }
        /// <summary>
        /// Constructor that calls @Ref{SetRoundedRect} to initialize the object. <b> NOTE OFF NULL VALUE FOR TRANSFORM </b> DO NOT NULL. TO CHANGE THE CHART TO WHICH THE OBJECT IS DRAWN
        ///DO NOT SPECIFY THE @Ref{PhysicalCoordinates} to use in the constructor, instead use the @Ref{ChartObj.SetChartObjScale} method.
        /// </summary>
        /// 
        /// <param name="transform"> @Ref{PhysicalCoordinates} used to convert graph data to physical data. Use this instead of null which is now outdated. </param>
        /// <param name="r">  a rectangle whose attributes are used construct the object. </param>
        /// <param name="corner">corner radius of the rectangle </param>
        /// <param name="postype"> Use @Ref{PhysicalCoordinates.DataPos} to scale in physical units or  @Ref{PhysicalCoordinates.DataPos} to scale in graph units. </param>
       
        public RTRoundedRectangle2D(PhysicalCoordinates transform, Rectangle2D r, double corner, int postype)
         {        
              InitDefaults();
              SetChartObjScale(transform);
              SetRoundedRect(r.X, r.Y, r.Width, r.Height, corner, postype);            
         }
        /// <summary>
        /// Constructor that calls @Ref{SetRoundedRect} to initialize the object. <b> NOTE OFF NULL VALUE FOR TRANSFORM </b> DO NOT NULL. TO CHANGE THE CHART TO WHICH THE OBJECT IS DRAWN
        ///DO NOT SPECIFY THE @Ref{PhysicalCoordinates} to use in the constructor, instead use the @Ref{ChartObj.SetChartObjScale} method.
        /// </summary>
        /// 
        /// <param name="transform"> @Ref{PhysicalCoordinates} used to convert graph data to physical data. Use this instead of null which is now outdated. </param>
        /// <param name="r">  a rectangle whose X, Y, Width, Height, members are used in the constructor. </param>
        /// <param name="corner"> corner radius of the rectangle </param>
        /// <param name="postype"> Use @Ref{PhysicalCoordinates.DataPos} to scale in physical units or  @Ref{PhysicalCoordinates.DataPos} to scale in graph units. </param>
      
        public RTRoundedRectangle2D(PhysicalCoordinates transform, System.Drawing.RectangleF r, double corner, int postype)
         {        
              InitDefaults();
              SetChartObjScale(transform);
              SetRoundedRect(r.X, r.Y, r.Width, r.Height, corner, postype);            
         }


        public System.Drawing.Drawing2D.GraphicsPath GetPath()
        {
            float x, y, w, h, r, r2;
            System.Drawing.Drawing2D.GraphicsPath g;
            g = new System.Drawing.Drawing2D.GraphicsPath();


            // GraphicsPath works in float, so coordinates are narrowed here and after conversion.
            x = (float)rect.X;
            y = (float)rect.Y;
            w = (float)rect.Width;
            h = (float)rect.Height;

            Point2D origin = new Point2D((double)x, (double)y);
            Dimension dim = new Dimension((double)w, (double)h);
            // The radius is passed as a square dimension so it can go through the same dimension
            // conversion as the width and height.
            Dimension rad = new Dimension(CornerRadius, CornerRadius);
            
            // Position, size and radius are all converted from the object's position type into
            // device units with the same scale. Only the width of the converted radius is used, so
            // the corners stay circular in device space.
            origin = base.ChartObjScale.ConvertCoord(0, origin, GetPositionType());
            dim = base.ChartObjScale.ConvertDimension(0, dim, GetPositionType());
            rad = base.ChartObjScale.ConvertDimension(0, rad, GetPositionType());

            x = (float)origin.X;
            y = (float)origin.Y;
            w = (float)dim.Width;
            h = (float)dim.Height;
            r = (float)rad.Width;
            // The radius is capped at half the smaller side so opposite arcs never overlap. For
            // example, w 40, h 20 and r 15 give r 10, so the short sides become full semicircles.
            r = (float)System.Math.Min(r, System.Math.Min(Math.Abs(w) / 2, Math.Abs(h) / 2));
            r2 = 2 * r;
            // A negative device height, as produced by an upward physical axis, is flipped so that
            // y becomes the top edge. This happens after the cap, which already used the absolute
            // height.
            if (h < 0)
            {
                y = y + h;
                h = -h;
            }
 
            //this check rmeoves problem of shapres not shwoing completelt up until the forms are redraw, It appears that when r<1,a circle defined withr2 maks the whole shaoe not show.
            if (r > 1)
            {
                // The path runs clockwise from the top edge. Each arc sits in a 2r by 2r box in a
                // corner, with angles measured clockwise from the positive x axis: 270 is
                // top-right, 0 is bottom-right, 90 is bottom-left and 180 is top-left.
                g.AddLine(x + r, y, x + w - r, y);
                g.AddArc(x + w - r2, y, r2, r2, 270, 90);
                g.AddLine(x + w, y + r, x + w, y + h - r);
                g.AddArc(x + w - r2, y + h - r2, r2, r2, 0, 90);
                g.AddLine(x + w - r, y + h, x + r, y + h);
                g.AddArc(x, y + h - r2, r2, r2, 90, 90);
                g.AddLine(x, y + h - r, x, y + r);
                g.AddArc(x, y, r2, r2, 180, 90);
            //Close figure.
                g.CloseFigure();
            }
            else
            {
                g.AddRectangle(new RectangleF(x,  y, w, h));
            }

            return (g);
        }
 
/// <summary>
        /// Check if a point is within the boundaries of the object. One implementation of the
        /// abstract method CheckIntersection.
        /// </summary>
        /// 
        /// <param name="testpoint">
        /// Point in physical device coordinates passed in to check if it is near the object.
        /// </param>
        /// <param name="np">
        /// Object of the @Ref{NearestPointData} class.
        /// </param>
        /// <returns>
        /// Result is true if point is whithin bounding sensing region, or false otherwise.
        /// </returns>

        public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
        {
            return DefaultCheckIntersection(testpoint, np);
        }

        /// <summary>
        /// Draw the object. One implementation of the Draw method in the @Ref{ChartObj} class (@Ref{ChartObj.Draw}).
        /// </summary>

        public override void Draw(System.Drawing.Graphics g2)
        {
            System.Drawing.Drawing2D.GraphicsPath gp;

            // An object that fails ErrorCheck is silently skipped instead of drawn.
            if (ErrorCheck(0) != 0)
                return;

            // check to see if drawing is enabled.

            if (GetChartObjEnable() != 1)
                return;

            // Do any last minute changes to the object before plotting
            PrePlot(g2);

            // A fresh path is built on every draw, so changes to position, size or scale show up
            // on the next paint.
            gp = GetPath();

            ThePath.AddPath(gp, false);
 
 
            ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
            ChartObjScale.DrawFillPath(g2,ThePath);

            // The shared path is cleared after filling, otherwise the next draw would fill this
            // shape again.
            ThePath.Reset();

        }
        /// <summary>
        ///  X position  of the rounded rect. You can think of the x as the upper left corner of the
        /// rectangle. The rectangle spans the area from x to x+width.  
        /// </summary>
	    public double X
        {
            get { return(rect.X);}
            set { rect.X = value;}
        }

    /// <summary>
        ///  Y position of the rounded rect. The rectangle spans the area from y to y+height.
        /// </summary>
	    public double Y
        {
            get { return(rect.Y);}
            set { rect.Y = value;}
        }

        /// <summary>
        /// Width of the rounded rect. You can think of the width as the length of the rectangle.
        /// The rectangle spans the area from x to x+width. 
        /// 
        /// </summary>
	    public double Width
        {
            get { return(rect.Width);}
            set { rect.Width = value;}
        }
 
        /// <summary>
        ///  Height of the rounded rect. You can think of the height as the height of the rectangle.
        /// The rectangle spans the area from y to y+height.
        /// </summary>
	    public double Height
        {
            get { return(rect.Height);}
            set { rect.Height = value;}
        }

        /// <summary>
        /// Get or set the corner radius of the rounded rectangle. Must be positive. This
        /// indicates how rounded the corners of the rectangle will be. Negative values are set to zero.
        /// </summary>
	    public double CornerRadius
        {
            get { return(cornerRadius);}
            // Negative radii are stored as 0, so a zero-radius shape renders as a plain rectangle.
            set { cornerRadius = Math.Max(0, value);}
        }


    } // end class RTRoundedRectangle2D
} // End of namespace com.ixnerel.rtgraphnet6
