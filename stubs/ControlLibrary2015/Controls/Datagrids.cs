// Stand-in for the maker's ControlLibrary2015 library, written from the program's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ControlLibrary2015.Buttons;
using ControlLibrary2015.Datagrids.Classes;

namespace ControlLibrary2015.Datagrids
{
    /// <summary>
    /// How a row asked for through RequestCustomColor is drawn. The stand-in applies the colors
    /// that the handler set in either mode.
    /// </summary>
    public enum DrawingMode
    {
        /// <summary>The default, which the program never sets.</summary>
        Default,
        DrawColor
    }

    /// <summary>
    /// Where the grid's settings button sits next to the scroll bar's own buttons.
    /// </summary>
    public enum ScrollBarButtonAlignment
    {
        /// <summary>After the scroll bar's buttons: the default.</summary>
        AFTER_BUTTONS,
        BEFORE_BUTTONS
    }

    public delegate void CustomColorEventHandler(CustomColorEventArgs e);

    /// <summary>
    /// Asks the program for the colors of one row. Colors left empty keep the grid's own.
    /// </summary>
    public class CustomColorEventArgs : EventArgs
    {
        public CustomColorEventArgs(object data)
        {
            Data = data;
        }

        /// <summary>The row's DataBoundItem.</summary>
        public object Data { get; }

        public DrawingMode DrawMode { get; set; }

        /// <summary>The row's back color.</summary>
        public Color DrawColor { get; set; }

        /// <summary>The row's back color while it is selected.</summary>
        public Color SelectionColor { get; set; }

        /// <summary>The back color of the current cell while its row is selected.</summary>
        public Color CurrentCellSelectionColor { get; set; }

        public Color ForeColor { get; set; }

        public Color SelectionForeColor { get; set; }
    }

    /// <summary>
    /// The maker's grid: a DataGridView without the new-row line and without deleting rows by
    /// key, selecting full rows, which asks the program for each row's colors while painting
    /// (RequestCustomColor) and can keep a scroll bar helper column.
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        private Color currentCellSelectionColor;

        public DataGridViewEx()
        {
            AllowUserToAddRows = false;
            AutoGenerateColumns = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Settings = new DataGridViewExSettings();
        }

        /// <summary>Raised for each row with a bound item, just before the row is painted.</summary>
        public event CustomColorEventHandler RequestCustomColor;

        /// <summary>
        /// When true, the grid makes its last row current each time its data binding completes.
        /// It is true unless the designer turned it off.
        /// </summary>
        public bool AllwaysPositionOnLastRow { get; set; } = true;

        /// <summary>
        /// When true, ShowHideScrollBarHelperColumn shows the grid's DataGridViewScrollBarHelperColumn
        /// while the rows fit without a vertical scroll bar, so the columns keep their widths.
        /// </summary>
        public bool UseScrollBarHelperColumn { get; set; }

        public SortExtender SortExtender { get; set; }

        public DataGridViewExSettings Settings { get; }

        /// <summary>The grid's RowTemplate, which the designer reaches under this name.</summary>
        public DataGridViewRow RowTemplateEx
        {
            get { return RowTemplate; }
        }

        /// <summary>The grid's ColumnHeadersDefaultCellStyle, which the designer reaches under this name.</summary>
        public DataGridViewCellStyle ColumnHeadersDefaultCellStyleEx
        {
            get { return ColumnHeadersDefaultCellStyle; }
        }

        /// <summary>
        /// Shows the scroll bar helper columns while the rows fit without a vertical scroll bar
        /// and hides them while they do not. Does nothing unless UseScrollBarHelperColumn is true.
        /// </summary>
        public void ShowHideScrollBarHelperColumn()
        {
            if (!UseScrollBarHelperColumn)
                return;
            bool showHelperColumn = !RowsNeedVerticalScrollBar();
            foreach (DataGridViewColumn column in Columns)
            {
                if (column is DataGridViewScrollBarHelperColumn && column.Visible != showHelperColumn)
                    column.Visible = showHelperColumn;
            }
        }

