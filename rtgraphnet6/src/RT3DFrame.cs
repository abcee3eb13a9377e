namespace com.ixnerel.rtgraphnet6
{
	using System;
	using System.Drawing;
	using com.ixnerel.chart2dnet6;

   /// <summary>
   /// RT3DFrame draws a three dimensional-looking frame around a <see cref="GraphObj">GraphObj</see>'s rectangular bounding-box.
   /// This is used with an on-line strip chart when you wish to display the trace graph with a 3-D effect.
   /// The following image demonstrates the function when the <see cref="LightMode"/> property for this object is set to RT3DFrame.LIGHTING_FROM_UPPER_LEFT.
   /// <br /><img src="../../visuals/RT3DFrame0.jpg" alt="RT3DFrame0" />
   /// 
   /// <example>
   /// In the following example the RT3DFrame is constructed, configured, added to the RTOscopeChart object List, then that List assigned to
   /// the RTOscopeChart::frameList object. The code has the same results as above, but assumes that the RTOscopeChart object is named myRTScopePlot.
   /// <code language="csharp">
   /// 
   /// // 3D border 
   /// RT3DFrame tfr3d = new RT3DFrame();
   /// tfr3d.FrameSize = new Dimension(10, myRTScopePlot.TextBoxRect5.Height);
   /// tfr3d.SetChartObjAttributes(Color.FromArgb(255, 225, 225, 150), 2.0, true);
   /// tfr3d.ChartObjScale = tScopePlotAttribs;
   /// tfr3d.LightMode = RT3DFrame.LIGHTING_FROM_UPPER_LEFT;
   /// 
   /// List&lt;ChartObj&gt; frameList = new List&lt;ChartObj&gt;()
   /// frameList.Add(tfr3d);
   /// myRTScopePlot.FrameList = frameList;
   /// myRTScopePlot.DrawFrame = true;
   /// 
   /// </code>
   /// </example>
   /// </summary>
	public class RT3DFrame : GraphObj
	{
      /// <summary> 3-D shadow color, which is the inverse of the HighlightColor color. </summary>
      internal ChartAttribute shadowAttribute;
      /// <summary> 3-D highlight color, which is the inverse of the ShadowColor color. </summary>
      internal ChartAttribute highlightAttribute;
      /// <summary> Rectangle properties, defining where the button is drawn. </summary>
      internal Rectangle2D frameRect = new Rectangle2D(0,0,0,0);
      /// <summary> The 3D Effect light side. Property <see cref="LightMode"/> </summary>
      internal int lightMode = 1;
      /// <summary> No lighting: every side is shaded dark. </summary>
      public const int NO_LIGHTING = 0;
      /// <summary> Light from the top and left, the default. See <see cref="LightMode"/>. </summary>
      public const int LIGHTING_FROM_UPPER_LEFT = 1;
      public const int LIGHTING_FROM_UPPER_LEFT_OUT = 2;
      public const int LIGHTING_FROM_BOTTOM_RIGHT = 3;
      public const int LIGHTING_FROM_BOTTOM_RIGHT_OUT = 4;
      public const int LIGHTING_FROM_BOTTOM_LEFT = 5;
      public const int LIGHTING_FROM_UPPER_RIGHT = 6;
      public const int AMBIENT = 7;
      public const int SHADOW = 8;
      /// <summary> Side ids and the two shades that Calc3DColor maps them to. </summary>
      private const int TOP = 0;
      private const int BOTTOM = 1;
      private const int LEFT = 2;
      private const int RIGHT = 3;
      private const int LIGHT = 0;
      private const int DARK = 1;
      private const int RT3DFRAME = 5390;
      /// <summary>
      /// Side thickness at which drawing switches from stacked one-pixel lines to a filled
      /// trapezoid. A width of 4 takes the line path, a width of 5 or more takes the polygon path.
      /// </summary>
      internal int bevelAlgorithmXOver = 5; // if line width < bevelAlgorithmXOver then use faster bevel drawing algorithm at the expense of beveling precision

      /// <summary>
      /// Adds no checks of its own. Any error code passes straight through to the GraphObj check.
      /// </summary>
      public override int ErrorCheck(int nerror)
      {
         return base.ErrorCheck(nerror);
      }

      /// <summary> Makes a copy of a RT3DFrame, <paramref name="source"/> is the original RT3DFrame object. </summary>
      public void Copy(RT3DFrame source)
		{
			if(source != null)
			{
				// Copies the shared GraphObj state first, so the frame-specific fields set below
				// are not overwritten by the base copy.
				base.Copy((GraphObj) source);
				// The rectangle is cloned rather than shared, so resizing the copy leaves the
				// source frame alone. If the source rectangle is null, this object keeps its own
				// rectangle.
				if(source.frameRect != null)
					frameRect = (Rectangle2D)source.frameRect.Clone();
				// The highlight and shadow attributes are not copied. The copy keeps the ones
				// built by its own constructor, and Box3d1 recolours them on every draw anyway.
				lightMode = source.lightMode;
			}
		}
      /// <summary> Makes a copy of an RT3DFrame and returns a reference the newly copied object. </summary>
      public override object Clone()
		{
			// Goes through the default constructor so the new object gets its own highlight and
			// shadow attributes before Copy overwrites the rest.
			RT3DFrame rtframenew = new RT3DFrame();
			rtframenew.Copy(this);
			return (object)rtframenew;
		}

      /// <summary>
      /// Must run before anything else in each constructor, because GetSideColor and Box3d1
      /// dereference the highlight and shadow attributes it creates.
      /// </summary>
      private void InitDefaults()
		{
         Color initFillColor = ChartObjAttributes.FillColor;
         // The initial colours are derived from the current fill colour. Draw recomputes them from
         // PrimaryColor, so these values only matter until the first draw.
         highlightAttribute = new ChartAttribute(initFillColor, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, RT3DFrame.CalcHighlightColor(initFillColor));
         shadowAttribute = new ChartAttribute(initFillColor, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, RT3DFrame.CalcShadowColor(initFillColor));
  		   ChartObjType = RT3DFRAME;
    		// A position type of 0 is passed to ConvertRect in Draw. The four-argument constructor
    		// is the only constructor that changes it.
    		PositionType = 0;
         // A frame is placed around a plot area, not inside it, so it is not clipped to it.
         ChartObjClipping = ChartObj.CLIP_NONE;
         ZOrder = 10;
       }
      /// <summary> Basic constructor. </summary>
      public RT3DFrame()
		{
			InitDefaults();
		}
      /// <summary> Constructor, which assigns the RTOscopeChart::ChartObjScale property to the object (needed for all classes derived from the ChartObj class to function properly).</summary>
      public RT3DFrame(PhysicalCoordinates transform)
		{
			InitDefaults();
			SetChartObjScale(transform);
		}

      /// <summary> Constructor, which assigns the RTOscopeChart::ChartObjScale property to the object and sets the attributes used to draw the object.</summary>
      public RT3DFrame(PhysicalCoordinates transform, ChartAttribute attrib)
		{
			InitDefaults();
			SetChartObjScale(transform);
			SetChartObjAttributes(attrib);
		}
      /// <summary> Constructor, which assigns the Chart object scale to the object (<paramref name="transform"/>, needed for all ChartObj to function properly),
      /// sets the rectangle used to draw the frame <paramref name="rect"/>, and sets the attributes used to draw the object. </summary>
      public RT3DFrame(PhysicalCoordinates transform, Rectangle2D rect, ChartAttribute attrib)
		{
			InitDefaults();
			SetChartObjScale(transform);
			SetRect(rect);
			SetChartObjAttributes(attrib);
		}
      /// <summary> Constructor. Sets all the parameters for the object, which includes the parameters necessary to define the text box's look and feel. </summary>
      /// <param name="transform"><see cref="PhysicalCoordinates">PhysicalCoordinates</see>, which specifies where on the screen the object is drawn.</param>
      /// <param name="rect"><see cref="Rectangle2D">Rectangle2D</see>, which defines where the border is drawn.</param>
      /// <param name="attrib">Border ChartAttribute.</param>
      /// <param name="postype">Border coordinate type.</param>
      public RT3DFrame(PhysicalCoordinates transform, Rectangle2D rect, ChartAttribute attrib, int postype)
		{
			InitDefaults();
			SetChartObjScale(transform);
			SetRect(rect);
			SetChartObjAttributes(attrib);
			PositionType = postype;
		}
      /// <summary> Sets the bounding rectangle attributes of the RT3DFrame object. </summary>
      /// <param name="x"> x coordinate of object. </param>
      /// <param name="y"> y coordinate of object. </param>
      /// <param name="w"> width of object. </param>
      /// <param name="h"> height of object. </param>
      public void SetRect(double x, double y, double w, double h)
		{
			// frameRect starts non-null, but the FrameRect setter can assign null. This guard
			// turns SetRect into a no-op in that case.
			if(frameRect != null)
				frameRect.SetFrame(x,y,w,h);
		}
      /// <summary> Sets the bounding rectangle attributes of the RT3DFrame object. </summary>
      /// <param name="rect"> palette bounding rectangle. </param>
      public void SetRect(Rectangle2D rect)
		{
			// Only frameRect is null-checked. A null rect argument throws here.
			if(frameRect != null)
				frameRect.SetFrame(rect.GetX(), rect.GetY(), rect.GetWidth(),rect.GetHeight());
		}

      /// <summary>
      /// Maps a side and a light mode to LIGHT or DARK. Unknown light modes, including one with no
      /// lighting, fall to the default branch and shade every side DARK.
      /// </summary>
      private static int Calc3DColor(int side, int lightmode)
		{
			int mode;
			switch(lightmode)
			{
            // The OUT variants share their base mode's side mapping here, so the choice of colours
            // does not tell an OUT mode apart from its plain one.
            case LIGHTING_FROM_UPPER_LEFT:
            case LIGHTING_FROM_UPPER_LEFT_OUT:
               switch(side)
				   {
					   case TOP:
					   case LEFT:
						   mode = LIGHT;
						   break;
					   case BOTTOM:
					   case RIGHT:
						   mode = DARK;
						   break;
					   // The inner default branches only catch side codes other than the four
					   // sides. Box3d1 always passes one of the four.
					   default:
						   mode = LIGHT;
						   break;
				   }
				   break;
            case LIGHTING_FROM_BOTTOM_RIGHT:
            case LIGHTING_FROM_BOTTOM_RIGHT_OUT:
               switch(side)
				   {
					   case TOP:
					   case LEFT:
						   mode = DARK;
						   break;
					   case BOTTOM:
					   case RIGHT:
						   mode = LIGHT;
						   break;
					   default:
						   mode = DARK;
						   break;
				   }
				   break;
            // Bottom-left and upper-right have no OUT variants in this switch. Their OUT
            // counterparts, if any are passed, fall to the all-DARK default.
            case LIGHTING_FROM_BOTTOM_LEFT:
					switch(side)
				   {
					   case TOP:
					   case RIGHT:
						   mode = DARK;
						   break;
					   case BOTTOM:
					   case LEFT:
						   mode = LIGHT;
						   break;
					   default:
						   mode = DARK;
						   break;
				   }
				   break;
            case LIGHTING_FROM_UPPER_RIGHT:
					switch(side)
				   {
					   case TOP:
					   case RIGHT:
						   mode = LIGHT;
						   break;
					   case BOTTOM:
					   case LEFT:
						   mode = DARK;
						   break;
					   default:
						   mode = DARK;
						   break;
				   }
				   break;
            // Ambient light highlights all four sides, so the frame shows no depth cue, only a
            // lighter border.
            case AMBIENT:
					switch(side)
				   {
					   case TOP:
					   case BOTTOM:
					   case RIGHT:
					   case LEFT:
						   mode = LIGHT;
						   break;
					   default:
						   mode = LIGHT;
						   break;
				   }
				   break;
            case SHADOW:
					switch(side)
				   {
					   case TOP:
					   case BOTTOM:
					   case RIGHT:
					   case LEFT:
						   mode = DARK;
						   break;
					   default:
						   mode = DARK;
						   break;
				   }
				   break;
				default:
					switch(side)
				   {
					   case TOP:
					   case BOTTOM:
					   case RIGHT:
					   case LEFT:
						   mode = DARK;
						   break;
					   default:
						   mode = DARK;
						   break;
				   }
				   break;
			}
			return(mode);
		}

      /// <summary> Calculate shadow color of a three-dimensional border from a color. </summary>
      public static Color CalcShadowColor(Color rgbcolor)
		{
         // Alpha is kept so a translucent fill gives an equally translucent shadow.
         byte alpha = rgbcolor.A;
         // Each channel is darkened by 96 with a floor of 65, so the shadow never goes near black.
         // For example, (225,225,150) becomes (129,129,65).
         int red = Math.Max(65,((int) (rgbcolor.R)) - 96);
			int green = Math.Max(65,((int) (rgbcolor.G)) - 96);
			int blue = Math.Max(65, ((int) (rgbcolor.B)) - 96);
			Color temp = Color.FromArgb((int) alpha, (int) red, (int) green, (int) blue);
			return(temp);
		}
      /// <summary> Calculate highlight color of a three-dimensional border from a color. </summary>
      public static Color CalcHighlightColor(Color rgbcolor)
		{
         byte alpha = rgbcolor.A;
         // Each channel is brightened by 128 and clamped to 255. For example, (225,225,150)
         // becomes (255,255,255), so light fills highlight to white.
         int red = Math.Min(255, ((int) (rgbcolor.R)) + 128);
			int green = Math.Min(255, ((int) (rgbcolor.G)) + 128);
			int blue = Math.Min(255, ((int) (rgbcolor.B)) + 128);
			Color temp = Color.FromArgb((int) alpha, (int) red, (int) green, (int) blue);
			return(temp);
		}
      /// <summary>
      /// Draws one vertical side, the left or right, of width w starting at x1. When dir is true
      /// the side grows toward smaller x, which the right side uses. When it is false the side
      /// grows toward larger x, which the left side uses.
      /// </summary>
      private void Vert3dside(Graphics g2, float x1,float y1,float y2, float w, bool dir, ChartAttribute attrib)
		{
			float x11,x22,y11,y22,xend,yend;
         // Thin borders are drawn as w one-pixel lines. Each line is shortened by one pixel at
         // both ends, which approximates the mitred corner.
         if(w < bevelAlgorithmXOver) // if no need to bevel the object - use faster algorithm to draw the side of the 3d rectangle
         {
            PointF []pp = new PointF[4];
            y11 = y1;
            y22 = y2;
            x11 = x22 = x1;
            Pen p = ChartAttribute.GetCachedPen(attrib.FillColor, 1);
            // The loop runs ceil(w) times for fractional widths. For example, w = 2.5 draws three
            // lines.
            for(int i=0;i<w;i++)
            {
               ThePath.AddLine(x11, y11, x11, y22);
               ChartObjScale.DrawPath(g2, p, ThePath);
               // ThePath is shared by every side, so it must be reset after each use. Otherwise
               // later draws would repeat earlier segments.
               ThePath.Reset();
               y11 += 1.0f;
               y22 -= 1.0f;
               if(dir)
                  x11 -= 1.0f;
               else
                  x11 += 1.0f;
            }
         }
         else // use slower, more accurate algorithm from sides of bevel if thicker than "bevelAlgorithmXOver" units
         {
            // The trapezoid is filled with attrib's fill colour, which is the highlight or shadow
            // colour from Box3d1.
            ChartObjScale.SetCurrentAttributes(attrib);
            x11 = x1;
            if(dir)
               xend = x1 - w;
            else
               xend = x1 + w;
            y11 = y1;
            y22 = y2;
            // Inner corners are inset by w at both ends, so each side meets its neighbours on a
            // 45-degree mitre. For example, y1=0, y2=100, w=10 gives an inner edge from 10 to 90.
            yend = y1 + w;
            float yend2 = y2 - w;
            PointF []pp = new PointF[4];
            pp[0].X = x11;
            pp[0].Y = y11;
            pp[1].X = xend;
            pp[1].Y = yend;
            pp[2].X = xend;
            pp[2].Y = yend2;
            pp[3].X = x11;
            pp[3].Y = y22;
            ThePath.AddLines(pp);
            ThePath.CloseFigure();
            ChartObjScale.DrawFillPath(g2, ThePath);
            ThePath.Reset();
         }
      }
      /// <summary>
      /// Draws a horizontal side of height h starting at y1. When dir is true it grows toward
      /// smaller y, which the bottom side uses. When it is false it grows toward larger y, which
      /// the top side uses.
      /// </summary>
      private void Horiz3dside(Graphics g2, float x1,float y1,float x2, float h, bool dir, ChartAttribute attrib)
		{
			float x11,x22,y11,y22,xend,xend2,yend;
         if(h < bevelAlgorithmXOver) // if no need to bevel the object - use faster algorithm to draw the side of the 3d rectangle
         {
            PointF []pp = new PointF[4];
            y11 = y22 = y1;
            x11 = x1;
            x22 = x2;
            Pen p = ChartAttribute.GetCachedPen(attrib.FillColor, 1);
            // Each pass shortens the line by one pixel at each end, which gives the same mitre
            // effect as the vertical thin path.
            for(int i=0;i<h;i++)
            {
               ThePath.AddLine(x11, y11, x22, y11);
               ChartObjScale.DrawPath(g2, p, ThePath);
               ThePath.Reset();
               x11 += 1.0f;
               x22 -= 1.0f;
               if(dir)
                  y11 -= 1.0f;
               else
                  y11 += 1.0f;
            }
         }
         else // use slower, more accurate algorithm from sides of bevel if thicker than "bevelAlgorithmXOver" units
         {
            ChartObjScale.SetCurrentAttributes(attrib);
            y11 = y1;
            if(dir)
               yend = y1 - h;
            else
               yend = y1 + h;
            x11 = x1;
            x22 = x2;
            // The inner edge runs from x1+h to x2-h. For example, x1=0, x2=200, h=10 gives an
            // inner edge from 10 to 190.
            xend = x2 - h;
            xend2 = x1 + h;
            PointF []pp = new PointF[4];
            pp[0].X = x11;
            pp[0].Y = y11;
            pp[1].X = x22;
            pp[1].Y = y11;
            pp[2].X = xend;
            pp[2].Y = yend;
            pp[3].X = xend2;
            pp[3].Y = yend;
            ThePath.AddLines(pp);
            ThePath.CloseFigure();
            ChartObjScale.DrawFillPath(g2, ThePath);
            ThePath.Reset();
         }
		}
      /// <summary>
      /// Chooses between the two shared attribute objects, so colour changes made to them in Box3d1
      /// apply to every side that uses them.
      /// </summary>
      private ChartAttribute GetSideColor(int side)
		{
			int sc = Calc3DColor(side,lightMode);
			ChartAttribute value;
			if(sc == DARK)
				value = shadowAttribute;
			else
				value = highlightAttribute;
			return(value);
		}
      /// <summary>
      /// Draws the four bevelled sides inward from the edges of rr, with the thickness given by
      /// maxborder.
      /// </summary>
      private void Box3d1(Graphics g2, Rectangle2D rr, double maxborder,
                        Color fillcolor)
		{
			double x1 = rr.GetX1();
			double x2 = rr.GetX2();
			double y1 = rr.GetY1();
			double y2 = rr.GetY2();
         // The highlight and shadow colours are recomputed from the given colour on every draw.
         // Any colour set on those attributes beforehand is overwritten here.
         Color workingColor = fillcolor;
			Color shadowColor = RT3DFrame.CalcShadowColor(fillcolor);
			Color highlightColor = RT3DFrame.CalcHighlightColor(fillcolor);
			highlightAttribute.SetFillColor(highlightColor);
			highlightAttribute.SetLineColor(fillcolor);
			shadowAttribute.SetFillColor(shadowColor);
			shadowAttribute.SetLineColor(fillcolor);
			// get side attributes
			ChartAttribute tsida = GetSideColor(TOP);
			ChartAttribute tsidb = GetSideColor(RIGHT);
			ChartAttribute tsidc = GetSideColor(BOTTOM);
			ChartAttribute tsidd = GetSideColor(LEFT);

         // The order is right, bottom, left, top. Where the mitred corners overlap, the top and
         // left sides are painted last and cover the others.
         Vert3dside(g2, (float) x2, (float) y1, (float) y2, (float) maxborder, true, tsidb);
			Horiz3dside(g2,(float) x1, (float) y2, (float) x2, (float) maxborder, true, tsidc);
			Vert3dside(g2, (float) x1, (float) y1, (float) y2, (float) maxborder, false, tsidd);
			Horiz3dside(g2,(float) x1, (float) y1, (float) x2, (float) maxborder, false, tsida);
         // special case bounding rectangle border - see if a signle rectangle border in the front color is faster than a four sided figure
         if(maxborder < bevelAlgorithmXOver)
         {
            Pen p2 = ChartAttribute.GetCachedPen(workingColor, 1);
            g2.DrawRectangle(p2, rr.GetRectangle());
         }
		}

      /// <summary> The image that shows how this function works. </summary>
      /// <remarks><img src="../../visuals/RT3DFrame0.jpg" alt="RT3DFrame0" /></remarks>
      /// <param name="g2">The graphics surface to draw the 3D effect on.</param>
      public override void Draw(Graphics g2)
		{
         // The configured width is captured before width 1 is forced for the rectangle
         // conversion, and it is restored at the end.
         double saveLineWidth = LineWidth;
         // A disabled object returns before any state changes, so there is nothing to restore.
         if(GetChartObjEnable() != ChartObj.ENABLE)
				return;
			PrePlot(g2);
			// Width 1 is used while converting and filling the rectangle. The saved width, scaled
			// by ResizeMultiplier, becomes the bevel thickness instead.
			ChartObjAttributes.LineWidth = 1.0; // special local case when calculating new rectangle dimensions for frame 
			ChartObjScale.SetCurrentAttributes(ChartObjAttributes);
			// frameRect is used here before the null check below, so a null FrameRect fails at
			// this call first.
			Rectangle2D tdrect = ChartObjScale.ConvertRect(0,frameRect,PositionType);
			if(ChartObjAttributes.FillFlag)
				ChartObjScale.DrawFillRectangle(g2, tdrect);
			// LineFlag turns the bevel on. With only FillFlag set, the flat rectangle is drawn
			// with no 3-D sides.
			if(ChartObjAttributes.LineFlag && (frameRect != null))
			{
            // Bevel thickness = LineWidth × ResizeMultiplier. For example, a width of 2 at a
            // multiplier of 1.5 gives 3, which takes the thin line path.
            Box3d1(g2, tdrect, saveLineWidth*ResizeMultiplier,ChartObjAttributes.PrimaryColor);
			}
         // Writes back the width saved at the start, undoing the temporary width of 1.
         LineWidth = saveLineWidth;
		}
      /// <summary>Returns the bounding rectangle of the three dimensional effect. Returns the RT3DFrame::FrameRect object</summary>
      public override Rectangle2D GetBoundingBox()
		{
			Rectangle2D value = null;
			if(frameRect != null)
				value = (Rectangle2D) frameRect.Clone();
			return(value);
		}
      /// <summary> Property - The dimension of the 3D effect, the 3D effect is drawn inward from the Rectangle::FrameRect object. </summary>
      public Dimension FrameSize
		{
			get
            {
                // Throws if FrameRect has been set to null.
                return new Dimension(frameRect.Width, frameRect.Height);
            }
			
            set
            {
				// A null Dimension is ignored. Only the width and height change, and the position
				// stays the same.
				if(value != null)
				{
					frameRect.Width = value.Width;
					frameRect.Height = value.Height;
				}
            }
		}
      /// <summary> Property - The location and size of the 3D effect's outside border. Specified as a RTOscopeChart::Rectangle. See RT3DFrame::FrameSize property for a version that returns a Dimension that defines the size of the 3D effect. </summary>
      public Rectangle2D FrameRect
		{
			get
            {
                return(frameRect);
            }
			
            set
            {
                
                // The setter stores a clone, so later changes to the caller's rectangle do not
                // move the frame. The getter, however, returns the live instance.
                if(value != null)
                    frameRect = (Rectangle2D) value.Clone();
                else
                    frameRect = value;

            }
		}
      /// <summary> Property - The location and size of the 3D effect's inner border, that is, its location is Rectangle::FrameRect less the width of the frame shadow and highlight rectangle. </summary>
      public Rectangle2D InnerFrameRect
		{
			get
			{	
				// The inset is LineWidth on every side, without ResizeMultiplier. For example, a
				// 100×50 frame at width 10 gives an inner rect of 80×30 at +10,+10.
				double w2 = LineWidth;
				Rectangle2D rr = new Rectangle2D(frameRect.X + w2,frameRect.Y + w2,frameRect.Width - 2.0*w2,frameRect.Height - 2.0*w2);
				return(rr);
			}
		}
      ///<summary> Property - Determines the direction of the light shining on the frame, which determines which sides get the highlight or shading colors. See RT3DFrame::Calculate3DColor() for determining the default highlight and shadow colors used when shading each side.
		///<br /> See RT3DFrame::RT3DFrame::HighlightColor and RT3DFrame::RT3DFrame::ShadowColor to override the light direction and specify the highlight and shadow colors directly.
		///<br />Possible values: <br/>
		/// <list type="bullet">
		///  <item><description>RT3DFrame::RT3DFrame::NO_LIGHTING - no highlighting is performed at all.</description> </item>
		///  <item><description>RT3DFrame::LIGHTING_FROM_UPPER_LEFT - light comes from the top and left -top and left sides get highlighted with HighlightColor, bottom and right sides shaded with ShadowColor.</description> </item>
		///  <item><description>RT3DFrame::LIGHTING_FROM_UPPER_LEFT_OUT - light comes from the top and left -top and left sides get highlighted with HighlightColor, bottom and right sides shaded with ShadowColor. Makes border look extruded (bas-relief that sticks out).</description> </item>
		///  <item><description>RT3DFrame::LIGHTING_FROM_BOTTOM_RIGHT - light comes from the bottom and right -top and left sides get highlighted with ShadowColor, bottom and right sides shaded with HighlightColor. </description> </item>
		///  <item><description>RT3DFrame::LIGHTING_FROM_BOTTOM_RIGHT_OUT - light comes from the bottom and right -top and left sides get highlighted with ShadowColor, bottom and right sides shaded with HighlightColor. Makes border look extruded (bas-relief that sticks out).</description> </item>
		///  <item><description>RT3DFrame::LIGHTING_FROM_BOTTOM_LEFT - light comes from the bottom and left -top and right sides get highlighted with ShadowColor, bottom and left sides shaded with HighlightColor. </description> </item>
		///  <item><description>RT3DFrame::LIGHTING_FROM_UPPER_RIGHT - light comes from the top and right -top and right sides get highlighted with HighlightColor, bottom and left sides shaded with ShadowColor. </description> </item>
		///  <item><description>RT3DFrame::AMBIENT - all sides are highlighted with a HighlightColor. </description> </item>
		///  <item><description>RT3DFrame::SHADOW - all sides are shaded with a ShadowColor. </description> </item>
		/// </list>
		///</summary>
	  public int LightMode
      {
         get
            {
                return(lightMode);
            }
         set
            {
                // Any integer is accepted without a range check. Values the lighting switch does
                // not recognise shade every side dark.
                lightMode = value;
            }
      }

      /// <summary> Returns TRUE if the three-dimensional border condtains this testPoint.
      ///<br />Called by the CheckPoint function to determine if a ChartObj can get user events such as a mouse click.
      /// <paramref name="testpoint"/> is mouse location.
      /// <paramref name="np"/> nearest point data.
      /// </summary>
      public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
		{
   		// Hit testing uses the default bounding-box test, so the interior counts as a hit as well
   		// as the bevel.
   		return(base.DefaultCheckIntersection(testpoint,np));
		}
	}
}
