using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using com.ixnerel.chart2dnet6;
 

namespace com.ixnerel.rtgraphnet6
{
    /// <summary>
    /// RTProcessVarViewer - GDI.NET Control which displays data contained in class @Ref{RTProcessVar}, tabular format.
    /// </summary>
    ///
    /// <remarks>
    /// <para> The <i>RTProcessVarViewer</i> class is an interface between the <i> RTProcessVar </i> and 
    /// the screen. The class converts <i> RTProcessVar </i> data (which is contained in an instance of class @Ref{ProcessVarDataset}) to 
    /// an array of formatted string or numeric type objects, and stores them in an instance of class <i>DataArray</i>. The 
    /// @Ref{DatasetViewer.TableScroll} method is responsible for drawing string of the instance 
    /// of the <i>DataArray</i> class on the <i>DatasetViewer</i> object,  so all of the protected methods in the 
    /// @Ref{DatasetViewer}, @Ref{CellDataArray}, @Ref{CellArray}, @Ref{CellStringArray} and @Ref{CellNumberArray}classes
    /// and their super classes are applicable. The only method that can be directly called is @Ref{DatasetViewer.AdjustHScrollBarMaximum}. 
    /// To use the class simply instantiate this class and add it to a form, and
    /// load @Ref{RTProcessVar} data with the methods provided by the RTProcessVar methods.
    /// </para>
    ///
    ///
    /// <example> <b>Example: RTProcessVarViewer code </b>
    /// <para>
    /// The following statements instantiate an instance of class <i> ProcessVar</i> and an instance of
    /// class <i>RTProcessVarViewer</i>. 
    /// </para>
    /// <para>
    /// @INCLUDE:..\examplecode\PV1.iex
    /// </para>
    /// </example>
    ///
    /// <example> <b>Example: Application working with RTProcessVarViewer producing output on screen</b>
    /// <para>
    /// @IMAGE:DatasetViewer300.jpg 
    /// </para>
    /// </example>
    /// <seealso cref="RTProcessVar" />
    /// <seealso cref="DatasetViewer" />
    /// </remarks>



    public class RTProcessVarViewer : DatasetViewer
    {
        /// <summary> Variable which holds the RTProcessVar instance. </summary>

        internal RTProcessVar sourceProcessVar;


        /// <summary>
        /// Holds designer-created components, which are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal bool autoUpdateData = true;
        internal bool autoRedrawTable = true ;
        internal bool displayMostRecentData = true;

        // A list that holds the addresses to all of the instances of class "ProcessVar"
        internal ArrayList processVarList = new ArrayList();
 

        /// <summary>
        /// Constructor for RTProcessVarViewer.
        /// </summary>

        public RTProcessVarViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for RTProcessVarViewer.
        /// </summary>

        public RTProcessVarViewer(ChartView chartvu,
                           PhysicalCoordinates transform,
                           Rectangle2D posrect, 
                           RTProcessVar pv, 
                           int rows,
                           int cols,
                           int start)

        {
            // This variable sits at position 0 of processVarList, so its updates create new time
            // steps in the table.
            sourceProcessVar = pv;

            // Puts the address to the instance pv of class ProcessVar into an array.
            processVarList.Add(pv);

            // It is essential to enable data passing through Dataset events.
            pv.DatasetEnableUpdate = true;

            // Enables the auto truncation, so that the data set being drawn on the graph
            // is limit to a certain number of data point.
            // In order to limit the memory used and show a running data tail.
            pv.AutoTruncateDataset = true;


            // Inisialising RTProcessVarViewer
            InitDatasetViewer(chartvu, transform, posrect, pv.ProcessVarDataset, rows, cols, start);
            // All constructors and initialisers apply the same array format after
            // InitDatasetViewer has created the data array.
            SetArrayFormat(0, 5);

            // The handler is subscribed last, so no update can reach the table before the viewer
            // is initialised.
            pv.RTProcessVarUpdateEventHandler += new RTProcessVarUpdateDelegate(RTProcessVarUpdateEventProc);
            // The constructors attach the viewer to the chart themselves. The
            // InitRTProcessVarViewer methods do not, so their caller must add the control.
            chartvu.Controls.Add(this);

        }

