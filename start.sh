#!/usr/bin/env bash
# Builds and starts the game with the stand-ins from stubs/: the coredll.dll stand-in for sound and
# vibration, and the highscore server stand-in on a loopback port, reached through http_proxy and
# stopped when the game ends. The save files land in the folder this is started from.
set -e
top=$(cd "$(dirname "$0")" && pwd)
make -s -C "$top/stubs"
dotnet build -nologo -v q "$top/src"
python3 "$top/stubs/hsserver.py" "${HS_PORT:-8089}" >/dev/null &
server=$!
trap 'kill $server' EXIT
http_proxy=http://127.0.0.1:${HS_PORT:-8089} LD_LIBRARY_PATH="$top/stubs" mono "$top/src/bin/Debug/net48/BallGame.exe"
