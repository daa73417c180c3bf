/*
 * Sets the status icon stored in a declaration row, highlights the current month and year in the
 * filter dropdown grids, copies the saved receipt printer name into a menu item as its menu opens,
 * and releases the form's components on disposal.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary2015;
using DeclaratiiANAF.Classes;

namespace DeclaratiiANAF.Forms
{
    public partial class Form_MAIN : Form
    {
        private void UpdateImage(DataRow drDeclaratie)
        {
            bool isValid = ControlLibrary2015.Functions.ParseBoolObject(drDeclaratie["is_valid"]);
            bool isOnline = ControlLibrary2015.Functions.ParseBoolObject(drDeclaratie["is_online"]);
            // `&` binds tighter than `||`, so this reads as isOnline || (has receipt id &
            // isValid): an online row gets the ANAF icon even when invalid, while an offline row
            // needs both a receipt and validity.
            if (isOnline || drDeclaratie["recipisa_id"].ToString() != string.Empty & isValid)
            {
                drDeclaratie["imagine"] = Classes.global.bmp_Anaf;
            }
            else
            {
                // Invalid rows get red icons by file type; any type other than pdf or xml leaves
                // the existing image untouched.
                if (!isValid)
                {
                    switch (drDeclaratie["filetype"].ToString())
                    {
                        case "pdf":
                            drDeclaratie["imagine"] = Classes.global.bmp_PdfRed;
                            return;
                        case "xml":
                            drDeclaratie["imagine"] = Classes.global.bmp_XmlRed;
                            return;
                        default:
                            return;
                    }
                }
                else if (ControlLibrary2015.Functions.ParseBoolObject(drDeclaratie["is_signed"]))
                {
                    // Valid, signed rows get the signed-PDF icon whatever their file type.
                    drDeclaratie["imagine"] = Classes.global.bmp_PdfSigned;
                }
                else
                {
                    switch (drDeclaratie["filetype"].ToString())
                    {
                        case "pdf":
                            drDeclaratie["imagine"] = Classes.global.bmp_Pdf;
                            return;
                        case "xml":
                            drDeclaratie["imagine"] = Classes.global.bmp_Xml;
                            return;
                        default:
                            return;
                    }
                }
            }
        }

        private void cbo_FiltruLuna_DataGridViewComboBox_CellFormatting(
          object sender,
          DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // The month code is compared as a two-digit string, so in March the row whose cod is
            // "03" is highlighted; the row at the binding source's position is skipped and keeps
            // default styling.
            if ((this.cbo_FiltruLuna.DataGridViewComboBox.Rows[e.RowIndex].DataBoundItem as DataRowView)["cod"].ToString() == ControlLibrary2015.VFP.PADL(DateTime.Now.Month.ToString(), 2, '0') && e.RowIndex != this._bsLuni.Position)
            {
                e.CellStyle.ForeColor = Color.SteelBlue;
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
            }
            else
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
        }

        private void cbo_FiltruAn_DataGridViewComboBox_CellFormatting(
          object sender,
          DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A null cell value gives a null string, which never equals the year, so the row falls
            // through to regular styling.
            if (e.Value?.ToString() == DateTime.Now.Year.ToString() && e.RowIndex != this._bsAni.Position)
            {
                e.CellStyle.ForeColor = Color.SteelBlue;
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
            }
            else
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
        }

        private void toolStripMenuItemCustomText_OperatiiSpeciale_DropDownOpening(
          object sender,
          EventArgs e)
        {
            // When no printer is saved, the menu item's text keeps whatever it already shows.
            if (!(DeclaratiiANAF.Properties.Settings.Default.ImprimantaRecipisa != string.Empty))
                return;
            this.toolStripMenuItemCustomText_TopTiparesteRecipise.TextCustom.Text = DeclaratiiANAF.Properties.Settings.Default.ImprimantaRecipisa;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
