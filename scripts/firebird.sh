#!/bin/bash
# Porneste serverul Firebird 3 (fara systemd), fixeaza parola SYSDBA (masterkey) si creeaza
# baza de date din DeclaratiiANAF/Database/declaratii.sql cand lipseste.
# Folosire: scripts/firebird.sh [cale.fdb] [--noua]   (--noua o recreeaza goala)
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DB=${1:-/var/lib/firebird/declaratii/declaratii.fdb}
SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
ISQL="isql-fb -q -user SYSDBA -password masterkey"

if ! (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null; then
  echo "ALTER USER SYSDBA PASSWORD 'masterkey'; COMMIT;" | $SUDO isql-fb -q -user SYSDBA /var/lib/firebird/3.0/system/security3.fdb >/dev/null 2>&1 || true
  $SUDO su -s /bin/sh firebird -c "/usr/sbin/fbguard -daemon -forever"
  for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.2; done
fi

$SUDO mkdir -p "$(dirname "$DB")"
$SUDO chown firebird:firebird "$(dirname "$DB")"
if [ "$2" = "--noua" ] && [ -f "$DB" ]; then
  echo "DROP DATABASE;" | $ISQL "localhost:$DB" >/dev/null
fi
if [ ! -f "$DB" ]; then
  TMP=$(mktemp)
  { echo "CREATE DATABASE 'localhost:$DB' USER 'SYSDBA' PASSWORD 'masterkey' DEFAULT CHARACTER SET UTF8;"; cat "$ROOT/DeclaratiiANAF/Database/declaratii.sql"; } > "$TMP"
  isql-fb -q -i "$TMP"
  rm -f "$TMP"
fi
