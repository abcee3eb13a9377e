using System;
using System.Collections;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6;

/// <summary>
/// Process variable that passes each new value on to a list of child variables. Child i receives
/// (value / divisor[i]) % modulo[i].
/// </summary>
public class RTComboProcessVar : RTProcessVar {
	public override int ErrorCheck(int nerror) {
		int errorval;
		errorval = base.ErrorCheck(nerror);
		return errorval;
	}

	public void Copy(RTComboProcessVar source) {
        if (source == null) return;
        base.Copy((RTProcessVar)source);
        // ArrayList.Clone is shallow, so the copy shares the same child process variables with the
        // source.
        processVarsList = (ArrayList)source.processVarsList.Clone();
        moduloList = (double[])source.moduloList.Clone();
        divisorList = (double[])source.divisorList.Clone();
    }

    //  Override members of base class
    public override Object Clone() {
		RTComboProcessVar scopy = new RTComboProcessVar();
		scopy.Copy(this);
		return scopy;
	}

    //  Constructor 
    private void InitDefaults() {
		ChartObjType = 5011;
	}

	private ArrayList processVarsList = new ArrayList(4);
	/// <summary>
	/// With the defaults, a seconds count of 7384 gives 7384 / 3600 % 12 = 2.05, then 7384 / 60 %
	/// 60 = 3.07, then 7384 % 60 = 4. The results are not floored.
	/// </summary>
	private double[] moduloList = { 12, 60, 60, 1, 1, 1, 1, 1, 1, 1 };
	private double[] divisorList = { 3600, 60, 1, 1, 1, 1, 1, 1, 1, 1 };

	public RTComboProcessVar() {
		InitDefaults();
	}

	public RTComboProcessVar(String tagname, ChartAttribute defaultattribute)
		: base(tagname, defaultattribute) {
		InitDefaults();
	}

	public RTComboProcessVar(TimeSimpleDataset dataset, ChartAttribute defaultattribute)
		: base(dataset, defaultattribute) {
		InitDefaults();
	}

    //  Add a process variable to the list of process variables
    public void AddProcessVar(RTProcessVar pv) {
		processVarsList.Add(pv);
	}

	//  Remove all process variable pointers from the list.
	public void ResetProcessVarsList() {
		processVarsList.Clear();
	}

	//   return nth RTProcessVar pointer in the list (indexing starts at 0).
	public RTProcessVar GetProcessVar(int index) {
		return (RTProcessVar)processVarsList[index];
	}

	public override void SetCurrentValue(double timestamp, double pv) {
		// The lists hold ten entries, so at most ten children can be added before the indexes run
		// past the arrays. Children are updated before this variable's own value is set.
		for (int zz = 0; zz < processVarsList.Count; zz++) {
			RTProcessVar temppv = (RTProcessVar)processVarsList[zz];
			double tempval = pv / divisorList[zz];
			tempval = tempval % moduloList[zz];
			temppv.SetCurrentValue(timestamp, tempval);
		}
		/* set base class */
		base.SetCurrentValue(timestamp, pv);
	}

	public override void SetCurrentValue(double pv) {
		// Uses the current time in calendar milliseconds.
		double timestamp = ChartCalendar.GetCalendarMsecs(new ChartCalendar());
		SetCurrentValue(timestamp, pv);
	}

	public override void SetCurrentValue(ChartCalendar timestamp, double pv) {
		double msecs = ChartCalendar.GetCalendarMsecs(timestamp);
		SetCurrentValue(msecs, pv);
	}

	//  Set the time modulo array index; 
	//            1  modulofactor:  Number of items divisor has with wraparound

	public void SetModuloItem(int index, double modulofactor) {
		// An index at or beyond the list length is ignored. The factor is clamped to at least 1.
		if (index < moduloList.Length) {
			moduloList[index] = Math.Max(1, modulofactor);
		}
	}

	//  Set the time divisor array index; 
	//            1  divisor:  value the process value is divided by before the modulo is applied
	//            where item is the index that needs to be changed.
	public void SetDivisorItem(int index, double divisor) {
		if (index < divisorList.Length) {
			// Clamped to at least 1, so a zero divisor never reaches the division.
			divisorList[index] = Math.Max(1, divisor);
		}
	}

	public RTProcessVar this[int index] {
		get {
			return (RTProcessVar)processVarsList[index];
		}
	}
}
