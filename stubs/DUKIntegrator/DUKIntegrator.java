// Inlocuitor pentru DUKIntegrator, programul Java al ANAF care valideaza XML-ul unei declaratii si
// face PDF-ul ei. Primeste aceeasi linie de comanda pe care o da programul:
//   -v <TIP> <fisier.xml> <fisier.err.txt>                  validare
//   -p <TIP> <fisier.xml> <fisier.err.txt> <optiune> <fisier.pdf>  validare + PDF
//   -s <TIP> <fisier.xml> <fisier.err.txt> <optiune> <fisier.pdf>  validare + PDF semnat
// Validarea: XML-ul trebuie sa fie bine format si fiecare atribut "cif" sau "cui" trebuie sa fie un
// cod fiscal cu cifra de control corecta (cheia 753217532). Fisierul de erori primeste "ok" sau
// cate o eroare pe rand. PDF-ul (doar pentru o declaratie valida) are o pagina de text si XML-ul
// atasat (EmbeddedFiles); cel semnat are in plus un camp de semnatura cu dictionarul /Sig, al carui
// /ByteRange acopera fisierul si al carui /Contents tine rezumatul SHA-256 al octetilor acoperiti.
import java.io.ByteArrayOutputStream;
import java.io.File;
import java.nio.charset.StandardCharsets;
import java.nio.file.Files;
import java.nio.file.Paths;
import java.security.MessageDigest;
import java.util.ArrayList;
import java.util.List;
import javax.xml.parsers.DocumentBuilderFactory;
import org.w3c.dom.Attr;
import org.w3c.dom.Document;
import org.w3c.dom.Element;
import org.w3c.dom.NamedNodeMap;
import org.w3c.dom.NodeList;
import org.xml.sax.SAXParseException;

public class DUKIntegrator {
    public static void main(String[] args) throws Exception {
        boolean cuPdf = args.length == 6 && (args[0].equals("-p") || args[0].equals("-s"));
        if (!cuPdf && !(args.length == 4 && args[0].equals("-v"))) {
            System.err.println("Folosire: -v TIP fisier.xml fisier.err.txt | -p|-s TIP fisier.xml fisier.err.txt optiune fisier.pdf");
            System.exit(1);
        }
        byte[] xml = Files.readAllBytes(Paths.get(args[2]));
        List<String> erori = valideaza(args[2]);
        Files.write(Paths.get(args[3]), (erori.isEmpty() ? "ok" : String.join(System.lineSeparator(), erori)).getBytes(StandardCharsets.UTF_8));
        if (cuPdf && erori.isEmpty())
            Files.write(Paths.get(args[5]), pdf(args[1], new File(args[2]).getName(), xml, args[0].equals("-s")));
    }

    static List<String> valideaza(String fisier) {
        List<String> erori = new ArrayList<>();
        Document document;
        try {
            DocumentBuilderFactory fabrica = DocumentBuilderFactory.newInstance();
            fabrica.setNamespaceAware(true);
            document = fabrica.newDocumentBuilder().parse(new File(fisier));
        } catch (SAXParseException ex) {
            erori.add("XML invalid (linia " + ex.getLineNumber() + "): " + ex.getMessage());
            return erori;
        } catch (Exception ex) {
            erori.add("XML invalid: " + ex.getMessage());
            return erori;
        }
        NodeList elemente = document.getElementsByTagName("*");
        for (int i = 0; i < elemente.getLength(); i++) {
            NamedNodeMap atribute = ((Element) elemente.item(i)).getAttributes();
            for (int j = 0; j < atribute.getLength(); j++) {
                Attr atribut = (Attr) atribute.item(j);
                String nume = atribut.getName().toLowerCase();
                if ((nume.equals("cif") || nume.equals("cui")) && !codFiscalValid(atribut.getValue()))
                    erori.add("Cod fiscal invalid in " + elemente.item(i).getLocalName() + "/@" + atribut.getName() + ": " + atribut.getValue());
            }
        }
        return erori;
    }

    static boolean codFiscalValid(String cod) {
        cod = cod.trim().toUpperCase().replaceFirst("^RO", "");
        if (!cod.matches("\\d{2,10}"))
            return false;
        String cheie = "753217532", corp = cod.substring(0, cod.length() - 1);
        int suma = 0;
        for (int i = 0; i < corp.length(); i++)
            suma += (corp.charAt(corp.length() - 1 - i) - '0') * (cheie.charAt(cheie.length() - 1 - i) - '0');
        return (suma * 10 % 11) % 10 == cod.charAt(cod.length() - 1) - '0';
    }

