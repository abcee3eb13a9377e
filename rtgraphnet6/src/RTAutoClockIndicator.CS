using System;
using System.ComponentModel;
using System.Drawing;

using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6 // open namespace
{

public class RTAutoClockIndicator : RTAutoIndicator
{
    RTComboProcessVar clockComboProcessVar;
    RTTimePanelMeter timePanelMeter;
    RTTimePanelMeter datePanelMeter;

    int updateCount;

    internal RTMeterAxis meterAxis = new RTMeterAxis();
    internal RTMeterAxisLabels meterAxisLab = new RTMeterAxisLabels();

    internal double startArcAngle = 90.0;
    internal double arcExtent = 360.0;
    internal double arcRadius = 0.8;
    internal bool arcDirection = false;
    internal double centerX = 0.0;
    internal double centerY = -0.0;

    internal RTMeterCoordinates meterFrame;

    internal RTMeterNeedleIndicator meterNeedleIndicator1 = new RTMeterNeedleIndicator();
    internal RTMeterNeedleIndicator meterNeedleIndicator2 = new RTMeterNeedleIndicator();
    internal RTMeterNeedleIndicator meterNeedleIndicator3 = new RTMeterNeedleIndicator();

    RTGenShape clockInterior = new RTGenShape();

	public RTAutoClockIndicator()
	{
        InitializeComponent();

        defaultConstructor = true;
        InitDefaults();
	}

    public void SetMeterFrame(double startarcangle, double arcextent, double startarcscale, double endarcscale, bool arcdirection, double x, double y, double arcradius)
    {
        startArcAngle = startarcangle;
        arcExtent = arcextent;
        minIndicatorValue = startarcscale;
        maxIndicatorValue = endarcscale;
        arcDirection = arcdirection;
        centerX = x;
        centerY = y;
        arcRadius = arcradius;
    }

    void InitDefaults()
    {
        // Update the following flags
        this.chartObjType = 5465;

        // you can't reduce the object size below this line
        base.SetMinimumSize(new System.Drawing.Size(25, 25));

        this.MinimumSize = new Size(25, 25);

        // Set Object Borders, Backgrounds and Frames

        RTAutoIndicator.defaultDataValueFont = new System.Drawing.Font(RTAutoIndicator.defaultFontString, 10, FontStyle.Bold);

        // Create a MeterFrame for the Dial interior which is a circular arc - this gives you the ability to
        // select just the algorithms which pertain to meters.


        minIndicatorValue = 0.0;
        maxIndicatorValue = 12.0;

        graphBorder.SetFrame(0.05, 0.05, 0.9, 0.9);

        meterFrame = new RTMeterCoordinates(
                        startArcAngle,
                        arcExtent,
                        minIndicatorValue,
                        maxIndicatorValue,
                        arcDirection,
                        centerX,
                        centerY,
                        arcRadius
                        );
        meterFrame.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();

        graphBackground = new Background(meterFrame, ChartObj.GRAPH_BACKGROUND, Color.White); //Graph Background object
        graphBackground.ChartObjAttributes = new ChartAttribute(Color.LightBlue, 3.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.LightBlue);
        faceplateBackground = true;

        plotBackground = new Background(meterFrame, Background.FULL_FRAME, Color.White);

        // Axis

        meterAxis = meterFrame.GetCompatibleAxis(meterNeedleIndicator1);
        meterAxis.SetAxisTickDir(Axis.TICKINSIDE);
        meterAxis.LineWidth = 1.0;
        meterAxis.LineColor = Color.Black;
        meterAxis.SetAxisTickSpace(0.2);
        meterAxis.SetAxisMinorTicksPerMajor(5);
        meterAxis.ShowAlarms = false;

        meterAxis.ChartObjScale = meterFrame;


        meterAxisLab = meterAxis.GetCompatibleAxisLabels();
        meterAxisLab.SetTextFont(RTAutoIndicator.defaultAxisLabelsFont);
        meterAxisLab.SetAxisLabelsDir(meterAxis.GetAxisTickDir());
        meterAxisLab.OverlapLabelMode = 0;
        meterAxisLab.AxisLabelsEnds = 6;

        Rectangle2D rectInt = new Rectangle2D(-arcRadius, -arcRadius, 2 * arcRadius, 2 * arcRadius);

        clockInterior = new RTGenShape(meterFrame, rectInt, 0.0, RTGenShape.ELLIPSESHAPEOBJ, ChartObj.PHYS_POS);
        clockInterior.ZOrder = plotBackground.ZOrder + 1;
        clockInterior.ChartObjAttributes = new ChartAttribute(Color.Black, 0.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.White);


        InitRTProcessVar();
        InitClock(Color.Black);

        // Processvariables
        if (processVariableArray.Count > 0)
            processVariable = (RTProcessVar)processVariableArray[0];
        else
            processVariable = new RTProcessVar();

        numericPanelMeter = new RTNumericPanelMeter(meterFrame, processVariable, panelMeterAttribute);
        numericPanelMeter.ChartObjEnable = ChartObj.DISABLE;

        alarmPanelMeter = new RTAlarmPanelMeter(meterFrame, processVariable, panelMeterAttribute);
        alarmPanelMeter.ChartObjEnable = ChartObj.DISABLE;

        timePanelMeter = new RTTimePanelMeter(meterFrame, processVariable, panelMeterAttribute);

        datePanelMeter = new RTTimePanelMeter(meterFrame, processVariable, panelMeterAttribute);


        tagPanelMeter = new RTStringPanelMeter(meterFrame, processVariable, tagAttribute, RTStringPanelMeter.STRING_TAG_NAME);
        unitsPanelMeter = new RTStringPanelMeter(meterFrame, processVariable, tagAttribute, RTStringPanelMeter.STRING_UNITS);
        // Scales
        meterNeedleIndicator1.NeedleLength = arcRadius * 0.5;
        meterNeedleIndicator1.NeedleOverhang = 0.1;

        meterNeedleIndicator2.NeedleLength = arcRadius * 0.75;
        meterNeedleIndicator2.NeedleOverhang = 0.1;

        meterNeedleIndicator3.NeedleLength = arcRadius * 0.75;
        meterNeedleIndicator3.NeedleOverhang = 0.1;
        meterNeedleIndicator3.NeedleBaseWidth = 1.0;

        FormatOptions(0);
    }


    void UpdateMeterFrames()
    {
        double f = (double)Height / (double)Width;

        double scaleChange = f;

        meterFrame.InitMeterCoordinates(startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue, arcDirection, centerX, centerY, arcRadius * scaleChange);

        meterNeedleIndicator1.NeedleLength = scaleChange * arcRadius * 0.5;
        meterNeedleIndicator1.NeedleOverhang = 0.10;

        meterNeedleIndicator2.NeedleLength = scaleChange * arcRadius * 0.75;
        meterNeedleIndicator2.NeedleOverhang = 0.10;

        meterNeedleIndicator3.NeedleLength = scaleChange * arcRadius * 0.75;
        meterNeedleIndicator3.NeedleOverhang = 0.10;
        meterNeedleIndicator3.NeedleBaseWidth = 1.0;



        graphBackground.ChartObjScale = meterFrame;
        plotBackground.ChartObjScale = meterFrame;
        meterAxis.ChartObjScale = meterFrame;
        meterAxisLab.ChartObjScale = meterFrame;

        meterNeedleIndicator1.MeterAxis = meterAxis;
        meterNeedleIndicator1.ChartObjScale = meterFrame;
        meterNeedleIndicator2.ChartObjScale = meterFrame;
        meterNeedleIndicator3.ChartObjScale = meterFrame;

        numericPanelMeter.ChartObjScale = meterFrame;
        alarmPanelMeter.ChartObjScale = meterFrame;
        timePanelMeter.ChartObjScale = meterFrame;
        datePanelMeter.ChartObjScale = meterFrame;
        tagPanelMeter.ChartObjScale = meterFrame;
        unitsPanelMeter.ChartObjScale = meterFrame;

        clockInterior.ShapeRect.SetFrame(-arcRadius, -arcRadius, arcRadius * 2, arcRadius * 2);
    }



    void InitRTProcessVar()
    {
        RTProcessVar processHours;
        RTProcessVar processMinutes;
        RTProcessVar processSeconds;

        processHours = new RTProcessVar(
                        tagString,
                        new ChartAttribute(Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Green)); //"Title" string is initialized from the "Project" variable title
        processMinutes = new RTProcessVar(
                        tagString,
                        new ChartAttribute(Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Green)); //"Title" string is initialized from the "Project" variable title
        processSeconds = new RTProcessVar(
                        tagString,
                        new ChartAttribute(Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, Color.Green)); //"Title" string is initialized from the "Project" variable title

        processVariableArray.Add(processHours);
        processVariableArray.Add(processMinutes);
        processVariableArray.Add(processSeconds);

        // Set min and max for meter scaling
        processHours.MinimumValue = 0.0;
        processHours.MaximumValue = 12.0;


        // This needs to be set to allow the units to be useful with the scale1 setMeterFrame for mousewheel zoom
        processHours.DefaultMinimumDisplayValue = 0.0;
        processHours.DefaultMaximumDisplayValue = 12.0;

        // Initialize units for PanelMeters,
        processHours.UnitsString = "Hours";

        // Set min and max for meter scaling
        processMinutes.MinimumValue = 0.0;
        processMinutes.MaximumValue = 60.0;


        // This needs to be set to allow the units to be useful with the scale1 setMeterFrame for mousewheel zoom
        processMinutes.DefaultMinimumDisplayValue = 0.0;
        processMinutes.DefaultMaximumDisplayValue = 60.0;

        // Initialize units for PanelMeters,
        processMinutes.UnitsString = "Minutes";

        // Set min and max for meter scaling
        processSeconds.MinimumValue = 0.0;
        processSeconds.MaximumValue = 60.0; // 60 seconds


        // This needs to be set to allow the units to be useful with the scale1 setMeterFrame for mousewheel zoom
        processSeconds.DefaultMinimumDisplayValue = 0.0;
        processSeconds.DefaultMaximumDisplayValue = 60.0;

        // Initialize units for PanelMeters,
        processSeconds.UnitsString = "Seconds";

        // Initialize the combined process variable that feeds the three hands
        clockComboProcessVar = new RTComboProcessVar("12-Hour Clock", processHours.DefaultAttribute);
        clockComboProcessVar.AddProcessVar(processHours);
        clockComboProcessVar.AddProcessVar(processMinutes);
        clockComboProcessVar.AddProcessVar(processSeconds);

        clockComboProcessVar.SetDivisorItem(0, 3600.0);
        clockComboProcessVar.SetDivisorItem(1, 300.0);
        clockComboProcessVar.SetDivisorItem(2, 5.0);

        clockComboProcessVar.SetModuloItem(0, 12.0);
        clockComboProcessVar.SetModuloItem(1, 12.0);
        clockComboProcessVar.SetModuloItem(2, 12.0);
    }



    public void InitClock(Color colr)
    {
        if (processVariableArray.Count == 0)
        {
            // this sets up the processVar to be used by the pin indicator
            InitRTProcessVar();
        }
        meterNeedleIndicator1.SetChartObjScale(meterFrame);
        meterNeedleIndicator1.SetRTDataSource(GetProcessVariable(0));

        meterNeedleIndicator2.SetChartObjScale(meterFrame);
        meterNeedleIndicator2.SetRTDataSource(GetProcessVariable(1));

        meterNeedleIndicator3.SetChartObjScale(meterFrame);
        meterNeedleIndicator3.SetRTDataSource(GetProcessVariable(2));

        SetDefaultPlotAttributes(meterNeedleIndicator1, colr);
        SetDefaultPlotAttributes(meterNeedleIndicator2, colr);
        SetDefaultPlotAttributes(meterNeedleIndicator3, colr);
    }

    void SetDefaultPlotAttributes(RTMeterIndicator plot, Color colr)
    {
        plot.ChartObjAttributes.PrimaryColor = colr;
        plot.ChartObjAttributes.FillColor = colr;
        plot.ChartObjAttributes.FillFlag = true;
        plot.IndicatorBackgroundEnable = true;
    }

    // Function to initialize title strings with a new project file
    public void InitStrings(string title, string units)
    {

        tagString = title;
        unitsString = units;
        GetProcessVariable(0).TagName = title;
        GetProcessVariable(0).UnitsString = units;
    }


    // Function to format the instrument panel elements differently.
    public override void FormatOptions(int format)
    {
        double LW = graphBackground.ChartObjAttributes.LineWidth;

        double pvrange = 4.0;

        if (meterNeedleIndicator1 != null)
        {
            pvrange *= meterNeedleIndicator1.ResizeMultiplier;
            LW *= meterNeedleIndicator1.ResizeMultiplier;
        }

        double f = (double)Height / (double)Width;
        double scaleChange = f;


        // This sets the start position for the first panel meter object
        timePanelMeter.PanelMeterPosition = RTPanelMeter.PositionUserLocation;



        timePanelMeter.SetLocation(0, -0.2 * scaleChange * arcRadius);

        timePanelMeter.TimeTemplate.SetXJust(ChartObj.JUSTIFY_CENTER);
        timePanelMeter.TimeTemplate.SetYJust(ChartObj.JUSTIFY_MIN);
        timePanelMeter.TimeTemplate.TextBgMode = true;  // make transparent

        timePanelMeter.TimeTemplate.LineColor = Color.SpringGreen;
        timePanelMeter.TimeTemplate.TextFont = RTAutoIndicator.defaultDataValueFont;
        timePanelMeter.TimeTemplate.TimeFormat = ChartTimeLabel.HHMMSS_AMPM;

        timePanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;

        datePanelMeter.PanelMeterPosition = RTPanelMeter.PositionUserLocation;

        datePanelMeter.SetLocation(0, 0.2 * scaleChange * arcRadius);

        datePanelMeter.TimeTemplate.SetXJust(ChartObj.JUSTIFY_CENTER);
        datePanelMeter.TimeTemplate.SetYJust(ChartObj.JUSTIFY_MIN);
        datePanelMeter.TimeTemplate.TextBgMode = true;  // make transparent

        datePanelMeter.TimeTemplate.LineColor = Color.SpringGreen;
        datePanelMeter.TimeTemplate.TextFont = RTAutoIndicator.defaultDataValueFont;
        datePanelMeter.SetPositionReference(timePanelMeter);
        datePanelMeter.PanelMeterNudge = new Point2D(0, -3.0);
        datePanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
        datePanelMeter.TimeTemplate.TimeFormat = ChartTimeLabel.MMDDYYYY;

        tagPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceBottom;
        tagPanelMeter.SetPositionReference(datePanelMeter);

        tagPanelMeter.StringTemplate.SetXJust(ChartObj.JUSTIFY_CENTER);
        tagPanelMeter.StringTemplate.SetYJust(ChartObj.JUSTIFY_MIN);
        tagPanelMeter.StringTemplate.TextBgMode = true;  // make transparent
        tagPanelMeter.StringTemplate.TextFont = RTAutoIndicator.defaultTagFont;
        tagPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
        tagPanelMeter.PanelMeterNudge = new Point2D(0.0, LW);

        unitsPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
        unitsPanelMeter.StringTemplate.SetXJust(ChartObj.JUSTIFY_CENTER);
        unitsPanelMeter.StringTemplate.SetYJust(ChartObj.JUSTIFY_MIN);
        unitsPanelMeter.StringTemplate.TextBgMode = true;  // make transparent
        unitsPanelMeter.SetPositionReference(timePanelMeter);
        unitsPanelMeter.StringTemplate.TextBgMode = true;  // make transparent
        unitsPanelMeter.StringTemplate.TextFont = RTAutoIndicator.defaultUnitsFont;
        unitsPanelMeter.PanelMeterNudge = new Point2D(0.0, 0.0);
        unitsPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
        unitsPanelMeter.Frame3DEnable = false;

        unitsPanelMeter.StringTemplate.TextBgMode = false;
        startArcAngle = 90;
        arcExtent = 360;
        arcDirection = false;

        centerX = 0.0;
        centerY = -0.1;

        switch (format)
        {
            case 1:

                timePanelMeter.ChartObjEnable = ChartObj.ENABLE;
                datePanelMeter.ChartObjEnable = ChartObj.ENABLE;
                numericPanelMeter.ChartObjEnable = ChartObj.DISABLE;
                alarmPanelMeter.ChartObjEnable = ChartObj.DISABLE;

                unitsPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceBottom;

                unitsPanelMeter.SetPositionReference(timePanelMeter);

                break;


            default:
                numericPanelMeter.ChartObjEnable = ChartObj.DISABLE;
                alarmPanelMeter.ChartObjEnable = ChartObj.DISABLE;
                timePanelMeter.ChartObjEnable = ChartObj.DISABLE;
                datePanelMeter.ChartObjEnable = ChartObj.DISABLE;

                unitsPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;
                break;


            case 3:

                numericPanelMeter.ChartObjEnable = ChartObj.DISABLE;
                alarmPanelMeter.ChartObjEnable = ChartObj.DISABLE;


                timePanelMeter.PanelMeterPosition = RTPanelMeter.PositionScreenTop;
                meterNeedleIndicator3.NeedleOverhang = 0.0;

                unitsPanelMeter.PanelMeterPosition = RTPanelMeter.PositionReferenceTop;

                arcRadius = 0.7;

                break;

        }
        meterFrame.InitMeterCoordinates(startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue, false, centerX, centerY, arcRadius * scaleChange);

    }

    public override void BuildChart()
    {
        BuildChart(this);
    }

    void PreDrawGraphObjects()
    {
        buildFlag = true;
        PreRender();
        // Now allow the re-reading of properties
        buildFlag = false;
    }

        // Function to initialize instrument internal parameters
    public void BuildChart(ChartView chartVu)
    {
        double LW = graphBackground.ChartObjAttributes.LineWidth;

        // Antialias the output
        SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;


        // Have to redo the object size in order to properly detect objects in resize()
        // Reset ChartObjList with chartVu.ResetChartObjectList()
        chartVu.ResetChartObjectList();
        // Reset needle database
        meterNeedleIndicator1.ResetPanelMeterList();
        // Change the scales for the framewidth

        UpdateMeterFrames();
        // Create a background and place it in the Chart Object List
        BuildBackground(chartVu);
        InitClock(PlotAttrib.FillColor);


        meterFrame.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();


        // Add plot objects to the chart view.

        meterNeedleIndicator1.AddPanelMeter(tagPanelMeter);
        meterNeedleIndicator1.AddPanelMeter(datePanelMeter);
        meterNeedleIndicator1.AddPanelMeter(timePanelMeter);

        chartVu.AddChartObject(meterNeedleIndicator1);
        chartVu.AddChartObject(meterNeedleIndicator2);
        chartVu.AddChartObject(meterNeedleIndicator3);
        chartVu.AddChartObject(clockInterior);
        chartVu.AddChartObject(meterAxis);
        chartVu.AddChartObject(meterAxisLab);

        PreDrawGraphObjects();

    }


    public void UpdateClock(DateTime time, bool updatedraw)
    {
        double tv = time.Second
                    + time.Minute * 60
                    + time.Hour * 3600;
        clockComboProcessVar.SetCurrentValue(tv);

        if (updatedraw == true)
            UpdateDraw();

        updateCount++;

    }

    public void UpdateClock(ChartCalendar ctime, bool updatedraw)
    {
        DateTime dtm = ctime.DateTimeValue;
        double tv = dtm.Second
                    + dtm.Minute * 60
                    + dtm.Hour * 3600;
        clockComboProcessVar.SetCurrentValue(tv);

        if (updatedraw == true)
            UpdateDraw();

        updateCount++;

    }



    public override void Draw(Graphics g)
    {
        if (ObjectResized(DisplayRectangle.Width, DisplayRectangle.Height) == true)
            buildFlag = false;

        if (buildFlag == false)           // rebuild only if needed
        {
            BuildChart(this);
        }

        // Prevent any property from doing a rebuild
        buildFlag = true;


        base.Draw(g);



    }



    /// <include file='doc\RTAutoClockIndicator.cs.xml' path='doc/MeterFrame/*' />
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PhysicalCoordinates MeterFrame
    {
        get { return meterFrame; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Axis MeterAxis
    {
        get { return meterAxis; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AxisLabels MeterAxisLab
    {
        get { return meterAxisLab; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RTProcessVar ProcessVariableHours
    {
        get { return GetProcessVariable(0); }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RTProcessVar ProcessVariableMinutes
    {
        get { return GetProcessVariable(1); }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RTProcessVar ProcessVariableSeconds
    {
        get { return GetProcessVariable(2); }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RTTimePanelMeter TimePanelMeter
    {
        get { return timePanelMeter; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RTTimePanelMeter DatePanelMeter
    {
        get { return datePanelMeter; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RTGenShape DialInterior
    {
        get { return clockInterior; }
    }


    ////////////////////////////////////

    public void InvertColors()
    {
        clockInterior.FillColor = InvertColor(clockInterior.FillColor);

        meterAxis.LineColor = InvertColor(meterAxis.LineColor);
        meterAxisLab.LineColor = InvertColor(meterAxisLab.LineColor);

        graphBackground.FillColor = InvertColor(graphBackground.FillColor);
        graphBackground.LineColor = InvertColor(graphBackground.LineColor);
        PlotAttrib.FillColor = InvertColor(PlotAttrib.FillColor);

    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }



    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    private System.ComponentModel.IContainer components;

}
} // end namespace
