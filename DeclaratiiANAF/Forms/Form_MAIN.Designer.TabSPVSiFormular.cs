using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary2015;
using DeclaratiiANAF.Properties;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN
    {
        /// <summary>
        /// Sets up the SPV tab page, its two tab buttons, the notify icon, the bottom date picker,
        /// the "Trimitere" menu and the form itself, then closes the SuspendLayout and BeginInit
        /// batches on the form's controls.
        /// </summary>
        private void InitializeComponentTabSPVSiFormular()
        {
            // Each GetObject key must match a resource name of Form_MAIN exactly; a name that is
            // not found yields null, and the icon or image is then left empty.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MAIN));
            
            // tabPagePanel_SPV
            this.tabPagePanel_SPV.Name = "tabPagePanel_SPV";
            // The width equals the form's client width of 1006.
            this.tabPagePanel_SPV.Size = new System.Drawing.Size(1006, 488);
            this.tabPagePanel_SPV.TabIndex = 1;
            this.tabPagePanel_SPV.TabText = "SPV";

            // Tab buttons
            this.tabButton1.Appearance = System.Windows.Forms.Appearance.Normal;
            this.tabButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabButton1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.tabButton1.Location = new System.Drawing.Point(0, 0);
            // The unchecked button draws no top border and the checked tabButton2 draws no bottom
            // border; change DrawBorder together with Checked to keep that pairing.
            this.tabButton1.LookAndFeel.BorderStyle = ControlLibrary2015.Buttons.BorderStyles.ControlDark;
            this.tabButton1.LookAndFeel.DrawBorder = ControlLibrary2015.Buttons.EDrawBorder.LeftBottomRight;
            this.tabButton1.Margin = new System.Windows.Forms.Padding(0);
            this.tabButton1.Name = "tabButton1";
            this.tabButton1.Size = new System.Drawing.Size(110, 32);
            this.tabButton1.TabIndex = 0;
            // Binds this button to the Declaratii page; tabButton2 below is bound to the SPV page.
            this.tabButton1.TabPage = this.tabPagePanel_Declaratii;
            // TabStop is false on both buttons, so the Tab key never moves focus onto them.
            this.tabButton1.TabStop = false;
            this.tabButton1.Text = "Declaratii";

            this.tabButton2.Appearance = System.Windows.Forms.Appearance.Normal;
            // Of the two tab buttons, only this one is set Checked here.
            this.tabButton2.Checked = true;
            this.tabButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabButton2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            // The X of 110 is tabButton1's width, so the two 110-pixel buttons sit edge to edge
            // from 0 to 220.
            this.tabButton2.Location = new System.Drawing.Point(110, 0);
            this.tabButton2.LookAndFeel.BorderStyle = ControlLibrary2015.Buttons.BorderStyles.ControlDark;
            this.tabButton2.LookAndFeel.DrawBorder = ControlLibrary2015.Buttons.EDrawBorder.LeftTopRight;
            this.tabButton2.Margin = new System.Windows.Forms.Padding(0);
            this.tabButton2.Name = "tabButton2";
            this.tabButton2.Size = new System.Drawing.Size(110, 32);
            this.tabButton2.TabIndex = 1;
            this.tabButton2.TabPage = this.tabPagePanel_SPV;
            this.tabButton2.TabStop = false;
            this.tabButton2.Text = "SPV";

            // notifyIcon
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";

            // dateTimePickerCustom1
            this.dateTimePickerCustom1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerCustom1.BackColor = System.Drawing.Color.White;
            this.dateTimePickerCustom1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.dateTimePickerCustom1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.dateTimePickerCustom1.Location = new System.Drawing.Point(807, 493);
            this.dateTimePickerCustom1.Name = "dateTimePickerCustom1";
            this.dateTimePickerCustom1.SelectedDate = new System.DateTime(2023, 10, 31, 14, 36, 2, 38);
            this.dateTimePickerCustom1.Size = new System.Drawing.Size(195, 26);
            this.dateTimePickerCustom1.TabIndex = 44;
            this.dateTimePickerCustom1.SelectionChangeCommitted += new System.EventHandler(this.dateTimePickerCustom1_SelectionChangeCommitted);

            // ToolStrip menu items
            this.toolStripMenuItemCustomText10.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCustomText10.Image")));
            // With ImageScaling None the image is drawn at its own size, not shrunk to the default
            // menu image size.
            this.toolStripMenuItemCustomText10.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText10.Name = "toolStripMenuItemCustomText10";
            this.toolStripMenuItemCustomText10.Size = new System.Drawing.Size(141, 51);
            this.toolStripMenuItemCustomText10.Text = "Arhiveaza";
            this.toolStripMenuItemCustomText10.TextCustom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic);
            // TextCustom holds a second text with its own italic font, separate from Text.
            this.toolStripMenuItemCustomText10.TextCustom.Text = "declaratii + recipise";
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(141, 38);
            this.toolStripMenuItem4.Text = "Email";
            // The array order is the order the two items appear in the submenu.
            this.toolStripMenuItemCustomText9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCustomText10,
            this.toolStripMenuItem4});
            this.toolStripMenuItemCustomText9.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripMenuItemCustomText9.Image = global::DeclaratiiANAF.Properties.Resources._32_32_blank;
            this.toolStripMenuItemCustomText9.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemCustomText9.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripMenuItemCustomText9.Name = "toolStripMenuItemCustomText9";
            this.toolStripMenuItemCustomText9.Size = new System.Drawing.Size(254, 38);
            this.toolStripMenuItemCustomText9.Text = "Trimitere ...";
            this.toolStripMenuItemCustomText9.TextCustom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic);
            this.toolStripMenuItemCustomText9.TextCustom.Text = "arhiveaza, trimite pe mail";
            // While Visible is false, neither this item nor its Arhiveaza and Email subitems can
            // be reached from the menu.
            this.toolStripMenuItemCustomText9.Visible = false;

            // Form_MAIN Form
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1006, 521);
            // Controls added earlier are higher in the z-order, so statusStrip1 is in front and
            // dateTimePickerCustom1 is at the back. Reordering these lines changes overlap and
            // docking order.
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dateTimePicker_LastSync);
            this.Controls.Add(this.tabControlCustom1);
            this.Controls.Add(this.dateTimePickerCustom1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // With HelpNavigator.TopicId the keyword "21" is used as a topic number in the help
            // file, not as a search keyword.
            this.helpProvider.SetHelpKeyword(this, "21");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.helpProvider.SetHelpString(this, "");
            // "$this.Icon" is the form's own icon entry in the same resources.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_MAIN";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Declaratii ANAF";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_MAIN_FormClosing);
            this.Shown += new System.EventHandler(this.Form_MAIN_Shown);
            
            // ResumeLayout(false) does not lay out the strip; the PerformLayout right after does
            // it once.
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_Declaratii)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Main)).EndInit();
            this.panel_FiltruDeclaratii.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruTipDocument.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruTipDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruValidat.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruValidat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDepus.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDepus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSemnatura.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSemnatura)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruAn.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruAn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruLuna.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruLuna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDeclaratie.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruDeclaratie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruFirma.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView5)).EndInit();
            this.contextMenuStrip_MainMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher_Declaratii)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView25)).EndInit();
            this.contextMenuStrip_Select.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView_MesajeSPV)).EndInit();
            this.contextMenuStripEx_OperatiiMesajeSPV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bs_MesajeSPV)).EndInit();
            this.panel_FiltruSPV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_ID.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_ID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_DataCreare.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_DataCreare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Tip.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Tip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Firma.DataGridViewComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FiltruSPV_Firma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView_Declaratii)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Column_Luna.DataGridViewComboBox)).EndInit();
            this.contextMenuStrip_OperatiiDeclaratie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extendedDataGridView35)).EndInit();
            this.tabControlCustom1.TabContainer.ResumeLayout(false);
            this.tabControlCustom1.TabPanelButtons.ResumeLayout(false);
            this.tabControlCustom1.ResumeLayout(false);
            this.tabPagePanel_Declaratii.ResumeLayout(false);
            this.tabPagePanel_Declaratii.PerformLayout();
            this.tabPagePanel_SPV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerCustom1)).EndInit();
            // Passing false skips an immediate layout pass on the form.
            this.ResumeLayout(false);
        }
    }
}
