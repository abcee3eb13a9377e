/*
 * Builds a panel-meter indicator control: construction sets up a unit Cartesian scale, two
 * backgrounds, three alarms and four panel meters (numeric value, alarm text, tag and units) that
 * share one process variable. BuildChart clears the view's object list, points every object at the
 * current scale, adds the meters in draw order, places them according to which meters are enabled,
 * and then draws them once to a new graphics context. Draw calls BuildChart when the control has
 * been resized or the build flag is clear, sets the flag, and leaves painting to the base class.
 * New values enter through UpdatePanelMeter.
 */
using com.ixnerel.chart2dnet6;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace com.ixnerel.rtgraphnet6
{
    public class RTAutoPanelMeterIndicator : RTAutoIndicator
    {
        private System.ComponentModel.IContainer components;
        public RTAutoPanelMeterIndicator()
        {
            InitializeComponent();
            defaultConstructor = true;
            // The scale spans 0 to 1 on both axes and must exist before InitDefaults, because the
            // backgrounds and meters are built against coordinateSystem.
            coordinateSystem = new CartesianCoordinates(0, 0, 1, 1);
            ((WorkingCoordinates)coordinateSystem).GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
            InitDefaults();
        }


        public override void FormatOptions(int format)
        {
        }

        void InitDefaults()
        {
            // This reads the background that exists before this method runs; the value is replaced
            // below once the new background's line width is set.
            double bw2 = (double)graphBackground.ChartObjAttributes.LineWidth;

            chartObjType = 5466;
            this.SetMinimumSize(new Size(25, 25));
            this.MinimumSize = new Size(25, 25);
            // Main Background of graph
            graphBackground = new Background((WorkingCoordinates)coordinateSystem, 0, Color.White);
            graphBackground.ChartObjAttributes = new ChartAttribute(Color.LightBlue, 3.0, DashStyle.Solid, Color.LightBlue);
            faceplateBackground = true; // Flag to determine if background is drawn to overwrite the working coordinate workingscale.GraphBorderframe, the maximum graph area

            // Read again after the new attributes, so bw2 becomes 3.0; the alarm meter's vertical
            // nudge below becomes -3.0.
            bw2 = (double)graphBackground.ChartObjAttributes.LineWidth;
            // Plot Background of graph
            plotBackground = new Background((WorkingCoordinates)coordinateSystem, 1, Color.White);

            lowAlarm = new RTAlarm(RTAlarm.LOW_VALUE_ALARM, 20.0);
            lowAlarm.AlarmMessage = "Low Alarm";
            lowAlarm.AlarmSymbolColor = Color.Blue;
            lowAlarm.AlarmTextColor = Color.Blue;

            highAlarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 70.0);
            highAlarm.AlarmMessage = "High Alarm";
            highAlarm.AlarmSymbolColor = Color.Red;
            highAlarm.AlarmTextColor = Color.Red;

            setpointAlarm = new RTAlarm(3, 50.0);
            setpointAlarm.AlarmMessage = "";
            setpointAlarm.AlarmSymbolColor = Color.Green;
            setpointAlarm.AlarmTextColor = Color.Green;

            // The alarms are added in this order: low (20), high (70), then the one at 50.
            alarmList.Add(lowAlarm);
            alarmList.Add(highAlarm);
            alarmList.Add(setpointAlarm);

            // This must run before the meters are created, because each meter's constructor
            // receives processVariable.
            InitRTProcessVar();
            numericPanelMeter = new RTNumericPanelMeter(coordinateSystem, processVariable, panelMeterAttribute);
            numericPanelMeter.PanelMeterPosition = 20;
            numericPanelMeter.NumericTemplate.TextBgMode = true;
            numericPanelMeter.NumericTemplate.LineColor = Color.SpringGreen;
            numericPanelMeter.NumericTemplate.TextFont = RTAutoIndicator.defaultDataValueFont;
            numericPanelMeter.NumericTemplate.DecimalPos = 0;
            numericPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            numericPanelMeter.PanelMeterNudge = new Point2D(0.0, 0.0);

            alarmPanelMeter = new RTAlarmPanelMeter(coordinateSystem, processVariable, panelMeterAttribute);
            alarmPanelMeter.PanelMeterPosition = 35;
            alarmPanelMeter.AlarmTemplate.TextBgMode = true;
            alarmPanelMeter.AlarmTemplate.LineColor = Color.SpringGreen;
            alarmPanelMeter.AlarmTemplate.TextFont = RTAutoIndicator.defaultAlarmFont;
            // Position 35 is taken relative to the numeric meter rather than to the whole plot
            // area; BuildChart may later reattach it to the units meter.
            alarmPanelMeter.SetPositionReference(numericPanelMeter);
            alarmPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;
            alarmPanelMeter.PanelMeterNudge = new Point2D(0.0, -bw2);

            tagPanelMeter = new RTStringPanelMeter(coordinateSystem, processVariable, tagAttribute, RTStringPanelMeter.STRING_TAG_NAME);
            tagPanelMeter.PanelMeterPosition = 36;
            tagPanelMeter.StringTemplate.TextBgMode = true;
            tagPanelMeter.StringTemplate.TextFont = RTAutoIndicator.defaultTagFont;
            tagPanelMeter.PanelMeterNudge = new Point2D(0.0, 0.0);
            tagPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            tagPanelMeter.SetPositionReference(numericPanelMeter);
            tagPanelMeter.Frame3DEnable = true;

            unitsPanelMeter = new RTStringPanelMeter(coordinateSystem, processVariable, tagAttribute, RTStringPanelMeter.STRING_UNITS);
            unitsPanelMeter.PanelMeterPosition = 35;
            unitsPanelMeter.SetPositionReference(numericPanelMeter);
            unitsPanelMeter.StringTemplate.TextBgMode = false;
            unitsPanelMeter.StringTemplate.TextFont = RTAutoIndicator.defaultUnitsFont;
            unitsPanelMeter.PanelMeterNudge = new Point2D(0.0, 0.0);
            unitsPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            unitsPanelMeter.Frame3DEnable = false;
        } // End InitDefaults

        /// <summary>
        /// buildFlag is held true while PreRender runs, so a Draw during that time does not call
        /// BuildChart unless the control was resized. It is left false afterwards, so the next Draw
        /// rebuilds.
        /// </summary>
        internal void PreDrawGraphObjects()
        {

            buildFlag = true;
            PreRender();
            buildFlag = false;
        }

        /// <summary>
        /// BuildChart calls this first, so every background and meter shares the scale object whose
        /// GraphBorderFrame is set next.
        /// </summary>
        void UpdateCoordinateSystems()
        {
            graphBackground.ChartObjScale = coordinateSystem;
            plotBackground.ChartObjScale = coordinateSystem;

            numericPanelMeter.ChartObjScale = coordinateSystem;
            alarmPanelMeter.ChartObjScale = coordinateSystem;
            tagPanelMeter.ChartObjScale = coordinateSystem;
            unitsPanelMeter.ChartObjScale = coordinateSystem;
        }

        public void InitSimpleRTPlotObject(int plottype, Color colr)
        {
            // This creates the process variable only when none exists, so repeated calls keep the
            // existing one.
            if (processVariable == null)
                InitRTProcessVar(); // create processVariable object
        }

        public override void BuildChart()
        {
            BuildChart(this);
        }

        /// <summary>
        /// Each meter is drawn once in this order; BuildChart uses the pass to settle placement
        /// before the real paint.
        /// </summary>
        void PreDrawGraphObjects(Graphics g)
        { // have to create the graphics context to call this
            numericPanelMeter.Draw(g);
            alarmPanelMeter.Draw(g);
            tagPanelMeter.Draw(g);
            unitsPanelMeter.Draw(g);
        }

        public void BuildChart(ChartView chartVu) // called from constructor
        {

            // The list is cleared first so that repeated builds do not add the same objects twice.
            chartVu.ResetChartObjectList();
            UpdateCoordinateSystems();
            ((WorkingCoordinates)coordinateSystem).GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
            BuildBackground(chartVu);

            // The order the following in which the graph objects are added .AddChartObject
            // determines the order that the set of graph objects are drawn.
            chartVu.AddChartObject(numericPanelMeter);
            chartVu.AddChartObject(tagPanelMeter);
            chartVu.AddChartObject(unitsPanelMeter);
            chartVu.AddChartObject(alarmPanelMeter);


            // Example: with the tag disabled, units go to position 10. If units are enabled, the
            // next block sets them back to 35 anyway, so position 10 lasts only when units are
            // disabled too.
            if (tagPanelMeter.ChartObjEnable == 1)
            {
                unitsPanelMeter.PanelMeterPosition = 35;
            }
            else
            {
                unitsPanelMeter.PanelMeterPosition = 10;
            }

            // When units are shown, the alarm meter is chained to the units meter instead of the
            // numeric one, so it sits next to the units text. When units are hidden, the alarm
            // meter keeps its earlier position and reference.
            if (unitsPanelMeter.ChartObjEnable == 1)
            {
                unitsPanelMeter.PanelMeterPosition = 35;
                unitsPanelMeter.SetPositionReference(numericPanelMeter);
                alarmPanelMeter.PanelMeterPosition = 35;
                alarmPanelMeter.SetPositionReference(unitsPanelMeter);
            }

            // Calculate the ideal placement of objects.
            PreDrawGraphObjects(this.CreateGraphics());


        }  // End buildChart


        // Main chart drawing routine
        public override void Draw(Graphics g)
        {

            // A size change clears the flag, so the layout is rebuilt for the new
            // DisplayRectangle.
            if (ObjectResized(this.DisplayRectangle.Width, this.DisplayRectangle.Height))
                buildFlag = false;
            if (buildFlag == false)
            {
                BuildChart(this);
            }
            // Setting the flag here means later paints at the same size skip the rebuild until the
            // size changes or PreDrawGraphObjects clears it.
            buildFlag = true;

            base.Draw(g);
        }

        /* The method updates the data value being read and will use cause it to be 
        drawn on the next repaint request.
        */
        public void UpdatePanelMeter(double value, bool updatedraw)
        {
            // The value is handed to the shared indicator update; updatedraw is passed through
            // unchanged.
            UpdateIndicator(value, updatedraw);
        }
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not when called with
            // disposing false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion //#region Component Designer generated code
    }
}
