/*
 * Wraps a Windows Forms control as a chart object whose size and position are given in chart
 * coordinates. Each Draw converts that position and size to device pixels and moves and resizes
 * the real control to match. It adds the control to the owning ChartView once and draws a 3D frame
 * around it. When the component's RenderingMode is nonzero, it also paints a simplified GDI+ image
 * of the control, choosing the drawing by the control's runtime type name. The constructors apply
 * the scale and attributes and give the control default colors before any drawing takes place.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.rtgraphnet6;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Resources;

using com.ixnerel.chart2dnet6 ;
namespace com.ixnerel.rtgraphnet6 {
    #region RTFormControl
    public  class RTFormControl : GraphObj
    {
        /// <summary>
        /// Control kinds returned by GetControlType, in the order of GetControlIndexValue.
        /// </summary>
        public const int FORM_CONTROL_SIMPLE = 0;
        public const int FORM_CONTROL_TRACKBAR = 1;
        public const int FORM_CONTROL_HORZSCROLLBAR = 2;
        public const int FORM_CONTROL_VERTSCROLLBAR = 3;
        public const int FORM_CONTROL_BUTTON = 4;
        public const int FORM_CONTROL_RADIOBUTTON = 5;
        public const int FORM_CONTROL_RT_BUTTON = 6;
        public const int FORM_CONTROL_RT_TRACKBAR = 7;
        public const int FORM_CONTROL_PICTUREBOX = 8;
        /// <summary>
        /// ChartObjType id that InitDefaults assigns to this object; it is separate from the
        /// FORM_CONTROL_* kinds above.
        /// </summary>
        private const int FORM_CONTROL = 5400;


        #region private instance variables

        /// <summary>
        /// Set once the control has been added to the ChartView, so AddFormControlToContainer does
        /// not add it again. Copy does not carry this flag, so a clone starts with false.
        /// </summary>
        internal bool controlAdded = false;
        internal Control formControl;
        /// <summary>
        /// Size in PositionType units (physical by default), converted to device pixels in
        /// DrawRTFormControl; the default is 25 by 25.
        /// </summary>
        internal Dimension controlSize = new Dimension(25, 25);
        /// <summary>
        /// Only the constructors read this, so changing it later does not recolor the control.
        /// </summary>
        internal bool controlBackground = true;
        /// <summary>
        /// Frame drawn around the control; its FrameRect is also the area that CheckIntersection
        /// tests.
        /// </summary>
        internal RT3DFrame frame3D = new RT3DFrame();
        internal bool frame3DEnable = true;
        /// <summary>
        /// Scratch text object, used only to compute a resized font for RTControlButton.
        /// </summary>
        internal ChartText controltext = new ChartText();

        #endregion

        #region ErrorCheck

		/// <summary> ErrorCheck - for checking the setting of the class variables for validity.
		/// </summary>
		/// <param name="nerror"> int requesting specific error to test for (not implemented).
		/// </param>
		/// <returns> integer error code. 0 for no error.
		/// </returns>
		public override int ErrorCheck(int nerror)
        {
		    // Always 0, so the error check in Draw never stops drawing.
		    return(0);
        }
        #endregion

        #region InitDefaults

		private void InitDefaults()
        {
		    	// Every constructor calls this before setting the scale, so these defaults apply
		    	// first. Positions are read as physical coordinates and output is clipped to the
		    	// plot area.
		    	ChartObjType = FORM_CONTROL;
		    	ChartObjClipping = ChartObj.PLOT_AREA_CLIPPING;
		    	PositionType = ChartObj.PHYS_POS;
				Frame3DEnable = true;
        }

        #endregion

        #region constructors
		

		/// <summary> RTFormControl - Constructor
		/// </summary>
		public RTFormControl() : base()
        {
		    	InitDefaults();
        }

        #endregion
 
        #region assignment and clone

        /// <summary>
        /// The control itself is shared with the source, not duplicated; the frame and size are
        /// copied. A null source leaves this object unchanged.
        /// </summary>
        public  void  Copy(RTFormControl source)
        {
            // A null source is ignored. controltext and controlAdded are not copied.
            if(source != null)
            {
		    	base.Copy(source);
		    	// Both objects now point to the same Control instance.
		    	formControl = source.formControl;
		    	// A new Dimension keeps later edits to one object's size from changing the
		    	// other's.
		    	controlSize = new Dimension(source.controlSize.Width, source.controlSize.Height);
		    	controlBackground = source.controlBackground;
		    	// The frame is cloned, so each object positions and styles its own frame.
		    	frame3D = (RT3DFrame)source.frame3D.Clone();
		    	frame3DEnable = source.frame3DEnable;
            }
        }

        /// <summary>
        /// The default constructor applies InitDefaults, then Copy overwrites those settings with
        /// this object's state, including the shared control reference.
        /// </summary>
        public override Object Clone () {
            RTFormControl tempc = new RTFormControl();
            tempc.Copy(this);
			return tempc;
		}

        #endregion
 
        #region static setting/getting methods

        /// <summary>
        /// Tests the type names in the order written and stops at the first match. It returns the
        /// same numbers as GetControlType, written as literals; an object matching none of the
        /// names gives 0.
        /// </summary>
        public static int GetControlIndexValue(Object obj)
        {
        int control;
        
        control = 0;

        if (ChartSupport.IsType(obj, "System.Windows.Forms.TrackBar"))
            control =  1;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.HScrollBar"))
            control =  2;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.VScrollBar"))
            control =  3;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.Button"))
            control =  4;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.RadioButton"))
            control =  5;
        else if (ChartSupport.IsType(obj, "com.ixnerel.rtgraphnet6.RTControlButton"))
            control =  6;
        else if (ChartSupport.IsType(obj, "com.ixnerel.rtgraphnet6.RTControlTrackBar"))
            control =  7;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.PictureBox"))
            control =  8;

        return (control);
        }
        
        /// <summary>
        /// Same tests and order as GetControlIndexValue, returning the named FORM_CONTROL_*
        /// constants. DrawFormControl, SetControlDefaultColors and ResizeControlFont branch on this
        /// result.
        /// </summary>
        public static int GetControlType(Object obj)
        {
        int control;

        control = FORM_CONTROL_SIMPLE;

        if (ChartSupport.IsType(obj, "System.Windows.Forms.TrackBar"))
            control =  FORM_CONTROL_TRACKBAR;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.HScrollBar"))
            control =  FORM_CONTROL_HORZSCROLLBAR;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.VScrollBar"))
            control =  FORM_CONTROL_VERTSCROLLBAR;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.Button"))
            control =  FORM_CONTROL_BUTTON;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.RadioButton"))
            control =  FORM_CONTROL_RADIOBUTTON;
        else if (ChartSupport.IsType(obj, "com.ixnerel.rtgraphnet6.RTControlButton"))
            control =  FORM_CONTROL_RT_BUTTON;
        else if (ChartSupport.IsType(obj, "com.ixnerel.rtgraphnet6.RTControlTrackBar"))
            control =  FORM_CONTROL_RT_TRACKBAR;
        else if (ChartSupport.IsType(obj, "System.Windows.Forms.PictureBox"))
            control =  FORM_CONTROL_PICTUREBOX;

        return (control);
        }

        #endregion

        #region SetControlDefaultColors

		/// <summary> SetControlDefaultColors - Set the color of a control based ChartAttribute specification.
		/// </summary>
		/// <param name="cntrl"> Control
        private

		void SetControlDefaultColors(Control cntrl)
		{		
			// An RTControlButton keeps separate colors for its two states. Both states use
			// PrimaryColor for text, and the checked state uses a shadow of FillColor.
			if (GetControlType(cntrl) == FORM_CONTROL_RT_BUTTON)
			{
				RTControlButton bobj;
				bobj = (RTControlButton)cntrl;
				bobj.ButtonUncheckedColor = ChartObjAttributes.FillColor;
				bobj.ButtonUncheckedTextColor = ChartObjAttributes.PrimaryColor;
				bobj.ButtonCheckedColor = RT3DFrame.CalcShadowColor(ChartObjAttributes.FillColor);
				bobj.ButtonCheckedTextColor = ChartObjAttributes.PrimaryColor;
				// Assigning ButtonChecked its current value runs the property setter again after
				// the new colors are in place.
				bobj.ButtonChecked = bobj.ButtonChecked;				
			}
			else
			{				
				// Other controls take FillColor as BackColor and PrimaryColor as ForeColor; the
				// simple draw methods read these values back.
				cntrl.BackColor  = ChartObjAttributes.FillColor;
				cntrl.ForeColor  = ChartObjAttributes.PrimaryColor;
			}
		}

        #endregion


        #region ResizeControlFont

		/// <summary>
		/// Only RTControlButton is resized. The object's scale and resize multiplier are copied
		/// into controltext, and a scaled font is computed from ButtonFont. The result goes to
		/// Font, not ButtonFont, so ButtonFont remains the unscaled base and repeated calls do not
		/// compound the multiplier.
		/// </summary>
		protected void ResizeControlFont(Control cntrl)
		{		
		    if (GetControlType(cntrl) == FORM_CONTROL_RT_BUTTON)
			{				
				RTControlButton bobj;
			    bobj = (RTControlButton)cntrl;
				controltext.ChartObjScale = ChartObjScale;
				controltext.TextFont = bobj.ButtonFont ;
				controltext.SetResizeMultiplier(ResizeMultiplier);
				bobj.Font = controltext.GetResizedTextFont();
			}
		}

        #endregion

        #region RTFormControlT

		/// <summary> RTFormControlT - Constructor
		/// 
		/// </summary>
		/// <param name="transform"> PhysicalCoordinates
		/// </param>
		/// <param name="cntrl"> Control
		/// </param>
		///


        public RTFormControl(PhysicalCoordinates transform, Control cntrl)
            : base()
		{
		// The frame receives this object's own attribute object, so its colors follow the default
		// attributes.
		ChartAttribute attrib;
		
			attrib = ChartObjAttributes;

			formControl = cntrl;

			InitDefaults();
			// The scale must be set before the frame copies it from GetChartObjScale on the next
			// lines.
			SetChartObjScale(transform);
			frame3D.SetChartObjAttributes(attrib);
		    frame3D.SetChartObjScale(GetChartObjScale());
		    if (controlBackground)
                SetControlDefaultColors(formControl);

		}
 
		/// <summary> RTFormControlT - Constructor
		/// 
		/// </summary>
		/// <param name="transform"> PhysicalCoordinates
		/// </param>
		/// <param name="cntrl"> Control
		/// </param>
		/// <param name="attrib"> ChartAttribute
		public RTFormControl(PhysicalCoordinates transform, Control cntrl, ChartAttribute attrib): base()
		{ChartAttribute attrib0;
		
			// The frame's attributes reuse the caller's line width and style, with
			// attrib.FillColor in both color arguments.
			attrib0 = new ChartAttribute(attrib.FillColor, attrib.LineWidth, attrib.LineStyle, attrib.FillColor);

			formControl = cntrl;

			InitDefaults();
			SetChartObjScale(transform);
			// The caller's attributes supply the FillColor and PrimaryColor that
			// SetControlDefaultColors applies below.
			SetChartObjAttributes(attrib);
			frame3D.SetChartObjAttributes(attrib0);
		    frame3D.SetChartObjScale(GetChartObjScale());
		    if (controlBackground)
                SetControlDefaultColors(formControl);
		}

        #endregion

        #region DrawSimpleButton,RT Controls

		/// <summary> DrawSimpleButton - Draws a Button without any windows
		/// .NET 2D widget rendering. This avoids any problems with
		/// rendering 2D Grid objects in the designer.
		/// .NET to treat buttons in design mode.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		protected

		void DrawSimpleButton(Graphics g2)
		{SolidBrush b1, b2;
		
			// The background fills the control's bounds at its Location, the device position that
			// DrawRTFormControl assigned.
			b1 = (SolidBrush)ChartAttribute.GetCachedBrush(formControl.BackColor);
			b2 = (SolidBrush)ChartAttribute.GetCachedBrush(formControl.ForeColor);
			g2.FillRectangle(b1, formControl.Left,formControl.Top,
				formControl.Width, formControl.Height);
            // Centers the text using integer halves of the control size. For example, Left 100,
            // Width 80 and a text width of 30 put x at 100 + 40 - 15 = 125. The vertical center
            // uses the height of "a", which fits a single line of text.
            g2.DrawString(formControl.Text, formControl.Font, b2, formControl.Left + formControl.Width / 2 -
                g2.MeasureString(formControl.Text, formControl.Font).Width / 2.0F, formControl.Top + formControl.Height / 2 -
                g2.MeasureString("a", formControl.Font).Height / 2.0F, new StringFormat());
		}
 
		/// <summary> DrawRTControlButton - Draws a RTControlButton without any windows
		/// .NET 2D widget rendering. This avoids any problems with
		/// rendering 2D Grid objects in the designer.
		/// .NET to treat buttons in design mode.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		/// </param>
		protected

		void DrawRTControlButton(Graphics g2)
		{SolidBrush b1, b2;
		RTControlButton bobj;
		Font btnfont;
		String btntext = "";
		
			// Only reached when GetControlType reports an RTControlButton.
			bobj = (RTControlButton)formControl; 
			b1 = (SolidBrush)ChartAttribute.GetCachedBrush(bobj.ButtonUncheckedColor);
			b2 = (SolidBrush)ChartAttribute.GetCachedBrush(bobj.ButtonUncheckedTextColor); 
			btnfont = bobj.ButtonFont;
			btntext = "";
			btntext = bobj.ButtonUncheckedText;

			// The button's checked state picks the color, text color and caption to paint, so the
			// image matches the state the user toggled.
			if (bobj.ButtonChecked == true)
			{
				b1 =  (SolidBrush)ChartAttribute.GetCachedBrush(bobj.ButtonCheckedColor);
				b2 =  (SolidBrush)ChartAttribute.GetCachedBrush(bobj.ButtonCheckedTextColor);
				btntext = bobj.ButtonCheckedText;
			}
			else
			{
				b1 = (SolidBrush)ChartAttribute.GetCachedBrush(bobj.ButtonUncheckedColor);
				b2 = (SolidBrush)ChartAttribute.GetCachedBrush(bobj.ButtonUncheckedTextColor);
				btntext = bobj.ButtonUncheckedText;
			}

			// Fill and centered text use the same layout as DrawSimpleButton, but with the
			// button's own ButtonFont and state-specific text.
			g2.FillRectangle(b1, formControl.Left,formControl.Top,
				formControl.Width, formControl.Height);
            g2.DrawString(btntext, btnfont, b2, formControl.Left + formControl.Width / 2 -
                g2.MeasureString(btntext, btnfont).Width / 2.0F, formControl.Top + formControl.Height / 2 -
                g2.MeasureString("a", btnfont).Height / 2.0F, new StringFormat());
		}

        #endregion

        #region DrawSimpleTrackBar

		/// <summary> DrawSimpleTrackBar - Draws a TrackBar without any windows
		/// .NET 2D widget rendering. This avoids any problems with
		/// rendering 2D Grid objects in the designer.
		/// .NET to treat buttons in design mode.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		protected

		void DrawSimpleTrackBar(Graphics g2)
		{SolidBrush b1;
		
			// Paints only the background rectangle, with no slot, ticks or thumb.
			b1 = (SolidBrush)ChartAttribute.GetCachedBrush(formControl.BackColor);
			g2.FillRectangle(b1, formControl.Left,formControl.Top,
				formControl.Width, formControl.Height);
		}
 
        #endregion

        #region DrawSimplePictureBox

		/// <summary> DrawSimplePictureBox - Draws a PictureBox without any windows
		/// .NET 2D widget rendering. This avoids any problems with
		/// rendering 2D Grid objects in the designer.
		/// .NET to treat buttons in design mode.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		protected

		void DrawSimplePictureBox(Graphics g2)
		{
			System.Drawing.Image img;
			System.Drawing.Rectangle dest;
		
			// A picture box with no image draws nothing, not even a background.
			img = ((PictureBox)formControl).Image;
			if (img == null)
				return;
			// ClientSize excludes the border, so the image is stretched to the client area and
			// placed at the control's outer top-left corner.
			dest = new Rectangle((int) formControl.Left, (int) formControl.Top, 
				(int) formControl.ClientSize.Width, (int) formControl.ClientSize.Height); 
			g2.DrawImage(img, dest);
		}
 
        #endregion

        #region DrawDefaultControl

		/// <summary> DrawDefaultControl - Draws a default widget
		/// .NET 2D widget rendering. This avoids any problems with
		/// rendering 2D Grid objects in the designer.
		/// .NET to treat buttons in design mode.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		/// </param>
        protected

		void DrawDefaultControl(Graphics g2)
		{SolidBrush b1, b2;
		
			b1 = (SolidBrush)ChartAttribute.GetCachedBrush(formControl.BackColor);
			b2 = (SolidBrush)ChartAttribute.GetCachedBrush(formControl.ForeColor);
			g2.FillRectangle(b1, formControl.Left,formControl.Top,
				formControl.Width, formControl.Height);
            // Unlike DrawSimpleButton, the text starts at the control's top-left corner without
            // centering. The scroll bars and radio buttons end up here.
            g2.DrawString(formControl.Text, formControl.Font, b2, (float)formControl.Left, (float)formControl.Top);
		}
 
        #endregion

        #region DrawTrackBar

        /// <summary>
        /// Maps each TickStyle and Orientation pair to an RTSymbol type for the thumb. Any pair not
        /// listed, such as TickStyle.None or TopLeft, falls back to 20, the same as vertical
        /// BottomRight.
        /// </summary>
        private int GetTrackBarSymbol(TrackBar trackbar)
        {
            int retsymbol = 20;
            {

                // Determine appearance of the control based on the settings
                // of the TickStyle property and the Orientation property.
                if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight && trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
                {

                    retsymbol = 20;
                }
                else if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight && trackbar.Orientation == System.Windows.Forms.Orientation.Horizontal)
                {

                    retsymbol = 21;
                }
                else if (trackbar.TickStyle == System.Windows.Forms.TickStyle.Both && trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
                {

                    retsymbol = 22;
                }
                else if (trackbar.TickStyle == System.Windows.Forms.TickStyle.Both && trackbar.Orientation == System.Windows.Forms.Orientation.Horizontal)
                {

                    retsymbol = 23;
                }
            }
            return (retsymbol);
        }

		/// <summary> DrawTrackBar - Draws a TrackBar without any windows
		/// .NET 2D widget rendering. This avoids any problems with
		/// rendering 2D Grid objects in the designer.
		/// .NET to treat buttons in design mode.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		protected

		void DrawTrackBar(Graphics g2)
		{SolidBrush b1;
		
			// The background is filled first, so the axes and thumb drawn afterward appear on top
			// of it.
			b1 = (SolidBrush)ChartAttribute.GetCachedBrush(formControl.BackColor);
			g2.FillRectangle(b1, formControl.Left,formControl.Top,
				formControl.Width, formControl.Height);

            int calcMin;
            int calcMax;

            // Calculate the size and position of the track bar.
            TrackBar trackbar = (TrackBar)formControl;

			// A new ChartView used only for its Size, which is copied from the owning component.
			// The graph border below is expressed as fractions of that size.
			ChartView plotview = new ChartView();
            // Thin black tick lines, a 3-wide slot line and a white thumb outline, in that order.
            ChartAttribute lineattrib = new ChartAttribute(Color.Black,1.0F,DashStyle.Solid,Color.LightGray);
            ChartAttribute lineattrib1 = new ChartAttribute(Color.Black,3.0F,DashStyle.Solid,Color.LightGray);
            ChartAttribute lineattrib2 = new ChartAttribute(Color.White,1.0F,DashStyle.Solid,Color.LightGray);

 			plotview.Size = new Size(ChartObjComponent.Width, ChartObjComponent.Height);
			double gbXmin, gbYmin, gbXmax, gbYmax;
			LinearAxis xaxis0, xaxis1;
			RTSymbol sym1;
		
            double xoffsetSlot = 0;
			int framesize = 12;

            Rectangle2D plotRegionRect = new Rectangle2D(0, 0, plotview.Size.Width, plotview.Size.Height);
			int symboltype = GetTrackBarSymbol(trackbar);

            // A vertical bar maps the value range onto y, with x fixed at 0 to 1; a horizontal bar
            // does the reverse.
            if (trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
			{
	            CartesianCoordinates xform = new CartesianCoordinates(0,(double)trackbar.Minimum,1.0,(double)trackbar.Maximum);
	            xform.SetUserViewport(plotRegionRect);
                xform.SetClippingBounds(plotRegionRect);

            if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
                calcMin = formControl.Left + 25;
            else
                calcMin = formControl.Left + 20;

            // Converts pixel edges inside the control into fractions of the component. For
            // example, a 400x300 component and a control at Left 50, Top 20, Width 60, Height 200
            // with BottomRight ticks give gbXmin 75/400 = 0.1875, gbYmin 30/300 = 0.1, gbXmax
            // 105/400 = 0.2625 and gbYmax 210/300 = 0.7.
            gbXmin = calcMin/(double)plotview.Size.Width;
			gbYmin = (formControl.Top + 10)/(double)plotview.Size.Height;
            calcMax = formControl.Left + (int)formControl.Width - 5;
            gbXmax = calcMax / (double)plotview.Size.Width;
			gbYmax = (formControl.Top + formControl.Height - 10)/(double)plotview.Size.Height;

				xform.SetGraphBorderDiagonal(gbXmin, gbYmin, gbXmax, gbYmax);

                            // Both axes span Minimum to Maximum on the same transform. The first
                            // draws the ticks and the second draws the slot line.
                            xaxis0 = new LinearAxis(xform, Y_AXIS,(double)trackbar.Minimum,(double)trackbar.Maximum);
                            xaxis1 = new LinearAxis(xform, Y_AXIS, (double)trackbar.Minimum, (double)trackbar.Maximum);

                sym1 = new RTSymbol(xform, symboltype, lineattrib2);

				// The 12-pixel framesize, converted to a width in physical units. The axes are
				// placed this far to either side of the slot.
				xoffsetSlot = xform.ConvertDimension(1,new Dimension(framesize,0),ChartObj.DEV_POS).Width;

				// The thumb sits on the axis at the current Value, so it moves along the range as
				// Value changes.
				sym1.SetLocation(0,(double)trackbar.Value,ChartObj.PHYS_POS);
			}
			else
			{
				CartesianCoordinates xform = new CartesianCoordinates((double)trackbar.Minimum,0,(double)trackbar.Maximum,1.0);
	            xform.SetUserViewport(plotRegionRect);
				xform.SetClippingBounds(plotRegionRect);

                gbXmin = (formControl.Left + 10) / (double)plotview.Size.Width;

                if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
                    gbYmin = (formControl.Top + 10) / (double)plotview.Size.Height;
                else
                    gbYmin = (formControl.Top + 5) / (double)plotview.Size.Height;

                calcMax = formControl.Left + (int)formControl.Width - 10;
                gbXmax = calcMax / (double)plotview.Size.Width;
                gbYmax = (formControl.Top + formControl.Height - 15) / (double)plotview.Size.Height;
				xform.SetGraphBorderDiagonal(gbXmin,gbYmin,gbXmax,gbYmax);

                xaxis0 = new LinearAxis(xform, X_AXIS,(double)trackbar.Minimum,(double)trackbar.Maximum);
                xaxis1 = new LinearAxis(xform, X_AXIS, (double)trackbar.Minimum, (double)trackbar.Maximum);

                sym1 = new RTSymbol(xform, symboltype, lineattrib2);

				// In the horizontal case the offset is taken from the converted height of a -12
				// pixel dimension.
				xoffsetSlot = xform.ConvertDimension(1,new Dimension(0,-framesize),ChartObj.DEV_POS).Height;

				sym1.SetLocation((double)trackbar.Value,0,ChartObj.PHYS_POS);
			}

		{
			// The tick axis draws only ticks, with the axis line turned off, and spaces them by
			// TickFrequency in value units.
			xaxis0.ChartObjAttributes = lineattrib;
			xaxis0.AxisTickSpace = (double)trackbar.TickFrequency;
			xaxis0.AxisMinorTicksPerMajor = 1;
			xaxis0.AxisMinorTickLength = 3;
			xaxis0.AxisMajorTickLength = 3;
			xaxis0.AxisTickDir = LinearAxis.TICK_INSIDE;
			xaxis0.AxisLineEnable = false;
			
			// With BottomRight, a single tick row is drawn at intercept 0. With any other style,
			// the axis is drawn twice, outward at -xoffsetSlot and inward at +xoffsetSlot, giving
			// ticks on both sides of the slot.
			if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
			{
				if (trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
					xaxis0.AxisTickDir  = LinearAxis.TICK_INSIDE;
				else
					xaxis0.AxisTickDir  = LinearAxis.TICK_OUTSIDE;

				xaxis0.AxisIntercept = 0;
				xaxis0.Draw(g2);
			}
			else
			{
					xaxis0.AxisTickDir = LinearAxis.TICK_OUTSIDE;
					xaxis0.AxisIntercept = -xoffsetSlot;
					xaxis0.Draw(g2);
					
					xaxis0.AxisTickDir = LinearAxis.TICK_INSIDE;
					xaxis0.AxisIntercept = xoffsetSlot;
					xaxis0.Draw(g2);
			}
		}
		{
			// The slot axis draws only its 3-wide line, with ticks off. BottomRight shifts it away
			// from the single tick row; other styles center it at 0.
			xaxis1.ChartObjAttributes = lineattrib1;
			xaxis1.AxisTickSpace = (double)trackbar.TickFrequency;		
			xaxis1.AxisMinorTicksPerMajor = 1;
			xaxis1.AxisMinorTickLength = 3;
			xaxis1.AxisMajorTickLength = 3;
			xaxis1.AxisTickDir = LinearAxis.TICK_INSIDE;
			xaxis1.AxisTicksEnable = false;
			
			if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
			{
				if (trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
					xaxis1.AxisIntercept = -xoffsetSlot;
				else
					xaxis1.AxisIntercept = xoffsetSlot;
			}
			else
			{
				xaxis1.AxisIntercept = 0;
			}			
			
			xaxis1.Draw(g2);
		}
			// The thumb is drawn last so it lies over both axes, and is clipped to the plot area.
			sym1.SetChartObjClipping(ChartObj.PLOT_AREA_CLIPPING);
			sym1.SymbolSize = 5;
			sym1.Draw(g2);
		}

		#endregion     

        #region DrawRTControlTrackBar



		/// <summary> DrawRTControlTrackBar - Draws a RTControlTrackBar
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		protected

		void DrawRTControlTrackBar(Graphics g2)
		{SolidBrush b1;
		
			// Follows the same layout as DrawTrackBar but reads RTMinimum, RTMaximum, RTValue and
			// RTTickFrequency in place of the TrackBar's own range properties.
			b1 = (SolidBrush)ChartAttribute.GetCachedBrush(formControl.BackColor);
			g2.FillRectangle(b1, formControl.Left,formControl.Top,
				formControl.Width, formControl.Height);

            int calcMin;
            int calcMax;

			RTControlTrackBar trackbar = (RTControlTrackBar)formControl; 

			ChartView plotview = new ChartView();
			ChartAttribute lineattrib = new ChartAttribute(Color.Black,1.0,DashStyle.Solid,Color.LightGray);
			ChartAttribute lineattrib1 = new ChartAttribute(Color.Black,3.0,DashStyle.Solid,Color.LightGray);
			ChartAttribute lineattrib2 = new ChartAttribute(Color.White,1.0,DashStyle.Solid,Color.LightGray);

			

 			plotview.Size = new Size(ChartObjComponent.Width, ChartObjComponent.Height);
			double gbXmin, gbYmin, gbXmax, gbYmax;
			LinearAxis xaxis0, xaxis1;
			RTSymbol sym1;
		
            double xoffsetSlot = 0;
			int framesize = 12;

			// RTControlTrackBar is accepted where GetTrackBarSymbol expects a TrackBar, so the
			// thumb symbol follows the same TickStyle and Orientation rules.
			int symboltype = GetTrackBarSymbol(trackbar);

            Rectangle2D plotRegionRect = new Rectangle2D(0, 0, plotview.Size.Width, plotview.Size.Height);

			if (trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
			{
	            CartesianCoordinates xform = new CartesianCoordinates(0,(double)trackbar.RTMinimum,1.0,(double)trackbar.RTMaximum);
	            xform.SetUserViewport(plotRegionRect);
                xform.SetClippingBounds(plotRegionRect);


            if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
                calcMin = formControl.Left + 25;
            else
                calcMin = formControl.Left + 20;

            // Same fractional border as the vertical case of DrawTrackBar: 25 or 20 pixels in from
            // the left, 10 from the top and bottom, and 5 from the right.
            gbXmin = calcMin/(double)plotview.Size.Width;
			gbYmin = (formControl.Top + 10)/(double)plotview.Size.Height;
            calcMax = formControl.Left + (int)formControl.Width - 5;
            gbXmax = calcMax / (double)plotview.Size.Width;
			gbYmax = (formControl.Top + formControl.Height - 10)/(double)plotview.Size.Height;

				xform.SetGraphBorderDiagonal(gbXmin, gbYmin, gbXmax, gbYmax);

                            xaxis0 = new LinearAxis(xform, Y_AXIS,trackbar.RTMinimum,trackbar.RTMaximum);
                            xaxis1 = new LinearAxis(xform, Y_AXIS, trackbar.RTMinimum, trackbar.RTMaximum);

                sym1 = new RTSymbol(xform, symboltype, lineattrib2);


				xoffsetSlot = xform.ConvertDimension(1,new Dimension(framesize,0),ChartObj.DEV_POS).Width;

				sym1.SetLocation(0,(double)trackbar.RTValue,ChartObj.PHYS_POS);
			}
			else
			{
				CartesianCoordinates xform = new CartesianCoordinates(trackbar.RTMinimum,0,trackbar.RTMaximum,1.0);
	            xform.SetUserViewport(plotRegionRect);
				xform.SetClippingBounds(plotRegionRect);


                // Horizontal layout: 10 pixels in from both sides, 10 or 5 from the top depending
                // on TickStyle, and 15 from the bottom.
                gbXmin = (formControl.Left + 10) / (double)plotview.Size.Width;

                if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
                    gbYmin = (formControl.Top + 10) / (double)plotview.Size.Height;
                else
                    gbYmin = (formControl.Top + 5) / (double)plotview.Size.Height;

                calcMax = formControl.Left + (int)formControl.Width - 10;
                gbXmax = calcMax / (double)plotview.Size.Width;

                gbYmax = (formControl.Top + formControl.Height - 15) / (double)plotview.Size.Height;
				xform.SetGraphBorderDiagonal(gbXmin,gbYmin,gbXmax,gbYmax);

                xaxis0 = new LinearAxis(xform, X_AXIS,trackbar.RTMinimum,trackbar.RTMaximum);
                xaxis1 = new LinearAxis(xform, X_AXIS, trackbar.RTMinimum, trackbar.RTMaximum);

                sym1 = new RTSymbol(xform, symboltype, lineattrib2);

				xoffsetSlot = xform.ConvertDimension(1,new Dimension(0,-framesize),ChartObj.DEV_POS).Height;

				sym1.SetLocation(trackbar.RTValue,0,ChartObj.PHYS_POS);
			}

		{
			xaxis0.ChartObjAttributes = lineattrib;
			xaxis0.AxisTickSpace = trackbar.RTTickFrequency;
			xaxis0.AxisMinorTicksPerMajor = 1;
			xaxis0.AxisMinorTickLength = 3;
			xaxis0.AxisMajorTickLength = 3;
			xaxis0.AxisTickDir = LinearAxis.TICK_INSIDE;
			xaxis0.AxisLineEnable = false;
			
			if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
			{
				if (trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
					xaxis0.AxisTickDir  = LinearAxis.TICK_INSIDE;
				else
					xaxis0.AxisTickDir  = LinearAxis.TICK_OUTSIDE;

				xaxis0.AxisIntercept = 0;
				xaxis0.Draw(g2);
			}
			else
			{
					xaxis0.AxisTickDir = LinearAxis.TICK_OUTSIDE;
					xaxis0.AxisIntercept = -xoffsetSlot;
					xaxis0.Draw(g2);
					
					xaxis0.AxisTickDir = LinearAxis.TICK_INSIDE;
					xaxis0.AxisIntercept = xoffsetSlot;
					xaxis0.Draw(g2);
			}
		}
		{
			xaxis1.ChartObjAttributes = lineattrib1;
			xaxis1.AxisTickSpace = trackbar.RTTickFrequency;		
			xaxis1.AxisMinorTicksPerMajor = 1;
			xaxis1.AxisMinorTickLength = 3;
			xaxis1.AxisMajorTickLength = 3;
			xaxis1.AxisTickDir = LinearAxis.TICK_INSIDE;
			xaxis1.AxisTicksEnable = false;
			
			if (trackbar.TickStyle == System.Windows.Forms.TickStyle.BottomRight)
			{
				if (trackbar.Orientation == System.Windows.Forms.Orientation.Vertical)
					xaxis1.AxisIntercept = -xoffsetSlot;
				else
					xaxis1.AxisIntercept = xoffsetSlot;
			}
			else
			{
				xaxis1.AxisIntercept = 0;
			}			
			
			xaxis1.Draw(g2);
		}
			sym1.SetChartObjClipping(ChartObj.PLOT_AREA_CLIPPING);
            sym1.SymbolSize = 5;
			sym1.Draw(g2);

        }

        #endregion

        #region AddFormControlToContainer

		/// <summary> AddFormControlToContainer - Adds the widget to the Chart.
		/// </summary>
		/// <param name="chartVu"> ChartView container for Chart
		internal

		void AddFormControlToContainer(ChartView chartVu)
		{
			// The control is added to the component's Controls only on the first draw after
			// controlAdded was false.
			if (!controlAdded)
			{
				chartVu.Controls.Add(formControl) ;
		    	controlAdded = true;
			}
		}

        #endregion

        #region DrawFormControl

		/// <summary> DrawFormControl - Draws a widget to the graphics output.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		protected

		void DrawFormControl(Graphics g2)
		{

			// The font is resized before the RenderingMode check, so an RTControlButton's font
			// tracks the resize multiplier even when nothing is painted here.
			ResizeControlFont(formControl);

		// With a RenderingMode of 0, nothing is painted here. Any other value paints an image
		// chosen by control type, and every unlisted type uses DrawDefaultControl.
		if (ChartObjComponent.RenderingMode != 0)
		{
		    if (GetControlType(formControl) == FORM_CONTROL_RT_BUTTON)
				DrawRTControlButton(g2);
		    else if (GetControlType(formControl) == FORM_CONTROL_BUTTON)
				DrawSimpleButton(g2);
		    else if (GetControlType(formControl) == FORM_CONTROL_TRACKBAR)
				DrawTrackBar(g2);
		    else if (GetControlType(formControl) == FORM_CONTROL_RT_TRACKBAR)
				DrawRTControlTrackBar(g2);
		    else if (GetControlType(formControl) == FORM_CONTROL_PICTUREBOX)
				DrawSimplePictureBox(g2);
			else
			    DrawDefaultControl(g2);
		}
        }

        #endregion

        #region DrawRTFormControl


		/// <summary> DrawRTFormControl - Draws a simplified 2D representation of a .NET Form Control widget to the graphics output.  
		/// This allows the editing of the GraphNetViewRT object in the VS.NET designer, 
		/// avoiding all of the rendering issues associated with just ignoring this problem.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		protected

		void DrawRTFormControl(Graphics g2)
		{double framewidth;
		Point2D p1;
		Dimension d1;

			// Frame line width scaled by the current resize multiplier, in device pixels.
			framewidth = frame3D.LineWidth * ResizeMultiplier;
			p1 = GetLocation(ChartObj.DEV_POS);
			// Converts controlSize from PositionType units to device pixels.
			d1 = ChartObjScale.ConvertDimension(ChartObj.DEV_POS,controlSize,PositionType);

			// A negative converted height is made positive and the top moved up by that amount.
			// For example, Y 200 with height -50 becomes Y 150 with height 50.
			if (d1.Height < 0) { d1.Height = -d1.Height; p1.Y = p1.Y - d1.Height;}
			Rectangle2D r1 = new Rectangle2D(p1.X,p1.Y,
				d1.Width, d1.Height);
			// Places the control inside the frame, one pixel past the frame width on each axis.
			formControl.Location = new System.Drawing.Point((int)(p1.X+framewidth+1),
			                                                 (int)(p1.Y+framewidth+1));

			int w1, h1;
			// Shrinks the frame rectangle by the frame width on both sides, plus 2. For example,
			// width 100 with framewidth 3 gives 100 - 6 + 2 = 96.
			w1 = (int)Math.Round(r1.Width-2.0*framewidth+2);
			h1 = (int)Math.Round(r1.Height-2.0*framewidth+2); 
			formControl.Size = new System.Drawing.Size(w1, h1);

			// Adds the control before its size is read back on the next lines.
			AddFormControlToContainer(ChartObjComponent);

			// Rebuilds the frame rectangle from the size the control actually has, reversing the
			// step above, so the frame encloses the control even if that size differs from the one
			// requested. Continuing the example, 96 + 6 - 2 = 100.
			r1.Width = formControl.Width+2.0*framewidth-2;
			r1.Height = formControl.Height+2.0*framewidth-2;

			if (frame3DEnable)
			{
				frame3D.SetResizeMultiplier(ResizeMultiplier);
				frame3D.SetRect(r1);
				frame3D.SetChartObjEnable(GetChartObjEnable());
				// Fill is turned off so the frame draws only its edges and does not cover the
				// control area.
				frame3D.ChartObjAttributes.FillFlag = false;
				frame3D.Draw(g2);
			}

			// The simplified image is painted after the frame.
			DrawFormControl(g2);

		}
 
        #endregion

        #region Draw


		/// <summary> Draw - Draw the formControl widget.
		/// </summary>
		/// <param name="g2"> Graphics object for plotting
		public override

		void  Draw(Graphics g2)
		{

			// A disabled object is neither drawn nor moved, and its control is not added to the
			// view.
			if (GetChartObjEnable() != ChartObj.ENABLE) return;
			if (ErrorCheck(ChartObj.NO_ERROR) != NO_ERROR) return;
			// PrePlot runs before DrawRTFormControl, which reads ResizeMultiplier, the scale and
			// the location.
			PrePlot(g2);
			DrawRTFormControl(g2);
		}

        #endregion

        #region CheckIntersection

		/// <summary> CheckIntersection - Check if the input point 
		/// intersects the widget.
		/// </summary>
		/// <param name="testpoint"> Point2D to check for intersection
		/// </param>
		/// <param name="np"> NearestPointData for keeping track of intersection
		/// </param>
		/// <returns> True if the screen point intersects the widget.
		public override

		bool  CheckIntersection(Point2D testpoint, NearestPointData np)
		{bool ans = false;

			// Converts the frame rectangle from the frame's PositionType into device units in r1.
			// The test point's coordinates are truncated to integers before the containment test.
			Rectangle2D r1 = frame3D.FrameRect;
			ChartObjScale.ConvertRect(r1, ChartObj.DEV_POS, FrameRect, frame3D.PositionType);
			if (r1.Contains((int) testpoint.GetX(), (int) testpoint.GetY()))
			{
				ans = true;
			}

			return (ans);
		}

        #endregion


        #region Properties

        /// <summary>
        /// Setting a new control does not reset controlAdded or apply the default colors.
        /// </summary>
        public Control FormControl
        {
            get { return formControl; }
            set { this.formControl = value; }
        }

        public RT3DFrame Frame3D
        {
            get { return frame3D; }
            set { this.frame3D = value; }
        }

        public bool Frame3DEnable
        {
            get { return frame3DEnable; }
            set { this.frame3DEnable = value; }
        }

        /// <summary>
        /// Only the constructors read this value, so a later change has no effect on colors already
        /// applied.
        /// </summary>
        public bool ControlBackground
        {
            get { return controlBackground; }
            set { this.controlBackground = value; }
        }

        /// <summary>
        /// The getter returns the stored Dimension itself, so changing its fields changes the size
        /// used by the next Draw.
        /// </summary>
        public Dimension ControlSize
        {
            get { return controlSize; }
            set { this.controlSize = value; }
        }

        /// <summary>
        /// Passes straight through to the frame, and CheckIntersection reads this rectangle.
        /// </summary>
        public Rectangle2D FrameRect
        {
            get {return frame3D.FrameRect; }
            set { frame3D.FrameRect = value; }
        }

        /// <summary>
        /// Setting this to false lets the next Draw add the control to the ChartView again.
        /// </summary>
        public bool ControlAdded
        {
            get { return controlAdded; }
            set { this.controlAdded = value; }
        }

        #endregion
    }
    #endregion
}
