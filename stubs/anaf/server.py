#!/usr/bin/python3
# Inlocuitor pentru serverele ANAF, care nu pot fi avute aici: portalul de declaratii
# (decl.anaf.mfinante.gov.ro: autentificarea cu certificat si depunerea PDF-ului semnat), pagina
# recipiselor (www.anaf.ro/StareD112), serviciile SPV (webserviced.anaf.ro) si e-Factura
# (webserviceapl.anaf.ro cu certificat, api.anaf.ro cu token OAuth2). Asculta pe 127.0.0.1:443 cu
# certificatul de server din pregateste.sh, cere certificatul clientului (optional, verificat cu
# autoritatea de test), tine ce primeste in folderul de date (date.json si fisierele) si raspunde
# numai din el.
#   pornire:         python3 stubs/anaf/server.py FOLDER_DATE
#   token OAuth2:    python3 stubs/anaf/server.py FOLDER_DATE --token CUI
#                    (inlocuitorul autentificarii OAuth2: da un token pentru CUI, il tine in date.json
#                    si il pune in depozitul de tokenuri citit de ControlLibrary2015)
import datetime, email.parser, hashlib, io, json, os, re, secrets, ssl, sys, threading, zipfile, zlib
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

DATE = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else "date-anaf")
TLS = os.environ.get("STUBS_TLS", "/var/lib/declaratii-stubs")
blocare = threading.Lock()
UBL = {"cac": "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2",
       "cbc": "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"}


def citeste_date():
    cale = os.path.join(DATE, "date.json")
    if not os.path.exists(cale):
        return {"contor": 5000000, "sesiuni": {}, "tokenuri": {}, "declaratii": {}, "facturi": {}, "mesaje": []}
    with open(cale, encoding="utf-8") as f:
        return json.load(f)


def salveaza_date(date):
    with open(os.path.join(DATE, "date.json"), "w", encoding="utf-8") as f:
        json.dump(date, f, indent=1, ensure_ascii=False)


def salveaza_fisier(nume, continut):
    os.makedirs(os.path.join(DATE, "fisiere"), exist_ok=True)
    with open(os.path.join(DATE, "fisiere", nume), "wb") as f:
        f.write(continut)
    return nume


def id_nou(date):
    date["contor"] += 1
    return str(date["contor"])


def pdf_text(randuri):
    """Un PDF cu o pagina de text, cate un rand pe linie."""
    sir = lambda t: "(" + t.replace("\\", "\\\\").replace("(", "\\(").replace(")", "\\)") + ")"
    continut = "BT /F1 11 Tf 60 780 Td " + " 0 -16 Td ".join(sir(r) + " Tj" for r in randuri) + " ET"
    obiecte = ["<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
               "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
               "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
               f"<< /Length {len(continut.encode('latin-1'))} >>\nstream\n{continut}\nendstream"]
    pdf, pozitii = b"%PDF-1.4\n", []
    for i, obiect in enumerate(obiecte):
        pozitii.append(len(pdf))
        pdf += f"{i + 1} 0 obj\n{obiect}\nendobj\n".encode("latin-1")
    xref = len(pdf)
    pdf += f"xref\n0 {len(obiecte) + 1}\n0000000000 65535 f \n".encode()
    pdf += "".join(f"{p:010d} 00000 n \n" for p in pozitii).encode()
    return pdf + f"trailer\n<< /Size {len(obiecte) + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n".encode()


def xml_atasat(pdf):
    """XML-ul declaratiei atasat PDF-ului (fluxurile /EmbeddedFile, cu sau fara /FlateDecode)."""
    for m in re.finditer(rb"/Type\s*/EmbeddedFile(.*?)stream\r?\n", pdf, re.S):
        lungime = re.search(rb"/Length\s+(\d+)", m.group(1))
        inceput = m.end()
        flux = pdf[inceput:inceput + int(lungime.group(1))] if lungime else pdf[inceput:pdf.find(b"endstream", inceput)]
        if b"/FlateDecode" in m.group(1):
            flux = zlib.decompress(flux)
        try:
            return ET.fromstring(flux)
        except ET.ParseError:
            continue
    return None


def atribut(radacina, *nume):
    for element in radacina.iter():
        for n in nume:
            if element.get(n, "").strip():
                return element.get(n).strip()
    return ""


def declaratie_din_xml(radacina):
    spatiu = radacina.tag[1:].split("}")[0] if radacina.tag.startswith("{") else ""
    if not spatiu.startswith("mfp:anaf:dgti:"):
        return None
    return {"tip": spatiu.split(":")[3].upper(), "cui": atribut(radacina, "cui", "cif"), "den": atribut(radacina, "den", "denumire", "nume1"),
            "luna": atribut(radacina, "luna_r", "luna"), "an": atribut(radacina, "an_r", "an"),
            "rectificativa": atribut(radacina, "d_rec") == "1", "idM": atribut(radacina, "idM")}


