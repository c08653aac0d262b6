#!/bin/sh
# Builds everything and runs the tests under Xvfb against a fresh test database; arguments go to
# the xunit console runner.
set -e
cd "$(dirname "$0")"
sh ./database.sh vellano_test --fresh
dotnet build VellaNo.sln
cd tests/VellaNo.Tests/bin/Debug
out=$(mktemp)
status=0
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x900x24" mono xunit.console.exe VellaNo.Tests.dll -parallel none "$@" > "$out" 2>&1 || status=$?
cat "$out"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" | {
    read total errors failed skipped && echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
}
rm -f "$out"
exit $status
