/*
 * Abstract base for real-time indicator views that keeps the state its subclasses draw from: one
 * process variable or a list of them, three alarm slots, panel meters, titles, fonts, backgrounds
 * and a coordinate system. Values enter through UpdateIndicator, which writes them into the
 * process variables and can ask for a redraw through UpdateDraw. Draw rebuilds lazily: when
 * buildFlag is false or the display size has changed, it calls the subclass's BuildChart and then
 * draws through the base view. A process variable must exist before InitStrings or UpdateIndicator
 * touch it, so the matching InitRTProcessVar overload has to run first. Setting GraphFormat hands
 * the new layout to the subclass's FormatOptions.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    public abstract class RTAutoIndicator : ChartView
    {
        /// <summary>
        /// Shared by every indicator instance. The fonts below are created from this name once,
        /// when the type is initialized, so changing DefaultFontString later does not rebuild them.
        /// </summary>
        internal static string defaultFontString = "Microsoft Sans Serif";
        internal static Font defaultDataValueFont = new Font(defaultFontString, 16, FontStyle.Bold);
        internal static Font defaultAxisLabelsFont = new Font(defaultFontString, 10, FontStyle.Bold);
        internal static Font defaultMainTitleFont = new Font(defaultFontString, 14, FontStyle.Bold);
        internal static Font defaultTagFont = new Font(defaultFontString, 12, FontStyle.Bold);
        internal static Font defaultAlarmFont = new Font(defaultFontString, 10, FontStyle.Bold);
        internal static Font defaultUnitsFont = new Font(defaultFontString, 10, FontStyle.Bold);
        internal double minIndicatorValue = 0;        // This is the lowest display value of the indicator.
        /// <summary>
        /// The constructor replaces this with a system built from minIndicatorValue and
        /// maxIndicatorValue. With the defaults of 0 and 100 that gives the same bounds.
        /// </summary>
        internal PhysicalCoordinates coordinateSystem = new CartesianCoordinates(0, 0, 1, 100);
        internal Background graphBackground = new Background(null, 0, Color.White);
        internal Background plotBackground = new Background(null, 1, Color.White);
        internal ChartAttribute plotAttrib = new ChartAttribute(Color.Black, 0, DashStyle.Solid, Color.Black);
        /// <summary>
        /// Draw calls BuildChart whenever this is false. This class only ever sets it to false, on
        /// a resize; setting it back to true is left to BuildChart or to callers through BuildFlag.
        /// </summary>
        internal bool buildFlag = false;         // If false, the indicator is rebuilt on the next draw.
        internal double maxIndicatorValue = 100;     // This is the largest display value of the indicator.
        internal Rectangle2D graphBorder = new Rectangle2D(0.3, 0.2, 0.4, 0.5);    // There must be space inside the graphBorder to draw the indicator
        internal bool defaultConstructor = true; // This instances of indicator corresponds to a default constructor.
        internal bool resetOnDraw = true;       // settings reinitialized on the next draw.
        internal RTProcessVar processVariable = null;
        /// <summary>
        /// Starts at 100 by 100, so the first Draw at any other size counts as a resize.
        /// </summary>
        private Size frameSize = new Size(100, 100);
        internal RTAlarm lowAlarm = null;
        internal RTAlarm highAlarm = null;
        internal RTAlarm setpointAlarm = null;
        internal string unitsString = "Deg.";
        internal ChartTitle mainTitle = new ChartTitle();
        internal string tagString = "PV1";
        /// <summary>
        /// Used by the multi-variable overloads of InitRTProcessVar, InitStrings and
        /// UpdateIndicator. The single-variable overloads use processVariable instead.
        /// </summary>
        internal ArrayList processVariableArray = new ArrayList();
        internal RTNumericPanelMeter numericPanelMeter = null;
        internal RTAlarmPanelMeter alarmPanelMeter = null;
        internal RTStringPanelMeter tagPanelMeter = null;
        internal RTStringPanelMeter unitsPanelMeter = null;
        internal ChartAttribute panelMeterAttribute = new ChartAttribute(Color.SteelBlue, 2, DashStyle.Solid, Color.Black);
        internal ChartAttribute tagAttribute = new ChartAttribute(Color.Black, 2, DashStyle.Solid, Color.White);
        internal ChartAttribute unitsAttribute = new ChartAttribute(Color.Black, 1, DashStyle.Solid, Color.White);
        internal ArrayList alarmList = new ArrayList();
        internal int graphFormat = 0; // Determines the basic layout of the widget.
        internal bool faceplateBackground = false;  // True if drawing instrument faceplate rather than just the rectangular background. 
        /// <summary>
        /// Counts calls to either UpdateIndicator overload, whether or not they redraw.
        /// </summary>
        private int updateCount = 0;     // The number of times UpdateIndicator has been called.
        private System.ComponentModel.IContainer components = null;

        internal int chartObjType = 5460;

        public RTAutoIndicator()
            : base()
        {
            defaultConstructor = true;
            // Y runs from the current indicator limits and x from 0 to 1. Changing
            // MinIndicatorValue or MaxIndicatorValue later does not touch this system; use
            // SetScale for that.
            coordinateSystem = new CartesianCoordinates(0, minIndicatorValue, 1, maxIndicatorValue);
            // The frame gets a clone of graphBorder taken here. Assigning a new rectangle through
            // GraphBorder afterwards does not reach the coordinate system.
            coordinateSystem.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
            InitDefaults();
        }

        /// <summary>
        /// Subclasses add their chart objects here. Draw calls it whenever a rebuild is pending.
        /// </summary>
        public abstract void BuildChart();

        /// <summary>
        /// Called by the GraphFormat setter after graphFormat already holds the new value.
        /// </summary>
        public abstract void FormatOptions(int format);

        private void InitDefaults()
        {
            // Reassigns the same value the field initializer set.
            this.chartObjType = 5460;

        }

        public void SetScale(double minx, double miny, double maxx, double maxy)
        {
            // Passes the bounds straight to the coordinate system. minIndicatorValue and
            // maxIndicatorValue keep their old values.
            coordinateSystem.SetCoordinateBounds(minx, miny, maxx, maxy);
        }

        /// <summary>
        /// Adds the background to the given view, which need not be this one. A faceplate
        /// background becomes a 3D frame spanning the whole unit rectangle; otherwise
        /// graphBackground itself is added.
        /// </summary>
        internal void BuildBackground(ChartView chartVu)
        {
            if (faceplateBackground)
            {
                Rectangle2D graphBord = new Rectangle2D(0, 0, 1, 1);
                // The frame takes a new attribute built from the background's attributes rather
                // than sharing the background object.
                ChartAttribute attr = new ChartAttribute(graphBackground.ChartObjAttributes);
                RT3DFrame border3d = new RT3DFrame(coordinateSystem, graphBord, attr, 3);
                chartVu.AddChartObject(border3d);
            }
            else
                chartVu.AddChartObject(graphBackground);
        }


        internal void InitRTProcessVar()
        {
            // The tag comes from tagString as it stands at this call, so set TagString first or
            // use InitStrings afterwards.
            processVariable = new RTProcessVar(tagString, new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green));
            processVariable.MinimumValue = 0;
            // The variable's range is 0 to 200, while its default display range is only 0 to 100.
            processVariable.MaximumValue = 200;
            processVariable.DefaultMinimumDisplayValue = 0;
            processVariable.DefaultMaximumDisplayValue = 100;
            // The alarms are attached as the fields hold them at this moment. They must be
            // assigned before this call if they are to take effect.
            processVariable.AddAlarm(lowAlarm);
            processVariable.AddAlarm(highAlarm);
            processVariable.AddAlarm(setpointAlarm);
            processVariable.UnitsString = unitsString;
        }

        /// <summary>
        /// Rebuilds processVariableArray from scratch with num variables tagged by position. For
        /// example, num = 3 gives PV0, PV1 and PV2. A num of zero or less leaves the list empty.
        /// </summary>
        internal void InitRTProcessVar(int num)
        {
            RTProcessVar processVar = null;
            processVariableArray.Clear();
            for (int i=0;i<num;i++) {
                processVar = new RTProcessVar(("PV" + i.ToString()), new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green));
                processVar.MinimumValue = 0;
                processVar.MaximumValue = 200;
                processVar.DefaultMinimumDisplayValue = 0;
                processVar.DefaultMaximumDisplayValue = 100;
                // Every variable in the list gets the same three alarm objects, so changing one
                // alarm affects all of them.
                processVar.AddAlarm(lowAlarm);
                processVar.AddAlarm(highAlarm);
                processVar.AddAlarm(setpointAlarm);
                processVar.UnitsString = unitsString; 
                processVariableArray.Add(processVar);
            }
        }

        /// <summary>
        /// Updates both the stored strings and the single process variable. processVariable must
        /// already exist, or the property writes throw NullReferenceException.
        /// </summary>
        public void InitStrings(string title, string units)
        {
            tagString = title;
            unitsString = units;
            processVariable.TagName = title;
            processVariable.UnitsString = units;
        }

        /// <summary>
        /// The title goes to mainTitle rather than tagString. units is only stored in unitsString
        /// and is not pushed to variables that already exist.
        /// </summary>
        public void InitStrings(string title, string units, string[] tags)
        {
            mainTitle.TextString = title;
            unitsString = units;
            // Only tags that have a variable are applied. With 5 tags and 3 variables, tags[3] and
            // tags[4] are ignored; with 2 tags and 3 variables, PV2 keeps its name.
            int num = Math.Min(tags.Length,processVariableArray.Count);
            for (int i = 0; i < num; i++)
                ((RTProcessVar)processVariableArray[i]).TagName = tags[i];
        }

        /// <summary>
        /// Only a ChartObjEnable value of exactly 1 counts as enabled; any other value returns
        /// false.
        /// </summary>
        internal bool ObjEnabled(GraphObj obj)
        {
            if (obj.ChartObjEnable == 1)
                return true;
            else
                return false;
        }

        public void UpdateIndicator(double value, bool updatedraw)
        {
            // processVariable must already exist, so InitRTProcessVar() has to run before the
            // first update.
            processVariable.SetCurrentValue(value);
            if (updatedraw == true)
                UpdateDraw();
            // The count is incremented even when no redraw is requested.
            updateCount++;
           
        }
        public void UpdateIndicator(double[] values, bool updatedraw)
        {
            // Values are matched to variables by index. Extra values are dropped, and variables
            // past the end of values keep their previous current value.
            int num = Math.Min(values.Length, processVariableArray.Count);
            for (int i = 0; i < num; i++)
                ((RTProcessVar)processVariableArray[i]).SetCurrentValue(values[i]);
            if (updatedraw == true)
                UpdateDraw();
            updateCount++;

        }

        /// <summary>
        /// Records the new size and reports whether it differs from the last recorded one. A second
        /// call with the same size returns false.
        /// </summary>
        internal bool ObjectResized(int width, int height)
        {
            bool changed = false;
            if (this.frameSize.Width != width || this.frameSize.Height != height)
                changed = true;
            this.frameSize.Width = width;
            this.frameSize.Height = height;
            return changed;
        }


        public override void Draw(Graphics g)
        {
            // The size check comes before the build check, so a resize forces a rebuild in the
            // same Draw pass.
            if (ObjectResized(DisplayRectangle.Width, DisplayRectangle.Height))
                buildFlag = false;
            if (!buildFlag)
                BuildChart();
            // The base view draws whatever objects BuildChart left in place.
            base.Draw(g);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultAxisLabelsFont
        {
            get { return RTAutoIndicator.defaultAxisLabelsFont; }
            // A null value is ignored and the previous font stays. The same holds for the other
            // static font setters.
            set { if (value != null) RTAutoIndicator.defaultAxisLabelsFont = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultDataValueFont
        {
            get { return RTAutoIndicator.defaultDataValueFont; }
            set { if (value != null) RTAutoIndicator.defaultDataValueFont = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartAttribute PlotAttrib
        {
            // Read-only reference; callers can change the attribute's contents but cannot replace
            // the object.
            get { return plotAttrib; }
        }
    
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PhysicalCoordinates CoordinateSystem
        {
            get { return coordinateSystem; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Background GraphBackground
        {
            get { return graphBackground; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Background PlotBackground
        {
            get { return plotBackground; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultTagFont
        {
            get { return RTAutoIndicator.defaultTagFont; }
            set { if (value != null) RTAutoIndicator.defaultTagFont = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultAlarmFont
        {
            get { return RTAutoIndicator.defaultAlarmFont; }
            set { if (value != null) RTAutoIndicator.defaultAlarmFont = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TagString
        {
            get { return tagString; }
            set { tagString = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartTitle MainTitle
        {
            get { return mainTitle; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultUnitsFont
        {
            get { return RTAutoIndicator.defaultUnitsFont; }
            set { if (value != null) RTAutoIndicator.defaultUnitsFont = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle2D GraphBorder
        {
            get { return graphBorder; }
            // Only replaces the field. The coordinate system keeps the frame it cloned in the
            // constructor.
            set { graphBorder = value; }
        }
        // ResetOnDraw (bool) :     if true (default) the settings will be reinitialized on the
        // next Draw method.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ResetOnDraw
        {
            get { return resetOnDraw; }
            set { resetOnDraw = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static string DefaultFontString
        {
            get
            {
                return RTAutoIndicator.defaultFontString;
            }
            set
            {
                // Ignores null. The setter affects only fonts created from this name afterwards,
                // not the existing defaults.
                if (value != null)
                    defaultFontString = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BuildFlag
        {
            get
            {
                return buildFlag;
            }
            set
            {
                buildFlag = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTProcessVar ProcessVariable
        {
            get
            {
                return processVariable;
            }
        }

        public RTProcessVar GetProcessVariable(int index)
        {
            // Casts the entry at index. An index outside processVariableArray throws
            // ArgumentOutOfRangeException.
            return (RTProcessVar)processVariableArray[index];
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTAlarm LowAlarm
        {
            get
            {
                return lowAlarm;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTAlarm HighAlarm
        {
            get
            {
                return highAlarm;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTAlarm SetpointAlarm
        {
            get
            {
                return setpointAlarm;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList AlarmList
        {
            get
            {
                return alarmList;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int GraphFormat
        {
            get
            {
                return graphFormat;
            }
            set
            {
                graphFormat = value;
                // The subclass reacts to the new format immediately.
                FormatOptions(value);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UnitsString
        {
            get { return unitsString; }
            set { unitsString = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Font DefaultMainTitleFont
        {
            get { return RTAutoIndicator.defaultMainTitleFont; }
            set { if (value != null) RTAutoIndicator.defaultMainTitleFont = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTNumericPanelMeter NumericPanelMeter
        {
            get
            {
                return numericPanelMeter;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTAlarmPanelMeter AlarmPanelMeter
        {
            get
            {
                return alarmPanelMeter;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTStringPanelMeter UnitsPanelMeter
        {
            get
            {
                return unitsPanelMeter;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RTStringPanelMeter TagPanelMeter
        {
            get
            {
                return tagPanelMeter;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double MinIndicatorValue
        {
            get { return minIndicatorValue; }
            // Stores the value only. It feeds the coordinate system only when a constructor runs,
            // so SetScale is what changes the drawn range afterwards.
            set { minIndicatorValue = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double MaxIndicatorValue
        {
            get { return maxIndicatorValue; }
            set { maxIndicatorValue = value; }
        }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FaceplateBackground
        {
            get { return faceplateBackground; }
            set { faceplateBackground = value; }
        }

        public static Color InvertColor(Color c)
        {
            // Complements each colour channel and keeps alpha. For R = 200, ~200 is -201 as an
            // int, and the byte cast, unchecked by default, yields 55, which is 255 - 200.
            return Color.FromArgb((int)c.A, (byte)~c.R, (byte)~c.G, (byte)~c.B);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int GetChartObjType()
        {
            return chartObjType;
        }

        /// <summary>
        /// Gets or sets the chart object type of this object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ChartObjType
        {
            // Overrides the value that InitDefaults and the field initializer set. GetChartObjType
            // returns the same field.
            set { this.chartObjType = value; }
            get { return chartObjType; }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
