#!/usr/bin/env bash
# Starts RecMic Configuration Tool under Mono: builds it, starts the update-server stand-in on
# 127.0.0.1, gives the display a system tray (trayer) when it has none and runs the exe. Switches
# (/H, /S) pass through. Without a display it runs on a virtual one (Xvfb). On exit (or a signal)
# it stops what it started and returns the program's exit code.
#   ./run.sh [/H] [/S]
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
cd "$HERE"

if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" "$HERE/run.sh" "$@"
fi

if ! out="$(dotnet build -nologo -v q src/RecMicConfigurationTool.csproj 2>&1)"; then
    echo "$out" >&2
    exit 1
fi
EXE_DIR="$HERE/src/bin/Debug/net48"

# True when the display already has a system tray (an owner of _NET_SYSTEM_TRAY_S<screen>).
has_tray() {
    python3 - <<'EOF'
import ctypes, ctypes.util, sys
x = ctypes.CDLL(ctypes.util.find_library("X11"))
x.XOpenDisplay.restype = ctypes.c_void_p
x.XDefaultScreen.argtypes = [ctypes.c_void_p]
x.XInternAtom.argtypes = [ctypes.c_void_p, ctypes.c_char_p, ctypes.c_int]
x.XInternAtom.restype = ctypes.c_ulong
x.XGetSelectionOwner.argtypes = [ctypes.c_void_p, ctypes.c_ulong]
x.XGetSelectionOwner.restype = ctypes.c_ulong
d = x.XOpenDisplay(None)
sys.exit(0 if d and x.XGetSelectionOwner(d, x.XInternAtom(d, b"_NET_SYSTEM_TRAY_S%d" % x.XDefaultScreen(d), 0)) else 1)
EOF
}

APP=""
TRAYER=""
SERVER=""
cleanup() {
    if [ -n "$APP" ]; then kill "$APP" 2>/dev/null || true; fi
    if [ -n "$TRAYER" ]; then kill "$TRAYER" 2>/dev/null || true; fi
    if [ -n "$SERVER" ]; then "$HERE/stubs/update-server/start.sh" stop >/dev/null || true; fi
}
trap cleanup EXIT
trap 'exit 143' TERM INT HUP

# A server that an earlier run started (and still needs) is left as it is.
if ! "$HERE/stubs/update-server/start.sh" running; then
    "$HERE/stubs/update-server/start.sh" "$EXE_DIR" >/dev/null
    SERVER=1
fi

export MONO_IOMAP=all
# DebugLog writes through Trace, which Mono shows only where MONO_TRACE_LISTENER points.
export MONO_TRACE_LISTENER="${MONO_TRACE_LISTENER:-Console.Out}"
export SOLTAREL_CONTROL="${SOLTAREL_CONTROL:-${TMPDIR:-/tmp}/soltarel-control}"

# The tray icon docks only into a tray that is there when the icon is shown.
if command -v trayer >/dev/null && ! has_tray; then
    trayer --edge bottom --align right --widthtype request --height 24 --transparent false &
    TRAYER=$!
    for _ in $(seq 50); do
        has_tray && break
        sleep 0.1
    done
fi

cd "$EXE_DIR"
mono RecMicConfigurationTool.exe "$@" &
APP=$!
rc=0
wait "$APP" || rc=$?
APP=""
exit "$rc"
