#!/usr/bin/env bash
# Builds the library, the example host and the tests, starts the stand-ins of stubs/ and runs the
# tests under Mono on a virtual screen (Xvfb, with a window manager so that windows get
# activated as on a desktop). Arguments go to the xunit console runner (e.g. -class NAME).
# Exits non-zero when the build or a test fails.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/example/ExampleHost.csproj" -nologo -v q
dotnet build "$top/tests/KantanEcomapCore.Tests/KantanEcomapCore.Tests.csproj" -nologo -v q
bash "$top/stubs/start.sh"
# The user's settings file and log folder go to a fresh folder, not the real user's.
export XDG_CONFIG_HOME=$(mktemp -d)
log=$XDG_CONFIG_HOME/tests.log
cd "$top/tests/KantanEcomapCore.Tests/bin/Debug/net48"
rc=0
xvfb-run -a -s "-screen 0 1280x1024x24" bash -c 'openbox > /dev/null 2>&1 & sleep 1; timeout 900 mono xunit.console.exe KantanEcomapCore.Tests.dll "$@"' run "$@" 2>&1 | tee "$log" || rc=$?
# xunit: "Total: N, Errors: E, Failed: F, Skipped: S"
summary=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log")
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
read -r total errors failed skipped <<< "$summary"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
exit $rc
