#!/bin/bash
# Starts the program (built by tests/run.sh or `dotnet build CyveTia.sln`) under Mono. Without a
# DISPLAY it first starts an Xvfb on :99. Arguments go to the program (an NZB file path).
ARGS=(); for A in "$@"; do ARGS+=("$(readlink -f "$A")"); done
cd "$(dirname "$0")/.."
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:99
  sleep 1
fi
# the exe path is given in full: the program finds its folder from it
exec mono "$(pwd)/NewsFire/bin/Debug/net48/CyveTia.exe" "${ARGS[@]}"
