#!/usr/bin/python3
# Inlocuitor pentru serverul FGO (api.fgo.ro, pe 127.0.0.2:443): primeste XML-ul unei facturi UBL
# prin POST la /v1/factura/import, il pastreaza in folderul de date dat ca argument (<numar>.xml) si
# raspunde din el; o factura cu acelasi numar si acelasi furnizor nu se importa a doua oara.
# Pornire: python3 stubs/fgo/server.py FOLDER_DATE
import os, ssl, sys, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DATE = sys.argv[1]
TLS = os.environ.get("STUBS_TLS", "/var/lib/declaratii-stubs")
CBC = "{urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2}"


class Cerere(BaseHTTPRequestHandler):
    def raspunde(self, cod, text):
        corp = text.encode("utf-8")
        self.send_response(cod)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(corp)))
        self.end_headers()
        self.wfile.write(corp)

    def do_POST(self):
        if self.path != "/v1/factura/import":
            return self.raspunde(404, "Adresa necunoscuta: " + self.path)
        continut = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            factura = ET.fromstring(continut)
        except ET.ParseError as ex:
            return self.raspunde(400, "XML invalid: %s" % ex)
        numar = factura.findtext(CBC + "ID") or ""
        furnizor = factura.findtext(".//{*}AccountingSupplierParty//" + CBC + "CompanyID") or ""
        if not numar:
            return self.raspunde(400, "Factura nu are numar (cbc:ID)")
        nume = "".join(c if c.isalnum() or c in "-_" else "_" for c in furnizor + "_" + numar) + ".xml"
        cale = os.path.join(DATE, nume)
        if os.path.exists(cale):
            return self.raspunde(409, "Factura %s a furnizorului %s este deja importata" % (numar, furnizor))
        with open(cale, "wb") as f:
            f.write(continut)
        self.raspunde(200, "Factura %s a furnizorului %s a fost importata (%d facturi in FGO)" % (numar, furnizor, len(os.listdir(DATE))))


os.makedirs(DATE, exist_ok=True)
server = ThreadingHTTPServer(("127.0.0.2", 443), Cerere)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(TLS, "server.crt"), os.path.join(TLS, "server.key"))
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
