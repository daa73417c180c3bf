#!/bin/bash
# Porneste Declaratii ANAF: Firebird si baza de date, apoi programul sub Mono (in Xvfb cand nu
# exista un ecran).
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
[ -f DeclaratiiANAF/bin/Debug/DeclaratiiANAF.exe ] || dotnet build DeclaratiiANAF.slnx -nologo -v q
scripts/firebird.sh
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1280x800x24" mono DeclaratiiANAF/bin/Debug/DeclaratiiANAF.exe "$@"
fi
exec mono DeclaratiiANAF/bin/Debug/DeclaratiiANAF.exe "$@"
