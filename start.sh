#!/usr/bin/env bash
# Starts the program: builds it, starts the stand-in server (stubs/Server) in the background, then
# the client under Xvfb (on a desktop with a display, leave out xvfb-run). Closing the client's
# window stops the server too.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Solbelor.sln
(cd stubs/Server/bin/Debug/net48 && exec mono SOLBELOR.StandInServer.exe < /dev/null) &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
cd bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  env MONO_IOMAP=all mono SOLBELOR.ClientApp.exe
else
  xvfb-run -a env MONO_IOMAP=all mono SOLBELOR.ClientApp.exe
fi
