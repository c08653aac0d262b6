#!/bin/sh
# Builds everything and runs the tests under Xvfb against a fresh test database.
set -e
cd "$(dirname "$0")"
sh ./database.sh vellano_test --fresh
dotnet build VellaNo.sln
cd tests/VellaNo.Tests/bin/Debug
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x900x24" mono xunit.console.exe VellaNo.Tests.dll -parallel none "$@"
