#!/usr/bin/env bash
# Starts RecMic Configuration Tool under Mono: builds it, starts the update-server stand-in on
# 127.0.0.1, gives the display a system tray (trayer) and runs the exe. Switches (/H, /S) pass
# through. Without a display it runs on a virtual one (Xvfb).
#   ./run.sh [/H] [/S]
set -euo pipefail
cd "$(dirname "$0")"

if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" "$0" "$@"
fi

dotnet build -nologo -v q src/RecMicConfigurationTool.csproj >/dev/null
EXE_DIR="$PWD/src/bin/Debug/net48"

stubs/update-server/start.sh "$EXE_DIR" >/dev/null
trap 'stubs/update-server/start.sh stop >/dev/null' EXIT

export MONO_IOMAP=all
export SOLTAREL_CONTROL="${SOLTAREL_CONTROL:-${TMPDIR:-/tmp}/soltarel-control}"

if command -v trayer >/dev/null && ! pgrep -x trayer >/dev/null; then
    trayer --edge bottom --align right --widthtype request --height 24 --transparent false &
fi

cd "$EXE_DIR"
mono RecMicConfigurationTool.exe "$@"
