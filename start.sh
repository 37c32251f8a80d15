#!/usr/bin/env bash
# Builds the site, starts PostgreSQL when it is not running, makes the fms role and database when
# missing, loads db/fms.sql and serves src/ on http://127.0.0.1:${PORT:-8080} (nginx in front of
# fastcgi-mono-server4) in the foreground. On exit it stops, by pid, what it started.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}
RUN=$(mktemp -d)
chmod 755 "$RUN"
pids=()

stop() {
    for ((i = ${#pids[@]} - 1; i >= 0; i--)); do
        kill "${pids[i]}" 2>/dev/null || true
        for _ in $(seq 1 100); do kill -0 "${pids[i]}" 2>/dev/null || break; sleep 0.1; done
    done
    rm -rf "$RUN"
}
trap stop EXIT
trap 'exit 143' INT TERM

dotnet build src/FMS.csproj -nologo -v quiet

PGVER=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
if ! pg_isready -q -h 127.0.0.1 -p 5432; then
    pg_lsclusters -h | grep -q "^$PGVER main" || pg_createcluster "$PGVER" main
    pg_ctlcluster "$PGVER" main start
    pids+=("$(head -n 1 "/var/lib/postgresql/$PGVER/main/postmaster.pid")")
fi
as_postgres() { (cd / && runuser -u postgres -- "$@"); }
as_postgres psql -tAc "select 1 from pg_roles where rolname = 'fms'" | grep -q 1 \
    || as_postgres psql -qc "create role fms login password 'fms'"
as_postgres psql -tAc "select 1 from pg_database where datname = 'fms'" | grep -q 1 \
    || as_postgres createdb -O fms fms
PGPASSWORD=fms psql -q -h 127.0.0.1 -U fms -d fms -v ON_ERROR_STOP=1 -f db/fms.sql

cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/src;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:"$FCGI_PORT" &
pids+=($!)
nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/error.log" &
pids+=($!)
echo "Serving http://127.0.0.1:$PORT/LogIn.aspx (Ctrl+C stops)"
wait -n "${pids[@]: -2}"
