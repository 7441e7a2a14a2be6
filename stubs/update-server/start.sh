#!/bin/bash
# Stand-in for the update server: serves the firmware index and the firmware files over HTTP on
# 127.0.0.1 only, and writes the plain service configuration that the Communication stand-in
# reads (see README.md beside this file).
#
#   start.sh [EXE_DIR [PORT]]   start the server (a free port when PORT is not given)
#   start.sh stop               stop the server this script started
#   start.sh running            exit 0 when the server this script started is running
#
# With EXE_DIR (the program's folder) it also writes EXE_DIR/Update/service.xml and, when absent,
# an empty EXE_DIR/Update/olservice.dat: the program reads the configuration only when that file
# exists. The file stays empty; nothing reads it.
# State (served folder, pid, log, service.xml) lives in $RECMIC_UPDATE_SERVER_DIR, by default
# ${TMPDIR:-/tmp}/recmic-update-server. On success it prints shell assignments: PORT, INDEX_URL,
# RECMIC_SERVICE_CONFIG, PID.
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
STATE="${RECMIC_UPDATE_SERVER_DIR:-${TMPDIR:-/tmp}/recmic-update-server}"
PIDFILE="$STATE/server.pid"
INDEX_FILE="firmware_index.xml"

server_running() {
    [ -f "$PIDFILE" ] && kill -0 "$(cat "$PIDFILE")" 2>/dev/null
}

stop_server() {
    if [ -f "$PIDFILE" ]; then
        pid="$(cat "$PIDFILE")"
        if server_running; then
            kill "$pid"
            for _ in $(seq 50); do
                kill -0 "$pid" 2>/dev/null || break
                sleep 0.1
            done
        fi
        rm -f "$PIDFILE"
    fi
}

if [ "${1:-}" = "stop" ]; then
    stop_server
    exit 0
fi
if [ "${1:-}" = "running" ]; then
    server_running
    exit
fi

EXE_DIR="${1:-}"
PORT="${2:-}"
if [ -z "$PORT" ]; then
    PORT="$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1]); s.close()')"
fi

stop_server
rm -rf "$STATE/www"
mkdir -p "$STATE/www/firmware"
cp "$HERE"/firmware/*.bin "$STATE/www/firmware/"

BASEURL="http://127.0.0.1:$PORT/firmware/"
INDEX_URL="http://127.0.0.1:$PORT/$INDEX_FILE"
sed "s|@BASEURL@|$BASEURL|g" "$HERE/firmware_index.xml.in" > "$STATE/www/$INDEX_FILE"
sed "s|@INDEXURL@|$INDEX_URL|g" "$HERE/service.xml.in" > "$STATE/service.xml"

nohup python3 -m http.server --bind 127.0.0.1 --directory "$STATE/www" "$PORT" \
    > "$STATE/server.log" 2>&1 < /dev/null &
PID=$!
echo "$PID" > "$PIDFILE"

# Wait until the port answers (at most 10 s).
for _ in $(seq 100); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
        break
    fi
    if ! kill -0 "$PID" 2>/dev/null; then
        echo "update server stand-in did not start; see $STATE/server.log" >&2
        rm -f "$PIDFILE"
        exit 1
    fi
    sleep 0.1
done
if ! (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
    echo "update server stand-in does not answer on 127.0.0.1:$PORT; see $STATE/server.log" >&2
    stop_server
    exit 1
fi

if [ -n "$EXE_DIR" ]; then
    mkdir -p "$EXE_DIR/Update"
    cp "$STATE/service.xml" "$EXE_DIR/Update/service.xml"
    [ -e "$EXE_DIR/Update/olservice.dat" ] || : > "$EXE_DIR/Update/olservice.dat"
fi

echo "PORT=$PORT"
echo "INDEX_URL=$INDEX_URL"
echo "RECMIC_SERVICE_CONFIG=$STATE/service.xml"
echo "PID=$PID"