def cui_simplu(cui):
    return re.sub(r"^RO", "", (cui or "").strip().upper()).strip()


def mesaj_nou(date, cif, tip, detalii, id_solicitare, fisier, ef, id_mesaj=None):
    mesaj = {"id": id_mesaj or id_nou(date), "cif": cif, "tip": tip, "detalii": detalii, "id_solicitare": id_solicitare,
             "data": datetime.datetime.now().strftime("%Y-%m-%dT%H:%M:%S"), "fisier": fisier, "ef": ef}
    date["mesaje"].append(mesaj)
    return mesaj


def depune_declaratie(date, nume, pdf, certificat):
    """PDF-ul semnat primeste indexul de incarcare, recipisa si mesajul SPV al recipisei."""
    if b"/ByteRange" not in pdf:
        return f"Fisierul {nume} nu este semnat cu certificat digital."
    radacina = xml_atasat(pdf)
    declaratie = declaratie_din_xml(radacina) if radacina is not None else None
    if declaratie is None:
        return f"Fisierul {nume} nu contine XML-ul unei declaratii."
    index, acum = id_nou(date), datetime.datetime.now()
    randuri = ["RECIPISA", "MINISTERUL FINANTELOR - AGENTIA NATIONALA DE ADMINISTRARE FISCALA",
               f"Numar de inregistrare: {index}", f"Data depunere: {acum:%d.%m.%Y %H:%M:%S}", f"CUI: {declaratie['cui']}",
               f"Denumire: {declaratie['den']}", f"Tip declaratie: {declaratie['tip']}",
               f"Perioada raportare: {int(declaratie['luna'] or 0)}.{declaratie['an']}",
               f"Rectificativa: {'DA' if declaratie['rectificativa'] else 'NU'}"]
    randuri += [f"ID unic: {declaratie['idM']}"] if declaratie["idM"] else []
    randuri += [f"Nume fisier: {nume}", f"Suma de control SHA-256: {hashlib.sha256(pdf).hexdigest()}",
                f"Depusa cu certificatul: {certificat}", "Stare: Declaratia a fost depusa si inregistrata"]
    declaratie.update(index=index, fisier=salveaza_fisier(f"declaratie_{index}.pdf", pdf),
                      recipisa=salveaza_fisier(f"recipisa_{index}.pdf", pdf_text(randuri)))
    date["declaratii"][index] = declaratie
    mesaj_nou(date, declaratie["cui"], "RECIPISA", f"recipisa pentru CIF {declaratie['cui']}, tip {declaratie['tip']}, "
              f"numar_inregistrare INTERNT-{index}-{acum:%Y}, perioada raportare {int(declaratie['luna'] or 0)}.{declaratie['an']}",
              index, declaratie["recipisa"], False)
    return index


