#!/usr/bin/python3
# Inlocuitor pentru site-ul de actualizari DUKIntegrator al ANAF (urlVersiuni din
# <DUKIntegrator>/config/config.properties): serveste prin http fisierele din folderul de date dat
# (versiuni.xml si fisierele pe care le numeste) si noteaza fiecare cerere in <folder>/cereri.log.
# Folosire: server.py <folder date> <port>   (asculta pe 127.0.0.1)
import functools
import sys
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer


class Cerere(SimpleHTTPRequestHandler):
    def log_message(self, format, *args):
        with open(f"{self.directory}/cereri.log", "a") as jurnal:
            jurnal.write(f"{self.command} {self.path}\n")


folder, port = sys.argv[1], int(sys.argv[2])
ThreadingHTTPServer(("127.0.0.1", port), functools.partial(Cerere, directory=folder)).serve_forever()
