using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;
namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// RTFormControlGrid is an grid of controls defined in a RTFormControlPanelMeter.The RTFormControlPanelMeter is a template that defines the aesthetics of the controls. The RTFormControlGrid datasource consists of a gridded set of RTFormControls that can be distributed across a different data-acquistion channels.
    /// </summary>
    /// <para>See the demoRTForm2 as an example of usage.</para>
    public class RTFormControlGrid : RTMultiValueIndicator
    {
        private const int FORM_CONTROL_GRID = 5410;
        // number of rows in the grid
        int numberRows = 1;
        //  number of columns in the grid
        int numberColumns = 1;
        // the cellRowMargin is the vertical spacing between the rows in the grid relative to the registration bed size of the RTFormControlPanelMeter
        double cellRowMargin = 0.05;
        // the cellColumnMargin is the horizontal spacing between the columns in the grid relative to the registration bed size of the RTFormControlPanelMeter
        double cellColumnMargin = 0.05;
        int radioButtonChecked = -1;

        String[] rowHeaders;
        String[] columnHeaders;

        bool internalAction = true;

		StringLabel headersTemplate = new StringLabel();
        /// <summary>
        /// Chart attributes used for drawing the column and row headers.
        /// </summary>
		public StringLabel HeadersTemplate
		{
			get
			{
				return headersTemplate;
			}
			set
			{
				headersTemplate = value;
			}
		}


        /// <summary>
        /// An array of strings used for providing column headers
        /// </summary>
		public String[] ColumnHeaders
		{
			get
			{
				return columnHeaders;
			}
			set
			{
				columnHeaders = value;
			}
		}


        /// <summary>
        /// An array of strings used for providing row headers
        /// </summary>
		public String[] RowHeaders
		{
			get
			{
				return rowHeaders;
			}
			set
			{
				rowHeaders = value;
			}
		}


        /// <summary>
        /// If true, component default event handlers for UI controls will be added to the control objects and the control will be automatically be updated. Default is true
        /// </summary>
        public bool InternalAction
        {
            get
            {
                return internalAction;
            }
            set
            {
                internalAction = value;
            }
        }



        /// <summary>
        /// The template that contains the FormControlList
        /// </summary>
        public RTFormControlPanelMeter FormControlTemplate
        {
            get
            {
                return formControlTemplate;
            }
            set
            {
                formControlTemplate = value;
                // The template itself must not attach its own handlers; this grid routes events so
                // that each control maps to its own channel index.
                formControlTemplate.InternalAction = false;
            }
        }

        private void InitDefaults()
        {
            ChartObjType = FORM_CONTROL_GRID;
            ChartObjClipping = 1;
            // The template is forced to a fixed position mode because its location is set
            // explicitly per cell in CreateFormControlGrid.
            formControlTemplate.PanelMeterPosition = 100;
            formControlTemplate.PositionType = 1;
            CompositeGraphObj = true;
        }

        /// <summary>
        /// Copies all properties from the source RTFormControlGrid
        /// </summary>
        /// <param name="source"></param>
        public void Copy(RTFormControlGrid source)
        {
            if (source == null) return;
            // Only the grid dimensions and margins are copied beyond the base class state.
            // Headers, the template, InternalAction and the radio selection are left at the new
            // object's defaults.
            this.Copy((RTMultiValueIndicator)source);
            numberRows = source.numberRows;
            numberColumns = source.numberColumns;
            cellRowMargin = source.cellRowMargin;
            cellColumnMargin = source.cellColumnMargin;
        }
        /// <summary>
        /// Creates a deep copy of the input object.
        /// </summary>
        public override System.Object Clone()
        {
            RTFormControlGrid l = new RTFormControlGrid();
            l.Copy(this);
            return l;
        }



        RTFormControlPanelMeter formControlTemplate = new RTFormControlPanelMeter();


        /// <summary>
        /// Construct a RTFormControlGrid with default values. Caller should use one of the property setting functions to properly initialize this object. Number of control objects added to the datasource must equal or be greater than the product of numberRows x numberColumns.
        /// </summary>
        public RTFormControlGrid()
        {
            InitDefaults();
        }

        /// <summary>
        /// Construct a RTFormControlGrid using the specified coordinate transformation object and attributes.
        /// <param name="transform">Coordinate transformation object to use for the RTFormControlGrid. Use one of the property setting functions to properly initialize this object. Number of control objects added to the datasource must equal or be greater than the product of numberRows x numberColumns.</param>
        /// </summary>
        public RTFormControlGrid(PhysicalCoordinates transform)
        {
            // This constructor always starts with 16 default channels, regardless of how many
            // controls are later supplied.
            MakeDefaultDatasource(16);
            formControlTemplate = new RTFormControlPanelMeter(transform);
            formControlTemplate.InternalAction = false;
            this.InitDefaults();
            this.SetChartObjScale(transform);
        }

        RTProcessVar[] MakeDefaultDatasource(int count)
        {
            RTProcessVar[] ds = new RTProcessVar[count];
            SetRTDataSource(ds);
            for (int i = 0; i < count; i++)
            {
                RTProcessVar p = new RTProcessVar();
                ds[i] = p;
            }
            return ds;
        }
        /// <summary>
        /// Construct a RTFormControlGrid using the specified coordinate transformation object, control objec array and attributes. Number of control objects added to the datasource must equal or be greater than the product of numberRows x numberColumns.
        /// </summary>
        public RTFormControlGrid(PhysicalCoordinates transform, RTProcessVar[] datasource, ArrayList formcontrolarray, ChartAttribute attrib)
        {
            // A null datasource gets one fresh process variable per control, so each control has
            // its own channel.
            if (datasource == null) datasource=MakeDefaultDatasource(formcontrolarray.Count);
            SetRTDataSource(datasource);
            formControlTemplate = new RTFormControlPanelMeter(transform, formcontrolarray, attrib);
            formControlTemplate.InternalAction = false;
            if (this.internalAction)
            {
                for (int i = 0; i < formcontrolarray.Count; i++) SetEventHandler((System.Windows.Forms.Control)formcontrolarray[i]);
            }
            this.InitDefaults();
            this.SetChartObjScale(transform);
            this.SetChartObjAttributes(attrib);
            InitializeRadioButtons();
            do
            {
                // Columns are widened until the grid can hold every channel, and rows stay at 1.
                // For example, 5 channels with 1 row gives 5 columns.
                if ((numberRows * numberColumns) < this.numChannels) numberColumns++;
            }
            while (numberRows * numberColumns < this.numChannels);
        }

        /// <summary>
        /// Construct a RTFormControlGrid using the specified coordinate transformation object, control object list, gridded dimensions and attributes. 
        /// </summary>
        /// <param name="transform">Coordinate transformation object to use for the RTFormControlGrid. Use one of the property setting functions to properly initialize this object. Number of control objects added to the datasource must equal or be greater than the product of numberRows x numberColumns.</param>
        /// <param name="datasource">Array of RTProcessVar objects that will be assigned to the RTFormControlGrid.</param>
        /// <param name="formcontrolarray">List of RTFormControl objects used to populate the grid.</param>
        /// <param name="numcols">Number of columns in the grid.</param>
        /// <param name="numrows">Number of rows in the grid.</param>
        /// <param name="attrib">Value set in this argument will be used to set the ChartAttributes property of the object.</param>
        public RTFormControlGrid(PhysicalCoordinates transform, RTProcessVar[] datasource, ArrayList formcontrolarray, int numcols, int numrows, ChartAttribute attrib)
        {
            // The datasource is assigned before the template and event handlers are wired, so a
            // handler that fires early can already resolve its process variable.
            if (datasource==null) datasource = MakeDefaultDatasource(formcontrolarray.Count);
            SetRTDataSource(datasource);
            formControlTemplate = new RTFormControlPanelMeter(transform, formcontrolarray, attrib);
            formControlTemplate.InternalAction = false;
            // Handlers are attached only for the value in effect at construction. Changing
            // InternalAction later neither adds nor removes them.
            if (this.internalAction)
            {
                for (int i = 0; i < formcontrolarray.Count; i++) SetEventHandler((System.Windows.Forms.Control)formcontrolarray[i]);
            }
            numberColumns = numcols;
            numberRows = numrows;
            // InitDefaults runs after the new template is assigned here because it sets properties
            // on formControlTemplate. Running it earlier would configure the instance that is then
            // replaced.
            InitDefaults();
            this.SetChartObjScale(transform);
            this.SetChartObjAttributes(attrib);
            // Radio state is reconciled only after the template's control list exists.
            InitializeRadioButtons();
        }

        /// <summary>
        /// Construct a RTFormControlGrid using the specified coordinate transformation object, control object list, gridded dimensions and attributes. 
        /// </summary>
        /// <param name="transform">Coordinate transformation object to use for the RTFormControlGrid. Use one of the property setting functions to properly initialize this object. Number of control objects added to the datasource must equal or be greater than the product of numberRows x numberColumns.</param>
        /// <param name="datasource">Array of RTProcessVar objects that will be assigned to the RTFormControlGrid.</param>
        /// <param name="formcontrolarray">List of RTFormControl objects used to populate the grid.</param>
        /// <param name="numcols">Number of columns in the grid.</param>
        /// <param name="numrows">Number of rows in the grid.</param>
        /// <param name="colheads">Array of strings that will be used for the grid column headers.</param>
        /// <param name="rowheads">Array of strings that will be used for the grid different row headers.</param>
        /// <param name="attrib">Value set in this argument will be used to set the ChartAttributes property of the object.</param>
        public RTFormControlGrid(PhysicalCoordinates transform, RTProcessVar[] datasource, ArrayList formcontrolarray, int numcols, int numrows, String[] colheads, String[] rowheads, ChartAttribute attrib)
        {
            if (datasource == null) datasource = MakeDefaultDatasource(formcontrolarray.Count);
            SetRTDataSource(datasource);
            formControlTemplate = new RTFormControlPanelMeter(transform, formcontrolarray, attrib);
            formControlTemplate.InternalAction = false;

            if (this.internalAction)
            {
                for (int i = 0; i < formcontrolarray.Count; i++) SetEventHandler((System.Windows.Forms.Control)formcontrolarray[i]);
            }
            numberColumns = numcols;
            numberRows = numrows;
            // Headers are cloned here, so later edits to the caller's arrays do not change this
            // grid. The property setters, by contrast, keep the reference they are given.
            columnHeaders = (String[])colheads.Clone();
            rowHeaders = (String[])rowheads.Clone();
            InitDefaults();
            this.SetChartObjScale(transform);
            this.SetChartObjAttributes(attrib);
            InitializeRadioButtons();
        }


        /// <summary>
        /// Slider-like controls report through ValueChanged, and the button kinds report through
        /// Click. Control types not listed here get no handler.
        /// </summary>
        void SetEventHandler(System.Windows.Forms.Control ctrlobj)
        {
            int objtype = RTFormControl.FORM_CONTROL_SIMPLE;
            objtype = RTFormControl.GetControlType(ctrlobj);
            switch (objtype)
            {
                case RTFormControl.FORM_CONTROL_TRACKBAR:
                    ((TrackBar)ctrlobj).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                    break;
                case RTFormControl.FORM_CONTROL_VERTSCROLLBAR:
                    ((VScrollBar)ctrlobj).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                    break;
                case RTFormControl.FORM_CONTROL_HORZSCROLLBAR:
                    ((HScrollBar)ctrlobj).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                    break;
                case RTFormControl.FORM_CONTROL_BUTTON:
                    ((Button)ctrlobj).Click += new System.EventHandler(button_Click);
                    break;
                case RTFormControl.FORM_CONTROL_RADIOBUTTON:
                    ((RadioButton)ctrlobj).Click += new System.EventHandler(button_Click);
                    break;
                case RTFormControl.FORM_CONTROL_RT_BUTTON:
                    ((RTControlButton)ctrlobj).Click += new System.EventHandler(button_Click);
                    break;
                case RTFormControl.FORM_CONTROL_RT_TRACKBAR:
                    ((RTControlTrackBar)ctrlobj).ValueChanged += new System.EventHandler(trackBar_ValueChanged);
                    break;
               default: break;
            }

        }
        /// <summary>
        /// This pass walks the list in order so that at most one RT radio button remains checked.
        /// Whenever a later checked button is found, the previously recorded one is unchecked, so
        /// the last checked button in list order wins.
        /// </summary>
        void InitializeRadioButtons()
        {
            // The value -1 means no radio button is recorded as checked.
            int prevradioButtonChecked = -1;
            ArrayList cntrllist = formControlTemplate.FormControlList;
            for (int i = 0; i < cntrllist.Count; i++)
            {
                RTFormControl temp = (RTFormControl)formControlTemplate.FormControlList[i];
                if (RTFormControl.GetControlType(temp.FormControl) == RTFormControl.FORM_CONTROL_RT_BUTTON)
                {
                    RTControlButton button = (RTControlButton)temp.FormControl;
                    if (button.ButtonSubtype == RTControlButton.BUTTON_SELECTION)
                    {
                        if (button.ButtonChecked)
                        {
                            prevradioButtonChecked = radioButtonChecked;
                            radioButtonChecked = i;
                            if (prevradioButtonChecked != -1)
                            {
                                temp = (RTFormControl)formControlTemplate.FormControlList[prevradioButtonChecked];
                                button = (RTControlButton)temp.FormControl;
                                button.ButtonChecked = false;
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check the specified radio button, unchecking all the others.
        /// <param name="button">RTControlButton to check. </param>
        /// </summary>
        public void CheckRadioButton(RTControlButton button)
        {
            // Every RT radio button in the list is visited, so exactly the given button ends up
            // checked. If the button is not in the list, all of them are unchecked and
            // radioButtonChecked keeps its old value.
            ArrayList cntrllist = formControlTemplate.FormControlList;
            for (int i = 0; i < cntrllist.Count; i++)
            {
                RTFormControl temp = (RTFormControl)formControlTemplate.FormControlList[i];
                if (RTFormControl.GetControlType(temp.FormControl) == RTFormControl.FORM_CONTROL_RT_BUTTON)
                {
                    RTControlButton tbutton = (RTControlButton)temp.FormControl;

                    if (tbutton.ButtonSubtype == RTControlButton.BUTTON_SELECTION)
                    {
                        if (button == tbutton)
                        {
                            radioButtonChecked = i;
                            tbutton.ButtonChecked = true;
                        }
                        else tbutton.ButtonChecked = false;
                    }
                }

            }

        }
        protected void CreateFormControlGrid(Graphics g2, System.Drawing.Drawing2D.GraphicsPath path)
        {
            int row = 0, col = 0;
            int i;
            double ht, hv;

            StringLabel hl = (StringLabel)headersTemplate.Clone();

            // Only cells that have both a control and a grid slot are drawn; surplus controls
            // beyond rows x columns are ignored, and empty slots draw nothing.
            int fsize = Math.Min(formControlTemplate.FormControlList.Count, numberRows * numberColumns);
            // Margins are shared out per cell, so the total spacing stays near the configured
            // fraction as the grid grows. With cellColumnMargin 0.05 and 4 columns, each gap is
            // 0.0125 and each cell width is (1 - 0.0125) / 4 - 0.0125 = 0.234375.
            double cellcmargin = cellColumnMargin / numberColumns;
            double cellrmargin = cellRowMargin / numberRows;
            // Width is computed from the leading gap plus one trailing gap per column, so the
            // cells and gaps together span the unit width. Zero rows or columns would divide by
            // zero here and in the row/column index math below.
            double cellcwidth = ((1.0 - cellcmargin) / numberColumns) - cellcmargin;
            double cellrheight = ((1.0 - cellrmargin) / numberRows) - cellrmargin;
            double x = 0.0, y = 0.0;
            Dimension fcdim = new Dimension(cellcwidth, cellrheight);
            // The cell size is computed in normalized drawing coordinates and converted to user
            // coordinates for the control itself. The conversion can return negative extents on an
            // inverted axis, hence the absolute values that follow.
            Dimension fccdim = ChartObjScale.ConvertDimension(ChartObj.DEV_POS, fcdim, ChartObj.PHYS_POS);

            fccdim.Height = Math.Abs(fccdim.Height);
            fccdim.Width = Math.Abs(fccdim.Width);
            RTFormControl formtemplate;

            Rectangle2D cellrect = new Rectangle2D(0.0, 0.0, 1.0, 1.0);



            // The control size is fixed in pixel mode before any cell is laid out, so every
            // control is sized from fccdim and not from its own saved mode.
            formControlTemplate.ControlSizeMode = RTFormControlPanelMeter.CONTROL_SZ_PIXELS;
			hl.XJust = ChartObj.JUSTIFY_MIN;
			hl.YJust = ChartObj.JUSTIFY_CENTER;

            Rectangle2D rectdisp = ChartObjScale.GetPlotRect();

            Dimension fdim = new Dimension(cellcwidth, cellrheight);

            formControlTemplate.SetResizeMultiplier(this.ResizeMultiplier);
            hl.SetResizeMultiplier(this.ResizeMultiplier);

            // Cells fill row by row: index i lands at row i / numberColumns and column i %
            // numberColumns. For example, with 3 columns, index 7 goes to row 2, column 1.
            for (i = 0; i < fsize; i++)
            {
                row = i / numberColumns;
                col = i % numberColumns;

                x = cellcmargin + col * (cellcwidth + cellcmargin);
                y = cellrmargin + row * (cellrheight + cellrmargin);
                // The y-axis is flipped so row 0 sits at the top of the plot area; y becomes the
                // bottom edge of the cell.
                y = 1.0 - y - cellrheight;
                cellrect = new Rectangle2D(x, y, cellcwidth, cellrheight);
                formtemplate = (RTFormControl)formControlTemplate.FormControlList[i];
                if (formtemplate != null)
                {
                    // One shared template is re-positioned and redrawn for every cell. Its
                    // location, size and channel must all be set before Draw, or the cell would
                    // render at the previous cell's place and value.
                    formControlTemplate.IndicatorRect = cellrect;

                    formControlTemplate.SetLocation(x, y);
                    formControlTemplate.FormControlSize = fdim;
                    formtemplate.ControlSize = fccdim;

                    // The channel equals the control's list index, so control i reads and writes
                    // process variable i. The datasource therefore needs at least as many entries
                    // as drawn cells.
                    formControlTemplate.PanelMeterChannel = i;
                    formControlTemplate.SetChartObjComponent(ChartObjComponent);


                    formControlTemplate.Draw(g2);
                }


                // Column headers are drawn only while laying out row 0, centred above the top edge
                // of each cell. Headers beyond the column count, and columns beyond the header
                // array, are skipped.
                if ((columnHeaders != null) && (row == 0) && (col < columnHeaders.Length))
                {
                    hl.XJust = ChartObj.JUSTIFY_CENTER;
                    hl.YJust = ChartObj.JUSTIFY_MIN;
                    hl.SetChartObjScale(ChartObjScale);
                    hl.TextString = columnHeaders[col];
                    hv = y + cellrheight;
                    ht = x + cellcwidth / 2.0;
                    hl.SetLocation(ht, hv);
                    hl.Draw(g2);
                }
                // Row headers are drawn only in column 0, right-justified against the left edge of
                // the cell so the text extends into the left margin.
                if ((rowHeaders != null) && (col == 0) && (row < rowHeaders.Length))
                {
                    hl.XJust = ChartObj.JUSTIFY_MAX;
                    hl.YJust = ChartObj.JUSTIFY_CENTER;
                    hl.SetChartObjScale(ChartObjScale);
                    hl.TextString = rowHeaders[row];
                    hv = y + cellrheight / 2.0;
                    ht = x;
                    hl.SetLocation(ht, hv);
                    hl.Draw(g2);
                }
                // With InternalAction on, every redraw pushes each control's current value into
                // its process variable and repaints the value strings.
                if (internalAction && (formtemplate != null))
                    UpdateGridCell(g2,formtemplate.FormControl);
            }
        }
        /// <summary>
        /// Draws the RTFormControlGrid into the specified System.Drawing.Graphics object.
        /// </summary>
        /// <param name="g2">Graphics object to use for drawing.</param>
        public override void Draw(Graphics g2)
        {
            // Disabled objects, or objects failing the drawable error check, draw nothing and
            // update no process variables.
            if (GetChartObjEnable() != ChartObj.ENABLE) return;
            if (ErrorCheck(ChartObj.NO_ERROR) != ChartObj.NO_ERROR) return;

            // PrePlot must run before layout, since the cell geometry reads ChartObjScale.
            PrePlot(g2);
            CreateFormControlGrid(g2, ThePath);
        }

        /// <summary>
        /// The scan does not stop at the first match, so if a control appears twice the last index
        /// is returned. The result is -1 when the control is not found.
        /// </summary>
        int FindControlIndex(Control obj)
        {
            int idx = -1;
            for (int i = 0; i < formControlTemplate.FormControlList.Count; i++)
            {
                if (((RTFormControl)formControlTemplate.FormControlList[i]).FormControl == obj) idx = i;
            }
            return idx;
        }


        void UpdateGridCell(Graphics g2, Control cntrl)
        { 
            System.Drawing.Graphics gr = null;
            Rectangle2D cntrlrect=new Rectangle2D();
            int objtype = RTFormControl.FORM_CONTROL_SIMPLE;
            objtype = RTFormControl.GetControlType(cntrl);
            if (objtype != RTFormControl.FORM_CONTROL_SIMPLE)
            {
                int idx = FindControlIndex(cntrl);
                // idx may be -1 for a control not in the list. Any null process variable that
                // results is checked for before it is written.
                RTProcessVar RTDataSource = GetRTProcessVar(idx);
                switch (objtype)
                {
                    case RTFormControl.FORM_CONTROL_TRACKBAR:
                        {
                            TrackBar tbrcntrl = (TrackBar)cntrl;
                            if (tbrcntrl.Orientation == System.Windows.Forms.Orientation.Vertical)
                                BarOrient = ChartObj.VERT_DIR;
                            else BarOrient = ChartObj.HORIZ_DIR;

                            int loc=tbrcntrl.Value;
                            cntrlrect = new Rectangle2D(tbrcntrl.Bounds);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(tbrcntrl.Value);
                            break;
                        }
                    case RTFormControl.FORM_CONTROL_HORZSCROLLBAR:
                        {
                            HScrollBar hscrollbar = (HScrollBar)cntrl;
                            BarOrient = ChartObj.HORIZ_DIR;
                            int loc = hscrollbar.Value;
                            cntrlrect = new Rectangle2D(hscrollbar.Bounds);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(hscrollbar.Value);
                            break;
                        }
                    case RTFormControl.FORM_CONTROL_VERTSCROLLBAR:
                        {
                            VScrollBar vscrollbar = (VScrollBar)cntrl;
                            BarOrient = ChartObj.VERT_DIR;
                            int loc = vscrollbar.Value;
                            cntrlrect = new Rectangle2D(vscrollbar.Bounds);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(vscrollbar.Value);
                            break;
                        }

                    case RTFormControl.FORM_CONTROL_RADIOBUTTON:
                        {
                            RadioButton rbutton = (RadioButton)cntrl;
                            Color c = ((RTFormControl)(formControlTemplate.FormControlList[idx])).ChartObjAttributes.FillColor;
                            if (rbutton.Checked)
                            {
                                rbutton.BackColor = RT3DFrame.CalcShadowColor(c);
                                radioButtonChecked = idx;
                            }
                            else rbutton.BackColor = c;
                            break;
                        }
                    case RTFormControl.FORM_CONTROL_RT_BUTTON:
                        {
                            RTControlButton rbutton = (RTControlButton)cntrl;
                            Color c = ((RTFormControl)(formControlTemplate.FormControlList[idx])).ChartObjAttributes.FillColor;

                            if (rbutton.ButtonChecked)
                            {
                            }
                            break;
                        }


                    case RTFormControl.FORM_CONTROL_RT_TRACKBAR:
                        {

                            RTFormControl formtemplate = (RTFormControl)(formControlTemplate.FormControlList[idx]);
                            RTControlTrackBar tbrcntrl = (RTControlTrackBar)cntrl;
                            if (tbrcntrl.Orientation == System.Windows.Forms.Orientation.Vertical)
                                BarOrient = ChartObj.VERT_DIR;
                            else BarOrient = ChartObj.HORIZ_DIR;

                            // The RT trackbar reports through RTValue and takes its rectangle from
                            // the template's frame, not from the control's Bounds.
                            int loc = (int)tbrcntrl.RTValue;
                            cntrlrect = new Rectangle2D(formtemplate.FrameRect);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(tbrcntrl.RTValue);
                            break;
                        }


                    default: break;
                }



                if (ChartObjComponent != null)
                {
                    // Outside a paint pass, a temporary Graphics is taken from the component and
                    // disposed afterwards. A Graphics that was passed in belongs to the caller and
                    // is not disposed here.
                    if (g2 == null)  gr = ChartObjComponent.CreateGraphics();
                    else gr = g2;
                    // Control bounds are converted from user to drawing coordinates before the
                    // indicator strings are placed.
                    cntrlrect = ChartObjScale.ConvertRect(ChartObj.PHYS_POS, cntrlrect, ChartObj.DEV_POS);
                    DrawRTIndicatorStrings(gr, idx, cntrlrect);
                    if (g2 == null) gr.Dispose();
                }

            }
        }
        /// <summary>
        /// Default event handler for UI events of type TrackBar.ValueChanged, VScrollBar.ValueChanged, HScrollBar.ValueChanged, RTControlTrackbar.ValueChanged when the control was created within the formControlList of the RTFormControlPanelMeter. 
        /// </summary>
        /// <param name="sender">The TrackBar,VScrollBar,HScrollBar  object that reported the event.</param>
        /// <param name="e">EventArgs argument.</param>
        void trackBar_ValueChanged(object sender, System.EventArgs e)
        {
            int objtype = RTFormControl.FORM_CONTROL_SIMPLE;
            Rectangle2D cntrlrect = new Rectangle2D();
            objtype = RTFormControl.GetControlType(sender);
            if (objtype != RTFormControl.FORM_CONTROL_SIMPLE)
            {
                int idx = FindControlIndex((Control)sender);
                RTProcessVar RTDataSource = GetRTProcessVar(idx);
                switch (objtype)
                {
                    case RTFormControl.FORM_CONTROL_TRACKBAR:
                        {
                            TrackBar tbrcntrl = (TrackBar)sender;
                            if (tbrcntrl.Orientation == System.Windows.Forms.Orientation.Vertical)
                                BarOrient = ChartObj.VERT_DIR;
                            else BarOrient = ChartObj.HORIZ_DIR;

                            int loc = tbrcntrl.Value;
                            cntrlrect = new Rectangle2D(tbrcntrl.Bounds);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(tbrcntrl.Value);
                            break;
                        }
                    case RTFormControl.FORM_CONTROL_HORZSCROLLBAR:
                        {
                            HScrollBar hscrollbar = (HScrollBar)sender;
                            BarOrient = ChartObj.HORIZ_DIR;
                            int loc = hscrollbar.Value;
                            cntrlrect = new Rectangle2D(hscrollbar.Bounds);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(hscrollbar.Value);
                            break;
                        }
                    case RTFormControl.FORM_CONTROL_VERTSCROLLBAR:
                        {
                            VScrollBar vscrollbar = (VScrollBar)sender;
                            BarOrient = ChartObj.VERT_DIR;
                            int loc = vscrollbar.Value;
                            cntrlrect = new Rectangle2D(vscrollbar.Bounds);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(vscrollbar.Value);
                            break;
                        }
                    case RTFormControl.FORM_CONTROL_RT_TRACKBAR:
                        {

                            RTFormControl formtemplate = (RTFormControl)(formControlTemplate.FormControlList[idx]);
                            RTControlTrackBar tbrcntrl = (RTControlTrackBar)sender;
                            if (tbrcntrl.Orientation == System.Windows.Forms.Orientation.Vertical)
                                BarOrient = ChartObj.VERT_DIR;
                            else BarOrient = ChartObj.HORIZ_DIR;

                            int loc = (int)tbrcntrl.RTValue;
                            cntrlrect = new Rectangle2D(formtemplate.FrameRect);
                            if (RTDataSource != null) RTDataSource.SetCurrentValue(tbrcntrl.RTValue);
                            break;
                        }
                    default: break;
                }
                // The process variable is updated right away, but drawing is deferred to the next
                // paint through Invalidate, where CreateFormControlGrid redraws the whole grid.
                if (ChartObjComponent != null)
                    ChartObjComponent.Invalidate();
            }
        }

        void button_Click(object sender, System.EventArgs e)
        {
            int objtype = RTFormControl.FORM_CONTROL_SIMPLE;
            objtype = RTFormControl.GetControlType(sender);
            if (objtype != RTFormControl.FORM_CONTROL_SIMPLE)
            {
                int idx = FindControlIndex((Control)sender);

                switch (objtype)
                {
                    case RTFormControl.FORM_CONTROL_BUTTON:
                        {

                        }
                        break;

                    case RTFormControl.FORM_CONTROL_RADIOBUTTON:
                        {
                            RadioButton rbutton = (RadioButton)sender;

                            Color c = ((RTFormControl)(formControlTemplate.FormControlList[idx])).ChartObjAttributes.FillColor;
                            if (rbutton.Checked)
                                rbutton.BackColor = RT3DFrame.CalcShadowColor(c);
                            else rbutton.BackColor = c;

                            // The previously recorded radio button is recoloured using the clicked
                            // cell's fill color, not its own.
                            if (radioButtonChecked != -1)
                            {
                                rbutton = (RadioButton)((RTFormControl)(formControlTemplate.FormControlList[radioButtonChecked])).FormControl;
                                if (rbutton.Checked)
                                    rbutton.BackColor = RT3DFrame.CalcShadowColor(c);
                                else rbutton.BackColor = c;
                            }
                            // The clicked radio button becomes the recorded selection even when it
                            // reports unchecked.
                            radioButtonChecked = idx;
                        }
                        break;
                    case RTFormControl.FORM_CONTROL_RT_BUTTON:
                        {
                            RTControlButton rbutton = (RTControlButton)sender;
                            Color c = ((RTFormControl)(formControlTemplate.FormControlList[idx])).ChartObjAttributes.FillColor;
                            switch (rbutton.ButtonSubtype)
                            {
                                case RTControlButton.BUTTON_SELECTION:
                                    {
                                        // An RT radio click always checks the clicked button and
                                        // unchecks only the previously recorded one. Clicking the
                                        // already checked button leaves it checked.
                                        rbutton.ButtonChecked = true;
                                        if ((radioButtonChecked != -1) && (radioButtonChecked != idx))
                                        {
                                            rbutton = (RTControlButton)((RTFormControl)(formControlTemplate.FormControlList[radioButtonChecked])).FormControl;
                                            rbutton.ButtonChecked = false;
                                        }
                                        radioButtonChecked = idx;
                                        break;
                                    }
                                // Toggle and momentary buttons change no grid-level state here.
                                case RTControlButton.BUTTON_TOGGLE: break;
                                case RTControlButton.BUTTON_MOMENTARY: break;
                                default: break;

                            }
                        }
                        break;
                    default: break;
                }
            }
        }

        public override void AddInternalObjects()
        {
            for (int i = 0; i < formControlTemplate.FormControlList.Count; i++)
            {
                RTFormControl temp = (RTFormControl)formControlTemplate.FormControlList[i];

            }
        }

        /// <summary>
        /// Nearest point calculation is not supported by this object; always returns false.
        /// </summary>
        /// <param name="testpoint">Current mouse location</param>
        /// <param name="nmode">Nearest point mode</param>
        /// <param name="nearestpoint">Returns the nearest point information</param>
        public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
        {
            // The grid's cells are real controls, so no chart-level hit testing is provided.
            return false;
        }

        /// <summary>
        /// Intersection testing is not supported by this object; always returns false.
        /// </summary>
        /// <param name="testpoint">Current mouse location</param>
        /// <param name="np">Returns the nearest point information</param>
        public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
        {
            return false;
        }

        /// <summary>
        /// Number of rows in the grid.
        /// </summary>
        public int NumberRows
        {
            get
            {
                return numberRows;
            }
            set
            {
                numberRows = value;
            }
        }
        /// <summary>
        /// Number of columns in the grid.
        /// </summary>
        public int NumberColumns
        {
            get
            {
                return numberColumns;
            }
            set
            {
                numberColumns = value;
            }
        }


        /// <summary>
        /// Spacing between rows measured as a fraction of the panel meter size as defined by the formControlTemplate.IndicatorRect property. Default is 0.05.
        /// </summary>
        public double CellRowMargin
        {
            get
            {
                return cellRowMargin;
            }
            set
            {
                cellRowMargin = value;
            }
        }
 
        /// <summary>
        /// Spacing between columns measured as a fraction of the panel meter size as defined by the formControlTemplate.IndicatorRect property. Default is 0.05.
        /// </summary>
        public double CellColumnMargin
        {
            get
            {
                return cellColumnMargin;
            }
            set
            {
                cellColumnMargin = value;
            }
        }

        /// <summary>
        /// Index of the radio button that is currently checked, or -1 if none.
        /// </summary>
        public int RadioButtonChecked
        {
            get
            {
                return radioButtonChecked;
            }
            set
            {
                radioButtonChecked = value;
            }
        }



    }
}
