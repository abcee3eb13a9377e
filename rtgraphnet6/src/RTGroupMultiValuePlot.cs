using System;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;
namespace com.ixnerel.rtgraphnet6
{
	/// <summary>	 
	/// Class RTGroupMultiValuePlot plots an item type specific to the RT subsystem that displays a selected GroupPlot object from the  
	/// chart 2D .NET framework. The plot is updated when the process variable(s) are updated. 
	/// <p> Settable properties for RTGroupMultiValuePlot (default in <b> bold</b>  ):</p> 
	/// <dl> 	
	///  			<dt><i><b> PlotTemplate</b></i></dt><dd>Group plot style that plots the trend history   </dd>
	///  			<dt><i><b> MarkerGroupNumber</b></i></dt><dd>Group number of the associated process variable that has a stream head marker associated with it </dd>
	///  			<dt><i><b> EndOfPlotLineMarker</b></i></dt><dd>Drawing option for ending stream head marker associated with the selected process variable.  </dd>
	///  			<dt><i><b> SweepMode</b></i></dt><dd>Enables sweep mode where x-axis is preserved as new data is stored. The indicator will wrap to the left hand side when the x-axis max scale is reached. </dd>
	/// </dl> 
	/// <p> Important public member functions (events) for RTGroupMultiValuePlot:</p>
	/// <dl> 	
	///	<dt><i><b> draw(Graphics g2)</b></i></dt><dd>Draws RTGroupMultiValuePlot to enabled Graphics Output device  </dd>
	///	<dt><i><b> calcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)</b></i></dt><dd>Determines nearest point to datapoint  </dd>
	///</dl>

	///<summary>
	///Associated Example Program: RTStockTickerSpreadsheet, RTTrendGraph 
	///Related Classes: RTMultiProcessVar, RTMultiValueIndicator, RTGroupDatasetTruncateArgs
	///</summary>
	/// <example> The following code fragment adds a rtgrouptrend to an enabled Panel object g2.
	///<code>
	///		GroupPlot rtgp = new AreaPlot();
	///		rtgp.SetDataset(0);
	///		RTMultiProcessVar rtdata = new RTMultiProcessVar(4);
	///		..........
	///		RTGroupMultiValuePlot rtgmv =  new RTGroupMultiValuePlot(lrc, rtgp, rtdata);
	///		RTChartMain.BackgroundItems.Add(rtgmv);
	///		..........
	///		g2.Dispose();
	///</code>
	/// </example>
	///
	///
	///<threadsafety static='false' instance='false'/>
	///<threadsafety static="false" instance="false"/>

	public class RTGroupMultiValuePlot : RTMultiValueIndicator
	{



		internal GroupPlot plotTemplate;
		private GroupDataset groupdataset = new GroupDataset(); // Stores group dataset, dynamically updated with each call to Draw();
		internal int endOfPlotLineMarker = 0;
		internal int markerGroupNumber = 0;	
		internal bool sweepMode=false; // If TRUE use sweep mode, x-axis stays fixed as time increases

		public RTGroupMultiValuePlot()  // default constructor
		{
			InitDefaults();
		}


		private void InitDefaults()
		{
			this.ChartObjType = 5370;
			this.ChartObjClipping = 2;
		}

		public override int ErrorCheck(int nerror)
		{
			if (nerror == ChartObj.NO_ERROR && plotTemplate == null)
				nerror = 2050;
			return base.ErrorCheck(nerror);
		}

		public void Copy(RTGroupMultiValuePlot source)
		{
			if (source != null)
			{
				base.Copy(source);
				plotTemplate = source.plotTemplate;
			}
		}


		public override System.Object Clone()
		{
			RTGroupMultiValuePlot retc = new RTGroupMultiValuePlot();
			retc.Copy(this);
			return retc;
		}


		public RTGroupMultiValuePlot(PhysicalCoordinates transform)
		{
			InitDefaults();
			SetChartObjScale(transform);
		}

		public RTGroupMultiValuePlot(PhysicalCoordinates transform, GroupPlot plottemplate, RTProcessVar[] datasource)
		{
			InitDefaults();
			SetChartObjScale(transform);
			plotTemplate = plottemplate;
			SetRTDataSource(datasource);
			plotTemplate.SetChartObjScale(transform);
		}

		public RTGroupMultiValuePlot(PhysicalCoordinates transform, GroupPlot plottemplate, RTMultiProcessVar datasource)
		{
			InitDefaults();
			SetChartObjScale(transform);
			plotTemplate = plottemplate;
			SetRTDataSource(datasource.GetProcessVarArray());
			plotTemplate.SetChartObjScale(transform);
		}

		private void UpdateGroupDataset()
		{
			GetRTProcessVar();
			groupdataset = rtDataSource.GetGroupDataset();
			plotTemplate.SetDataset(groupdataset);
		}

		private double GetMarkerXValue()
		{
			double retval = 0;
			if(groupdataset != null)
				retval = groupdataset.GetXDataValue(groupdataset.NumberDatapoints-1);
			return retval;
		}

		private double GetMarkerYValue()
		{
			double retval = 0;
			if(groupdataset != null)
				retval = groupdataset.GetYDataValue(markerGroupNumber, groupdataset.NumberDatapoints-1);
			return retval;
		}

