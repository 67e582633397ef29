#!/usr/bin/env bash
# Installs and starts what the tests need, then builds the program and runs its tests
# on the database ixlelin_test (emptied and loaded anew by each test).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh ixlelin_test
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
dotnet test tests
