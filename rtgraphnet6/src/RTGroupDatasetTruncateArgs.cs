using System;

using com.ixnerel.chart2dnet6;
namespace com.ixnerel.rtgraphnet6
{
	/// <summary>
	/// RTGroupDatasetTruncateArgs manages the event arguments for the RTGroupDatasetTruncate event.  This is used to determine
	/// the process variable and group dataset used.	
	///<p> Settable properties for RTGroupDatasetTruncateArgs (default in <b> bold</b>  ): NONE</p>
	///
	/// <p> Important public member functions (events) for RTGroupDatasetTruncateArgs: NONE</p>
	///

	///<summary>
	///Associated Example Program: RTTrendGraph 
	///Related Classes: RTDatasetTruncateArgs, RTIndicatorStringArgs
	///</summary>
	///  
	///To cast a settable property to the subclass, use RTGroupDatasetTruncateArgs.Member, where Member is ProcessVar.
	///<example>
	///<code>
	///RTMultiProcessVar pv = args.ProcessVar;
	///</code>
	///</example>
	///<threadsafety static='false' instance='false'/>
	///<threadsafety static="false" instance="false"/>

	public class RTGroupDatasetTruncateArgs : System.EventArgs
	{
		
		internal RTMultiProcessVar processVar;
		internal TimeGroupDataset processVarGroupDataset;
		internal TimeGroupDataset discardedData;

		private void  InitDefaults()
		{
		}

		public int ErrorCheck(int nerror)
		{
			int retval = ChartObj.NO_ERROR;
			if(nerror != ChartObj.NO_ERROR)
				return retval;
			if(processVarGroupDataset == null)
			{	
				nerror = 2020;
				return retval;
			}
			if (processVar == null)
			{
				nerror = 2020;
				return retval;
			}
			if (discardedData == null)
			{
				nerror = 2020;
				return retval;
			}
			return retval;
		}

		public RTGroupDatasetTruncateArgs()
		{
		}

		public RTGroupDatasetTruncateArgs(RTMultiProcessVar pv, TimeGroupDataset currentdataset, TimeGroupDataset discardeddata)
		{
			processVarGroupDataset = currentdataset;
			processVar = pv;
			discardedData = discardeddata;
		}

		public void Copy(RTGroupDatasetTruncateArgs source)
		{
			if (source != null)
			{
				processVar = source.processVar;
				processVarGroupDataset = source.processVarGroupDataset;
				discardedData = source.discardedData;
			}
		}

		public RTMultiProcessVar ProcessVar
		{
			get
			{
				return processVar;
			}
			set
			{
				processVar = value;
			}
		}

		public TimeGroupDataset ProcessVarGroupDataset
		{
			get
			{
				return processVarGroupDataset;
			}
			set
			{
				processVarGroupDataset = value;
			}
		}

		public TimeGroupDataset DiscardedData
		{
			get
			{
				return discardedData;
			}
			set
			{
				discardedData = value;
			}
		}
	}


}