def incarca_factura(date, cif, standard, corp):
    """Factura primeste indexul de incarcare; validarea da starea, arhiva raspuns si mesajul e-Factura."""
    antet = '<header xmlns="mfp:anaf:dgti:spv:respUploadFisier:v1" dateResponse="%s" ExecutionStatus="%s"%s>%s</header>'
    acum = datetime.datetime.now().strftime("%Y%m%d%H%M")
    try:
        radacina = ET.fromstring(corp)
    except ET.ParseError as ex:
        return antet % (acum, 1, "", f'<Errors errorMessage="Fisierul transmis nu este XML valid: {ex}"/>')
    if standard not in ("UBL", "CN", "CII", "RASP") or not cif.isdigit():
        return antet % (acum, 1, "", f'<Errors errorMessage="Parametrii standard={standard} si cif={cif} nu sunt valizi"/>')
    index, id_descarcare = id_nou(date), id_nou(date)
    erori = []
    if radacina.tag.split("}")[-1] not in ("Invoice", "CreditNote"):
        erori.append(f"Radacina {radacina.tag.split('}')[-1]} nu este Invoice sau CreditNote")
    furnizor = radacina.findtext("cac:AccountingSupplierParty/cac:Party/cac:PartyTaxScheme/cbc:CompanyID", "", UBL)
    if cui_simplu(furnizor) != cif:
        erori.append(f"CIF-ul furnizorului ({furnizor}) difera de cif={cif} din cerere")
    for camp in ("cbc:ID", "cbc:IssueDate"):
        if not radacina.findtext(camp, "", UBL).strip():
            erori.append(f"Lipseste {camp}")
    cumparator = radacina.findtext("cac:AccountingCustomerParty/cac:Party/cac:PartyTaxScheme/cbc:CompanyID", "", UBL)
    arhiva = io.BytesIO()
    with zipfile.ZipFile(arhiva, "w", zipfile.ZIP_STORED) as z:
        if erori:
            document = (f'<header xmlns="mfp:anaf:dgti:efactura:mesajEroriFactuta:v1" Index_incarcare="{index}" Cif_emitent="{cif}">'
                        + "".join(f'<Error errorMessage="{e}"/>' for e in erori) + "</header>").encode()
        else:
            document = corp
        z.writestr(f"{index}.xml", document)
        with open(os.path.join(TLS, "server.crt")) as f:
            certificat = "".join(f.read().split("-----")[2].split())
        z.writestr(f"semnatura_{index}.xml", '<Signature xmlns="http://www.w3.org/2000/09/xmldsig#"><SignedInfo><Reference URI="">'
                   f'<DigestMethod Algorithm="http://www.w3.org/2001/04/xmlenc#sha256"/><DigestValue>{hashlib.sha256(document).hexdigest()}</DigestValue>'
                   f'</Reference></SignedInfo><KeyInfo><X509Data><X509Certificate>{certificat}</X509Certificate></X509Data></KeyInfo></Signature>')
    date["facturi"][index] = {"cif": cif, "stare": "nok" if erori else "ok", "id_descarcare": id_descarcare}
    if erori:
        mesaj_nou(date, cif, "ERORI FACTURA", f"Erori de validare identificate la factura primita cu id_incarcare={index}",
                  index, salveaza_fisier(f"raspuns_{id_descarcare}.zip", arhiva.getvalue()), True, id_descarcare)
    else:
        mesaj_nou(date, cif, "FACTURA TRIMISA", f"Factura cu id_incarcare={index} emisa de cif_emitent={cif} pentru cif_beneficiar={cui_simplu(cumparator)}",
                  index, salveaza_fisier(f"raspuns_{id_descarcare}.zip", arhiva.getvalue()), True, id_descarcare)
    return antet % (acum, 0, f' index_incarcare="{index}"', "")


def lista_mesaje(date, zile, ef, cif=None):
    """Mesajele din ultimele zile (toate fara zile), ale CIF-ului cerut pentru e-Factura."""
    try:
        zile = int(zile) if zile is not None else None
    except ValueError:
        return {"eroare": f"Parametrul zile={zile} nu este un numar", "titlu": "Lista Mesaje"}
    if ef and (zile is None or not 1 <= zile <= 60):
        return {"eroare": "Numarul de zile trebuie sa fie intre 1 si 60", "titlu": "Lista Mesaje"}
    limita = datetime.datetime.now() - datetime.timedelta(days=zile) if zile else datetime.datetime.min
    format_data = "%Y%m%d%H%M" if ef else "%d.%m.%Y %H:%M:%S"
    mesaje = [m for m in date["mesaje"] if m["ef"] == ef and (cif is None or m["cif"] == cif)
              and datetime.datetime.fromisoformat(m["data"]) >= limita]
    if not mesaje:
        return {"eroare": f"Nu exista mesaje in ultimele {zile} zile" if zile else "Nu exista mesaje", "titlu": "Lista Mesaje"}
    return {"mesaje": [{"data_creare": datetime.datetime.fromisoformat(m["data"]).strftime(format_data), "cif": m["cif"],
                        "id_solicitare": m["id_solicitare"], "detalii": m["detalii"], "tip": m["tip"], "id": m["id"]} for m in mesaje],
            "serial": hashlib.sha1(json.dumps(mesaje).encode()).hexdigest()[:16], "cui": ",".join(sorted({m["cif"] for m in mesaje})),
            "titlu": f"Lista Mesaje disponibile din ultimele {zile} zile" if zile else "Lista Mesaje"}


