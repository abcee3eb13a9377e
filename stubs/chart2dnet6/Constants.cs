// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: the named values
// that the code of this repository reads from it, each agreeing with the code that tests it.
//
// Families (values fixed by the literals of the own code):
//   coordinate-system ids: 0 device (pixels, y down), 1 physical (scale units), 2 polar
//     (x = radius in scale units, y = angle in radians), 3 normalized view (0..1, y down; the
//     footnotes at (0,1) with postype 3), 4 normalized plot area (0..1, y down).
//   enable flag: 1 drawn, 0 not drawn.  ErrorCheck 'no error': 0.
//   clipping (ChartObjClipping): 0 none, 1 plot area.  Fast clip mode: 0 off, 1 on.
//   justification (XJust/YJust, BarJust): 0 min (left/bottom), 1 center, 2 max (right/top).
//   axis ids and axis selectors: 0 x, 1 y.  Bar orientation: 0 horizontal, 1 vertical.
//   tick direction (AxisTickDir/AxisLabelsDir): 0 toward the min side (on a meter axis: inward),
//     1 across, 2 toward the max side (on a meter axis: outward).
//   Background type: 0 whole graph, 1 plot area.  Grid type: 0 at major ticks.
//   ChartTitle type: 0 header (TOP), 1 subhead (used by literal), 2 footer (BOTTOM).
//   ChartTitle position: 0 centered on the graph (view), 1 centered on the plot (CENTERX).
//   calendar field id: 13 second.

namespace com.ixnerel.chart2dnet6
{
    public partial class Axis
    {
        /// <summary>TimeAxis ctor axis id (bottom/x)</summary>
        public const int BOTTOM = 0;
        /// <summary>LinearAxis ctor axis id (left/y)</summary>
        public const int LEFT = 1;
        /// <summary>AxisTickDir value: ticks toward the min side, into the plot from an axis at the max edge</summary>
        public const int TICKINSIDE = 0;
        /// <summary>axis id x</summary>
        public const int X_AXIS = 0;
        /// <summary>axis id y</summary>
        public const int Y_AXIS = 1;
    }

    public partial class Background
    {
        /// <summary>Background type: whole graph</summary>
        public const int FULL_BORDER = 0;
        /// <summary>Background type: plot area</summary>
        public const int FULL_FRAME = 1;
    }

    public partial class ChartCalendar
    {
        /// <summary>field id second</summary>
        public const int SECOND = 13;
    }

    public partial class ChartConstants
    {
        /// <summary>3rd arg of SetLocation(x,y,postype) on a panel meter: physical coordinates, (0,0) bottom left</summary>
        public const int BOTTOM_LEFT = 1;
        /// <summary>default ZOrder for RTScrollFrame: drawn before everything else, so it rescales first</summary>
        public const int CHART_ZORDER_SCROLLFRAME = 0;
        /// <summary>ErrorCheck 'no error' (RTSingleValueIndicator)</summary>
        public const int NOERROR = 0;
        /// <summary>compared with Axis.AxisType (x axis)</summary>
        public const int X_AXIS = 0;
        /// <summary>LinearAxis ctor axis id (y)</summary>
        public const int YAXIS = 1;
        /// <summary>compared with Axis.AxisType (y axis)</summary>
        public const int Y_AXIS = 1;
    }

    public partial class ChartDataset
    {
        /// <summary>axis selector</summary>
        public const int XAXIS = 0;
    }

    public partial class ChartObj
    {
        /// <summary>SetLocation postype (absolute): physical coordinates</summary>
        public const int ABSOLUTE = 1;
        /// <summary>value assigned to AxisTickDir (ticks across the axis line)</summary>
        public const int AXISOUTSIDE = 1;
        /// <summary>value assigned to AxisTickDir (ticks toward max side)</summary>
        public const int AXIS_MAX = 2;
        /// <summary>ChartTitle ctor title position: centered on graph</summary>
        public const int CENTER_GRAPH = 0;
        /// <summary>ChartTitle ctor title type: header (top)</summary>
        public const int CHART_HEADER = 0;
        /// <summary>ChartObjType tags of the axis classes, tested by the scroll frames (100..104)</summary>
        public const int CHART_AXISRECT = 100;
        public const int CHART_AXISRECTTEXT = 101;
        public const int CHART_AXISTMDY = 102;
        public const int CHART_AXISTC = 103;
        public const int CHART_AXISWEEKDAY = 104;
        /// <summary>ChartObjClipping value: no clipping</summary>
        public const int CLIP_NONE = 0;
        /// <summary>coordinate-system id 'device (pixels)'</summary>
        public const int DEV_POS = 0;
        /// <summary>ChartObjEnable value 'not drawn' (0)</summary>
        public const int DISABLE = 0;
        /// <summary>same meaning as DISABLE</summary>
        public const int DISABLED = 0;
        /// <summary>ChartObjEnable value 'drawn' (1)</summary>
        public const int ENABLE = 1;
        /// <summary>same meaning as ENABLE (also used as ChartObjClipping value: plot area)</summary>
        public const int ENABLED = 1;
        /// <summary>SetFastClipMode argument: no fast clipping (literal 0 used elsewhere)</summary>
        public const int FASTCLIP_NONE = 0;
        /// <summary>Background ctor type: whole graph background (literal 0 elsewhere; 1 = plot area)</summary>
        public const int GRAPH_BACKGROUND = 0;
        /// <summary>Grid ctor gridtype: draw at major ticks (literal 0 used elsewhere for the same arg)</summary>
        public const int GRID_MAJOR = 0;
        /// <summary>bar orientation horizontal</summary>
        public const int HORIZ_DIR = 0;
        /// <summary>as VISIBLE, disabled</summary>
        public const int INVISIBLE = 0;
        /// <summary>text justification center (1)</summary>
        public const int JUSTIFY_CENTER = 1;
        /// <summary>text justification max (right/top) (2)</summary>
        public const int JUSTIFY_MAX = 2;
        /// <summary>text justification min (left/bottom) (0)</summary>
        public const int JUSTIFY_MIN = 0;
        /// <summary>coordinate-system id 'normalized plot area' (ChartText ctor postype)</summary>
        public const int NORM_PLOT_POS = 4;
        /// <summary>ErrorCheck result 'no error' (0)</summary>
        public const int NO_ERROR = 0;
        /// <summary>compared with GetChartObjEnable() (enabled); also ChartObjClipping 'on' (plot area)</summary>
        public const int ON = 1;
        /// <summary>coordinate-system id 'physical/world' for ConvertCoord/ConvertDimension/ConvertRect/SetLocation/ChartText ctor</summary>
        public const int PHYS_POS = 1;
        /// <summary>ChartObjClipping value: clip to plot area</summary>
        public const int PLOT_AREA_CLIPPING = 1;
        /// <summary>coordinate-system id 'polar' (x = radius in scale units, y = angle in radians)</summary>
        public const int POLAR_POS = 2;
        /// <summary>SetLocation postype (relative): normalized view coordinates, y down</summary>
        public const int RELATIVE = 3;
        /// <summary>calendar field id 'second' (ChartCalendar.Add / GetCalendarWidthValue)</summary>
        public const int SECOND = 13;
        /// <summary>compared with GetChartObjEnable() (enabled)</summary>
        public const int TURN_ON = 1;
        /// <summary>bar orientation vertical</summary>
        public const int VERT_DIR = 1;
        /// <summary>argument of PolygraphUserControl1.SetScrollFrameEnable -> becomes ChartObjEnable (enabled)</summary>
        public const int VISIBLE = 1;
        /// <summary>axis id for x (LinearAxis/TimeAxis ctor, Grid ctor)</summary>
        public const int X_AXIS = 0;
        /// <summary>axis id for y</summary>
        public const int Y_AXIS = 1;
    }

