/*
 * Draws a circular dial with up to three needles on one shared scale, all driven by one value. A
 * combo process variable passes that value to three per-needle process variables, each with its
 * own divisor and modulo. The constructor's InitDefaults creates the frame, axis, labels, panel
 * meters and process variables once, then applies FormatOptions(0), which sets the scale range and
 * divisor/modulo set for a format code. BuildChart clears the view, rebinds the needles, rescales
 * the frame by the control's height-to-width ratio and re-adds every object. Draw reruns
 * BuildChart after a resize or when buildFlag is false, and UpdateDial pushes new values into the
 * combo.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// Dial indicator whose scale, needles, axis and panel meters all use the single
    /// RTMeterCoordinates frame held in meterFrame; UpdateMeterFrames reassigns that frame to each
    /// object on every build.
    /// </summary>
    public class RTAutoDialIndicator : RTAutoIndicator
    {
        /// <summary>
        /// Combo variable that takes the value given to UpdateDial and feeds the three needle
        /// process variables; it is created in InitRTProcessVar and its item list is rebuilt by
        /// each FormatOptions call.
        /// </summary>
        private RTComboProcessVar dialComboProcessVar = null;

        /// <summary>
        /// Direction flag passed to the meter coordinates; FormatOptions resets it to false and
        /// passes a literal false to InitMeterCoordinates.
        /// </summary>
        internal bool arcDirection;
        internal RTMeterAxis meterAxis = new RTMeterAxis();
        internal RTMeterAxisLabels meterAxisLab = new RTMeterAxisLabels();
        internal double startArcAngle = 90.0;   // where the first scale begin
        internal double arcExtent = 360.0;      // the extent of the arc scale
        internal double arcRadius = 0.9;             // the radius of the arc scale
        /// <summary>
        /// Dial centre in frame units; FormatOptions overwrites it with (0, -0.1).
        /// </summary>
        internal double centerX = 0.0;
        internal double centerY = -0.0;
        /// <summary>
        /// Created in InitDefaults and reinitialised in place by FormatOptions and
        /// UpdateMeterFrames rather than replaced, so objects that already hold it keep pointing at
        /// the current geometry.
        /// </summary>
        internal RTMeterCoordinates meterFrame;
        /// <summary>
        /// Three needles bound to process variables 0, 1 and 2 by InitDial; their lengths are 0.8,
        /// 0.6 and 0.4 of the arc radius, so each can be told apart on the shared face.
        /// </summary>
        internal RTMeterNeedleIndicator meterNeedleIndicator1 = new RTMeterNeedleIndicator();
        internal RTMeterNeedleIndicator meterNeedleIndicator2 = new RTMeterNeedleIndicator();
        internal RTMeterNeedleIndicator meterNeedleIndicator3 = new RTMeterNeedleIndicator();
        /// <summary>
        /// Filled shape drawn over the plot background as the dial face; its square rect is sized
        /// to the arc radius.
        /// </summary>
        private RTGenShape dialInterior = new RTGenShape();
        /// <summary>
        /// Counts UpdateDial calls.
        /// </summary>
        private int updateCount;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first so the designer container exists; InitDefaults then
        /// builds every chart object the later methods dereference.
        /// </summary>
        public RTAutoDialIndicator()
        {
            InitializeComponent();

            this.defaultConstructor = true;
            InitDefaults();

        }

        /// <summary>
        /// Only stores the geometry and scale range; nothing is redrawn here. The values take
        /// effect when UpdateMeterFrames reinitialises the frame on the next build, but a later
        /// FormatOptions call resets the angle, extent, direction, radius and centre fields.
        /// </summary>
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
        /// <summary>
        /// The order matters: meterFrame must exist before the backgrounds, axis and dial face that
        /// reference it, InitRTProcessVar must run before numericPanelMeter is given
        /// dialComboProcessVar, and the panel meters must exist before FormatOptions(0) formats
        /// them.
        /// </summary>
        private void InitDefaults()
        {
            chartObjType = 5463;
            this.SetMinimumSize(new Size(25, 25));
            MinimumSize = new Size(25, 25);
            minIndicatorValue = 0.0;
            maxIndicatorValue = 100.0;
            // Graph border inset five percent on each side, so the frame covers 90 percent of the
            // control.
            graphBorder.SetFrame(0.05, 0.05, 0.90, 0.90);
            
            meterFrame = new RTMeterCoordinates(
                startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue,
                  arcDirection,
                  centerX, centerY, arcRadius);
            // The frame gets its own clone of the border rectangle, so later edits to graphBorder
            // reach it only when BuildChart clones it again.
            meterFrame.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
            graphBackground = new Background(meterFrame, 0, System.Drawing.Color.White);
            graphBackground.ChartObjAttributes = new ChartAttribute(System.Drawing.Color.LightBlue, 3, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.LightBlue);
            faceplateBackground = true;
            plotBackground = new Background(meterFrame, 1, System.Drawing.Color.White);
          
            // Format axis and axis labels
            meterAxis = meterFrame.GetCompatibleAxis(meterNeedleIndicator1);
            meterAxis.SetAxisTickDir(0);
            meterAxis.LineWidth = 1.0;
            meterAxis.LineColor  = System.Drawing.Color.Black;
            meterAxis.SetAxisTickSpace(0.2);
            meterAxis.SetAxisMinorTicksPerMajor(5);
            meterAxis.ShowAlarms = false;
            meterAxis.ChartObjScale = meterFrame;
            // The labels come from the axis, so they share its tick direction and spacing.
            meterAxisLab = (RTMeterAxisLabels)meterAxis.GetCompatibleAxisLabels();
            meterAxisLab.SetTextFont(defaultAxisLabelsFont);
            meterAxisLab.SetAxisLabelsDir(meterAxis.GetAxisTickDir());
            meterAxisLab.OverlapLabelMode = 0;
            meterAxisLab.AxisLabelsEnds = 4;
            // Square centred on the origin with side 2 × arcRadius; with the default radius 0.9 it
            // spans -0.9 to 0.9 on both axes.
            Rectangle2D dialRect = new Rectangle2D(-arcRadius, -arcRadius, 2.0*arcRadius, 2.0*arcRadius);
            dialInterior = new RTGenShape(meterFrame, dialRect, 0.0, 3, 1);
            // Placed one step above the plot background so the white face draws over it.
            dialInterior.ZOrder = plotBackground.ZOrder+1;
            dialInterior.ChartObjAttributes =  new ChartAttribute(System.Drawing.Color.Black, 0.0, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.White);
            InitRTProcessVar();
            numericPanelMeter = new RTNumericPanelMeter(meterFrame, dialComboProcessVar,panelMeterAttribute);
            // InitRTProcessVar has just added the three needle variables, so the panel meters bind
            // to the first one; the fallback creates an unbound variable instead.
            if (processVariableArray.Count > 0)
            {
                processVariable = (RTProcessVar)processVariableArray[0];
            }
            else
            {
                processVariable = new RTProcessVar();
            }

            alarmPanelMeter = new RTAlarmPanelMeter(meterFrame, processVariable, panelMeterAttribute);
            // The alarm panel meter is created so it can be formatted, but it stays disabled.
            alarmPanelMeter.ChartObjEnable = 0;
            tagPanelMeter = new RTStringPanelMeter(meterFrame, processVariable, tagAttribute, RTStringPanelMeter.STRING_TAG_NAME);
            unitsPanelMeter = new RTStringPanelMeter(meterFrame, processVariable, tagAttribute, RTStringPanelMeter.STRING_UNITS);
            meterNeedleIndicator1.NeedleLength = arcRadius * 0.8;
            meterNeedleIndicator1.NeedleOverhang = 0.1;
            meterNeedleIndicator2.NeedleLength = arcRadius * 0.6;
            meterNeedleIndicator2.NeedleOverhang = 0.1;
            meterNeedleIndicator3.NeedleLength = arcRadius * 0.4;
            meterNeedleIndicator3.NeedleOverhang = 0.1;
            SetDefaultPlotAttributes(meterNeedleIndicator1, System.Drawing.Color.Black);
            SetDefaultPlotAttributes(meterNeedleIndicator2, System.Drawing.Color.Black);
            SetDefaultPlotAttributes(meterNeedleIndicator3, System.Drawing.Color.Black);
            // Applies format 0, which takes the default branch of the switch in FormatOptions.
            FormatOptions(0);
        }
        /// <summary>
        /// Rescales the frame by Height / Width so the dial stays round on a non-square control.
        /// For example, at 200 wide by 100 high the ratio is 0.5, so a radius of 0.8 becomes 0.4
        /// and the first needle becomes 0.5 × 0.8 × 0.8 = 0.32.
        /// </summary>
        private void UpdateMeterFrames()
        {
            
            double ratio = (double)Height / (double)Width;
            double ratio2 = (double)Width / (double)Height;
            double panelMeterFormat = ratio;
            meterFrame.InitMeterCoordinates(
              startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue,
                  arcDirection,
                  centerX, centerY, arcRadius*panelMeterFormat);
            
            meterNeedleIndicator1.NeedleLength = panelMeterFormat * arcRadius * 0.8;
            meterNeedleIndicator1.NeedleOverhang = 0.1;
            meterNeedleIndicator2.NeedleLength = panelMeterFormat * arcRadius * 0.6;
            meterNeedleIndicator2.NeedleOverhang = 0.1;
            meterNeedleIndicator3.NeedleLength = panelMeterFormat * arcRadius * 0.4;
            meterNeedleIndicator3.NeedleOverhang = 0.1;
          // Reassigns the single frame to every drawn object, so all of them use the geometry just
          // computed.
          graphBackground.ChartObjScale = meterFrame;
          plotBackground.ChartObjScale = meterFrame;
          meterAxis.ChartObjScale = meterFrame;
          meterAxisLab.ChartObjScale = meterFrame;
          // Only the first needle is tied to the axis; the other two just share the frame.
          meterNeedleIndicator1.MeterAxis = meterAxis;
          meterNeedleIndicator1.ChartObjScale = meterFrame;
          meterNeedleIndicator2.ChartObjScale = meterFrame;
          meterNeedleIndicator3.ChartObjScale = meterFrame;
          numericPanelMeter.ChartObjScale = meterFrame;
          alarmPanelMeter.ChartObjScale = meterFrame;
          tagPanelMeter.ChartObjScale = meterFrame;
          unitsPanelMeter.ChartObjScale = meterFrame;
          // The face rect uses the unscaled arcRadius, unlike the frame and needles above.
          dialInterior.ShapeRect.SetFrame(-arcRadius, -arcRadius, arcRadius *2.0, arcRadius*2.0);
    }

        /// <summary>
        /// Creates the three needle process variables and the combo that feeds them. It adds to
        /// processVariableArray, so InitDial calls it only when that list is empty to avoid adding
        /// a second set.
        /// </summary>
        private void InitRTProcessVar()
        {

          RTProcessVar processVar1 = new RTProcessVar(tagString, new ChartAttribute(System.Drawing.Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Green));
          RTProcessVar processVar2 = new RTProcessVar(tagString, new ChartAttribute(System.Drawing.Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Green));
          RTProcessVar processVar3 = new RTProcessVar(tagString, new ChartAttribute(System.Drawing.Color.Green, 1.0, System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Color.Green));

          processVariableArray.Add(processVar1);
          processVariableArray.Add(processVar2);
          processVariableArray.Add(processVar3);

            processVar1.MinimumValue = 0.0;
            processVar1.MaximumValue = 100000.0;
            processVar1.DefaultMinimumDisplayValue = 0.0;
            processVar1.DefaultMaximumDisplayValue = 100.0;
            // The units strings of the three variables line up with the divisors 1, 100 and 1000
            // set on the combo below.
            processVar1.UnitsString = "Feet";

            processVar2.MinimumValue = 0.0;
            processVar2.MaximumValue = 100000.0;
            processVar2.DefaultMinimumDisplayValue = 0.0;
            processVar2.DefaultMaximumDisplayValue = 100.0;
            processVar2.UnitsString = "100 Ft.";

            processVar3.MinimumValue = 0.0;
            processVar3.MaximumValue = 100000.0;
            processVar3.DefaultMinimumDisplayValue = 0.0;
            processVar3.DefaultMaximumDisplayValue = 100.0;
            processVar3.UnitsString = "1000 Ft.";

            // The combo takes its display attribute from the first variable.
            dialComboProcessVar = new RTComboProcessVar("Dial", processVar1.DefaultAttribute);

            dialComboProcessVar.MinimumValue = 0.0;
            dialComboProcessVar.MaximumValue = 100000.0;
            dialComboProcessVar.DefaultMinimumDisplayValue = 0.0;
            dialComboProcessVar.DefaultMaximumDisplayValue = 100000.0;
            dialComboProcessVar.UnitsString = "Feet";
            dialComboProcessVar.AddProcessVar(processVar1);
            dialComboProcessVar.AddProcessVar(processVar2);
            dialComboProcessVar.AddProcessVar(processVar3);
            // Item indices follow the AddProcessVar order above, so item 0 is processVar1, item 1
            // processVar2 and item 2 processVar3.
            dialComboProcessVar.SetDivisorItem(0, 1.0);
            dialComboProcessVar.SetDivisorItem(1, 100.0);
            dialComboProcessVar.SetDivisorItem(2, 1000.0);
            dialComboProcessVar.SetModuloItem(0, 100.0);
            dialComboProcessVar.SetModuloItem(1, 100.0);
            dialComboProcessVar.SetModuloItem(2, 100.0);
        }
        /// <summary>
        /// Runs on every BuildChart with the current PlotAttrib fill color, so a color changed
        /// through InvertColors or PlotAttrib reaches the needles on the next build.
        /// </summary>
        private void InitDial(System.Drawing.Color colr)
        {
            if (processVariableArray.Count == 0) InitRTProcessVar();
            meterNeedleIndicator1.SetChartObjScale(meterFrame);
            // Needles take process variables by index 0 to 2, which matches the order the combo
            // lists them in formats 1 and 2.
            meterNeedleIndicator1.SetRTDataSource(GetProcessVariable(0));
            meterNeedleIndicator2.SetChartObjScale(meterFrame);
            meterNeedleIndicator2.SetRTDataSource(GetProcessVariable(1));
            meterNeedleIndicator3.SetChartObjScale(meterFrame);
            meterNeedleIndicator3.SetRTDataSource(GetProcessVariable(2));
            SetDefaultPlotAttributes(meterNeedleIndicator1, colr);
            SetDefaultPlotAttributes(meterNeedleIndicator2, colr);
            SetDefaultPlotAttributes(meterNeedleIndicator3, colr);
        }
        /// <summary>
        /// Gives the needle the same line and fill color and turns on filling and its background.
        /// </summary>
        private void SetDefaultPlotAttributes(RTMeterIndicator plot, System.Drawing.Color colr)
        {
            plot.ChartObjAttributes.PrimaryColor = colr;
            plot.ChartObjAttributes.FillColor = colr;
            plot.ChartObjAttributes.FillFlag = true;
            plot.IndicatorBackgroundEnable = true;
        }

        /// <summary>
        /// Only process variable 0 gets the new tag and units; the second and third keep their own
        /// units strings.
        /// </summary>
        public void InitStrings(String title, String units)
        {
            tagString = title;
            unitsString = units;
            GetProcessVariable(0).TagName = title;
            GetProcessVariable(0).UnitsString = units;
        }
        /// <summary>
        /// Sets panel meter layout, resets the dial geometry, then picks a scale and combo split by
        /// format code: 1 gives a 0–10 scale with divisors 1, 10 and 100, 2 gives 0–100 with
        /// divisors 1, 100 and 1000, and any other code gives 0–10 with only two variables.
        /// </summary>
        public override void FormatOptions(int format)
        {
            double lineWidth = graphBackground.ChartObjAttributes.LineWidth;
            double smallscalelength = 4.0;

            // The same Height / Width ratio that UpdateMeterFrames uses scales the radius here.
            double ratio = (double)Height / (double)Width;
            double ratio2 = (double)Width / (double)Height;
            double panelMeterFormat = ratio;
            if (meterNeedleIndicator1 != null)
            {
                // Scales the tag nudge with the needle's resize multiplier. For example, the
                // background line width 3 set in InitDefaults with a multiplier of 2 gives a
                // vertical nudge of 6.
                smallscalelength = smallscalelength * meterNeedleIndicator1.ResizeMultiplier ;
                lineWidth = lineWidth *  meterNeedleIndicator1.ResizeMultiplier;
            }

              tagPanelMeter.PanelMeterPosition = 13;
              tagPanelMeter.StringTemplate.SetXJust(1);
              tagPanelMeter.StringTemplate.SetYJust(0);

            tagPanelMeter.StringTemplate.TextBgMode = true;
            tagPanelMeter.StringTemplate.TextFont = defaultTagFont;
            tagPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            tagPanelMeter.PanelMeterNudge = new Point2D(0.0, lineWidth);
            // Units and numeric meters are placed by explicit location: units at y = -0.15 below
            // the centre and the numeric readout at y = 0.15 above it.
            unitsPanelMeter.PanelMeterPosition = 100;
            unitsPanelMeter.SetLocation(0.0, (-0.15));

            unitsPanelMeter.StringTemplate.SetXJust(1);
            unitsPanelMeter.StringTemplate.SetYJust(2);
            unitsPanelMeter.StringTemplate.TextBgMode = true;
            unitsPanelMeter.StringTemplate.TextBgMode = true;
            unitsPanelMeter.StringTemplate.TextFont = defaultUnitsFont;
            unitsPanelMeter.PanelMeterNudge = new Point2D(0.0, 0.0);
            unitsPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_NONE;
            unitsPanelMeter.Frame3DEnable = false;
            // This last assignment wins, so the units text ends up drawn without a text
            // background.
            unitsPanelMeter.StringTemplate.TextBgMode = false;


            numericPanelMeter.PanelMeterPosition = 100;
            numericPanelMeter.NumericTemplate.SetXJust(1);
            numericPanelMeter.NumericTemplate.SetYJust(0);
            numericPanelMeter.SetLocation(0.0, 0.15);
            numericPanelMeter.NumericTemplate.TextBgMode = true;
            numericPanelMeter.NumericTemplate.LineColor = System.Drawing.Color.SpringGreen;
            numericPanelMeter.NumericTemplate.TextFont = defaultDataValueFont;
            numericPanelMeter.NumericTemplate.DecimalPos = 0;
            numericPanelMeter.AlarmIndicatorColorMode = RTPlot.COLOR_INDICATOR_FILL;

          // Overwrites any geometry set through SetMeterFrame with the fixed layout: start 90,
          // full 360 extent, radius 1.0 and centre lowered by 0.1.
          startArcAngle = 90.0;
          arcExtent = 360.0;
          arcDirection = false;
          arcRadius = 1.0;
          centerX = 0.0;
          centerY = -0.1;

            // The default label is written before case 2, but C# picks the branch by value, so
            // case 2 still reaches its own block.
            switch (format)
            {
                case 1:
                    maxIndicatorValue = 10;
                    meterFrame.InitMeterCoordinates(
                    startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue,
                        false,
                        centerX, centerY, arcRadius*panelMeterFormat);
                    // The axis is recalculated while the frame uses radius 1.0 × ratio, before
                    // arcRadius drops to 0.8 below.
                    meterAxis.CalcAutoAxis();
                    meterAxis.AxisTickSpace = 0.2;
                    meterAxis.AxisMinorTicksPerMajor = 5;
                    meterAxis.ShowAlarms = false;
                    meterAxis.ChartObjScale = meterFrame;
                    numericPanelMeter.ChartObjEnable = 1;   // turn on digital panel meter
                    alarmPanelMeter.ChartObjEnable = 0;
                    arcRadius = 0.8;
                    // The combo's list is cleared before re-adding, so repeated FormatOptions
                    // calls don't stack duplicate items.
                    dialComboProcessVar.ResetProcessVarsList();
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(0));
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(1));
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(2));
                    dialComboProcessVar.SetDivisorItem(0, 1.0);
                    dialComboProcessVar.SetDivisorItem(1, 10.0);
                    dialComboProcessVar.SetDivisorItem(2, 100.0);
                    dialComboProcessVar.SetModuloItem(0, 10.0);
                    dialComboProcessVar.SetModuloItem(1, 10.0);
                    dialComboProcessVar.SetModuloItem(2, 10.0);
                    break;
                // Reached by format 0 and any code other than 1 or 2: only two variables are fed,
                // and BuildChart disables the third needle when graphFormat is 0.
                default:
                    maxIndicatorValue = 10;
                    meterFrame.InitMeterCoordinates(
                    startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue,
                        false,
                        centerX, centerY, arcRadius*panelMeterFormat);
                    meterAxis.CalcAutoAxis();
                    meterAxis.AxisTickSpace = 0.2;
                    meterAxis.AxisMinorTicksPerMajor = 5;
                    meterAxis.ShowAlarms = false;
                    meterAxis.ChartObjScale = meterFrame;
                    numericPanelMeter.ChartObjEnable = 1;
                    alarmPanelMeter.ChartObjEnable = 0;
                    arcRadius = 0.8;
                    dialComboProcessVar.ResetProcessVarsList();
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(0));
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(1));
                    dialComboProcessVar.SetDivisorItem(0, 1.0);
                    dialComboProcessVar.SetDivisorItem(1, 10.0);
                    dialComboProcessVar.SetModuloItem(0, 10.0);
                    dialComboProcessVar.SetModuloItem(1, 10.0);
                    break;
                case 2:
                    maxIndicatorValue = 100;
                    meterFrame.InitMeterCoordinates(
                    startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue,
                        false,
                        centerX, centerY, arcRadius*panelMeterFormat);
                    meterAxis.CalcAutoAxis();
                    meterAxis.AxisTickSpace = 1.0;
                    meterAxis.AxisMinorTicksPerMajor = 10;
                    meterAxis.ShowAlarms = false;
                    meterAxis.ChartObjScale = meterFrame;
                    numericPanelMeter.ChartObjEnable = 1;   // turn on digital panel meter
                    alarmPanelMeter.ChartObjEnable = 0;
                    arcRadius = 0.8;
                    dialComboProcessVar.ResetProcessVarsList();
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(0));
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(1));
                    dialComboProcessVar.AddProcessVar(GetProcessVariable(2));
                    dialComboProcessVar.SetDivisorItem(0, 1.0);
                    dialComboProcessVar.SetDivisorItem(1, 100.0);
                    dialComboProcessVar.SetDivisorItem(2, 1000.0);
                    dialComboProcessVar.SetModuloItem(0, 100.0);
                    dialComboProcessVar.SetModuloItem(1, 100.0);
                    dialComboProcessVar.SetModuloItem(2, 100.0);
                    break;
            }
            // Runs after the branch has set arcRadius to 0.8, so the final frame radius is 0.8 ×
            // ratio; for a square control that is 0.8.
            meterFrame.InitMeterCoordinates(
          startArcAngle, arcExtent, minIndicatorValue, maxIndicatorValue,
              false,
              centerX, centerY, arcRadius*panelMeterFormat);
        }

        public override void  BuildChart()
        {

            BuildChart(this);

        }
        /// <summary>
        /// Sets buildFlag only for the duration of base.PreRender and leaves it false, so a
        /// BuildChart call made outside Draw causes the next Draw to rebuild again.
        /// </summary>
        private void PreDrawGraphObjects()
        {

           this.buildFlag = true;
            base.PreRender();
            this.buildFlag = false;

        }

        /// <summary>
        /// Clearing the view's object list and the first needle's panel meter list first lets this
        /// run on every redraw without adding any object twice.
        /// </summary>
        public void BuildChart(ChartView chartVu)
        {
            double lineWidth = graphBackground.ChartObjAttributes.LineWidth;

            this.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            chartVu.ResetChartObjectList();

            meterNeedleIndicator1.ResetPanelMeterList();
            // InitDial must precede UpdateMeterFrames so the needles are bound to data before the
            // frame is pushed to them.
            InitDial(PlotAttrib.FillColor);
            UpdateMeterFrames();

                BuildBackground(chartVu);
            // build frames
                meterFrame.GraphBorderFrame = (Rectangle2D)graphBorder.Clone();
            // add display strings
            meterNeedleIndicator1.AddPanelMeter(tagPanelMeter);
            meterNeedleIndicator1.AddPanelMeter(unitsPanelMeter);
            chartVu.AddChartObject(numericPanelMeter);

            // add plots
            chartVu.AddChartObject(meterNeedleIndicator1);
            chartVu.AddChartObject(meterNeedleIndicator2);
            chartVu.AddChartObject(meterNeedleIndicator3);
            // When graphFormat is 0, the default format feeds only two variables, so the third
            // needle is hidden; any other value shows it.
            meterNeedleIndicator3.ChartObjEnable = (graphFormat == 0) ? 0 : 1;
            chartVu.AddChartObject(dialInterior);
            chartVu.AddChartObject(meterAxis);
            chartVu.AddChartObject(meterAxisLab);
            PreDrawGraphObjects();

        }
        /// <summary>
        /// Passes the value to the combo, which supplies the three needle variables; with
        /// updatedraw false the dial changes only on the next paint.
        /// </summary>
        public void UpdateDial(double value, bool updatedraw)
        {
            dialComboProcessVar.SetCurrentValue(value);
            if(updatedraw)
                UpdateDraw();
            updateCount++;

        }
        public override void Draw(System.Drawing.Graphics g)
        {

            // A size change forces a rebuild, because the frame radius and needle lengths depend
            // on the height-to-width ratio.
            if (ObjectResized(this.DisplayRectangle.Width, this.DisplayRectangle.Height))
            {
                buildFlag = false;
            }
            if (!buildFlag)
            {
                BuildChart(this);
            }
            // Set after the build, because PreDrawGraphObjects leaves the flag false; without this
            // every paint would rebuild.
            buildFlag = true;


            base.Draw(g);
        }
        /// <summary>
        /// Hidden from designer serialization, so the frame is not written into form code and is
        /// rebuilt in code instead.
        /// </summary>
        [
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
        public PhysicalCoordinates MeterFrame
        {
            get
            {
                // Exposes the same frame object the dial uses, so changes made through it affect
                // the next draw until the next InitMeterCoordinates call resets them.
                return (PhysicalCoordinates)meterFrame;

            }
        }
        [
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
        public Axis MeterAxis
        {
            get
            {
                // Returns the live axis object cast to its base type, so callers can restyle the
                // dial axis.
                return (Axis)meterAxis;

            }
        }
        [
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
        public AxisLabels MeterAxisLab
        {
            get
            {
                // Returns the live axis labels object cast to its base type.
                return (AxisLabels)meterAxisLab;

            }
        }
        [
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
]
        public RTGenShape DialInterior
        {
            get
            {
                // Returns the dial face shape itself, so fill and line changes apply directly.
                return dialInterior;
            }
        }

        // Invert colors for graph object

        public void InvertColors()
        {
            // The needle color is inverted through PlotAttrib and applied when InitDial runs on
            // the next build; the other colors change on their objects directly.
            dialInterior.FillColor = InvertColor(dialInterior.FillColor);
            meterAxis.LineColor = InvertColor(meterAxis.LineColor);
            meterAxisLab.LineColor = InvertColor(meterAxisLab.LineColor);
            graphBackground.FillColor = InvertColor(graphBackground.FillColor);
            graphBackground.LineColor = InvertColor(graphBackground.LineColor);
            PlotAttrib.FillColor = InvertColor(PlotAttrib.FillColor);
        }
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
