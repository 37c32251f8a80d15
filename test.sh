#!/usr/bin/env bash
# Starts the site through start.sh on a port of its own, waits for it, runs the tests against it,
# stops the site and exits with the tests' status.
set -u
cd "$(dirname "$0")"
PORT=${TEST_PORT:-18080}
LOG=$(mktemp)
PORT=$PORT FCGI_PORT=$((PORT + 1)) ./start.sh > "$LOG" 2>&1 &
site=$!
status=1
for _ in $(seq 1 180); do
    if curl -sf -o /dev/null "http://127.0.0.1:$PORT/LogIn.aspx"; then
        FMS_URL="http://127.0.0.1:$PORT" dotnet test tests/FMS.Tests
        status=$?
        break
    fi
    kill -0 "$site" 2>/dev/null || break
    sleep 1
done
[ "$status" -eq 0 ] || cat "$LOG"
kill "$site" 2>/dev/null
wait "$site"
rm -f "$LOG"
exit "$status"
