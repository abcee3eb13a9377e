/*
 * Carries three references for an event: a process variable, its current time dataset and a
 * dataset of discarded data, with properties to read or replace each one.
 */
using System;
using System.Drawing.Printing;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    public class RTDatasetTruncateArgs : System.EventArgs
	{
	internal RTProcessVar processVar;
	internal TimeSimpleDataset processVarDataset;
	internal TimeSimpleDataset discardedData;
	private void InitDefaults()
		{
		}
	/// <summary>
	/// When nerror is 0, checks processVarDataset, processVar and discardedData for null in that
	/// order, stopping at the first null one.
	/// </summary>
	public int ErrorCheck(int nerror)
		{
		int retval = 0;
		
		if(nerror == 0)
			{
			if(processVarDataset == null)
				{
				nerror =  2020;
				return(retval);
				}
			if(processVar == null)
				{
				nerror =  2020;
				return(retval);
				}
			if(discardedData == null)
				{
				nerror =  2020;
				}
			}
		return(retval);
			}
	/// <summary>
	/// A null source leaves this object unchanged; otherwise all three fields are assigned from
	/// source.
	/// </summary>
	public void Copy(RTDatasetTruncateArgs source)
		{
		if (source != null)
			{
			this.processVar = source.processVar;
			this.processVarDataset = source.processVarDataset;
			this.discardedData = source.discardedData;
			}
		}
	public RTDatasetTruncateArgs()
		{ 
		}
	public RTDatasetTruncateArgs(RTProcessVar pv, TimeSimpleDataset currentdataset, TimeSimpleDataset discardeddata)
		{
		processVarDataset = currentdataset;
		processVar = pv;
		discardedData = discardeddata;
		
		}
	public RTProcessVar ProcessVar
		{
		set{processVar = value;}
		get{return processVar;}
		}
	public TimeSimpleDataset ProcessVarDataset
		{
		set{processVarDataset = value;}
		get{return processVarDataset;}
		}
	public TimeSimpleDataset DiscardedData
		{
		set{discardedData = value;}
		get{return discardedData;}
		}
	}
}
