#!/usr/bin/env bash
# Builds everything and runs all tests under Mono and Xvfb, with the servers the tests use started
# on 127.0.0.1: the FTP server that uploads go to (port 2121) and the HTTP server that serves
# dictionary updates (port 8765).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export FTP_ROOT=$(mktemp -d) HTTP_ROOT=$(mktemp -d)
mkdir -p "$FTP_ROOT/Upload"
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d "$FTP_ROOT" -u uploader -P uploader >"$FTP_ROOT.log" 2>&1 &
FTP_PID=$!
/usr/bin/python3 -m http.server 8765 --bind 127.0.0.1 --directory "$HTTP_ROOT" >/dev/null 2>&1 &
HTTP_PID=$!
trap 'kill $FTP_PID $HTTP_PID 2>/dev/null || true' EXIT
xvfb-run -a dotnet test tests/MetadataEditor.Tests "$@"
