#!/usr/bin/env bash
# Builds every project of the solution, then runs the tests under Mono with xunit's console
# runner and prints the closing count "N passed, N failed". Exits non-zero when a test fails or
# none ran.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build JalveRix.sln -nologo -v q -c Debug
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=tests/bin/Debug/net48/results.xml
status=0
mono "$runner" tests/bin/Debug/net48/Normenex.JalveRixSDK.Tests.dll -noshadow -xml "$results" "$@" || status=$?
python3 - "$results" <<'PY'
import sys, xml.etree.ElementTree as ET
runs = ET.parse(sys.argv[1]).getroot().findall("assembly")
total = sum(int(a.get("total", 0)) for a in runs)
passed = sum(int(a.get("passed", 0)) for a in runs)
failed = sum(int(a.get("failed", 0)) + int(a.get("errors", 0)) for a in runs)
skipped = sum(int(a.get("skipped", 0)) for a in runs)
print(f"{passed} passed, {failed} failed, {skipped} skipped")
sys.exit(1 if total == 0 or failed else 0)
PY
exit $status