class Cerere(BaseHTTPRequestHandler):
    def do_GET(self):
        self.trateaza()

    def do_POST(self):
        self.trateaza()

    def log_message(self, format, *argumente):
        with open(os.path.join(DATE, "server.log"), "a") as jurnal:
            jurnal.write(f"{self.log_date_time_string()} {(getattr(self, 'headers', None) or {}).get('Host')} {format % argumente}\n")

    def raspunde(self, cod, continut, tip="text/html; charset=utf-8", antete=()):
        if isinstance(continut, (dict, list)):
            continut, tip = json.dumps(continut, ensure_ascii=False), "application/json; charset=utf-8"
        if isinstance(continut, str):
            continut = continut.encode("utf-8")
        self.send_response(cod)
        self.send_header("Content-Type", tip)
        self.send_header("Content-Length", str(len(continut)))
        for nume, valoare in antete:
            self.send_header(nume, valoare)
        self.end_headers()
        self.wfile.write(continut)

    def redirectioneaza(self, adresa, antete=()):
        self.raspunde(302, "", antete=(("Location", adresa),) + tuple(antete))

    def certificat(self):
        cert = self.connection.getpeercert() if hasattr(self.connection, "getpeercert") else None
        return dict(x[0] for x in cert["subject"]).get("commonName") if cert else None

    def fisier(self, nume):
        with open(os.path.join(DATE, "fisiere", nume), "rb") as f:
            return f.read()

    def trateaza(self):
        adresa = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(adresa.query).items()}
        gazda, cale = (self.headers.get("Host") or "").split(":")[0], adresa.path
        corp = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        with blocare:
            date = citeste_date()
            if gazda == "decl.anaf.mfinante.gov.ro":
                self.portal(date, cale, corp)
            elif gazda == "logincert.anaf.ro":
                self.raspunde(200, "<html><body>Autentificarea cu certificat a fost refuzata (hangup).</body></html>")
            elif gazda == "api.anaf.ro":
                cui = date["tokenuri"].get((self.headers.get("Authorization") or "")[7:])
                if cui is None:
                    self.raspunde(401, {"eroare": "Token invalid sau expirat", "titlu": "Autorizare"})
                else:
                    self.efactura(date, cale, q, corp, cui)
            elif self.certificat() is None:
                self.redirectioneaza("https://logincert.anaf.ro/hangup")
            elif gazda == "www.anaf.ro" and cale == "/StareD112/ObtineRecipisa":
                declaratie = date["declaratii"].get(q.get("numefisier", "").replace(".pdf", ""))
                if declaratie is None:
                    self.raspunde(404, f"Recipisa pentru indexul {q.get('numefisier', '')} nu exista.", "text/plain; charset=utf-8")
                else:
                    self.raspunde(200, self.fisier(declaratie["recipisa"]), "application/pdf")
            elif gazda == "webserviced.anaf.ro" and cale == "/SPVWS2/rest/listaMesaje":
                self.raspunde(200, lista_mesaje(date, q.get("zile"), False))
            elif gazda == "webserviced.anaf.ro" and cale == "/SPVWS2/rest/descarcare":
                mesaj = next((m for m in date["mesaje"] if m["id"] == q.get("id") and not m["ef"]), None)
                if mesaj is None:
                    self.raspunde(200, {"eroare": f"Nu exista mesajul cu id={q.get('id')}", "titlu": "Descarcare mesaj"})
                else:
                    self.raspunde(200, self.fisier(mesaj["fisier"]), "application/pdf")
            elif gazda == "webserviceapl.anaf.ro":
                self.efactura(date, cale, q, corp, None)
            else:
                self.raspunde(404, f"Adresa {gazda}{cale} nu exista.", "text/plain; charset=utf-8")
            salveaza_date(date)

    def portal(self, date, cale, corp):
        sesiune = re.search(r"MRHSession=(\w+)", self.headers.get("Cookie") or "")
        certificat = date["sesiuni"].get(sesiune.group(1)) if sesiune else None
        if cale == "/my.policy":
            if self.certificat() is None:
                return self.redirectioneaza("/my.logout.php3?errorcode=19")
            sesiune = secrets.token_hex(16)
            date["sesiuni"][sesiune] = self.certificat()
            return self.redirectioneaza("/", [("Set-Cookie", f"MRHSession={sesiune}; path=/; secure")])
        if cale == "/my.logout.php3":
            return self.raspunde(200, "<html><body>Sesiunea s-a incheiat (logout). Autentificarea cu certificat nu a reusit.</body></html>")
        if cale == "/" and certificat is None:
            return self.raspunde(200, '<html><body><form method="post" action="/my.policy"><input type="hidden" name="vhost" value="standard"/>'
                                      "Autentificare cu certificat digital</form></body></html>")
        if cale == "/":
            return self.raspunde(200, f"<html><body>Utilizator: {certificat}<form method=\"post\" enctype=\"multipart/form-data\" "
                                      'action="/WebDeclaratii/displayFile.do"><input type="file" name="fisier"/></form></body></html>')
        if cale == "/WebDeclaratii/displayFile.do" and self.command == "POST":
            if certificat is None:
                return self.redirectioneaza("/my.logout.php3?errorcode=19")
            mesaj = email.parser.BytesParser().parsebytes(b"Content-Type: " + self.headers["Content-Type"].encode() + b"\r\n\r\n" + corp)
            parte = next((p for p in mesaj.get_payload() if p.get_param("name", header="content-disposition") == "fisier"), None)
            if parte is None:
                return self.raspunde(200, "<html><body>Nu ati ales fisierul declaratiei.</body></html>")
            rezultat = depune_declaratie(date, parte.get_filename(), parte.get_payload(decode=True), certificat)
            if rezultat.isdigit():
                return self.raspunde(200, f"<html><body>Fisierul {parte.get_filename()} a fost depus. index de incarcare: {rezultat}</body></html>")
            return self.raspunde(200, f"<html><body>Eroare: {rezultat}</body></html>")
        self.raspunde(404, f"Pagina {cale} nu exista.", "text/plain; charset=utf-8")

    def efactura(self, date, cale, q, corp, cui_token):
        serviciu = re.fullmatch(r"/(test|prod)/FCTEL/rest/(\w+)", cale)
        if serviciu is None:
            return self.raspunde(404, f"Serviciul {cale} nu exista.", "text/plain; charset=utf-8")
        actiune = serviciu.group(2)
        if actiune == "upload" and cui_token is None and self.command == "POST":
            return self.raspunde(200, incarca_factura(date, q.get("cif", ""), q.get("standard", ""), corp), "application/xml; charset=utf-8")
        if actiune == "stareMesaj" and cui_token is None:
            factura = date["facturi"].get(q.get("id_incarcare", ""))
            if factura is None:
                return self.raspunde(200, '<header xmlns="mfp:anaf:dgti:efactura:stareMesajFactura:v1"><Errors errorMessage="'
                                          f'Nu exista factura cu id_incarcare={q.get("id_incarcare", "")}"/></header>', "application/xml; charset=utf-8")
            return self.raspunde(200, f'<header xmlns="mfp:anaf:dgti:efactura:stareMesajFactura:v1" stare="{factura["stare"]}" '
                                      f'id_descarcare="{factura["id_descarcare"]}"/>', "application/xml; charset=utf-8")
        if actiune == "listaMesajeFactura":
            if cui_token is not None and cui_simplu(q.get("cif")) != cui_simplu(cui_token):
                return self.raspunde(200, {"eroare": f"Nu aveti drept in SPV pentru CIF={q.get('cif')}", "titlu": "Lista Mesaje"})
            return self.raspunde(200, lista_mesaje(date, q.get("zile"), True, q.get("cif")))
        if actiune == "descarcare":
            mesaj = next((m for m in date["mesaje"] if m["id"] == q.get("id") and m["ef"]), None)
            if mesaj is None or (cui_token is not None and mesaj["cif"] != cui_simplu(cui_token)):
                return self.raspunde(200, {"eroare": f"Nu exista mesajul cu id={q.get('id')}", "titlu": "Descarcare mesaj"})
            return self.raspunde(200, self.fisier(mesaj["fisier"]), "application/zip")
        self.raspunde(404, f"Serviciul {actiune} nu este disponibil aici.", "text/plain; charset=utf-8")


