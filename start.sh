#!/usr/bin/env bash
# Builds the site and the SQL Server stand-in, starts the stand-in, fastcgi-mono-server4 and nginx on
# loopback, prints the URL and stops them on Ctrl-C (or when this script is killed). Logs go to run/;
# the stand-in's calls to run/sqlserver.log.
set -eu
cd "$(dirname "$0")"
mkdir -p run
{ dotnet build src -nologo -v q && dotnet build stubs/SqlServer -nologo -v q -o stubs/SqlServer/bin; } > run/build.log || { cat run/build.log; exit 1; }
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
dotnet stubs/SqlServer/bin/SqlServer.dll db/ExampleDb.sql > run/sqlserver.log 2>&1 & pids+=($!)
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/mono.log 2>&1 & pids+=($!)
nginx -p "$PWD/" -c nginx.conf -e run/nginx-error.log & pids+=($!)
echo "The site: http://127.0.0.1:8080/ (Ctrl-C stops it)"
wait