        /// <summary>
        /// Constructor for RTProcessVarViewer.
        /// </summary>

        public RTProcessVarViewer(ChartView chartvu,
                           Rectangle2D posrect, 
                           RTProcessVar pv, 
                           int rows,
                           int cols,
                           int start)
        {
            sourceProcessVar = pv;

            processVarList.Add(pv);
            pv.DatasetEnableUpdate = true;
            pv.AutoTruncateDataset = true;

            // Inisialising RTProcessVarViewer
            InitDatasetViewer(chartvu, null, posrect, pv.ProcessVarDataset, rows, cols, start);
            SetArrayFormat(0, 5);

            pv.RTProcessVarUpdateEventHandler += new RTProcessVarUpdateDelegate(RTProcessVarUpdateEventProc);
            chartvu.Controls.Add(this);

        }

        /// <summary>
        /// Constructor for RTProcessVarViewer.
        /// </summary>

        public RTProcessVarViewer(ChartView chartvu, 
                           Rectangle2D posrect, 
                           RTProcessVar pv, 
                           int rows,
                           int cols,
                           int start,
                           int orient)

        {
            sourceProcessVar = pv;

            processVarList.Add(pv);
            pv.DatasetEnableUpdate = true;
            pv.AutoTruncateDataset = true;

            // Inisialising RTProcessVarViewer
            InitDatasetViewer(chartvu, null, posrect, pv.ProcessVarDataset, rows, cols, start, orient);
            SetArrayFormat(0, 5);

            pv.RTProcessVarUpdateEventHandler += new RTProcessVarUpdateDelegate(RTProcessVarUpdateEventProc);
            chartvu.Controls.Add(this);

        }

        /// <summary>
        /// Constructor for RTProcessVarViewer.
        /// </summary>

        public RTProcessVarViewer(ChartView chartvu,
                           PhysicalCoordinates transform,
                           Rectangle2D posrect, 
                           RTProcessVar pv, 
                           int rows,
                           int cols,
                           int start,
                           int orient)

        {
            sourceProcessVar = pv;

            processVarList.Add(pv);
            pv.DatasetEnableUpdate = true;
            pv.AutoTruncateDataset = true;

            // Inisialising RTProcessVarViewer
            InitDatasetViewer(chartvu, transform, posrect, pv.ProcessVarDataset, rows, cols, start, orient);
            SetArrayFormat(0, 5);

            pv.RTProcessVarUpdateEventHandler += new RTProcessVarUpdateDelegate(RTProcessVarUpdateEventProc);
            chartvu.Controls.Add(this);

        }

        /// <summary>
        ///Equivalent to constructor, but is used in cases where constructors of the class are created using 
        ///-create.? is the only way that the constr. works.
        /// </summary>

        public void InitRTProcessVarViewer(ChartView chartvu,
                           PhysicalCoordinates transform,
                           Rectangle2D posrect, 
                           RTProcessVar pv, 
                           int rows,
                           int cols,
                           int start)

        {
            sourceProcessVar = pv;

            // Puts the address to the instance pv of class ProcessVar into an array.
            processVarList.Add(pv);

            // It is essential to enable data passing through Dataset events.
            pv.DatasetEnableUpdate = true;

            // Enables the auto truncation, so that the data set being drawn on the graph
            // is limit to a certain number of data point.
            // In order to limit the memory used and show a running data tail.
            pv.AutoTruncateDataset = true;


            // Inisialising RTProcessVarViewer
            InitDatasetViewer(chartvu, transform, posrect, pv.ProcessVarDataset, rows, cols, start);
            SetArrayFormat(0, 5);

            // Unlike the constructors, this does not add the control to chartvu.Controls.
            pv.RTProcessVarUpdateEventHandler += new RTProcessVarUpdateDelegate(RTProcessVarUpdateEventProc);
        
        }

