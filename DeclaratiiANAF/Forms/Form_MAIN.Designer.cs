namespace DeclaratiiANAF.Forms
{
    partial class Form_MAIN
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MAIN));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Count = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Info = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Erori = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_ToolTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar_Zip = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripButton_CancelZip = new ControlLibrary2015.ToolStripCustomItems.ToolStripButtonEx();
            this.toolStripButton_AlegeCertificat = new ControlLibrary2015.ToolStripCustomItems.ToolStripButtonEx();
            this.toolStripSeparator5 = new ControlLibrary2015.ToolStripCustomItems.ToolStripSeparator();
            this.toolStripDropDownButton_LastSync = new ControlLibrary2015.ToolStripCustomItems.ToolStripButtonEx();
            this.panel3 = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.chk_SelectAll = new System.Windows.Forms.CheckBox();
            this.extendedDataGridView14 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.bs_Declaratii = new ControlLibrary2015.Collections.BindingSourceEx(this.components);
            this.ds_Main = new DeclaratiiANAF.Datasets.DS_Main();
            this.sortExtender = new ControlLibrary2015.Datagrids.Classes.SortExtender();
            this.panel_FiltruDeclaratii = new System.Windows.Forms.Panel();
            this.lbl_InfoProgress = new System.Windows.Forms.Label();
            this.progressBarEx_Declaratii = new ControlLibrary2015.ProgressBars.ProgressBarEx();
            this.vistaButton_Meniu = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_Recipisa = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_CreeazaPdfSemnat = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_ANAF = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_ActualizeazaDate = new ControlLibrary2015.Buttons.VistaButton();
            this.cbo_FiltruTipDocument = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruValidat = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruDepus = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruSemnatura = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruAn = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruLuna = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruDeclaratie = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column_TipDeclaratieCombobox = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruFirma = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_DenumireFirma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewScrollBarHelperColumn3 = new ControlLibrary2015.Datagrids.DataGridViewScrollBarHelperColumn();
            this.vistaButton_Extras = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_BrowseFolder = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_OpenFile = new ControlLibrary2015.Buttons.VistaButton();
            this.extendedDataGridView13 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView12 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView8 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView7 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView6 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.Column13 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewScrollBarHelperColumn7 = new ControlLibrary2015.Datagrids.DataGridViewScrollBarHelperColumn();
            this.extendedDataGridView9 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView11 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView10 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView5 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.contextMenuStrip_MainMenu = new ControlLibrary2015.Menus.ContextMenuStripEx(this.components);
            this.toolStripMenuItem_Setari = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCustomText_TopTiparesteRecipise = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_OperatiiSpeciale = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_TopDescarcaRecipise = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_TopDescarcaRecipiseCurente = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCustomText_TopExcel = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_TopZip = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_TopEmail = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripLabel1 = new ControlLibrary2015.ToolStripCustomItems.ToolStripSeparator();
            this.toolStripMenuItemCustomText_TopFGO = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCustomText_ActualizareAutomata = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_CheckDukIntegrator = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Ajutor = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_AsistentaRemote = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_Despre = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.extendedDataGridView4 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewScrollBarHelperColumn1 = new ControlLibrary2015.Datagrids.DataGridViewScrollBarHelperColumn();
            this.extendedDataGridView3 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.extendedDataGridView1 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.dataGridViewImageColumn5 = new System.Windows.Forms.DataGridViewImageColumn();
            this.extendedDataGridView2 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.dataGridViewImageColumn6 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn7 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn8 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn9 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn10 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn11 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn12 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn13 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn14 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn15 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn16 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn17 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn18 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn19 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn20 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn21 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn22 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn23 = new System.Windows.Forms.DataGridViewImageColumn();
            this.backgroundWorker_LoadData = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.vistaButton_CreeazaPdf = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_Valideaza = new ControlLibrary2015.Buttons.VistaButton();
            this.vistaButton_Select = new ControlLibrary2015.Buttons.VistaButton();
            this.btn_DescarcaPDF_SPV = new ControlLibrary2015.Buttons.VistaButton();
            this.btn_ActualizeazaDateSPV = new ControlLibrary2015.Buttons.VistaButton();
            this.dataGridViewImageColumn26 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewButtonColumnEx1 = new ControlLibrary2015.Datagrids.DataGridViewButtonColumnEx();
            this.dataGridViewButtonColumnEx2 = new ControlLibrary2015.Datagrids.DataGridViewButtonColumnEx();
            this.dataGridViewImageColumn27 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewButtonColumnEx3 = new ControlLibrary2015.Datagrids.DataGridViewButtonColumnEx();
            this.dataGridViewImageColumn28 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewButtonColumnEx4 = new ControlLibrary2015.Datagrids.DataGridViewButtonColumnEx();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.fileSystemWatcher_Declaratii = new System.IO.FileSystemWatcher();
            this.backgroundWorker_DescarcaRecipise = new System.ComponentModel.BackgroundWorker();
            this.extendedDataGridView20 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView21 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView22 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView23 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView24 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.extendedDataGridView25 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.dataGridViewImageColumn29 = new System.Windows.Forms.DataGridViewImageColumn();
            this.contextMenuStrip_Select = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_SelecteazaTot = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItem_Nedepuse = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItem_Depuse = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Deselecteaza = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.backgroundWorker_Arhiveaza = new System.ComponentModel.BackgroundWorker();
            this.extendedDataGridView27 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.dataGridViewImageColumn30 = new System.Windows.Forms.DataGridViewImageColumn();
            this.backgroundWorker_DescarcaRecipiseCurente = new System.ComponentModel.BackgroundWorker();
            this.bs_Status = new System.Windows.Forms.BindingSource(this.components);
            this.bgwUploadFGO = new System.ComponentModel.BackgroundWorker();
            this.extendedDataGridView_MesajeSPV = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firmaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_SPV_CUI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detaliiDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewImageColumn();
            this.datacreareDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idsolicitareDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewScrollBarHelperColumn4 = new ControlLibrary2015.Datagrids.DataGridViewScrollBarHelperColumn();
            this.contextMenuStripEx_OperatiiMesajeSPV = new ControlLibrary2015.Menus.ContextMenuStripEx(this.components);
            this.toolStripMenuItem_DeschideFisierMesaj = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_DeschideFolderMesaj = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCustomText_TiparesteMesaj = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.bs_MesajeSPV = new System.Windows.Forms.BindingSource(this.components);
            this.panel_FiltruSPV = new System.Windows.Forms.Panel();
            this.lbl_InfoProgress_SPV = new System.Windows.Forms.Label();
            this.progressBarEx_SPV = new ControlLibrary2015.ProgressBars.ProgressBarEx();
            this.cbo_FiltruSPV_ID = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruSPV_DataCreare = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruSPV_Tip = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_FiltruSPV_Firma = new ControlLibrary2015.ComboBoxes.ComboBoxMultiColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.extendedDataGridView_Declaratii = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.Column_Use = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Firma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.is_rectificativa = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.anDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Luna = new ControlLibrary2015.Datagrids.DataGridViewComboBoxColumnEx();
            this.declaratiefisierDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_DataDepunere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Imagine = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column_IDRecipisa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_DataRecipisa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_IDGhiseu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_StareDocument = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewScrollBarHelperColumn2 = new ControlLibrary2015.Datagrids.DataGridViewScrollBarHelperColumn();
            this.contextMenuStrip_OperatiiDeclaratie = new ControlLibrary2015.Menus.ContextMenuStripEx(this.components);
            this.toolStripMenuItemCustomText_ReanalizeazaFisier = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator_AnalizeazaFisier = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Validare = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItem_ValidareCreearePDF = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItem_ValidareSemnare = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator_Validare = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_DeschideFisier = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_DeschideFolderDeclaratie = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCustomText_DeschideRecipisa = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_DeschideFolderRecipisa = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_TiparesteRecipisa = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_DeschidePaginaRecipisa = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator_Online = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_DepuneOnline = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator_DepuneOnline = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCustomText_SendTo = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItemCustomText_Arhiveaza = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItem_Email = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.dateTimePicker_LastSync = new System.Windows.Forms.DateTimePicker();
            this.extendedDataGridView32 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.dataGridViewImageColumn25 = new System.Windows.Forms.DataGridViewImageColumn();
            this.extendedDataGridView35 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.dataGridViewImageColumn24 = new System.Windows.Forms.DataGridViewImageColumn();
            this.contextMenuStrip_OperatiiSpeciale = new ControlLibrary2015.Menus.ContextMenuStripEx(this.components);
            this.dataGridViewImageColumn31 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn32 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn33 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn34 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn35 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn36 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn37 = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabControlCustom1 = new ControlLibrary2015.TabControls.CustomUserControl.TabControlCustom();
            this.tabPagePanel_Declaratii = new ControlLibrary2015.TabControls.CustomUserControl.TabPagePanel();
            this.tabPagePanel_SPV = new ControlLibrary2015.TabControls.CustomUserControl.TabPagePanel();
            this.tabButton1 = new ControlLibrary2015.TabControls.CustomUserControl.TabButton();
            this.tabButton2 = new ControlLibrary2015.TabControls.CustomUserControl.TabButton();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.dateTimePickerCustom1 = new ControlLibrary2015.DateTimePickers.DateTimePickerCustom();
            this.toolStripMenuItemCustomText10 = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCustomText9 = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.statusStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_Declaratii)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Main)).BeginInit();
            this.panel_FiltruDeclaratii.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruTipDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruTipDocument.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruValidat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruValidat.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDepus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDepus.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSemnatura)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSemnatura.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruAn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruAn.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruLuna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruLuna.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDeclaratie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDeclaratie.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruFirma.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView5)).BeginInit();
            this.contextMenuStrip_MainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher_Declaratii)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView25)).BeginInit();
            this.contextMenuStrip_Select.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView_MesajeSPV)).BeginInit();
            this.contextMenuStripEx_OperatiiMesajeSPV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bs_MesajeSPV)).BeginInit();
            this.panel_FiltruSPV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_ID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_ID.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_DataCreare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Tip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Tip.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Firma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Firma.DataGridViewComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView_Declaratii)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Column_Luna.DataGridViewComboBox)).BeginInit();
            this.contextMenuStrip_OperatiiDeclaratie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView35)).BeginInit();
            this.tabControlCustom1.TabContainer.SuspendLayout();
            this.tabControlCustom1.TabPanelButtons.SuspendLayout();
            this.tabControlCustom1.SuspendLayout();
            this.tabPagePanel_Declaratii.SuspendLayout();
            this.tabPagePanel_SPV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerCustom1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_Count,
            this.toolStripStatusLabel_Info,
            this.toolStripStatusLabel_Erori,
            this.toolStripStatusLabel_ToolTip,
            this.toolStripProgressBar_Zip,
            this.toolStripButton_CancelZip,
            this.toolStripButton_AlegeCertificat,
            this.toolStripSeparator5,
            this.toolStripDropDownButton_LastSync});
            this.statusStrip1.Location = new System.Drawing.Point(221, 488);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(785, 33);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_Count
            // 
            this.toolStripStatusLabel_Count.Name = "toolStripStatusLabel_Count";
            this.toolStripStatusLabel_Count.Size = new System.Drawing.Size(15, 28);
            this.toolStripStatusLabel_Count.Text = "--";
            // 
            // toolStripStatusLabel_Info
            // 
            this.toolStripStatusLabel_Info.Name = "toolStripStatusLabel_Info";
            this.toolStripStatusLabel_Info.Size = new System.Drawing.Size(15, 28);
            this.toolStripStatusLabel_Info.Text = "--";
            // 
            // toolStripStatusLabel_Erori
            // 
            this.toolStripStatusLabel_Erori.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabel_Erori.Name = "toolStripStatusLabel_Erori";
            this.toolStripStatusLabel_Erori.Size = new System.Drawing.Size(15, 28);
            this.toolStripStatusLabel_Erori.Text = "--";
            // 
            // toolStripStatusLabel_ToolTip
            // 
            this.toolStripStatusLabel_ToolTip.Name = "toolStripStatusLabel_ToolTip";
            this.toolStripStatusLabel_ToolTip.Size = new System.Drawing.Size(420, 28);
            this.toolStripStatusLabel_ToolTip.Spring = true;
            this.toolStripStatusLabel_ToolTip.Text = "-";
            this.toolStripStatusLabel_ToolTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripProgressBar_Zip
            // 
            this.toolStripProgressBar_Zip.Name = "toolStripProgressBar_Zip";
            this.toolStripProgressBar_Zip.Size = new System.Drawing.Size(100, 27);
            this.toolStripProgressBar_Zip.Visible = false;
            // 
            // toolStripButton_CancelZip
            // 
            this.toolStripButton_CancelZip.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CancelZip.Image")));
            this.toolStripButton_CancelZip.Name = "toolStripButton_CancelZip";
            this.toolStripButton_CancelZip.Size = new System.Drawing.Size(23, 31);
            this.toolStripButton_CancelZip.SVGImage.FillColor = System.Drawing.Color.Crimson;
            this.toolStripButton_CancelZip.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.fa_xmark.svg";
            this.toolStripButton_CancelZip.ToolTipText = "Anuleaza arhivarea";
            this.toolStripButton_CancelZip.Visible = false;
            this.toolStripButton_CancelZip.Click += new System.EventHandler(this.toolStripButton_CancelZip_Click);
            // 
            // toolStripButton_AlegeCertificat
            // 
            this.toolStripButton_AlegeCertificat.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlegeCertificat.Image")));
            this.toolStripButton_AlegeCertificat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_AlegeCertificat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AlegeCertificat.Name = "toolStripButton_AlegeCertificat";
            this.toolStripButton_AlegeCertificat.Size = new System.Drawing.Size(114, 31);
            this.toolStripButton_AlegeCertificat.SVGImage.ImageSize = new System.Drawing.Size(24, 24);
            this.toolStripButton_AlegeCertificat.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.document_with_lines.svg";
            this.toolStripButton_AlegeCertificat.Text = "Alege certificat";
            this.toolStripButton_AlegeCertificat.Click += new System.EventHandler(this.toolStripButton_AlegeCertificat_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 33);
            // 
            // toolStripDropDownButton_LastSync
            // 
            this.toolStripDropDownButton_LastSync.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton_LastSync.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton_LastSync.Image")));
            this.toolStripDropDownButton_LastSync.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_LastSync.Name = "toolStripDropDownButton_LastSync";
            this.toolStripDropDownButton_LastSync.Size = new System.Drawing.Size(185, 31);
            this.toolStripDropDownButton_LastSync.Text = "Ultima sincronizare: 31.10.2023";
            this.toolStripDropDownButton_LastSync.ToolTipText = "Ultima sincronizare: ???";
            this.toolStripDropDownButton_LastSync.Click += new System.EventHandler(this.toolStripDropDownButton_LastSync_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.webBrowser1);
            this.panel3.Location = new System.Drawing.Point(608, 103);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(352, 154);
            this.panel3.TabIndex = 41;
            this.panel3.Visible = false;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(350, 152);
            this.webBrowser1.TabIndex = 40;
            this.webBrowser1.Url = new System.Uri("https://www.anaf.ro/StareD112", System.UriKind.Absolute);
            this.webBrowser1.Visible = false;
            // 
            // chk_SelectAll
            // 
            this.chk_SelectAll.AutoSize = true;
            this.chk_SelectAll.Location = new System.Drawing.Point(5, 74);
            this.chk_SelectAll.Name = "chk_SelectAll";
            this.chk_SelectAll.Size = new System.Drawing.Size(15, 14);
            this.chk_SelectAll.TabIndex = 17;
            this.chk_SelectAll.UseVisualStyleBackColor = true;
            this.chk_SelectAll.Visible = false;
            this.chk_SelectAll.CheckedChanged += new System.EventHandler(this.chk_SelectAll_CheckedChanged);
            // 
            // extendedDataGridView14
            // 
            this.extendedDataGridView14.AllwaysPositionOnLastRow = false;
            this.extendedDataGridView14.BackgroundColor = System.Drawing.Color.White;
            this.extendedDataGridView14.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.extendedDataGridView14.Location = new System.Drawing.Point(0, 0);
            this.extendedDataGridView14.Name = "extendedDataGridView14";
            this.extendedDataGridView14.Size = new System.Drawing.Size(240, 150);
            this.extendedDataGridView14.TabIndex = 0;
            // 
            // bs_Declaratii
            // 
            this.bs_Declaratii.DataMember = "declaratii";
            this.bs_Declaratii.DataSource = this.ds_Main;
            this.bs_Declaratii.Sort = "declaratie_fisier_data desc";
            this.bs_Declaratii.SuspendSortChangedEvent = false;
            this.bs_Declaratii.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bs_Declaratii_ListChanged);
            // 
            // ds_Main
            // 
            this.ds_Main.DataSetName = "DS_Main";
            this.ds_Main.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel_FiltruDeclaratii
            // 
            this.panel_FiltruDeclaratii.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_FiltruDeclaratii.Controls.Add(this.lbl_InfoProgress);
            this.panel_FiltruDeclaratii.Controls.Add(this.progressBarEx_Declaratii);
            this.panel_FiltruDeclaratii.Controls.Add(this.vistaButton_Meniu);
            this.panel_FiltruDeclaratii.Controls.Add(this.vistaButton_Recipisa);
            this.panel_FiltruDeclaratii.Controls.Add(this.vistaButton_CreeazaPdfSemnat);
            this.panel_FiltruDeclaratii.Controls.Add(this.vistaButton_ANAF);
            this.panel_FiltruDeclaratii.Controls.Add(this.vistaButton_ActualizeazaDate);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruTipDocument);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruValidat);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruDepus);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruSemnatura);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruAn);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruLuna);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruDeclaratie);
            this.panel_FiltruDeclaratii.Controls.Add(this.cbo_FiltruFirma);
            this.panel_FiltruDeclaratii.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_FiltruDeclaratii.Location = new System.Drawing.Point(0, 0);
            this.panel_FiltruDeclaratii.Name = "panel_FiltruDeclaratii";
            this.panel_FiltruDeclaratii.Size = new System.Drawing.Size(1006, 62);
            this.panel_FiltruDeclaratii.TabIndex = 16;
            // 
            // lbl_InfoProgress
            // 
            this.lbl_InfoProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_InfoProgress.Location = new System.Drawing.Point(809, 0);
            this.lbl_InfoProgress.Name = "lbl_InfoProgress";
            this.lbl_InfoProgress.Size = new System.Drawing.Size(192, 13);
            this.lbl_InfoProgress.TabIndex = 40;
            this.lbl_InfoProgress.Text = "124 / 2587";
            this.lbl_InfoProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_InfoProgress.Visible = false;
            // 
            // progressBarEx_Declaratii
            // 
            this.progressBarEx_Declaratii.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarEx_Declaratii.BlockSpaceWidth = 0;
            this.progressBarEx_Declaratii.BlockWidth = 1;
            this.progressBarEx_Declaratii.BorderStyle = ControlLibrary2015.ProgressBars.BorderStyle.FixedSingle;
            this.progressBarEx_Declaratii.FillColor = System.Drawing.Color.SteelBlue;
            this.progressBarEx_Declaratii.Location = new System.Drawing.Point(809, 15);
            this.progressBarEx_Declaratii.MargueeSpeed = 25;
            this.progressBarEx_Declaratii.Marquee = false;
            this.progressBarEx_Declaratii.Name = "progressBarEx_Declaratii";
            this.progressBarEx_Declaratii.ShowPercent = false;
            this.progressBarEx_Declaratii.Size = new System.Drawing.Size(187, 4);
            this.progressBarEx_Declaratii.TabIndex = 40;
            this.progressBarEx_Declaratii.Value = 10F;
            this.progressBarEx_Declaratii.Visible = false;
            // 
            // vistaButton_Meniu
            // 
            this.vistaButton_Meniu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vistaButton_Meniu.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_Meniu.ImageSize = new System.Drawing.Size(28, 28);
            this.vistaButton_Meniu.ImageTransparentColor = System.Drawing.Color.White;
            this.vistaButton_Meniu.Location = new System.Drawing.Point(959, 20);
            this.vistaButton_Meniu.LookAndFeel.PreventFocus = true;
            this.vistaButton_Meniu.Name = "vistaButton_Meniu";
            this.vistaButton_Meniu.Size = new System.Drawing.Size(37, 37);
            this.vistaButton_Meniu.SVGImage.ImageSize = new System.Drawing.Size(28, 28);
            this.vistaButton_Meniu.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.fa_bars.svg";
            this.vistaButton_Meniu.TabIndex = 26;
            this.vistaButton_Meniu.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_Meniu, "Setari aplicatie");
            this.vistaButton_Meniu.Click += new System.EventHandler(this.vistaButton_Settings_Click);
            this.vistaButton_Meniu.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_Meniu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_Recipisa
            // 
            this.vistaButton_Recipisa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vistaButton_Recipisa.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_Recipisa.ImageSize = new System.Drawing.Size(28, 28);
            this.vistaButton_Recipisa.Location = new System.Drawing.Point(921, 20);
            this.vistaButton_Recipisa.LookAndFeel.BorderStyle = ControlLibrary2015.Buttons.BorderStyles.RoundAll;
            this.vistaButton_Recipisa.LookAndFeel.PreventFocus = true;
            this.vistaButton_Recipisa.Margin = new System.Windows.Forms.Padding(0);
            this.vistaButton_Recipisa.Name = "vistaButton_Recipisa";
            this.vistaButton_Recipisa.Size = new System.Drawing.Size(37, 37);
            this.vistaButton_Recipisa.SVGImage.ImageSize = new System.Drawing.Size(28, 28);
            this.vistaButton_Recipisa.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.descarca_recipise_filtrate.svg";
            this.vistaButton_Recipisa.TabIndex = 30;
            this.vistaButton_Recipisa.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_Recipisa, "Deschide recipisa");
            this.vistaButton_Recipisa.Click += new System.EventHandler(this.vistaButton_Recipisa_Click);
            this.vistaButton_Recipisa.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_Recipisa.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_CreeazaPdfSemnat
            // 
            this.vistaButton_CreeazaPdfSemnat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vistaButton_CreeazaPdfSemnat.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_CreeazaPdfSemnat.ImageSize = new System.Drawing.Size(28, 28);
            this.vistaButton_CreeazaPdfSemnat.Location = new System.Drawing.Point(847, 20);
            this.vistaButton_CreeazaPdfSemnat.LookAndFeel.BorderStyle = ControlLibrary2015.Buttons.BorderStyles.LeftBottom;
            this.vistaButton_CreeazaPdfSemnat.LookAndFeel.PreventFocus = true;
            this.vistaButton_CreeazaPdfSemnat.Margin = new System.Windows.Forms.Padding(0);
            this.vistaButton_CreeazaPdfSemnat.Name = "vistaButton_CreeazaPdfSemnat";
            this.vistaButton_CreeazaPdfSemnat.Size = new System.Drawing.Size(37, 37);
            this.vistaButton_CreeazaPdfSemnat.SVGImage.ImageSize = new System.Drawing.Size(28, 28);
            this.vistaButton_CreeazaPdfSemnat.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare_creare_PDF.svg";
            this.vistaButton_CreeazaPdfSemnat.TabIndex = 1;
            this.vistaButton_CreeazaPdfSemnat.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_CreeazaPdfSemnat, "Validare + creare PDF semnat (documente selectate)");
            this.vistaButton_CreeazaPdfSemnat.Click += new System.EventHandler(this.vistaButton_CreeazaPdfSemnat_Click);
            this.vistaButton_CreeazaPdfSemnat.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_CreeazaPdfSemnat.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_ANAF
            // 
            this.vistaButton_ANAF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vistaButton_ANAF.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_ANAF.ImageSize = new System.Drawing.Size(32, 32);
            this.vistaButton_ANAF.ImageTransparentColor = System.Drawing.Color.White;
            this.vistaButton_ANAF.Location = new System.Drawing.Point(884, 20);
            this.vistaButton_ANAF.LookAndFeel.BorderStyle = ControlLibrary2015.Buttons.BorderStyles.RightBottom;
            this.vistaButton_ANAF.LookAndFeel.PreventFocus = true;
            this.vistaButton_ANAF.Margin = new System.Windows.Forms.Padding(0);
            this.vistaButton_ANAF.Name = "vistaButton_ANAF";
            this.vistaButton_ANAF.Size = new System.Drawing.Size(37, 37);
            this.vistaButton_ANAF.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.anaf.svg";
            this.vistaButton_ANAF.TabIndex = 1;
            this.vistaButton_ANAF.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_ANAF, "Transmite online (documentele selectate)");
            this.vistaButton_ANAF.Click += new System.EventHandler(this.vistaButton_ANAF_Click);
            this.vistaButton_ANAF.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_ANAF.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // vistaButton_ActualizeazaDate
            // 
            this.vistaButton_ActualizeazaDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vistaButton_ActualizeazaDate.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_ActualizeazaDate.Location = new System.Drawing.Point(809, 20);
            this.vistaButton_ActualizeazaDate.LookAndFeel.PreventFocus = true;
            this.vistaButton_ActualizeazaDate.Name = "vistaButton_ActualizeazaDate";
            this.vistaButton_ActualizeazaDate.Size = new System.Drawing.Size(37, 37);
            this.vistaButton_ActualizeazaDate.SVGImage.ImageSize = new System.Drawing.Size(24, 24);
            this.vistaButton_ActualizeazaDate.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.sincronizare.svg";
            this.vistaButton_ActualizeazaDate.TabIndex = 29;
            this.vistaButton_ActualizeazaDate.TabStop = false;
            this.toolTip1.SetToolTip(this.vistaButton_ActualizeazaDate, "Actualizeaza date");
            this.vistaButton_ActualizeazaDate.Click += new System.EventHandler(this.vistaButton_ActualizeazaDate_Click);
            this.vistaButton_ActualizeazaDate.MouseLeave += new System.EventHandler(this.vistaButton_MouseLeave);
            this.vistaButton_ActualizeazaDate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vistaButton_MouseMove);
            // 
            // cbo_FiltruTipDocument
            // 
            this.cbo_FiltruTipDocument.AutoSizePopupWidth = false;
            this.cbo_FiltruTipDocument.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruTipDocument.ComboBoxHeight = 17;
            this.cbo_FiltruTipDocument.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.ColumnHeadersVisible = false;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column11});
            this.cbo_FiltruTipDocument.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruTipDocument.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.Name = "extendedDataGridView15";
            this.cbo_FiltruTipDocument.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.Size = new System.Drawing.Size(215, 230);
            this.cbo_FiltruTipDocument.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruTipDocument.DataGridViewComboBox.TabIndex = 0;
            this.cbo_FiltruTipDocument.DisplayMember = "displaymember";
            this.cbo_FiltruTipDocument.DropDownHeight = 180;
            this.cbo_FiltruTipDocument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FiltruTipDocument.DropDownWidth = 217;
            this.cbo_FiltruTipDocument.Location = new System.Drawing.Point(318, 9);
            this.cbo_FiltruTipDocument.Name = "cbo_FiltruTipDocument";
            this.cbo_FiltruTipDocument.ShowSizingGrip = false;
            this.cbo_FiltruTipDocument.Size = new System.Drawing.Size(144, 23);
            this.cbo_FiltruTipDocument.TabIndex = 32;
            this.cbo_FiltruTipDocument.ValueMember = "filtru";
            this.cbo_FiltruTipDocument.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "cod";
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 40;
            // 
            // Column11
            // 
            this.Column11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column11.DataPropertyName = "denumire";
            this.Column11.HeaderText = "Column11";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // cbo_FiltruValidat
            // 
            this.cbo_FiltruValidat.AutoSizePopupWidth = false;
            this.cbo_FiltruValidat.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruValidat.ComboBoxHeight = 17;
            this.cbo_FiltruValidat.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbo_FiltruValidat.DataGridViewComboBox.AllowUserToResizeColumns = false;
            this.cbo_FiltruValidat.DataGridViewComboBox.AllwaysPositionOnLastRow = false;
            this.cbo_FiltruValidat.DataGridViewComboBox.BackgroundColor = System.Drawing.Color.White;
            this.cbo_FiltruValidat.DataGridViewComboBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbo_FiltruValidat.DataGridViewComboBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.cbo_FiltruValidat.DataGridViewComboBox.ColumnHeadersHeight = 30;
            this.cbo_FiltruValidat.DataGridViewComboBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbo_FiltruValidat.DataGridViewComboBox.ColumnHeadersVisible = false;
            this.cbo_FiltruValidat.DataGridViewComboBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column18});
            this.cbo_FiltruValidat.DataGridViewComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_FiltruValidat.DataGridViewComboBox.Location = new System.Drawing.Point(1, 1);
            this.cbo_FiltruValidat.DataGridViewComboBox.MultiSelect = false;
            this.cbo_FiltruValidat.DataGridViewComboBox.Name = "extendedDataGridView16";
            this.cbo_FiltruValidat.DataGridViewComboBox.ReadOnly = true;
            this.cbo_FiltruValidat.DataGridViewComboBox.RowHeadersVisible = false;
            this.cbo_FiltruValidat.DataGridViewComboBox.RowTemplateEx.Height = 30;
            this.cbo_FiltruValidat.DataGridViewComboBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.cbo_FiltruValidat.DataGridViewComboBox.Size = new System.Drawing.Size(218, 230);
            this.cbo_FiltruValidat.DataGridViewComboBox.SortExtender = this.sortExtender;
            this.cbo_FiltruValidat.DataGridViewComboBox.TabIndex = 0;
            this.cbo_FiltruValidat.DisplayMember = "displaymember";
            this.cbo_FiltruValidat.DropDownHeight = 180;
            this.cbo_FiltruValidat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FiltruValidat.DropDownWidth = 220;
            this.cbo_FiltruValidat.Location = new System.Drawing.Point(466, 34);
            this.cbo_FiltruValidat.Name = "cbo_FiltruValidat";
            this.cbo_FiltruValidat.ShowSizingGrip = false;
            this.cbo_FiltruValidat.Size = new System.Drawing.Size(134, 23);
            this.cbo_FiltruValidat.TabIndex = 37;
            this.cbo_FiltruValidat.ValueMember = "filtru";
            this.cbo_FiltruValidat.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // Column18
            // 
            this.Column18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column18.DataPropertyName = "denumire";
            this.Column18.HeaderText = "Column18";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // cbo_FiltruDepus
            // 
            this.cbo_FiltruDepus.AutoSizePopupWidth = false;
            this.cbo_FiltruDepus.BackColor = System.Drawing.Color.White;
            this.cbo_FiltruDepus.ComboBoxHeight = 17;
            this.cbo_FiltruDepus.Cursor = System.Windows.Forms.Cursors.Default;
            this.InitializeComponentFiltreSiMeniu();
            this.InitializeComponentComponenteSiSPV();
            this.InitializeComponentListaDeclaratiiSiTaburi();
            this.InitializeComponentTabSPVSiFormular();
        }
    }
}
