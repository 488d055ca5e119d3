#!/usr/bin/env bash
# Starts the program: sets up and starts the database, builds, and runs the main window under Mono
# (under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
db/setup.sh
dotnet build LiqTurnos.sln -nologo -v q
cd 001_AppWinPresentacionFormularios/bin/Debug/net48
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono AppWinPresentacion.exe
else exec xvfb-run -a -s "-screen 0 1280x800x24" mono AppWinPresentacion.exe; fi
