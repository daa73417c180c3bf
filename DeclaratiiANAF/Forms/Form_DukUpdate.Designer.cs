using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary2015.Datagrids;
using ControlLibrary2015.SVG;
namespace DeclaratiiANAF.Forms
{
    partial class Form_DukUpdate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DukUpdate));
            this.extendedDataGridView1 = new ControlLibrary2015.Datagrids.DataGridViewEx();
            this.Column_Use = new ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnEx();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnEx();
            this.Column5 = new ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnEx();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_VersiuneCurenta = new System.Windows.Forms.Label();
            this.lbl_VersiuneNoua = new System.Windows.Forms.Label();
            this.btn_Descarca = new ControlLibrary2015.Buttons.VistaButton();
            this.btn_Cancel = new ControlLibrary2015.Buttons.VistaButton();
            this.label2 = new System.Windows.Forms.Label();
            this.vistaButton_Select = new ControlLibrary2015.Buttons.VistaButton();
            this.contextMenuStrip_Select = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_SelecteazaTot = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Deselecteaza = new ControlLibrary2015.Menus.ToolStripMenuItemCustomText();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView1)).BeginInit();
            this.contextMenuStrip_Select.SuspendLayout();
            this.SuspendLayout();
            // 
            // extendedDataGridView1
            // 
            this.extendedDataGridView1.AllowUserToResizeColumns = false;
            this.extendedDataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.extendedDataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.extendedDataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.extendedDataGridView1.ColumnHeadersDefaultCellStyleEx.Font = new System.Drawing.Font("Arial", 7F);
            this.extendedDataGridView1.ColumnHeadersDefaultCellStyleEx.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.extendedDataGridView1.ColumnHeadersHeight = 30;
            this.extendedDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Use,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.extendedDataGridView1.Location = new System.Drawing.Point(12, 47);
            this.extendedDataGridView1.Name = "extendedDataGridView1";
            this.extendedDataGridView1.ReadOnly = true;
            this.extendedDataGridView1.RowHeadersVisible = false;
            this.extendedDataGridView1.RowTemplateEx.Height = 25;
            this.extendedDataGridView1.Size = new System.Drawing.Size(663, 320);
            this.extendedDataGridView1.TabIndex = 1;
            this.extendedDataGridView1.UseScrollBarHelperColumn = true;
            this.extendedDataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.extendedDataGridView1_CellClick);
            this.extendedDataGridView1.RequestCustomColor += new ControlLibrary2015.Datagrids.CustomColorEventHandler(this.extendedDataGridView1_RequestCustomColor);
            // 
            // Column_Use
            // 
            this.Column_Use.CheckBox.Location = new System.Drawing.Point(0, 0);
            this.Column_Use.CheckBox.Name = "";
            this.Column_Use.CheckBox.TabIndex = 2;
            this.Column_Use.CheckBox.Visible = false;
            this.Column_Use.DataPropertyName = "use";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_Use.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column_Use.DefaultHeaderCellType = typeof(ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnHeaderCell);
            this.Column_Use.HeaderText = "";
            this.Column_Use.Name = "Column_Use";
            this.Column_Use.ReadOnly = true;
            this.Column_Use.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Use.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Use.Width = 20;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "nume";
            this.Column1.HeaderText = "Declaratie";
            this.Column1.MinimumWidth = 100;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "versiuneJ";
            this.Column2.HeaderText = "Versiune J";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "versiuneP";
            this.Column3.HeaderText = "Versiune P";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.CheckBox.Location = new System.Drawing.Point(0, 0);
            this.Column4.CheckBox.Name = "";
            this.Column4.CheckBox.TabIndex = 3;
            this.Column4.CheckBox.Visible = false;
            this.Column4.DataPropertyName = "isnew";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column4.DefaultHeaderCellType = typeof(ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnHeaderCell);
            this.Column4.HeaderText = "Versiune noua";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column4.Width = 70;
            // 
            // Column5
            // 
            this.Column5.CheckBox.Location = new System.Drawing.Point(0, 0);
            this.Column5.CheckBox.Name = "";
            this.Column5.CheckBox.TabIndex = 5;
            this.Column5.CheckBox.Visible = false;
            this.Column5.DataPropertyName = "isinstalled";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column5.DefaultHeaderCellType = typeof(ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnHeaderCell);
            this.Column5.HeaderText = "Declaratie instalata";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column5.Width = 70;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 28);
            this.label1.TabIndex = 2;
            this.label1.Text = "Declaratii ce necesita atentia dvs.\r\nSelectati din lista declaratiile pe care doriti" +
    " sa le instalati.";
            // 
            // lbl_VersiuneCurenta
            // 
            this.lbl_VersiuneCurenta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_VersiuneCurenta.AutoSize = true;
            this.lbl_VersiuneCurenta.Location = new System.Drawing.Point(9, 375);
            this.lbl_VersiuneCurenta.Name = "lbl_VersiuneCurenta";
            this.lbl_VersiuneCurenta.Size = new System.Drawing.Size(157, 14);
            this.lbl_VersiuneCurenta.TabIndex = 2;
            this.lbl_VersiuneCurenta.Text = "Versiune curenta DukIntegrator";
            // 
            // lbl_VersiuneNoua
            // 
            this.lbl_VersiuneNoua.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_VersiuneNoua.AutoSize = true;
            this.lbl_VersiuneNoua.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbl_VersiuneNoua.ForeColor = System.Drawing.Color.Crimson;
            this.lbl_VersiuneNoua.Location = new System.Drawing.Point(9, 394);
            this.lbl_VersiuneNoua.Name = "lbl_VersiuneNoua";
            this.lbl_VersiuneNoua.Size = new System.Drawing.Size(144, 14);
            this.lbl_VersiuneNoua.TabIndex = 2;
            this.lbl_VersiuneNoua.Text = "Versiune noua DukIntegrator";
            // 
            // btn_Descarca
            // 
            this.btn_Descarca.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Descarca.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Descarca.ImageSize = new System.Drawing.Size(20, 20);
            this.btn_Descarca.Location = new System.Drawing.Point(373, 373);
            this.btn_Descarca.Name = "btn_Descarca";
            this.btn_Descarca.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Descarca.Size = new System.Drawing.Size(210, 37);
            this.btn_Descarca.SVGImage.ImageSize = new System.Drawing.Size(20, 20);
            this.btn_Descarca.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.duk.svg";
            this.btn_Descarca.TabIndex = 32;
            this.btn_Descarca.Text = "Descarca declaratiile selectate";
            this.btn_Descarca.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_Descarca.Click += new System.EventHandler(this.btn_Descarca_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Font = new System.Drawing.Font("Bahnschrift", 8F);
            this.btn_Cancel.ImageSize = new System.Drawing.Size(14, 14);
            this.btn_Cancel.Location = new System.Drawing.Point(585, 373);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Cancel.Size = new System.Drawing.Size(90, 37);
            this.btn_Cancel.SVGImage.ImageSize = new System.Drawing.Size(14, 14);
            this.btn_Cancel.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.fa_xmark.svg";
            this.btn_Cancel.TabIndex = 31;
            this.btn_Cancel.Text = "Renunt";
            this.btn_Cancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.Color.Crimson;
            this.label2.Location = new System.Drawing.Point(294, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(381, 28);
            this.label2.TabIndex = 33;
            this.label2.Text = "Atentie! In momentul descarcarii se vor actualiza si fisierele de configurare ale" +
    " DukIntegrator!";
            this.label2.Visible = false;
            // 
            // vistaButton_Select
            // 
            this.vistaButton_Select.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vistaButton_Select.ImageSize = new System.Drawing.Size(20, 20);
            this.vistaButton_Select.Location = new System.Drawing.Point(14, 49);
            this.vistaButton_Select.LookAndFeel.BorderColor = System.Drawing.Color.Transparent;
            this.vistaButton_Select.LookAndFeel.ButtonColor = System.Drawing.Color.White;
            this.vistaButton_Select.LookAndFeel.DrawBorder = ControlLibrary2015.Buttons.EDrawBorder.TopBottom;
            this.vistaButton_Select.Name = "vistaButton_Select";
            this.vistaButton_Select.Size = new System.Drawing.Size(19, 28);
            this.vistaButton_Select.SVGImage.ImageSize = new System.Drawing.Size(20, 20);
            this.vistaButton_Select.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare.svg";
            this.vistaButton_Select.TabIndex = 34;
            this.vistaButton_Select.Click += new System.EventHandler(this.vistaButton_Select_Click);
            // 
            // contextMenuStrip_Select
            // 
            this.contextMenuStrip_Select.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_SelecteazaTot,
            this.toolStripSeparator9,
            this.toolStripMenuItem_Deselecteaza});
            this.contextMenuStrip_Select.Name = "contextMenuStrip_Select";
            this.contextMenuStrip_Select.Size = new System.Drawing.Size(221, 58);
            // 
            // toolStripMenuItem_SelecteazaTot
            // 
            this.toolStripMenuItem_SelecteazaTot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_SelecteazaTot.Name = "toolStripMenuItem_SelecteazaTot";
            this.toolStripMenuItem_SelecteazaTot.Size = new System.Drawing.Size(220, 24);
            this.toolStripMenuItem_SelecteazaTot.Text = "Selecteaza toate declaratiile";
            this.toolStripMenuItem_SelecteazaTot.TextCustom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic);
            this.toolStripMenuItem_SelecteazaTot.TextCustom.Text = null;
            this.toolStripMenuItem_SelecteazaTot.Click += new System.EventHandler(this.toolStripMenuItem_SelecteazaTot_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(217, 6);
            // 
            // toolStripMenuItem_Deselecteaza
            // 
            this.toolStripMenuItem_Deselecteaza.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem_Deselecteaza.Image")));
            this.toolStripMenuItem_Deselecteaza.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_Deselecteaza.Name = "toolStripMenuItem_Deselecteaza";
            this.toolStripMenuItem_Deselecteaza.Size = new System.Drawing.Size(220, 24);
            this.toolStripMenuItem_Deselecteaza.SVGImage.FillColor = System.Drawing.Color.Crimson;
            this.toolStripMenuItem_Deselecteaza.SVGImage.ImageSize = new System.Drawing.Size(18, 18);
            this.toolStripMenuItem_Deselecteaza.SVGImage.SVGPath = "DeclaratiiANAF.Resources.SVG.validare.svg";
            this.toolStripMenuItem_Deselecteaza.Text = "Deselecteaza tot";
            this.toolStripMenuItem_Deselecteaza.TextCustom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic);
            this.toolStripMenuItem_Deselecteaza.TextCustom.Text = null;
            this.toolStripMenuItem_Deselecteaza.Click += new System.EventHandler(this.toolStripMenuItem_Deselecteaza_Click);
            // 
            // Form_DukUpdate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(682, 415);
            this.ControlBox = false;
            this.Controls.Add(this.vistaButton_Select);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_Descarca);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_VersiuneNoua);
            this.Controls.Add(this.lbl_VersiuneCurenta);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.extendedDataGridView1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_DukUpdate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Actualizare DukIntegrator";
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView1)).EndInit();
            this.contextMenuStrip_Select.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ControlLibrary2015.Datagrids.DataGridViewEx extendedDataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_VersiuneCurenta;
        private System.Windows.Forms.Label lbl_VersiuneNoua;
        private ControlLibrary2015.Buttons.VistaButton btn_Descarca;
        private ControlLibrary2015.Buttons.VistaButton btn_Cancel;
        private System.Windows.Forms.Label label2;
        private ControlLibrary2015.Buttons.VistaButton vistaButton_Select;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Select;
        private ControlLibrary2015.Menus.ToolStripMenuItemCustomText toolStripMenuItem_SelecteazaTot;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private ControlLibrary2015.Menus.ToolStripMenuItemCustomText toolStripMenuItem_Deselecteaza;
        private ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnEx Column_Use;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnEx Column4;
        private ControlLibrary2015.Datagrids.DataGridViewCheckBoxColumnEx Column5;
    }
}
