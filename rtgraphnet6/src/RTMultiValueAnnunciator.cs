using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
  // This class is used to create multiple alarm indicators grouped into one or more columns
  public class RTMultiValueAnnunciator : RTMultiValueIndicator
  {
    private const int CHART_RT_MULTIVALUEANNUNCIATOR = 5381;
    private int numberRows = 1;
    private int numberColumns = 1;

    // Percentage of total height of the object to make the padding around and between the cells
    private double cellRowMargin = 0.05;

    // Percentage of the total height of the object to make the padding around and between the cells
    private double cellColumnMargin = 0.05;

    private ArrayList annunCellList = new ArrayList(1);

    private bool frame3DEnable = true;

    public RTMultiValueAnnunciator()
    {
      // object constructor
      InitDefaults();
      CreateMultiValueAnnunciator();
    }

    public RTMultiValueAnnunciator(PhysicalCoordinates transform)
    {
      // object constructor
      InitDefaults();
      SetChartObjScale(transform);
      CreateMultiValueAnnunciator();
    }

    /// <summary>
    /// Automatic layout: one row, and just enough columns for every channel. With 5 channels,
    /// numberColumns ends at 5.
    /// </summary>
    public RTMultiValueAnnunciator(PhysicalCoordinates transform, RTProcessVar[] datasource, ChartAttribute attrib)
    {
      // object constructor
      InitDefaults();
      SetChartObjScale(transform);
      SetRTDataSource(datasource);

      // Override the numchannels assigned by SETDATASOURCE because attrib applies to all channels
      InitSegmentAttributes(attrib, numChannels);

      //Determine number of columns needed if all the channels are going to displayed on 1 row
      do
      {
        if ((numberRows * numberColumns) < numChannels)
          numberColumns++;
      } while ((numberRows * numberColumns) < numChannels);

      CreateMultiValueAnnunciator();
    }

    public RTMultiValueAnnunciator(PhysicalCoordinates transform, RTProcessVar[] datasource, ChartAttribute[] attribs)
    {
      // object constructor
      InitDefaults();
      SetChartObjScale(transform);
      SetRTDataSource(datasource);

      // Override the numchannels assigned by SETDATASOURCE because attrib applies to all channels
      InitSegmentAttributes(attribs, numChannels);

      //Determine number of columns needed if all the channels are going to displayed on 1 row
      do
      {
        if ((numberRows * numberColumns) < numChannels)
          numberColumns++;
      } while ((numberRows * numberColumns) < numChannels);

      CreateMultiValueAnnunciator();
    }

    /// <summary>
    /// The caller's grid is used as given. If columns times rows is less than the channel count,
    /// the extra channels get no cell and are not drawn.
    /// </summary>
    public RTMultiValueAnnunciator(PhysicalCoordinates transform, RTProcessVar[] datasource, int numcols, int numrows, ChartAttribute[] attribs)
    {
      // object constructor
      InitDefaults();
      SetChartObjScale(transform);
      SetRTDataSource(datasource);

      // Override the numchannels assigned by SETDATASOURCE because attribs may not match
      InitSegmentAttributes(attribs, numChannels);
      numberColumns = numcols;
      numberRows = numrows;
      CreateMultiValueAnnunciator();
    }

    public RTMultiValueAnnunciator(PhysicalCoordinates transform, RTMultiProcessVar datasource, int numcols, int numrows, ChartAttribute[] attribs)
    {
      // object constructor
      InitDefaults();
      SetChartObjScale(transform);
      SetRTDataSource(datasource.GetProcessVarArray());

      // Override the numchannels assigned by SETDATASOURCE because attribs may not match
      InitSegmentAttributes(attribs, numChannels);
      numberColumns = numcols;
      numberRows = numrows;
      CreateMultiValueAnnunciator();
    }

    public override int ErrorCheck(int nerror)
    {
      return base.ErrorCheck(nerror);
    }

    /// <summary>
    /// Cells draw their frames outside the graph rectangle, so clipping has to stay off.
    /// </summary>
    private void InitDefaults()
    {
      ChartObjType = CHART_RT_MULTIVALUEANNUNCIATOR;

      // This is required to get a frame, if any, drawn outside the graphing area.
      ChartObjClipping = ChartObj.CLIP_NONE;
    }

    /// <summary>
    /// The cell list is not copied. The clone's constructor builds cells when the channel count is
    /// still 0, so a clone has no cells until CreateMultiValueAnnunciator is called again.
    /// </summary>
    public void Copy(RTMultiValueAnnunciator source)
    {
      //do nothing for a null source
      if (source == null)
        return;

      base.Copy(source);

      numberRows = source.numberRows;
      numberColumns = source.numberColumns;
      cellRowMargin = source.cellRowMargin;
      cellColumnMargin = source.cellColumnMargin;
    }

    public override Object Clone()
    {
      var ref2 = new RTMultiValueAnnunciator(); ref2.Copy(this); return ref2;
    }

    /// <summary>
    /// Works in normalised 0..1 units of the object. Cell i is placed in row-major order: with 3
    /// columns, i = 4 goes to row 1, column 1. The margin is divided by the grid size, so the total
    /// padding stays about constant.
    /// </summary>
    private Rectangle2D CalcAnnunciatorRect(int i, double cellwidth, double cellheight)
    {
      double ytopleft = 0;
      int rownum = 0;
      int columnnum = 0;
      double xmargin = cellColumnMargin / numberColumns;
      double ymargin = cellRowMargin / numberRows;

      rownum = i / numberColumns;
      columnnum = i % numberColumns;

      double xtopleft = xmargin + (columnnum) * (cellwidth + xmargin);
      ytopleft = ymargin + (rownum) * (cellheight + ymargin);

      // Convert topleft from normal to Chartobject y-axis coordinates
      ytopleft = 1 - ytopleft - cellheight;

      var annunrect = new Rectangle2D(xtopleft, ytopleft, cellwidth, cellheight);

      return annunrect;
    }

    /// <summary>
    /// Assumes the cell list was built with the current grid and channel count. If NumberRows,
    /// NumberColumns or the data source change without a later CreateMultiValueAnnunciator call,
    /// indexing the list can fail.
    /// </summary>
    private void DrawRTMultiValueAnnunciator(Graphics g2, GraphicsPath path)
    {
      int nannun = Math.Min(numChannels, numberRows * numberColumns);

      double xmargin = cellColumnMargin / numberColumns;
      double ymargin = cellRowMargin / numberRows;
      var annunrect = new Rectangle2D(0, 0, 1, 1);
      // With 2 columns and a 0.05 margin, xmargin is 0.025 and each cell is 0.4625 wide: three
      // margins plus two cells add up to 1.
      double cellwidth = (1 - xmargin) / numberColumns - xmargin;
      double cellheight = (1 - ymargin) / numberRows - ymargin;

      for (int i = 0; i < nannun; i++)
      {
        annunrect = CalcAnnunciatorRect(i, cellwidth, cellheight);
        RTAnnunciator cell = (RTAnnunciator)annunCellList[i];
        cell.AnnunciatorRect = annunrect;
        // Each cell gets its own shallow copy of the list, so a cell's changes to the list do not
        // affect the others.
        cell.PanelMeterList = (ArrayList)PanelMeterList.Clone();
        cell.Frame3DEnable = Frame3DEnable;
        cell.SetResizeMultiplier(ResizeMultiplier);
        cell.Draw(g2);
      }
    }

    /// <summary>
    /// Routine which creates the attributes required to draw a multi valued alarm indicator.
    /// </summary>
    public void CreateMultiValueAnnunciator()
    {
      RTProcessVar rtpv = null;
      int nannun = Math.Min(numChannels, numberRows * numberColumns);
      double xmargin = cellColumnMargin / numberColumns;
      double ymargin = cellRowMargin / numberRows;
      double cellwidth = (1 - xmargin) / numberColumns - xmargin;
      double cellheight = (1 - ymargin) / numberRows - ymargin;

      RTAnnunciator cell;
      var annunrect = new Rectangle2D(0, 0, 1, 1);
      // The cell list is rebuilt completely, so call this again after changing the grid, margins
      // or data source.
      annunCellList.Clear();

      for (int i = 0; i < nannun; i++)
      {
        rtpv = GetRTProcessVar(i);

        annunrect = CalcAnnunciatorRect(i, cellwidth, cellheight);

        // Create the cell object using the data set, the annunciator rectangle
        // and the attribute values currently in the segment attribute array for a given channel
        cell = new RTAnnunciator(ChartObjScale, rtpv, annunrect, GetSegmentAttributes(i));
        cell.PanelMeterList = (ArrayList)PanelMeterList.Clone();
        cell.Frame3DEnable = Frame3DEnable;

        // Add the annunciator the list of annunciators used to draw a multivalued alarm indicator
        annunCellList.Add(cell);
      }
    }

    /// <summary>
    /// User overriden virtual function call which is used to draw this chart object. This function is called when using Layout's, if the ChartObjEnable flag in the chart object is turned on,
    /// and if error checking finds no errors. It can also be called directly to draw the chart object.
    /// </summary>
    /// <param name="g2">  graphics handle for the device context to draw the graph in</param>
    public override void Draw(Graphics g2)
    {
      if (GetChartObjEnable() != ChartObj.TURN_ON)
        return;

      if (ErrorCheck(ChartObj.NO_ERROR) != ChartObj.NO_ERROR)
        return;

      PrePlot(g2);

      DrawRTMultiValueAnnunciator(g2, ThePath);
    }

    /// <summary>
    /// Reports whether any cell was hit. The hit details go into nearestpoint.
    /// </summary>
    public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
    {
      bool flag = false;
      var np = nearestpoint ?? new NearestPointData();

      if (CheckIntersection(testpoint, np))
        flag = true;

      return flag;
    }

    public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
    {
      bool flag = false;

      int nvalues = Math.Min(numChannels, numberRows * numberColumns);

      for (int i = 0; i < nvalues; i++)
      {
        flag = ((RTAnnunciator)annunCellList[i]).CheckIntersection(testpoint, np);

        if (flag)
        {
          np.NearestGroupIndex = i;
          break;
        }
      }

      return flag;
    }

    // Number of rows to use to draw the channel values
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

    // Number of columns to use to draw the channel values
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

    // Percentage of total height of the object to make the padding around and between the cells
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

    // Percentage of the total height of the object to make the padding around and between the cells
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

    // Turns on/off 3D framing around the control
    public bool Frame3DEnable
    {
      get
      {
        return frame3DEnable;
      }

      set
      {
        frame3DEnable = value;
      }
    }

    public RTAnnunciator GetAnnunCell(int value)
    {
      RTAnnunciator annun = null;

      if (value >= 0 && value < annunCellList.Count)
        annun = (RTAnnunciator)annunCellList[value];

      return annun;
    }
  }
}