        /// <summary>
        ///Equivalent to constructor, but is used in cases where constructors of the class are created using 
        ///-create.? is the only way that the constr. works.
        /// </summary>

        public void InitRTProcessVarViewer(ChartView chartvu, 
                           PhysicalCoordinates transform,
                           Rectangle2D posrect, 
                           RTProcessVar pv, 
                           int rows,
                           int cols,
                           int start,
                           int orient)

        {
            sourceProcessVar = pv;

            processVarList.Add(pv);
            pv.DatasetEnableUpdate = true;
            pv.AutoTruncateDataset = true;

            // Inisialising RTProcessVarViewer
            InitDatasetViewer(chartvu, transform, posrect, pv.ProcessVarDataset, rows, cols, start, orient);
            SetArrayFormat(0, 5);

            pv.RTProcessVarUpdateEventHandler += new RTProcessVarUpdateDelegate(RTProcessVarUpdateEventProc);

        }


        /// <summary>
        /// Add data to the table from another RTProcessVar.
        /// </summary>

        public void AddProcessVar(RTProcessVar pv)
        {
            // sourceProcessVar always ends up as the most recently added variable, not the first
            // one.
            sourceProcessVar = pv;

            pv.DatasetEnableUpdate = true;
            pv.AutoTruncateDataset = true;
    
            // The dataset is added to the base viewer before the variable is appended to
            // processVarList. This keeps both sequences in the same order, and the update handler
            // relies on that order.
            base.AddDataset(pv.ProcessVarDataset);
        
            processVarList.Add(pv);

            pv.RTProcessVarUpdateEventHandler += new RTProcessVarUpdateDelegate(RTProcessVarUpdateEventProc);
            
        }

//--------------------------------------------------------------------------------
//--------------------------------------------------------------------------------
//          Event Procedure for RTProcessVarViewer

        /// <summary>
        /// Update the table when a new data point has been acquired. 
        /// </summary>

