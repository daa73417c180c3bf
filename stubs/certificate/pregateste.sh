#!/bin/bash
# Inlocuitor pentru adresele serverelor din afara (ANAF, FGO, actualizarea programului): le trimite
# pe aceasta masina. Face o data o autoritate de certificare de test si un certificat de server pentru
# numele de mai jos (in $STUBS_TLS, implicit /var/lib/declaratii-stubs), face ca sistemul si Mono sa
# aiba incredere in autoritate si adauga numele in /etc/hosts. Fiecare server inlocuitor asculta pe
# adresa lui de mai jos, portul 443, cu server.crt / server.key de aici.
set -e
DIR=${STUBS_TLS:-/var/lib/declaratii-stubs}
SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
declare -A ADRESE=(
  [webserviced.anaf.ro]=127.0.0.1 [webserviceapl.anaf.ro]=127.0.0.1 [decl.anaf.mfinante.gov.ro]=127.0.0.1
  [www.anaf.ro]=127.0.0.1 [api.anaf.ro]=127.0.0.1 [logincert.anaf.ro]=127.0.0.1 [static.anaf.ro]=127.0.0.1
  [api.fgo.ro]=127.0.0.2 [update.declaratii-anaf.ro]=127.0.0.3
)
$SUDO mkdir -p "$DIR"
if [ ! -f "$DIR/server.crt" ]; then
  SAN=$(printf 'DNS:%s,' "${!ADRESE[@]}")
  $SUDO openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Declaratii Test CA" \
    -keyout "$DIR/ca.key" -out "$DIR/ca.crt" 2>/dev/null
  $SUDO openssl req -newkey rsa:2048 -nodes -subj "/CN=declaratii-stubs" -keyout "$DIR/server.key" -out "$DIR/server.csr" 2>/dev/null
  printf 'subjectAltName=%s\nextendedKeyUsage=serverAuth\n' "${SAN%,}" > /tmp/declaratii-stubs-ext.$$
  $SUDO openssl x509 -req -in "$DIR/server.csr" -CA "$DIR/ca.crt" -CAkey "$DIR/ca.key" -CAcreateserial -days 3650 \
    -extfile /tmp/declaratii-stubs-ext.$$ -out "$DIR/server.crt" 2>/dev/null
  rm -f /tmp/declaratii-stubs-ext.$$
fi
if ! cmp -s "$DIR/ca.crt" /usr/local/share/ca-certificates/declaratii-stubs-ca.crt; then
  $SUDO cp "$DIR/ca.crt" /usr/local/share/ca-certificates/declaratii-stubs-ca.crt
  $SUDO update-ca-certificates >/dev/null 2>&1
fi
for nume in "${!ADRESE[@]}"; do
  grep -qE "^[0-9.]+[[:space:]]+$nume\$" /etc/hosts || echo "${ADRESE[$nume]} $nume" | $SUDO tee -a /etc/hosts >/dev/null
done