    static byte[] pdf(String tip, String numeXml, byte[] xml, boolean semnat) throws Exception {
        List<byte[]> obiecte = new ArrayList<>();
        String text = "Declaratie " + tip + " - " + numeXml;
        byte[] continut = ascii("BT /F1 12 Tf 72 770 Td " + sir(text) + " Tj ET");
        obiecte.add(null);
        obiecte.add(ascii("<< /Type /Pages /Kids [3 0 R] /Count 1 >>"));
        obiecte.add(ascii("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R" + (semnat ? " /Annots [9 0 R]" : "") + " >>"));
        obiecte.add(ascii("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
        obiecte.add(flux("<< /Length " + continut.length + " >>", continut));
        obiecte.add(flux("<< /Type /EmbeddedFile /Subtype /text#2Fxml /Length " + xml.length + " >>", xml));
        obiecte.add(ascii("<< /Type /Filespec /F " + sir(numeXml) + " /UF " + sir(numeXml) + " /EF << /F 6 0 R >> >>"));
        String formular = "";
        if (semnat) {
            obiecte.add(ascii("<< /Type /Sig /Filter /Adobe.PPKLite /SubFilter /adbe.pkcs7.detached /Name (DUKIntegrator) /ByteRange [0 0000000000 0000000000 0000000000] /Contents <" + "0".repeat(64) + "> >>"));
            obiecte.add(ascii("<< /FT /Sig /T (Semnatura) /Type /Annot /Subtype /Widget /Rect [400 50 550 100] /F 4 /P 3 0 R /V 8 0 R >>"));
            formular = " /AcroForm << /Fields [9 0 R] /SigFlags 3 >>";
        }
        obiecte.set(0, ascii("<< /Type /Catalog /Pages 2 0 R /Names << /EmbeddedFiles << /Names [" + sir(numeXml) + " 7 0 R] >> >>" + formular + " >>"));

        ByteArrayOutputStream iesire = new ByteArrayOutputStream();
        iesire.write(ascii("%PDF-1.7\n"));
        StringBuilder tabel = new StringBuilder("xref\n0 " + (obiecte.size() + 1) + "\n0000000000 65535 f \n");
        for (int i = 0; i < obiecte.size(); i++) {
            tabel.append(String.format("%010d 00000 n \n", iesire.size()));
            iesire.write(ascii((i + 1) + " 0 obj\n"));
            iesire.write(obiecte.get(i));
            iesire.write(ascii("\nendobj\n"));
        }
        int xref = iesire.size();
        iesire.write(ascii(tabel + "trailer\n<< /Size " + (obiecte.size() + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n"));
        byte[] octeti = iesire.toByteArray();
        return semnat ? semneaza(octeti) : octeti;
    }

    // Completeaza /ByteRange (tot fisierul in afara valorii /Contents) si pune in /Contents
    // rezumatul SHA-256 al octetilor acoperiti.
    static byte[] semneaza(byte[] pdf) throws Exception {
        String text = new String(pdf, StandardCharsets.ISO_8859_1);
        int interval = text.indexOf("[0 0000000000 0000000000 0000000000]");
        int inceput = text.indexOf('<', text.indexOf("/Contents <", interval));
        int sfarsit = text.indexOf('>', inceput) + 1;
        String valori = String.format("[0 %010d %010d %010d]", inceput, sfarsit, pdf.length - sfarsit);
        System.arraycopy(ascii(valori), 0, pdf, interval, valori.length());
        MessageDigest rezumat = MessageDigest.getInstance("SHA-256");
        rezumat.update(pdf, 0, inceput);
        rezumat.update(pdf, sfarsit, pdf.length - sfarsit);
        StringBuilder hex = new StringBuilder();
        for (byte b : rezumat.digest())
            hex.append(String.format("%02x", b));
        System.arraycopy(ascii(hex.toString()), 0, pdf, inceput + 1, hex.length());
        return pdf;
    }

    static byte[] flux(String dictionar, byte[] date) throws Exception {
        ByteArrayOutputStream octeti = new ByteArrayOutputStream();
        octeti.write(ascii(dictionar + "\nstream\n"));
        octeti.write(date);
        octeti.write(ascii("\nendstream"));
        return octeti.toByteArray();
    }

    static String sir(String text) {
        return "(" + text.replace("\\", "\\\\").replace("(", "\\(").replace(")", "\\)") + ")";
    }

    static byte[] ascii(String text) {
        return text.getBytes(StandardCharsets.ISO_8859_1);
    }
}
