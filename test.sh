#!/usr/bin/env bash
# Starts the site in the background, runs the tests against it, and stops what it started.
set -eu
cd "$(dirname "$0")"
./start.sh & site=$!
trap 'kill $site 2>/dev/null; wait $site' EXIT
for i in $(seq 120); do kill -0 $site || exit 1; curl -sf -o /dev/null http://127.0.0.1:8080/WebPages/FileChoisePage.aspx && break; sleep 1; done
dotnet test tests -nologo