    public partial class ChartPlot
    {
        /// <summary>BarJust value center</summary>
        public const int BAR_JUST_CENTER = 1;
        /// <summary>BarJust value right (max)</summary>
        public const int BAR_JUST_RIGHT = 2;
        /// <summary>SetFastClipMode argument: clipping on</summary>
        public const int NORMAL_CLIPPING = 1;
    }

    public partial class ChartText
    {
        /// <summary>ChartTitle type bottom (footer)</summary>
        public const int BOTTOM = 2;
        /// <summary>ChartTitle position centered on the plot</summary>
        public const int CENTERX = 1;
        /// <summary>used as ChartText ctor postype (TreadmillUserControl1 copyright at (0,1), as the other screens' copyrights): normalized view</summary>
        public const int CSWIDTH = 3;
        /// <summary>disable value</summary>
        public const int DISABLE = 0;
        /// <summary>enable value</summary>
        public const int ENABLE = 1;
        /// <summary>XJust left (min)</summary>
        public const int LEFT = 0;
        /// <summary>ChartTitle type top (header, literal 0 elsewhere); as YJust the same 0 (min)</summary>
        public const int TOP = 0;
    }

    public partial class ChartTimeLabel
    {
        /// <summary>TimeFormat value: hh:mm:ss (also the literal 5 of ProcessMonitoringUserControl1's clock)</summary>
        public const int HHMMSS = 5;
        /// <summary>TimeFormat value: 12-hour time with AM/PM</summary>
        public const int HHMMSS_AMPM = 6;
        /// <summary>TimeFormat value: month/day/year date</summary>
        public const int MMDDYYYY = 7;
    }

    public partial class GraphObj
    {
        /// <summary>enable flag value (0)</summary>
        public const int DISABLE = 0;
        /// <summary>enable flag value (1)</summary>
        public const int ENABLE = 1;
        /// <summary>axis/grid id horizontal (GetCompatibleAxis, Grid ctor); bar orientation horizontal</summary>
        public const int HORIZONTAL = 0;
        /// <summary>SetFastClipMode argument: clipping on</summary>
        public const int ISCLIPPED = 1;
        /// <summary>axis/grid id vertical; bar orientation vertical</summary>
        public const int VERTICAL = 1;
    }

    public partial class Grid
    {
        /// <summary>gridaxis x</summary>
        public const int X_GRID = 0;
        /// <summary>gridaxis y</summary>
        public const int Y_GRID = 1;
    }

    public partial class LinearAxis
    {
        /// <summary>AxisTickDir value: ticks toward the max side</summary>
        public const int TICK_INSIDE = 2;
        /// <summary>AxisTickDir value: ticks toward the min side</summary>
        public const int TICK_OUTSIDE = 0;
    }

    public partial class PhysicalCoordinates
    {
        /// <summary>coordinate-system id device</summary>
        public const int DEVICE = 0;
        /// <summary>coordinate-system id world/physical</summary>
        public const int WORLD = 1;
        /// <summary>axis selector for GetStop (x)</summary>
        public const int XAXIS = 0;
        /// <summary>axis selector for GetStop (y)</summary>
        public const int YAXIS = 1;
    }

    public partial class SimpleBarPlot
    {
        /// <summary>bar justification: centered</summary>
        public const int CENTERED_BAR = 1;
    }

    public partial class WorkingCoordinates
    {
        /// <summary>axis selector for ScaleInverted (x)</summary>
        public const int X_COORDINATE = 0;
    }
}
