/*
 * Builds and wires part of the main form's user interface: menu items, image and button grid
 * columns, several spare grids, action buttons, a file-system watcher, five background workers,
 * two binding sources and the message grid with its filter panel. Every control it touches must
 * already be constructed, because the method only assigns properties and adds event handlers. Data
 * reaches the message grid through bs_MesajeSPV, which points at the "mesaje_spv" table of
 * ds_Main, and the filter combo boxes sit in a panel docked above that grid. Long-running work
 * goes to the BackgroundWorker instances, whose DoWork, ProgressChanged and RunWorkerCompleted
 * handlers are attached here, while folder changes reach the form through
 * fileSystemWatcher_Declaratii on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN : Form
    {
        /// <summary>
        /// Assigns settings and attaches handlers for one group of the form's components. It must
        /// run exactly once per form instance, after every referenced field is created. Calling it
        /// a second time would subscribe each handler again, so every click or worker event would
        /// run its handler twice.
        /// </summary>
        private void InitializeComponentComponenteSiSPV()
        {
            // Reads the images stored in Form_MAIN's own resource set; each key passed to
            // GetObject below, such as "toolStripMenuItem_Deselecteaza.Image", has to match an
            // entry in that set.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_MAIN));
            // Six separate style objects are created because each one becomes the DefaultCellStyle
            // of a single column (styles 1 to 4 for the four button columns, 5 for "detalii", 6
            // for "data_creare"), so changing one column's style never changes another's.
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            // 
            // toolStripMenuItemCustomText_Despre
            // 
            this.toolStripMenuItemCustomText_Despre.Image = (Image)resources.GetObject("toolStripMenuItemCustomText_Despre.Image");
            // The bitmap from the resources is drawn at its own size because ImageScaling is None;
            // the 38-pixel item height leaves room for it.
            this.toolStripMenuItemCustomText_Despre.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_Despre.Name = "toolStripMenuItemCustomText_Despre";
            this.toolStripMenuItemCustomText_Despre.Size = new Size(260, 38);
            // The SVG path uses the embedded-resource naming form namespace.folder.file, so
            // renaming or moving the .svg file requires updating this string.
            this.toolStripMenuItemCustomText_Despre.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.despre.svg";
            this.toolStripMenuItemCustomText_Despre.Text = "Despre";
            // Selecting this menu item runs toolStripMenuItemCustomText_Despre_Click.
            this.toolStripMenuItemCustomText_Despre.Click += new EventHandler(this.toolStripMenuItemCustomText_Despre_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "imagine";
            // Image columns 1 to 14 all bind to the data property "imagine" with the header "Tip";
            // a grid that uses one of them needs rows exposing a property with exactly that name.
            this.dataGridViewImageColumn1.HeaderText = "Tip";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            // This column is 32 pixels wide, while the other "Tip" image columns are 30.
            this.dataGridViewImageColumn1.Width = 32;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.DataPropertyName = "imagine";
            this.dataGridViewImageColumn2.HeaderText = "Tip";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 30;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.DataPropertyName = "imagine";
            this.dataGridViewImageColumn3.HeaderText = "Tip";
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.Width = 30;
            // 
            // dataGridViewImageColumn4
            // 
            this.dataGridViewImageColumn4.DataPropertyName = "imagine";
            this.dataGridViewImageColumn4.HeaderText = "Tip";
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.Width = 30;
            // 
            // extendedDataGridView4
            // 
            this.extendedDataGridView4.AllwaysPositionOnLastRow = false;
            // Grid 4 is a borderless, read-only list that fills its container and shows one text
            // column; only vertical scrolling is enabled, so the Fill column has to absorb all
            // width changes.
            this.extendedDataGridView4.BackgroundColor = Color.White;
            this.extendedDataGridView4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.extendedDataGridView4.ColumnHeadersHeight = 4;
            this.extendedDataGridView4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Column headers are switched off, so rows start at the top of the grid.
            this.extendedDataGridView4.ColumnHeadersVisible = false;
            // The order in AddRange is the display order: the value column first, then the helper
            // column at the right edge.
            this.extendedDataGridView4.Columns.AddRange(new DataGridViewColumn[] {
            this.Column6,
            this.dataGridViewScrollBarHelperColumn1});
            this.extendedDataGridView4.Dock = DockStyle.Fill;
            this.extendedDataGridView4.Location = new Point(0, 0);
            this.extendedDataGridView4.Name = "extendedDataGridView4";
            this.extendedDataGridView4.ReadOnly = true;
            // Rows are built from the extended row template at a fixed 20-pixel height.
            this.extendedDataGridView4.RowTemplateEx.Height = 20;
            this.extendedDataGridView4.ScrollBars = ScrollBars.Vertical;
            this.extendedDataGridView4.Size = new Size(148, 158);
            // This grid shares the single sortExtender instance with grid 3, the message grid and
            // the combo-box popups.
            this.extendedDataGridView4.SortExtender = this.sortExtender;
            this.extendedDataGridView4.TabIndex = 0;
            // The helper column below is added to this grid because UseScrollBarHelperColumn is
            // enabled.
            this.extendedDataGridView4.UseScrollBarHelperColumn = true;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Column6 reads each row's "Value" property and, in Fill mode, takes whatever width
            // remains after the 17-pixel helper column.
            this.Column6.DataPropertyName = "Value";
            this.Column6.HeaderText = "Column6";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // dataGridViewScrollBarHelperColumn1
            // 
            this.dataGridViewScrollBarHelperColumn1.HeaderText = "";
            this.dataGridViewScrollBarHelperColumn1.Name = "dataGridViewScrollBarHelperColumn1";
            this.dataGridViewScrollBarHelperColumn1.ReadOnly = true;
            // The helper column is kept at exactly 17 pixels; it cannot be resized or sorted, so
            // user actions cannot change its width or ordering.
            this.dataGridViewScrollBarHelperColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewScrollBarHelperColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewScrollBarHelperColumn1.Width = 17;
            // 
            // extendedDataGridView3
            // 
            this.extendedDataGridView3.AllwaysPositionOnLastRow = false;
            // Grid 3 keeps the default header and scroll settings and is only given a colour, a
            // size, the shared sortExtender and the helper-column option.
            this.extendedDataGridView3.BackgroundColor = Color.White;
            this.extendedDataGridView3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView3.Location = new Point(0, 0);
            this.extendedDataGridView3.Name = "extendedDataGridView3";
            this.extendedDataGridView3.Size = new Size(240, 150);
            this.extendedDataGridView3.SortExtender = this.sortExtender;
            this.extendedDataGridView3.TabIndex = 0;
            this.extendedDataGridView3.UseScrollBarHelperColumn = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "cui";
            // Column2 shows the "cui" property in an 80-pixel column headed "CUI".
            this.Column2.HeaderText = "CUI";
            this.Column2.Name = "Column2";
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Column3 shows "denumire" and fills the remaining width of whatever grid it is added
            // to.
            this.Column3.DataPropertyName = "denumire";
            this.Column3.HeaderText = "Denumire";
            this.Column3.Name = "Column3";
            // 
            // extendedDataGridView1
            // 
            this.extendedDataGridView1.AllwaysPositionOnLastRow = false;
            // Grids 1 and 2 match grid 4 in appearance, but no columns and no SortExtender are
            // assigned to them here.
            this.extendedDataGridView1.BackgroundColor = Color.White;
            this.extendedDataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.extendedDataGridView1.ColumnHeadersHeight = 4;
            this.extendedDataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.extendedDataGridView1.Dock = DockStyle.Fill;
            this.extendedDataGridView1.Location = new Point(0, 0);
            this.extendedDataGridView1.Name = "extendedDataGridView1";
            this.extendedDataGridView1.ReadOnly = true;
            this.extendedDataGridView1.RowTemplateEx.Height = 20;
            this.extendedDataGridView1.ScrollBars = ScrollBars.Vertical;
            this.extendedDataGridView1.Size = new Size(148, 158);
            this.extendedDataGridView1.TabIndex = 0;
            // 
            // dataGridViewImageColumn5
            // 
            this.dataGridViewImageColumn5.DataPropertyName = "imagine";
            // Image columns 5 to 14 use the same binding, header and 30-pixel width as column 2.
            this.dataGridViewImageColumn5.HeaderText = "Tip";
            this.dataGridViewImageColumn5.Name = "dataGridViewImageColumn5";
            this.dataGridViewImageColumn5.Width = 30;
            // 
            // extendedDataGridView2
            // 
            this.extendedDataGridView2.AllwaysPositionOnLastRow = false;
            // Grid 2 has the same borderless, read-only, docked configuration as grid 1.
            this.extendedDataGridView2.BackgroundColor = Color.White;
            this.extendedDataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.extendedDataGridView2.ColumnHeadersHeight = 4;
            this.extendedDataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.extendedDataGridView2.Dock = DockStyle.Fill;
            this.extendedDataGridView2.Location = new Point(0, 0);
            this.extendedDataGridView2.Name = "extendedDataGridView2";
            this.extendedDataGridView2.ReadOnly = true;
            this.extendedDataGridView2.RowTemplateEx.Height = 20;
            this.extendedDataGridView2.ScrollBars = ScrollBars.Vertical;
            this.extendedDataGridView2.Size = new Size(148, 158);
            this.extendedDataGridView2.TabIndex = 0;
            // 
            // dataGridViewImageColumn6
            // 
            this.dataGridViewImageColumn6.DataPropertyName = "imagine";
            this.dataGridViewImageColumn6.HeaderText = "Tip";
            this.dataGridViewImageColumn6.Name = "dataGridViewImageColumn6";
            this.dataGridViewImageColumn6.Width = 30;
            // 
            // dataGridViewImageColumn7
            // 
            this.dataGridViewImageColumn7.DataPropertyName = "imagine";
            this.dataGridViewImageColumn7.HeaderText = "Tip";
            this.dataGridViewImageColumn7.Name = "dataGridViewImageColumn7";
            this.dataGridViewImageColumn7.Width = 30;
            // 
            // dataGridViewImageColumn8
            // 
            this.dataGridViewImageColumn8.DataPropertyName = "imagine";
            this.dataGridViewImageColumn8.HeaderText = "Tip";
            this.dataGridViewImageColumn8.Name = "dataGridViewImageColumn8";
            this.dataGridViewImageColumn8.Width = 30;
            // 
            // dataGridViewImageColumn9
            // 
            this.dataGridViewImageColumn9.DataPropertyName = "imagine";
            this.dataGridViewImageColumn9.HeaderText = "Tip";
            this.dataGridViewImageColumn9.Name = "dataGridViewImageColumn9";
            this.dataGridViewImageColumn9.Width = 30;
            // 
            // dataGridViewImageColumn10
            // 
            this.dataGridViewImageColumn10.DataPropertyName = "imagine";
            this.dataGridViewImageColumn10.HeaderText = "Tip";
            this.dataGridViewImageColumn10.Name = "dataGridViewImageColumn10";
            this.dataGridViewImageColumn10.Width = 30;
            // 
            // dataGridViewImageColumn11
            // 
            this.dataGridViewImageColumn11.DataPropertyName = "imagine";
            this.dataGridViewImageColumn11.HeaderText = "Tip";
            this.dataGridViewImageColumn11.Name = "dataGridViewImageColumn11";
            this.dataGridViewImageColumn11.Width = 30;
            // 
            // dataGridViewImageColumn12
            // 
            this.dataGridViewImageColumn12.DataPropertyName = "imagine";
            this.dataGridViewImageColumn12.HeaderText = "Tip";
            this.dataGridViewImageColumn12.Name = "dataGridViewImageColumn12";
            this.dataGridViewImageColumn12.Width = 30;
            // 
            // dataGridViewImageColumn13
            // 
            this.dataGridViewImageColumn13.DataPropertyName = "imagine";
            this.dataGridViewImageColumn13.HeaderText = "Tip";
            this.dataGridViewImageColumn13.Name = "dataGridViewImageColumn13";
            this.dataGridViewImageColumn13.Width = 30;
            // 
            // dataGridViewImageColumn14
            // 
            this.dataGridViewImageColumn14.DataPropertyName = "imagine";
            this.dataGridViewImageColumn14.HeaderText = "Tip";
            this.dataGridViewImageColumn14.Name = "dataGridViewImageColumn14";
            this.dataGridViewImageColumn14.Width = 30;
            // 
            // dataGridViewImageColumn15
            // 
            this.dataGridViewImageColumn15.DataPropertyName = "imagine";
            this.dataGridViewImageColumn15.HeaderText = "Tip";
            this.dataGridViewImageColumn15.Name = "dataGridViewImageColumn15";
            // Image columns 15 to 21 are additionally marked ReadOnly; columns 2 to 14, 22 and 23
            // are not.
            this.dataGridViewImageColumn15.ReadOnly = true;
            this.dataGridViewImageColumn15.Width = 30;
            // 
            // dataGridViewImageColumn16
            // 
            this.dataGridViewImageColumn16.DataPropertyName = "imagine";
            this.dataGridViewImageColumn16.HeaderText = "Tip";
            this.dataGridViewImageColumn16.Name = "dataGridViewImageColumn16";
            this.dataGridViewImageColumn16.ReadOnly = true;
            this.dataGridViewImageColumn16.Width = 30;
            // 
            // dataGridViewImageColumn17
            // 
            this.dataGridViewImageColumn17.DataPropertyName = "imagine";
            this.dataGridViewImageColumn17.HeaderText = "Tip";
            this.dataGridViewImageColumn17.Name = "dataGridViewImageColumn17";
            this.dataGridViewImageColumn17.ReadOnly = true;
            this.dataGridViewImageColumn17.Width = 30;
            // 
            // dataGridViewImageColumn18
            // 
            this.dataGridViewImageColumn18.DataPropertyName = "imagine";
            this.dataGridViewImageColumn18.HeaderText = "Tip";
            this.dataGridViewImageColumn18.Name = "dataGridViewImageColumn18";
            this.dataGridViewImageColumn18.ReadOnly = true;
            this.dataGridViewImageColumn18.Width = 30;
            // 
            // dataGridViewImageColumn19
            // 
            this.dataGridViewImageColumn19.DataPropertyName = "imagine";
            this.dataGridViewImageColumn19.HeaderText = "Tip";
            this.dataGridViewImageColumn19.Name = "dataGridViewImageColumn19";
            this.dataGridViewImageColumn19.ReadOnly = true;
            this.dataGridViewImageColumn19.Width = 30;
            // 
            // dataGridViewImageColumn20
            // 
            this.dataGridViewImageColumn20.DataPropertyName = "imagine";
            this.dataGridViewImageColumn20.HeaderText = "Tip";
            this.dataGridViewImageColumn20.Name = "dataGridViewImageColumn20";
            this.dataGridViewImageColumn20.ReadOnly = true;
            this.dataGridViewImageColumn20.Width = 30;
            // 
            // dataGridViewImageColumn21
            // 
            this.dataGridViewImageColumn21.DataPropertyName = "imagine";
            this.dataGridViewImageColumn21.HeaderText = "Tip";
            this.dataGridViewImageColumn21.Name = "dataGridViewImageColumn21";
            this.dataGridViewImageColumn21.ReadOnly = true;
            this.dataGridViewImageColumn21.Width = 30;
            // 
            // dataGridViewImageColumn22
            // 
            this.dataGridViewImageColumn22.DataPropertyName = "imagine";
            this.dataGridViewImageColumn22.HeaderText = "Tip";
            this.dataGridViewImageColumn22.Name = "dataGridViewImageColumn22";
            // Column 22, like column 23, keeps the default ReadOnly value.
            this.dataGridViewImageColumn22.Width = 30;
            // 
            // dataGridViewImageColumn23
            // 
            this.dataGridViewImageColumn23.DataPropertyName = "imagine";
            this.dataGridViewImageColumn23.HeaderText = "Tip";
            this.dataGridViewImageColumn23.Name = "dataGridViewImageColumn23";
            this.dataGridViewImageColumn23.Width = 30;
            // 
            // backgroundWorker_LoadData
            // 
            this.backgroundWorker_LoadData.WorkerReportsProgress = true;
            // Both flags must stay true: calling ReportProgress on a worker that does not report
            // progress, or CancelAsync on one that does not support cancellation, throws
            // InvalidOperationException.
            this.backgroundWorker_LoadData.WorkerSupportsCancellation = true;
            // DoWork runs on a pool thread, so its handler must not touch controls directly.
            // ProgressChanged and RunWorkerCompleted are raised through the context captured by
            // RunWorkerAsync, which means they run on the UI thread when the worker is started
            // from it.
            this.backgroundWorker_LoadData.DoWork += new DoWorkEventHandler(this.backgroundWorker_LoadData_DoWork);
            this.backgroundWorker_LoadData.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_LoadData_ProgressChanged);
            this.backgroundWorker_LoadData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_LoadData_RunWorkerCompleted);
            // 
            // vistaButton_CreeazaPdf
            // 
            this.vistaButton_CreeazaPdf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Anchoring to the bottom and right keeps the button at a fixed distance from the
            // lower-right corner when its container is resized.
            this.vistaButton_CreeazaPdf.ImageAlign = ContentAlignment.MiddleCenter;
            // The two action buttons sit side by side with a 2-pixel gap: the validate button
            // spans x 883 to 920 (883 + 37), and this one starts at 922.
            this.vistaButton_CreeazaPdf.Location = new Point(922, 261);
            this.vistaButton_CreeazaPdf.LookAndFeel.BorderColor = Color.Silver;
            this.vistaButton_CreeazaPdf.LookAndFeel.ButtonColor = Color.LightGray;
            this.vistaButton_CreeazaPdf.Name = "vistaButton_CreeazaPdf";
            this.vistaButton_CreeazaPdf.Size = new Size(37, 34);
            this.vistaButton_CreeazaPdf.SVGImage.ImageSize = new Size(24, 24);
            this.vistaButton_CreeazaPdf.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.pdf.svg";
            this.vistaButton_CreeazaPdf.TabIndex = 1;
            // The tooltip text is attached through toolTip1, not through a property of the button.
            this.toolTip1.SetToolTip(this.vistaButton_CreeazaPdf, "Validare + creare PDF (documente selectate)");
            // The button starts hidden; it only appears when code elsewhere sets Visible to true.
            this.vistaButton_CreeazaPdf.Visible = false;
            this.vistaButton_CreeazaPdf.Click += new EventHandler(this.vistaButton_CreeazaPdf_Click);
            // All three buttons in this group share the vistaButton_MouseLeave and
            // vistaButton_MouseMove handlers, so those handlers must work out which button raised
            // the event from the sender.
            this.vistaButton_CreeazaPdf.MouseLeave += new EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_CreeazaPdf.MouseMove += new MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_Valideaza
            // 
            this.vistaButton_Valideaza.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vistaButton_Valideaza.ImageAlign = ContentAlignment.MiddleCenter;
            // Placed 39 pixels left of the PDF button (37 wide plus a 2-pixel gap) and also hidden
            // at start.
            this.vistaButton_Valideaza.Location = new Point(883, 261);
            this.vistaButton_Valideaza.LookAndFeel.BorderColor = Color.Silver;
            this.vistaButton_Valideaza.LookAndFeel.ButtonColor = Color.LightGray;
            this.vistaButton_Valideaza.Name = "vistaButton_Valideaza";
            this.vistaButton_Valideaza.Size = new Size(37, 34);
            this.vistaButton_Valideaza.SVGImage.ImageSize = new Size(24, 24);
            this.vistaButton_Valideaza.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.fa_check.svg";
            this.vistaButton_Valideaza.TabIndex = 2;
            this.toolTip1.SetToolTip(this.vistaButton_Valideaza, "Validare documente selectate");
            this.vistaButton_Valideaza.Visible = false;
            // Clicking runs vistaButton_Valideaza_Click; the tooltip says it acts on the selected
            // documents.
            this.vistaButton_Valideaza.Click += new EventHandler(this.vistaButton_Valideaza_Click);
            this.vistaButton_Valideaza.MouseLeave += new EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_Valideaza.MouseMove += new MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_Select
            // 
            this.vistaButton_Select.BackgroundImageLayout = ImageLayout.None;
            // A narrow 18 x 32 button at the left edge that shows a 20 x 20 SVG icon and only
            // draws its border while the mouse is over it.
            this.vistaButton_Select.ImageAlign = ContentAlignment.MiddleCenter;
            this.vistaButton_Select.ImageSize = new Size(20, 20);
            this.vistaButton_Select.Location = new Point(2, 63);
            this.vistaButton_Select.LookAndFeel.ButtonColor = Color.White;
            this.vistaButton_Select.LookAndFeel.DrawBorder = ControlLibrary2015.Buttons.EDrawBorder.OnMouseOver;
            // PreventFocus together with TabStop = false stops the button from taking keyboard
            // focus, so clicking it leaves focus on the previously focused control.
            this.vistaButton_Select.LookAndFeel.PreventFocus = true;
            this.vistaButton_Select.Name = "vistaButton_Select";
            this.vistaButton_Select.Size = new Size(18, 32);
            this.vistaButton_Select.SVGImage.ImageSize = new Size(20, 20);
            this.vistaButton_Select.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare.svg";
            this.vistaButton_Select.TabIndex = 2;
            this.vistaButton_Select.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_Select, "Selecteaza documente");
            // The click handler attached here is pictureBox_Select_Click, so any change to this
            // button's click behaviour belongs in that method.
            this.vistaButton_Select.Click += new EventHandler(this.pictureBox_Select_Click);
            this.vistaButton_Select.MouseLeave += new EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_Select.MouseMove += new MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // btn_DescarcaPDF_SPV
            // 
            this.btn_DescarcaPDF_SPV.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Anchored top-right, so the two top buttons move with the right edge of
            // panel_FiltruSPV when it is resized.
            this.btn_DescarcaPDF_SPV.ImageAlign = ContentAlignment.MiddleCenter;
            this.btn_DescarcaPDF_SPV.ImageSize = new Size(28, 28);
            // Placed 2 pixels to the right of the refresh button, which spans x 919 to 956.
            this.btn_DescarcaPDF_SPV.Location = new Point(958, 23);
            this.btn_DescarcaPDF_SPV.Name = "btn_DescarcaPDF_SPV";
            this.btn_DescarcaPDF_SPV.Size = new Size(37, 34);
            this.btn_DescarcaPDF_SPV.SVGImage.ImageSize = new Size(28, 28);
            this.btn_DescarcaPDF_SPV.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.pdf.svg";
            this.btn_DescarcaPDF_SPV.TabIndex = 31;
            this.btn_DescarcaPDF_SPV.TabStop = false;
            // The tooltip reads "Vizualizeaza mesaj", while the click goes to
            // btn_DescarcaPDF_SPV_Click.
            this.toolTip1.SetToolTip(this.btn_DescarcaPDF_SPV, "Vizualizeaza mesaj");
            this.btn_DescarcaPDF_SPV.Click += new EventHandler(this.btn_DescarcaPDF_SPV_Click);
            // 
            // btn_ActualizeazaDateSPV
            // 
            this.btn_ActualizeazaDateSPV.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_ActualizeazaDateSPV.ImageAlign = ContentAlignment.MiddleCenter;
            this.btn_ActualizeazaDateSPV.Location = new Point(919, 23);
            this.btn_ActualizeazaDateSPV.Name = "btn_ActualizeazaDateSPV";
            this.btn_ActualizeazaDateSPV.Size = new Size(37, 34);
            this.btn_ActualizeazaDateSPV.SVGImage.ImageSize = new Size(24, 24);
            this.btn_ActualizeazaDateSPV.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.sincronizare.svg";
            // TabIndex is set but has no effect on keyboard navigation, because TabStop is false.
            this.btn_ActualizeazaDateSPV.TabIndex = 30;
            this.btn_ActualizeazaDateSPV.TabStop = false;
            this.toolTip1.SetToolTip(this.btn_ActualizeazaDateSPV, "Actualizeaza date");
            this.btn_ActualizeazaDateSPV.Click += new EventHandler(this.btn_ActualizeazaDateSPV_Click);
            // 
            // dataGridViewImageColumn26
            // 
            this.dataGridViewImageColumn26.DataPropertyName = "imagine";
            // Image columns 26, 27 and 28 bind to "imagine" as well, are 35 pixels wide and have
            // no header text set here.
            this.dataGridViewImageColumn26.Name = "dataGridViewImageColumn26";
            this.dataGridViewImageColumn26.ReadOnly = true;
            this.dataGridViewImageColumn26.Width = 35;
            // 
            // dataGridViewButtonColumnEx1
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // All four button columns use the same font, size and character-set byte, each through
            // its own style instance.
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.dataGridViewButtonColumnEx1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewButtonColumnEx1.Name = "dataGridViewButtonColumnEx1";
            this.dataGridViewButtonColumnEx1.Text = "operatii";
            // With UseColumnTextForButtonValue, every cell's button shows the column's Text
            // ("operatii") instead of a bound cell value, so no data property is needed.
            this.dataGridViewButtonColumnEx1.UseColumnTextForButtonValue = true;
            // Button columns 1 and 4 start hidden; columns 2 and 3 are visible.
            this.dataGridViewButtonColumnEx1.Visible = false;
            this.dataGridViewButtonColumnEx1.Width = 70;
            // 
            // dataGridViewButtonColumnEx2
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.dataGridViewButtonColumnEx2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewButtonColumnEx2.Name = "dataGridViewButtonColumnEx2";
            this.dataGridViewButtonColumnEx2.Text = "operatii";
            this.dataGridViewButtonColumnEx2.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumnEx2.Width = 70;
            // 
            // dataGridViewImageColumn27
            // 
            this.dataGridViewImageColumn27.DataPropertyName = "imagine";
            this.dataGridViewImageColumn27.Name = "dataGridViewImageColumn27";
            this.dataGridViewImageColumn27.ReadOnly = true;
            this.dataGridViewImageColumn27.Width = 35;
            // 
            // dataGridViewButtonColumnEx3
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.dataGridViewButtonColumnEx3.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewButtonColumnEx3.Name = "dataGridViewButtonColumnEx3";
            this.dataGridViewButtonColumnEx3.Text = "operatii";
            this.dataGridViewButtonColumnEx3.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumnEx3.Width = 70;
            // 
            // dataGridViewImageColumn28
            // 
            this.dataGridViewImageColumn28.DataPropertyName = "imagine";
            this.dataGridViewImageColumn28.Name = "dataGridViewImageColumn28";
            this.dataGridViewImageColumn28.ReadOnly = true;
            this.dataGridViewImageColumn28.Width = 35;
            // 
            // dataGridViewButtonColumnEx4
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.dataGridViewButtonColumnEx4.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewButtonColumnEx4.Name = "dataGridViewButtonColumnEx4";
            this.dataGridViewButtonColumnEx4.Text = "operatii";
            this.dataGridViewButtonColumnEx4.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumnEx4.Visible = false;
            this.dataGridViewButtonColumnEx4.Width = 70;
            // 
            // fileSystemWatcher_Declaratii
            // 
            this.fileSystemWatcher_Declaratii.EnableRaisingEvents = true;
            this.fileSystemWatcher_Declaratii.IncludeSubdirectories = true;
            // Using the form as SynchronizingObject makes the watcher raise its events on the UI
            // thread, so the handlers can update controls directly. It also means a slow handler
            // blocks the UI.
            this.fileSystemWatcher_Declaratii.SynchronizingObject = this;
            this.fileSystemWatcher_Declaratii.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Declaratii_Changed);
            // Created and Changed share one handler, so that handler cannot tell a new file from a
            // modified one by its name alone and must check the event's ChangeType if it needs to.
            this.fileSystemWatcher_Declaratii.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Declaratii_Changed);
            this.fileSystemWatcher_Declaratii.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Declaratii_Deleted);
            // Renamed uses a RenamedEventHandler, whose arguments carry both the old and the new
            // path.
            this.fileSystemWatcher_Declaratii.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher_Declaratii_Renamed);
            // 
            // backgroundWorker_DescarcaRecipise
            // 
            this.backgroundWorker_DescarcaRecipise.WorkerReportsProgress = true;
            // This worker can report progress and be cancelled, but only DoWork and
            // RunWorkerCompleted handlers are attached here.
            this.backgroundWorker_DescarcaRecipise.WorkerSupportsCancellation = true;
            this.backgroundWorker_DescarcaRecipise.DoWork += new DoWorkEventHandler(this.backgroundWorker_DescarcaRecipise_DoWork);
            this.backgroundWorker_DescarcaRecipise.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_DescarcaRecipise_RunWorkerCompleted);
            // 
            // extendedDataGridView20
            // 
            this.extendedDataGridView20.AllwaysPositionOnLastRow = false;
            // Grids 20 to 25 and 27 share one minimal setup: white background, fixed header
            // height, default 240 x 150 size at the origin, and no SortExtender.
            this.extendedDataGridView20.BackgroundColor = Color.White;
            this.extendedDataGridView20.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView20.Location = new Point(0, 0);
            this.extendedDataGridView20.Name = "extendedDataGridView20";
            this.extendedDataGridView20.Size = new Size(240, 150);
            this.extendedDataGridView20.TabIndex = 0;
            // 
            // extendedDataGridView21
            // 
            this.extendedDataGridView21.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView21.BackgroundColor = Color.White;
            this.extendedDataGridView21.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView21.Location = new Point(0, 0);
            this.extendedDataGridView21.Name = "extendedDataGridView21";
            this.extendedDataGridView21.Size = new Size(240, 150);
            this.extendedDataGridView21.TabIndex = 0;
            // 
            // extendedDataGridView22
            // 
            this.extendedDataGridView22.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView22.BackgroundColor = Color.White;
            this.extendedDataGridView22.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView22.Location = new Point(0, 0);
            this.extendedDataGridView22.Name = "extendedDataGridView22";
            this.extendedDataGridView22.Size = new Size(240, 150);
            this.extendedDataGridView22.TabIndex = 0;
            // 
            // extendedDataGridView23
            // 
            this.extendedDataGridView23.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView23.BackgroundColor = Color.White;
            this.extendedDataGridView23.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView23.Location = new Point(0, 0);
            this.extendedDataGridView23.Name = "extendedDataGridView23";
            this.extendedDataGridView23.Size = new Size(240, 150);
            this.extendedDataGridView23.TabIndex = 0;
            // 
            // extendedDataGridView24
            // 
            this.extendedDataGridView24.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView24.BackgroundColor = Color.White;
            this.extendedDataGridView24.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView24.Location = new Point(0, 0);
            this.extendedDataGridView24.Name = "extendedDataGridView24";
            this.extendedDataGridView24.Size = new Size(240, 150);
            this.extendedDataGridView24.TabIndex = 0;
            // 
            // extendedDataGridView25
            // 
            this.extendedDataGridView25.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView25.BackgroundColor = Color.White;
            this.extendedDataGridView25.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView25.Location = new Point(0, 0);
            this.extendedDataGridView25.Name = "extendedDataGridView25";
            this.extendedDataGridView25.Size = new Size(240, 150);
            this.extendedDataGridView25.TabIndex = 0;
            // 
            // dataGridViewImageColumn29
            // 
            this.dataGridViewImageColumn29.DataPropertyName = "imagine";
            this.dataGridViewImageColumn29.HeaderText = "";
            this.dataGridViewImageColumn29.Name = "dataGridViewImageColumn29";
            this.dataGridViewImageColumn29.ReadOnly = true;
            // Image columns are not sortable by default; SortMode Automatic lets a header click
            // sort columns 29 and 30 by their "imagine" values.
            this.dataGridViewImageColumn29.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn29.Width = 28;
            // 
            // contextMenuStrip_Select
            // 
            this.contextMenuStrip_Select.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem_SelecteazaTot,
            this.toolStripMenuItem_Nedepuse,
            this.toolStripMenuItem_Depuse,
            this.toolStripSeparator9,
            this.toolStripMenuItem_Deselecteaza});
            // Menu order: select all, the two checkable filters, a separator, then deselect all.
            this.contextMenuStrip_Select.Name = "contextMenuStrip_Select";
            this.contextMenuStrip_Select.Size = new Size(221, 106);
            // 
            // toolStripMenuItem_SelecteazaTot
            // 
            this.toolStripMenuItem_SelecteazaTot.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItem_SelecteazaTot.Name = "toolStripMenuItem_SelecteazaTot";
            this.toolStripMenuItem_SelecteazaTot.Size = new Size(220, 24);
            this.toolStripMenuItem_SelecteazaTot.Text = "Selecteaza toate declaratiile";
            // Each selection item defines an italic Arial font for its secondary text but sets
            // that text to null.
            this.toolStripMenuItem_SelecteazaTot.TextCustom.Font = new Font("Arial", 8.25F, FontStyle.Italic);
            this.toolStripMenuItem_SelecteazaTot.TextCustom.Text = null;
            this.toolStripMenuItem_SelecteazaTot.Click += new EventHandler(this.toolStripMenuItem_SelecteazaTot_Click);
            // 
            // toolStripMenuItem_Nedepuse
            // 
            this.toolStripMenuItem_Nedepuse.CheckOnClick = true;
            // CheckOnClick flips the item's Checked state on every click, so "nedepuse" and
            // "depuse" behave as independent toggles and can both be checked at once.
            this.toolStripMenuItem_Nedepuse.Name = "toolStripMenuItem_Nedepuse";
            this.toolStripMenuItem_Nedepuse.Size = new Size(220, 24);
            this.toolStripMenuItem_Nedepuse.Text = "Declaratiile nedepuse";
            this.toolStripMenuItem_Nedepuse.TextCustom.Font = new Font("Arial", 8.25F, FontStyle.Italic);
            this.toolStripMenuItem_Nedepuse.TextCustom.Text = null;
            this.toolStripMenuItem_Nedepuse.Click += new EventHandler(this.toolStripMenuItem_Nedepuse_Click);
            // 
            // toolStripMenuItem_Depuse
            // 
            this.toolStripMenuItem_Depuse.CheckOnClick = true;
            this.toolStripMenuItem_Depuse.Name = "toolStripMenuItem_Depuse";
            this.toolStripMenuItem_Depuse.Size = new Size(220, 24);
            this.toolStripMenuItem_Depuse.Text = "Declaratiile depuse";
            this.toolStripMenuItem_Depuse.TextCustom.Font = new Font("Arial", 8.25F, FontStyle.Italic);
            this.toolStripMenuItem_Depuse.TextCustom.Text = null;
            // The "depuse" toggle is handled by its own toolStripMenuItem_Depuse_Click method.
            this.toolStripMenuItem_Depuse.Click += new EventHandler(this.toolStripMenuItem_Depuse_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // A 6-pixel separator divides the selection items from the deselect item.
            this.toolStripSeparator9.Size = new Size(217, 6);
            // 
            // toolStripMenuItem_Deselecteaza
            // 
            this.toolStripMenuItem_Deselecteaza.Image = (Image)resources.GetObject("toolStripMenuItem_Deselecteaza.Image");
            // This item carries both a bitmap from the resources and an SVG icon, which reuses the
            // validation icon drawn in red at 18 x 18.
            this.toolStripMenuItem_Deselecteaza.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItem_Deselecteaza.Name = "toolStripMenuItem_Deselecteaza";
            this.toolStripMenuItem_Deselecteaza.Size = new Size(220, 24);
            this.toolStripMenuItem_Deselecteaza.SVGImage.FillColor = Color.Red;
            this.toolStripMenuItem_Deselecteaza.SVGImage.ImageSize = new Size(18, 18);
            this.toolStripMenuItem_Deselecteaza.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare.svg";
            this.toolStripMenuItem_Deselecteaza.Text = "Deselecteaza tot";
            this.toolStripMenuItem_Deselecteaza.Click += new EventHandler(this.toolStripMenuItem_Deselecteaza_Click);
            // 
            // backgroundWorker_Arhiveaza
            // 
            this.backgroundWorker_Arhiveaza.WorkerReportsProgress = true;
            // The archive worker has the full set of handlers (work, progress and completion) plus
            // cancellation support.
            this.backgroundWorker_Arhiveaza.WorkerSupportsCancellation = true;
            this.backgroundWorker_Arhiveaza.DoWork += new DoWorkEventHandler(this.backgroundWorker_Arhiveaza_DoWork);
            this.backgroundWorker_Arhiveaza.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_Arhiveaza_ProgressChanged);
            this.backgroundWorker_Arhiveaza.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_Arhiveaza_RunWorkerCompleted);
            // 
            // extendedDataGridView27
            // 
            this.extendedDataGridView27.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView27.BackgroundColor = Color.White;
            this.extendedDataGridView27.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView27.Location = new Point(0, 0);
            this.extendedDataGridView27.Name = "extendedDataGridView27";
            this.extendedDataGridView27.Size = new Size(240, 150);
            this.extendedDataGridView27.TabIndex = 0;
            // 
            // dataGridViewImageColumn30
            // 
            this.dataGridViewImageColumn30.DataPropertyName = "imagine";
            this.dataGridViewImageColumn30.HeaderText = "";
            this.dataGridViewImageColumn30.Name = "dataGridViewImageColumn30";
            this.dataGridViewImageColumn30.ReadOnly = true;
            this.dataGridViewImageColumn30.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn30.Width = 28;
            // 
            // backgroundWorker_DescarcaRecipiseCurente
            // 
            this.backgroundWorker_DescarcaRecipiseCurente.WorkerReportsProgress = true;
            this.backgroundWorker_DescarcaRecipiseCurente.WorkerSupportsCancellation = true;
            this.backgroundWorker_DescarcaRecipiseCurente.DoWork += new DoWorkEventHandler(this.backgroundWorker_DescarcaRecipiseCurente_DoWork);
            // This worker reuses backgroundWorker_DescarcaRecipise_RunWorkerCompleted, so that
            // completion handler runs for both receipt workers and must not assume which one
            // finished.
            this.backgroundWorker_DescarcaRecipiseCurente.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_DescarcaRecipise_RunWorkerCompleted);
            // 
            // bs_Status
            // 
            this.bs_Status.DataMember = "status";
            // DataMember must match a table name in ds_Main exactly; here it binds to the "status"
            // table.
            this.bs_Status.DataSource = this.ds_Main;
            // 
            // bgwUploadFGO
            // 
            this.bgwUploadFGO.WorkerReportsProgress = true;
            // The FGO upload worker reports progress and can be cancelled, and has its own DoWork,
            // ProgressChanged and RunWorkerCompleted handlers.
            this.bgwUploadFGO.WorkerSupportsCancellation = true;
            this.bgwUploadFGO.DoWork += new DoWorkEventHandler(this.bgwUploadFGO_DoWork);
            this.bgwUploadFGO.ProgressChanged += new ProgressChangedEventHandler(this.bgwUploadFGO_ProgressChanged);
            this.bgwUploadFGO.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwUploadFGO_RunWorkerCompleted);
            // 
            // extendedDataGridView_MesajeSPV
            // 
            this.extendedDataGridView_MesajeSPV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Main message grid: borderless, with single-line header borders and 35-pixel headers.
            this.extendedDataGridView_MesajeSPV.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.extendedDataGridView_MesajeSPV.ColumnHeadersHeight = 35;
            // These nine columns appear in this order, with the scroll-bar helper column placed
            // last.
            this.extendedDataGridView_MesajeSPV.Columns.AddRange(new DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.firmaDataGridViewTextBoxColumn,
            this.Column_SPV_CUI,
            this.tipDataGridViewTextBoxColumn1,
            this.detaliiDataGridViewTextBoxColumn,
            this.Column5,
            this.datacreareDataGridViewTextBoxColumn,
            this.idsolicitareDataGridViewTextBoxColumn,
            this.dataGridViewScrollBarHelperColumn4});
            // Right-clicking the grid opens contextMenuStripEx_OperatiiMesajeSPV; its Opening
            // handler decides what it shows.
            this.extendedDataGridView_MesajeSPV.ContextMenuStrip = this.contextMenuStripEx_OperatiiMesajeSPV;
            // Rows come from bs_MesajeSPV, so filtering or sorting that binding source changes
            // what this grid shows.
            this.extendedDataGridView_MesajeSPV.DataSource = this.bs_MesajeSPV;
            this.extendedDataGridView_MesajeSPV.Dock = DockStyle.Fill;
            // With EditProgrammatically, cells only enter edit mode when code calls BeginEdit;
            // typing or clicking never starts an edit.
            this.extendedDataGridView_MesajeSPV.EditMode = DataGridViewEditMode.EditProgrammatically;
            // Visual styles are turned off for headers so the custom header border style and
            // colours take effect instead of the system theme.
            this.extendedDataGridView_MesajeSPV.EnableHeadersVisualStyles = false;
            this.extendedDataGridView_MesajeSPV.GridColor = Color.WhiteSmoke;
            // The grid starts at y = 62, directly under the 62-pixel filter panel, and Dock Fill
            // keeps it there as the form is resized.
            this.extendedDataGridView_MesajeSPV.Location = new Point(0, 62);
            this.extendedDataGridView_MesajeSPV.Name = "extendedDataGridView_MesajeSPV";
            this.extendedDataGridView_MesajeSPV.RowHeadersVisible = false;
            // Rows are 35 pixels high, which gives the wrapped text in the details and date
            // columns room for more than one line.
            this.extendedDataGridView_MesajeSPV.RowTemplateEx.Height = 35;
            this.extendedDataGridView_MesajeSPV.Size = new Size(1006, 426);
            this.extendedDataGridView_MesajeSPV.SortExtender = this.sortExtender;
            this.extendedDataGridView_MesajeSPV.TabIndex = 1;
            this.extendedDataGridView_MesajeSPV.UseScrollBarHelperColumn = true;
            // RequestCustomColor lets extendedDataGridView_MesajeSPV_RequestCustomColor choose
            // colours per row or cell.
            this.extendedDataGridView_MesajeSPV.RequestCustomColor += new ControlLibrary2015.Datagrids.CustomColorEventHandler(this.extendedDataGridView_MesajeSPV_RequestCustomColor);
            // A double-click on a cell runs extendedDataGridView_MesajeSPV_CellDoubleClick with
            // the row and column indexes of that cell.
            this.extendedDataGridView_MesajeSPV.CellDoubleClick += new DataGridViewCellEventHandler(this.extendedDataGridView_MesajeSPV_CellDoubleClick);
            // MouseDown is handled as well, so code can react to a press, for example a
            // right-click, before the context menu opens.
            this.extendedDataGridView_MesajeSPV.MouseDown += new MouseEventHandler(this.extendedDataGridView_MesajeSPV_MouseDown);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "id";
            // The data property names ("id", "firma", "cui", "tip", "detalii", "imagine",
            // "data_creare", "id_solicitare") must match the column names of the "mesaje_spv"
            // table.
            this.idDataGridViewTextBoxColumn.HeaderText = "ID";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.Width = 80;
            // 
            // firmaDataGridViewTextBoxColumn
            // 
            this.firmaDataGridViewTextBoxColumn.DataPropertyName = "firma";
            this.firmaDataGridViewTextBoxColumn.HeaderText = "Firma";
            this.firmaDataGridViewTextBoxColumn.Name = "firmaDataGridViewTextBoxColumn";
            this.firmaDataGridViewTextBoxColumn.Width = 150;
            // 
            // Column_SPV_CUI
            // 
            this.Column_SPV_CUI.DataPropertyName = "cui";
            this.Column_SPV_CUI.HeaderText = "CUI";
            // No width is set for the CUI column, so it keeps the default column width.
            this.Column_SPV_CUI.Name = "Column_SPV_CUI";
            // 
            // tipDataGridViewTextBoxColumn1
            // 
            this.tipDataGridViewTextBoxColumn1.DataPropertyName = "tip";
            this.tipDataGridViewTextBoxColumn1.HeaderText = "Tip";
            this.tipDataGridViewTextBoxColumn1.Name = "tipDataGridViewTextBoxColumn1";
            // 
            // detaliiDataGridViewTextBoxColumn
            // 
            this.detaliiDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // "detalii" fills the remaining width, never shrinks below 150 pixels and wraps long
            // text within the row height.
            this.detaliiDataGridViewTextBoxColumn.DataPropertyName = "detalii";
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.detaliiDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.detaliiDataGridViewTextBoxColumn.HeaderText = "Detalii";
            this.detaliiDataGridViewTextBoxColumn.MinimumWidth = 150;
            this.detaliiDataGridViewTextBoxColumn.Name = "detaliiDataGridViewTextBoxColumn";
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "imagine";
            // The icon column has no header text, is resizable and, with SortMode Automatic,
            // sortable by clicking its header.
            this.Column5.HeaderText = "";
            this.Column5.MinimumWidth = 30;
            this.Column5.Name = "Column5";
            this.Column5.Resizable = DataGridViewTriState.True;
            this.Column5.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column5.Width = 30;
            // 
            // datacreareDataGridViewTextBoxColumn
            // 
            this.datacreareDataGridViewTextBoxColumn.DataPropertyName = "data_creare";
            // The creation-date column wraps its text and is held at exactly 70 pixels by equal
            // Width and MinimumWidth.
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.datacreareDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.datacreareDataGridViewTextBoxColumn.HeaderText = "Data doc.";
            this.datacreareDataGridViewTextBoxColumn.MinimumWidth = 70;
            this.datacreareDataGridViewTextBoxColumn.Name = "datacreareDataGridViewTextBoxColumn";
            this.datacreareDataGridViewTextBoxColumn.Width = 70;
            // 
            // idsolicitareDataGridViewTextBoxColumn
            // 
            this.idsolicitareDataGridViewTextBoxColumn.DataPropertyName = "id_solicitare";
            // The request ID column is 80 pixels wide, the same as the ID column.
            this.idsolicitareDataGridViewTextBoxColumn.HeaderText = "ID solicitare";
            this.idsolicitareDataGridViewTextBoxColumn.Name = "idsolicitareDataGridViewTextBoxColumn";
            this.idsolicitareDataGridViewTextBoxColumn.Width = 80;
            // 
            // dataGridViewScrollBarHelperColumn4
            // 
            this.dataGridViewScrollBarHelperColumn4.HeaderText = "";
            // The helper column for the message grid uses the same fixed 17-pixel, non-resizable,
            // non-sortable settings as helper column 1.
            this.dataGridViewScrollBarHelperColumn4.Name = "dataGridViewScrollBarHelperColumn4";
            this.dataGridViewScrollBarHelperColumn4.ReadOnly = true;
            this.dataGridViewScrollBarHelperColumn4.Resizable = DataGridViewTriState.False;
            this.dataGridViewScrollBarHelperColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewScrollBarHelperColumn4.Width = 17;
            // 
            // contextMenuStripEx_OperatiiMesajeSPV
            // 
            this.contextMenuStripEx_OperatiiMesajeSPV.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem_DeschideFisierMesaj,
            this.toolStripMenuItemCustomText_DeschideFolderMesaj,
            this.toolStripSeparator12,
            this.toolStripMenuItemCustomText_TiparesteMesaj,
            this.toolStripSeparator14});
            // The menu's Name property is "contextMenuStrip_Declaratie", not its field name; code
            // that looks the menu up by Name has to use that string.
            this.contextMenuStripEx_OperatiiMesajeSPV.Name = "contextMenuStrip_Declaratie";
            this.contextMenuStripEx_OperatiiMesajeSPV.Size = new Size(255, 143);
            // The Opening event takes a CancelEventArgs, so the handler can stop the menu from
            // opening, for example when no row is under the cursor.
            this.contextMenuStripEx_OperatiiMesajeSPV.Opening += new CancelEventHandler(this.contextMenuStripEx_OperatiiMesajeSPV_Opening);
            // 
            // toolStripMenuItem_DeschideFisierMesaj
            // 
            this.toolStripMenuItem_DeschideFisierMesaj.Image = (Image)resources.GetObject("toolStripMenuItem_DeschideFisierMesaj.Image");
            this.toolStripMenuItem_DeschideFisierMesaj.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItem_DeschideFisierMesaj.Name = "toolStripMenuItem_DeschideFisierMesaj";
            this.toolStripMenuItem_DeschideFisierMesaj.Size = new Size(254, 38);
            this.toolStripMenuItem_DeschideFisierMesaj.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_fisier.svg";
            this.toolStripMenuItem_DeschideFisierMesaj.Text = "Deschide fisier";
            // The "Deschide fisier" item is hidden and has no click handler attached here.
            this.toolStripMenuItem_DeschideFisierMesaj.Visible = false;
            // 
            // toolStripMenuItemCustomText_DeschideFolderMesaj
            // 
            this.toolStripMenuItemCustomText_DeschideFolderMesaj.Image = (Image)resources.GetObject("toolStripMenuItemCustomText_DeschideFolderMesaj.Image");
            this.toolStripMenuItemCustomText_DeschideFolderMesaj.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_DeschideFolderMesaj.Name = "toolStripMenuItemCustomText_DeschideFolderMesaj";
            this.toolStripMenuItemCustomText_DeschideFolderMesaj.Size = new Size(254, 38);
            this.toolStripMenuItemCustomText_DeschideFolderMesaj.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.deschide_folder.svg";
            this.toolStripMenuItemCustomText_DeschideFolderMesaj.Text = "Deschide folderul fisierului PDF";
            // The folder item runs toolStripMenuItemCustomText_DeschideFolderMesaj_Click.
            this.toolStripMenuItemCustomText_DeschideFolderMesaj.Click += new EventHandler(this.toolStripMenuItemCustomText_DeschideFolderMesaj_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(251, 6);
            // 
            // toolStripMenuItemCustomText_TiparesteMesaj
            // 
            this.toolStripMenuItemCustomText_TiparesteMesaj.Image = (Image)resources.GetObject("toolStripMenuItemCustomText_TiparesteMesaj.Image");
            this.toolStripMenuItemCustomText_TiparesteMesaj.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText_TiparesteMesaj.Name = "toolStripMenuItemCustomText_TiparesteMesaj";
            // The print item is 51 pixels tall, compared with 38 for the other items, and is the
            // only item in this menu that has secondary text ("alege imprimanta").
            this.toolStripMenuItemCustomText_TiparesteMesaj.Size = new Size(254, 51);
            this.toolStripMenuItemCustomText_TiparesteMesaj.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.print.svg";
            this.toolStripMenuItemCustomText_TiparesteMesaj.Text = "Tipareste documentul";
            this.toolStripMenuItemCustomText_TiparesteMesaj.TextCustom.Text = "alege imprimanta";
            // Both the dropdown-opening and click events go to handlers named
            // ...TiparesteDocument..., so those handlers must accept this message-menu item as
            // their sender.
            this.toolStripMenuItemCustomText_TiparesteMesaj.DropDownOpening += new EventHandler(this.toolStripMenuItemCustomText_TiparesteDocument_DropDownOpening);
            this.toolStripMenuItemCustomText_TiparesteMesaj.Click += new EventHandler(this.toolStripMenuItemCustomText_TiparesteDocument_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new Size(251, 6);
            // 
            // bs_MesajeSPV
            // 
            this.bs_MesajeSPV.DataMember = "mesaje_spv";
            // Binds to the "mesaje_spv" table of the same ds_Main data set that bs_Status uses.
            this.bs_MesajeSPV.DataSource = this.ds_Main;
            // 
            // panel_FiltruSPV
            // 
            this.panel_FiltruSPV.Controls.Add(this.lbl_InfoProgress_SPV);
            this.panel_FiltruSPV.Controls.Add(this.progressBarEx_SPV);
            this.panel_FiltruSPV.Controls.Add(this.btn_DescarcaPDF_SPV);
            this.panel_FiltruSPV.Controls.Add(this.btn_ActualizeazaDateSPV);
            this.panel_FiltruSPV.Controls.Add(this.cbo_FiltruSPV_ID);
            this.panel_FiltruSPV.Controls.Add(this.cbo_FiltruSPV_DataCreare);
            this.panel_FiltruSPV.Controls.Add(this.cbo_FiltruSPV_Tip);
            this.panel_FiltruSPV.Controls.Add(this.cbo_FiltruSPV_Firma);
            // Docked to the top with a height of 62, which matches the message grid's y position.
            this.panel_FiltruSPV.Dock = DockStyle.Top;
            this.panel_FiltruSPV.Location = new Point(0, 0);
            this.panel_FiltruSPV.Name = "panel_FiltruSPV";
            this.panel_FiltruSPV.Size = new Size(1006, 62);
            this.panel_FiltruSPV.TabIndex = 0;
            // 
            // lbl_InfoProgress_SPV
            // 
            this.lbl_InfoProgress_SPV.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The label sits at y = -1 and shares x = 694 and the 302-pixel width with the
            // progress bar below it, so the two line up. Its design-time text is example wording
            // that code replaces.
            this.lbl_InfoProgress_SPV.Location = new Point(694, -1);
            this.lbl_InfoProgress_SPV.Name = "lbl_InfoProgress_SPV";
            this.lbl_InfoProgress_SPV.Size = new Size(302, 13);
            this.lbl_InfoProgress_SPV.TabIndex = 42;
            this.lbl_InfoProgress_SPV.Text = "descarcare mesaje 1 / 100";
            this.lbl_InfoProgress_SPV.TextAlign = ContentAlignment.MiddleRight;
            // The label and the progress bar both start hidden and are shown only while a download
            // is running.
            this.lbl_InfoProgress_SPV.Visible = false;
            // 
            // progressBarEx_SPV
            // 
            this.progressBarEx_SPV.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // A flat 4-pixel bar drawn as 1-pixel blocks with no gaps, which makes it look like a
            // continuous fill.
            this.progressBarEx_SPV.BlockSpaceWidth = 0;
            this.progressBarEx_SPV.BlockWidth = 1;
            this.progressBarEx_SPV.BorderStyle = ControlLibrary2015.ProgressBars.BorderStyle.Flat;
            this.progressBarEx_SPV.FillColor = Color.SteelBlue;
            this.progressBarEx_SPV.Location = new Point(694, 15);
            this.progressBarEx_SPV.MargueeSpeed = 25;
            this.progressBarEx_SPV.Marquee = false;
            this.progressBarEx_SPV.Name = "progressBarEx_SPV";
            this.progressBarEx_SPV.ShowPercent = false;
            this.progressBarEx_SPV.Size = new Size(302, 4);
            this.progressBarEx_SPV.TabIndex = 41;
            // Value 10 is a design-time value; code elsewhere sets the real progress before the
            // bar is shown.
            this.progressBarEx_SPV.Value = 10F;
            this.progressBarEx_SPV.Visible = false;
            // 
            // cbo_FiltruSPV_ID
            // 
            this.cbo_FiltruSPV_ID.AutoSizePopupWidth = false;
            // The ID filter is a combo box whose dropdown is a read-only grid, configured through
            // DataGridViewComboBox.
            this.cbo_FiltruSPV_ID.ComboBoxHeight = 17;
            // 
            // 
            // 
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.BackgroundColor = Color.White;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.Columns.AddRange(new DataGridViewColumn[] {
            this.Column23});
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.Dock = DockStyle.Fill;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.Location = new Point(1, 1);
            // The popup grid's Name is "extendedDataGridView31", which differs from the combo
            // box's own name.
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.Name = "extendedDataGridView31";
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.RowTemplateEx.Height = 30;
            // With ScrollBars None, rows beyond the popup's visible height can only be reached by
            // other means, such as the keyboard.
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.ScrollBars = ScrollBars.None;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.Size = new Size(174, 230);
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruSPV_ID.DataGridViewComboBox.TabIndex = 0;
            // The combo box shows "display_value" and returns "id" as its SelectedValue; its data
            // source must expose both properties.
            this.cbo_FiltruSPV_ID.DisplayMember = "display_value";
            this.cbo_FiltruSPV_ID.Location = new Point(365, 34);
            this.cbo_FiltruSPV_ID.Name = "cbo_FiltruSPV_ID";
            this.cbo_FiltruSPV_ID.Size = new Size(144, 23);
            this.cbo_FiltruSPV_ID.TabIndex = 4;
            this.cbo_FiltruSPV_ID.ValueMember = "id";
            // The ID filter reuses the handler named for the Firma filter, so that handler has to
            // work for every combo box that shares it.
            this.cbo_FiltruSPV_ID.SelectionChangeCommitted += new EventHandler(this.multiColumnComboboxEx_FiltruSPV_Firma_SelectionChangeCommitted);
            // 
            // Column23
            // 
            this.Column23.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The popup's single column shows "display_value", fills the popup's width and never
            // gets narrower than 80 pixels.
            this.Column23.DataPropertyName = "display_value";
            this.Column23.HeaderText = "ID";
            this.Column23.MinimumWidth = 80;
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            // 
            // cbo_FiltruSPV_DataCreare
            // 
            this.cbo_FiltruSPV_DataCreare.AutoSizePopupWidth = false;
            // The date filter's popup uses the same settings as the ID filter's and holds one
            // column, Column22.
            this.cbo_FiltruSPV_DataCreare.ComboBoxHeight = 17;
            // 
            // 
            // 
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.BackgroundColor = Color.White;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.Columns.AddRange(new DataGridViewColumn[] {
            this.Column22});
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.Dock = DockStyle.Fill;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.Location = new Point(1, 1);
            // This popup grid is named "extendedDataGridView33".
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.Name = "extendedDataGridView33";
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.ScrollBars = ScrollBars.None;
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.Size = new Size(174, 230);
            // The date popup shares the form-wide sortExtender as well.
            this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox.SortExtender = this.sortExtender;
        }
    }
}