        private void RTProcessVarUpdateEventProc(Object sender, RTProcessVarUpdateArgs e)
        {

			// Called once for each new sample of any registered process variable. Its position in
			// processVarList picks the slot. The first variable starts a new time step, and every
			// other variable fills its own slot in that step. The layout assumes the first
			// variable's update for a time step arrives before the others'.
			RTProcessVar pv = e.ProcessVar;
			double newtimespot = e.TimeStamp;
			double newData = e.CurrentValue;


            // A pending cell edit is closed before the array changes shape, so the edit is not
            // applied to a shifted cell.
            CloseEdit(true); // in case edit is currently active

            // Orientation 0 lays each time step out as a column. Any other orientation lays it out
            // as a row, and the two branches mirror each other.
            if(DatasetOrient == 0)
            {
                // The column spans every row. Slots for the other variables stay 0 until their own
                // updates overwrite them.
                double[] newrow = new double[DataArray.NumRows];


               // If autoupdate is on then add the new data in the table
                if(autoUpdateData)
                {               
                    // The list order matches the order in which datasets were handed to the base
                    // viewer, so this index lines up with the table slots.
                    int index = processVarList.IndexOf(pv);
                
                    if(index == 0)
                    {
                        newrow[0] = newtimespot;
                        newrow[1] = newData;

                        DataArray.AddColumn(newrow);
                    }
                    else
                    {
                        // Slot 0 holds the time stamp, so list position n maps to slot n+1. For
                        // example, the second variable (index 1) writes slot 2.
                        index++;
                        // Later variables write into the most recently added column. That column
                        // was created by the first variable's update for the same time step.
                        int lastindex = DataArray.NumColumns-1;
                        DataArray[index][lastindex] = newData;
                    }
                
                    // Set the current view to the end
                    if(displayMostRecentData == true)
                    {                     
                        // The view is scrolled so the newest columns fill the window. For example,
                        // 120 columns with 10 visible gives StartCol 110. With fewer columns than
                        // fit, Math.Max keeps it at 0.
                        StartCol = Math.Max(0, (DataArray.NumColumns - NumCols));
                    
                        // Maximum is raised before Value is set, because a Windows Forms ScrollBar
                        // throws ArgumentOutOfRangeException when Value exceeds Maximum.
                        if (HScrollBar1.Maximum < StartCol)
                        {            
                            HScrollBar1.Maximum = StartCol;
                        }
                               
                    
                        HScrollBar1.Value = StartCol;
                    }


                    // Call Invalidate to repaint the form
                    if(autoRedrawTable == true)
                        Invalidate();
                }
            }
            else
            {
                // The row spans every column. Slots for the other variables stay 0 until their own
                // updates overwrite them.
                double[] newcol = new double[DataArray.NumColumns];


               // If autoupdate is on then add the new data in the table
                if(autoUpdateData)
                {               
                    int index = processVarList.IndexOf(pv);
                
                    if(index == 0)
                    {
                        newcol[0] = newtimespot;
                        newcol[1] = newData;

                        DataArray.AddRow(newcol);
                    }
                    else
                    {
                        index++;
                        // The value goes into the last row, which the first variable added for
                        // this time step.
                        int lastindex = DataArray.NumRows-1;
                        DataArray[lastindex][index] = newData;
                    }
                
                    // Set the current view to the end
                    if(displayMostRecentData == true)
                    {                     
                        // This is the row-oriented twin of the column case. For example, 500 rows
                        // with 20 visible gives StartRow 480, and it never goes below 0.
                        StartRow = Math.Max(0, (DataArray.NumRows - NumRows));
                    
                        // VScrollBar1.Maximum must be raised before VScrollBar1.Value is assigned,
                        // or the assignment throws.
                        if (VScrollBar1.Maximum < StartRow)
                        {            
                            VScrollBar1.Maximum = StartRow;
                        }
                                                  
                    
                        VScrollBar1.Value = StartRow;
                    }


                    // Call Invalidate to repaint the form
                    if(autoRedrawTable == true)
                        Invalidate();
                }
            }


       
        } // End of RTProcessVarUpdateEventProc
//--------------------------------------------------------------------------------
//      End of Event Procedure for RTProcessVarViewer
//--------------------------------------------------------------------------------
//--------------------------------------------------------------------------------

        /// <summary>
        /// If autoUpdateData is true, then the new data of a process variable is added
        /// to the view during a ProcessVarUpdate event. If
        /// autoUpdateData is false, you must manually update the data to the view before
        /// the view can be updated. If autoUpdateData is true, the default value, then the
        /// view will be automatically updated during a ProcessVarUpdate event.
        /// </summary>

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool AutoUpdateData
        {
            get { return autoUpdateData; }
            set  { autoUpdateData = value; }
        }

        /// <summary>
        /// If autoUpdateData and AutoRedrawTable are true, then redraw the table
        /// during a ProcessVar update event. If AutoUpdateData is true and 
        /// AutoRedrawTable is false, the updated ProcessVarData will not be redrawn in
        /// reaction of the ProcessVar update event.
        /// </summary>

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool AutoRedrawTable
        {
            get { return autoRedrawTable; }
            set { autoRedrawTable = value; }
        }

        /// <summary>
        /// If displayMostRecentData is true, then after new data has been added to
        /// the view then automatically updates the scrollbars of the view so that the
        /// most recently added data can be seen. 
        /// </summary>

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool DisplayMostRecentData
        {
            get { return displayMostRecentData; }
            set { displayMostRecentData = value; }
        }

 

      
        /// <summary> Clean up any resources being used. </summary>

        protected override void Dispose( bool disposing )
        {
            // Only managed components are released here, and only on an explicit Dispose. The base
            // class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);


        }

        /// <summary> Required method for Designer support.</summary>

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;



        }
 
    }
} // End of namespace com.ixnerel.rtgraphnet6
