#!/bin/bash
# Compileaza tot si ruleaza toate testele (xunit sub Mono, in Xvfb), pe o baza de date de test noua.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
dotnet build DeclaratiiANAF.slnx -nologo -v q
# Baza de date si jurnalul inlocuitorilor au numele folderului proiectului (mai multe copii pot rula deodata).
NUME=$(basename "$ROOT")
DB=/var/lib/firebird/declaratii/teste-$NUME.fdb
scripts/firebird.sh "$DB" --noua
stubs/certificate/pregateste.sh
export MONO_IOMAP=all
export PATH="$ROOT/stubs/opener:$ROOT/stubs/email:$ROOT/stubs/printer:$PATH" OPENER_LOG=/tmp/declaratii-teste-$NUME/opener.log
export EMAIL_LOG=/tmp/declaratii-teste-$NUME/email.log PRINTERS_DIR=/tmp/declaratii-teste-$NUME/imprimante
export DECLARATII_TEST_DB="database=localhost:$DB;user=SYSDBA;password=masterkey;charset=UTF8;pooling=false"
RUNNER=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe | head -1)
cd tests/DeclaratiiANAF.Tests/bin/Debug
xvfb-run -a mono "$RUNNER" DeclaratiiANAF.Tests.dll "$@"
