#!/usr/bin/python3
# Inlocuitor pentru serverul de actualizari al programului (update.declaratii-anaf.ro): https pe
# 127.0.0.3:443 cu certificatul din stubs/certificate/pregateste.sh. Serveste fisierele din folderul de
# date dat pe linia de comanda (versiune.txt cu versiunea curenta, SetupDeclaratiiANAF.exe) si noteaza
# cererile primite in cereri.log din acelasi folder.
import functools
import http.server
import os
import ssl
import sys

date = os.path.abspath(sys.argv[1])
tls = os.environ.get('STUBS_TLS', '/var/lib/declaratii-stubs')


class Cereri(http.server.SimpleHTTPRequestHandler):
    def log_message(self, format, *args):
        with open(os.path.join(date, 'cereri.log'), 'a') as jurnal:
            jurnal.write(format % args + '\n')


server = http.server.ThreadingHTTPServer(('127.0.0.3', 443), functools.partial(Cereri, directory=date))
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(tls, 'server.crt'), os.path.join(tls, 'server.key'))
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
