#!/bin/bash
# Inlocuitor pentru smart card-ul cu certificatul digital: face un certificat de client de test
# (cheie si certificat semnat de autoritatea de test din stubs/certificate/pregateste.sh) si il pune,
# cu cheia lui, in depozitul "My" al utilizatorului Mono, unde il gaseste alegerea certificatului.
#   stubs/anaf/certificat.sh ["Nume Prenume"]
set -e
DIR=${STUBS_TLS:-/var/lib/declaratii-stubs}
SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
NUME=${1:-Certificat Test Declaratii}
T=$(mktemp -d)
trap 'rm -rf "$T"' EXIT
openssl req -newkey rsa:2048 -nodes -subj "/CN=$NUME" -keyout "$T/client.key" -out "$T/client.csr" 2>/dev/null
printf 'extendedKeyUsage=clientAuth\nkeyUsage=digitalSignature,keyEncipherment\n' > "$T/ext"
$SUDO openssl x509 -req -in "$T/client.csr" -CA "$DIR/ca.crt" -CAkey "$DIR/ca.key" -CAcreateserial -days 365 \
  -extfile "$T/ext" -out "$T/client.crt" 2>/dev/null
openssl pkcs12 -export -in "$T/client.crt" -inkey "$T/client.key" -out "$T/client.p12" -passout pass:test \
  -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
certmgr -add -c -p test My "$T/client.p12" >/dev/null
certmgr -importKey -p test My "$T/client.p12" >/dev/null
echo "Certificatul \"$NUME\" a fost pus in depozitul My al utilizatorului."
