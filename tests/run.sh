#!/usr/bin/env bash
# Builds the solution and runs the tests against a new test database (db/setup.sh).
set -euo pipefail
cd "$(dirname "$0")/.."
db/setup.sh liqturnos_pruebas --nuevo
dotnet build LiqTurnos.sln -nologo -v q
export MONO_IOMAP=all
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/Tests.dll "$@"
