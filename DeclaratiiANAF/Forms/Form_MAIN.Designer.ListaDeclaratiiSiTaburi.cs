/*
 * Lays out part of the main window: three filter combo boxes, the declarations grid with its bound
 * columns, the right-click menu of operations on a declaration, a last-sync date picker, spare
 * image columns and helper grids, and the tab control that holds the Declaratii and SPV pages. The
 * method creates only its resource manager and five cell styles. Every other object it touches
 * must already be constructed before it runs, or the first property assignment on that field
 * throws. Data reaches the grid through bs_Declaratii. User actions go to Form_MAIN handlers
 * subscribed here, and several controls share one handler.
 */
using Aspose.Pdf;
using ControlLibrary2015.Buttons;
using ControlLibrary2015.Datagrids;
using ControlLibrary2015.Forms;
using DeclaratiiANAF.Datasets;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VistaButton = ControlLibrary2015.Buttons.VistaButton;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN : Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the SPV filter combos, the declarations grid with its context menu, and the tabs.
        /// </summary>
        private void InitializeComponentListaDeclaratiiSiTaburi()
        {
            // Reads from the resource set tied to Form_MAIN, which every part of the partial class
            // shares. Each GetObject key below, such as "toolStripMenuItem_Validare.Image", must
            // exist in that set. A missing key gives null, which leaves that item without a
            // bitmap.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MAIN));
            // Five styles are created up front, and each is given to exactly one grid column
            // below. Changing one style therefore affects only that column, not the others.
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            // Configures the third filter combo. Its popup grid keeps tab index 0 inside the
            // combo, while the combo itself takes tab index 3 among its siblings.
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.TabIndex = 0;
            // Shows the "display_value" text of each entry but reports "data_creare" as its
            // selected value. Handlers reading SelectedValue therefore get the raw creation value,
            // not the formatted text.
            this.cbo_FiltruSPV_DataCreare.DisplayMember = "display_value";
            // Placed to the right of the company combo: that combo starts at x=7 and is 352 wide,
            // so it ends at 359, and 365 leaves a 6-pixel gap on the same row (y=9).
            this.cbo_FiltruSPV_DataCreare.Location = new System.Drawing.Point(365, 9);
            this.cbo_FiltruSPV_DataCreare.Name = "cbo_FiltruSPV_DataCreare";
            this.cbo_FiltruSPV_DataCreare.Size = new System.Drawing.Size(144, 23);
            this.cbo_FiltruSPV_DataCreare.TabIndex = 3;
            this.cbo_FiltruSPV_DataCreare.ValueMember = "data_creare";
            // All three filter combos send SelectionChangeCommitted to this one handler. A commit
            // in any of them runs the same code, which has to tell them apart by sender or reread
            // all three values.
            this.cbo_FiltruSPV_DataCreare.SelectionChangeCommitted += new System.EventHandler(this.multiColumnComboboxEx_FiltruSPV_Firma_SelectionChangeCommitted);
            // 
            // Column22
            // 
            Column22.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Bound to the same "display_value" property as the combo's DisplayMember, so the
            // popup shows exactly the text the closed combo displays. Fill mode gives it the full
            // popup width, but never less than 80 pixels.
            Column22.DataPropertyName = "display_value";
            Column22.HeaderText = "Data document";
            Column22.MinimumWidth = 80;
            Column22.Name = "Column22";
            Column22.ReadOnly = true;
            // 
            // cbo_FiltruSPV_Tip
            // 
            this.cbo_FiltruSPV_Tip.AutoSizePopupWidth = false;
            // The type filter combo shares the company combo's layout values: a 17-pixel box, a
            // 230-high white popup grid with 30-pixel header and rows, no row headers, a vertical
            // scrollbar only, and read-only cells.
            this.cbo_FiltruSPV_Tip.ComboBoxHeight = 17;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The popup holds a single column, Column21, so the user picks a type from its display
            // text alone.
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column21});
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            // This is the inner grid's own control name and is independent of the combo's name.
            // Code that looks controls up by name has to use this string.
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.Name = "extendedDataGridView34";
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // The popup grid sits at (1,1) and is 398 wide inside a drop-down of 400, leaving one
            // pixel on each side. The drop-down is wider than the 352-pixel box, so the list
            // extends past the combo's right edge.
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.Size = new System.Drawing.Size(398, 230);
            // Shares the form's sortExtender with the company combo's popup and the declarations
            // grid, so all three grids are registered with the same sorting helper instance.
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.TabIndex = 0;
            this.cbo_FiltruSPV_Tip.DataGridViewComboBox.UseScrollBarHelperColumn = true;
            this.cbo_FiltruSPV_Tip.DisplayMember = "display_value";
            this.cbo_FiltruSPV_Tip.DropDownWidth = 400;
            // Sits directly under the company combo: 9 + 23 pixels of height = 32, so y=34 leaves
            // a 2-pixel gap. Tab index 2 puts it after the company combo and before the
            // creation-date combo.
            this.cbo_FiltruSPV_Tip.Location = new System.Drawing.Point(7, 34);
            this.cbo_FiltruSPV_Tip.Name = "cbo_FiltruSPV_Tip";
            this.cbo_FiltruSPV_Tip.Size = new System.Drawing.Size(352, 23);
            this.cbo_FiltruSPV_Tip.TabIndex = 2;
            // The value reported on selection is the "tip" property, while the user sees
            // "display_value". The shared SelectionChangeCommitted handler receives the raw type.
            this.cbo_FiltruSPV_Tip.ValueMember = "tip";
            this.cbo_FiltruSPV_Tip.SelectionChangeCommitted += new System.EventHandler(this.multiColumnComboboxEx_FiltruSPV_Firma_SelectionChangeCommitted);
            // 
            // Column21
            // 
            Column21.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The only popup column for the type combo. It fills the width and never shrinks below
            // 100 pixels, so the text stays readable when the popup is narrowed.
            Column21.DataPropertyName = "display_value";
            Column21.HeaderText = "Tip";
            Column21.MinimumWidth = 100;
            Column21.Name = "Column21";
            Column21.ReadOnly = true;
            // 
            // cbo_FiltruSPV_Firma
            // 
            this.cbo_FiltruSPV_Firma.AutoSizePopupWidth = false;
            this.cbo_FiltruSPV_Firma.ComboBoxHeight = 17;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The company popup shows two columns: a fixed CUI column on the left and the company
            // name filling the rest.
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column19,
            this.Column20});
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.Name = "extendedDataGridView36";
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.Size = new System.Drawing.Size(398, 230);
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.TabIndex = 0;
            this.cbo_FiltruSPV_Firma.DataGridViewComboBox.UseScrollBarHelperColumn = true;
            // Displays "firma" but selects by "cui". Two companies with the same name remain
            // distinct, because the committed value is their CUI.
            this.cbo_FiltruSPV_Firma.DisplayMember = "firma";
            this.cbo_FiltruSPV_Firma.DropDownWidth = 400;
            // Top-left filter with tab index 1, so keyboard focus moves company, then type, then
            // creation date.
            this.cbo_FiltruSPV_Firma.Location = new System.Drawing.Point(7, 9);
            this.cbo_FiltruSPV_Firma.Name = "cbo_FiltruSPV_Firma";
            this.cbo_FiltruSPV_Firma.Size = new System.Drawing.Size(352, 23);
            this.cbo_FiltruSPV_Firma.TabIndex = 1;
            this.cbo_FiltruSPV_Firma.ValueMember = "cui";
            // Same handler as the other two filter combos, so choosing a company triggers the same
            // filtering path as changing the type or date.
            this.cbo_FiltruSPV_Firma.SelectionChangeCommitted += new System.EventHandler(this.multiColumnComboboxEx_FiltruSPV_Firma_SelectionChangeCommitted);
            // 
            // Column19
            // 
            Column19.DataPropertyName = "cui";
            Column19.HeaderText = "CUI";
            Column19.MinimumWidth = 80;
            Column19.Name = "Column19";
            Column19.ReadOnly = true;
            Column19.Width = 80;
            // 
            // Column20
            // 
            Column20.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Fills what Column19 leaves. With a 398-pixel popup and 80 for the CUI column, the
            // name gets about 318 pixels, less any space the scrollbar takes.
            Column20.DataPropertyName = "firma";
            Column20.HeaderText = "Denumire";
            Column20.Name = "Column20";
            Column20.ReadOnly = true;
            // 
            // extendedDataGridView_Declaratii
            // 
            this.extendedDataGridView_Declaratii.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView_Declaratii.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.extendedDataGridView_Declaratii.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.extendedDataGridView_Declaratii.ColumnHeadersDefaultCellStyleEx.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.extendedDataGridView_Declaratii.ColumnHeadersDefaultCellStyleEx.BackColor = System.Drawing.Color.Gainsboro;
            this.extendedDataGridView_Declaratii.ColumnHeadersDefaultCellStyleEx.Font = new System.Drawing.Font("Arial", 7F);
            this.extendedDataGridView_Declaratii.ColumnHeadersDefaultCellStyleEx.ForeColor = System.Drawing.SystemColors.WindowText;
            this.extendedDataGridView_Declaratii.ColumnHeadersDefaultCellStyleEx.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.extendedDataGridView_Declaratii.ColumnHeadersDefaultCellStyleEx.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            // Header text wraps. Together with the fixed 35-pixel header height, a label such as
            // "Fisier declaratie" can break onto two lines instead of being clipped at the column
            // width.
            this.extendedDataGridView_Declaratii.ColumnHeadersDefaultCellStyleEx.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // DisableResizing fixes the header row at 35 pixels. The user cannot drag it, and long
            // wrapped text beyond two lines is cut off rather than enlarging the header.
            this.extendedDataGridView_Declaratii.ColumnHeadersHeight = 35;
            this.extendedDataGridView_Declaratii.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The order of this array is the left-to-right display order of the 14 columns. The
            // trailing helper column comes last, so it stays at the right edge.
            this.extendedDataGridView_Declaratii.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Use,
            this.Column_Firma,
            this.tipDataGridViewTextBoxColumn,
            this.is_rectificativa,
            this.anDataGridViewTextBoxColumn,
            this.Column_Luna,
            this.declaratiefisierDataGridViewTextBoxColumn,
            this.Column_DataDepunere,
            this.Column_Imagine,
            this.Column_IDRecipisa,
            this.Column_DataRecipisa,
            this.Column_IDGhiseu,
            this.Column_StareDocument,
            this.dataGridViewScrollBarHelperColumn2});
            // Right-clicking anywhere in the grid opens this menu. Its Opening handler runs first
            // and can adjust or cancel it.
            this.extendedDataGridView_Declaratii.ContextMenuStrip = this.contextMenuStrip_OperatiiDeclaratie;
            // Columns bind to bs_Declaratii through their DataPropertyName. A property name absent
            // from the bound rows leaves that column's cells empty rather than failing.
            this.extendedDataGridView_Declaratii.DataSource = this.bs_Declaratii;
            // Fill docking ignores the design Location. The grid takes whatever space remains
            // after the tab page's other docked controls are placed, so the order they are added
            // to tabPagePanel_Declaratii affects its final position.
            this.extendedDataGridView_Declaratii.Dock = System.Windows.Forms.DockStyle.Fill;
            // With EditOnEnter, a cell that is not read-only enters edit mode as soon as it
            // receives focus, without a click or F2. In this grid that applies to the receipt ID
            // and receipt date columns.
            this.extendedDataGridView_Declaratii.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.extendedDataGridView_Declaratii.Location = new System.Drawing.Point(0, 62);
            this.extendedDataGridView_Declaratii.Margin = new System.Windows.Forms.Padding(0);
            // At most one row can be selected at a time, so any operation based on the selected
            // row sees a single declaration.
            this.extendedDataGridView_Declaratii.MultiSelect = false;
            this.extendedDataGridView_Declaratii.Name = "extendedDataGridView_Declaratii";
            this.extendedDataGridView_Declaratii.RowHeadersVisible = false;
            this.extendedDataGridView_Declaratii.RowTemplateEx.Height = 35;
            // The export lists use data property names ("firma", "an", ...), not column names.
            // Renaming a bound property requires updating these strings as well. The eleven
            // exported fields leave out "imagine" and the internal ID.
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("use");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("firma");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("declaratie_tip");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("is_rectificativa");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("an");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("luna");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("declaratie_fisier");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("declaratie_fisier_data");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("recipisa_id");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("recipisa_data");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.ExportColumns.Add("declaratie_stare");
            // Eight fields are listed as hidden for export, including "intern_id", which also
            // backs the invisible ID column below.
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("id");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("is_valid");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("is_signed");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("is_online");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("working");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("sortImage");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("actualizat");
            this.extendedDataGridView_Declaratii.Settings.ExportSettings.HiddenColumns.Add("intern_id");
            // Unlike the export lists, these entries are column Name values. They must match the
            // Name set on each column exactly, because the strings are not checked at compile
            // time. Twelve columns are listed; only Column_IDGhiseu and the scrollbar helper
            // column are left out.
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_Use");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_Firma");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("tipDataGridViewTextBoxColumn");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("is_rectificativa");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("anDataGridViewTextBoxColumn");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_Luna");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("declaratiefisierDataGridViewTextBoxColumn");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_DataDepunere");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_Imagine");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_IDRecipisa");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_DataRecipisa");
            this.extendedDataGridView_Declaratii.Settings.GridSettings.LockedColumns.Add("Column_StareDocument");
            // The grid's settings button is a 17-pixel square with a 14-pixel icon, drawn with
            // borders on the bottom, left and right. PreventFocus and TabStop=false keep it out of
            // keyboard navigation.
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.ImageSize = new System.Drawing.Size(14, 14);
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.Location = new System.Drawing.Point(0, 0);
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.LookAndFeel.DrawBorder = ControlLibrary2015.Buttons.EDrawBorder.BottomLeftRight;
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.LookAndFeel.PreventFocus = true;
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.Name = "";
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.Padding = new System.Windows.Forms.Padding(0);
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.Size = new System.Drawing.Size(17, 17);
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.SVGImage.ImageSize = new System.Drawing.Size(14, 14);
            // SVG paths are manifest resource names in the form assembly-namespace.folder.file. A
            // renamed or moved .svg breaks only at run time, because these are plain strings.
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.SVGImage.SVGPath = "ControlLibrary2015.Resources.SVG.settings.svg";
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.TabIndex = 0;
            this.extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.TabStop = false;
            // Worked widths: the fixed columns add up to 20+130+40+30+45+65+70+30+75+70+17 = 592,
            // and the hidden ID column does not count. That leaves 1006 - 592 = 414 pixels for the
            // two Fill columns, about 207 each at their default equal fill weight, above their
            // 100-pixel minimums.
            this.extendedDataGridView_Declaratii.Size = new System.Drawing.Size(1006, 426);
            // Same shared sortExtender as the two filter combos' popup grids.
            this.extendedDataGridView_Declaratii.SortExtender = this.sortExtender;
            this.extendedDataGridView_Declaratii.TabIndex = 4;
            this.extendedDataGridView_Declaratii.UseScrollBarHelperColumn = true;
            // RequestCustomColor is an event of the extended grid. Its handler lets the form
            // supply per-row or per-cell colours.
            this.extendedDataGridView_Declaratii.RequestCustomColor += new ControlLibrary2015.Datagrids.CustomColorEventHandler(this.extendedDataGridView_Declaratii_RequestCustomColor);
            // CellClick is routed to the handler named ..._CellContentClick, so it fires for a
            // click anywhere in a cell, not just on its content, and also for header cells, where
            // RowIndex is -1.
            this.extendedDataGridView_Declaratii.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.extendedDataGridView_Declaratii_CellContentClick);
            this.extendedDataGridView_Declaratii.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.extendedDataGridView_Declaratii_CellDoubleClick);
            this.extendedDataGridView_Declaratii.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.extendedDataGridView_Declaratii_CellEnter);
            // CellFormatting runs each time a cell is painted. The handler is on the drawing path
            // and is called very often while scrolling.
            this.extendedDataGridView_Declaratii.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.extendedDataGridViewDeclaratii_CellFormatting);
            this.extendedDataGridView_Declaratii.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.extendedDataGridView_Declaratii_CellValidated);
            this.extendedDataGridView_Declaratii.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.extendedDataGridView_Declaratii_CellValueChanged);
            // Attaching any DataError handler stops the grid from showing its built-in error
            // dialog when a bound value cannot be formatted or parsed. The handler decides what
            // the user sees.
            this.extendedDataGridView_Declaratii.DataError += ExtendedDataGridView_Declaratii_DataError;
            // The handler named ..._MouseClick is attached to MouseDown, so it runs as soon as any
            // mouse button is pressed. On a right-click that comes before the context menu
            // appears.
            this.extendedDataGridView_Declaratii.MouseDown += new System.Windows.Forms.MouseEventHandler(this.extendedDataGridView_Declaratii_MouseClick);
            // 
            // Column_Use
            // 
            Column_Use.DataPropertyName = "use";
            Column_Use.HeaderText = "";
            Column_Use.Name = "Column_Use";
            // Read-only, so a click does not edit the "use" value directly. Any change to it has
            // to be made in code, for example from a click handler.
            Column_Use.ReadOnly = true;
            Column_Use.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Column_Use.Width = 20;
            // 
            // Column_Firma
            // 
            Column_Firma.DataPropertyName = "firma";
            // Wraps long company names onto several lines within the 130-pixel width. This works
            // because rows are 35 pixels tall rather than the usual single line.
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            Column_Firma.DefaultCellStyle = dataGridViewCellStyle1;
            Column_Firma.HeaderText = "Firma";
            Column_Firma.Name = "Column_Firma";
            Column_Firma.ReadOnly = true;
            Column_Firma.Width = 130;
            // 
            // tipDataGridViewTextBoxColumn
            // 
            tipDataGridViewTextBoxColumn.DataPropertyName = "declaratie_tip";
            tipDataGridViewTextBoxColumn.HeaderText = "Decl.";
            tipDataGridViewTextBoxColumn.Name = "tipDataGridViewTextBoxColumn";
            tipDataGridViewTextBoxColumn.ReadOnly = true;
            tipDataGridViewTextBoxColumn.Width = 40;
            // 
            // is_rectificativa
            // 
            is_rectificativa.DataPropertyName = "is_rectificativa";
            is_rectificativa.HeaderText = "R";
            is_rectificativa.Name = "is_rectificativa";
            is_rectificativa.ReadOnly = true;
            is_rectificativa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            is_rectificativa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            is_rectificativa.Width = 30;
            // 
            // anDataGridViewTextBoxColumn
            // 
            anDataGridViewTextBoxColumn.DataPropertyName = "an";
            anDataGridViewTextBoxColumn.HeaderText = "An";
            anDataGridViewTextBoxColumn.Name = "anDataGridViewTextBoxColumn";
            anDataGridViewTextBoxColumn.ReadOnly = true;
            anDataGridViewTextBoxColumn.Width = 45;
            // 
            // Column_Luna
            // 
            Column_Luna.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            Column_Luna.DataGridViewComboBox.Location = new System.Drawing.Point(0, 0);
            Column_Luna.DataGridViewComboBox.Name = "dataGridViewEx1";
            Column_Luna.DataGridViewComboBox.Size = new System.Drawing.Size(240, 150);
            Column_Luna.DataGridViewComboBox.TabIndex = 0;
            // The stored "luna" value is matched against "cod" in the month list and shown as its
            // "denumire". A code missing from that list has no display text, which can raise the
            // grid's DataError.
            Column_Luna.DataPropertyName = "luna";
            Column_Luna.DisplayMember = "denumire";
            Column_Luna.HeaderText = "Luna";
            Column_Luna.Name = "Column_Luna";
            // Read-only and sortable, so the month appears as a label and its popup is never
            // opened for editing.
            Column_Luna.ReadOnly = true;
            Column_Luna.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column_Luna.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Column_Luna.ValueMember = "cod";
            Column_Luna.Width = 65;
            // 
            // declaratiefisierDataGridViewTextBoxColumn
            // 
            declaratiefisierDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            declaratiefisierDataGridViewTextBoxColumn.DataPropertyName = "declaratie_fisier";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            declaratiefisierDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            declaratiefisierDataGridViewTextBoxColumn.HeaderText = "Fisier declaratie";
            declaratiefisierDataGridViewTextBoxColumn.MinimumWidth = 100;
            declaratiefisierDataGridViewTextBoxColumn.Name = "declaratiefisierDataGridViewTextBoxColumn";
            declaratiefisierDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Column_DataDepunere
            // 
            Column_DataDepunere.DataPropertyName = "declaratie_fisier_data";
            // Shows the file time as two-digit day and month, four-digit year and 24-hour time,
            // separated by dots and colons. The header reads "Data fisier", although the column
            // name mentions submission.
            dataGridViewCellStyle3.Format = "dd.MM.yyyy HH:mm:ss";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            Column_DataDepunere.DefaultCellStyle = dataGridViewCellStyle3;
            Column_DataDepunere.HeaderText = "Data fisier";
            Column_DataDepunere.Name = "Column_DataDepunere";
            Column_DataDepunere.ReadOnly = true;
            Column_DataDepunere.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column_DataDepunere.Width = 70;
            // 
            // Column_Imagine
            // 
            Column_Imagine.DataPropertyName = "imagine";
            Column_Imagine.HeaderText = "";
            Column_Imagine.MinimumWidth = 30;
            Column_Imagine.Name = "Column_Imagine";
            Column_Imagine.ReadOnly = true;
            Column_Imagine.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Column_Imagine.Width = 30;
            // 
            // Column_IDRecipisa
            // 
            Column_IDRecipisa.DataPropertyName = "recipisa_id";
            Column_IDRecipisa.HeaderText = "ID recipisa";
            Column_IDRecipisa.Name = "Column_IDRecipisa";
            Column_IDRecipisa.Width = 75;
            // 
            // Column_DataRecipisa
            // 
            Column_DataRecipisa.DataPropertyName = "recipisa_data";
            // Receipt dates show day, month and year only. NullValue null makes a missing receipt
            // date render as an empty cell. Like the receipt ID, this column is left editable.
            dataGridViewCellStyle4.Format = "dd.MM.yyyy";
            dataGridViewCellStyle4.NullValue = null;
            Column_DataRecipisa.DefaultCellStyle = dataGridViewCellStyle4;
            Column_DataRecipisa.HeaderText = "Data recipisa";
            Column_DataRecipisa.MinimumWidth = 70;
            Column_DataRecipisa.Name = "Column_DataRecipisa";
            Column_DataRecipisa.Width = 70;
            // 
            // Column_IDGhiseu
            // 
            Column_IDGhiseu.DataPropertyName = "intern_id";
            Column_IDGhiseu.HeaderText = "ID ghiseu";
            Column_IDGhiseu.Name = "Column_IDGhiseu";
            Column_IDGhiseu.Visible = false;
            // 
            // Column_StareDocument
            // 
            Column_StareDocument.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column_StareDocument.DataPropertyName = "declaratie_stare";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            Column_StareDocument.DefaultCellStyle = dataGridViewCellStyle5;
            Column_StareDocument.HeaderText = "Stare document";
            Column_StareDocument.MinimumWidth = 100;
            Column_StareDocument.Name = "Column_StareDocument";
            Column_StareDocument.ReadOnly = true;
            // 
            // dataGridViewScrollBarHelperColumn2
            // 
            dataGridViewScrollBarHelperColumn2.HeaderText = "";
            dataGridViewScrollBarHelperColumn2.Name = "dataGridViewScrollBarHelperColumn2";
            dataGridViewScrollBarHelperColumn2.ReadOnly = true;
            dataGridViewScrollBarHelperColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dataGridViewScrollBarHelperColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewScrollBarHelperColumn2.Width = 17;
            // 
            // contextMenuStrip_OperatiiDeclaratie
            // 
            this.contextMenuStrip_OperatiiDeclaratie.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCustomText_ReanalizeazaFisier,
            this.toolStripSeparator_AnalizeazaFisier,
            this.toolStripMenuItem_Validare,
            this.toolStripMenuItem_ValidareCreearePDF,
            this.toolStripMenuItem_ValidareSemnare,
            this.toolStripSeparator_Validare,
            this.toolStripMenuItem_DeschideFisier,
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie,
            this.toolStripSeparator1,
            this.toolStripMenuItemCustomText_DeschideRecipisa,
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa,
            this.toolStripMenuItemCustomText_TiparesteRecipisa,
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa,
            this.toolStripSeparator_Online,
            this.toolStripMenuItem_DepuneOnline,
            this.toolStripSeparator_DepuneOnline,
            this.toolStripMenuItemCustomText_SendTo});
            // The runtime Name differs from the field name, so code that finds the menu by Name
            // must use "contextMenuStrip_Declaratie".
            this.contextMenuStrip_OperatiiDeclaratie.Name = "contextMenuStrip_Declaratie";
            // Worked height: 11 items of 38 = 418, plus the 51-pixel send item = 469, plus 5
            // separators of 6 = 499. 503 leaves 4 pixels for the strip's own edges.
            this.contextMenuStrip_OperatiiDeclaratie.Size = new System.Drawing.Size(315, 503);
            // The Opening handler gets a CancelEventArgs and can cancel the menu or change item
            // visibility before it shows.
            this.contextMenuStrip_OperatiiDeclaratie.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Declaratie_Opening);
            // 
            // toolStripMenuItemCustomText_ReanalizeazaFisier
            // 
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.ForeColor = System.Drawing.Color.DarkBlue;
            // Each item gets a bitmap from the form resources and also an SVG path. Both are
            // assigned, and ImageScaling None draws the bitmap at its own size.
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_ReanalizeazaFisier.Image")));
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.Name = "toolStripMenuItemCustomText_ReanalizeazaFisier";
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.Size = new System.Drawing.Size(314, 38);
            // The SVG path, like every other one in this menu, is a resource name checked only at
            // run time.
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.analiza_fisier.svg";
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.Text = "Analizeaza fisier";
            this.toolStripMenuItemCustomText_ReanalizeazaFisier.Click += new System.EventHandler(this.toolStripMenuItemCustomText_ReanalizeazaFisier_Click);
            // 
            // toolStripSeparator_AnalizeazaFisier
            // 
            this.toolStripSeparator_AnalizeazaFisier.Name = "toolStripSeparator_AnalizeazaFisier";
            this.toolStripSeparator_AnalizeazaFisier.Size = new System.Drawing.Size(311, 6);
            // 
            // toolStripMenuItem_Validare
            // 
            this.toolStripMenuItem_Validare.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItem_Validare.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_Validare.Image")));
            this.toolStripMenuItem_Validare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_Validare.Name = "toolStripMenuItem_Validare";
            this.toolStripMenuItem_Validare.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItem_Validare.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare_creare_PDF.svg";
            this.toolStripMenuItem_Validare.Text = "Validare";
            this.toolStripMenuItem_Validare.Click += new System.EventHandler(this.toolStripMenuItem_Validare_Click);
            // 
            // toolStripMenuItem_ValidareCreearePDF
            // 
            this.toolStripMenuItem_ValidareCreearePDF.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItem_ValidareCreearePDF.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_ValidareCreearePDF.Image")));
            this.toolStripMenuItem_ValidareCreearePDF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_ValidareCreearePDF.Name = "toolStripMenuItem_ValidareCreearePDF";
            this.toolStripMenuItem_ValidareCreearePDF.Size = new System.Drawing.Size(314, 38);
            // All three validation items point to the same validare_creare_PDF.svg, so their icons
            // look alike and they are told apart only by text.
            this.toolStripMenuItem_ValidareCreearePDF.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare_creare_PDF.svg";
            this.toolStripMenuItem_ValidareCreearePDF.Text = "Validare + creare PDF";
            this.toolStripMenuItem_ValidareCreearePDF.Click += new System.EventHandler(this.toolStripMenuItem_ValidareCreearePDF_Click);
            // 
            // toolStripMenuItem_ValidareSemnare
            // 
            this.toolStripMenuItem_ValidareSemnare.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItem_ValidareSemnare.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_ValidareSemnare.Image")));
            this.toolStripMenuItem_ValidareSemnare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_ValidareSemnare.Name = "toolStripMenuItem_ValidareSemnare";
            this.toolStripMenuItem_ValidareSemnare.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItem_ValidareSemnare.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare_creare_PDF.svg";
            // Third validation item. Its handler is separate from the unsigned PDF one, though the
            // icon is shared.
            this.toolStripMenuItem_ValidareSemnare.Text = "Validare + creare PDF semnat";
            this.toolStripMenuItem_ValidareSemnare.Click += new System.EventHandler(this.toolStripMenuItem_ValidareSemnare_Click);
            // 
            // toolStripSeparator_Validare
            // 
            this.toolStripSeparator_Validare.Name = "toolStripSeparator_Validare";
            this.toolStripSeparator_Validare.Size = new System.Drawing.Size(311, 6);
            // 
            // toolStripMenuItem_DeschideFisier
            // 
            this.toolStripMenuItem_DeschideFisier.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItem_DeschideFisier.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_DeschideFisier.Image")));
            this.toolStripMenuItem_DeschideFisier.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_DeschideFisier.Name = "toolStripMenuItem_DeschideFisier";
            this.toolStripMenuItem_DeschideFisier.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItem_DeschideFisier.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_fisier.svg";
            this.toolStripMenuItem_DeschideFisier.Text = "Deschide fisier";
            this.toolStripMenuItem_DeschideFisier.Click += new System.EventHandler(this.toolStripMenuItem_DeschideFisier_Click);
            // 
            // toolStripMenuItemCustomText_DeschideFolderDeclaratie
            // 
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_DeschideFolderDeclaratie.Image")));
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.Name = "toolStripMenuItemCustomText_DeschideFolderDeclaratie";
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_folder.svg";
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.Text = "Deschide folderul declaratiei";
            // The declaration-folder item uses the handler named ..._DeschideFolder_Click, while
            // the receipt-folder item has its own handler.
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie.Click += new System.EventHandler(this.toolStripMenuItemCustomText_DeschideFolder_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(311, 6);
            // 
            // toolStripMenuItemCustomText_DeschideRecipisa
            // 
            this.toolStripMenuItemCustomText_DeschideRecipisa.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItemCustomText_DeschideRecipisa.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_DeschideRecipisa.Image")));
            this.toolStripMenuItemCustomText_DeschideRecipisa.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_DeschideRecipisa.Name = "toolStripMenuItemCustomText_DeschideRecipisa";
            this.toolStripMenuItemCustomText_DeschideRecipisa.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItemCustomText_DeschideRecipisa.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_recipisa.svg";
            this.toolStripMenuItemCustomText_DeschideRecipisa.Text = "Deschide recipisa";
            // The receipt item reuses the handler named vistaButton_Recipisa_Click. It has the
            // plain EventHandler signature, so the sender here is a ToolStripItem.
            this.toolStripMenuItemCustomText_DeschideRecipisa.Click += new System.EventHandler(this.vistaButton_Recipisa_Click);
            // 
            // toolStripMenuItemCustomText_DeschideFolderRecipisa
            // 
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_DeschideFolderRecipisa.Image")));
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.Name = "toolStripMenuItemCustomText_DeschideFolderRecipisa";
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_folderul_recipisei.svg";
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.Text = "Deschide folderul recipisei";
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa.Click += new System.EventHandler(this.toolStripMenuItemCustomText_DeschideFolderRecipisa_Click);
            // 
            // toolStripMenuItemCustomText_TiparesteRecipisa
            // 
            this.toolStripMenuItemCustomText_TiparesteRecipisa.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItemCustomText_TiparesteRecipisa.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_TiparesteRecipisa.Image")));
            this.toolStripMenuItemCustomText_TiparesteRecipisa.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // White pixels of this item's bitmap are drawn as transparent. No other item in the
            // menu sets this.
            this.toolStripMenuItemCustomText_TiparesteRecipisa.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripMenuItemCustomText_TiparesteRecipisa.Name = "toolStripMenuItemCustomText_TiparesteRecipisa";
            this.toolStripMenuItemCustomText_TiparesteRecipisa.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItemCustomText_TiparesteRecipisa.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.print.svg";
            this.toolStripMenuItemCustomText_TiparesteRecipisa.Text = "Tipareste recipisa";
            // The print item has both a DropDownOpening handler and a Click handler. No drop-down
            // items are added to it in this method, so any submenu has to be built outside it.
            this.toolStripMenuItemCustomText_TiparesteRecipisa.DropDownOpening += new System.EventHandler(this.toolStripMenuItemCustomText_TiparesteRecipisa_DropDownOpening);
            this.toolStripMenuItemCustomText_TiparesteRecipisa.Click += new System.EventHandler(this.toolStripMenuItemCustomText_TiparesteRecipisa_Click);
            // 
            // toolStripMenuItemCustomText_DeschidePaginaRecipisa
            // 
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_DeschidePaginaRecipisa.Image")));
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.Name = "toolStripMenuItemCustomText_DeschidePaginaRecipisa";
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_link.svg";
            // Opens the ANAF page for the receipt of the current row, through its own click
            // handler.
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.Text = "Deschide pagina ANAF aferenta recipisei";
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa.Click += new System.EventHandler(this.toolStripMenuItemCustomText_DeschidePaginaRecipisa_Click);
            // 
            // toolStripSeparator_Online
            // 
            this.toolStripSeparator_Online.Name = "toolStripSeparator_Online";
            this.toolStripSeparator_Online.Size = new System.Drawing.Size(311, 6);
            // 
            // toolStripMenuItem_DepuneOnline
            // 
            this.toolStripMenuItem_DepuneOnline.Font = new System.Drawing.Font("Arial", 9F);
            // The online submission item is shown in crimson. Separators sit above and below it,
            // so it stands apart from the local file operations.
            this.toolStripMenuItem_DepuneOnline.ForeColor = System.Drawing.Color.Crimson;
            this.toolStripMenuItem_DepuneOnline.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_DepuneOnline.Image")));
            this.toolStripMenuItem_DepuneOnline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_DepuneOnline.Name = "toolStripMenuItem_DepuneOnline";
            this.toolStripMenuItem_DepuneOnline.Size = new System.Drawing.Size(314, 38);
            this.toolStripMenuItem_DepuneOnline.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.anaf.svg";
            this.toolStripMenuItem_DepuneOnline.Text = "Transmite declaratia ONLINE";
            this.toolStripMenuItem_DepuneOnline.Click += new System.EventHandler(this.toolStripMenuItem_DepuneOnline_Click);
            // 
            // toolStripSeparator_DepuneOnline
            // 
            this.toolStripSeparator_DepuneOnline.Name = "toolStripSeparator_DepuneOnline";
            this.toolStripSeparator_DepuneOnline.Size = new System.Drawing.Size(311, 6);
            // 
            // toolStripMenuItemCustomText_SendTo
            // 
            this.toolStripMenuItemCustomText_SendTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCustomText_Arhiveaza,
            this.toolStripMenuItem_Email});
            this.toolStripMenuItemCustomText_SendTo.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripMenuItemCustomText_SendTo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_SendTo.Image")));
            this.toolStripMenuItemCustomText_SendTo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_SendTo.Name = "toolStripMenuItemCustomText_SendTo";
            // This item is 51 pixels tall against 38 for the rest, matching the extra TextCustom
            // line set two lines below.
            this.toolStripMenuItemCustomText_SendTo.Size = new System.Drawing.Size(314, 51);
            this.toolStripMenuItemCustomText_SendTo.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.trimite.svg";
            this.toolStripMenuItemCustomText_SendTo.Text = "Trimitere ...";
            // Secondary text listing the submenu's actions. It is separate from the main
            // "Trimitere ..." label.
            this.toolStripMenuItemCustomText_SendTo.TextCustom.Text = "arhiveaza, trimite pe mail";
            // 
            // toolStripMenuItemCustomText_Arhiveaza
            // 
            this.toolStripMenuItemCustomText_Arhiveaza.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText_Arhiveaza.Image")));
            this.toolStripMenuItemCustomText_Arhiveaza.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_Arhiveaza.Name = "toolStripMenuItemCustomText_Arhiveaza";
            this.toolStripMenuItemCustomText_Arhiveaza.Size = new System.Drawing.Size(142, 38);
            this.toolStripMenuItemCustomText_Arhiveaza.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.arhiva_zip.svg";
            this.toolStripMenuItemCustomText_Arhiveaza.Text = "Arhiveaza";
            this.toolStripMenuItemCustomText_Arhiveaza.Click += new System.EventHandler(this.toolStripMenuItemCustomText_Arhiveaza_Click);
            // 
            // toolStripMenuItem_Email
            // 
            this.toolStripMenuItem_Email.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_Email.Image")));
            this.toolStripMenuItem_Email.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_Email.Name = "toolStripMenuItem_Email";
            this.toolStripMenuItem_Email.Size = new System.Drawing.Size(142, 38);
            this.toolStripMenuItem_Email.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.email.svg";
            this.toolStripMenuItem_Email.Text = "Email";
            // Email, the second submenu action, has its own click handler. Neither submenu item
            // sets a font, unlike the main items.
            this.toolStripMenuItem_Email.Click += new System.EventHandler(this.toolStripMenuItem_Email_Click);
            // 
            // dateTimePicker_LastSync
            // 
            this.dateTimePicker_LastSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker_LastSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateTimePicker_LastSync.Location = new System.Drawing.Point(840, 493);
            this.dateTimePicker_LastSync.Name = "dateTimePicker_LastSync";
            this.dateTimePicker_LastSync.Size = new System.Drawing.Size(163, 26);
            this.dateTimePicker_LastSync.TabIndex = 28;
            this.dateTimePicker_LastSync.TabStop = false;
            // DropDown and CloseUp bracket the calendar being open. TabStop false keeps it out of
            // keyboard navigation, so it changes only by mouse.
            this.dateTimePicker_LastSync.CloseUp += new System.EventHandler(this.dateTimePicker_LastSync_CloseUp);
            this.dateTimePicker_LastSync.DropDown += new System.EventHandler(this.dateTimePicker_LastSync_DropDown);
            // 
            // extendedDataGridView32
            // 
            this.extendedDataGridView32.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView32.BackgroundColor = System.Drawing.Color.White;
            this.extendedDataGridView32.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView32.Location = new System.Drawing.Point(0, 0);
            this.extendedDataGridView32.Name = "extendedDataGridView32";
            this.extendedDataGridView32.Size = new System.Drawing.Size(240, 150);
            this.extendedDataGridView32.TabIndex = 0;
            // 
            // dataGridViewImageColumn25
            // 
            dataGridViewImageColumn25.DataPropertyName = "imagine";
            dataGridViewImageColumn25.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn25.Image")));
            dataGridViewImageColumn25.Name = "dataGridViewImageColumn25";
            dataGridViewImageColumn25.ReadOnly = true;
            dataGridViewImageColumn25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn25.Width = 30;
            // 
            // extendedDataGridView35
            // 
            this.extendedDataGridView35.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView35.BackgroundColor = System.Drawing.Color.White;
            this.extendedDataGridView35.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView35.Location = new System.Drawing.Point(0, 0);
            this.extendedDataGridView35.Name = "extendedDataGridView35";
            this.extendedDataGridView35.Size = new System.Drawing.Size(240, 150);
            this.extendedDataGridView35.TabIndex = 0;
            // 
            // dataGridViewImageColumn24
            // 
            dataGridViewImageColumn24.DataPropertyName = "imagine";
            dataGridViewImageColumn24.HeaderText = "";
            dataGridViewImageColumn24.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn24.Image")));
            dataGridViewImageColumn24.Name = "dataGridViewImageColumn24";
            dataGridViewImageColumn24.ReadOnly = true;
            dataGridViewImageColumn24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn24.Width = 30;
            // 
            // contextMenuStrip_OperatiiSpeciale
            // 
            this.contextMenuStrip_OperatiiSpeciale.Name = "contextMenuStrip1";
            this.contextMenuStrip_OperatiiSpeciale.Size = new System.Drawing.Size(61, 4);
            // Uses a handler named for "Extras", although the menu field is OperatiiSpeciale.
            this.contextMenuStrip_OperatiiSpeciale.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Extras_Opening);
            // 
            // dataGridViewImageColumn31
            // 
            dataGridViewImageColumn31.DataPropertyName = "imagine";
            dataGridViewImageColumn31.HeaderText = "";
            dataGridViewImageColumn31.Name = "dataGridViewImageColumn31";
            dataGridViewImageColumn31.ReadOnly = true;
            dataGridViewImageColumn31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn31.Width = 28;
            // 
            // dataGridViewImageColumn32
            // 
            dataGridViewImageColumn32.DataPropertyName = "imagine";
            dataGridViewImageColumn32.HeaderText = "";
            dataGridViewImageColumn32.Name = "dataGridViewImageColumn32";
            dataGridViewImageColumn32.ReadOnly = true;
            dataGridViewImageColumn32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn32.Width = 28;
            // 
            // dataGridViewImageColumn33
            // 
            dataGridViewImageColumn33.DataPropertyName = "imagine";
            dataGridViewImageColumn33.HeaderText = "";
            dataGridViewImageColumn33.Name = "dataGridViewImageColumn33";
            dataGridViewImageColumn33.ReadOnly = true;
            dataGridViewImageColumn33.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn33.Width = 28;
            // 
            // dataGridViewImageColumn34
            // 
            dataGridViewImageColumn34.DataPropertyName = "imagine";
            dataGridViewImageColumn34.HeaderText = "";
            dataGridViewImageColumn34.Name = "dataGridViewImageColumn34";
            dataGridViewImageColumn34.ReadOnly = true;
            dataGridViewImageColumn34.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn34.Width = 28;
            // 
            // dataGridViewImageColumn35
            // 
            dataGridViewImageColumn35.DataPropertyName = "imagine";
            dataGridViewImageColumn35.HeaderText = "";
            dataGridViewImageColumn35.Name = "dataGridViewImageColumn35";
            dataGridViewImageColumn35.ReadOnly = true;
            dataGridViewImageColumn35.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn35.Width = 28;
            // 
            // dataGridViewImageColumn36
            // 
            dataGridViewImageColumn36.DataPropertyName = "imagine";
            dataGridViewImageColumn36.HeaderText = "";
            dataGridViewImageColumn36.Name = "dataGridViewImageColumn36";
            dataGridViewImageColumn36.ReadOnly = true;
            dataGridViewImageColumn36.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn36.Width = 28;
            // 
            // dataGridViewImageColumn37
            // 
            dataGridViewImageColumn37.DataPropertyName = "imagine";
            dataGridViewImageColumn37.HeaderText = "";
            dataGridViewImageColumn37.Name = "dataGridViewImageColumn37";
            dataGridViewImageColumn37.ReadOnly = true;
            dataGridViewImageColumn37.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridViewImageColumn37.Width = 28;
            // 
            // tabControlCustom1
            // 
            this.tabControlCustom1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCustom1.Location = new System.Drawing.Point(0, 0);
            this.tabControlCustom1.Name = "tabControlCustom1";
            this.tabControlCustom1.Size = new System.Drawing.Size(1006, 521);
            // Tabs are aligned to the bottom. The container is 488 tall inside 521, leaving 33
            // pixels for the tab strip.
            this.tabControlCustom1.TabAlignment = System.Windows.Forms.TabAlignment.Bottom;
            // The order here, declarations first and SPV second, matches the order of tabButton1
            // and tabButton2 added below.
            this.tabControlCustom1.TabContainer.Controls.Add(this.tabPagePanel_Declaratii);
            this.tabControlCustom1.TabContainer.Controls.Add(this.tabPagePanel_SPV);
            this.tabControlCustom1.TabContainer.Enabled = true;
            this.tabControlCustom1.TabContainer.Name = "TabContainer";
            this.tabControlCustom1.TabContainer.Size = new System.Drawing.Size(1006, 488);
            this.tabControlCustom1.TabContainer.TabIndex = 5;
            this.tabControlCustom1.TabContainer.TabStop = true;
            this.tabControlCustom1.TabIndex = 29;
            // 
            // tabControlCustom1.TabPanelButtons
            // 
            this.tabControlCustom1.TabPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // The button strip has AutoScroll on and WrapContents off, so extra tab buttons stay
            // on one line and scroll rather than wrap.
            this.tabControlCustom1.TabPanelButtons.AutoScroll = true;
            this.tabControlCustom1.TabPanelButtons.Controls.Add(this.tabButton1);
            this.tabControlCustom1.TabPanelButtons.Controls.Add(this.tabButton2);
            this.tabControlCustom1.TabPanelButtons.Location = new System.Drawing.Point(0, 0);
            this.tabControlCustom1.TabPanelButtons.Name = "flowLayoutPanel_TabButtons";
            this.tabControlCustom1.TabPanelButtons.Size = new System.Drawing.Size(1006, 82);
            this.tabControlCustom1.TabPanelButtons.TabIndex = 3;
            // Keeps tab buttons in a single line. Combined with AutoScroll, overflow becomes
            // scrolling.
            this.tabControlCustom1.TabPanelButtons.WrapContents = false;
            // Raised when a tab is selected. Tab-specific loading or refreshing belongs in this
            // handler.
            this.tabControlCustom1.Selected += new ControlLibrary2015.TabControls.CustomUserControl.TabControlCustomSelectedEventHandler(this.tabControlCustom1_Selected);
            // 
            // tabPagePanel_Declaratii
            // 
            this.tabPagePanel_Declaratii.Controls.Add(this.vistaButton_BrowseFolder);
            this.tabPagePanel_Declaratii.Controls.Add(this.vistaButton_OpenFile);
            this.tabPagePanel_Declaratii.Controls.Add(this.vistaButton_Extras);
            this.tabPagePanel_Declaratii.Controls.Add(this.panel3);
            this.tabPagePanel_Declaratii.Controls.Add(this.vistaButton_CreeazaPdf);
            this.tabPagePanel_Declaratii.Controls.Add(this.vistaButton_Valideaza);
            this.tabPagePanel_Declaratii.Controls.Add(this.vistaButton_Select);
            // The grid's design Location of y=62 matches the space left above it, but at run time
            // its Fill docking decides its position.
            this.tabPagePanel_Declaratii.Controls.Add(this.extendedDataGridView_Declaratii);
            this.tabPagePanel_Declaratii.Controls.Add(this.chk_SelectAll);
            this.tabPagePanel_Declaratii.Controls.Add(this.panel_FiltruDeclaratii);
            this.tabPagePanel_Declaratii.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPagePanel_Declaratii.Enabled = true;
            this.tabPagePanel_Declaratii.Name = "tabPagePanel_Declaratii";
            this.tabPagePanel_Declaratii.Size = new System.Drawing.Size(1006, 488);
            this.tabPagePanel_Declaratii.TabIndex = 0;
            // TabText is the label shown on this page's tab button.
            this.tabPagePanel_Declaratii.TabText = "Declaratii";
            // 
            // tabPagePanel_SPV
            // 
            this.tabPagePanel_SPV.Controls.Add(this.extendedDataGridView_MesajeSPV);
            this.tabPagePanel_SPV.Controls.Add(this.panel_FiltruSPV);
            // Fills the tab container, like the declarations page, so both pages occupy the same
            // 1006x488 area and only the selected one is shown.
            this.tabPagePanel_SPV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPagePanel_SPV.Enabled = true;
        }

        #endregion

    }
}
