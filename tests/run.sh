#!/bin/bash
# Builds the solution and runs every xunit test under Mono. Tests that post and download need the
# local news server (bash ../shared/nntp/setup-inn.sh) and the program's tests need a display
# (an Xvfb is started here when DISPLAY is not set).
set -u
cd "$(dirname "$0")/.."
dotnet build CyveTia.sln -c Debug 2>&1 | tail -n 3
[ "${PIPESTATUS[0]}" -eq 0 ] || { echo "0 passed, 1 failed"; exit 1; }
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :98 -screen 0 1280x1024x24 >/dev/null 2>&1 & XVFB_PID=$!
  export DISPLAY=:98
  trap 'kill $XVFB_PID' EXIT
  sleep 1
fi
RUNNER=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
TOTAL=0; FAILED=0; RC=0
for DLL in tests/*/bin/Debug/net48/*Tests.dll; do
  OUT=$(mono "$RUNNER" "$DLL" -noshadow 2>&1); R=$?
  echo "$OUT"
  [ $R -eq 0 ] || RC=1
  LINE=$(echo "$OUT" | grep -E '^=== TEST EXECUTION SUMMARY|Total: ' | grep 'Total:' | tail -n 1)
  T=$(echo "$LINE" | sed -nE 's/.*Total: ([0-9]+).*/\1/p'); E=$(echo "$LINE" | sed -nE 's/.*Errors: ([0-9]+).*/\1/p')
  F=$(echo "$LINE" | sed -nE 's/.*Failed: ([0-9]+).*/\1/p'); S=$(echo "$LINE" | sed -nE 's/.*Skipped: ([0-9]+).*/\1/p')
  [ -n "$T" ] || { RC=1; FAILED=$((FAILED+1)); continue; }
  TOTAL=$((TOTAL+T-S)); FAILED=$((FAILED+F+E))
done
echo "$((TOTAL-FAILED)) passed, $FAILED failed"
exit $RC