        /// <summary>
        /// Writes the visible rows to an .xlsx file (ClosedXML): the header row, then one row per
        /// grid row. The columns are those bound to a name in Settings.ExportSettings.ExportColumns
        /// (all bound columns while that list is empty), in display order, less the names in
        /// HiddenColumns.
        /// </summary>
        public void ExportToExcel(string fileName)
        {
            DataGridViewExExportSettings export = Settings.ExportSettings;
            List<DataGridViewColumn> columns = Columns.Cast<DataGridViewColumn>()
                .Where(column => column.DataPropertyName != "" && (export.ExportColumns.Count == 0 || export.ExportColumns.Contains(column.DataPropertyName)) && !export.HiddenColumns.Contains(column.DataPropertyName))
                .OrderBy(column => column.DisplayIndex).ToList();
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("Export");
                for (int c = 0; c < columns.Count; c++)
                    sheet.Cell(1, c + 1).Value = columns[c].HeaderText != "" ? columns[c].HeaderText : columns[c].DataPropertyName;
                int r = 1;
                foreach (DataGridViewRow row in Rows.Cast<DataGridViewRow>().Where(row => row.Visible))
                {
                    r++;
                    for (int c = 0; c < columns.Count; c++)
                        sheet.Cell(r, c + 1).Value = XLCellValue.FromObject(row.Cells[columns[c].Index].Value);
                }
                workbook.SaveAs(fileName);
            }
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if (RequestCustomColor != null && e.RowIndex >= 0 && e.RowIndex < Rows.Count)
                ApplyCustomColors(Rows[e.RowIndex]);
            base.OnRowPrePaint(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (!currentCellSelectionColor.IsEmpty
                && e.RowIndex == CurrentCellAddress.Y
                && e.ColumnIndex == CurrentCellAddress.X)
            {
                e.CellStyle.SelectionBackColor = currentCellSelectionColor;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            // The move is posted, because changing the current cell while the binding is still
            // being processed is not allowed.
            if (AllwaysPositionOnLastRow && IsHandleCreated && Rows.Count > 0)
                BeginInvoke(new Action(PositionOnLastRow));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Settings.GridSettings.SettingsButton.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Asks the program for the row's colors and puts them in the row's style. A style
        /// property is only assigned when it changes, because each change repaints the row.
        /// </summary>
        private void ApplyCustomColors(DataGridViewRow row)
        {
            if (row.DataBoundItem == null)
                return;
            CustomColorEventArgs colors = new CustomColorEventArgs(row.DataBoundItem);
            RequestCustomColor(colors);

            DataGridViewCellStyle style = row.DefaultCellStyle;
            if (style.BackColor != colors.DrawColor)
                style.BackColor = colors.DrawColor;
            if (style.SelectionBackColor != colors.SelectionColor)
                style.SelectionBackColor = colors.SelectionColor;
            if (style.ForeColor != colors.ForeColor)
                style.ForeColor = colors.ForeColor;
            if (style.SelectionForeColor != colors.SelectionForeColor)
                style.SelectionForeColor = colors.SelectionForeColor;

            if (row.Index == CurrentCellAddress.Y)
                currentCellSelectionColor = colors.CurrentCellSelectionColor;
        }

        /// <summary>
        /// Works out from the heights of the rows whether they need the vertical scroll bar.
        /// The scroll bar itself is not asked, because it is only updated at the next layout,
        /// after the program has changed the rows.
        /// </summary>
        private bool RowsNeedVerticalScrollBar()
        {
            if (ScrollBars != ScrollBars.Vertical && ScrollBars != ScrollBars.Both)
                return false;
            int contentHeight = Rows.GetRowsHeight(DataGridViewElementStates.Visible);
            if (ColumnHeadersVisible)
                contentHeight += ColumnHeadersHeight;
            int availableHeight = ClientSize.Height;
            if (BorderStyle != BorderStyle.None)
                availableHeight -= 2;
            if (HorizontalScrollBar.Visible)
                availableHeight -= HorizontalScrollBar.Height;
            return contentHeight > availableHeight;
        }

        private void PositionOnLastRow()
        {
            if (IsDisposed || Rows.Count == 0)
                return;
            // The first visible column is looked up by hand: Mono's Columns.GetFirstColumn
            // returns null here.
            DataGridViewColumn firstColumn = null;
            foreach (DataGridViewColumn column in Columns)
            {
                if (column.Visible && (firstColumn == null || column.DisplayIndex < firstColumn.DisplayIndex))
                    firstColumn = column;
            }
            if (firstColumn == null)
                return;
            CurrentCell = Rows[Rows.Count - 1].Cells[firstColumn.Index];
        }
    }

    /// <summary>
    /// The settings of a DataGridViewEx: what an export writes and how the grid is set up.
    /// </summary>
    public class DataGridViewExSettings
    {
        public DataGridViewExExportSettings ExportSettings { get; } = new DataGridViewExExportSettings();

        public DataGridViewExGridSettings GridSettings { get; } = new DataGridViewExGridSettings();
    }

    /// <summary>
    /// The columns (data property names) an export writes, and those it leaves out.
    /// </summary>
    public class DataGridViewExExportSettings
    {
        public List<string> ExportColumns { get; } = new List<string>();

        public List<string> HiddenColumns { get; } = new List<string>();
    }

    /// <summary>
    /// The grid's own settings: the columns (by name) the user may not hide, and the settings
    /// button. The stand-in keeps them only; the settings button is not shown.
    /// </summary>
    public class DataGridViewExGridSettings
    {
        public List<string> LockedColumns { get; } = new List<string>();

        public DataGridViewExSettingsButton SettingsButton { get; } = new DataGridViewExSettingsButton();
    }

    /// <summary>
    /// The grid's settings button, a VistaButton placed next to the scroll bar's buttons.
    /// </summary>
    public class DataGridViewExSettingsButton : VistaButton
    {
        public ScrollBarButtonAlignment ButtonAlignment { get; set; }
    }

    /// <summary>
    /// An empty, unbound column as wide as the vertical scroll bar. DataGridViewEx shows it
    /// while the rows need no scroll bar (see ShowHideScrollBarHelperColumn).
    /// </summary>
    public class DataGridViewScrollBarHelperColumn : DataGridViewColumn
    {
        public DataGridViewScrollBarHelperColumn() : base(new DataGridViewTextBoxCell())
        {
        }
    }

    /// <summary>
    /// The maker's button column; it behaves as a DataGridViewButtonColumn.
    /// </summary>
    public class DataGridViewButtonColumnEx : DataGridViewButtonColumn
    {
    }

    /// <summary>
    /// A check box column with a header check box (CheckBox), which the designer configures
    /// and keeps hidden.
    /// </summary>
    public class DataGridViewCheckBoxColumnEx : DataGridViewCheckBoxColumn
    {
        public DataGridViewCheckBoxColumnEx()
        {
            CheckBox = new CheckBox();
        }

        public CheckBox CheckBox { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CheckBox.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The header cell type the designer gives DataGridViewCheckBoxColumnEx columns; it behaves
    /// as a DataGridViewColumnHeaderCell.
    /// </summary>
    public class DataGridViewCheckBoxColumnHeaderCell : DataGridViewColumnHeaderCell
    {
    }

    /// <summary>
    /// A combo box column whose drop-down grid (DataGridViewComboBox) the designer configures.
    /// The stand-in edits and shows values as a DataGridViewComboBoxColumn, with DataSource,
    /// DisplayMember and ValueMember; the drop-down grid is kept for the designer only.
    /// </summary>
    public class DataGridViewComboBoxColumnEx : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxColumnEx()
        {
            DataGridViewComboBox = new DataGridViewEx();
        }

        public DataGridViewEx DataGridViewComboBox { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DataGridViewComboBox.Dispose();
            base.Dispose(disposing);
        }
    }
}
