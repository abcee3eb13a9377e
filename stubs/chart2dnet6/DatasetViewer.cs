// Stand-in for the chart library com.ixnerel.chart2dnet6, which can't be had: written from
// the calls that this repository makes, not from the library itself.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace com.ixnerel.chart2dnet6
{
    /// <summary>
    /// A table of the values of one or more datasets, placed on a chart view at a rectangle
    /// given in normalized view coordinates (0..1, y down). The data array has one slot for the
    /// x values (time stamps) and one slot per dataset for its y values. With DatasetOrient 0
    /// the slots are the rows and each data point is a column; otherwise the slots are the
    /// columns and each data point is a row. NumRows x NumCols cells are shown, starting at
    /// StartRow/StartCol, with a header naming the slots; the scroll bars move the start.
    /// A slot whose array format is a ChartTimeLabel time format shows its values as times;
    /// the others show numbers with the slot's decimal places. With editing enabled a clicked
    /// cell can be changed; with SyncChart the change is written back to the dataset and the
    /// view redrawn. SyncTableRange is kept but not acted on: every caller sets it false.
    /// </summary>
    public class DatasetViewer : UserControl
    {
        internal ChartView chartView;
        internal Rectangle2D positionRect = new Rectangle2D(0, 0, 1, 1);
        internal ArrayList datasets = new ArrayList();
        internal DoubleArray2D dataArray = new DoubleArray2D();
        internal int datasetOrient = 0;
        internal int numRows = 1;
        internal int numCols = 1;
        internal int startRow = 0;
        internal int startCol = 0;
        internal Hashtable slotFormats = new Hashtable();
        internal Hashtable slotDecimals = new Hashtable();
        internal int defaultDecimalPos = 2;
        internal bool syncChart = false;
        internal bool syncTableRange = false;
        internal bool useStripedGridBackground = false;
        internal bool editEnabled = false;
        internal Font gridCellFont;
        internal HScrollBar hScrollBar1 = new HScrollBar();
        internal VScrollBar vScrollBar1 = new VScrollBar();
        internal TextBox editBox;
        internal int editRow = -1;
        internal int editCol = -1;

        public DatasetViewer()
        {
            gridCellFont = Font;
            hScrollBar1.Dock = DockStyle.Bottom;
            vScrollBar1.Dock = DockStyle.Right;
            hScrollBar1.LargeChange = 1;
            vScrollBar1.LargeChange = 1;
            hScrollBar1.Maximum = 0;
            vScrollBar1.Maximum = 0;
            hScrollBar1.ValueChanged += new EventHandler(ScrollBarValueChanged);
            vScrollBar1.ValueChanged += new EventHandler(ScrollBarValueChanged);
            Controls.Add(hScrollBar1);
            Controls.Add(vScrollBar1);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public void AddDataset(ChartDataset ds)
        {
            datasets.Add(ds);
            int n = datasetOrient == 0 ? dataArray.NumColumns : dataArray.NumRows;
            double[] values = new double[n];
            SimpleDataset sds = ds as SimpleDataset;
            for (int i = 0; i < n && sds != null && i < sds.NumberDatapoints; i++)
                values[i] = sds.GetYDataValue(i);
            if (datasetOrient == 0)
                dataArray.AddRow(values);
            else
                dataArray.AddColumn(values);
            Invalidate();
        }

        /// <summary>
        /// Ends a cell edit, storing the typed value when commit is true and it is a number.
        /// </summary>
        public void CloseEdit(bool commit)
        {
            if (editBox == null || !editBox.Visible)
                return;
            double v;
            if (commit && double.TryParse(editBox.Text, out v))
                StoreValue(editRow, editCol, v);
            editBox.Visible = false;
            Invalidate();
        }

        public void EnableEdit(bool b)
        {
            if (!b)
                CloseEdit(false);
            editEnabled = b;
        }

        public void InitDatasetViewer(ChartView chartvu, PhysicalCoordinates transform, Rectangle2D posrect, ChartDataset ds, int rows, int cols, int start)
        {
            InitDatasetViewer(chartvu, transform, posrect, ds, rows, cols, start, 0);
        }

        public void InitDatasetViewer(ChartView chartvu, PhysicalCoordinates transform, Rectangle2D posrect, ChartDataset ds, int rows, int cols, int start, int orient)
        {
            chartView = chartvu;
            positionRect = posrect;
            datasetOrient = orient;
            numRows = Math.Max(1, rows);
            numCols = Math.Max(1, cols);
            datasets.Clear();
            datasets.Add(ds);
            int n = ds.NumberDatapoints;
            double[] xs = new double[n];
            double[] ys = new double[n];
            SimpleDataset sds = ds as SimpleDataset;
            for (int i = 0; i < n; i++)
            {
                xs[i] = ds.GetXDataValue(i);
                ys[i] = sds != null ? sds.GetYDataValue(i) : 0.0;
            }
            dataArray = new DoubleArray2D();
            ScrollBar bar = hScrollBar1;
            if (orient == 0)
            {
                dataArray.AddRow(xs);
                dataArray.AddRow(ys);
            }
            else
            {
                dataArray.AddColumn(xs);
                dataArray.AddColumn(ys);
                bar = vScrollBar1;
            }
            bar.Maximum = Math.Max(bar.Maximum, start);
            bar.Value = start;
            startCol = hScrollBar1.Value;
            startRow = vScrollBar1.Value;
            chartvu.Resize -= new EventHandler(ChartViewResize);
            chartvu.Resize += new EventHandler(ChartViewResize);
            PlaceOnView();
        }

        /// <summary>
        /// Sets the format of slot a: a ChartTimeLabel time format shows its values as times,
        /// anything else as numbers.
        /// </summary>
        public void SetArrayFormat(int a, int b)
        {
            slotFormats[a] = b;
            Invalidate();
        }

        public void SetFormatDecimalPos(int index, int decimalpos)
        {
            slotDecimals[index] = decimalpos;
            Invalidate();
        }

        private void ChartViewResize(object sender, EventArgs e)
        {
            PlaceOnView();
        }

        private void PlaceOnView()
        {
            Size sz = chartView.ClientSize;
            Bounds = new Rectangle((int)(positionRect.X * sz.Width), (int)(positionRect.Y * sz.Height),
                (int)(positionRect.Width * sz.Width), (int)(positionRect.Height * sz.Height));
        }

        private void ScrollBarValueChanged(object sender, EventArgs e)
        {
            CloseEdit(true);
            startCol = hScrollBar1.Value;
            startRow = vScrollBar1.Value;
            Invalidate();
        }

        private double GetValue(int slot, int point)
        {
            return datasetOrient == 0 ? dataArray[slot][point] : dataArray[point][slot];
        }

        /// <summary>
        /// Stores v in the cell of the data array at (row, col); with SyncChart a dataset value
        /// is also written into the dataset's point of that time step, and the view redrawn.
        /// </summary>
        private void StoreValue(int row, int col, double v)
        {
            dataArray[row][col] = v;
            int slot = datasetOrient == 0 ? row : col;
            int point = datasetOrient == 0 ? col : row;
            if (!syncChart || slot == 0 || slot > datasets.Count)
                return;
            SimpleDataset sds = datasets[slot - 1] as SimpleDataset;
            if (sds == null)
                return;
            double x = GetValue(0, point);
            // The time row holds the first dataset's x values; another dataset's point for the
            // same step is stamped at or after it, and before the next step.
            int points = datasetOrient == 0 ? dataArray.NumColumns : dataArray.NumRows;
            double next = point + 1 < points ? GetValue(0, point + 1) : double.MaxValue;
            for (int i = 0; i < sds.NumberDatapoints; i++)
            {
                double xi = sds.GetXDataValue(i);
                if (xi >= x && xi < next)
                {
                    sds.SetDataPoint(i, xi, v);
                    if (chartView != null)
                        chartView.UpdateDraw();
                    break;
                }
            }
        }

        private string FormatCell(int slot, double v)
        {
            if (slotFormats.ContainsKey(slot) && ChartTimeLabel.IsTimeFormat((int)slotFormats[slot]))
                return ChartTimeLabel.FormatTime(ChartCalendar.MsecsToDateTime((long)v, DateTimeKind.Local), (int)slotFormats[slot]);
            int decimals = slotDecimals.ContainsKey(slot) ? (int)slotDecimals[slot] : defaultDecimalPos;
            return v.ToString("F" + Math.Max(0, decimals));
        }

        private string SlotName(int slot)
        {
            if (slot == 0)
                return "Time";
            ChartDataset ds = slot - 1 < datasets.Count ? (ChartDataset)datasets[slot - 1] : null;
            return ds != null && ds.DataName != null ? ds.DataName : "";
        }

        /// <summary>
        /// The grid: the client area less the scroll bars, its first column (DatasetOrient 0) or
        /// first row (otherwise) holding the slot names.
        /// </summary>
        private void GetGridLayout(Graphics g, out RectangleF grid, out float headerw, out float cellw, out float cellh)
        {
            grid = new RectangleF(0, 0, ClientSize.Width - vScrollBar1.Width, ClientSize.Height - hScrollBar1.Height);
            int slots = datasets.Count + 1;
            if (datasetOrient == 0)
            {
                headerw = 0;
                for (int s = 0; s < slots; s++)
                    headerw = Math.Max(headerw, g.MeasureString(SlotName(s), gridCellFont).Width + 4);
                cellw = (grid.Width - headerw) / numCols;
                cellh = grid.Height / numRows;
            }
            else
            {
                headerw = 0;
                cellw = grid.Width / numCols;
                cellh = grid.Height / (numRows + 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int points = datasetOrient == 0 ? dataArray.NumColumns : dataArray.NumRows;
            int slots = datasetOrient == 0 ? dataArray.NumRows : dataArray.NumColumns;
            // Lets the scroll bars reach every row and column.
            int hmax = datasetOrient == 0 ? points - numCols : slots - numCols;
            int vmax = datasetOrient == 0 ? slots - numRows : points - numRows;
            if (hScrollBar1.Maximum < hmax)
                hScrollBar1.Maximum = hmax;
            if (vScrollBar1.Maximum < vmax)
                vScrollBar1.Maximum = vmax;

            RectangleF grid;
            float headerw, cellw, cellh;
            GetGridLayout(g, out grid, out headerw, out cellw, out cellh);
            // A slot is a row headed on the left (DatasetOrient 0) or a column headed on top.
            bool slotrows = datasetOrient == 0;
            int firstslot = slotrows ? startRow : startCol, nslots = slotrows ? numRows : numCols;
            int firstpoint = slotrows ? startCol : startRow, npoints = slotrows ? numCols : numRows;
            Pen gridpen = ChartAttribute.GetCachedPen(Color.Gray, 1);
            Brush text = ChartAttribute.GetCachedBrush(ForeColor);
            Brush stripe = ChartAttribute.GetCachedBrush(Color.FromArgb(230, 236, 248));
            Brush header = ChartAttribute.GetCachedBrush(Color.FromArgb(215, 215, 215));
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                for (int i = 0; i < nslots && firstslot + i < slots; i++)
                {
                    int slot = firstslot + i;
                    RectangleF hr = slotrows ? new RectangleF(grid.X, grid.Y + i * cellh, headerw, cellh)
                        : new RectangleF(grid.X + i * cellw, grid.Y, cellw, cellh);
                    g.FillRectangle(header, hr);
                    g.DrawRectangle(gridpen, hr.X, hr.Y, hr.Width, hr.Height);
                    g.DrawString(SlotName(slot), gridCellFont, text, hr, sf);
                    for (int j = 0; j < npoints; j++)
                    {
                        RectangleF cr = slotrows ? new RectangleF(grid.X + headerw + j * cellw, hr.Y, cellw, cellh)
                            : new RectangleF(hr.X, grid.Y + (j + 1) * cellh, cellw, cellh);
                        if (useStripedGridBackground && (slotrows ? i : j) % 2 == 1)
                            g.FillRectangle(stripe, cr);
                        g.DrawRectangle(gridpen, cr.X, cr.Y, cr.Width, cr.Height);
                        if (firstpoint + j < points)
                            g.DrawString(FormatCell(slot, GetValue(slot, firstpoint + j)), gridCellFont, text, cr, sf);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!editEnabled)
                return;
            CloseEdit(true);
            RectangleF grid;
            float headerw, cellw, cellh;
            using (Graphics g = CreateGraphics())
                GetGridLayout(g, out grid, out headerw, out cellw, out cellh);
            int c = (int)Math.Floor((e.X - grid.X - headerw) / cellw);
            int r = (int)Math.Floor((e.Y - grid.Y) / cellh);
            if (datasetOrient != 0)
                r--;
            if (c < 0 || r < 0 || c >= numCols || r >= numRows)
                return;
            int row = startRow + r, col = startCol + c;
            if (row >= dataArray.NumRows || col >= dataArray.NumColumns)
                return;
            if (editBox == null)
            {
                editBox = new TextBox();
                editBox.KeyDown += new KeyEventHandler(EditBoxKeyDown);
                editBox.LostFocus += new EventHandler(EditBoxLostFocus);
                Controls.Add(editBox);
            }
            editRow = row;
            editCol = col;
            float top = datasetOrient == 0 ? grid.Y + r * cellh : grid.Y + (r + 1) * cellh;
            editBox.Bounds = new Rectangle((int)(grid.X + headerw + c * cellw), (int)top, (int)cellw, (int)cellh);
            editBox.Font = gridCellFont;
            editBox.Text = dataArray[row][col].ToString();
            editBox.Visible = true;
            editBox.Focus();
            editBox.SelectAll();
        }

        private void EditBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                CloseEdit(true);
            else if (e.KeyCode == Keys.Escape)
                CloseEdit(false);
        }

        private void EditBoxLostFocus(object sender, EventArgs e)
        {
            CloseEdit(true);
        }

        public bool SyncChart
        {
            get { return syncChart; }
            set { syncChart = value; }
        }

        public bool SyncTableRange
        {
            get { return syncTableRange; }
            set { syncTableRange = value; }
        }

        public bool UseStripedGridBackground
        {
            get { return useStripedGridBackground; }
            set { useStripedGridBackground = value; Invalidate(); }
        }

        public DoubleArray2D DataArray
        {
            get { return dataArray; }
        }

        public Font GridCellFont
        {
            get { return gridCellFont; }
            set { gridCellFont = value; Invalidate(); }
        }

        public HScrollBar HScrollBar1
        {
            get { return hScrollBar1; }
        }

        public int DatasetOrient
        {
            get { return datasetOrient; }
        }

        public int NumCols
        {
            get { return numCols; }
        }

        public int NumRows
        {
            get { return numRows; }
        }

        public int StartCol
        {
            get { return startCol; }
            set { startCol = value; }
        }

        public int StartRow
        {
            get { return startRow; }
            set { startRow = value; }
        }

        public VScrollBar VScrollBar1
        {
            get { return vScrollBar1; }
        }
    }
}
