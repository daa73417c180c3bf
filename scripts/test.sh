#!/bin/bash
# Compileaza tot si ruleaza toate testele (xunit sub Mono, in Xvfb), pe o baza de date de test noua.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
dotnet build DeclaratiiANAF.slnx -nologo -v q
scripts/firebird.sh /var/lib/firebird/declaratii/teste.fdb --noua
export MONO_IOMAP=all
export PATH="$ROOT/stubs/opener:$PATH" OPENER_LOG=/tmp/declaratii-teste-opener.log
export DECLARATII_TEST_DB="database=localhost:/var/lib/firebird/declaratii/teste.fdb;user=SYSDBA;password=masterkey;charset=UTF8;pooling=false"
RUNNER=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe | head -1)
cd tests/DeclaratiiANAF.Tests/bin/Debug
xvfb-run -a mono "$RUNNER" DeclaratiiANAF.Tests.dll "$@"
