#!/bin/bash
# Starts the app on the device stand-in (stubs/Device) with the server replacement (stubs/Server), as DESIGN §7 says.
# Builds nothing. usage: bash stubs/start.sh [data file] [activity [KEY=VALUE ...]]
# The device's data folder is $ANDROID_DATA_DIR (default ./device-data); the server's request log goes to server.log in it.
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
data="$(realpath "${1:-$root/stubs/Server/sample-data.sql}")"
export ANDROID_DATA_DIR="$(realpath -m "${ANDROID_DATA_DIR:-device-data}")"
mkdir -p "$ANDROID_DATA_DIR"
log="$ANDROID_DATA_DIR/server.log"
: > "$log"
# Port 0: the server takes a free loopback port and prints "listening on PORT" when it listens.
mono "$root/stubs/Server/bin/Debug/net48/Server.exe" --port 0 --data "$data" > "$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
port=
for _ in $(seq 200); do
	port=$(sed -n 's/^listening on \([0-9]*\).*/\1/p' "$log" || true)
	[ -n "$port" ] && break
	kill -0 $server 2>/dev/null || break
	sleep 0.1
done
[ -n "$port" ] || { echo "the server did not start:"; cat "$log"; exit 1; }
echo "server on 127.0.0.1:$port (requests logged in $log)"
http_proxy=http://127.0.0.1:$port mono "$root/stubs/Device/bin/Debug/net48/Device.exe" "${@:2}"
