/*
 * Describes a parsed document's details: tax id, company, declaration type, period, rectification
 * flag, receipt id, date, state and paths, and signature and validity flags. DestinationFolder,
 * Image and FileType are read-only. fileType and FileType are separate members that differ only in
 * case.
 */
using System.Drawing;

namespace DeclaratiiANAF.Classes
{
    public interface IFileInfoPDF
    {
        string cif { get; set; }
        string denumireFirma { get; set; }
        string declaratieTip { get; set; }
        string luna { get; set; }
        string an { get; set; }
        bool isRectificativa { get; set; }
        string idRecipisa { get; set; }
        string dataRecipisa { get; set; }
        string stareRecipisa { get; set; }
        string filePathRecipisa { get; set; }
        string filePathXdp { get; set; }
        bool isSigned { get; set; }
        string fileType { get; set; }
        bool fileIsInvalid { get; set; }
        string IDUnic { get; set; }
        ETipDocument TipDocument { get; set; }
        string FilePath { get; set; }
        string DestinationFolder { get; }
        Image Image { get; }

        string FileType { get; }
    }
}
