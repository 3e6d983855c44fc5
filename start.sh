#!/usr/bin/env bash
# Builds the site, starts fastcgi-mono-server4 and nginx on loopback, prints the URL and stops both
# on Ctrl-C (or when this script is killed). Logs and pids go to run/.
set -eu
cd "$(dirname "$0")"
mkdir -p run
dotnet build src -nologo -v q > run/build.log || { cat run/build.log; exit 1; }
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/mono.log 2>&1 & pids+=($!)
nginx -p "$PWD/" -c nginx.conf -e run/nginx-error.log & pids+=($!)
echo "The site: http://127.0.0.1:8080/ (Ctrl-C stops it)"
wait
