namespace com.ixnerel.rtgraphnet6;

using com.ixnerel.chart2dnet6;
using System;

///<summary>class RTProcessVarUpdateArgs : Container for process variable update state parameters to be passed when an event handler is called.
///</summary>
///<remarks>
/// <para marktype="changed" vers="3.0" resolution="no">class RTProcessVarUpdateArgs : Container for process variable update state parameters to be passed when an event handler is called.
///</para>
///</remarks>	
public class RTProcessVarUpdateArgs : EventArgs
{
	internal RTProcessVar processVar ;
	internal TimeSimpleDataset processVarDataset ;
	internal double timeStamp;
	internal double currentValue;

    void InitDefaults()
     {
     }

	/// <summary>
	/// Checks the error state of the object. The magnitude parameter determines how throrough the checking is.
	/// </summary>
	/// <param name="nerror">An integer that determines how thorough the error checking.  If nerror = 0 then just perform some simple tests otherwise do some error checking on all elements of the class that are used in the creation
	/// of the type-specific object.</param>
	/// <returns>An integer that is equivalent to the error state of the class when tested.</returns>
    public int ErrorCheck(int nerror)
    {
        int err = 0;

        if (nerror == 0)
        {
            if (processVarDataset == null)
            {
                err = 2020;
                return (err);
            }
        
        
            if (processVar == null)
            {
                err = 2020;
                return (err);
            }
        }
        return (err);
    }
   
    /// <summary>
    /// Copies all of the relevent parameters from source into this RTProcessVarUpdateArgs.
    /// </summary>
    /// <param name="source">Source is another RTProcessVarUpdateArgs object whose values are to be copied tothis object.</param>
   public void Copy(RTProcessVarUpdateArgs source)
   {
       // A shallow copy: the process variable and the dataset are shared with source, not cloned.
       if(source != null)
       {
           this.processVar = source.processVar;
           this.processVarDataset = source.processVarDataset;
           this.timeStamp = source.timeStamp;
           this.currentValue = source.currentValue;
       }
        return;
   }

   /// <summary>
   /// Default constructor.
   /// </summary>
   public RTProcessVarUpdateArgs() : base()
   {
   }

   /// <summary>
   /// Constructor which initializes the pointers to the RTProcessVar and TimeSimpleDataset.
   /// </summary>
   /// <param name="pv">RTProcessVar pointer.</param>
   /// <param name="currentdataset">TimeSimpleDataset pointer.</param>
   /// <param name="timestamp">Timestamp of the update.</param>
   /// <param name="currentvalue">Value of the process variable.</param>
   public RTProcessVarUpdateArgs(RTProcessVar pv, TimeSimpleDataset currentdataset, double timestamp, double currentvalue) : base()
   {
       processVarDataset = currentdataset;
       processVar = pv;
       timeStamp = timestamp;
       currentValue = currentvalue;
   }

   /// <summary>
   /// Gets and sets the RTProcessVar object which has sent the update event.
   /// </summary>
   public RTProcessVar ProcessVar
   {
       get
       {
           return (processVar);
       }
       set
       {
           processVar = value;
       }
   }

   /// <summary>
    /// Gets and sets the dataset of the RTProcessVar object which has sent the update event.
   /// </summary>
   public TimeSimpleDataset ProcessVarDataset
   {
       get
       {
           return (processVarDataset);
       }
       set
       {
           processVarDataset = value;
       }
   }
    
    /// <summary>
    /// Gets and sets the timestamp as a double.
    /// </summary>
   public double TimeStamp
   {
       get
       {
           return (timeStamp);
       }
       set
       {
           timeStamp = value;
       }
   }

   /// <summary>
   /// Gets and sets the process variable value as a double.
   /// </summary>
   public double CurrentValue
   {
       get
       {
           return (currentValue);
       }
       set
       {
           currentValue = value;
       }
   }

} // end class RTProcessVarUpdateArgs: EventArgs
