using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoVio
{
    /// <summary>
    /// Represents the coordinate of a cell in the table
    /// </summary>
    public struct CellPosition
    {
        /// <summary>
        /// Initializes cell with given coordinates
        /// </summary>
        /// <param name="row">Line index</param>
        /// <param name="column">Column index</param>
        public CellPosition(int row, int column)
        {
            // The struct is a plain value pair and no range check happens here. A position outside
            // the grid only fails later, where it is turned into a linear index.
            Row = row;
            Column = column;
        }

        /// <summary>
        /// Cell row coordinate
        /// </summary>
        public int Row;

        /// <summary>
        /// Cell column coordinate
        /// </summary>
        public int Column;
    }
    /// <summary>
    /// Handler shape shared by CellSelected and CellCleared. It receives the cell coordinates and
    /// the number shown in that cell, which depends on IncrementDirection.
    /// </summary>
    public delegate void CellEventHandler(int row, int column, int value);

    /// <summary>
    /// User control that implents 2D table of value digits, and provides some events and methods
    /// </summary>
    [ToolboxBitmap(typeof(DigitTableControl), "DigitTableToolboxImage")]
    public class DigitTableControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These lower limits keep the row and column divisors above zero in the layout and
        /// hit-test arithmetic. Without them, Width / _columns or Height / _rows would throw.
        /// </summary>
        private const int MIN_ROWS = 1;
        private const int MIN_COLUMNS = 2;
        private int _rows;
        private int _columns;
        private int _minval;
        private int _step;
        private Orientation _direction;
        private Color _gridcolor;
        private Color _checkcolor;
        /// <summary>
        /// One flag per cell, stored row by row. Index = row * _columns + column, whatever the
        /// increment direction is.
        /// </summary>
        private List<bool> _cellstates;

        /// <summary>
        /// Initializes control
        /// </summary>
        public DigitTableControl()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            _rows = 1;
            _columns = 2;
            _checkcolor = Color.Lime;
            _direction = Orientation.Horizontal;
            _gridcolor = Color.Black;
            _minval = 1;
            _step = 1;
            _cellstates = new List<bool>();
            // The list must be filled before the first paint, because OnPaint indexes it directly.
            ResetCells();
        }

        #region Component Designer generated code
        /// <summary>
        /// Disposes of the components used by the control.
        /// </summary>
        /// <param name="disposing">true if unmanaged resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes component
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets line count of the table
        /// </summary>
        [Description("Specifies the row count of control")]
        [Category("Layout")]
        [DefaultValue(1)]
        public int RowCount 
        {
            get
            {
                return _rows;
            }
            set
            {
                // Values below the minimum are raised to the minimum instead of being rejected.
                // Setting 0 therefore gives one row.
                if (value < MIN_ROWS)
                    _rows = MIN_ROWS;
                else
                _rows = value;
                // Changing the shape drops every selection, and no CellCleared events are raised
                // for the lost states. ResetCells must run before UpdateSize, because UpdateSize
                // invalidates and the repaint reads the new list.
                ResetCells();
                UpdateSize();
            }
        }
        /// <summary>
        /// Gets or sets number of columns in the table
        /// </summary>
        [Description("Specifies the column count of control")]
        [Category("Layout")]
        [DefaultValue(2)]
        public int ColumnCount
        {
            get
            {
                return _columns;
            }
            set
            {
                // Values below 2 are raised to 2. Setting 1 gives two columns.
                if (value < MIN_COLUMNS)
                    _columns = MIN_COLUMNS;
                else
                _columns = value;
                // As with RowCount, the shape change clears all states without raising events.
                ResetCells();
                UpdateSize();
            }
        }
        /// <summary>
        /// Gets or sets first value of table cells
        /// </summary>
        [Description("Specifies the minimum value in table")]
        [Category("Layout")]
        [DefaultValue(1)]
        public int MinimumValue
        {
            get
            {
                return _minval;
            }
            set
            {
                // Only the displayed numbers and the values reported by events change here.
                // Selection states are kept.
                _minval = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets increment value
        /// </summary>
        [Description("Specifies the increment value")]
        [Category("Layout")]
        [DefaultValue(1)]
        public int Step
        {
            get
            {
                return _step;
            }
            set
            {
                // Any integer is accepted, including zero and negative steps. With step 0 every
                // cell shows MinimumValue.
                _step = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets increment direction
        /// </summary>
        [Description("Specifies the increment direction")]
        [Category("Layout")]
        public Orientation IncrementDirection
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets grid lines color
        /// </summary>
        [Description("Specifies the grid color")]
        [Category("Appearance")]
        public Color GridColor
        {
            get
            {
                return _gridcolor;
            }
            set
            {
                _gridcolor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets cell selected color
        /// </summary>
        [Description("Specifies the color of cell in checked state")]
        [Category("Appearance")]
        public Color CheckedColor
        {
            get
            {
                return _checkcolor;
            }
            set
            {
                _checkcolor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Returns check states of all cells
        /// </summary>
        [Description("Access to cell states")]
        public List<bool> CellStates
        {
            // This returns the live list, not a copy. Writing through it changes the drawn state
            // but raises no events and does not repaint. Its length is always RowCount *
            // ColumnCount.
            get { return _cellstates; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Selects all unselected cells
        /// </summary>
        public void CellSelect()
        {
            // Only cells that were unselected raise CellSelected, so calling this twice raises
            // nothing the second time. One full repaint follows instead of one per cell.
            for (int i = 0; i < _cellstates.Count; i++)
            {
                if (!_cellstates[i])
                {
                    _cellstates[i] = true;
                    int row = 0;
                    int column = 0;
                    int value = 0;
                    if (_direction == Orientation.Horizontal)
                    {
                        // Horizontal numbering runs along rows. With 3 columns, min 1 and step 1,
                        // index 4 is row 1, column 1, and shows 5.
                        value = _minval + _step * i;
                        row = i / _columns;
                        column = i % _columns;
                    }
                    else if (_direction == Orientation.Vertical)
                    {
                        row = i / _columns;
                        column = i % _columns;
                        // Vertical numbering runs down columns. With 2 rows and 3 columns, min 1
                        // and step 1, index 4 is row 1, column 1, and shows 1 + (1*2 + 1) = 4.
                        value = _minval + _step * (column * _rows + row);
                    }
                    if (CellSelected != null) CellSelected(row, column, value);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Indicates the cell as selected using linear cell index
        /// </summary>
        /// <param name="cell">Linear cell index for cell selection</param>
        public void CellSelect(int cell)
        {
            // A cell that is already selected is left alone, so the event fires only on a real
            // change. An index outside 0..Count-1 throws from the list.
            if (_cellstates[cell])
                return;
            int row = cell / _columns;
            int column = cell % _columns;
            int value = GetCellValue(new CellPosition(row, column));
            // The event fires before the state is stored. A handler reading CellStates at that
            // moment still sees the cell as unselected.
            if (CellSelected != null) CellSelected(row, column, value);
            _cellstates[cell] = true;
            // Only this cell's rectangle is repainted. It uses the same integer cell size as
            // OnPaint.
            Invalidate(new Rectangle(Width / _columns * column,Height / _rows * row, Width / _columns, Height / _rows));
        }
        /// <summary>
        /// Indicates the cell as selected using coordinates
        /// </summary>
        /// <param name="cell">Cell coordinate for cell selection</param>
        public void CellSelect(CellPosition cell)
        {
            // Row and column are not checked separately, so a column past the last one wraps into
            // the next row.
            CellSelect(cell.Row * _columns + cell.Column);
        }

        /// <summary>
        /// Indicates all selected cells as unselected
        /// </summary>
        public void CellClear()
        {
            // This mirrors the select-all method. Only cells that were selected raise CellCleared.
            for (int i = 0; i < _cellstates.Count; i++)
            {
                if (_cellstates[i])
                {
                    _cellstates[i] = false;
                    int row = 0;
                    int column = 0;
                    int value = 0;
                    if (_direction == Orientation.Horizontal)
                    {
                        value = _minval + _step * i;
                        row = i / _columns;
                        column = i % _columns;
                    }
                    else if (_direction == Orientation.Vertical)
                    {
                        row = i / _columns;
                        column = i % _columns;
                        value = _minval + _step * (column * _rows + row);
                    }
                    if (CellCleared != null) CellCleared(row, column, value);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Clears the cell using linear index
        /// </summary>
        /// <param name="cell">Linear cell index</param>
        public void CellClear(int cell)
        {
            if (!_cellstates[cell])
                return;
            int row = cell / _columns;
            int column = cell % _columns;
            int value = GetCellValue(new CellPosition(row, column));
            // The event fires before the state is cleared, so handlers still see the cell as
            // selected.
            if (CellCleared != null) CellCleared(row, column, value);
            _cellstates[cell] = false;
            Invalidate(new Rectangle(Width / _columns * column, Height / _rows * row, Width / _columns, Height / _rows));
        }
        /// <summary>
        /// Clears the cell using coordinates
        /// </summary>
        /// <param name="cell">Cell coordinate</param>
        public void CellClear(CellPosition cell)
        {
            // As with selecting, an out-of-range column wraps into the adjacent row.
            CellClear(cell.Row * _columns + cell.Column);
        }

        /// <summary>
        /// Gets the cell in control from screen coordinate
        /// </summary>
        /// <param name="x">Horizontal 0-based screen coordinate</param>
        /// <param name="y">Vertical 0-based screen coordinate</param>
        /// <returns>CellPosition struct that represents the cell in given point</returns>
        public CellPosition GetCellAtPoint(int x, int y)
        {
            // Decimal division keeps the fractional cell width, so a point maps to the right cell
            // even when Width does not divide evenly. A point at x == Width yields column ==
            // ColumnCount, which is outside the grid.
            int column = (int)decimal.Truncate(x/(decimal.Divide(this.Width,_columns)));
            int row = (int)decimal.Truncate(y / (decimal.Divide(this.Height, _rows)));
            return new CellPosition(row, column);
        }
        /// <summary>
        /// Gets the cell in control from screen coordinate
        /// </summary>
        /// <param name="pt">Point of screen client coordinate</param>
        /// <returns>CellPosition struct that represents the cell in given point</returns>
        public CellPosition GetCellAtPoint(Point pt)
        {
            return GetCellAtPoint(pt.X, pt.Y);
        }

        /// <summary>
        /// Gets the value of cell based on its coordinate
        /// </summary>
        /// <param name="cell">Cell coordinate</param>
        /// <returns>Value of the cell</returns>
        public int GetCellValue(CellPosition cell)
        {
            // This must match the numbering used in OnPaint and the bulk methods. Otherwise the
            // numbers reported would differ from the numbers drawn.
            if (_direction == Orientation.Horizontal)
                return _minval + _step * (cell.Row * _columns + cell.Column);
            else if (_direction == Orientation.Vertical)
                return _minval + _step * (cell.Column * _rows + cell.Row);
            return 0;
        }
        #endregion

        #region Events
        [Category("Action")]
        [Description("Occurs when cell is selected")]
        public event CellEventHandler CellSelected;

        [Category("Action")]
        [Description("Occurs when cell is cleared")]
        public event CellEventHandler CellCleared;
        #endregion

        #region Overriden members
        /// <summary>
        /// Custom painting
        /// </summary>
        /// <param name="e">PaintEventArgs instanse that conatins information about this event</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The clip rectangle is converted to a row and column range, so a partial invalidate
            // repaints only the touched cells. Ceiling includes a cell that is only partly
            // covered.
            int rowstop = (int)decimal.Truncate(e.ClipRectangle.Y/(decimal.Divide(this.Height,_rows)));
            int rowsend = (int)decimal.Ceiling((e.ClipRectangle.Y + e.ClipRectangle.Height) / (decimal.Divide(this.Height, _rows)));
            int colstop = (int)decimal.Truncate(e.ClipRectangle.X /(decimal.Divide(this.Width, _columns)));
            int colsend = (int)decimal.Ceiling((e.ClipRectangle.X+e.ClipRectangle.Width) / (decimal.Divide(this.Width, _columns)));
            for (int row = rowstop; row < rowsend; row++)
            {
                for (int col = colstop; col < colsend; col++)
                {
                    // This assumes the clip lies inside the client area. A range past the last row
                    // or column would index past the end of the list.
                    if (_cellstates[row * _columns + col])
                    {
                        e.Graphics.FillRectangle(new SolidBrush(this.CheckedColor), this.Width / _columns * col, this.Height / _rows * row, this.Width / _columns, this.Height / _rows);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.Width / _columns * col, this.Height / _rows * row, this.Width / _columns, this.Height / _rows);
                    }
                }
            }
            // Grid lines are drawn after the fills so they sit on top. They are drawn in full on
            // every paint, whatever the clip.
            Pen gridpen = new Pen(_gridcolor,1);
            for(int i = 1; i < _rows; i++)
                e.Graphics.DrawLine(gridpen, new Point(0, this.Height/_rows*i), new Point(this.Width, this.Height/_rows*i));
            for (int i = 1; i < _columns; i++)
                e.Graphics.DrawLine(gridpen, new Point(this.Width / _columns * i, 0), new Point(this.Width / _columns * i, this.Height));
            if (_direction == Orientation.Horizontal)
            {
                for (int row = rowstop; row < rowsend; row++)
                {
                    for (int col = colstop; col < colsend; col++)
                    {
                        // The Horizontal and Vertical branches must give the same values as
                        // GetCellValue.
                        int cellval = _minval + _step * (row * _columns + col);
                        DrawDigit(row, col, cellval, e.Graphics);
                    }
                }
            }
            else if (_direction == Orientation.Vertical)
            {
                for (int col = colstop; col < colsend; col++)
                {
                    for (int row = rowstop; row < rowsend; row++)
                    {
                        int cellval = _minval + _step * (col * _rows + row);
                        DrawDigit(row, col, cellval, e.Graphics);
                    }
                }
            }
            base.OnPaint(e);
        }
        /// <summary>
        /// Auto-selection of clicked cell
        /// </summary>
        /// <param name="e">MouseEventArgs instanse that contins information about this event</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // This is the same hit test as GetCellAtPoint. The click toggles the cell, raising
            // CellCleared or CellSelected once.
            int cellcol = (int)decimal.Truncate(e.X / (decimal.Divide(this.Width, _columns)));
            int cellrow = (int)decimal.Truncate(e.Y / (decimal.Divide(this.Height, _rows)));
            int cnum = cellrow * _columns + cellcol;
            int cellvalue = 0;
            if (_direction == Orientation.Horizontal)
                cellvalue = _minval + _step * (cellrow * _columns + cellcol);
            else if (_direction == Orientation.Vertical)
                cellvalue = _minval + _step * (cellcol * _rows + cellrow);
            if (_cellstates[cnum])
            {
                // Unlike CellSelect and CellClear, the state here changes before the event is
                // raised, so handlers already see the new state.
                _cellstates[cnum] = false;
                if (CellCleared != null) CellCleared(cellrow, cellcol, cellvalue);
            }
            else
            {
                _cellstates[cnum] = true;
                if (CellSelected != null) CellSelected(cellrow, cellcol, cellvalue);
            }
            Invalidate(new Rectangle(Width / _columns * cellcol, Height / _rows * cellrow, Width / _columns, Height / _rows));
            base.OnMouseClick(e);
        }
        /// <summary>
        /// Auto-arrangement of lines and columns
        /// </summary>
        /// <param name="e">EventArgs instanse that contains information about this event</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            UpdateSize();
            base.OnSizeChanged(e);
        }
        #endregion

        #region Private methods
        private void UpdateSize()
        {
            // Each dimension is snapped down to a whole multiple of the cell count. Integer
            // division happens before Round, so Round has no effect. Example: Height 100 with 3
            // rows becomes 33 * 3 = 99. Assigning Height or Width may raise OnSizeChanged again,
            // which calls this once more with values that are already aligned.
            Height = (int)decimal.Round(Height/_rows) * _rows;
            Width = (int)decimal.Round(Width/ _columns) * _columns;
            this.Invalidate();
        }
        private void ResetCells()
        {
            _cellstates.Clear();
            // Every flag starts false. The count always equals rows * columns.
            for (int i = 0; i < _rows * _columns; i++)
                _cellstates.Add(false);
        }
        private void DrawDigit(int row, int column, int cellvalue, Graphics g)
        {
            int ch = 0;
            int cw = 0;
            string textnum = cellvalue.ToString();
            // ch is the horizontal coordinate and cw the vertical one, despite their names. The
            // text is centred in the cell. Example: a cell 40 wide at column 2, with text 10 wide,
            // gives x = 80 + 20 - 5 = 95.
            ch = Width / _columns * column;
            cw = Height / _rows * row;
            ch += Width / (2 * _columns);
            cw += Height / (2 * _rows);
            Size textsize = TextRenderer.MeasureText(textnum,Font);
            ch -= textsize.Width / 2;
            cw -= textsize.Height / 2;
            g.DrawString(textnum, Font, new SolidBrush(ForeColor), ch, cw);
        }
        #endregion
    }
}
