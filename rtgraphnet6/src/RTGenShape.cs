/*
 * Draws a rectangle, rounded rectangle or ellipse whose box is stored in chart physical
 * coordinates and is turned into device coordinates at draw time. The box, corner radius, shape
 * kind and aspect-ratio mode are kept in fields that the constructors, SetShape and the properties
 * write. GetPath picks one of three private path builders, and each builder converts the box
 * through ChartObjScale using the current position type. Draw then adds that path to the inherited
 * ThePath, fills it with the object's attributes, and resets ThePath. A scale must be set, as the
 * transform constructors do, before GetPath or Draw, because every builder reads ChartObjScale.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;
namespace com.ixnerel.rtgraphnet6
{
	/// <summary>	 
	/// Class RTGenShape draws a shape with dimensions in physical coordinates. This class will automatically update the shape on screen when 
	/// the associated low and/or high process variables are updated.
	///<p> Settable properties for RTGenShape (default in <b> bold</b>  ):</p>
	///<dl> 
	///			  <dt><i><b> GenShape</b></i></dt><dd> Shape of the generalized shape - Rectangle = 1, Rounded Rectangle = 2, Ellipse = 3  </dd>
	///			  <dt><i><b> ChartObjAttributes</b></i></dt><dd> Chart Object Attributes for filling the shape  </dd>
	/// </dl> 
	/// <p> Important public member functions (events) for RTGenShape:</p>
	/// <dl>
	///	<dt><i><b> draw(Graphics g2)</b></i></dt><dd>Draws RTGenShape to enabled Graphics device </dd>
	///</dl>

	///<summary>
	///Associated Example Program: RTGenShapeMeter 
	///Related Classes: RTDoubleNSD, RTProcessVar, RTMultiProcessVar
	///</summary>
	///  
	///To cast a settable property to the subclass, use RTGenShape.Member, where Member is GenShape.
	///<example>
	///<code>
	///int shape = ((RTGenShape) gobj).GenShape;
	///</code>
	///</example>
	///<threadsafety static='false' instance='false'/>
	///<threadsafety static="false" instance="false"/>

	public class RTGenShape : GraphObj
	{

		/// <summary>
		/// Adds no checks of its own and hands the incoming code to GraphObj; Draw passes 0 and
		/// stops unless the result is NO_ERROR.
		/// </summary>
		public override int ErrorCheck(int nerror)
		{
			return base.ErrorCheck(nerror);
		}

		/// <summary>
		/// GenShape values, and the AspectRatioCorrection values that square a shape by its
		/// height or by its width.
		/// </summary>
		public const int RECTSHAPEOBJ = 1;
		public const int ROUNDEDRECTSHAPEOBJ = 2;
		public const int ELLIPSESHAPEOBJ = 3;
		/// <summary>
		/// These share the values 1 and 2 with the GenShape constants, so they are only meaningful
		/// when compared against aspectRatioCorrection.
		/// </summary>
		public const int RECTSHAPEOBJ_HEIGHTFIXED = 1;
		public const int RECTSHAPEOBJ_WIDTHFIXED = 2;

		/// <summary>
		/// X, Y, Width and Height read and write this instance directly, so assigning ShapeRect
		/// changes the object those properties act on.
		/// </summary>
		private Rectangle2D shapeRect = new Rectangle2D(0.0,0.0, 1.0,1.0);
		private double cornerRadius = 1.0;
		private int genShape = RECTSHAPEOBJ;
		/// <summary>
		/// Only GetEllipsePath reads this field, and with this default an ellipse is drawn as a
		/// circle.
		/// </summary>
		private int aspectRatioCorrection = RECTSHAPEOBJ_WIDTHFIXED;

		public RTGenShape()
		{
		}

		/// <summary>
		/// The box values are copied into this object's own Rectangle2D rather than sharing the
		/// source's rectangle.
		/// </summary>
		public void Copy(RTGenShape source)
		{
			if (source != null)
			{
				base.Copy(source);
				if (shapeRect != null)
				{
					shapeRect.Copy(source.shapeRect);
				}
				cornerRadius = source.cornerRadius;
				genShape = source.genShape;
			}
		}

		private void InitDefaults()
		{
			this.ChartObjType = 5420;
		}

		public override System.Object Clone()
		{
			// The clone gets a fresh Rectangle2D from the box values, shares the current scale
			// object and keeps the position type.
			return new RTGenShape(GetChartObjScale(), shapeRect.X, shapeRect.Y, shapeRect.Width, shapeRect.Height, CornerRadius, GenShape, GetPositionType());
		}

		/// <summary>
		/// The corner radius goes through the CornerRadius setter, so a negative radius is stored
		/// as 0.
		/// </summary>
		public void SetShape(double xx, double yy, double ww, double hh, double corner, int shape, int postype)
		{
			this.shapeRect.X = xx;
			this.shapeRect.Y = yy;
			this.shapeRect.Width = ww;
			this.shapeRect.Height = hh;
			this.CornerRadius = corner;
			this.genShape = shape;
			SetPositionType(postype);
		}

		/// <summary>
		/// Leaves genShape unchanged, so the result is only rounded when GenShape is already
		/// ROUNDEDRECTSHAPEOBJ.
		/// </summary>
		public void SetRoundedRect(double xx, double yy, double ww, double hh, double corner, int postype)
		{
			this.shapeRect.X = xx;
			this.shapeRect.Y = yy;
			this.shapeRect.Width = ww;
			this.shapeRect.Height = hh;
			this.CornerRadius = corner;
			SetPositionType(postype);
		}

		public RTGenShape(PhysicalCoordinates transform, double xx, double yy, double ww, double hh, double corner, int shape, int postype)
		{
			SetChartObjScale(transform);
			this.SetShape(xx, yy, ww, hh, corner, shape, postype);
		}

		/// <summary>
		/// The fields of rect are read one by one, so later changes to the caller's rectangle do
		/// not move this shape.
		/// </summary>
		public RTGenShape(PhysicalCoordinates transform, Rectangle2D rect, double corner, int shape, int postype)
		{
			SetChartObjScale(transform);
			this.SetShape(rect.X, rect.Y, rect.Width, rect.Height, corner, shape, postype);
		}



		public Rectangle2D ShapeRect
		{
			get
			{
				return this.shapeRect;
			}

			set
			{
				this.shapeRect = value;
			}
		}


		public double X
		{
			get
			{
				return this.shapeRect.X;
			}

			set
			{
				this.shapeRect.X = value;
			}
		}


		public double Y
		{
			get
			{
				return this.shapeRect.Y;
			}

			set
			{
				this.shapeRect.Y = value;
			}
		}


		public double Width
		{
			get
			{
				return this.shapeRect.Width;
			}

			set
			{
				this.shapeRect.Width = value;
			}
		}


		public double Height
		{
			get
			{
				return this.shapeRect.Height;
			}

			set
			{
				this.shapeRect.Height = value;
			}
		}


		public double CornerRadius
		{
			get
			{
				return this.cornerRadius;
			}

			set
			{
				// For example, -3 becomes 0, and GetPath then draws a plain rectangle for a
				// rounded shape.
				this.cornerRadius = Math.Max(0.0, value);
			}
		}


		public int GenShape
		{
			get
			{
				return this.genShape;
			}

			set
			{
				this.genShape = value;
			}
		}


		public int AspectRatioCorrection
		{
			get
			{
				return this.aspectRatioCorrection;
			}

			set
			{
				this.aspectRatioCorrection = value;
			}
		}


		
		private GraphicsPath GetEllipsePath()
		{
			GraphicsPath ellipsepath = new GraphicsPath();
			float xx = (float)shapeRect.X;
			float yy = (float)shapeRect.Y;
			float ww = (float)shapeRect.Width;
			float hh = (float)shapeRect.Height;

			Point2D tp = new Point2D(xx, yy);
			Dimension td = new Dimension(ww, hh);

			Point2D convpoint = ChartObjScale.ConvertCoord(0, tp, GetPositionType());
			Dimension convdim = ChartObjScale.ConvertDimension(0, td, GetPositionType());

			xx = (float)convpoint.X;
			yy = (float)convpoint.Y;
			ww = (float)convdim.Width;
			hh = (float)convdim.Height;

			// A negative converted height means the box runs upward from the converted point. For
			// example, yy=200 and hh=-50 become yy=150 and hh=50, so yy is the top edge.
			if (hh < 0)
			{
				yy = yy + hh;
				hh = -hh;
			}

			// The box shrinks to a square centred in the original box. With HEIGHTFIXED, ww=40 and
			// hh=60 give delh=20, so hh becomes 40 and yy moves down 10. With WIDTHFIXED, ww=60
			// and hh=40 give delw=20, so ww becomes 40 and xx moves right 10. Any other value
			// keeps the full box.
			if (aspectRatioCorrection == RECTSHAPEOBJ_HEIGHTFIXED)
			{
				float delh = hh-ww;
				hh = ww;
				yy += delh/2.0f;
			}
			else if (aspectRatioCorrection == RECTSHAPEOBJ_WIDTHFIXED)
			{
				float delw = ww-hh;
				ww = hh;
				xx += delw/2.0f;
			}
			
			ellipsepath.AddEllipse(new  RectangleF(xx, yy, ww, hh));
			return ellipsepath;
		}

		private GraphicsPath GetRectPath()
		{
			GraphicsPath rectpath = new GraphicsPath();
			float xx = (float)shapeRect.X;
			float yy = (float)shapeRect.Y;
			float wdelw = (float)shapeRect.Width;
			float hh = (float)shapeRect.Height;

			Point2D tp = new Point2D(xx, yy);
			Dimension td = new Dimension(wdelw, hh);

			Point2D convpoint = ChartObjScale.ConvertCoord(0, tp, GetPositionType());
			Dimension convdim = ChartObjScale.ConvertDimension(0, td, GetPositionType());

			xx = (float)convpoint.X;
			yy = (float)convpoint.Y;
			wdelw = (float)convdim.Width;
			hh = (float)convdim.Height;

			if (hh < 0)
			{
				yy = yy + hh;
				hh = -hh;
			}

			// Same normalisation as for height, so the RectangleF always has its top-left corner
			// and non-negative sizes.
			if (wdelw < 0)
			{
				xx = xx + wdelw;
				wdelw = -wdelw;
			}

			rectpath.AddRectangle(new RectangleF(xx, yy, wdelw, hh));
			return rectpath;
		}


		
		private GraphicsPath GetRoundedRectPath()
		{
			float xx, yy, ww, hh, rr;
			GraphicsPath roundedrectpath = new GraphicsPath();

			xx = (float)shapeRect.X;
			yy = (float)shapeRect.Y;
			ww = (float)shapeRect.Width;
			hh = (float)shapeRect.Height;

			Point2D tp = new Point2D(xx, yy);
			Dimension td = new Dimension(ww, hh);
			Dimension rad = new Dimension(CornerRadius, CornerRadius);

			Point2D convpoint = ChartObjScale.ConvertCoord(0, tp, GetPositionType());
			Dimension convdim = ChartObjScale.ConvertDimension(0, td, GetPositionType());
			// Only the width component of the converted radius is used below, so the corner is
			// sized in x-direction device units.
			Dimension convrad = ChartObjScale.ConvertDimension(0, rad, GetPositionType());

			xx = (float)convpoint.X;
			yy = (float)convpoint.Y;
			ww = (float)convdim.Width;
			hh = (float)convdim.Height;
			rr = (float)convrad.Width;

			float aw = Math.Abs(ww);
			float ah = Math.Abs(hh);
			// The radius is limited to half the shorter side, using absolute sizes taken before
			// the sign normalisation. For example, a 100 by 30 box with rr=25 gets rr=15 and
			// diameter 30, so the short ends become full half-circles.
			rr = (float)Math.Min(rr, Math.Min(aw/2.0f, ah/2.0f));
			float diameter = 2.0f*rr;

			if (hh < 0)
			{
				yy = yy + hh;
				hh = -hh;
			}

			if (ww < 0)
			{
				xx = xx + ww;
				ww = -ww;
			}

			// A radius of one device unit or less would give arcs too small to matter, so a plain
			// rectangle is added instead.
			if (rr > 1.0f)
			{
				// The outline is traced clockwise from the top edge, with arcs at top-right
				// (270°), bottom-right (360°), bottom-left (90°) and top-left (180°), each
				// sweeping 90°. CloseFigure joins the last arc back to the first line.
				roundedrectpath.AddLine(xx+rr,yy,xx+ww-rr,yy);
				roundedrectpath.AddArc(xx+ww-diameter, yy, diameter, diameter, 270.0f, 90.0f);
				roundedrectpath.AddLine(xx+ww,yy+rr,xx+ww,yy+hh-rr);
				roundedrectpath.AddArc(xx+ww-diameter, yy+hh-diameter, diameter, diameter, 360.0f, 90.0f);
				roundedrectpath.AddLine(xx+ww-rr,yy+hh,xx+rr, yy+hh);
				roundedrectpath.AddArc(xx, yy+hh-diameter, diameter, diameter, 90.0f, 90.0f);
				roundedrectpath.AddLine(xx,yy+hh-rr,xx, yy+rr);
				roundedrectpath.AddArc(xx, yy, diameter, diameter, 180.0f, 90.0f);
				roundedrectpath.CloseFigure();
			}
			else
				roundedrectpath.AddRectangle(new RectangleF(xx, yy, ww, hh));
			
			return roundedrectpath;
		}

		public GraphicsPath GetPath()
		{
			int tshape = genShape;
			GraphicsPath pathobj = null;
			// A rounded shape with an effectively zero radius falls back to a rectangle. The
			// default label below also turns unknown GenShape values, such as 0 or 4, into
			// rectangles.
			if (tshape == ROUNDEDRECTSHAPEOBJ && CornerRadius <= 0.001)
				tshape = RECTSHAPEOBJ;

			switch (tshape)
			{
				default:
				case RECTSHAPEOBJ:
					pathobj = GetRectPath();
					break;
				case ROUNDEDRECTSHAPEOBJ:
					pathobj = GetRoundedRectPath();
					break;
				case ELLIPSESHAPEOBJ:
					pathobj = GetEllipsePath();
					break;				
			}
			return pathobj;
		}

		public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
		{
			// Hit testing uses the base default test rather than the shape built by GetPath.
			return DefaultCheckIntersection(testpoint, np);	
		}

		public override void  Draw(Graphics g2)
		{
			if (ErrorCheck(0) != ChartObj.NO_ERROR)
				return;
			if (GetChartObjEnable() != ChartObj.ENABLE)
				return;
			PrePlot(g2);
			GraphicsPath pathobj = GetPath();
			((GraphObj)this).ThePath.AddPath(pathobj, false);
			ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
			if(GetChartObjEnable() == ChartObj.ENABLE)
				ChartObjScale.DrawFillPath(g2, ((GraphObj)this).ThePath);
			((GraphObj)this).ThePath.Reset();
		}
	}
}