		private GroupDataset GetTruncatedDateset(GroupDataset ds, double start, double stop)
		{
			GroupDataset gds = new GroupDataset("",ds.NumberGroups, 0);
			double tstamp;
			double[] ydataarry = new double[ds.NumberGroups];
			for (int i=0; i < ds.NumberDatapoints; i++)
			{
				tstamp = ds.GetXDataValue(i);
				for (int j=0; j < ydataarry.Length; j++)
					ydataarry[j] = ds.GetYGroupDataValue(j,i);
				if (tstamp> start)
				{
					gds.AddGroupDataPoints(tstamp, ydataarry);
					if (tstamp>stop)
						break;   
				}
			}
			return gds;
		}

		public override void Draw(Graphics g2)
		{
			if (GetChartObjEnable() != ChartObj.ENABLE)
				return;
			if (ErrorCheck(ChartObj.NO_ERROR) != ChartObj.NO_ERROR)
				return;

			PrePlot(g2);
			
			UpdateGroupDataset(); // get latest data set

			plotTemplate.Draw(g2);
			if(sweepMode)
			{
				double framespan = ChartObjScale.ScaleMaxX-ChartObjScale.ScaleMinX;
				PhysicalCoordinates savedscale = (PhysicalCoordinates)ChartObjScale.Clone();

				double timestamp = RTDataSource.TimeStamp;
				if(timestamp == 0) // if this is a multi-data source take the timestamp from a single datasource
					timestamp = RTDataSource.GetProcessVar(0).TimeStamp;
				if(timestamp == 0) // If there is no timestamp, exit
					return;
				double maxxcoord = timestamp - framespan;
				double minxcoord = savedscale.ScaleMinX;
				if (ChartObjScale.ScaleInverted(0) == true)
				{
					ChartObjScale.ScaleStartX = minxcoord;
					ChartObjScale.ScaleStopX = maxxcoord;
				}
				else
				{
					ChartObjScale.ScaleStartX = maxxcoord;
					ChartObjScale.ScaleStopX = minxcoord;
				}
				GroupDataset originaldata = plotTemplate.GetGroupDataset();
				GroupDataset trunceddata = GetTruncatedDateset(originaldata, ChartObjScale.ScaleMinX, ChartObjScale.ScaleMaxX);
				if (ChartObjScale.ScaleInverted(0) == true)
				{
					ChartObjScale.ScaleStopX = savedscale.ScaleStopX-framespan;
				}
				else
				{
					ChartObjScale.ScaleStartX = savedscale.ScaleStartX-framespan;
				}

				if(trunceddata.NumberDatapoints>1)
				{
					GroupDataset savedplottemplatedata = plotTemplate.GroupDataset;
					plotTemplate.SetDataset(trunceddata);
					plotTemplate.Draw(g2);
					plotTemplate.SetGroupDataset(savedplottemplatedata);
				}
				ChartObjScale.ScaleStartX = savedscale.ScaleStartX;
				ChartObjScale.ScaleStopX = savedscale.ScaleStopX;
			}

			if(endOfPlotLineMarker != 0)
				DrawEndOfPlotLine(g2, ThePath, GetMarkerXValue(), GetMarkerYValue(), endOfPlotLineMarker);

			Rectangle2D tr = new Rectangle2D(); // Scaled annotation strings will be drawn within this rectangle
			double areax, areay, ww, hh;

			double scw = ChartObjScale.ScaleStopX - ChartObjScale.ScaleStartX;
			double sch = ChartObjScale.ScaleStopY - ChartObjScale.ScaleStartY;

			if(BarOrient == ChartObj.VERT_DIR)
			{
				ww = scw/numChannels;
				hh = sch;
			}
			else
			{
				ww = scw;
				hh = sch/numChannels;
			}

			for(int i = 0; i < numChannels; i++)
			{
				GetCurrentProcessValue(i);

				if(BarOrient == ChartObj.VERT_DIR)
				{
					areax = ChartObjScale.ScaleStartX + i*ww;
					areay = ChartObjScale.ScaleStopY;
				}
				else
				{
					areax = ChartObjScale.ScaleStopX;
					areay = ChartObjScale.ScaleStartY + i*hh;
				}
				tr.SetFrame(areax, areay, ww, hh);
				DrawRTIndicatorStrings(g2, i, tr);
			}
		}

		public override ChartDataset GetDataset()
		{
			return groupdataset;
		}

		public override bool CalcNearestPoint(Point2D testpoint, int nmode, NearestPointData nearestpoint)
		{
			return plotTemplate.CalcNearestPoint( testpoint,  nmode,  nearestpoint);
		}

		public override bool CheckIntersection(Point2D testpoint, NearestPointData np)
		{
			return plotTemplate.CheckIntersection(testpoint,  np);
		}

		#region Accessors and Mutators
		public GroupPlot PlotTemplate
		{
			get
			{
				return plotTemplate;
			}

			set
			{
				if (value != null)
					plotTemplate = value;
			}
		}


		public int MarkerGroupNumber
		{
			get
			{
				return markerGroupNumber;
			}

			set
			{
				markerGroupNumber = value;
			}
		}

		public int EndOfPlotLineMarker
		{
			get
			{
				return endOfPlotLineMarker;
			}

			set
			{
				endOfPlotLineMarker = value;
			}
		}

		public bool SweepMode
		{
			get
			{
				return sweepMode;
			}

			set
			{
				sweepMode = value;
			}
		}
		#endregion

	}
}
