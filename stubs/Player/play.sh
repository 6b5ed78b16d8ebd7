#!/usr/bin/env bash
# The start: builds, starts the stand-in servers, runs the Player with the given arguments
# (--scene NAME) reading commands from standard input, and stops the servers when it ends.
set -euo pipefail
cd "$(dirname "$0")/../.."
for project in stubs/Player/Player.csproj stubs/Server/Server.csproj; do
    dotnet build "$project" -nologo -v q > /tmp/play-build.log || { cat /tmp/play-build.log >&2; exit 1; }
done
# The servers read the same settings file as the Player.
settings=()
for ((i = 1; i < $#; i++)); do
    if [ "${!i}" = "--settings" ]; then next=$((i + 1)); settings=(--settings "${!next}"); fi
done
mono stubs/Server/bin/Debug/net48/Server.exe "${settings[@]}" < /dev/null &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
sleep 0.5
mono stubs/Player/bin/Debug/net48/Player.exe "$@"
