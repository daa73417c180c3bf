/*
 * Sets up six filter combo boxes, three icon buttons and the main context menu with its "Operatii
 * speciale" submenu. Each combo's popup is an embedded grid with hidden headers, read-only and
 * single-select, bound to fields named by the combo and its columns. All six combos report a
 * committed choice to comboBox_SelectionChangeCommitted and share one sortExtender. The
 * cbo_FiltruAn, cbo_FiltruLuna and cbo_FiltruDeclaratie grids also pass their cells through their
 * own CellFormatting handlers. Nothing is created here, so every control field and sortExtender
 * must already exist before this method runs, or the first property access throws
 * NullReferenceException.
 */
namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN
    {
        /// <summary>
        /// The rest of the declaration filters, the hidden buttons of the declarations tab and the
        /// main menu with its "Operatii speciale" submenu.
        /// </summary>
        private void InitializeComponentFiltreSiMeniu()
        {
            // The manager reads resources stored under Form_MAIN's type. Below it is used only for
            // the menu items' Image values, each fetched by a key of the form "<itemName>.Image".
            // ResourceManager.GetObject returns null for a key that is not in the resource set,
            // and the cast to Image lets null through, so a misspelled key leaves the item with no
            // Image rather than failing.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MAIN));
            // The popup of cbo_FiltruDepus is a grid reached through DataGridViewComboBox. Its
            // settings come first, then the combo's own binding, size and event wiring from
            // DisplayMember on. The other five filters below follow the same order, so compare
            // them block by block when changing one.
            this.cbo_FiltruDepus.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruDepus.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruDepus.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruDepus.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruDepus.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruDepus.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruDepus.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Headers are hidden, so ColumnHeadersHeight, the Single header border and every
            // column's HeaderText below have no visible effect inside the popup. All six grids use
            // the same header settings.
            this.cbo_FiltruDepus.DataGridViewComboBox.ColumnHeadersVisible = false;
            // This popup has a single column, Column17, which shows each bound row's "denumire"
            // field. The column is configured further down, after the combo itself.
            this.cbo_FiltruDepus.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column17});
            // With Dock set to Fill, the grid's final bounds come from its container. The
            // design-time width of 218 is the 220-pixel DropDownWidth less 1 pixel on each side,
            // matching the Location of (1, 1). The same arithmetic holds for every grid here: 98
            // for 100, 158 for 160 and 398 for 400.
            this.cbo_FiltruDepus.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruDepus.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            // ReadOnly together with MultiSelect off means a row can only be picked, one at a
            // time. None of the bound values can be edited in place from the popup.
            this.cbo_FiltruDepus.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruDepus.DataGridViewComboBox.Name = "extendedDataGridView17";
            this.cbo_FiltruDepus.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruDepus.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruDepus.DataGridViewComboBox.RowTemplateEx.Height = 30;
            // Unlike the popups of cbo_FiltruAn, cbo_FiltruLuna, cbo_FiltruDeclaratie and
            // cbo_FiltruFirma, this grid has no scroll bar. Only the rows that fit in the
            // 180-pixel drop-down are shown with a bar to reach the rest: about six rows of 30
            // pixels, since headers take no space.
            this.cbo_FiltruDepus.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cbo_FiltruDepus.DataGridViewComboBox.Size = new System.Drawing.Size(218, 230);
            this.cbo_FiltruDepus.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruDepus.DataGridViewComboBox.TabIndex = 0;
            // The combo and its grid read different fields of the same bound rows. The closed box
            // shows "displaymember" and the committed value is "filtru", while the popup column
            // shows "denumire". Each bound row is therefore read through all three names, and
            // renaming a field in the data means changing it here too.
            this.cbo_FiltruDepus.DisplayMember = "displaymember";
            this.cbo_FiltruDepus.DropDownHeight = 180;
            // DropDownList limits the box to the listed rows, so the user cannot type a free-text
            // filter value.
            this.cbo_FiltruDepus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // The popup is 220 wide against a closed box of 144 (Size below), so it overhangs the
            // box by 76 pixels to the right.
            this.cbo_FiltruDepus.DropDownWidth = 220;
            // Second filter row at y = 34, with 4-pixel gaps: cbo_FiltruDeclaratie spans 7..147,
            // cbo_FiltruLuna 151..246 and cbo_FiltruAn 250..312. This box then spans 318..462, 6
            // pixels after cbo_FiltruAn. Widening or moving one box means shifting every box to
            // its right.
            this.cbo_FiltruDepus.Location = new System.Drawing.Point(318, 34);
            this.cbo_FiltruDepus.Name = "cbo_FiltruDepus";
            this.cbo_FiltruDepus.ShowSizingGrip = false;
            this.cbo_FiltruDepus.Size = new System.Drawing.Size(144, 23);
            // Among the six filters, the tab order runs cbo_FiltruFirma 28, cbo_FiltruDeclaratie
            // 29, cbo_FiltruLuna 30, cbo_FiltruAn 31, cbo_FiltruSemnatura 33 and this box 35.
            // Changing a value here reorders keyboard navigation across the filters.
            this.cbo_FiltruDepus.TabIndex = 35;
            this.cbo_FiltruDepus.ValueMember = "filtru";
            // The handler receives the combo that changed as sender. Any behaviour that must
            // differ per filter has to branch on that sender, and a newly added filter needs this
            // same wiring to take part.
            this.cbo_FiltruDepus.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column17
            // 
            this.Column17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // Binds the column to "denumire". With AutoSizeMode Fill set on the line above, the
            // column takes the whole grid width, so the popup lists "denumire" while the closed
            // box shows "displaymember".
            this.Column17.DataPropertyName = "denumire";
            this.Column17.HeaderText = "Column17";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // cbo_FiltruSemnatura
            // 
            this.cbo_FiltruSemnatura.AutoSizePopupWidth = false;
            // cbo_FiltruSemnatura is configured like cbo_FiltruDepus: one "denumire" column
            // (Column16), no scroll bar, a 220-pixel popup, and the "displaymember"/"filtru" pair
            // on the combo.
            this.cbo_FiltruSemnatura.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruSemnatura.ComboBoxHeight = 17;
            this.cbo_FiltruSemnatura.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.ColumnHeadersVisible = false;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column16});
            this.cbo_FiltruSemnatura.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruSemnatura.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.Name = "extendedDataGridView18";
            this.cbo_FiltruSemnatura.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.RowTemplateEx.Height = 30;
            // As with cbo_FiltruDepus, no scroll bar is shown. With 30-pixel rows in a 180-pixel
            // drop-down, about six rows are visible at once.
            this.cbo_FiltruSemnatura.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.Size = new System.Drawing.Size(218, 230);
            this.cbo_FiltruSemnatura.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruSemnatura.DataGridViewComboBox.TabIndex = 0;
            this.cbo_FiltruSemnatura.DisplayMember = "displaymember";
            this.cbo_FiltruSemnatura.DropDownHeight = 180;
            this.cbo_FiltruSemnatura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // The popup is 220 wide and the closed box 134, an overhang of 86 pixels.
            this.cbo_FiltruSemnatura.DropDownWidth = 220;
            // First filter row at y = 9. This box spans 466..600, and 466 is cbo_FiltruDepus's
            // right edge of 462 plus the same 4-pixel gap used on the second row.
            this.cbo_FiltruSemnatura.Location = new System.Drawing.Point(466, 9);
            this.cbo_FiltruSemnatura.Name = "cbo_FiltruSemnatura";
            this.cbo_FiltruSemnatura.ShowSizingGrip = false;
            this.cbo_FiltruSemnatura.Size = new System.Drawing.Size(134, 23);
            this.cbo_FiltruSemnatura.TabIndex = 33;
            this.cbo_FiltruSemnatura.ValueMember = "filtru";
            this.cbo_FiltruSemnatura.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column16
            // 
            this.Column16.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column16.DataPropertyName = "denumire";
            this.Column16.HeaderText = "Column16";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // cbo_FiltruAn
            // 
            this.cbo_FiltruAn.AutoSizePopupWidth = false;
            // cbo_FiltruAn differs from the two filters above. Its closed box shows "denumire" and
            // its committed value is "cod", its grid scrolls vertically, and a CellFormatting
            // handler is attached to the grid.
            this.cbo_FiltruAn.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruAn.ComboBoxHeight = 17;
            this.cbo_FiltruAn.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_FiltruAn.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruAn.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruAn.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruAn.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruAn.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruAn.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruAn.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruAn.DataGridViewComboBox.ColumnHeadersVisible = false;
            // One column, Column10, bound to "denumire", the same field the closed box displays.
            // The popup and the box therefore read one field, and "cod" is used only as the value.
            this.cbo_FiltruAn.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column10});
            this.cbo_FiltruAn.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruAn.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruAn.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruAn.DataGridViewComboBox.Name = "extendedDataGridView19";
            this.cbo_FiltruAn.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruAn.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruAn.DataGridViewComboBox.RowTemplateEx.Height = 30;
            // A vertical scroll bar, when it appears inside the 98-pixel grid, takes its width
            // from the single Fill column. That leaves less room for each row's text.
            this.cbo_FiltruAn.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cbo_FiltruAn.DataGridViewComboBox.Size = new System.Drawing.Size(98, 230);
            this.cbo_FiltruAn.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruAn.DataGridViewComboBox.TabIndex = 0;
            // DataGridView raises CellFormatting for each cell as it is painted. The handler can
            // replace the displayed value or style without touching the bound "denumire" value, so
            // the text the popup shows may differ from the data.
            this.cbo_FiltruAn.DataGridViewComboBox.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cbo_FiltruAn_DataGridViewComboBox_CellFormatting);
            this.cbo_FiltruAn.DisplayMember = "denumire";
            this.cbo_FiltruAn.DropDownHeight = 180;
            this.cbo_FiltruAn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FiltruAn.DropDownWidth = 100;
            // The year box spans 250..312 at y = 34. Its right edge lines up with
            // cbo_FiltruFirma's right edge on the row above (7 + 305 = 312).
            this.cbo_FiltruAn.Location = new System.Drawing.Point(250, 34);
            this.cbo_FiltruAn.Name = "cbo_FiltruAn";
            this.cbo_FiltruAn.ShowSizingGrip = false;
            // The box is only 62 wide while its popup is 100, an overhang of 38 pixels.
            this.cbo_FiltruAn.Size = new System.Drawing.Size(62, 23);
            this.cbo_FiltruAn.TabIndex = 31;
            this.cbo_FiltruAn.ValueMember = "cod";
            this.cbo_FiltruAn.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column10.DataPropertyName = "denumire";
            this.Column10.HeaderText = "An";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // cbo_FiltruLuna
            // 
            this.cbo_FiltruLuna.AutoSizePopupWidth = false;
            // cbo_FiltruLuna shows "denumire" in the closed box and commits "cod", like
            // cbo_FiltruAn. Its popup, however, has two columns, so the code is visible next to
            // each name.
            this.cbo_FiltruLuna.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruLuna.ComboBoxHeight = 17;
            this.cbo_FiltruLuna.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_FiltruLuna.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruLuna.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruLuna.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruLuna.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruLuna.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruLuna.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruLuna.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruLuna.DataGridViewComboBox.ColumnHeadersVisible = false;
            // Column8 shows "cod" at a fixed 30 pixels, and Column9 fills the rest with
            // "denumire". In the 158-pixel grid that leaves 128 pixels for Column9, less the
            // vertical scroll bar's width when the bar shows.
            this.cbo_FiltruLuna.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column8,
            this.Column9});
            this.cbo_FiltruLuna.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruLuna.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruLuna.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruLuna.DataGridViewComboBox.Name = "extendedDataGridView26";
            this.cbo_FiltruLuna.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruLuna.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruLuna.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruLuna.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cbo_FiltruLuna.DataGridViewComboBox.Size = new System.Drawing.Size(158, 230);
            this.cbo_FiltruLuna.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruLuna.DataGridViewComboBox.TabIndex = 0;
            // This grid has its own CellFormatting handler, separate from those of cbo_FiltruAn
            // and cbo_FiltruDeclaratie. It can change this popup's displayed text at paint time
            // without changing the bound fields.
            this.cbo_FiltruLuna.DataGridViewComboBox.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cbo_FiltruLuna_DataGridViewComboBox_CellFormatting);
            // DisplayMember "denumire" with ValueMember "cod" means the closed box shows the name.
            // The committed value is the code shown in the narrow Column8.
            this.cbo_FiltruLuna.DisplayMember = "denumire";
            this.cbo_FiltruLuna.DropDownHeight = 180;
            this.cbo_FiltruLuna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FiltruLuna.DropDownWidth = 160;
            // The month box spans 151..246. That is 4 pixels right of cbo_FiltruDeclaratie's edge
            // (7 + 140 = 147) and 4 pixels left of cbo_FiltruAn at 250.
            this.cbo_FiltruLuna.Location = new System.Drawing.Point(151, 34);
            this.cbo_FiltruLuna.Name = "cbo_FiltruLuna";
            this.cbo_FiltruLuna.ShowSizingGrip = false;
            this.cbo_FiltruLuna.Size = new System.Drawing.Size(95, 23);
            this.cbo_FiltruLuna.TabIndex = 30;
            this.cbo_FiltruLuna.ValueMember = "cod";
            this.cbo_FiltruLuna.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "cod";
            this.Column8.HeaderText = "Cod";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // Column8 sets no AutoSizeMode, so this 30-pixel width stays fixed and Column9's Fill
            // mode takes whatever width is left.
            this.Column8.Width = 30;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column9.DataPropertyName = "denumire";
            this.Column9.HeaderText = "Luna";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // cbo_FiltruDeclaratie
            // 
            this.cbo_FiltruDeclaratie.AutoSizePopupWidth = false;
            // cbo_FiltruDeclaratie combines two things seen above. Its combo uses the
            // "displaymember"/"filtru" pair like cbo_FiltruDepus, while its popup has the
            // two-column "cod"/"denumire" layout like cbo_FiltruLuna.
            this.cbo_FiltruDeclaratie.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruDeclaratie.ComboBoxHeight = 17;
            this.cbo_FiltruDeclaratie.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.ColumnHeadersVisible = false;
            // Column_TipDeclaratieCombobox shows "cod" at a fixed 50 pixels, and Column12 fills
            // the rest with "denumire". Of the 398-pixel grid, that leaves 348 pixels for the
            // name, less the vertical scroll bar when it shows.
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_TipDeclaratieCombobox,
            this.Column12});
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.Name = "extendedDataGridView28";
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.Size = new System.Drawing.Size(398, 230);
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.TabIndex = 0;
            // This is the third CellFormatting handler in this method, each attached to one grid
            // only. Changing how declaration rows look in the popup means editing this handler,
            // not the ones for the year or month grids.
            this.cbo_FiltruDeclaratie.DataGridViewComboBox.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.multiColumnComboboxEx_FiltruDeclaratie_DataGridViewCombobox_CellFormatting);
            // The closed box shows "displaymember" and commits "filtru", neither of which is a
            // popup column. The popup itself shows "cod" and "denumire".
            this.cbo_FiltruDeclaratie.DisplayMember = "displaymember";
            this.cbo_FiltruDeclaratie.DropDownHeight = 180;
            this.cbo_FiltruDeclaratie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // The box is 140 wide and the popup 400, so the open popup reaches x = 407. That
            // covers the month and year boxes and part of cbo_FiltruDepus below the box's row.
            this.cbo_FiltruDeclaratie.DropDownWidth = 400;
            this.cbo_FiltruDeclaratie.Location = new System.Drawing.Point(7, 34);
            this.cbo_FiltruDeclaratie.Name = "cbo_FiltruDeclaratie";
            this.cbo_FiltruDeclaratie.ShowSizingGrip = false;
            this.cbo_FiltruDeclaratie.Size = new System.Drawing.Size(140, 23);
            this.cbo_FiltruDeclaratie.TabIndex = 29;
            this.cbo_FiltruDeclaratie.ValueMember = "filtru";
            this.cbo_FiltruDeclaratie.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column_TipDeclaratieCombobox
            // 
            this.Column_TipDeclaratieCombobox.DataPropertyName = "cod";
            this.Column_TipDeclaratieCombobox.HeaderText = "Declaratie";
            this.Column_TipDeclaratieCombobox.Name = "Column_TipDeclaratieCombobox";
            this.Column_TipDeclaratieCombobox.ReadOnly = true;
            // Fixed 50-pixel width, since only Column12 is set to Fill in this grid.
            this.Column_TipDeclaratieCombobox.Width = 50;
            // 
            // Column12
            // 
            this.Column12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column12.DataPropertyName = "denumire";
            this.Column12.HeaderText = "Denumire";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // cbo_FiltruFirma
            // 
            this.cbo_FiltruFirma.AutoSizePopupWidth = false;
            // cbo_FiltruFirma is the first box on the first filter row and has the widest popup of
            // the six, along with cbo_FiltruDeclaratie.
            this.cbo_FiltruFirma.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruFirma.ComboBoxHeight = 17;
            this.cbo_FiltruFirma.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_FiltruFirma.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruFirma.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruFirma.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruFirma.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruFirma.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruFirma.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruFirma.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruFirma.DataGridViewComboBox.ColumnHeadersVisible = false;
            // Three columns: Column4 shows "cui" at 80 pixels, Column_DenumireFirma fills with
            // "firma", and dataGridViewScrollBarHelperColumn3 is 17 pixels wide. In the 398-pixel
            // grid, the name column therefore gets 398 − 80 − 17 = 301 pixels.
            this.cbo_FiltruFirma.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column_DenumireFirma,
            this.dataGridViewScrollBarHelperColumn3});
            this.cbo_FiltruFirma.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruFirma.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruFirma.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruFirma.DataGridViewComboBox.Name = "extendedDataGridView29";
            this.cbo_FiltruFirma.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruFirma.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruFirma.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruFirma.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cbo_FiltruFirma.DataGridViewComboBox.Size = new System.Drawing.Size(398, 230);
            this.cbo_FiltruFirma.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruFirma.DataGridViewComboBox.TabIndex = 0;
            // This is the only grid here that sets UseScrollBarHelperColumn. It is also the only
            // one whose columns include a dataGridViewScrollBarHelperColumn, so the two settings
            // appear together.
            this.cbo_FiltruFirma.DataGridViewComboBox.UseScrollBarHelperColumn = true;
            // The closed box shows the row's "firma" and the committed value is its "cui". These
            // are the same two fields as the popup's first two columns, so no extra display field
            // is involved.
            this.cbo_FiltruFirma.DisplayMember = "firma";
            this.cbo_FiltruFirma.DropDownHeight = 180;
            this.cbo_FiltruFirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FiltruFirma.DropDownWidth = 400;
            // This box spans 7..312 on the first row at y = 9. At 305 pixels it is the widest of
            // the six boxes, with cbo_FiltruSemnatura further right at 466.
            this.cbo_FiltruFirma.Location = new System.Drawing.Point(7, 9);
            this.cbo_FiltruFirma.Name = "cbo_FiltruFirma";
            this.cbo_FiltruFirma.ShowSizingGrip = false;
            this.cbo_FiltruFirma.Size = new System.Drawing.Size(305, 23);
            this.cbo_FiltruFirma.TabIndex = 28;
            this.cbo_FiltruFirma.ValueMember = "cui";
            this.cbo_FiltruFirma.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "cui";
            this.Column4.HeaderText = "CUI";
            // MinimumWidth and Width are both 80, so the column cannot shrink below its design
            // width. Column resizing by the user is also off for this grid
            // (AllowUserToResizeColumns is false).
            this.Column4.MinimumWidth = 80;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            // 
            // Column_DenumireFirma
            // 
            this.Column_DenumireFirma.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_DenumireFirma.DataPropertyName = "firma";
            this.Column_DenumireFirma.HeaderText = "Denumire";
            this.Column_DenumireFirma.Name = "Column_DenumireFirma";
            this.Column_DenumireFirma.ReadOnly = true;
            // 
            // dataGridViewScrollBarHelperColumn3
            // 
            this.dataGridViewScrollBarHelperColumn3.HeaderText = "";
            this.dataGridViewScrollBarHelperColumn3.Name = "dataGridViewScrollBarHelperColumn3";
            this.dataGridViewScrollBarHelperColumn3.ReadOnly = true;
            // The column has an empty header, cannot be resized or sorted, and keeps a fixed
            // 17-pixel width.
            this.dataGridViewScrollBarHelperColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewScrollBarHelperColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewScrollBarHelperColumn3.Width = 17;
            // 
            // vistaButton_Extras
            // 
            this.vistaButton_Extras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // Anchoring to Top and Right keeps vistaButton_Extras at the same distance from the
            // form's top-right corner when the form is resized. Its SVG and tooltip text are the
            // same as those of toolStripMenuItemCustomText_OperatiiSpeciale below.
            this.vistaButton_Extras.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_Extras.Location = new System.Drawing.Point(772, 20);
            this.vistaButton_Extras.LookAndFeel.BorderColor = System.Drawing.Color.Silver;
            this.vistaButton_Extras.LookAndFeel.ButtonColor = System.Drawing.Color.LightGray;
            this.vistaButton_Extras.Name = "vistaButton_Extras";
            this.vistaButton_Extras.Size = new System.Drawing.Size(37, 37);
            this.vistaButton_Extras.SVGImage.ImageSize = new System.Drawing.Size(24, 24);
            this.vistaButton_Extras.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.operatii_speciale.svg";
            this.vistaButton_Extras.TabIndex = 3;
            // TabStop false keeps this button out of Tab navigation, so its TabIndex of 3 has no
            // effect on the tab order. The same holds for the two buttons below, whose TabIndex
            // values are 5 and 4.
            this.vistaButton_Extras.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_Extras, "Operatii speciale");
            this.vistaButton_Extras.Click += new System.EventHandler(this.vistaButton_Extras_Click);
            // All three buttons share vistaButton_MouseLeave and vistaButton_MouseMove, which
            // receive the button as sender. Only the Click handlers are specific to each button.
            this.vistaButton_Extras.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_Extras.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_BrowseFolder
            // 
            this.vistaButton_BrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // Anchoring to Bottom and Right moves the button with the form's lower-right corner.
            // At x = 766 with width 37 it ends at 803, 2 pixels left of vistaButton_OpenFile at
            // 805.
            this.vistaButton_BrowseFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_BrowseFolder.Location = new System.Drawing.Point(766, 261);
            this.vistaButton_BrowseFolder.LookAndFeel.BorderColor = System.Drawing.Color.Silver;
            this.vistaButton_BrowseFolder.LookAndFeel.ButtonColor = System.Drawing.Color.LightGray;
            this.vistaButton_BrowseFolder.Name = "vistaButton_BrowseFolder";
            this.vistaButton_BrowseFolder.Size = new System.Drawing.Size(37, 34);
            this.vistaButton_BrowseFolder.SVGImage.ImageSize = new System.Drawing.Size(24, 24);
            this.vistaButton_BrowseFolder.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_folder.svg";
            this.vistaButton_BrowseFolder.TabIndex = 5;
            this.vistaButton_BrowseFolder.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_BrowseFolder, "Deschide folderul declaratiilor");
            // Both file buttons start hidden. A control with Visible false receives no clicks, so
            // vistaButton_BrowseFolder_Click and vistaButton_OpenFile_Click can only run after
            // Visible is set to true.
            this.vistaButton_BrowseFolder.Visible = false;
            this.vistaButton_BrowseFolder.Click += new System.EventHandler(this.vistaButton_BrowseFolder_Click);
            this.vistaButton_BrowseFolder.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_BrowseFolder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_OpenFile
            // 
            this.vistaButton_OpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vistaButton_OpenFile.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_OpenFile.Location = new System.Drawing.Point(805, 261);
            this.vistaButton_OpenFile.LookAndFeel.BorderColor = System.Drawing.Color.Silver;
            this.vistaButton_OpenFile.LookAndFeel.ButtonColor = System.Drawing.Color.LightGray;
            this.vistaButton_OpenFile.Name = "vistaButton_OpenFile";
            this.vistaButton_OpenFile.Size = new System.Drawing.Size(37, 34);
            this.vistaButton_OpenFile.SVGImage.ImageSize = new System.Drawing.Size(24, 24);
            // Every SVGPath here is a dotted name under DeclaratiiANAF.Resources.SVG. Renaming or
            // moving an SVG file means updating each string that refers to it;
            // operatii_speciale.svg, for example, is used twice.
            this.vistaButton_OpenFile.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_fisier.svg";
            this.vistaButton_OpenFile.TabIndex = 4;
            this.vistaButton_OpenFile.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_OpenFile, "Deschide fisierul declaratiei");
            this.vistaButton_OpenFile.Visible = false;
            this.vistaButton_OpenFile.Click += new System.EventHandler(this.vistaButton_OpenFile_Click);
            this.vistaButton_OpenFile.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_OpenFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // contextMenuStrip_MainMenu
            // 
            this.contextMenuStrip_MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Setari,
            this.toolStripSeparator4,
            this.toolStripMenuItemCustomText_OperatiiSpeciale,
            this.toolStripSeparator6,
            this.toolStripMenuItemCustomText_ActualizareAutomata,
            this.toolStripMenuItemCustomText_CheckDukIntegrator,
            this.toolStripSeparator3,
            this.toolStripMenuItem_Ajutor,
            this.toolStripMenuItemCustomText_AsistentaRemote,
            this.toolStripMenuItemCustomText_Despre});
            // The AddRange order above is the menu's top-to-bottom order. toolStripMenuItem_Setari
            // comes first, then toolStripMenuItemCustomText_OperatiiSpeciale, then the
            // ActualizareAutomata and CheckDukIntegrator items, and last Ajutor, AsistentaRemote
            // and Despre, with toolStripSeparator4, 6 and 3 between the groups.
            this.contextMenuStrip_MainMenu.Name = "contextMenuStrip_MainMenu";
            this.contextMenuStrip_MainMenu.Size = new System.Drawing.Size(261, 288);
            // 
            // toolStripMenuItem_Setari
            // 
            this.toolStripMenuItem_Setari.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_Setari.Image")));
            // ImageScaling None draws the image at its own size instead of scaling it to the
            // strip's ImageScalingSize. Every menu item configured in this method uses this
            // setting.
            this.toolStripMenuItem_Setari.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_Setari.Name = "toolStripMenuItem_Setari";
            this.toolStripMenuItem_Setari.Size = new System.Drawing.Size(260, 38);
            this.toolStripMenuItem_Setari.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.setari.svg";
            this.toolStripMenuItem_Setari.Text = "Setari";
            this.toolStripMenuItem_Setari.Click += new System.EventHandler(this.toolStripMenuItem_Setari_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(257, 6);
            // 
            // toolStripMenuItemCustomText_TopTiparesteRecipise
            // 
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TopTiparesteRecipise.Image")));
            // This item is 51 tall against 38 for its siblings, and it alone sets TextCustom.Text.
            // It is configured before its parent adds it to DropDownItems; the order does not
            // matter, because both fields already exist and AddRange only links them.
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.Name = "toolStripMenuItemCustomText_TopTiparesteRecipise";
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.Size = new System.Drawing.Size(310, 51);
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.print.svg";
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.Text = "Tipareste recipisele";
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.TextCustom.Text = "alege imprimanta";
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TopTiparesteRecipise_Click);
            // 
            // toolStripMenuItemCustomText_OperatiiSpeciale
            // 
            this.toolStripMenuItemCustomText_OperatiiSpeciale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCustomText_TopTiparesteRecipise,
            this.toolStripMenuItemCustomText_TopDescarcaRecipise,
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente,
            this.toolStripSeparator8,
            this.toolStripMenuItemCustomText_TopExcel,
            this.toolStripMenuItemCustomText_TopZip,
            this.toolStripMenuItemCustomText_TopEmail,
            this.toolStripLabel1,
            this.toolStripMenuItemCustomText_TopFGO});
            // The submenu holds nine entries, in this order: the three Recipise items,
            // toolStripSeparator8, the Excel, Zip and Email items, toolStripLabel1, and then the
            // FGO item.
            this.toolStripMenuItemCustomText_OperatiiSpeciale.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_OperatiiSpeciale.Image")));
            this.toolStripMenuItemCustomText_OperatiiSpeciale.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_OperatiiSpeciale.Name = "toolStripMenuItemCustomText_OperatiiSpeciale";
            // This parent entry is 260 wide like the rest of the main menu, while its submenu
            // entries are 310. The drop-down is sized separately from the main strip.
            this.toolStripMenuItemCustomText_OperatiiSpeciale.Size = new System.Drawing.Size(260, 38);
            this.toolStripMenuItemCustomText_OperatiiSpeciale.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.operatii_speciale.svg";
            this.toolStripMenuItemCustomText_OperatiiSpeciale.Text = "Operatii speciale";
            // DropDownOpening fires each time the submenu is about to open, before its entries
            // appear, so the handler can adjust entries on every opening. The parent entry itself
            // has no Click handler.
            this.toolStripMenuItemCustomText_OperatiiSpeciale.DropDownOpening += new System.EventHandler(this.toolStripMenuItemCustomText_OperatiiSpeciale_DropDownOpening);
            // 
            // toolStripMenuItemCustomText_TopDescarcaRecipise
            // 
            this.toolStripMenuItemCustomText_TopDescarcaRecipise.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TopDescarcaRecipise.Image")));
            this.toolStripMenuItemCustomText_TopDescarcaRecipise.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TopDescarcaRecipise.Name = "toolStripMenuItemCustomText_TopDescarcaRecipise";
            this.toolStripMenuItemCustomText_TopDescarcaRecipise.Size = new System.Drawing.Size(310, 38);
            this.toolStripMenuItemCustomText_TopDescarcaRecipise.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.descarca_recipise.svg";
            this.toolStripMenuItemCustomText_TopDescarcaRecipise.Text = "Descarca recipisele in asteptare";
            this.toolStripMenuItemCustomText_TopDescarcaRecipise.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TopDescarcaRecipise_Click);
            // 
            // toolStripMenuItemCustomText_TopDescarcaRecipiseCurente
            // 
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.Image")));
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.Name = "toolStripMenuItemCustomText_TopDescarcaRecipiseCurente";
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.Size = new System.Drawing.Size(310, 38);
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.descarca_recipise_filtrate.svg";
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.Text = "Descarca recipisele documentelor afisate";
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // Submenu separators are 307 wide, 3 less than the 310-pixel entries. The main menu
            // keeps the same difference: separators of 257 against entries of 260.
            this.toolStripSeparator8.Size = new System.Drawing.Size(307, 6);
            // 
            // toolStripMenuItemCustomText_TopExcel
            // 
            this.toolStripMenuItemCustomText_TopExcel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TopExcel.Image")));
            this.toolStripMenuItemCustomText_TopExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TopExcel.Name = "toolStripMenuItemCustomText_TopExcel";
            this.toolStripMenuItemCustomText_TopExcel.Size = new System.Drawing.Size(310, 38);
            this.toolStripMenuItemCustomText_TopExcel.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.excel.svg";
            this.toolStripMenuItemCustomText_TopExcel.Text = "Export Excel";
            this.toolStripMenuItemCustomText_TopExcel.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TopExcel_Click);
            // 
            // toolStripMenuItemCustomText_TopZip
            // 
            this.toolStripMenuItemCustomText_TopZip.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TopZip.Image")));
            this.toolStripMenuItemCustomText_TopZip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TopZip.Name = "toolStripMenuItemCustomText_TopZip";
            this.toolStripMenuItemCustomText_TopZip.Size = new System.Drawing.Size(310, 38);
            this.toolStripMenuItemCustomText_TopZip.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.arhiva_zip.svg";
            this.toolStripMenuItemCustomText_TopZip.Text = "Arhiveaza";
            this.toolStripMenuItemCustomText_TopZip.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TopZip_Click);
            // 
            // toolStripMenuItemCustomText_TopEmail
            // 
            this.toolStripMenuItemCustomText_TopEmail.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TopEmail.Image")));
            this.toolStripMenuItemCustomText_TopEmail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TopEmail.Name = "toolStripMenuItemCustomText_TopEmail";
            this.toolStripMenuItemCustomText_TopEmail.Size = new System.Drawing.Size(310, 38);
            this.toolStripMenuItemCustomText_TopEmail.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.email.svg";
            this.toolStripMenuItemCustomText_TopEmail.Text = "Email";
            this.toolStripMenuItemCustomText_TopEmail.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TopEmail_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            // toolStripLabel1 is sized 307 by 6, exactly like toolStripSeparator8. It sits between
            // the Email and FGO entries of the submenu.
            this.toolStripLabel1.Size = new System.Drawing.Size(307, 6);
            // 
            // toolStripMenuItemCustomText_TopFGO
            // 
            this.toolStripMenuItemCustomText_TopFGO.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TopFGO.Image")));
            this.toolStripMenuItemCustomText_TopFGO.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TopFGO.Name = "toolStripMenuItemCustomText_TopFGO";
            this.toolStripMenuItemCustomText_TopFGO.Size = new System.Drawing.Size(310, 38);
            this.toolStripMenuItemCustomText_TopFGO.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.fgo.svg";
            this.toolStripMenuItemCustomText_TopFGO.Text = "Upload FGO";
            this.toolStripMenuItemCustomText_TopFGO.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TopFGO_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // Per the AddRange order, this separator sits between
            // toolStripMenuItemCustomText_OperatiiSpeciale and
            // toolStripMenuItemCustomText_ActualizareAutomata.
            this.toolStripSeparator6.Size = new System.Drawing.Size(257, 6);
            // 
            // toolStripMenuItemCustomText_ActualizareAutomata
            // 
            this.toolStripMenuItemCustomText_ActualizareAutomata.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_ActualizareAutomata.Image")));
            this.toolStripMenuItemCustomText_ActualizareAutomata.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_ActualizareAutomata.Name = "toolStripMenuItemCustomText_ActualizareAutomata";
            this.toolStripMenuItemCustomText_ActualizareAutomata.Size = new System.Drawing.Size(260, 38);
            this.toolStripMenuItemCustomText_ActualizareAutomata.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.actualizare.svg";
            this.toolStripMenuItemCustomText_ActualizareAutomata.Text = "Actualizare automata";
            this.toolStripMenuItemCustomText_ActualizareAutomata.Click += new System.EventHandler(this.toolStripMenuItemCustomText_ActualizareAutomata_Click);
            // 
            // toolStripMenuItemCustomText_CheckDukIntegrator
            // 
            this.toolStripMenuItemCustomText_CheckDukIntegrator.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_CheckDukIntegrator.Image")));
            this.toolStripMenuItemCustomText_CheckDukIntegrator.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_CheckDukIntegrator.Name = "toolStripMenuItemCustomText_CheckDukIntegrator";
            this.toolStripMenuItemCustomText_CheckDukIntegrator.Size = new System.Drawing.Size(260, 38);
            this.toolStripMenuItemCustomText_CheckDukIntegrator.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.duk.svg";
            this.toolStripMenuItemCustomText_CheckDukIntegrator.Text = "Verifica actualizari DUKIntegrator";
            this.toolStripMenuItemCustomText_CheckDukIntegrator.Click += new System.EventHandler(this.toolStripMenuItemCustomText_CheckDukIntegrator_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // Per the AddRange order, this separator sits between
            // toolStripMenuItemCustomText_CheckDukIntegrator and toolStripMenuItem_Ajutor.
            this.toolStripSeparator3.Size = new System.Drawing.Size(257, 6);
            // 
            // toolStripMenuItem_Ajutor
            // 
            this.toolStripMenuItem_Ajutor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_Ajutor.Image")));
            this.toolStripMenuItem_Ajutor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_Ajutor.Name = "toolStripMenuItem_Ajutor";
            this.toolStripMenuItem_Ajutor.Size = new System.Drawing.Size(260, 38);
            this.toolStripMenuItem_Ajutor.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.ajutor.svg";
            this.toolStripMenuItem_Ajutor.Text = "Ajutor";
            this.toolStripMenuItem_Ajutor.Click += new System.EventHandler(this.toolStripMenuItem_Ajutor_Click);
            // 
            // toolStripMenuItemCustomText_AsistentaRemote
            // 
            this.toolStripMenuItemCustomText_AsistentaRemote.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_AsistentaRemote.Image")));
            this.toolStripMenuItemCustomText_AsistentaRemote.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_AsistentaRemote.Name = "toolStripMenuItemCustomText_AsistentaRemote";
            // Every main-menu entry configured in this method is 260 by 38. An entry given a
            // different size here would make the strip's items uneven.
            this.toolStripMenuItemCustomText_AsistentaRemote.Size = new System.Drawing.Size(260, 38);
            this.toolStripMenuItemCustomText_AsistentaRemote.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.asistenta_remote.svg";
            this.toolStripMenuItemCustomText_AsistentaRemote.Text = "Asistenta la distanta";
            this.toolStripMenuItemCustomText_AsistentaRemote.Click += new System.EventHandler(this.toolStripMenuItemCustomText_AsistentaRemote_Click);
            // 
            // sortExtender
            // 
            // no designer-set properties: the grids and filter drop-downs share it through their SortExtender property
        }
    }
}