def token_nou(cui):
    """Inlocuitorul autentificarii OAuth2: un token pentru CUI, tinut aici si in depozitul clientului."""
    date = citeste_date()
    token = secrets.token_urlsafe(32)
    date["tokenuri"][token] = cui
    salveaza_date(date)
    depozit = os.path.join(os.environ.get("XDG_CONFIG_HOME") or os.path.expanduser("~/.config"), "ControlLibrary2015", "ANAF", "tokens.json")
    os.makedirs(os.path.dirname(depozit), exist_ok=True)
    tokenuri = json.load(open(depozit)) if os.path.exists(depozit) else []
    tokenuri = [t for t in tokenuri if cui_simplu(t["cui"]) != cui_simplu(cui)] + [{"cui": cui, "token": token}]
    with open(depozit, "w") as f:
        json.dump(tokenuri, f)
    print(token)


if __name__ == "__main__":
    os.makedirs(DATE, exist_ok=True)
    if len(sys.argv) > 3 and sys.argv[2] == "--token":
        token_nou(sys.argv[3])
        sys.exit(0)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(TLS, "server.crt"), os.path.join(TLS, "server.key"))
    context.verify_mode = ssl.CERT_OPTIONAL
    context.load_verify_locations(os.path.join(TLS, "ca.crt"))
    server = ThreadingHTTPServer(("127.0.0.1", 443), Cerere)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("ANAF (inlocuitor) asculta pe https://127.0.0.1:443, date in " + DATE, flush=True)
    server.serve_forever()
