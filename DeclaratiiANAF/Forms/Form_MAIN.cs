/*
 * Declares the state and controls of the main window and sets the window up in its constructor.
 * Most members are fields with no initializer, so they hold null, false or DateTime.MinValue until
 * assigned. The lists, the dictionary, declaratiiTemp and mreGeneral are the exceptions: they are
 * created with the form, so they can be used at once without a null check. The constructor runs in
 * a fixed order: InitializeComponent first, then the IDGhiseu column's visibility from settings,
 * then the starting tab, the title with the program version, the help namespace and the alignment
 * of the declarations grid's settings button. After construction the declarations page is shown
 * first, whatever tab the layout would otherwise start on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ControlLibrary2015.Buttons;
using ControlLibrary2015.Collections;
using ControlLibrary2015.ComboBoxes;
using ControlLibrary2015.Datagrids;
using ControlLibrary2015.Datagrids.Classes;
using ControlLibrary2015.DateTimePickers;
using ControlLibrary2015.Menus;
using ControlLibrary2015.ProgressBars;
using ControlLibrary2015.TabControls.CustomUserControl;
using DeclaratiiANAF.Classes;
using DeclaratiiANAF.Datasets;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN : Form
    {
        /// <summary>
        /// Both flags start false, and the constructor never sets them.
        /// </summary>
        private bool _restart;
        private bool _closeFormAfterWorkerIsDone;
        /// <summary>
        /// The filter tables stay null after construction, because the constructor creates none of
        /// them; code that reads them must check for null or run after they are built.
        /// </summary>
        private DataTable _dtFiltruDeclaratii;
        private DataTable _dtFiltruLuni;
        private DataTable _dtFiltruAni;
        private DataTable _dtFiltruDocumenteAfisate;
        private DataTable _dtFiltruTipDocument;
        private DataTable _dtFiltruSemnatura;
        private DataTable _dtFiltruDepunere;
        private DataTable _dtFiltruValidat;
        /// <summary>
        /// Like the filter tables, these binding sources are not created in the constructor and are
        /// null until assigned.
        /// </summary>
        private BindingSourceEx _bsFirme;
        private BindingSourceEx _bsLuni;
        private BindingSourceEx _bsAni;
        private BindingSourceEx _bsTipuriDeclaratii;
        /// <summary>
        /// This worker has no initializer and is not created in the constructor, so it is null
        /// until assigned.
        /// </summary>
        private BackgroundWorker bgwDeclaratii;
        /// <summary>
        /// Both DateTime fields are value types, so until assigned they hold DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime dtOnline;
        private DateTime dtMinOnline;
        /// <summary>
        /// The constructor does not create this source, so it is null until assigned; a
        /// CancellationTokenSource is disposable, and cancelling one is seen only by tokens taken
        /// from that same instance.
        /// </summary>
        private CancellationTokenSource cancelToken;
        /// <summary>
        /// With the default string comparer, keys match by exact, case-sensitive ordinal
        /// comparison. Add throws on a duplicate key, while the indexer replaces the existing row.
        /// </summary>
        private Dictionary<string, DataRow> _listaFisiereDeclaratii = new Dictionary<string, DataRow>();
        /// <summary>
        /// These lists start empty, so a loop over them before any load simply does nothing.
        /// </summary>
        private List<string> _listaTipuriDeclaratii = new List<string>();
        private List<string> _listaLuni = new List<string>();
        private List<string> _listaAni = new List<string>();
        /// <summary>
        /// Starts empty, so with no entries added it holds no filter values at all.
        /// </summary>
        private List<string> filtru = new List<string>();

        /// <summary>
        /// Created empty with the form, so it holds no items until something adds them.
        /// </summary>
        private List<IFileInfoPDF> _listaRecipiseDeclaratii = new List<IFileInfoPDF>();

        /// <summary>
        /// These two lists are public and mutable, so any code that holds the form can add or
        /// remove entries. Changes made that way go straight into the same lists this form uses.
        /// </summary>
        public List<string> modifiedFiles = new List<string>();
        public List<string> ignoreFiles = new List<string>();
        /// <summary>
        /// Starts empty, like the other filter list.
        /// </summary>
        private List<string> filtruSPV = new List<string>();
        /// <summary>
        /// Starts empty when the form is created.
        /// </summary>
        private List<string> _changingItems = new List<string>();

        /// <summary>
        /// Declared without an initializer, so it is null until assigned.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The control and component fields from here down to the end of the list have no
        /// initializers. Each one is null until it is assigned.
        /// </summary>
        private DataGridViewTextBoxColumn tipdeclDataGridViewTextBoxColumn;
        private StatusStrip statusStrip1;
        /// <summary>
        /// bs_Status and ds_Main are public, so code outside the form can reach this binding source
        /// and the dataset directly.
        /// </summary>
        public BindingSource bs_Status;
        public DS_Main ds_Main;
        private BindingSourceEx bs_Declaratii;
        private ContextMenuStripEx contextMenuStrip_OperatiiDeclaratie;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Online;
        private DataGridViewImageColumn dataGridViewImageColumn4;
        private Panel panel_FiltruDeclaratii;
        private DataGridViewImageColumn dataGridViewImageColumn5;
        private DataGridViewEx extendedDataGridView1;
        private DataGridViewEx extendedDataGridView2;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewImageColumn dataGridViewImageColumn6;
        private ComboBoxMultiColumn cbo_FiltruFirma;
        private DataGridViewEx extendedDataGridView3;
        private DataGridViewImageColumn dataGridViewImageColumn7;
        private DataGridViewImageColumn dataGridViewImageColumn8;
        private DataGridViewImageColumn dataGridViewImageColumn9;
        private DataGridViewImageColumn dataGridViewImageColumn10;
        private DataGridViewImageColumn dataGridViewImageColumn11;
        private DataGridViewImageColumn dataGridViewImageColumn12;
        private DataGridViewImageColumn dataGridViewImageColumn13;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewScrollBarHelperColumn dataGridViewScrollBarHelperColumn1;
        private DataGridViewEx extendedDataGridView4;
        private DataGridViewImageColumn dataGridViewImageColumn14;
        private DataGridViewImageColumn dataGridViewImageColumn15;
        private CheckBox chk_SelectAll;
        private DataGridViewImageColumn dataGridViewImageColumn16;
        private ContextMenuStripEx contextMenuStrip_MainMenu;
        /// <summary>
        /// The declarations grid is public, and the constructor changes its settings-button
        /// alignment once InitializeComponent has run.
        /// </summary>
        public DataGridViewEx extendedDataGridView_Declaratii;
        private ComboBoxMultiColumn cbo_FiltruDeclaratie;
        private DataGridViewImageColumn dataGridViewImageColumn17;
        private DataGridViewImageColumn dataGridViewImageColumn18;
        private ComboBoxMultiColumn cbo_FiltruLuna;
        private ComboBoxMultiColumn cbo_FiltruAn;
        private DataGridViewImageColumn dataGridViewImageColumn19;
        private DataGridViewImageColumn dataGridViewImageColumn20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Validare;
        private DataGridViewImageColumn dataGridViewImageColumn21;
        private DataGridViewImageColumn dataGridViewImageColumn22;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private DataGridViewImageColumn dataGridViewImageColumn23;
        public ToolStripStatusLabel toolStripStatusLabel_Erori;
        private DataGridViewImageColumn dataGridViewImageColumn24;
        private DataGridViewImageColumn dataGridViewImageColumn25;
        private VistaButton vistaButton_CreeazaPdfSemnat;
        private VistaButton vistaButton_CreeazaPdf;
        private VistaButton vistaButton_BrowseFolder;
        private VistaButton vistaButton_ANAF;
        private VistaButton vistaButton_OpenFile;
        private ToolTip toolTip1;
        private VistaButton vistaButton_Valideaza;
        private DataGridViewImageColumn dataGridViewImageColumn26;
        private DataGridViewButtonColumnEx dataGridViewButtonColumnEx1;
        private VistaButton vistaButton_Meniu;
        private DataGridViewImageColumn dataGridViewImageColumn27;
        private DataGridViewButtonColumnEx dataGridViewButtonColumnEx2;
        private DataGridViewButtonColumnEx dataGridViewButtonColumnEx3;
        private DataGridViewImageColumn dataGridViewImageColumn28;
        private DataGridViewButtonColumnEx dataGridViewButtonColumnEx4;
        private VistaButton vistaButton_ActualizeazaDate;
        private VistaButton vistaButton_Recipisa;
        private ToolStripStatusLabel toolStripStatusLabel_ToolTip;
        private DataGridViewEx extendedDataGridView5;
        private ToolStripStatusLabel toolStripStatusLabel_Count;
        private SortExtender sortExtender;
        private DataGridViewCheckBoxColumn Column13;
        private DataGridViewImageColumn Column15;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewScrollBarHelperColumn dataGridViewScrollBarHelperColumn7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private HelpProvider helpProvider;
        private ComboBoxMultiColumn cbo_FiltruTipDocument;
        private ComboBoxMultiColumn cbo_FiltruSemnatura;
        private DataGridViewEx extendedDataGridView10;
        private DataGridViewTextBoxColumn Column16;
        private ComboBoxMultiColumn cbo_FiltruValidat;
        private ComboBoxMultiColumn cbo_FiltruDepus;
        private DataGridViewEx extendedDataGridView9;
        private DataGridViewEx extendedDataGridView11;
        private DataGridViewEx extendedDataGridView6;
        /// <summary>
        /// The watcher is only declared here; nothing in the constructor sets its path or filter or
        /// turns on event raising.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher_Declaratii;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_AnalizeazaFisier;
        public ToolStripStatusLabel toolStripStatusLabel_Info;
        /// <summary>
        /// This worker is public, so code outside the form can start it or subscribe to its events.
        /// </summary>
        public BackgroundWorker backgroundWorker_LoadData;
        private ControlLibrary2015.ToolStripCustomItems.ToolStripSeparator toolStripSeparator5;
        public ControlLibrary2015.ToolStripCustomItems.ToolStripButtonEx toolStripDropDownButton_LastSync;
        private BackgroundWorker backgroundWorker_DescarcaRecipise;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private DataGridViewEx extendedDataGridView7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_DepuneOnline;
        private DataGridViewEx extendedDataGridView8;
        private DataGridViewEx extendedDataGridView20;
        private DataGridViewEx extendedDataGridView21;
        private DataGridViewEx extendedDataGridView22;
        private DataGridViewEx extendedDataGridView23;
        private DataGridViewEx extendedDataGridView24;
        private DataGridViewEx extendedDataGridView25;
        private DataGridViewImageColumn dataGridViewImageColumn29;
        private ContextMenuStrip contextMenuStrip_Select;
        private ToolStripMenuItemCustomText toolStripMenuItem_SelecteazaTot;
        private ToolStripMenuItemCustomText toolStripMenuItem_Nedepuse;
        private ToolStripMenuItemCustomText toolStripMenuItem_Depuse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private VistaButton vistaButton_Select;
        private BackgroundWorker backgroundWorker_Arhiveaza;
        private DataGridViewEx extendedDataGridView12;
        private DataGridViewEx extendedDataGridView27;
        private DataGridViewImageColumn dataGridViewImageColumn30;
        private VistaButton vistaButton_Extras;
        private ContextMenuStripEx contextMenuStrip_OperatiiSpeciale;
        private ToolStripProgressBar toolStripProgressBar_Zip;
        private ProgressBarEx progressBarEx_Declaratii;
        private Label lbl_InfoProgress;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private BackgroundWorker backgroundWorker_DescarcaRecipiseCurente;
        private DataGridViewEx extendedDataGridView13;
        /// <summary>
        /// Like the other controls, this browser is null until assigned.
        /// </summary>
        private WebBrowser webBrowser1;
        private BackgroundWorker bgwUploadFGO;
        private Panel panel3;
        private DateTimePicker dateTimePicker_LastSync;
        private Panel panel_FiltruSPV;
        private DataGridViewEx extendedDataGridView_MesajeSPV;
        private BindingSource bs_MesajeSPV;
        private ComboBoxMultiColumn cbo_FiltruSPV_ID;
        private ComboBoxMultiColumn cbo_FiltruSPV_DataCreare;
        private ComboBoxMultiColumn cbo_FiltruSPV_Tip;
        private ComboBoxMultiColumn cbo_FiltruSPV_Firma;
        private DataGridViewEx extendedDataGridView32;
        private DataGridViewTextBoxColumn Column22;
        private DataGridViewTextBoxColumn Column23;
        private VistaButton btn_ActualizeazaDateSPV;
        private VistaButton btn_DescarcaPDF_SPV;
        private ContextMenuStripEx contextMenuStripEx_OperatiiMesajeSPV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private DataGridViewEx extendedDataGridView14;
        private DataGridViewEx extendedDataGridView35;
        private ProgressBarEx progressBarEx_SPV;
        private ControlLibrary2015.ToolStripCustomItems.ToolStripSeparator toolStripLabel1;
        private Label lbl_InfoProgress_SPV;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TopDescarcaRecipise;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TopDescarcaRecipiseCurente;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TopTiparesteRecipise;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TopExcel;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TopZip;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TopEmail;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TopFGO;
        private ToolStripMenuItemCustomText toolStripMenuItem_Validare;
        private ToolStripMenuItemCustomText toolStripMenuItem_ValidareCreearePDF;
        private ToolStripMenuItemCustomText toolStripMenuItem_ValidareSemnare;
        private ToolStripMenuItemCustomText toolStripMenuItem_DeschideFisier;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_DeschideFolderDeclaratie;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_DeschideRecipisa;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_DeschideFolderRecipisa;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TiparesteRecipisa;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_DeschidePaginaRecipisa;
        private ToolStripMenuItemCustomText toolStripMenuItem_DepuneOnline;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_SendTo;
        private DataGridViewImageColumn dataGridViewImageColumn31;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_Arhiveaza;
        private ToolStripMenuItemCustomText toolStripMenuItem_Email;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_ReanalizeazaFisier;
        private DataGridViewImageColumn dataGridViewImageColumn32;
        private DataGridViewImageColumn dataGridViewImageColumn33;
        private DataGridViewImageColumn dataGridViewImageColumn34;
        public ToolStripMenuItemCustomText toolStripMenuItem_Setari;
        private ToolStripMenuItemCustomText toolStripMenuItem_Ajutor;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_ActualizareAutomata;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_CheckDukIntegrator;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_AsistentaRemote;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_Despre;
        private DataGridViewImageColumn dataGridViewImageColumn35;
        private ToolStripMenuItemCustomText toolStripMenuItem_Deselecteaza;
        private DataGridViewImageColumn dataGridViewImageColumn36;
        private DataGridViewImageColumn dataGridViewImageColumn37;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column_TipDeclaratieCombobox;
        private DataGridViewTextBoxColumn Column12;
        private ControlLibrary2015.ToolStripCustomItems.ToolStripButtonEx toolStripButton_CancelZip;
        /// <summary>
        /// The constructor selects tabPagePanel_Declaratii on this control, so that page is the one
        /// showing when the form first appears.
        /// </summary>
        private TabControlCustom tabControlCustom1;
        private TabPagePanel tabPagePanel_Declaratii;
        private TabPagePanel tabPagePanel_SPV;
        private TabButton tabButton1;
        private TabButton tabButton2;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column11;
        private NotifyIcon notifyIcon1;
        public ControlLibrary2015.ToolStripCustomItems.ToolStripButtonEx toolStripButton_AlegeCertificat;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column_DenumireFirma;
        private DataGridViewScrollBarHelperColumn dataGridViewScrollBarHelperColumn3;
        private DateTimePickerCustom dateTimePickerCustom1;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText10;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText9;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_TiparesteMesaj;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_DeschideFolderMesaj;
        private ToolStripMenuItemCustomText toolStripMenuItem_DeschideFisierMesaj;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn firmaDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn Column_SPV_CUI;
        private DataGridViewTextBoxColumn tipDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn detaliiDataGridViewTextBoxColumn;
        private DataGridViewImageColumn Column5;
        private DataGridViewTextBoxColumn datacreareDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn idsolicitareDataGridViewTextBoxColumn;
        private DataGridViewScrollBarHelperColumn dataGridViewScrollBarHelperColumn4;
        private DataGridViewCheckBoxColumn Column_Use;
        private DataGridViewTextBoxColumn Column_Firma;
        private DataGridViewTextBoxColumn tipDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn is_rectificativa;
        private DataGridViewTextBoxColumn anDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumnEx Column_Luna;
        private DataGridViewTextBoxColumn declaratiefisierDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn Column_DataDepunere;
        private DataGridViewImageColumn Column_Imagine;
        private DataGridViewTextBoxColumn Column_IDRecipisa;
        private DataGridViewTextBoxColumn Column_DataRecipisa;
        /// <summary>
        /// Its Visible value comes from the ShowIDGhiseu setting, which the constructor reads once.
        /// A later change to that setting only takes effect on a new instance of the form.
        /// </summary>
        private DataGridViewTextBoxColumn Column_IDGhiseu;
        private DataGridViewTextBoxColumn Column_StareDocument;
        private DataGridViewScrollBarHelperColumn dataGridViewScrollBarHelperColumn2;
        private ToolStripMenuItemCustomText toolStripMenuItemCustomText_OperatiiSpeciale;

        /// <summary>
        /// Builds the form and applies its start-up settings; each step after InitializeComponent
        /// dereferences a control field that has no initializer in this class.
        /// </summary>
        public Form_MAIN()
        {
            // Must come first, because every following line reads a control field, and reading one
            // while it is still null throws NullReferenceException.
            InitializeComponent();
            
            // ShowIDGhiseu is read from the application settings here. True shows the column and
            // false hides it, and this replaces whatever visibility the column had before.
            Column_IDGhiseu.Visible = DeclaratiiANAF.Properties.Settings.Default.ShowIDGhiseu;

            // Assigning SelectedTab switches the visible page. As a result, the declarations page
            // is open at start-up no matter which tab was selected before this line.
            tabControlCustom1.SelectedTab = tabPagePanel_Declaratii;
            // The null-conditional operator yields null when VersiuneProgram is null, and string
            // concatenation treats null as adding nothing. So for a title "X" the result is either
            // "X - " followed by the version text, or just "X - " when there is no version.
            this.Text = this.Text + " - " + global.VersiuneProgram?.ToString();
            // HelpProvider takes the help file or URL named by HelpNamespace from
            // global.GetHelpNamespace() and uses it for the help it shows for the controls it
            // covers.
            helpProvider.HelpNamespace = global.GetHelpNamespace();

            // Only the declarations grid gets BEFORE_BUTTONS here; the other DataGridViewEx grids
            // keep whatever alignment they already have.
            extendedDataGridView_Declaratii.Settings.GridSettings.SettingsButton.ButtonAlignment = ScrollBarButtonAlignment.BEFORE_BUTTONS;
        }

        /// <summary>
        /// Created as a standalone typed table with the form; nothing in this class adds it to
        /// ds_Main, so rows put in it do not appear in the dataset's own declaratii table.
        /// </summary>
        DS_Main.declaratiiDataTable declaratiiTemp = new DS_Main.declaratiiDataTable();
        /// <summary>
        /// Constructed with false, so it starts non-signaled: WaitOne blocks until Set is called.
        /// After Set it stays signaled and releases every waiter until Reset. As a WaitHandle it is
        /// disposable.
        /// </summary>
        private ManualResetEvent mreGeneral = new ManualResetEvent(false);
    }
}
