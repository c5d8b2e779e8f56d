#!/usr/bin/env bash
# Starts the HPSM CMDB data flow task: the database and platform API stand-ins (unless they already answer),
# then the plug-in host with the task's variables. "./run.sh stop" ends the stand-ins.
set -euo pipefail
cd "$(dirname "$0")"
state=.run

if [ "${1:-}" = stop ]; then
  for pid in "$state"/*.pid; do
    [ -f "$pid" ] && { kill "$(cat "$pid")" 2>/dev/null || true; rm -f "$pid"; }
  done
  exit 0
fi

variables=$(realpath "${1:-stubs/PluginHost/variables.json}")
mkdir -p "$state"

build() {
  dotnet build "$1" -nologo -v q > "$state/build.log" 2>&1 || { cat "$state/build.log"; exit 1; }
}

answers() {
  (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null
}

start() {
  local name=$1 port=$2
  shift 2
  answers "$port" && return
  build "stubs/$name"
  nohup dotnet "stubs/$name/bin/Debug/net10.0/$name.dll" "$@" > "$state/$name.log" 2>&1 &
  echo $! > "$state/$name.pid"
  for _ in $(seq 100); do answers "$port" && return; sleep 0.2; done
  echo "$name did not start:"; cat "$state/$name.log"; exit 1
}

start HpsmDb 14330 14330 stubs/HpsmDb/data
start PlatformApi 5080 http://127.0.0.1:5080
build stubs/PluginHost

seen=$(cat "$state/PlatformApi.log" 2>/dev/null | wc -l)
status=0
dotnet stubs/PluginHost/bin/Debug/net10.0/PluginHost.dll --variables "$variables" || status=$?
if [ -f "$state/PlatformApi.log" ]; then
  echo "--- PlatformApi stand-in:"
  tail -n +$((seen + 1)) "$state/PlatformApi.log"
fi
exit $status
