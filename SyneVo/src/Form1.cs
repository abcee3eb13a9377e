using System;
using System.Drawing;

using System.Windows.Forms;

using System.ComponentModel;

using System.IO;

using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;

namespace SyneVo
{
    /// <summary>
    /// Main window: one tab per screen. Every screen reads its fonts from the static fields here.
    /// The Numeric faces are sized in pixels, so the readouts fit the boxes the screens lay out.
    /// </summary>
    public partial class Form1 : Form
    {
        public static Font font8 = new Font(FontFamily.GenericSansSerif, 8);
        public static Font font8Bold = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
        public static Font font9Bold = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
        public static Font font10 = new Font(FontFamily.GenericSansSerif, 10);
        public static Font font10Bold = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
        public static Font font12 = new Font(FontFamily.GenericSansSerif, 12);
        public static Font font12Bold = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
        public static Font font14 = new Font(FontFamily.GenericSansSerif, 14);
        public static Font font14Bold = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
        public static Font font16Bold = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
        public static Font font18Bold = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold);
        public static Font font24Bold = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold);
        public static Font font10Numeric = new Font(FontFamily.GenericMonospace, 10, FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font12Numeric = new Font(FontFamily.GenericMonospace, 12, FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font14Numeric = new Font(FontFamily.GenericMonospace, 14, FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font18Numeric = new Font(FontFamily.GenericMonospace, 18, FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font24Numeric = new Font(FontFamily.GenericMonospace, 24, FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font28Numeric = new Font(FontFamily.GenericMonospace, 28, FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font36Numeric = new Font(FontFamily.GenericMonospace, 36, FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font64Numeric = new Font(FontFamily.GenericMonospace, 64, FontStyle.Bold, GraphicsUnit.Pixel);

        /// <summary>
        /// Builds the tabs, then starts each screen once. The home automation screen starts its
        /// own gauges in its constructor.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            miniscopeControl1.InitializeGraph(500);
            pidControlTunerControl1.InitializeGraph(500);
            polygraphUserControl1.InitializeGraph(500);
            processMonitoringUserControl1.InitializeGraph(500);
            scrollApplicationUserControl1.InitializeGraph();
            treadmillControl1.InitializeGraph(500);
            weatherStationControl1.InitializeGraph(500);
            tabControl1_SelectedIndexChanged(null, EventArgs.Empty);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }

        /// <summary>
        /// Only the screens that have a SaveAsFile can be saved; on the home automation screen, the
        /// gauge the user last worked in saves itself.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control screen = tabControl1.SelectedTab.Controls[0];
            saveAsToolStripMenuItem.Enabled = !(screen is ScrollApplicationUserControl1);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedTab.Controls[0])
            {
                case MiniScopeUserControl1 screen: screen.SaveAsFile(); break;
                case PIDControlTunerUserControl1 screen: screen.SaveAsFile(); break;
                case PolygraphUserControl1 screen: screen.SaveAsFile(); break;
                case ProcessMonitoringUserControl1 screen: screen.SaveAsFile(); break;
                case TreadmillUserControl1 screen: screen.SaveAsFile(); break;
                case WeatherStationUserControl1 screen: screen.SaveAsFile(); break;
                case HomeAutomationUserControl1 screen:
                    switch (screen.ActiveControl)
                    {
                        case ThermostatUserControl1 gauge: gauge.SaveAsFile(); break;
                        case WaterHeaterUserControl1 gauge: gauge.SaveAsFile(); break;
                        case SolarPanelUserControl1 gauge: gauge.SaveAsFile(); break;
                    }
                    break;
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }


    public class MiniscopeControl1 : MiniScopeUserControl1
    {
        private System.ComponentModel.IContainer components;

        public MiniscopeControl1()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }

    public class MiniScopeUserControl1 : ChartView
    {
        private System.ComponentModel.IContainer components;

        private RTScrollFrame scrollFrame1;
        private RTSimpleSingleValuePlot rtPlot1;
        private System.Windows.Forms.Timer timer1;
        private RTSimpleSingleValuePlot rtPlot2;
        private CartesianCoordinates pTransform1;
        private LinearAxis xaxis1;
        private LinearAxis xaxis2;
        private LinearAxis xaxis3;
        private LinearAxis yaxis1;
        private LinearAxis yaxis2;
        private LinearAxis yaxis3;

        System.Collections.ArrayList rangeSelectorButtons = new System.Collections.ArrayList();
        System.Collections.ArrayList timeBaseSelectorButtons = new System.Collections.ArrayList();

        // Custom changes for particular application>>

        double[] timeBaseRanges = { 100.0, 10.0, 1.0, .1, .01 , .001};
        /// <summary>
        /// Index 3 selects 0.1 in timeBaseRanges and matches the checked button built in
        /// InitializeScrollGraphTimeBaseButtons; keep the two lists the same length and order.
        /// </summary>
        int currentTimeBaseIndex = 3;
        /// <summary>
        /// Index 14 is the "10" button in the DC Volts row; column 2 gives a ±10 range, which
        /// matches the initial -10..10 Y scale.
        /// </summary>
        int currentRangeSelectorIndex = 14;
        double inputChannelValue1 = 0;
        private RTProcessVar inputChannel1;

        private double inputChannelValue2 = 0;
        private RTProcessVar inputChannel2;

        // <<Custom changes for particular application

        public MiniScopeUserControl1()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timer1 = new System.Windows.Forms.Timer(components);
            timer1.Interval = 500;
            timer1.Tick += new EventHandler(this.timer1_Tick);
            this.Name = "MiniScopeUserControl1";
            this.Size = new System.Drawing.Size(536, 672);
        }
        #endregion

        private void RescaleYAxesForNewRange(double newrange) {
            // rescale window
            pTransform1.ScaleStartY = -(newrange);
            pTransform1.ScaleStopY = (newrange);

            yaxis1.CalcAutoAxis();
            yaxis2.CalcAutoAxis();
            yaxis3.CalcAutoAxis();

            // Intercepts are reset after CalcAutoAxis because rescaling Y moves the axis limits;
            // axis 1 stays on the left/bottom edge, axis 2 on the right/top edge, and axis 3
            // crosses in the middle.
            yaxis1.AxisIntercept = xaxis1.AxisMin;
            yaxis2.AxisIntercept = xaxis1.AxisMax;
            yaxis3.AxisIntercept = xaxis3.AxisMin + (xaxis3.AxisMax - xaxis3.AxisMin) / 2.0;

            xaxis1.AxisIntercept = yaxis1.AxisMin;
            xaxis2.AxisIntercept = yaxis2.AxisMax;
            xaxis3.AxisIntercept = yaxis3.AxisMin + (yaxis3.AxisMax - yaxis3.AxisMin) / 2.0;
        }




        // Custom changes for particular application>>
        private void InitializeScrollGraph()
        {

            ChartAttribute fattr = new ChartAttribute(System.Drawing.Color.Yellow, 2.00, System.Drawing.Drawing2D.DashStyle.Solid);
            ChartAttribute fattr2 = new ChartAttribute(System.Drawing.Color.Red, 2.00, System.Drawing.Drawing2D.DashStyle.Solid);

            // Coordinate transform used to map the data to the screen
            pTransform1 = new CartesianCoordinates(0, -10.0, .1, 10);
        pTransform1.SetGraphBorderDiagonal(0.125, 0.05, .92, .34);	//Explicitly set the graph boundaries. Left, top, right, bottom. All values 0 to 1.

            // Draw bisque background over the entire screen (# 0)
            Background aBackground = new Background(pTransform1, 0, Color.Bisque);
        this.AddChartObject(aBackground);

    //Draw black rectangle around graph border
    Background aBackground2 = new Background(pTransform1, 1, Color.Black);
        this.AddChartObject(aBackground2);


        // Draw the graph axis and ticks
        xaxis1 = new LinearAxis(pTransform1, 0);  //Draw the X axis, axis 1
		xaxis1.SetColor(Color.Black);
        this.AddChartObject(xaxis1); // See documentation chart2dnet6.pdf for description of LinearAxis constructor arguments
    yaxis1 = new LinearAxis(pTransform1, 1);  //Draw the Y axis
		yaxis1.SetColor(Color.Black);
        this.AddChartObject(yaxis1);


        xaxis2 = new LinearAxis(pTransform1, 0);  //Draw the X axis #2
		xaxis2.SetColor(Color.Black);
        xaxis2.AxisTickDir = 2;
        // xaxis2 is never added to the chart, so it is not drawn, although RescaleYAxesForNewRange
        // still updates its intercept.
        xaxis2.AxisIntercept = yaxis1.AxisMax;


        xaxis3 = new LinearAxis(pTransform1, 0);  //Draw the X axis #3
        xaxis3.SetColor(Color.White);
        xaxis3.LineWidth = 2;
        xaxis3.AxisTickDir = 1;
        this.AddChartObject(xaxis3); // See documentation chart2dnet6.pdf for description of LinearAxis constructor arguments

        yaxis2 = new LinearAxis(pTransform1, 1);  //Draw the Y axis #2
		yaxis2.SetColor(Color.Black);
        yaxis2.AxisIntercept = xaxis1.AxisMax;
        yaxis2.AxisTickDir = 2;
        this.AddChartObject(yaxis2);


        yaxis3 = new LinearAxis(pTransform1, 1);  //Draw the Y axis #3
		yaxis3.SetColor(Color.White);
        yaxis3.LineWidth = 2;
        yaxis3.AxisTickDir = 1;
        // Centres yaxis3 horizontally; for the initial X scale 0..0.1 this is 0.05.
        yaxis3.AxisIntercept = xaxis3.AxisMin + (xaxis3.AxisMax - xaxis3.AxisMin) / 2.0;
        this.AddChartObject(yaxis3);

        //Draw X axis in middle of Y Axis
        xaxis3.AxisIntercept = yaxis3.AxisMin + (yaxis3.AxisMax - yaxis3.AxisMin) / 2.0;

        // Draw horizontal and vertical grids
		Grid xgrid = new Grid(xaxis1, yaxis1, 1, 0);
		xgrid.SetColor(System.Drawing.Color.DarkGray);
		xgrid.SetLineWidth(1.0);
		xgrid.SetLineStyle(System.Drawing.Drawing2D.DashStyle.Solid);

        this.AddChartObject(xgrid);
		Grid ygrid = new Grid(xaxis1, yaxis1, 0, 2);
		ygrid.SetColor(System.Drawing.Color.DarkGray);
		ygrid.SetLineWidth(1.0);
		ygrid.SetLineStyle(System.Drawing.Drawing2D.DashStyle.Solid);
        this.AddChartObject(ygrid); // See documentation chart2dnet.pdf for description of Grid constructor arguments

    // Draw axis labels
    NumericAxisLabels nal = new NumericAxisLabels(xaxis1);
		nal.SetColor(System.Drawing.Color.Black);
        this.AddChartObject(nal);
		NumericAxisLabels nal2 = new NumericAxisLabels(yaxis1);
		nal2.SetColor(System.Drawing.Color.Black);
        this.AddChartObject(nal2);


        // For each process variable used create a graph layer consisting of an RTSimpleSingleValuePlot and an RTScrollFrame

        scrollFrame1 = new RTScrollFrame(this, inputChannel1, pTransform1, RTScrollFrame.CHART_SCROLL_AXIS_FIXWIDTH_WITH_FIXED_STARTTIME);
        scrollFrame1.AddProcessVar(inputChannel2);
		// A margin of zero means the scroll frame rescales with no extra headroom.
		scrollFrame1.ScrollRescaleMargin = 0.0;
        this.AddChartObject(scrollFrame1);



        // Create plot that will display the variable
	    SimpleLinePlot simpleline = new SimpleLinePlot(pTransform1, (SimpleDataset) null, fattr);
	    // Fast clipping is turned off for both traces.
	    simpleline.SetFastClipMode(0);
        rtPlot1 = new RTSimpleSingleValuePlot(pTransform1,(SimplePlot) simpleline, inputChannel1);
        this.AddChartObject(rtPlot1);

        SimpleLinePlot simpleline2 = new SimpleLinePlot(pTransform1, (SimpleDataset) null, fattr2);
        simpleline2.SetFastClipMode(0);
        rtPlot2 = new RTSimpleSingleValuePlot(pTransform1,(SimplePlot) simpleline2, inputChannel2);
        this.AddChartObject(rtPlot2);

        // Draw the chart title
        System.Drawing.Font f = Form1.font14Bold;
        ChartTitle title = new ChartTitle(pTransform1, f, "Multimeter/Miniscope", 0, 0);
        this.AddChartObject(title);

        f = Form1.font8;
        ChartText copyright = new ChartText(pTransform1,
            f,
            "Copyright Example Charts Inc., 2009",
            0.0,
            1.0,
            3);
            copyright.XJust = 0;
        copyright.YJust = 0;
        this.AddChartObject(copyright);

    }


    /*
    * 
    * CREATE NUMERIC PANEL METERS
    * 
    */
    public void InitializeNumericPanelMeters()
    {

        // Set the coordinate transform for the panel meters

        CartesianCoordinates numpTransform1 =
            new CartesianCoordinates(0.0, 0.0, 1.0, 1.0);
        numpTransform1.SetGraphBorderDiagonal(0.05, .48, .95, .655);


        ChartAttribute explicitlabelbg = new ChartAttribute(Color.SandyBrown, 5.0,
            System.Drawing.Drawing2D.DashStyle.Solid,
            Color.SandyBrown);
        ChartAttribute explicitlabelbg2 = new ChartAttribute(Color.SandyBrown,
            5.0, System.Drawing.Drawing2D.DashStyle.Solid,
            Color.SandyBrown);
        ChartAttribute[] labels = { explicitlabelbg, explicitlabelbg2 };
        int labelrows = 1;
        int labelcols = 2;
        RTProcessVar[] inputChannels = { inputChannel1, inputChannel2 };
        RTMultiValueAnnunciator A1 =
            new RTMultiValueAnnunciator(numpTransform1,
                inputChannels,
                labelcols, labelrows, labels);
        // NUMERIC - Create a big numeric display for channel 1

        ChartAttribute f1 = new ChartAttribute(Color.SteelBlue, 3.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Black);
        RTNumericPanelMeter p0 = new RTNumericPanelMeter(numpTransform1, inputChannel1, f1);

        p0.PanelMeterPosition = 9;

        p0.NumericTemplate.TextFont = Form1.font28Numeric;
        p0.NumericTemplate.DecimalPos = 1; // Set number of places after the decimal point for the numeric display

    p0.PanelMeterNudge = new Point2D(0, -8);
        p0.TextColor = Color.SpringGreen;
        p0.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;


        A1.AddPanelMeter(p0);

        // STRING - string display for channel 1
        ChartAttribute f2 = new ChartAttribute(Color.SteelBlue, 0,
            System.Drawing.Drawing2D.DashStyle.Solid,
            Color.White);
        RTStringPanelMeter p1 = new RTStringPanelMeter(numpTransform1,
            inputChannel1, f2, 2);
        p1.SetPositionReference(p0);
        p1.StringTemplate.TextFont = Form1.font10;
        p1.PanelMeterPosition = 36;
        p1.TextColor = System.Drawing.Color.Black;
        A1.AddPanelMeter(p1);


        this.AddChartObject(A1);

    }

    /********************************
     * InitializeRangeSelectorButtons *
     ********************************/

    public void InitializeRangeSelectorButtons()
    {
        // Range Selector
        string[] tileDescriptions = {
			"10","100","1K","10K",
			"10","100","1K","10K",
			"10u","100u","1m","10m",
			"0.1","1","10","100",
			"0.1","1","10","100",
			"0.1","1","10","100",
			"0.1","1","10","100" //28
			};
        string[] buttonRowHeaders =  
			{ "Frequency", "Ohms", "Capacitance", 
			"DC Volts", "AC Volts", 
			"DC Amps", "AC Amps" };
        string[] buttonColumnHeaders = { "", "", "", "" };
        RTControlButton button;
        // Buttons are created row by row; with 4 columns, index i sits in row i / 4 and column i %
        // 4, and that column is what selector_button_Click uses to choose the range.
        for (int i = 0; i < tileDescriptions.Length; i++)
        {
            button = new RTControlButton(RTControlButton.BUTTON_SELECTION);
            button.ButtonUncheckedText = tileDescriptions[i];
            if (i == currentRangeSelectorIndex)
            {
                button.ButtonChecked = true;
            }
            else
            {
                button.ButtonChecked = false;
            }
            button.Click += new EventHandler(this.selector_button_Click);
            button.ButtonFont = Form1.font12Bold;
            rangeSelectorButtons.Add(button);
        }

        // 4 columns × 7 rows = 28 cells, one for each range button.
        int numcols, numrows;
        numcols = 4;
        numrows = 7;

        // Create a coordinate transform for the form control
        CartesianCoordinates formcontrolpTransform =
            new CartesianCoordinates(0, 0, 1, 1);
        formcontrolpTransform.SetGraphBorderDiagonal(.25, .665, .95, .97);

        ChartAttribute grid1Attributes = new ChartAttribute(Color.White,
            2, System.Drawing.Drawing2D.DashStyle.Solid, Color.SandyBrown);
        RTFormControlGrid formcontrol1 =
            new RTFormControlGrid(formcontrolpTransform, null, rangeSelectorButtons,
                numcols, numrows, buttonColumnHeaders, buttonRowHeaders, grid1Attributes);
        formcontrol1.CellRowMargin = .05;
        formcontrol1.CellColumnMargin = .10;
        formcontrol1.FormControlTemplate.Frame3DEnable = true;
        formcontrol1.HeadersTemplate.LineColor = Color.Black;
        formcontrol1.HeadersTemplate.TextFont = Form1.font14Bold;
        this.AddChartObject(formcontrol1);
    }
    /***********************************************
     * InitializeScrollGraphTimeBaseButtons Buttons *
     ***********************************************/
    public void InitializeScrollGraphTimeBaseButtons()
    {
        // Button for each scroll time base
        string[] tileDescriptions = { "100", "10", "1", "0.1", "0.01", "0.001" };
        RTControlButton button;
        for (int i = 0; i < tileDescriptions.Length; i++)
        {
            button = new RTControlButton(RTControlButton.BUTTON_SELECTION);
            button.ButtonUncheckedText = tileDescriptions[i];
            if (i == currentTimeBaseIndex)
            {
                button.ButtonChecked = true;
            }
            else
            {
                button.ButtonChecked = false;
            }
            button.Click += new EventHandler(this.timebase_button_Click);
            button.ButtonFont = Form1.font12Bold;
            timeBaseSelectorButtons.Add(button);
        }

        // Create the control grid and position it on the screen 
        CartesianCoordinates formcontrolpTransform =
            new CartesianCoordinates(0, 0, 1, 1);
        formcontrolpTransform.SetGraphBorderDiagonal(.1, .43, .9, .47);

        ChartAttribute grid1Attributes = new ChartAttribute(Color.White, 2, System.Drawing.Drawing2D.DashStyle.Solid, Color.SandyBrown);
        int numcols, numrows;
        // One button per column in a single row, so the column count follows the label list.
        numcols = tileDescriptions.Length;
        numrows = 1;

        RTFormControlGrid formcontrol1 =
            new RTFormControlGrid(formcontrolpTransform, null, timeBaseSelectorButtons, numcols, numrows, grid1Attributes);
        formcontrol1.CellRowMargin = 0.0;
        formcontrol1.CellColumnMargin = 0.0;
        formcontrol1.FormControlTemplate.Frame3DEnable = true;
        formcontrol1.HeadersTemplate.LineColor = Color.Black;
        formcontrol1.HeadersTemplate.TextFont = Form1.font14Bold;
        this.AddChartObject(formcontrol1);


        // Label for the time base buttons
        System.Drawing.Font f = Form1.font12Bold;
        ChartTitle title = new ChartTitle(formcontrolpTransform, f, "Time Base", 1, 1);
        this.AddChartObject(title);
    }
    /*
    ************************************************************
    * INITIALIZE GRAPH
    ************************************************************
    */
    public void InitializeGraph(int timebase)
    {

    inputChannel1 = new RTProcessVar("Ch #1", new ChartAttribute(Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Green));
    inputChannel1.MinimumValue = -100.0;
    inputChannel1.MaximumValue = 100.0;
    inputChannel1.DefaultMinimumDisplayValue = -10.0;
    inputChannel1.DefaultMaximumDisplayValue = 10.0;
    inputChannel1.SetCurrentValue(inputChannelValue1);
    inputChannel1.DatasetEnableUpdate = true;
    inputChannel1.AutoTruncateDataset = true; // Truncated as the data comes in to be a fixed length - kind of like googlemaps.

    inputChannel2 = new RTProcessVar("Ch #2", new ChartAttribute(Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Green));
    inputChannel2.MinimumValue = -100.0;
    inputChannel2.MaximumValue = 100.0;
    inputChannel2.DefaultMinimumDisplayValue = -10.0;
    inputChannel2.DefaultMaximumDisplayValue = 10.0;
    inputChannel2.SetCurrentValue(inputChannelValue2);
    inputChannel2.DatasetEnableUpdate = true;
    inputChannel2.AutoTruncateDataset = true; // Truncated as the data comes in to be a fixed length - kind of like googlemaps.

    // The process variables must exist and hold data before the scroll frame, plots and meters are
    // built, because each of those is constructed with a reference to inputChannel1 or
    // inputChannel2.
    InitializeData();

        InitializeScrollGraph();

        InitializeNumericPanelMeters();

        // NOTE: we need this to initialize the rangeSelectorButtons collection.
        InitializeRangeSelectorButtons();
        InitializeScrollGraphTimeBaseButtons();


        // The timer only runs outside the designer, so design-time rendering shows the layout
        // without live data.
        if (IsDesignMode)
        {
            timer1.Enabled = false;
        }
        else
        {
            timer1.Enabled = true;
            // timebase is taken as milliseconds and halved, but never below 250 ms; for example,
            // 2000 gives 1000 and 300 gives 250.
            timer1.Interval = Math.Max(250, timebase / 2);
        }

    }


    private void selector_button_Click(object sender, EventArgs e)
    {
        double newrange = 1.0;
        int rangeindex = 0;
        // Which button was pressed? Scan through the softkeys collection and find out
        RTControlButton p = (RTControlButton)sender;
        for (int i = 0; i < rangeSelectorButtons.Count; i++)
        {
            if (p == (RTControlButton)rangeSelectorButtons[i])
            {
                currentRangeSelectorIndex = i;
                // Column within the 4-wide button grid picks the power of ten: columns 0..3 give
                // 0.1, 1, 10, 100. Index 14 is column 2, so the range becomes 10 and the Y scale
                // runs -10..10.
                rangeindex = (currentRangeSelectorIndex % 4) - 1;
                // Only the column counts; the row (Ohms, DC Volts and so on) never changes the
                // scale, so "10" in any row gives the same ±10 window.
                newrange = Math.Pow(10, rangeindex);
                RescaleYAxesForNewRange(newrange);
            }
        }
    }

    private void timebase_button_Click(object sender, EventArgs e)
    {

        // Which button was pressed? Scan through the softkeys collection and find out
        RTControlButton p = (RTControlButton)sender;
        for (int i = 0; i < timeBaseSelectorButtons.Count; i++)
        {
            if (p == (RTControlButton)timeBaseSelectorButtons[i])
            {
                // Only records the choice; InitializeData reads this index on the next timer tick,
                // and the axes are not rescaled here.
                currentTimeBaseIndex = i;
            }
        }

    }

    public void SaveAsFile()
    {
        string displayMessage;
        ChartView aview = this;

        displayMessage = this.Name;	// Default display name
        SaveFileDialog abox = new SaveFileDialog();
        abox.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
        abox.FileName = displayMessage;

        DialogResult resulto = abox.ShowDialog();
        if (resulto == DialogResult.OK)
        {
            // FileName is read only after OK; if the dialog is cancelled, nothing is rendered or
            // saved.
            displayMessage = abox.FileName;

            // Translate filename extension to an actual image type
            FileInfo fi = new FileInfo(displayMessage);
            String extension = fi.Extension;
            extension = extension.ToUpper();

            System.Drawing.Imaging.ImageFormat aformat;
            // The extension is upper-cased so matching ignores case; any unrecognised extension,
            // or none, is saved as BMP.
            if (extension == ".BMP")
                aformat = System.Drawing.Imaging.ImageFormat.Bmp;
            else if (extension == ".JPG" || extension == ".JPEG")
                aformat = System.Drawing.Imaging.ImageFormat.Jpeg;
            else if (extension == ".GIF")
                aformat = System.Drawing.Imaging.ImageFormat.Gif;
            else if (extension == ".TIF" || extension == ".TIFF")
                aformat = System.Drawing.Imaging.ImageFormat.Tiff;
            else if (extension == ".PNG")
                aformat = System.Drawing.Imaging.ImageFormat.Png;
            else
                aformat = System.Drawing.Imaging.ImageFormat.Bmp;

            // Create bufferedimage that allows saved images of differing resolutions
            BufferedImage abufferedimage =
                new BufferedImage(aview, aformat);
            abufferedimage.Render();
            abufferedimage.SaveImage(displayMessage);
        }
    }


    private void InitializeData()
    {
        double dtime = 0.0;
        int numtimepoints = 500; // Interesting - making this too big took forever to paint the data

        // In the designer the process variables are never filled, so nothing is generated there.
        if (IsDesignMode)
            return;

        // Start by clearing out both datasets

        inputChannel1.TruncateProcessVarDataset(0);
        inputChannel2.TruncateProcessVarDataset(0);

        double channel1FrequencyOffset = 0;
        double channel2FrequencyOffset = 0;
        // Random offsets are drawn once per refresh, so the frequency of each trace drifts
        // slightly between ticks: channel 1 stays within 60 ±2.5 and channel 2 within 10 ±1.
        channel1FrequencyOffset = 5.0 * (0.5 - ChartSupport.GetRandomDouble());
        channel2FrequencyOffset = 2.0 * (0.5 - ChartSupport.GetRandomDouble());
        // Spreads the selected time base over numtimepoints steps: index 3 gives 0.1 / 500 =
        // 0.0002 per point, so the trace covers 0..0.1.
        double deltaTime = (double)timeBaseRanges[currentTimeBaseIndex] / ((double)numtimepoints);
        // Runs numtimepoints + 1 times, so 501 samples are written; dtime is incremented before
        // use, so the first sample lands at deltaTime, not at zero.
        for (int i = 0; i < (numtimepoints + 1); i++)
        {
            dtime += deltaTime;
            inputChannelValue1 = 8 * Math.Sin((60.0 + channel1FrequencyOffset) * dtime) + 1.0 * (0.5 - ChartSupport.GetRandomDouble());
            inputChannel1.SetCurrentValue(dtime, inputChannelValue1);
            inputChannelValue2 = 6 * Math.Sin((10.0 + channel2FrequencyOffset) * dtime) + .5 * (0.5 - ChartSupport.GetRandomDouble());
            inputChannel2.SetCurrentValue(dtime, inputChannelValue2);
        }
    }


    // Use an explicit timer to push the data into the control drawing, rather than having the system timer do this
    // - allows us to adjust how often the data gets redrawn.	This is an optimization that can be used to lower the maximum CPU load.
    private void timer1_Tick(object sender, EventArgs e)
    {
        if (IsDesignMode)
            return;

        // Every tick regenerates the whole frame rather than appending to it, so the time base
        // change in currentTimeBaseIndex takes effect on the next tick.
        InitializeData();
        this.UpdateDraw();	// Update the screen
    }
    }

    public class PIDControlTunerControl1 : PIDControlTunerUserControl1
    {
        private System.ComponentModel.IContainer components;

        public PIDControlTunerControl1()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
