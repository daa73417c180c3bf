/*
 * Checks what @global.ParseFile extracts from generated files: XML declarations, unrelated or
 * damaged files, PDFs with attached XML, receipts, and e-invoices with their upload responses.
 * Each test instance gets a fresh folder from Fisiere.FolderNou, the files are written there by
 * Fisiere helpers, and several fields of the returned IFileInfoPDF are compared at once as object
 * arrays. ParseFile is called with true as its second argument.
 */
using System.IO;
using DeclaratiiANAF.Classes;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    public class ParseFileTests
    {
        private readonly string folder = Fisiere.FolderNou();

        [Fact]
        public void DeclaratiaXmlDaTipulFirmaPerioadaSiRectificativa()
        {
            IFileInfoPDF d112 = @global.ParseFile(Fisiere.Xml(folder, "d112.xml", Fisiere.D112("123", "Alfa SRL", 3, 2024, rectificativa: true)), true);
            // The month is expected as two-digit text: 3 becomes "03", while 11 stays "11" for
            // D300 below.
            Assert.Equal(new object[] { ETipDocument.Declaratie, "D112", "123", "Alfa SRL", "03", "2024", true, "xml" },
                new object[] { d112.TipDocument, d112.declaratieTip, d112.cif, d112.denumireFirma, d112.luna, d112.an, d112.isRectificativa, d112.FileType });
            IFileInfoPDF d300 = @global.ParseFile(Fisiere.Xml(folder, "d300.xml", Fisiere.D300("456", "Beta SA", 11, 2023)), true);
            Assert.Equal(new object[] { "D300", "456", "11", "2023", false }, new object[] { d300.declaratieTip, d300.cif, d300.luna, d300.an, d300.isRectificativa });
            // An A4200 also yields its IDUnic, here "M-77".
            IFileInfoPDF a4200 = @global.ParseFile(Fisiere.Xml(folder, "a4200.xml", Fisiere.A4200("456", "Beta SA", 5, 2024, "M-77")), true);
            Assert.Equal(new object[] { "A4200", "M-77" }, new object[] { a4200.declaratieTip, a4200.IDUnic });
        }

        [Fact]
        public void FisierulCareNuEsteDeclaratieSeOcolesteIarCelStricatEsteInvalid()
        {
            // An XML that is not a declaration yields no type and is not flagged invalid, unlike
            // the text file named .pdf below.
            IFileInfoPDF strain = @global.ParseFile(Fisiere.Xml(folder, "note.xml", "<note>text</note>"), true);
            Assert.Null(strain.declaratieTip);
            Assert.False(strain.fileIsInvalid);
            File.WriteAllText(Path.Combine(folder, "stricat.pdf"), "nu este pdf");
            IFileInfoPDF stricat = @global.ParseFile(Path.Combine(folder, "stricat.pdf"), true);
            Assert.True(stricat.fileIsInvalid);
            Assert.Null(stricat.declaratieTip);
        }

        [Fact]
        public void PdfulDeclaratieiSeCitesteDinXmlulAtasatCuSemnatura()
        {
            string semnat = Fisiere.PdfDeclaratie(folder, "semnat.pdf", Fisiere.D112("123", "Alfa SRL", 1, 2024), semnat: true);
            IFileInfoPDF pdf = @global.ParseFile(semnat, true);
            Assert.Equal(new object[] { "D112", "123", "01", "pdf", true }, new object[] { pdf.declaratieTip, pdf.cif, pdf.luna, pdf.fileType, pdf.isSigned });
            // CheckPdfAttachments returns "ok" for a PDF carrying the declaration XML; for the
            // receipt PDF without an XML it returns something else, and ParseFile finds no type.
            Assert.Equal("ok", Declaratie.CheckPdfAttachments(semnat));
            Assert.False(@global.ParseFile(Fisiere.PdfDeclaratie(folder, "nesemnat.pdf", Fisiere.D112("123", "Alfa SRL", 1, 2024), semnat: false), true).isSigned);
            string faraXml = Fisiere.Recipisa(folder, "gol.pdf", "X", "1", "NECUNOSCUT", 1, 2024);
            Assert.Null(@global.ParseFile(faraXml, true).declaratieTip);
            Assert.NotEqual("ok", Declaratie.CheckPdfAttachments(faraXml));
        }

        [Fact]
        public void RecipisaDaNumarulDataStareaSiIdUnic()
        {
            IFileInfoPDF recipisa = @global.ParseFile(Fisiere.Recipisa(folder, "rec.pdf", "INTERNT-42", "123", "A4200", 4, 2024, rectificativa: true, idUnic: "M-9"), true);
            // Month 4 is expected as "04"; the type comes from the A4200 argument and IDUnic from
            // idUnic.
            Assert.Equal(new object[] { ETipDocument.Recipisa, "A4200", "INTERNT-42", "2024-02-25 10:15:00", "123", "04", "2024", true, "M-9", "Declaratia a fost depusa" },
                new object[] { recipisa.TipDocument, recipisa.declaratieTip, recipisa.idRecipisa, recipisa.dataRecipisa, recipisa.cif, recipisa.luna, recipisa.an, recipisa.isRectificativa, recipisa.IDUnic, recipisa.stareRecipisa });
        }

        [Fact]
        public void FacturaSiRaspunsulLaIncarcareaEi()
        {
            // Month and year come from the invoice date 2024-02-10, giving "02" and "2024".
            IFileInfoPDF factura = @global.ParseFile(Fisiere.Xml(folder, "f1.xml", Fisiere.Factura("789", "Gama SRL", "2024-02-10")), true);
            Assert.Equal(new object[] { "INVOICE-2", "789", "Gama SRL", "02", "2024" }, new object[] { factura.declaratieTip, factura.cif, factura.denumireFirma, factura.luna, factura.an });
            // RaspunsUpload gets only an id, so the expected type and CIF "789" come from the
            // invoice f1.xml in the same folder; the second response has no corresponding invoice
            // file and gets no type.
            IFileInfoPDF raspuns = @global.ParseFile(Fisiere.Xml(folder, "f1_raspuns.xml", Fisiere.RaspunsUpload("5001")), true);
            Assert.Equal(new object[] { ETipDocument.RaspunsUploadEFactura, "INVOICE-2", "789", "5001", "2024-02-10 12:30:00" },
                new object[] { raspuns.TipDocument, raspuns.declaratieTip, raspuns.cif, raspuns.idRecipisa, raspuns.dataRecipisa });
            Assert.Null(@global.ParseFile(Fisiere.Xml(folder, "fara_factura_raspuns.xml", Fisiere.RaspunsUpload("5002")), true).declaratieTip);
        }
    }
}
