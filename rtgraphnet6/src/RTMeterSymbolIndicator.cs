/*
 * Draws a process value on a meter as a row of symbols spaced along the arc at a fraction of its
 * radius. Draw calls DrawSymbolMeterIndicator, which reads the current value of the primary
 * channel. DrawSymbolIndicator then resets the path and, for either known subtype, calls
 * DrawSymbolArc, which lays out symbols from the start angle across the whole extent. Symbols are
 * drawn in the foreground attributes or in indicatorBackground depending on the subtype and how
 * many segments the value covers. Indicator strings are drawn last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
	public class RTMeterSymbolIndicator : RTMeterIndicator
	{
		/// <summary>
		/// IndicatorSubtype values: the symbols up to the value are lit, or only the symbol at
		/// the value is.
		/// </summary>
		public const int RTSYMBOL_GAUGE_BACKGROUND_SEGMENTED = 1;
		/// <summary>
		/// With this subtype every symbol except the one at the value uses the background
		/// attributes, even when indicatorBackgroundEnable is false.
		/// </summary>
		public const int RTSYMBOL_GAUGE_FULLBACKGROUND_SEGMENTED = 2;
		private const int RTMETER_SYMBOLINDIC = 5332;

		public override int ErrorCheck(int nerror)
		{
			return base.ErrorCheck(nerror); 
		}
		
		/// <summary>
		/// ZOrder 150 sets where this indicator falls in drawing order among objects with other
		/// ZOrder values.
		/// </summary>
		private void InitDefaults()
		{
			base.ChartObjType = RTMETER_SYMBOLINDIC;
			indicatorSubtype = RTSYMBOL_GAUGE_BACKGROUND_SEGMENTED;
			base.ZOrder=150;
		}

		/// <summary>
		/// symbolSpacing is in value units; DrawSymbolArc converts it to an angle with
		/// ValueToDegreesW.
		/// </summary>
		internal double symbolPosPercent   =  0.70;  // symbol centroid position, 1.0 at edge of meter, 0.0 at center
		internal double symbolSize = 20;
		internal int symbolNum = 11; // filled circle
		internal double symbolSpacing = 10.0;
		/// <summary>
		/// Passed to GetNumSegments to decide how a value between two symbols is counted.
		/// </summary>
		internal int segmentValueRoundMode = 1;

		public RTMeterSymbolIndicator()
		{InitDefaults();}
	
		public void Copy(RTMeterSymbolIndicator source)
		{
			if(source != null)
			{
				base.Copy((RTMeterIndicator)source);
				symbolPosPercent = source.symbolPosPercent;
				symbolSize = source.symbolSize;
				symbolNum = source.symbolNum; 
				symbolSpacing = source.symbolSpacing;
				indicatorBackground = source.indicatorBackground;
			    indicatorBackgroundEnable = source.indicatorBackgroundEnable;
				segmentValueRoundMode = source.segmentValueRoundMode;
				indicatorSubtype = source.indicatorSubtype;
			}
		}
		public override Object Clone()
		{ RTMeterSymbolIndicator c=new RTMeterSymbolIndicator(); c.Copy(this); return c; }

		/// <summary>
		/// The background symbol size is taken from attrib here, but DrawSymbolArc sets it to
		/// symbolSize on each draw.
		/// </summary>
		public void InitMeterSymbol(RTProcessVar datasource, int symbolnum, double symbolsize, ChartAttribute attrib)
		{
			SetRTDataSource(datasource);
			symbolSize = symbolsize;
			symbolNum = symbolnum;
			ChartObjAttributes = attrib;
			indicatorBackground.SymbolSize = attrib.SymbolSize;
		}

		/// <summary>
		/// Uses symbol number 11 and the current symbolSize field, which is 20 unless it was
		/// changed.
		/// </summary>
		public RTMeterSymbolIndicator(RTMeterCoordinates frame, RTProcessVar datasource)
		{
			InitDefaults();  
			SetChartObjScale(frame);
			InitMeterSymbol(datasource, 11, symbolSize, new ChartAttribute());
		}

		public RTMeterSymbolIndicator(RTMeterCoordinates frame, RTProcessVar datasource, int symbolnum, double symbolsize, ChartAttribute attrib)
		{
			InitDefaults();  
			SetChartObjScale(frame);
			InitMeterSymbol(datasource, symbolnum, symbolsize, attrib);
		}

        /// <summary>
        /// If the extent is 270 degrees and symbolSpacing converts to 27 degrees, k = 10 and 11
        /// symbols are placed at 0, -27, -54 … -270 degrees from the start angle.
        /// </summary>
        void DrawSymbolArc(Graphics g2, GraphicsPath path, double currentvalue)
        {
			RTMeterCoordinates ptr = (RTMeterCoordinates)GetChartObjScale();
			Point2D p=new Point2D();

			// Clamping keeps the foreground count within the symbols that exist; the unclamped
			// value still picks the alarm color.
			double value = ClampIndicatorPosition(currentvalue);

        	double stopangle = ptr.ValueToDegrees(value);
			double spacingangle = ptr.ValueToDegreesW(symbolSpacing); // symbol spacing angle in degrees
			double x, angle;
			int nseg, i, k;

			ChartSymbol symbol = new ChartSymbol(ChartObjScale, symbolNum, GetChartObjAttributes());
			double aspectratio = ChartObjScale.GetGraphAspectRatio();
			symbol.SetSymbolSize(symbolSize);
			indicatorBackground.SetSymbolSize(symbolSize);
	
			x = ptr.ArcRadius;

			// nseg is the index of the last symbol the value reaches, counted from the start
			// angle.
			nseg = GetNumSegments(ptr.StartArcAngle, stopangle, spacingangle, this.segmentValueRoundMode);

			stopangle = ptr.StartArcAngle;

			k = (int)System.Math.Round(System.Math.Abs(ptr.ArcExtent / spacingangle)); 

			ChartAttribute attribClone;

			// In fill-color mode the clone takes the alarm fill for the current value as both its
			// fill and primary color, leaving the shared attributes unchanged.
			if(AlarmIndicatorColorMode == COLOR_INDICATOR_FILL)
			{
				System.Object clone = ChartObjAttributes.Clone();
				attribClone =(ChartAttribute)clone;
		   		attribClone.FillColor = GetAlarmFillColor(primaryChannel, currentvalue);
				attribClone.PrimaryColor = attribClone.FillColor;
			}
			else
			{
				Object clone = ChartObjAttributes.Clone();
				attribClone =(ChartAttribute)clone;
			}
			
			for (i = 0; i <= k; i++)
			{
				symbol.SetChartObjAttributes(attribClone);
				angle = ChartSupport.ToRadians(stopangle);

				// Each symbol sits on a circle at symbolPosPercent of the arc radius and is
				// rotated to match its angle.
				p.SetLocation(x * symbolPosPercent, angle);
				ChartObjScale.ConvertCoord(p, ChartObj.PHYS_POS, p, ChartObj.POLAR_POS);
				symbol.SetLocation(p.GetX(), p.GetY());
				symbol.SymbolRotation = stopangle;
				symbol.SymbolSize = symbolSize;

				// Symbols 0 to nseg are lit. Past nseg the loop either stops, when the background
				// is disabled, or draws background symbols.
				if(indicatorSubtype == RTSYMBOL_GAUGE_BACKGROUND_SEGMENTED)
				{
					if (i > nseg)
					{
						if(!indicatorBackgroundEnable)
							break;
						symbol.SetChartObjAttributes(indicatorBackground);	
						symbol.SymbolSize = symbolSize;
					}
				}
				else
				{
					// Only the symbol at index nseg gets the foreground attributes.
					if(i != nseg)
					{
						symbol.SetChartObjAttributes(indicatorBackground);	
						symbol.SymbolSize = symbolSize;
					}
					else
					{
						symbol.SetChartObjAttributes(attribClone);
						symbol.SymbolSize = symbolSize;
					}
				}

				symbol.SetResizeMultiplier(ResizeMultiplier);
				symbol.Draw(g2);
				stopangle = stopangle - spacingangle;
			}
        }

		void DrawSymbolIndicator(Graphics g2, GraphicsPath path, double currentvalue)
		{
			RTMeterCoordinates ptr =  (RTMeterCoordinates)GetChartObjScale();
			_ = ptr.endArcScale;
			_ = ptr.StartArcScale;
			_ = ptr.ValueToDegrees(currentvalue);

			path.Reset();
			// Any other subtype draws no symbols, though strings are still drawn afterwards.
			switch(indicatorSubtype)
			{
			case RTSYMBOL_GAUGE_BACKGROUND_SEGMENTED:
			{
				DrawSymbolArc(g2, path, currentvalue);
				break;
			}
			case RTSYMBOL_GAUGE_FULLBACKGROUND_SEGMENTED:
			{
				DrawSymbolArc(g2, path, currentvalue);
				break;
			}
			default:break;
			}
		 
		}

		void DrawSymbolMeterIndicator(Graphics g2, GraphicsPath path)
		{
			RTMeterCoordinates ptr =  (RTMeterCoordinates)GetChartObjScale();
			Rectangle2D r;
			double currentvalue;

			// A square the size of the arc's diameter, centered on the meter origin, bounds the
			// indicator strings.
			r=new Rectangle2D(-ptr.ArcRadius, -ptr.ArcRadius, 
							2 * ptr.ArcRadius, 2 * ptr.ArcRadius);

			currentvalue = GetCurrentProcessValue(primaryChannel);

			ChartObjScale.SetCurrentAttributes(ChartObjAttributes);

			DrawSymbolIndicator(g2, path, currentvalue);

			path.Reset();

			DrawRTIndicatorStrings(g2, primaryChannel, r);

		}

		public override void Draw(Graphics g2)
		{
			if(GetChartObjEnable() != ChartObj.ENABLE)
				return;
			if(ErrorCheck(ChartObj.NO_ERROR) != ChartObj.NO_ERROR)
				return;

			PrePlot(g2);
			DrawSymbolMeterIndicator(g2, ThePath);
		}

		/// <summary>
		/// Hit tests always fail, so this indicator never reports a nearest point or an
		/// intersection.
		/// </summary>
		public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
		{ return false; }

		public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
		{return false;}

		public double SymbolPosPercent
		{
			get {return symbolPosPercent;}
			set {symbolPosPercent = value;}
		}

		public double SymbolSize
		{
			get {return symbolSize;}
			set {symbolSize = value;}
		}

		public int SymbolNum
		{
			get {return symbolNum;}
			set {symbolNum = value;}
		}

		public int SegmentValueRoundMode
		{
			get {return segmentValueRoundMode;}
			set {segmentValueRoundMode = value;}
		}

		public double SymbolSpacing
		{
			get {return symbolSpacing;}
			set {symbolSpacing = value;}
		}

	}
}
